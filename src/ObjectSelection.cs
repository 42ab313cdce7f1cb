/*
 * Character selection and purchase screen. index is the character on show: the next and previous
 * buttons move it, move the menu camera to the matching point, show only that character and save
 * it as the chosen player. Ownership is one saved number, and every index up to GetPurchasedPlayer
 * counts as owned, so the buy button and price appear only above it. Select starts a timed loading
 * bar that loads the game scene. A rewarded ad is tried first with Unity Ads, then AppLovin, then
 * Vungle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ObjectSelection : MonoBehaviour
{

    public GameObject[] character;
    /// <summary>
    /// price and camePosList are indexed by the same index as character, so each needs at least as
    /// many entries.
    /// </summary>
    public int[] price;
    private int index;
    public GameObject BtnNext;
    public GameObject BtnPrevious;
    public GameObject errorPannel;
    public GameObject buyButton;
    public GameObject pricePannel;
    public GameObject selectButton;
    public GameObject loadingPannel;
    public Image loadingbar;
    public Text totalCoins;
    public Text priceText;
    private SoundManger soundManager;
    private int t_Coins;
    public Transform[] camePosList;
    public MainMenuCamera mainMenuCamera;
    private MyIAPManager inAppScript;
    private bool isLoading;
    public GameObject UnloackAllbutton;

    // Use this for initialization
    void Start()
    {
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
        // The chosen player is reset to the first character, matching index starting at 0.
        Data.Instance.SetPlayer(0);
        t_Coins = Data.Instance.GetCoins();
        totalCoins.text = Data.Instance.GetCoins() + "";
        soundManager = FindObjectOfType<SoundManger>();
        mainMenuCamera.target = camePosList [0];
    }

    public void ResetCameraPos()
    {
       
        mainMenuCamera.target = camePosList [0];
        Data.Instance.SetPlayer(0);
        t_Coins = Data.Instance.GetCoins();
        totalCoins.text = Data.Instance.GetCoins() + "";
        buyButton.SetActive(false);
        pricePannel.SetActive(false);
        selectButton.SetActive(true);
        index = 0;
        print(Data.Instance.GetPlayer());
        print(Data.Instance.GetPurchasedPlayer());
    }

    public void nextButton()
    {
        index++;
        // With four characters, index 3 becomes 4, is put back to 3, and the method returns before
        // any change or click sound.
        if (index > character.Length - 1)
        {
            index = character.Length - 1;
            return;
        }
        else
        {
            mainMenuCamera.target = camePosList [index];
            for (int i = 0; i <= character.Length - 1; i++)
            {
                character [i].SetActive(false);
            }
            character [index].SetActive(true);
            Data.Instance.SetPlayer(index);
            // Example: with a purchased player of 1, indices 0 and 1 show Select, while index 2
            // shows Buy and its price.
            if (index <= Data.Instance.GetPurchasedPlayer())
            {

                buyButton.SetActive(false);
                pricePannel.SetActive(false);
                selectButton.SetActive(true);
            }
            else
            {


                buyButton.SetActive(true);
                pricePannel.SetActive(true);
                selectButton.SetActive(false);
                priceText.text = price [index] + "";
            }
        }
        soundManager.BtnClickSound();
    }

    public void PreviousButton()
    {
        index--;
        // Going below zero is clamped to 0 and returns without a sound, like nextButton at the top
        // end.
        if (index < 0)
        {
            index = 0;
            return;
        }
        else
        {
            mainMenuCamera.target = camePosList [index];
            for (int i = 0; i <= character.Length - 1; i++)
            {
                character [i].SetActive(false);
            }
            character [index].SetActive(true);
            Data.Instance.SetPlayer(index);
            print(Data.Instance.GetPlayer() + "PlayerIndex");
            if (index <= Data.Instance.GetPurchasedPlayer())
            {
                buyButton.SetActive(false);
                pricePannel.SetActive(false);
                selectButton.SetActive(true);
            }
            else
            {
                buyButton.SetActive(true);
                pricePannel.SetActive(true);
                selectButton.SetActive(false);
                priceText.text = price [index] + "";
            }
        }
        soundManager.BtnClickSound();
    }

    public void Buy()
    {
        // Coins equal to the price are enough.
        if (price [index] <= Data.Instance.GetCoins())
        {
            // The character paid for is recorded as the highest owned.
            Data.Instance.SetPurchasedPlayer(index);
            // This local reads the saved total fresh: 500 coins and a price of 300 leave 200.
            // Buying index 2 while only 0 is owned also makes index 1 count as owned.
            int t_Coins = Data.Instance.GetCoins();
            t_Coins -= price [index];
            Data.Instance.SetCoins(t_Coins);
            
            buyButton.SetActive(false);
            pricePannel.SetActive(false);
            selectButton.SetActive(true);
        }
        else
        {
            errorPannel.SetActive(true);

           

        }
        soundManager.BtnClickSound();
    }

    // Update is called once per frame
    void Update()
    {
        // Once the saved purchased index is 3, the unlock-all button is hidden.
        if (Data.Instance.GetPurchasedPlayer() == 3)
        {
            UnloackAllbutton.SetActive(false);
        }
        if (index == character.Length - 1)
        {
            BtnNext.SetActive(false);
        }
        else
        {
            BtnNext.SetActive(true);
        }
        if (index == 0)
        {
            BtnPrevious.SetActive(false);
        }
        else
        {
            BtnPrevious.SetActive(true);
        }
        // The coin text is refreshed every frame, so purchases and ad rewards show without extra
        // calls.
        totalCoins.text = Data.Instance.GetCoins() + "";
        if (isLoading)
        {
            // At 0.01 per frame the bar reaches 0.9 after 90 frames from empty, and the check
            // below then loads the game scene.
            loadingbar.fillAmount += 0.01f;

        }
        if(loadingbar.fillAmount >= 0.9f)
        {
            isLoading = false;
            Application.LoadLevel("GamePlay");
        }

    }

    public void CancelBtn()
    {
        errorPannel.SetActive(false);
        soundManager.BtnClickSound();

    }

    public void WatchVideo()
    {
        
    }

    public void SelectBtn()
    {
        loadingPannel.SetActive(true);

        soundManager.BtnClickSound();
        isLoading = true;
    }

    public void BtnWatchVideo()
    {
        ShowRewardedAd();
        errorPannel.SetActive(false);
        // watchVideo is set as soon as the ad is requested, before any result is known.
        GlobalConstant.watchVideo = 5;
    }
    public void ShowRewardedAd()
    {
        // Providers are tried in order, and if none is ready nothing plays.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowRewardedInterstitial();
            }
            else
            {
                if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                {
                    Vungle.playAd(VungleScript.vunglePlacementID);
                    // The Vungle path marks the reward and an ad as showing, and mutes audio while
                    // it plays.
                    VungleScript.rewardedAd = true;
                    AppController.adShowing = true;
                    AudioListener.volume = 0;
                }
            }
        }
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished Unity ad grants the reward; skipped and failed ads are just logged.
            case ShowResult.Finished:
                InAppsData.RewardedAdWatched();
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    public void UnlockAll()
    {
        // Same purchase as the main menu's unlock-all button, product entry 5.
        inAppScript.BuyProductID(MyIAPManager.purchaseIDController [5].purchaseID, 0);
    }
}
