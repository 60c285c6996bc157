/*
 * Sends player actions through the owner's HttpGameRequest, one method per message, each building
 * a small JsonObject body with the keys the request expects. Most calls ignore the reply or pass
 * empty handlers. The few that read a reply (GetPlayerData, QueryCat, ClientLogin) write it into
 * the PlayerData singleton or FW_SystemSetting and then signal the caller. Popups for claimed cat
 * pieces are built here from a prefab, and several methods hand control to Lua controllers through
 * Util.CallMethod. A static reference set by the constructor gives other code access to the most
 * recently constructed instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

namespace RenteVik
{
    class PlayerDataComponent : Component
    {
        /// <summary>
        /// Set by every constructor call, so it refers to the most recently constructed instance;
        /// it is null until one exists.
        /// </summary>
        static PlayerDataComponent Instance = null;

        public PlayerDataComponent()
        {
            PlayerDataComponent.Instance = this;
        }

        public static PlayerDataComponent GetInstance()
        {
            return PlayerDataComponent.Instance;
        }

        /// <summary>
        /// Reports true only when the reply carries a "code" equal to Code.OK, and only after
        /// PlayerData has loaded that reply; a missing or different code, or the error handler,
        /// reports false. When HttpGameRequest returns false, OnLoginResult is called with true.
        /// </summary>
        public void GetPlayerData(Action<bool> OnLoginResult)
        {
            bool ret = owner.HttpGameRequest(MessageID.GetPlayerData, null, delegate (JsonObject result)
            {
                if (result.ContainsKey("code"))
                {
                    int responseCode = Convert.ToInt32(result["code"]);
                    if(responseCode == Code.OK)
                    {
                        Debug.LogFormat("player data result: {0}", result.ToString());
                        PlayerData.GetInstance().LoadFromServer(result);
                        OnLoginResult(true);
                        return;
                    }

                }
                OnLoginResult(false);
            },
            delegate(string result)
            {
                OnLoginResult(false);
            });
            if(!ret)
            {
                OnLoginResult(true);
            }
        }

        /// <summary>
        /// assembledID is stored in the body as given; "finish" is sent as 1 only when bFinish is
        /// set and is left out otherwise.
        /// </summary>
        public void AddToPlayerOwnedJigsaw(int id, IEnumerable assembledID, bool bFinish)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = id;
            jsonObject["assembledID"] = assembledID;
            if (bFinish)
            {
                jsonObject["finish"] = 1;
            }
            owner.HttpGameRequest(MessageID.UpdateJigsaw, jsonObject);
        }

        public void CleanAssembledIDListByID(int inMeshID)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = inMeshID;
            owner.HttpGameRequest(MessageID.CleanAssembledList, jsonObject);
        }

        public void FinishJigsaw(int inID, int heartCount)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = inID;
            owner.HttpGameRequest(MessageID.FinishJigsaw, jsonObject, delegate (JsonObject result) {
            });
        }

        /// <summary>
        /// func is called with true and disposed right after the request is issued, without waiting
        /// for the reply, so the Lua side is told true regardless of the outcome and must not use
        /// func afterwards.
        /// </summary>
        public void UnlockArtbookGroup(int inGroupID, LuaFunction func)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = inGroupID;
            bool ret = owner.HttpGameRequest(MessageID.UnlockArtbookGroup, jsonObject, delegate (JsonObject result) {
            }, delegate (string result) { });
            func.Call(true);
            func.Dispose();
        }

        /// <summary>
        /// Follows the same flow as UnlockArtbookGroup, for a single artbook id.
        /// </summary>
        public void UnlockArtbook(int inID, LuaFunction func)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = inID;
            bool ret = owner.HttpGameRequest(MessageID.UnlockArtbook, jsonObject, delegate (JsonObject result) {
            }, delegate (string result) { });
            func.Call(true);
            func.Dispose();
        }

        /// <summary>
        /// Makes no request; it only forwards both ids to the Lua MainCtrl.OnEnterJigsaw.
        /// </summary>
        public void EnterJigsaw(int itemId, int groupId)
        {
            LuaFramework.Util.CallMethod("MainCtrl", "OnEnterJigsaw", new object[] { itemId, groupId });

        }

        public void NewCollection(int iThemeId)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = iThemeId;
            owner.HttpGameRequest(MessageID.NewCollection, jsonObject);
        }

        public void ViewCollection(int iThemeId)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = iThemeId;
            owner.HttpGameRequest(MessageID.ViewCollection, jsonObject);
        }

        /// <summary>
        /// On a reply, the cat data is replaced from the reply and the notify time is updated. If
        /// the request is not issued, the cat data is set from the locally stored CurrentCatFood
        /// instead.
        /// </summary>
        public void QueryCat()
        {
            bool bRet = owner.HttpGameRequest(MessageID.QueryCat, null,
                            delegate (JsonObject result)
                            {
                                PlayerData gameData = PlayerData.GetInstance();
                                gameData.SetCatData(result);
                                gameData.UpdateCatNotifyTime();
                            },
                            null);
            if(!bRet)
            {
                PlayerData gameData = PlayerData.GetInstance();
                gameData.SetCatData(gameData.innerUserData.CurrentCatFood);
            }
        }

        /// <summary>
        /// When data has a "serverJson" entry, that inner object becomes the request body;
        /// otherwise the body is null. The cast throws if "serverJson" holds anything other than a
        /// JsonObject.
        /// </summary>
        public void ClaimCatPiece(JsonObject data)
        {
            if (data.ContainsKey("serverJson"))
            {
                data = (JsonObject)data["serverJson"];
            }
            else
            {
                data = null;
            }
            owner.HttpGameRequest(MessageID.ClaimCatPiece, data,
                            delegate (JsonObject result)
                            {
                            },
                            null);
        }

        /// <summary>
        /// Acts only when the reply has a "pieces" key. The cat data is reset to 0 whenever that
        /// key exists, even if "pieces" is not a JsonObject and nothing is reported or shown.
        /// </summary>
        public void OnServerClaimCatPiece(JsonObject result)
        {
            if(result.ContainsKey("pieces"))
            {
                PlayerData gameData = PlayerData.GetInstance();

                JsonObject pieces = result["pieces"] as JsonObject;
                if(pieces != null)
                {
                    // Order: report the pieces, make sure their artbooks exist in PlayerData, then
                    // build the popups.
                    GiveCatPiece(pieces);

                    PlayerData.GetInstance().EnsureArtbookExist(pieces);

                    IList idList = pieces["ids"] as IList;
                    IList countList = pieces["counts"] as IList;
                    ShowClaimCatPiece(idList, countList);
                }

                
                gameData.SetCatData(0);
            }
        }
        /// <summary>
        /// Acts only when "ids" and "counts" are both lists of equal length; each id produces one
        /// ReporCat call, with the other arguments fixed.
        /// </summary>
        void GiveCatPiece(JsonObject pieces)
        {
            IList ids = pieces["ids"] as IList;
            IList counts = pieces["counts"] as IList;
            if(ids != null && counts != null && ids.Count == counts.Count)
            {
                PlayerData gameData = PlayerData.GetInstance();
                for(int i = 0; i < ids.Count; ++i)
                {
                    int id = Convert.ToInt32(ids[i]);
                    int count = Convert.ToInt32(counts[i]);
                    PriviFenSDKUtils.Instance.ReporCat(0, "1.0", 3, 0, id, 0);
                }
            }
        }

        /// <summary>
        /// Does nothing outside the cat level. ids and counts are read by the same index, so counts
        /// must be at least as long as ids; this method has no length check of its own.
        /// </summary>
        void ShowClaimCatPiece(IList ids, IList counts)
        {
            if(false == GameUtil_Level.IsInCatLevel())
            {
                return;
            }
            PlayerData gameData = PlayerData.GetInstance();

            for(int i = 0; i < ids.Count; ++i)
            {
                int id = Convert.ToInt32(ids[i]);
                int count = Convert.ToInt32(counts[i]);

                string name = LuaFramework.DataManager.GetArtBookName(id);
                Debug.Log(string.Format("get {0}({2}) X {1}", name, count, id));
                // Creates one popup prefab instance per piece under the UITopCanvas object, which
                // must exist in the scene.
                UnityEngine.Object prefab = LuaFramework.LuaHelper.GetResManager().LoadAssetByAssetName("UI/Main/Lingjiang", ".prefab", "Assets/Content/Prefabs/AB_Prefab");
                GameObject itemObj = UnityEngine.Object.Instantiate(prefab, GameObject.Find("UITopCanvas").transform) as GameObject;
                // The Saoguang effect is shown only when the artbook's group level equals the SSR
                // quality id.
                itemObj.transform.Find("Price/Quality/Saoguang").gameObject.SetActive(LuaFramework.DataManager.GetGroupLevelByArtBookID(id) == (int)QualityTable.Id.Id_SSR);
                RawImage rawIcon = itemObj.transform.FindDeepChildByName("Item", true).GetComponent<RawImage>();
                string iconPath = ImageHelper.Instance.GetCatPieceImage(id);
                // A null from GetCatPieceImage falls back to the artbook icon path.
                if (iconPath == null)
                {
                    iconPath = LuaFramework.DataManager.GetArtBookIconPathByID(id);
                }
                Debug.Log("cat piece imagePath:" + iconPath);
                rawIcon.texture = LuaFramework.LuaHelper.GetResManager().GetTexture2D(iconPath);
                Image qualityImg = itemObj.transform.FindDeepChildByName("Quality", true).GetComponent<Image>();
                qualityImg.gameObject.SetActive(true);
                string imagePath = DataManager.GetQualityImagePathByItemID(id);
                // The quality sprite is fetched through the Lua CtrlManager, and the first
                // returned value is cast to Sprite.
                qualityImg.sprite = Util.CallMethod("CtrlManager", "GetMainSpriteByName", new object[] { imagePath })[0] as Sprite;
                itemObj.transform.FindDeepChildByName("Label", true).GetComponent<Text>().text = count.ToString();
                itemObj.transform.FindDeepChildByName("Label3", true).GetComponent<Text>().text = LangUtil.GetInstance().Localize("Jigsaw" + id);
                // Only the first popup stays active; the later ones are created hidden.
                if (i != 0)
                {
                    itemObj.SetActive(false);
                }
            }
        }

        public void EnterSpirit()
        {
            PlayerData gameData = PlayerData.GetInstance();
            // Spirit info is refreshed before the Lua MainBarCtrl.OpenCatCtrl call.
            gameData.UpdateSpiritInfo();
            Util.CallMethod("MainBarCtrl", "OpenCatCtrl");
        }

        public void SpawnSpirit(int currentCount)
        {
            SpawnSprite_CatUI spawnSpirit = GameObject.FindObjectOfType<SpawnSprite_CatUI>();
            JsonObject jsonObject = new JsonObject();
            jsonObject["count"] = currentCount;

            bool bRet = owner.HttpGameRequest(MessageID.SpawnSpirit, jsonObject, delegate(JsonObject result)
            {
            }
            ,
            null);
        }

        public void ClickSpirit(int count, uint remainCount, uint spawnTime)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["count"] = count;
            jsonObject["remainCount"] = remainCount;
            jsonObject["spawnTime"] = spawnTime;

            owner.HttpGameRequest(MessageID.ClickSpirit, jsonObject, delegate(JsonObject result)
            {
            }, null);
        }

        /// <summary>
        /// Wraps the Lua function in an Action that calls it with true and then disposes it, so it
        /// runs once through the other overload.
        /// </summary>
        public void WatchAdvertisement(int id, int type, LuaFunction func)
        {
            WatchAdvertisement(id, type, delegate()
            {
                func.Call(true);
                func.Dispose();
            });
        }

        /// <summary>
        /// The request always sends a count of 1. func runs immediately after the request is
        /// issued, not when the reply arrives, and the reply is only logged.
        /// </summary>
        public void WatchAdvertisement(int id, int type, Action func)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = id;
            jsonObject["type"] = type;
            jsonObject["count"] = 1;
            bool bRet = owner.HttpGameRequest(MessageID.WatchAdvertisement, jsonObject, delegate (JsonObject result)
            {
                Debug.LogFormat("@@WatchAdvertisement, result={0}", result.ToString());
            }, null);
            if(func != null)
            {
                func();
            }
        }

        public void PreviewArtBookPiece(int id)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = id;
            owner.HttpGameRequest(MessageID.PreviewArtBookPiece, jsonObject, delegate (JsonObject result)
            {
            }, null);
        }

        public override void OnApplicationActive(bool bActive)
        {
        }

        /// <summary>
        /// "param" is included only when it is non-empty.
        /// </summary>
        public void GmCommand(int id, string param)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = id;
            if (!string.IsNullOrEmpty(param))
            {
                jsonObject["param"] = param;
            }
            owner.HttpGameRequest(MessageID.GMCommand, jsonObject, delegate(JsonObject result)
            {
            }, null);
        }

        public void FinishTutorial()
        {
            owner.HttpGameRequest(MessageID.FinishTutorial);
        }

        public void SetFinishCatTutorial(int value)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["value"] = value;
            owner.HttpGameRequest(MessageID.FinishCatTutorial, jsonObject, delegate (JsonObject result)
            {
            }, null);
        }

        public void ClaimLoginBonus()
        {
            owner.HttpGameRequest(MessageID.ClaimLoginBonus);
        }

        /// <summary>
        /// The default iBellId of -1, and any value of 0 or below, leaves "bellId" out of the body.
        /// </summary>
        public void UpdateCallCatBackInfo(int iAction, int iBellId=-1)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["action"] = iAction;
            if(iBellId > 0)
            {
                jsonObject["bellId"] = iBellId;
            }
            owner.HttpGameRequest(MessageID.UpdateCallCatBackInfo, jsonObject);
        }

        public void UnlockFurniture(int id)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = id;
            owner.HttpGameRequest(MessageID.UnlockFurniture, jsonObject);
        }

        public void UpdateFurnitureInfo(List<int> index, List<int> ids)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["index"] = index;
            jsonObject["ids"] = ids;
            owner.HttpGameRequest(MessageID.UpdateFurnitureInfo, jsonObject);
        }

        public void ClaimSlotReward(int chestId, int rate)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["id"] = chestId;
            jsonObject["rate"] = rate;
            owner.HttpGameRequest(MessageID.ClaimSlot, jsonObject);
        }

        /// <summary>
        /// callback runs on every path: after the success handler records the login day and applies
        /// the patch, from the error handler, or at once when the request is not issued.
        /// </summary>
        public void ClientLogin(Action callback)
        {
            bool ret = owner.HttpGameRequest(MessageID.ClientLogin, null, delegate (JsonObject data)
            {
                // Login-day handling is optional; a reply without "loginDay" still goes through
                // ApplyPatch.
                if (data.ContainsKey("loginDay"))
                {
                    int day = Convert.ToInt32(data["loginDay"]);
                    PlayerData playerData = PlayerData.GetInstance();
                    playerData.SetLoginDay(day);
                    playerData.UpdateActivityNotification();

                    AGF.Singleton<FW_SystemSetting>.Instance.SetCanPopTimeActivity(true);
                    Debug.Log("SetCanPopTimeActivity, ClientLogin:" + day);
                }
                ApplyPatch(data);
                if(callback != null)
                {
                    callback();
                }
                
            },
            delegate (string dataStr)
            {
                if (callback != null)
                {
                    callback();
                }
            });

            if(!ret)
            {
                if (callback != null)
                {
                    callback();
                }
            }
        }

        /// <summary>
        /// Each key is optional. "today" updates FW_SystemSetting, while "DayOffset" (default 0)
        /// and "list" (default null) both go to the Lua DataManager.InjectDailyActivity. For
        /// example, a reply holding only {"DayOffset": 2} injects offset 2 with a null list.
        /// </summary>
        public void ApplyPatch(JsonObject data)
        {
            if(data.ContainsKey("today"))
            {
                string today = data["today"].ToString();
                AGF.Singleton<FW_SystemSetting>.Instance.SetTodayStr(today);
            }
            int dayOffset = 0;
            if (data.ContainsKey("DayOffset"))
            {
                dayOffset = Convert.ToInt32(data["DayOffset"]);
            }
            string patchJsonStr = null;
            if (data.ContainsKey("list"))
            {
                patchJsonStr = data["list"].ToString();
            }
            // Exceptions from the Lua call are logged as warnings instead of propagating, so
            // ClientLogin's callback still runs after a bad patch.
            try
            {
                LuaFramework.Util.CallMethod("DataManager", "InjectDailyActivity", dayOffset, patchJsonStr);
            }
            catch(Exception e)
            {
                Debug.LogWarningFormat("ApplyPatch get ex:{0}, stack:{1}", e.Message, e.StackTrace);
            }
            
        }

        public void AddOwnedDiamonGroup(int diamonGroupID)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["groupId"] = diamonGroupID;
            owner.HttpGameRequest(MessageID.AddDiamondGroup, jsonObject);
        }

        public void FinishDiamondLevel(int groupId, List<int> targetList, int diamond)
        {
            JsonObject jsonObject = new JsonObject();
            jsonObject["groupId"] = groupId;
            jsonObject["list"] = targetList;
            jsonObject["diamond"] = diamond;
            owner.HttpGameRequest(MessageID.FinishDiamondLevel, jsonObject);
        }
    }
}
