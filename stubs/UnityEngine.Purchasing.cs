// Stand-in for Unity IAP's codeless purchase button; billing is not rebuilt. The store answers
// unpaid, so a purchase fails; only a test's own call may set paid.
using System;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        public static bool paid;
    }

    public class IAPButton : MonoBehaviour
    {
        public string productId;
        /// <summary>The handler the Inspector names for a completed purchase.</summary>
        public Action onPurchaseComplete;

        public void PurchaseProduct()
        {
            if (!Store.paid)
            {
                Debug.Log($"purchase of {productId} failed: the store answered unpaid");
                return;
            }
            Debug.Log($"purchase of {productId} completed");
            onPurchaseComplete();
        }
    }
}
