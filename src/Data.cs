/*
 * Wraps four PlayerPrefs integer keys behind get and set calls on one static shared instance, so
 * scripts read and write saved progress through Data.Instance rather than key strings.
 */
using UnityEngine;

/// <summary>
/// Saved game data in PlayerPrefs: coins, the selected character, the highest purchased character
/// (character 0 is owned from the start) and the first-time-run flag.
/// </summary>
public class Data
{
    public static readonly Data Instance = new Data();

    private const string coinsKey = "Coins";
    private const string playerKey = "Player";
    private const string purchasedPlayerKey = "PurchasedPlayer";
    private const string firstTimeRunKey = "FirstTimeRun";

    public int GetCoins()
    {
        // PlayerPrefs gives 0 for a key never set, so a fresh or wiped save reads as 0 coins.
        return PlayerPrefs.GetInt(coinsKey);
    }

    public void SetCoins(int coins)
    {
        PlayerPrefs.SetInt(coinsKey, coins);
    }

    public int GetPlayer()
    {
        return PlayerPrefs.GetInt(playerKey);
    }

    public void SetPlayer(int player)
    {
        PlayerPrefs.SetInt(playerKey, player);
    }

    public int GetPurchasedPlayer()
    {
        return PlayerPrefs.GetInt(purchasedPlayerKey);
    }

    public void SetPurchasedPlayer(int player)
    {
        PlayerPrefs.SetInt(purchasedPlayerKey, player);
    }

    public void SetFirstTimeRun(int value)
    {
        PlayerPrefs.SetInt(firstTimeRunKey, value);
    }

    public void DeleteData()
    {
        // After these deletions every getter falls back to PlayerPrefs' default of 0; the
        // first-run flag has no getter here.
        PlayerPrefs.DeleteKey(coinsKey);
        PlayerPrefs.DeleteKey(playerKey);
        PlayerPrefs.DeleteKey(purchasedPlayerKey);
        PlayerPrefs.DeleteKey(firstTimeRunKey);
    }
}
