/*
 * Handles the main menu buttons. Each button calls BtnClick with its own name string, and the
 * switch shows or hides panels, changes quality, starts store purchases through the IAP manager or
 * opens the store page. A new game goes through a confirmation panel that wipes saved data, while
 * continuing goes straight to character selection; both reset the selection camera. Update ties
 * the global audio volume to the settings slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject settingPannel;
    public Slider soundBar;
    public GameObject loadingScreen;
    public GameObject selectionPannel;
    public GameObject lostDataPannel;
    private SoundManger soundManager;
    private int qualityLevel;
    public Image loadingbar;
    public ObjectSelection selection;
    private MyIAPManager inAppScript;

    public Text systemMemory;

    // Use this for initialization
    void Start()
    {
        qualityLevel = QualitySettings.GetQualityLevel();
        soundManager = FindObjectOfType<SoundManger>();

        // Needs a scene object named MyIAPManager that carries that component, or this line
        // throws.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
        // Keeps the device screen from dimming while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        soundManager.MainMenuSound();

        systemMemory.text = SystemInfo.systemMemorySize + "";
    }

    // Update is called once per frame
    void Update()
    {
        qualityLevel = QualitySettings.GetQualityLevel();
        // Volume follows the slider every frame, so moving the slider takes effect at once.
        AudioListener.volume = soundBar.value;
    }

    public void BtnClick(string name)
    {
        // The case strings must match the names the buttons pass exactly; an unknown name does
        // nothing.
        switch (name)
        {
            case "btnPlay":
                lostDataPannel.SetActive(true);
                soundManager.BtnClickSound();
                break;
            case "btnSetting":
                mainMenu.SetActive(false);
                settingPannel.SetActive(true);
                soundManager.BtnClickSound();
                break;
            case "LowQuality":
                // Quality indices refer to the project's quality list, and true applies expensive
                // changes right away.
                QualitySettings.SetQualityLevel(0, true);
                soundManager.BtnClickSound();
                break;
            case "MidQuality":
                QualitySettings.SetQualityLevel(1, true);
                soundManager.BtnClickSound();
                break;
            case "HighQuality":
                QualitySettings.SetQualityLevel(2, true);
                soundManager.BtnClickSound();
                break;
            case "PlayPrevious":
                selectionPannel.SetActive(true);
                mainMenu.SetActive(false);
                soundManager.BtnClickSound();
                selection.ResetCameraPos();
                break;
            case "btnYes":
                // Saved progress is erased before selection opens, so ResetCameraPos below reads
                // the fresh coin total.
                Data.Instance.DeleteData();
                selectionPannel.SetActive(true);
                mainMenu.SetActive(false);
                selection.ResetCameraPos();
                lostDataPannel.SetActive(false);
                soundManager.BtnClickSound();
                
                break;
            case "btnNo":
                lostDataPannel.SetActive(false);
                soundManager.BtnClickSound();
                break;
            case "btnBackSetting":
                settingPannel.SetActive(false);
                mainMenu.SetActive(true);
                selectionPannel.SetActive(false);
                soundManager.BtnClickSound();
                break;
            case "RemoveAds":
                inAppScript.BuyProductID(MyIAPManager.purchaseIDController [4].purchaseID, 0);
                break;
            case "btnRateUs":
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
                break;
            case "BtnUnlockAll":
                inAppScript.BuyProductID(MyIAPManager.purchaseIDController [5].purchaseID, 0);
                break;
        }
    }
}
