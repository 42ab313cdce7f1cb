/*
 * Wraps three AudioSource fields, each with a parameterless method that restarts it through Play,
 * so a sound can be started by method name.
 */
using UnityEngine;

public class SoundManger : MonoBehaviour
{
    public AudioSource mainMenuSound;
    public AudioSource btnClickSound;
    public AudioSource playerHitedSound;

    public void MainMenuSound()
    {
        mainMenuSound.Play();
    }

    public void BtnClickSound()
    {
        btnClickSound.Play();
    }

    public void PlayerHitedSound()
    {
        playerHitedSound.Play();
    }
}
