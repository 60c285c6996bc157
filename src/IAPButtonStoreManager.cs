using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// The game's purchase hub: the shop registers for purchase results here, and confirms a
    /// purchase once the game server has it.
    /// </summary>
    public class IAPButtonStoreManager
    {
        static IAPButtonStoreManager instance;
        static List<Action<string, string, string>> successHandlers = new List<Action<string, string, string>>();
        static List<Action<Product, PurchaseFailureReason>> failHandlers = new List<Action<Product, PurchaseFailureReason>>();
        List<string> pendingProducts = new List<string>();

        public static IAPButtonStoreManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new IAPButtonStoreManager();
                }
                return instance;
            }
        }

        public static void RegisterOnProcessPurchaseSuccess(Action<string, string, string> func)
        {
            successHandlers.Add(func);
        }

        public static void UnRegisterOnProcessPurchaseSuccess(Action<string, string, string> func)
        {
            successHandlers.Remove(func);
        }

        public static void RegisterOnProcessPurchaseFail(Action<Product, PurchaseFailureReason> func)
        {
            failHandlers.Add(func);
        }

        public static void UnRegisterOnProcessPurchaseFail(Action<Product, PurchaseFailureReason> func)
        {
            failHandlers.Remove(func);
        }

        /// <summary>
        /// Finishes the pending transaction of that product; its id, or null when none was pending.
        /// </summary>
        public string OnReceiveGameServerPurchaseValidation(string productID)
        {
            return pendingProducts.Remove(productID) ? productID : null;
        }
    }
}
