/*
 * A plain settings record that FW_SystemSetting loads from and saves to JSON; the field
 * initializers give the defaults of a fresh install, and the nested NotificationInfo is a
 * serializable pair of type and time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[LuaInterface.NoToLuaAttribute]
public class FW_SettingContent
{
	public bool bRefuseInviteOn;
	public bool bIphoneX;

	public float topOffSet;
	public float bottomOffset;

    /// <summary>
    /// Stores a GraphicsDef value as an int; ApplyGraphic maps it to a shader LOD.
    /// </summary>
    public int GraphicsQuality = (int)GraphicsDef.High;
	public bool bMusicOn = true;
	public bool bSoundOn = true;
	public string languageTag = "en";
	public bool bIsCatInHome = true;
	public bool bFirstCanEnterCatHome = true;
    public int CatTutorialPiece;
	public string UserId = string.Empty;
	public string SessionId = string.Empty;
	public int LastEnterItemID;
	public int LastEnterStoryItemID;
	public int LastEnterCatItemID;
    public bool bHasFinishEnterGPTutorial;
	public bool bHasFinishPopFirstVIP;
	public bool bScoreGame;
    public int iScoreIntevalTimes;
    public string CatRewards = string.Empty;
    public bool bInCatCallBackTutorial;
    public bool CanPopTimeActivity;
    public int ActivityStartDay;
    public int ActivityEndGroupId;
	public bool bPieceHintsOn = true;

    /// <summary>
    /// Each time is whole seconds since the 1970 epoch in local time; SetNeedNotificationTime
    /// updates an existing entry of a type instead of adding another.
    /// </summary>
    public List<NotificationInfo> NeedNotificationTimeStamps = new List<NotificationInfo>();

	public string lastServerUrl = string.Empty;
	public List<int> lstUnlockTitle = new List<int>();
	public List<int> lstUnExpendGBooks = new List<int>();

	public long LastAdTime;
	public long LoginTimeStamp;

	public string todayStr = string.Empty;

	[Serializable]
    public class NotificationInfo
    {
        [UnityEngine.SerializeField]
        public int type;

        [UnityEngine.SerializeField]
        public long time;
    }

	public bool bPlayInterstitialAd;

	public FW_SettingContent()
	{
		// Runs after the field initializers, so the "en" default is replaced by the tag LangHelper
		// gives for the device language.
		languageTag = LangHelper.Instance.GetLanguageTag(Application.systemLanguage.ToString());
	}
}
