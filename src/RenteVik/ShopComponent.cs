/*
 * Handles in-app purchase outcomes reported by IAPButtonStoreManager. On success, the store
 * product id is mapped to the game's IAP id for the running platform and the receipt is sent for
 * server verification. Rewards are then granted locally at once from DataManager tables, not from
 * the server reply. OnIAPResult applies items, first-charge doubling and VIP expiry to PlayerData,
 * saves, and closes the loading UI; both failure paths end in a shared handler that closes the UI
 * and shows a message. BuyShopItem sends a shop purchase request and reports success to its caller
 * without waiting.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using SimpleJson;
using UnityEngine;
using UnityEngine.Purchasing;
using LuaFramework;

namespace RenteVik
{
    class ShopComponent : Component
    {
        /// <summary>
        /// Handlers are registered on construction. The finalizer unregisters them with new
        /// delegates of the same target and method, which compare equal to the registered ones.
        /// </summary>
        public ShopComponent()
        {
            IAPButtonStoreManager.RegisterOnProcessPurchaseSuccess(new System.Action<string, string, string>(OnPurchaseSucceed));
            IAPButtonStoreManager.RegisterOnProcessPurchaseFail(new System.Action<Product, PurchaseFailureReason>(OnPurchaseFailed));
        }

        ~ShopComponent()
        {
            IAPButtonStoreManager.UnRegisterOnProcessPurchaseSuccess(new System.Action<string, string, string>(OnPurchaseSucceed));
            IAPButtonStoreManager.UnRegisterOnProcessPurchaseFail(new System.Action<Product, PurchaseFailureReason>(OnPurchaseFailed));
        }

        void OnPurchaseSucceed(string productID, string transactionID, string receipt)
        {
            // On players other than iPhone, macOS, Android and Windows, platform stays 0 and the
            // id stays unmapped; on Windows the platform is PC but the id is still unmapped.
            int platform = 0;
            string iapProductId = productID;
            // The raw store id is kept for the server and for store validation, while the mapped
            // id drives the local reward lookup.
            string storeSpecificId = productID;
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
            {
                platform = IAPConst.Platform.Apple;
                iapProductId = DataManager.GetIAPIDByAppStoreId(productID);
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                platform = IAPConst.Platform.Google;
                iapProductId = DataManager.GetIAPIDByGooglePlayId(productID);
            }
            else if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                platform = IAPConst.Platform.PC;
            }
            Debug.LogFormat("OnPurchaseSucceed, productID:{0}=>{1}", productID, iapProductId);
            productID = iapProductId;
            VerifyIAPReceipt(productID, transactionID, receipt, platform, storeSpecificId);

            Debug.Log("OnPurchaseSucceed, productID:" + productID);
            Debug.Log("transactionID:" + transactionID);
            Debug.Log("receipt length:" + (receipt != null ? receipt.Length : 0));
            
        }

        /// <summary>
        /// The request handlers are empty; rewards are granted immediately after the request is
        /// issued, whatever the server later answers.
        /// </summary>
        public void VerifyIAPReceipt(string productID, string transactionID, string receipt, int platform, string storeSpecificId)
        {
            Debug.Log("call VerifyIAPReceipt: " + productID);
            JsonObject jsonObject = new JsonObject();
            // The server receives the store-specific id, not the mapped productID.
            jsonObject["productID"] = storeSpecificId;
            jsonObject["transactionID"] = transactionID;
            jsonObject["receipt"] = receipt;
            jsonObject["platform"] = platform;
            bool ret = owner.HttpGameRequest(MessageID.VerifyIAPReceipt, jsonObject, delegate(JsonObject dummy)
            {
            },
            delegate(string returnStr)
            {
            });

            JsonObject clientPurchaseData = GetClientPurchaseData(productID, storeSpecificId);
            OnIAPResult(clientPurchaseData);
        }

        /// <summary>
        /// Builds the shape OnIAPResult reads, with iapState always set to Success. Rewards are
        /// added only when the DataManager entry has exactly two values, read as item id and count.
        /// </summary>
        JsonObject GetClientPurchaseData(string productID, string storeSpecificId)
        {
            JsonObject usedPurchaseData = new JsonObject();
            usedPurchaseData["productID"] = productID;
            usedPurchaseData["storeSpecificId"] = storeSpecificId;
            usedPurchaseData["iapState"] = IAPConst.State.Success;
            List<int> purchaseInfos = DataManager.GetIAPInfoByProductID(productID);
            if (purchaseInfos != null && purchaseInfos.Count == 2)
            {
                JsonArray array = new JsonArray();
                JsonObject reward = new JsonObject();
                reward["id"] = purchaseInfos[0];
                reward["count"] = purchaseInfos[1];
                array.Add(reward);
                usedPurchaseData["rewards"] = array;
                int itemId = purchaseInfos[0];
                // For the VIP item the count is a tier code, not a quantity. Code 1 adds 604800
                // seconds (7 days) to the current UTC time, 2 adds 2592000 (30 days) and 3 adds
                // 31104000 (360 days); any other code sets no expiry.
                if (itemId == UserData.VIPID)
                {
                    int day = purchaseInfos[1];
                    if (day == 1)
                    {
                        usedPurchaseData["vip1"] = GameUtil.GetUtcTime() + 7 * 24 * 60 * 60;
                    }
                    else if (day == 2)
                    {
                        usedPurchaseData["vip1"] = GameUtil.GetUtcTime() + 30 * 24 * 60 * 60;
                    }
                    else if (day == 3)
                    {
                        usedPurchaseData["vip1"] = GameUtil.GetUtcTime() + 30 * 12 * 24 * 60 * 60;
                    }

                }
            }
            else
            {
                Debug.Log("no resources for productID:" + productID);
            }
            return usedPurchaseData;
        }

        void OnIAPResult(JsonObject innerData)
        {
            Debug.Log("OnIAPResult: " + innerData.ToString());

            PlayerData gameData = PlayerData.GetInstance();
            string iapProductId = string.Empty;
            // When present, the store-specific id is the one reported back to the store manager.
            // The mapped id is used to find the shop item for first-buy tracking, which is skipped
            // for ids of 0 or below.
            if (innerData.ContainsKey("productID"))
            {
                iapProductId = innerData["productID"].ToString();

                if (innerData.ContainsKey("storeSpecificId"))
                {
                    string receipProductID = innerData["storeSpecificId"].ToString();
                    IAPButtonStoreManager.Instance.OnReceiveGameServerPurchaseValidation(receipProductID);
                }
                else
                {
                    IAPButtonStoreManager.Instance.OnReceiveGameServerPurchaseValidation(iapProductId);
                }
                
                int id = DataManager.GetShopItemIDByIAPID(iapProductId);
                if(id > 0)
                {
                    gameData.AddFirstBuy(id);
                }
            }
            // "iapState" is read without a key check; GetClientPurchaseData always sets it.
            int iapState = Convert.ToInt32(innerData["iapState"]);
            if (iapState == IAPConst.State.Success)
            {
                if (innerData.ContainsKey("rewards"))
                {
                    IEnumerable rewards = innerData["rewards"] as IEnumerable;
                    int id = 0;
                    int count = 0;
                    // Each element must be a JsonObject, or the foreach cast throws.
                    foreach (JsonObject reward in rewards)
                    {
                        id = Convert.ToInt32(reward["id"]);
                        count = Convert.ToInt32(reward["count"]);
                        // The first diamond reward on an account is doubled once and the
                        // first-charge flag is set, so a 100-diamond pack gives 200 the first time
                        // and 100 afterwards.
                        if (id == UserData.DiamondID && false == gameData.GetUsedFirstCharge())
                        {
                            gameData.SetUsedFirstCharge(true);
                            gameData.AddToPlayerByInIDAndCount(id, count * 2);
                        }
                        else
                        {
                            if (id == UserData.AdID)
                            {
                                Debug.Log("Remove ad charge ");
                                // Ad removal also notifies the Lua FinishCtrl, except when in the
                                // main level.
                                if (false == GameUtil_Level.IsInMainLevel())
                                {
                                    Util.CallMethod("FinishCtrl", "ChargeRemoveADSucceed");
                                }
                            }
                            gameData.AddToPlayerByInIDAndCount(id, count);
                        }
                        Util.CallMethod("CtrlManager", "PurchaseSucceedRefreshUI");

                        Debug.Log(string.Format("get reward, id:{0}, count:{1}", id, count));
                    }
                }
                // vip1 to vip3 map to tiers 1 to 3. Any of them marks the purchase as a
                // subscription for reporting and UI; otherwise it is reported as a diamond
                // purchase.
                bool vipUpdate = false;
                if(innerData.ContainsKey("vip1"))
                {
                    vipUpdate = true;
                    gameData.SetVipTime(1, Convert.ToUInt32(innerData["vip1"]));
                }
                if (innerData.ContainsKey("vip2"))
                {
                    vipUpdate = true;
                    gameData.SetVipTime(2, Convert.ToUInt32(innerData["vip2"]));
                }
                if (innerData.ContainsKey("vip3"))
                {
                    vipUpdate = true;
                    gameData.SetVipTime(3, Convert.ToUInt32(innerData["vip3"]));
                }
                if (vipUpdate)
                {
                    Debug.Log("purchase vip to update main item and UI");
                    Util.CallMethod("MainCtrl", "PurchaseVIPUpdateUI");

                    PriviFenSDKUtils.Instance.ReporSubscription("1");
                    PriviFenSDKUtils.Instance.SetSubscriptionState(false, true);

                    UserScreeningHelper.Instance.CheckSubscription();
                }
                else
                {
                    UserScreeningHelper.Instance.CheckConsumDiamond(1);

                    PriviFenSDKUtils.Instance.ReportBuyDiamond("1");
                }
                
                // The updated PlayerData is saved locally before the loading UI closes and the
                // purchase event is tracked.
                gameData.SaveLocal();
                OnHandlePurchaseSuccess(1);
                AGF.Singleton<SDKIntergrationManager>.Instance.TrackEvent("af_purchase", iapProductId);
            }
            else
            {
                OnHandlePurchaseFail();
            }

        }

        /// <summary>
        /// Closes the same loading dialog and shade as the failure path but shows no message.
        /// </summary>
        void OnHandlePurchaseSuccess(int id)
        {
            PlatformLoadingDialog.GetInstance().CloseLoadingDialog();
            // CloseFullShadeCanvas
            Util.CallMethod("CtrlManager", "CloseFullShade");
        }

        /// <summary>
        /// Subscription and consumable failures are reported with the failure reason as text. Other
        /// product types are not reported, but every case ends in the shared failure handler.
        /// </summary>
        void OnPurchaseFailed(Product p, PurchaseFailureReason reson)
        {
            if(p.definition.type == ProductType.Subscription)
            {
                PriviFenSDKUtils.Instance.ReporSubscription(reson.ToString());
            }
            else if(p.definition.type == ProductType.Consumable)
            {
                PriviFenSDKUtils.Instance.ReportBuyDiamond(reson.ToString());
            }
            
            OnHandlePurchaseFail();
        }

        void OnHandlePurchaseFail()
        {
            PlatformLoadingDialog.GetInstance().CloseLoadingDialog();
            // CloseFullShadeCanvas
            Util.CallMethod("CtrlManager", "CloseFullShade");

            Debug.Log("OnHandlePurchaseFail");
            // The localized message is shown on UITopCanvas through the Lua MessageBoxYesCtrl.
            Util.CallMethod("MessageBoxYesCtrl", "PopMessageBox", LangUtil.GetInstance().Localize("购买失败"), "UITopCanvas");
        }

        /// <summary>
        /// Cat food purchases also send the client UTC time. func is called with true and a null
        /// object right after the request, whether or not it was issued; the return value tells
        /// whether HttpGameRequest accepted it.
        /// </summary>
        public bool BuyShopItem(int id, int type, Action<bool, JsonObject> func)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = id;
            jsonObject["type"] = type;
            if (type == PurchaseType.CatFood)
            {
                jsonObject["time"] = ClientApp.Instance.GetClientUtcTime();
            }
            bool bRet = owner.HttpGameRequest(MessageID.BuyShopItem, jsonObject, delegate (JsonObject result)
            {
            }, null);
            if (func != null)
            {
                func(true, null);
            }
            return bRet;
        }
    
    }
}
