// Stand-in for Unity IAP (UnityEngine.Purchasing) with its codeless IAPButton: the store is never reachable, so every purchase fails as PurchasingUnavailable.
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public class ProductDefinition
    {
        public string id { get; private set; }

        public ProductDefinition(string id) { this.id = id; }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }

        public Product(string id) { definition = new ProductDefinition(id); }
    }

    public class IAPButton : MonoBehaviour
    {
        [System.Serializable]
        public class OnPurchaseCompletedEvent : UnityEvent<Product> { }

        [System.Serializable]
        public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason> { }

        public string productId;
        public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();
        public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

        void Start()
        {
            Button button = GetComponent<Button>();
            if (button != null)
                button.onClick.AddListener(PurchaseProduct);
        }

        public void PurchaseProduct()
        {
            Debug.Log("Purchase of " + productId + " failed: the store is not initialized");
            // The failure event gets a null Product, where Unity IAP passes the product being
            // bought.
            onPurchaseFailed.Invoke(null, PurchaseFailureReason.PurchasingUnavailable);
        }
    }
}
