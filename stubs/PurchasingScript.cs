// Stand-in for the store (in-app billing), which is not rebuilt: a component on the ads object whose
// every purchase fails and grants nothing. Only a test's own call sets answersPaid; then the product
// id goes on to OnRewardedComplete.PurchaseDone, as a paid purchase would.
using UnityEngine;

public class PurchasingScript : MonoBehaviour
{
    public static PurchasingScript Instance;
    internal bool answersPaid;

    void Awake()
    {
        Instance = this;
    }

    public void BuyProductID(string productId)
    {
        if (!answersPaid)
        {
            Debug.Log("store: purchase of " + productId + " failed");
            return;
        }
        OnRewardedComplete.instance.PurchaseDone(productId);
    }
}
