// Stand-in for the app store's billing, not rebuilt: every purchase answers unpaid. Only a test's
// own call may set paid.
public static class Billing
{
    public static bool paid;
    public static bool Purchase(string productId) { return paid; }
}
