/*
 * Keeps a record of which levels were entered or finished and when each level was first reported,
 * and saves it as JSON under the persistent data path. The singleton loads the record once in
 * InitSingleton and then hands it out through priviFenSDKDate. Each Save method changes the
 * in-memory record and then rewrites the whole file, even when nothing was added.
 */
using UnityEngine;
using System.Collections.Generic;
using AGF;

public class PriviFenSDKFile  {
	public bool iPolyPixelFirstLogin;
	public bool iPolyPixelFirstCatEnter;
	public bool iPolyPixelFirstCatFinish;
	public bool iPolyPixelMianEnter;
	public List<string> lstPolyPixelLevelEnter = new List<string>();
	public List<string> lstPolyPixelLevelFinish = new List<string>();

	public Dictionary<string, int> dicPolyPixelLastLevelReportFirstTime = new Dictionary<string, int>();

	public int iPolyPixelLastReportFirstTime;
}

public class PriviFenSDKDate : Singleton<PriviFenSDKDate> 
{
	/// <summary>
	/// All the flags, lists and the dictionary below are written here together as one JSON object.
	/// </summary>
	public static string filePath = Application.persistentDataPath + "/polypixel/PriviFenSDK.dat";
	private PriviFenSDKFile _PriviFenSDKDate = null;
	public PriviFenSDKDate(){}

	public PriviFenSDKFile priviFenSDKDate
	{
		get
		{
			return this._PriviFenSDKDate;
		}
	}

	protected override void InitSingleton()
	{
		// If loading yields null, a fresh empty record is created and written at once, so the file
		// exists from the first run on.
		_PriviFenSDKDate = FileHelper.LoadObjectFromJson<PriviFenSDKFile> (filePath);
		if (_PriviFenSDKDate == null) {
			_PriviFenSDKDate = new PriviFenSDKFile ();
			SaveLocal ();
		}
	}

	public void SaveLocal()
	{
		FileHelper.SaveObjectAsJson(_PriviFenSDKDate , filePath);
	}

	public bool IsPolyPixelLevelEnter(int levelId)
	{
		// Keys join a prefix and the level id, so level 5 is stored as "iPolyPixelLevelEnter5".
		string str = "iPolyPixelLevelEnter" + levelId;
		int index = _PriviFenSDKDate.lstPolyPixelLevelEnter.IndexOf (str);
		if (index == -1) {			
			return false;
		}
		return true;
	}

	public void SavePolyPixelLevelEnter(int levelId)
	{
		string str = "iPolyPixelLevelEnter" + levelId;
		int index = _PriviFenSDKDate.lstPolyPixelLevelEnter.IndexOf (str);
		// Duplicates are never added, so the list holds each level at most once.
		if (index == -1) {
			_PriviFenSDKDate.lstPolyPixelLevelEnter.Add (str);
		} 
		SaveLocal ();
	}

	public bool IsPolyPixelLevelFinish(int levelId)
	{
		string str = "iPolyPixelLevelFinish" + levelId;
		int index = _PriviFenSDKDate.lstPolyPixelLevelFinish.IndexOf (str);
		if (index == -1) {			
			return false;
		}
		return true;
	}

	public void SavePolyPixelLevelFinish(int levelId)
	{
		string str = "iPolyPixelLevelFinish" + levelId;
		int index = _PriviFenSDKDate.lstPolyPixelLevelFinish.IndexOf (str);
		if (index == -1) {
			_PriviFenSDKDate.lstPolyPixelLevelFinish.Add (str);
		} 
		SaveLocal ();
	}

	public void SaveLastLevelReportFirstTime(int levelId, int time)
	{
		string key = "iPolyLastPixelLevel"+levelId+"Enter";
		// Only the first time is kept: saving (3, 100) and then (3, 200) leaves 100 for level 3.
		if (!_PriviFenSDKDate.dicPolyPixelLastLevelReportFirstTime.ContainsKey (key)) {
			_PriviFenSDKDate.dicPolyPixelLastLevelReportFirstTime [key] = time;
		}
		SaveLocal ();
	}

	public int GetLastLevelReportFirstTime(int levelId){
		string key = "iPolyLastPixelLevel"+levelId+"Enter";
		foreach (string storedKey in _PriviFenSDKDate.dicPolyPixelLastLevelReportFirstTime.Keys) {
			if (key.Equals (storedKey)) {
				return _PriviFenSDKDate.dicPolyPixelLastLevelReportFirstTime [storedKey];
			}
		}
		// Returns 0 when no time has been recorded for the level.
		return 0;
	}

}
