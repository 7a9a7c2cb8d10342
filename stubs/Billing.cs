// Stand-in for the app store's billing service: nothing is bought here. Every purchase is answered
// unpaid, unless a test's own call sets paid; the answer goes to GameManager.PurchaseProductResult.
using UnityEngine;

public static class Billing
{
    public static bool paid;

    public static void Purchase(string productId)
    {
        Debug.Log("Billing.Purchase " + productId + (paid ? ": paid" : ": unpaid"));
        SingeltonBase<GameManager>.Instance.PurchaseProductResult(productId, paid, paid ? null : "unpaid", null);
    }
}
