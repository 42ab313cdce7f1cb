using UnityEngine;

/// <summary>
/// In-app purchases. Each product is granted only when the store answers that it was paid.
/// </summary>
public class MyIAPManager : MonoBehaviour
{
    public class Product
    {
        public string purchaseID;

        public Product(string id)
        {
            purchaseID = id;
        }
    }

    // Slot 4 is the ad removal and slot 5 unlock-all.
    public static Product[] purchaseIDController = {
        new Product("product_1"),
        new Product("product_2"),
        new Product("product_3"),
        new Product("product_4"),
        new Product("remove_ads"),
        new Product("unlock_all")
    };

    public void BuyProductID(string productId, int index)
    {
        if (!Billing.Purchase(productId))
        {
            Debug.Log("Purchase not completed: " + productId);
            return;
        }
        if (productId == purchaseIDController [4].purchaseID)
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
        if (productId == purchaseIDController [5].purchaseID)
        {
            // Characters 0 to 3 all count as owned.
            Data.Instance.SetPurchasedPlayer(3);
        }
    }
}
