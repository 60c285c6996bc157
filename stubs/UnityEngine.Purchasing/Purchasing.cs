// Stand-in for Unity IAP (UnityEngine.Purchasing), the store's billing service: products, the store
// controller and its listener callbacks, as the game's IAPButtonStoreManager calls them. The store is
// reachable but nobody pays here: every purchase it is asked for ends in OnPurchaseFailed with
// PaymentDeclined. Only the host's own call UnityPurchasing.Pay (e.g. from a test) completes a
// payment; the store then hands the listener the product with a new transaction id and receipt, and
// keeps it pending until ConfirmPendingPurchase. No key, setting, start or date changes this.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { NoProductsAvailable }
    public enum PurchaseFailureReason { PaymentDeclined }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }
    }

    public class ProductMetadata
    {
        // The store knows no prices here.
        public string localizedPriceString { get { return ""; } }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get { return true; } }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
        internal Product(ProductDefinition definition) { this.definition = definition; metadata = new ProductMetadata(); }
    }

    public class ProductCollection
    {
        public Product[] all { get; internal set; }
        public Product WithID(string id)
        {
            foreach (Product p in all)
            {
                if (p.definition.id == id || p.definition.storeSpecificId == id) return p;
            }
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public static class UnityPurchasing
    {
        class Store : IStoreController, IExtensionProvider
        {
            public ProductCollection products { get; set; }
            public IStoreListener listener;
            public List<Product> pending = new List<Product>();

            public void InitiatePurchase(Product product)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public void ConfirmPendingPurchase(Product product)
            {
                pending.Remove(product);
            }
        }

        static Store store;
        static int transactions;

        public static void Initialize(IStoreListener listener, IEnumerable<ProductDefinition> products)
        {
            List<Product> list = new List<Product>();
            foreach (ProductDefinition d in products) list.Add(new Product(d));
            if (list.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            store = new Store();
            store.listener = listener;
            store.products = new ProductCollection();
            store.products.all = list.ToArray();
            listener.OnInitialized(store, store);
        }

        // Host side: the user pays for this product (by id or store id). Returns false when the
        // store was not initialized or does not sell it.
        public static bool Pay(string productId)
        {
            Product product = store == null ? null : store.products.WithID(productId);
            if (product == null) return false;
            transactions++;
            product.transactionID = "T" + transactions;
            product.receipt = "{\"Store\":\"stand-in\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"" + product.definition.storeSpecificId + "\"}";
            if (store.listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Pending) store.pending.Add(product);
            return true;
        }

        // Host side: the purchases the store still holds unconfirmed.
        public static int PendingCount { get { return store == null ? 0 : store.pending.Count; } }
    }
}
