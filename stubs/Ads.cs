// Stand-ins for the ad services, not rebuilt: Unity Ads (ready, and a shown ad ends Finished,
// unless a test sets otherwise), AppLovin and Vungle (no ad unless a test says so).
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;
        public static bool IsReady(string placementId) { return ready; }
        public static void Show(string placementId, ShowOptions options) { options.resultCallback(result); }
    }
}

public static class AppLovin
{
    public static bool ready;
    public static int shown;
    public static bool IsIncentInterstitialReady() { return ready; }
    public static void ShowRewardedInterstitial() { shown++; }
}

public static class Vungle
{
    public static bool available;
    public static string played;
    public static bool isAdvertAvailable(string placementId) { return available; }
    public static void playAd(string placementId) { played = placementId; }
}
