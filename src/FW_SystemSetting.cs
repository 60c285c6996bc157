/*
 * Owns the player's FW_SettingContent as a singleton, loading it from JSON at init and writing a
 * fresh default record when loading gives null. Getters read the record directly, and setters
 * change it and rewrite the whole file at once. The Apply methods push a value to shaders or the
 * sound manager and report whether anything was done; they skip unchanged values unless bForceMode
 * is set, which ForceApplyAll does to push every stored value again. Notification times are kept
 * per NotificationType as seconds since the local-time 1970 epoch.
 */
using System;
using System.Collections.Generic;
using AGF;
using LuaFramework;
using RenteVik;
using SimpleJson;
using UnityEngine;

public class FW_SystemSetting : AGF.Singleton<FW_SystemSetting>
{
    private FW_SettingContent playerSettingContent;

    public static string filePath = Application.persistentDataPath + "/zalviria/setting.dat";

    /// <summary>
    /// Shader LOD caps that ApplyGraphic assigns to Shader.globalMaximumLOD for Low, Middle and
    /// High quality.
    /// </summary>
    public static int LowShaderQuality = 300;
    public static int MiddleShaderQuality = 600;
    public static int HighShaderQuality = 900;
    /// <summary>
    /// True only while ForceApplyAll runs; it makes each Apply method skip its unchanged-value
    /// check.
    /// </summary>
    private bool bForceMode = false;

	public FW_SystemSetting() { }

    public FW_SettingContent playerSetting
    {
        get {
			return playerSettingContent;
		}
    }

    protected override void InitSingleton()
    {
        playerSettingContent = FileHelper.LoadObjectFromJson<FW_SettingContent>(filePath);
		if (playerSettingContent == null)
		{
			playerSettingContent = new FW_SettingContent();
			SaveLocal();
		}
    }

    public void SaveLocal()
    {
		FileHelper.SaveObjectAsJson(playerSettingContent, filePath);
	}

    public void ForceApplyAll()
    {
        bForceMode = true;

        // Each call below also saves, so the file is written once per setting; the stored values
        // are passed in, so only the side effects change.
        ApplyGraphic(playerSettingContent.GraphicsQuality);
        ApplyMusic(playerSettingContent.bMusicOn);
        ApplySound(playerSettingContent.bSoundOn);
        ApplyInvite(playerSettingContent.bRefuseInviteOn);
        ApplyPieceHints(playerSettingContent.bPieceHintsOn);

        bForceMode = false;
    }

    /// <summary>
    /// Returns false and does nothing when the value is unchanged outside force mode. The new
    /// quality is saved. A value matching no case is stored but keeps the current LOD.
    /// </summary>
    public bool ApplyGraphic(int inGraphicQuality)
    {
        if (!bForceMode && inGraphicQuality == playerSettingContent.GraphicsQuality)
        {
            return false;
        }

        playerSettingContent.GraphicsQuality = inGraphicQuality;

        switch (playerSettingContent.GraphicsQuality)
        {
            case (int)GraphicsDef.High:
                Shader.globalMaximumLOD = HighShaderQuality;
                break;

            case (int)GraphicsDef.Middle:
                Shader.globalMaximumLOD = MiddleShaderQuality;
                break;

            case (int)GraphicsDef.Low:
                Shader.globalMaximumLOD = LowShaderQuality;
                break;
        }

        // Runs after GraphicsQuality is stored, so the helpers refreshed here see the new quality
        // if they read the setting.
        UpdateEffectVisibility();
        SaveLocal();

        return true;
    }

	public bool ApplyMusic(bool bOn)
	{
		if (!bForceMode && bOn == playerSettingContent.bMusicOn)
		{
			return false;
		}

		playerSettingContent.bMusicOn = bOn;
        // Passes !bOn, so background sound is paused when music is switched off.
        LuaHelper.GetSoundManager().PauseBackSound(!bOn, true);
		SaveLocal();

		return true;
	}

	public bool ApplySound(bool bOn)
	{
		if (!bForceMode && bOn == playerSettingContent.bSoundOn)
		{
			return false;
		}

		playerSettingContent.bSoundOn = bOn;
        // Sound effects are paused when bOn is false.
        LuaHelper.GetSoundManager().PauseSoundEffect(!bOn);
		SaveLocal();

		return true;
	}

	public bool ApplyInvite(bool bOn)
	{
		if (!bForceMode && bOn == playerSettingContent.bRefuseInviteOn)
		{
			return false;
		}

		// Only stored and saved; nothing else is notified here.
		playerSettingContent.bRefuseInviteOn = bOn;
		SaveLocal();

		return true;
	}

	public bool ApplyPieceHints(bool bOn)
	{
		if (!bForceMode && bOn == playerSettingContent.bPieceHintsOn)
		{
			return false;
		}

		playerSettingContent.bPieceHintsOn = bOn;
		SaveLocal();

		return true;
	}

	private void UpdateEffectVisibility()
	{
		// Looks the helpers up again on each quality change instead of keeping a list.
		FW_GraphicSettingToggleHelper[] effList = GameUtil.FindObjectsOfTypeAll<FW_GraphicSettingToggleHelper>();
		foreach (FW_GraphicSettingToggleHelper effHelper in effList)
		{
			effHelper.OnRefreshVisibility();
		}
	}

	public void SaveLanguage(string tag)
	{
		// Stores the tag as given, with no check against known tags, and always saves.
		playerSettingContent.languageTag = tag;

		this.SaveLocal();
	}

	public float GetTopOffSet()
	{
        return playerSettingContent.topOffSet;
	}

	public float GetBottomOffSet()
	{
        return playerSettingContent.bottomOffset;
	}

	/// <summary>
	/// Like every Set method in this class, writes the file on each call even when the value is
	/// unchanged.
	/// </summary>
	public void SetScoreGame(bool value)
	{
		playerSettingContent.bScoreGame = value;
		SaveLocal ();
	}
	public void SetScoreGameIntervalTimes(int iTimes)
    {
		playerSettingContent.iScoreIntevalTimes = iTimes;
		SaveLocal ();
    }
	public bool GetIsHasPieceHints()
	{
		return playerSettingContent.bPieceHintsOn;
	}
	public bool GetIsCatInHome()
	{
		return playerSettingContent.bIsCatInHome;
	}

	public void SetIsCatInHome(bool bin)
	{
		playerSettingContent.bIsCatInHome = bin;

		this.SaveLocal();
	}

	[LuaInterface.NoToLuaAttribute]
	public DateTime GetNeedNotificationTime(NotificationType type)
    {
		// ToLocalTime reads the unspecified epoch as UTC and gives it as local clock time.
		DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); 

		// Stays 0 when no entry matches the type, so the local-time epoch itself is returned.
		long ticks = 0;
        foreach (var item in playerSettingContent.NeedNotificationTimeStamps)
        {
            if (item.type == (int)type)
            {
                // Seconds to ticks: a stored 90 becomes 900,000,000 ticks, the epoch plus 90
                // seconds.
                ticks = item.time * TimeSpan.TicksPerSecond;
                break;
            }
        }

		return startTime.Add(new TimeSpan(ticks));
    }

	[LuaInterface.NoToLuaAttribute]
	public void SetNeedNotificationTime(NotificationType type, DateTime time)
    {
        // UTC input is moved to local time so it matches the local epoch; other kinds are used as
        // given.
        if (time.Kind == DateTimeKind.Utc)
            time = time.ToLocalTime();

        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

        // The cast truncates fractional seconds: 90.7 seconds after the epoch are stored as 90.
        long timestamp = (long)(time - startTime).TotalSeconds;

        bool alreadyHaveOne = false;
        // Updates the first entry of this type in place, so each type keeps one time.
        foreach (var item in playerSettingContent.NeedNotificationTimeStamps)
        {
            if (item.type == (int)type)
            {
                item.time = timestamp;
                alreadyHaveOne = true;
                break;
            }
        }

        if (!alreadyHaveOne)
        {
            FW_SettingContent.NotificationInfo info = new FW_SettingContent.NotificationInfo();
            info.type = (int)type;
            info.time = timestamp;
            playerSettingContent.NeedNotificationTimeStamps.Add(info);
        }

        // The start and end of the time-limited activity exclude each other; storing one drops the
        // other's entry.
        if(type == NotificationType.TimeLimitedActivityStart)
        {
            this.RemoveNotification(NotificationType.TimeLimitedActivityEnd);
        }else if(type == NotificationType.TimeLimitedActivityEnd)
        {
            this.RemoveNotification(NotificationType.TimeLimitedActivityStart);
        }
        // Also persists the removal above, which RemoveNotification leaves in memory.
        SaveLocal();
    }
    [LuaInterface.NoToLuaAttribute]
    public void RemoveNotification(NotificationType type)
    {
        // Removes only the first match and does not save; when called alone, the change stays in
        // memory until SaveLocal runs.
        for (int i = 0; i < playerSettingContent.NeedNotificationTimeStamps.Count; i++)
        {
            var item = playerSettingContent.NeedNotificationTimeStamps[i];
            if (item.type == (int)type)
            {
                playerSettingContent.NeedNotificationTimeStamps.RemoveAt(i);
                break;
            }
        }
    }

	public bool GetFirstCatEnterHome()
	{
		return playerSettingContent.bFirstCanEnterCatHome;
	}
	public void SetFirstCatEnterHome(bool bEnter)
	{
		playerSettingContent.bFirstCanEnterCatHome = bEnter;
		this.SaveLocal ();
	}

	public void SetCatTutorialPiece(int value)
	{
		playerSettingContent.CatTutorialPiece = value;
		this.SaveLocal ();
	}
	public int GetCatTutorialPiece()
	{
		return playerSettingContent.CatTutorialPiece;
	}
		
	public void SetLastEnterItemID(int value)
	{
		playerSettingContent.LastEnterItemID = value;
		SaveLocal();
	}
	public int GetLastEnterItemID()
	{
		return playerSettingContent.LastEnterItemID;
	}
	public void SetLastEnterCatItemID(int value)
	{
		playerSettingContent.LastEnterCatItemID = value;
		SaveLocal ();
	}
	public int GetLastEnterCatItemID()
	{
		return playerSettingContent.LastEnterCatItemID;
	}
    public void SetHasFinishPopFirstVIP(bool value)
    {
        if (playerSettingContent.bHasFinishPopFirstVIP != value) {
            playerSettingContent.bHasFinishPopFirstVIP = value;
        }
        SaveLocal();
    }
    public bool GetHasFinishPopFirstVIP()
    {
        return playerSettingContent.bHasFinishPopFirstVIP;
    }

    public void SetLastEnterStoryItemID(int value)
	{
		playerSettingContent.LastEnterStoryItemID = value;
		SaveLocal ();
	}
	public int GetLastEnterStoryItemID()
	{
		return playerSettingContent.LastEnterStoryItemID;
	}
	public void SetUserID(string id)
	{
		playerSettingContent.UserId = id;
		this.SaveLocal ();
	}
	public string GetUserID()
	{
		return playerSettingContent.UserId;
	}
	public void SetSessionID(string id)
    {
        playerSettingContent.SessionId = id;
        this.SaveLocal();
    }
	public string GetSessionID()
    {
        return playerSettingContent.SessionId;
    }
	public bool GetIsInCatCallBackTutorial()
	{
		return playerSettingContent.bInCatCallBackTutorial;
	}
	public void SetIsInCatCallBackTutorial(bool bin)
	{
		playerSettingContent.bInCatCallBackTutorial = bin;

		this.SaveLocal();
	}
	public void SetCatRewards(JsonObject value)
	{
        try
        {
            // Null is stored as null; otherwise the object is kept as its SimpleJson serialized
            // string.
            if(value == null)
            {
                playerSettingContent.CatRewards = null;
                this.SaveLocal();
                return;
            }
            playerSettingContent.CatRewards = SimpleJson.SimpleJson.SerializeObject(value);
            Debug.Log("SetCatRewards:" + playerSettingContent.CatRewards);
            this.SaveLocal();
        }
        catch (Exception e)
        {
            // On failure the stored rewards are cleared and the cleared state is saved.
            string str = "SetCatRewards get exception:" + e.Message;
            Debug.Log(str);
            ClientApp.Instance.AddDebugInfo(str);
            playerSettingContent.CatRewards = null;
            this.SaveLocal();
        }
	}
    public JsonObject GetCatRewards()
    {
        try
        {
            // Null or empty means no rewards and yields null.
            if(string.IsNullOrEmpty(playerSettingContent.CatRewards))
            {
                return null;
            }
            // Stored JSON that is not an object fails the cast; that exception is caught below and
            // null is returned, leaving the stored string as it is.
            JsonObject dictObject = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(playerSettingContent.CatRewards);
            Debug.Log("GetCatRewards:" + playerSettingContent.CatRewards);
            return dictObject;
        }
        catch (Exception e)
        {
            string str = "GetCatRewards get exception:" + e.Message;
            Debug.Log(str);
            ClientApp.Instance.AddDebugInfo(str);
        }
        return null;
    }

	public void SetLastServerUrl(string url)
	{
		playerSettingContent.lastServerUrl = url;
		this.SaveLocal ();
	}
	public string GetLastServerUrl()
	{
		return playerSettingContent.lastServerUrl;
	}
	public bool IsUnlockTitle(int index)
	{
		return playerSettingContent.lstUnlockTitle.IndexOf(index) != -1;
	}
	public void AddUnluckTitle(int index)
	{
		// The Contains checks in this method and in AddUnExpendBook keep the title and book lists
		// free of duplicates.
		if (!playerSettingContent.lstUnlockTitle.Contains (index))
		{			
			playerSettingContent.lstUnlockTitle.Add (index);
			this.SaveLocal ();
		}
	}
	public bool GetCanPopTimeActivity()
	{
		return playerSettingContent.CanPopTimeActivity;
	}
	public  void SetCanPopTimeActivity(bool value)
	{
		playerSettingContent.CanPopTimeActivity = value;
		this.SaveLocal ();
	}
	public void SetActivityStartDay(int day)
	{
		playerSettingContent.ActivityStartDay = day;
		this.SaveLocal ();
	}
	public int GetActivityStartDay()
	{
		return playerSettingContent.ActivityStartDay;
	}
	public void SetActivityEndGroupId(int groupId)
	{
		playerSettingContent.ActivityEndGroupId = groupId;
		this.SaveLocal ();
	}
	public int GetActivityEndGroupId()
	{
		return playerSettingContent.ActivityEndGroupId;
	}
	public bool IsUnExpendBook(int iArtBookGroupId)
	{
		return playerSettingContent.lstUnExpendGBooks.IndexOf (iArtBookGroupId) != -1;
	}
	public void AddUnExpendBook(int iArtBookGroupId)
	{
		if (!playerSettingContent.lstUnExpendGBooks.Contains (iArtBookGroupId)) 
		{
			playerSettingContent.lstUnExpendGBooks.Add (iArtBookGroupId);
			SaveLocal ();
		}
	}
	public void RemoveUnExpendBook(int iArtBookGroupId)
	{
		// Removal is guarded, so an ID that is not in the list causes no save.
		if (playerSettingContent.lstUnExpendGBooks.Contains (iArtBookGroupId)) 
		{
			playerSettingContent.lstUnExpendGBooks.Remove (iArtBookGroupId);
			SaveLocal ();
		}
	}
	public void SetLastAdTime(long time)
	{
		playerSettingContent.LastAdTime = time;
		this.SaveLocal ();
	}
	public long GetLastAdTime()
	{
		return playerSettingContent.LastAdTime;
	}

    public void SetLoginTimeStamp(long time)
    {
        playerSettingContent.LoginTimeStamp = time;
        this.SaveLocal();
    }

    public long GetLoginTimeStamp()
    {
        return playerSettingContent.LoginTimeStamp;
    }

	public void SetTodayStr(string value)
	{
		playerSettingContent.todayStr = value;
		this.SaveLocal();
	}

	public string GetTodayStr()
	{
		// Falls back to a fixed string when nothing is stored, so callers never get null or empty.
		if (string.IsNullOrEmpty (playerSettingContent.todayStr))
			return "1970-01-01";
		
		return playerSettingContent.todayStr;
	}

	public void Reset()
	{
		// Replaces the whole record with a fresh one, so the language tag is recomputed from the
		// device; any FW_SettingContent fetched earlier through playerSetting still points at the
		// discarded object.
		playerSettingContent = new FW_SettingContent();
		this.SaveLocal ();
	}

	public void SetPlayInterstitialAd(bool value)
	{
		playerSettingContent.bPlayInterstitialAd = value;
		this.SaveLocal ();
	}

	public bool IsPlayInterstitialAd()
	{
		return playerSettingContent.bPlayInterstitialAd;
	}
}
