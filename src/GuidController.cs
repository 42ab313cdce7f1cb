using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the sentences of the guide point the player reached, until the skip button closes them.
/// </summary>
public class GuidController : MonoBehaviour
{
    public GameObject btnSkip;
    public GameObject guidePannel;
    public Text guideText;
    public string[] sentenceList;

    public void ShowText()
    {
        guidePannel.SetActive(true);
        guideText.text = string.Join("\n", sentenceList);
    }

    public void BtnSkip()
    {
        guidePannel.SetActive(false);
        btnSkip.SetActive(false);
        GlobalConstant.isguide = false;
        // GuideText made the player's body kinematic to stop it.
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
    }
}
