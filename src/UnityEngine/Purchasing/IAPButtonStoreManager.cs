using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Holds the store's products and its controller. A purchase stays pending from InitiatePurchase
    /// until it fails or the game server has validated it (OnReceiveGameServerPurchaseValidation);
    /// the registered handlers hear of each success (productID, transactionID, receipt) and failure.
    /// </summary>
    public class IAPButtonStoreManager : IStoreListener
    {
        private static IAPButtonStoreManager instance;
        private static Action<string, string, string> onProcessPurchaseSuccess;
        private static Action<Product, PurchaseFailureReason> onProcessPurchaseFail;

        private List<ProductDefinition> products = new List<ProductDefinition>();
        private bool initializing;
        private Product pendingProduct;

        public static IAPButtonStoreManager Instance { get { return instance; } }
        public IStoreController StoreController { get; private set; }
        public IExtensionProvider ExtensionProvider { get; private set; }

        public static IAPButtonStoreManager CreateInstance()
        {
            if (null == instance)
                instance = new IAPButtonStoreManager();
            return instance;
        }

        public static void RegisterOnProcessPurchaseSuccess(Action<string, string, string> func)
        {
            onProcessPurchaseSuccess += func;
        }
        public static void UnRegisterOnProcessPurchaseSuccess(Action<string, string, string> func)
        {
            onProcessPurchaseSuccess -= func;
        }
        public static void RegisterOnProcessPurchaseFail(Action<Product, PurchaseFailureReason> func)
        {
            onProcessPurchaseFail += func;
        }
        public static void UnRegisterOnProcessPurchaseFail(Action<Product, PurchaseFailureReason> func)
        {
            onProcessPurchaseFail -= func;
        }

        /// <summary>
        /// The store sells the product under its App Store id on iOS and macOS, its Google Play id
        /// on Android, and its own id elsewhere. type is a ProductType value.
        /// </summary>
        public void AddMobileProduct(string productID, string appStoreID, string googlePlayID, int type)
        {
            string storeSpecificId = productID;
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
                storeSpecificId = appStoreID;
            else if (Application.platform == RuntimePlatform.Android)
                storeSpecificId = googlePlayID;
            products.Add(new ProductDefinition(productID, storeSpecificId, (ProductType)type));
        }

        // Once the player is logged in the store is started with the products added so far.
        public void OnClientLogin()
        {
            if (IsAvailable() || initializing)
                return;
            initializing = true;
            UnityPurchasing.Initialize(this, products);
        }

        public bool IsAvailable()
        {
            return StoreController != null;
        }
        public bool HasPendingTransaction()
        {
            return pendingProduct != null;
        }
        public bool CanRequestNewPurchase()
        {
            return IsAvailable() && !HasPendingTransaction();
        }

        public bool HasProductInCatalog(string productID)
        {
            return GetProduct(productID) != null;
        }

        public Product GetProduct(string productID)
        {
            return IsAvailable() ? StoreController.products.WithID(productID) : null;
        }

        public string GetProductLocalizedPriceString(string productID)
        {
            Product product = GetProduct(productID);
            return product != null ? product.metadata.localizedPriceString : string.Empty;
        }

        public bool InitiatePurchase(string productID)
        {
            Product product = GetProduct(productID);
            if (!CanRequestNewPurchase() || product == null || !product.availableToPurchase)
            {
                Debug.Log("InitiatePurchase refused: " + productID);
                return false;
            }
            pendingProduct = product;
            StoreController.InitiatePurchase(product);
            return true;
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            initializing = false;
            StoreController = controller;
            ExtensionProvider = extensions;
            Debug.Log("IAP initialized, products: " + controller.products.all.Length);
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            initializing = false;
            Debug.LogWarning("IAP initialize failed: " + error);
        }

        // Kept pending in the store until the game server has validated the receipt, unless a
        // handler already did so.
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            Product product = e.purchasedProduct;
            pendingProduct = product;
            if (onProcessPurchaseSuccess != null)
                onProcessPurchaseSuccess(product.definition.storeSpecificId, product.transactionID, product.receipt);
            return pendingProduct == product ? PurchaseProcessingResult.Pending : PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            Debug.Log("OnPurchaseFailed: " + product.definition.id + " " + reason);
            pendingProduct = null;
            if (onProcessPurchaseFail != null)
                onProcessPurchaseFail(product, reason);
        }

        /// <summary>
        /// Confirms the pending purchase of this product and returns its transaction id, or null
        /// when none of it is pending.
        /// </summary>
        public string OnReceiveGameServerPurchaseValidation(string productID)
        {
            Product product = pendingProduct;
            if (product == null || (product.definition.storeSpecificId != productID && product.definition.id != productID))
                return null;
            pendingProduct = null;
            StoreController.ConfirmPendingPurchase(product);
            return product.transactionID;
        }
    }
}
