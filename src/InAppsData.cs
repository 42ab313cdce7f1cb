/// <summary>
/// Rewards for rewarded ads.
/// </summary>
public static class InAppsData
{
    public const int rewardedAdCoins = 500;

    public static void RewardedAdWatched()
    {
        Data.Instance.SetCoins(Data.Instance.GetCoins() + rewardedAdCoins);
    }
}
