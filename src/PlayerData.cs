using System;
using System.Collections;
using System.IO;
using Google.Protobuf;
using RenteVik;
using SimpleJson;
using UnityEngine;

/// <summary>
/// The player's save: one UserData kept across scenes, saved to persistentDataPath and loaded from
/// there at start, and filled from the game server's reply to GetPlayerData. Its Update ticks ClientApp.
/// </summary>
public class PlayerData : MonoBehaviour
{
    static PlayerData instance;
    public UserData innerUserData = new UserData();
    public Action delageteOnCatLeaveHome;
    public Action delageteEnterCatScence;
    public Action delageteLeaveCatScence;
    public Action delageteOnCatReturnHome;
    public Action<int> delageteCallCatHome;
    bool bNewPlayer = false;
    string chooseButton;

    public static PlayerData GetInstance()
    {
        return instance;
    }

    public static string GetBattleLevelName()
    {
        return "JigsawLevel";
    }

    public static string GetCatLevelName()
    {
        return "CatLevel";
    }

    static string SavePath
    {
        get { return Application.persistentDataPath + "/userdata.dat"; }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        LoadLocal();
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    void Update()
    {
        ClientApp.Instance.Tick(Time.deltaTime);
    }

    void OnApplicationPause(bool paused)
    {
        ClientApp.Instance.OnApplicationActive(!paused);
    }

    void OnApplicationQuit()
    {
        ClientApp.Instance.OnApplicationQuit();
    }

    public void OnApplicationActive(bool bActive)
    {
        if (!bActive)
        {
            SaveLocal();
        }
    }

    void LoadLocal()
    {
        if (File.Exists(SavePath))
        {
            innerUserData = UserData.Parser.ParseFrom(File.ReadAllBytes(SavePath));
            innerUserData.AfterConstruction();
        }
        else
        {
            bNewPlayer = true;
        }
    }

    public void SaveLocal()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllBytes(SavePath, innerUserData.ToByteArray());
    }

    /// <summary>
    /// A new profile is seeded from config once Lua, which holds the config, is running.
    /// </summary>
    public void InitNewPlayer()
    {
        if (bNewPlayer)
        {
            bNewPlayer = false;
            innerUserData.InitData();
            innerUserData.CreateTime = (uint)GameUtil.GetUtcTime();
            SaveLocal();
        }
    }

    /// <summary>
    /// The reply carries the player's data as the server keeps it ("player", UserData's JSON form)
    /// and the last action-log key it applied ("msgKey"). Its jigsaws (with their done flags), groups
    /// and tutorial flags are merged into the local data; on a kick the server's data replaces it.
    /// The login is then reported to GameLogin.
    /// </summary>
    public void LoadFromServer(JsonObject data, bool bKick = false)
    {
        UserData target = new UserData();
        if (data.ContainsKey("player"))
        {
            target = JsonParser.Default.Parse<UserData>(data["player"].ToString());
        }
        target.AfterConstruction();
        if (bKick)
        {
            innerUserData = target;
        }
        else
        {
            innerUserData.OverrideByTarget(target);
            foreach (JigsawData jigsaw in target.OwnedJigsaw)
            {
                if (jigsaw.HasDoneOnce)
                {
                    innerUserData.SetJigsawHasDone(jigsaw.IJigsawID);
                }
            }
            foreach (int id in target.OwnedJigsawGroup)
            {
                if (!innerUserData.HasOwnedGroup(id))
                {
                    innerUserData.AddOwnedGroup(id);
                }
            }
            foreach (DiamonGroup group in target.OwnedDiamonGroup)
            {
                innerUserData.AddOwnedDiamonGroup(group.IDiamonGroupID);
            }
            innerUserData.IsFinishTutorial = Math.Max(innerUserData.IsFinishTutorial, target.IsFinishTutorial);
            if (target.IsFinishCatTutorial != 0)
            {
                innerUserData.IsFinishCatTutorial = target.IsFinishCatTutorial;
            }
        }
        innerUserData.UserId = ClientApp.Instance.GetUserID() ?? target.UserId;
        if (data.ContainsKey("msgKey"))
        {
            innerUserData.MsgKey = Convert.ToInt64(data["msgKey"]);
            AGF.Singleton<AccountBook>.Instance.EnsureMsgKey(innerUserData.MsgKey);
        }
        SaveLocal();
        ClientApp.Instance.SetLogin();
    }

    public void SetChooseButton(string buttonName)
    {
        chooseButton = buttonName;
    }

    public string GetVersionStr()
    {
        return Application.version;
    }

    public string GetUserID()
    {
        return innerUserData.UserId;
    }

    public int GetHeartCount()
    {
        return innerUserData.GetHeartCount();
    }

    public bool HasFinishTutorial()
    {
        return innerUserData.HasFinishTutorial();
    }

    public void SetMsgKey(long key)
    {
        innerUserData.MsgKey = key;
        SaveLocal();
    }

    /// <summary>
    /// The cat's trip: {"foodId": the food it went off with, "time": UTC seconds it comes back}.
    /// </summary>
    public void SetCatData(JsonObject data)
    {
        innerUserData.CurrentCatFood = data.ContainsKey("foodId") ? Convert.ToUInt32(data["foodId"]) : 0;
        innerUserData.CatGoHomeTime = data.ContainsKey("time") ? Convert.ToUInt32(data["time"]) : 0;
        SaveLocal();
    }

    /// <summary>
    /// 0 means the cat is home with no food out.
    /// </summary>
    public void SetCatData(uint foodId)
    {
        innerUserData.CurrentCatFood = foodId;
        if (foodId == 0)
        {
            innerUserData.CatGoHomeTime = 0;
        }
        SaveLocal();
    }

    public void UpdateCatNotifyTime()
    {
        if (innerUserData.CurrentCatFood != 0)
        {
            DateTime back = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(innerUserData.CatGoHomeTime);
            AGF.Singleton<FW_SystemSetting>.Instance.SetNeedNotificationTime(NotificationType.CatTravel, back.ToLocalTime());
        }
        else
        {
            AGF.Singleton<FW_SystemSetting>.Instance.RemoveNotification(NotificationType.CatTravel);
        }
    }

    /// <summary>
    /// Grants the art-book pieces {"ids": [..], "counts": [..]}.
    /// </summary>
    public void EnsureArtbookExist(JsonObject pieces, object unused = null)
    {
        IList ids = pieces["ids"] as IList;
        IList counts = pieces["counts"] as IList;
        for (int i = 0; i < ids.Count; i++)
        {
            innerUserData.AddOwnedArtBookPiece(Convert.ToInt32(ids[i]), Convert.ToInt32(counts[i]));
        }
        SaveLocal();
    }

    public void UpdateSpiritInfo()
    {
        SaveLocal();
    }

    public void SetLoginDay(int day)
    {
        if (innerUserData.LoginDay > 0 && day > innerUserData.LoginDay)
        {
            UserScreeningHelper.Instance.DailyRset();
        }
        innerUserData.LoginDay = day;
        SaveLocal();
    }

    /// <summary>
    /// The time-limited activity counts its days from the first login day it sees.
    /// </summary>
    public void UpdateActivityNotification()
    {
        FW_SystemSetting setting = AGF.Singleton<FW_SystemSetting>.Instance;
        if (setting.GetActivityStartDay() == 0)
        {
            setting.SetActivityStartDay(innerUserData.LoginDay);
        }
    }

    public void AddFirstBuy(int shopItemId)
    {
        if (!innerUserData.FirstBuyIds.Contains(shopItemId))
        {
            innerUserData.FirstBuyIds.Add(shopItemId);
        }
        SaveLocal();
    }

    public bool GetUsedFirstCharge()
    {
        return innerUserData.GetUsedFirstCharge();
    }

    public void SetUsedFirstCharge(bool value)
    {
        innerUserData.SetUsedFirstCharge(value);
        SaveLocal();
    }

    /// <summary>
    /// Diamonds and spirits are currencies; any other id is an art book whose pieces are granted.
    /// </summary>
    public void AddToPlayerByInIDAndCount(int itemId, int count)
    {
        if (itemId == RenteVik.UserData.DiamondID)
        {
            innerUserData.AddDiamondCount((uint)count);
        }
        else if (itemId == RenteVik.UserData.SpiritID)
        {
            innerUserData.AddSpiritCount(count);
        }
        else
        {
            innerUserData.AddOwnedArtBookPiece(itemId, count);
        }
        SaveLocal();
    }

    public void SetVipTime(int slot, uint utcExpiry)
    {
        if (slot == 1)
        {
            innerUserData.Vip1ExpireTime = utcExpiry;
        }
        else if (slot == 2)
        {
            innerUserData.Vip2ExpireTime = utcExpiry;
        }
        else
        {
            innerUserData.Vip3ExpireTime = utcExpiry;
        }
        SaveLocal();
    }

    public uint GetLeaderboardEndTime()
    {
        return innerUserData.LbEndTime;
    }

    public void SetLeaderboardEndTime(uint endTime)
    {
        innerUserData.LbEndTime = endTime;
        SaveLocal();
    }

    public void SetLeaderboardStage(uint stage)
    {
        innerUserData.CurrentLeaderboardStage = stage;
        SaveLocal();
    }

    public void AddToPlayerOwnedJigsaw(int jigsawId, System.Collections.Generic.List<int> ids, bool bFinish = false)
    {
        innerUserData.UpdateUserOwnedJigsaw(jigsawId, ids);
        if (bFinish)
        {
            innerUserData.SetJigsawHasDone(jigsawId);
        }
        ClientApp.Instance.AddToPlayerOwnedJigsaw(jigsawId, innerUserData.GetJigsawDataByID(jigsawId).AssembledIDList, bFinish);
        SaveLocal();
    }

    public System.Collections.Generic.List<int> GetTargetMeshIDAssembledList(int jigsawId)
    {
        JigsawData data = innerUserData.GetJigsawDataByID(jigsawId);
        return data != null ? data.GetTargetMeshIDAssembledList() : new System.Collections.Generic.List<int>();
    }

    public bool IsFinishedByID(int jigsawId)
    {
        JigsawData data = innerUserData.GetJigsawDataByID(jigsawId);
        return data != null && data.HasDoneOnce;
    }

    /// <summary>
    /// The account's creation time as local DateTime ticks.
    /// </summary>
    public long GetBirthTime()
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(innerUserData.CreateTime).ToLocalTime().Ticks;
    }

    public bool HasNet()
    {
        return ClientApp.Instance.IsWebMode(true);
    }

    /// <summary>
    /// The lost-connection message box, on the named canvas.
    /// </summary>
    public void PopNoNet(string canvasName)
    {
        LuaFramework.Util.CallMethod("MessageBoxYesCtrl", "PopMessageBox", LangUtil.GetInstance().Localize("与服务器的连接断开请稍后重试"), canvasName);
    }

    public bool CanFeedCat()
    {
        return innerUserData.CurrentCatFood == 0;
    }

    public bool IsCatTravelling()
    {
        return innerUserData.CurrentCatFood != 0 && GameUtil.GetUtcTime() < innerUserData.CatGoHomeTime;
    }

    public bool CanClaimCat()
    {
        return innerUserData.CurrentCatFood != 0 && GameUtil.GetUtcTime() >= innerUserData.CatGoHomeTime;
    }

    public bool HasFinishAllCatTutorial()
    {
        return innerUserData.HasFinishAllCatTutorial();
    }

    public bool HasFinishFeedCatTutorial()
    {
        return innerUserData.HasFinishFeedCatTutorial();
    }

    public bool HasFinishCatFirstTutorial()
    {
        return innerUserData.HasFinishCatFirstTutorial();
    }

    public void SetFinishCatTutorial(int value)
    {
        innerUserData.SetFinishCatTutorial(value);
        ClientApp.Instance.SetFinishCatTutorial(value);
        SaveLocal();
    }

    public int GetDiamondCount()
    {
        return innerUserData.GetDiamondCount();
    }

    public void ConsumeDiamond(int count)
    {
        innerUserData.ConsumeDiamond((uint)count);
        SaveLocal();
    }

    public int GetSpiritCount()
    {
        return innerUserData.GetSpiritCount();
    }

    public int GetInitSpriteCount()
    {
        return innerUserData.GetInitSpriteCount();
    }

    public void AddSpiritCount(int count)
    {
        innerUserData.AddSpiritCount(count);
        SaveLocal();
    }

    /// <summary>
    /// False, spending nothing, when the player has fewer spirits.
    /// </summary>
    public bool CostSpirite(int count)
    {
        if (innerUserData.GetSpiritCount() < count)
        {
            return false;
        }
        AddSpiritCount(-count);
        return true;
    }

    public void FlushSpirit()
    {
        SaveLocal();
    }

    // The cat home.

    public bool GetIsCatInMainLevel()
    {
        return GameUtil_Level.IsInMainLevel();
    }

    /// <summary>
    /// Bells are items (Gold, Silver, Bronze) kept with the owned pieces, as AddToPlayerByInIDAndCount
    /// grants them.
    /// </summary>
    public int GetOwnedBellCount()
    {
        return innerUserData.GetOwnedArtBookPieceCount(RenteVik.UserData.GoldBellID)
            + innerUserData.GetOwnedArtBookPieceCount(RenteVik.UserData.SilverBellID)
            + innerUserData.GetOwnedArtBookPieceCount(RenteVik.UserData.BronzeBellID);
    }

    /// <summary>
    /// What the cat brings back, {"ids": [..], "counts": [..]}: the first cat piece on the tutorial's
    /// trip, otherwise one piece of a random art book of the cat groups.
    /// </summary>
    public JsonObject PreGenerateCatPiece(int foodId)
    {
        int id = LuaFramework.DataManager.GetFirstCatPiece();
        if (HasFinishAllCatTutorial())
        {
            System.Collections.Generic.List<int> books = new System.Collections.Generic.List<int>();
            foreach (int group in LuaFramework.DataManager.GetAllCatTutorialGroup())
            {
                books.AddRange(LuaFramework.DataManager.GetArtBookIDsByArtBookGroupID(group));
            }
            id = books[UnityEngine.Random.Range(0, books.Count)];
        }
        JsonObject pieces = new JsonObject();
        pieces["ids"] = new JsonArray { id };
        pieces["counts"] = new JsonArray { 1 };
        return pieces;
    }

    /// <summary>
    /// The claim of a returned cat, worked out here: "pieces" for PlayerDataComponent and what the
    /// server is told ("serverJson": the food and the pieces).
    /// </summary>
    public JsonObject ClientClaimCatPiece()
    {
        JsonObject pieces = PreGenerateCatPiece((int)innerUserData.CurrentCatFood);
        JsonObject server = new JsonObject();
        server["foodId"] = innerUserData.CurrentCatFood;
        server["pieces"] = pieces;
        JsonObject result = new JsonObject();
        result["pieces"] = pieces;
        result["serverJson"] = server;
        innerUserData.LastClaimCatTime = (uint)GameUtil.GetUtcTime();
        return result;
    }

    // The jigsaw level listens for the jigsaw item the player picked.
    public Action<int> onJigsawItemClick;

    /// <summary>
    /// The jigsaw in play: the item entered last, kept in the player's settings.
    /// </summary>
    public int GetCurrentSelectedJigsawID()
    {
        return FW_SystemSetting.Instance.GetLastEnterItemID();
    }

    /// <summary>
    /// Enters a jigsaw: it becomes the one in play, the game enters it (MainCtrl.OnEnterJigsaw loads
    /// the jigsaw level), and the level, now up, hears of the pick.
    /// </summary>
    public void EnterJigsaw(int jigsawId, int groupId)
    {
        FW_SystemSetting.Instance.SetLastEnterItemID(jigsawId);
        ClientApp.Instance.EnterJigsaw(jigsawId, groupId);
        if (onJigsawItemClick != null)
        {
            onJigsawItemClick(jigsawId);
        }
    }

    // The SDK this game calls shows no banner, so there is none to close.
    public void CloseBannerAd()
    {
    }

    /// <summary>
    /// Shows an interstitial when the SDK has one ready; onDone runs either way.
    /// </summary>
    public void WatchInterstitialAd(int jigsawId, int type, Action onDone)
    {
        if (PriviFenSDKUtils.Instance != null && PriviFenSDKUtils.Instance.CanShowInsertScreen())
        {
            PriviFenSDKUtils.Instance.ShowInsertScreen();
        }
        if (onDone != null)
        {
            onDone();
        }
    }
}
