/// <summary>
/// Values shared by the game's scripts during a run.
/// </summary>
public static class GlobalConstant
{
    public static bool isguide;
    public static bool passengerInCar;
    public static bool isTagChanged;
    public static float playerHealth = 100f;
    public static bool isFastRunnig;
    public static bool isGameOver;
    public static bool isEnemyFight;
    public static bool isOnGunShopingPoint;
    public static bool isAttack;
    public static bool runOnFire;
    public static bool isHumanFireOnCar;
    public static bool policeManActive;
    public static int watchVideo;
}
