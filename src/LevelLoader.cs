/*
 * Loading screen for the opening cutscene: enabling it pauses the timeline, and LoadScene shows a
 * progress bar that fills each frame before it switches to the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;

public class LevelLoader : MonoBehaviour
{
    private bool isLoading;
    public Image loagingBar;
    public GameObject loadingPannel;
    public PlayableDirector timeline;
    public GameObject SkipButton;

    void OnEnable()
    {
        timeline.Pause();
    }

    public void LoadScene()
    {
        
        loadingPannel.SetActive(true);
        isLoading = true;
        SkipButton.SetActive(false);
    }

    void Update()
    {
        if (isLoading)
        {
            // The bar grows by 0.01 per frame, so from empty it reaches 0.8 after 80 frames;
            // isLoading is cleared first so the load is asked for only once.
            loagingBar.fillAmount += 0.01f;
            if (loagingBar.fillAmount >= 0.8f)
            {
                isLoading = false;
                Application.LoadLevel("GamePlay");
                Data.Instance.SetFirstTimeRun(1);
            }
        }
    }
}
