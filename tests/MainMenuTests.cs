/*
 * Exercises the MainMenu scene: menu buttons, settings, saved data, character browsing and buying,
 * rewarded ads and the menu camera. Each test starts from Play's reset, so coins and owned
 * characters are 0, Billing is unpaid and only the Unity ad is ready with a finished result; tests
 * override these static switches before acting. Button presses go to MainMenu through Click, while
 * character actions are sent straight to ObjectSelection.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
    public MainMenuTests() : base("MainMenu") { }

    /// <summary>
    /// One BtnClick message carries the button name, so a single handler picks the action by name;
    /// btnNothing later checks that an unknown name changes nothing.
    /// </summary>
    static void Click(string button) { Run("send MainMenu BtnClick " + button); }

    [Fact]
    public void MenuOpensWithMusicMemoryAwakeScreenAndVolumeFromSlider()
    {
        Assert.True(Get<SoundManger>("SoundManger").mainMenuSound.isPlaying);
        // Memory is shown as the plain number from SystemInfo, and the screen is set never to
        // sleep (-1).
        Assert.Equal(SystemInfo.systemMemorySize + "", Get<Text>("SystemMemory").text);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // After one frame AudioListener.volume must follow the slider, here 0.3.
        Get<Slider>("SoundSlider").value = 0.3f;
        Run("frames 1");
        Assert.Equal(0.3f, AudioListener.volume);
    }

    [Fact]
    public void PlayAsksFirstNoClosesAndYesWipesSavedData()
    {
        // With 700 coins and character 2 owned, Play must ask first: No keeps everything, while
        // Yes wipes coins and owned character to 0 and opens selection with the camera on CamPos0.
        Data.Instance.SetCoins(700);
        Data.Instance.SetPurchasedPlayer(2);
        Click("btnPlay");
        Assert.True(Obj("LostDataPanel").activeSelf);
        Click("btnNo");
        Assert.False(Obj("LostDataPanel").activeSelf);
        Assert.Equal(700, Data.Instance.GetCoins());
        Click("btnPlay");
        Click("btnYes");
        Assert.Equal(0, Data.Instance.GetCoins());
        Assert.Equal(0, Data.Instance.GetPurchasedPlayer());
        Assert.True(Obj("SelectionPanel").activeSelf);
        Assert.False(Obj("MainMenuPanel").activeSelf);
        Assert.Same(Obj("CamPos0").transform, Get<MainMenuCamera>("MainCamera").target);
    }

    [Fact]
    public void PlayPreviousOpensSelectionKeepingData()
    {
        Data.Instance.SetCoins(700);
        // PlayPrevious skips the question and keeps the 700 coins.
        Click("PlayPrevious");
        Assert.True(Obj("SelectionPanel").activeSelf);
        Assert.Equal(700, Data.Instance.GetCoins());
    }

    [Fact]
    public void SettingsOpenCloseAndSetQualityWhileUnknownButtonsDoNothing()
    {
        Click("btnSetting");
        Assert.True(Obj("SettingPanel").activeSelf);
        Assert.False(Obj("MainMenuPanel").activeSelf);
        // The stub quality level starts at 2, so going Low first makes every step a visible
        // change: 2 to 0, then 1, then 2.
        foreach (var (button, level) in new[] { ("LowQuality", 0), ("MidQuality", 1), ("HighQuality", 2) })
        {
            Click(button);
            Assert.Equal(level, QualitySettings.GetQualityLevel());
        }
        Click("btnBackSetting");
        Assert.False(Obj("SettingPanel").activeSelf);
        Assert.True(Obj("MainMenuPanel").activeSelf);
        // An unknown name must leave the menu panel up and not open the lost-data question.
        Click("btnNothing");
        Assert.True(Obj("MainMenuPanel").activeSelf);
        Assert.False(Obj("LostDataPanel").activeSelf);
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        Click("btnRateUs");
        // The store link ends in Application.identifier, which the stub fixes.
        Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.identifier, Application.openedURL);
    }

    [Fact]
    public void UnpaidPurchasesGrantNothing()
    {
        // Billing stays unpaid here, so neither purchase may save RemoveAds or raise the owned
        // character, and the unlock button stays up.
        Click("RemoveAds");
        Click("BtnUnlockAll");
        Run("send ObjectSelection UnlockAll", "frames 1");
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(0, Data.Instance.GetPurchasedPlayer());
        Assert.True(Obj("UnlockAllButton").activeSelf);
    }

    [Fact]
    public void PaidPurchasesRemoveAdsAndUnlockEveryCharacter()
    {
        // Once paid, RemoveAds is saved as 1 without touching the owned character; unlocking all,
        // after a frame, raises it to 3, the last of the four characters, and browsing there shows
        // Select instead of the unlock button.
        Billing.paid = true;
        Click("RemoveAds");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(0, Data.Instance.GetPurchasedPlayer());
        Click("BtnUnlockAll");
        Run("frames 1", "send ObjectSelection nextButton", "send ObjectSelection nextButton", "send ObjectSelection nextButton");
        Assert.Equal(3, Data.Instance.GetPurchasedPlayer());
        Assert.False(Obj("UnlockAllButton").activeSelf);
        Assert.True(Obj("SelectButton").activeSelf);
    }

    [Fact]
    public void BrowsingShowsOneCharacterWithPriceOrSelectAndClampsAtBothEnds()
    {
        // Previous at the first character must stay on CamPos0 and hide BtnPrevious.
        Run("send ObjectSelection PreviousButton", "frames 1");
        Assert.False(Obj("BtnPrevious").activeSelf);
        Assert.Same(Obj("CamPos0").transform, Get<MainMenuCamera>("MainCamera").target);
        Run("send ObjectSelection nextButton", "frames 1");
        Assert.Same(Obj("CamPos1").transform, Get<MainMenuCamera>("MainCamera").target);
        // Only the browsed character is active; character 1 is unowned, so Buy shows with a price
        // of 500.
        Assert.Equal(new[] { false, true, false, false }, new[] { 0, 1, 2, 3 }.Select(i => Obj("Character" + i).activeSelf));
        Assert.True(Obj("BuyButton").activeSelf);
        Assert.False(Obj("SelectButton").activeSelf);
        Assert.Equal("500", Get<Text>("PriceText").text);
        Assert.True(Obj("BtnPrevious").activeSelf);
        // Three more presses from 1 would reach 4, but browsing stops at 3 and hides BtnNext.
        Run("send ObjectSelection nextButton", "send ObjectSelection nextButton", "send ObjectSelection nextButton", "frames 1");
        Assert.Same(Obj("CamPos3").transform, Get<MainMenuCamera>("MainCamera").target);
        Assert.False(Obj("BtnNext").activeSelf);
        Run("send ObjectSelection PreviousButton");
        Assert.Same(Obj("CamPos2").transform, Get<MainMenuCamera>("MainCamera").target);
        // Owning up to 1 makes character 1 show Select and hide the price panel on the way back.
        Data.Instance.SetPurchasedPlayer(1);
        Run("send ObjectSelection PreviousButton");
        Assert.True(Obj("SelectButton").activeSelf);
        Assert.False(Obj("PricePanel").activeSelf);
        Run("send ObjectSelection ResetCameraPos");
        Assert.Same(Obj("CamPos0").transform, Get<MainMenuCamera>("MainCamera").target);
    }

    [Fact]
    public void BuyingAtTheExactPriceOwnsThatCharacter()
    {
        Data.Instance.SetCoins(1000);
        // Character 2 is reached with 1000 coins; buying leaves 0, so coins exactly equal to the
        // price are enough.
        Run("send ObjectSelection nextButton", "send ObjectSelection nextButton", "send ObjectSelection Buy");
        Assert.Equal(0, Data.Instance.GetCoins());
        Assert.Equal(2, Data.Instance.GetPurchasedPlayer());
        Assert.True(Obj("SelectButton").activeSelf);
        Assert.False(Obj("ErrorPanel").activeSelf);
    }

    [Fact]
    public void BuyingBelowThePriceShowsTheErrorUntilCancel()
    {
        // 499 is one short of character 1's 500: the error shows and nothing is spent or owned
        // until Cancel hides it.
        Data.Instance.SetCoins(499);
        Run("send ObjectSelection nextButton", "send ObjectSelection Buy");
        Assert.True(Obj("ErrorPanel").activeSelf);
        Assert.Equal(499, Data.Instance.GetCoins());
        Assert.Equal(0, Data.Instance.GetPurchasedPlayer());
        Run("send ObjectSelection CancelBtn");
        Assert.False(Obj("ErrorPanel").activeSelf);
    }

    [Fact]
    public void SelectShowsLoadingThenLoadsGamePlay()
    {
        // Loading shows at 50 frames while still in MainMenu, and GamePlay arrives by 100.
        Run("send ObjectSelection SelectBtn", "frames 50");
        Assert.True(Obj("SelectionLoadingPanel").activeSelf);
        Assert.Equal("MainMenu", Engine.sceneName);
        Run("frames 50");
        Assert.Equal("GamePlay", Engine.sceneName);
    }

    [Fact]
    public void AFinishedUnityAdRewardsAndClosesTheError()
    {
        // Play leaves the Unity ad ready with a finished result, so one watch pays the reward from
        // 0 coins and closes the error.
        Obj("ErrorPanel").SetActive(true);
        Run("send ObjectSelection BtnWatchVideo");
        Assert.Equal(InAppsData.rewardedAdCoins, Data.Instance.GetCoins());
        Assert.False(Obj("ErrorPanel").activeSelf);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void ASkippedOrFailedAdGrantsNothing(ShowResult result)
    {
        Advertisement.result = result;
        Run("send ObjectSelection BtnWatchVideo");
        Assert.Equal(0, Data.Instance.GetCoins());
    }

    [Fact]
    public void AdsFallThroughFromUnityToAppLovinToVungle()
    {
        // Unity not ready passes to AppLovin, shown once without Vungle. With AppLovin off too and
        // Vungle unavailable nothing plays. Once Vungle is available it plays the placement, marks
        // the ad as rewarded and showing, and mutes audio, with no coins paid at show time.
        Advertisement.ready = false;
        AppLovin.ready = true;
        Run("send ObjectSelection BtnWatchVideo");
        Assert.Equal(1, AppLovin.shown);
        Assert.Null(Vungle.played);
        AppLovin.ready = false;
        Run("send ObjectSelection BtnWatchVideo");
        Assert.Null(Vungle.played);
        Vungle.available = true;
        Run("send ObjectSelection BtnWatchVideo");
        Assert.Equal(VungleScript.vunglePlacementID, Vungle.played);
        Assert.True(VungleScript.rewardedAd && AppController.adShowing);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(0, Data.Instance.GetCoins());
    }

    [Fact]
    public void MenuCameraEasesTowardItsTarget()
    {
        var camera = Obj("MainCamera").transform;
        var target = Obj("CamPos0").transform.position;
        float before = (target - camera.position).magnitude;
        Run("frames 10");
        float after = (target - camera.position).magnitude;
        // After 10 frames the camera must have closed at least a tenth of the gap but not arrived,
        // so it eases rather than jumping.
        Assert.InRange(after, 0.01f, before * 0.9f);
    }
}
