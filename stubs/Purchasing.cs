// Stand-in for the Unity IAP plug-in (UnityEngine.Purchasing), a store (billing) service that is not
// rebuilt here: its store answers unpaid. Only a test's own call sets Store.paid.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine.Purchasing
{
    internal static class Store
    {
        internal static bool paid;
    }

    // A store button, as the scene holds it: pressing it asks the store for its product, and only a
    // paid purchase calls onPurchaseComplete.
    public class IAPButton : MonoBehaviour
    {
        public string productId;
        public Action onPurchaseComplete;

        public void Purchase()
        {
            if (Store.paid)
            {
                Engine.Print("purchase paid: " + productId);
                onPurchaseComplete();
            }
            else
            {
                Engine.Print("purchase not paid: " + productId);
            }
        }
    }
}
