/// <summary>
/// Static placement name and rewarded-ad flag, readable and writable from anywhere.
/// </summary>
public static class VungleScript
{
    public static string vunglePlacementID = "REWARDED";
    public static bool rewardedAd;
}
