/*
 * Stand-in for Unity's purchasing service (UnityEngine.Purchasing, not the real one): a purchase
 * button for a coin pack. A click asks the store, which always answers unpaid here, so the button
 * raises onPurchaseFailed on a later frame; onPurchaseComplete is raised only when test code has
 * put a paying store of its own into IAPButton.store. No setting or host command can do that.
 */
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
    /// <summary>The billing service: answers whether the product was paid for.</summary>
    public interface IStore
    {
        bool Purchase(string productId);
    }

    sealed class UnpaidStore : IStore
    {
        public bool Purchase(string productId) { return false; }
    }

    public class IAPButton : MonoBehaviour
    {
        public static IStore store = new UnpaidStore();
        public string productId;
        public UnityEvent onPurchaseComplete = new UnityEvent();
        public UnityEvent onPurchaseFailed = new UnityEvent();

        void Awake()
        {
            GetComponent<Button>().onClick.AddListener(PurchaseProduct);
        }

        void PurchaseProduct()
        {
            bool paid = store.Purchase(productId);
            Engine.Post(() => (paid ? onPurchaseComplete : onPurchaseFailed).Invoke());
        }
    }
}
