/*
 * Shows or hides one full-screen object: FadeIn activates it, FadeOut deactivates it.
 */
using UnityEngine;

public class FadeInFadeOut : MonoBehaviour
{
    public GameObject fadeScreen;

    public void FadeIn()
    {
        fadeScreen.SetActive(true);
    }

    public void FadeOut()
    {
        fadeScreen.SetActive(false);
    }
}
