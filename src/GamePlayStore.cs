/*
 * Only holds a reference to a UI Text for the money display.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayStore : MonoBehaviour
{
    public Text moneyText;
}
