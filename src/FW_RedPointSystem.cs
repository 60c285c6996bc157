/*
 * Keeps per-player red-point state in a singleton saved as JSON under the persistent data path:
 * which IDs were previewed, which had the pop-cat shown, and a cat-level flag. InitSingleton loads
 * the file and writes a fresh record if loading gives null. Each mutator saves only when it
 * actually changes the state, so the lists gain no duplicates through these methods.
 */
using System;
using System.Collections.Generic;
using AGF;
using LuaFramework;
using RenteVik;
using UnityEngine;

public class FW_RedPointSystem : AGF.Singleton<FW_RedPointSystem>
{
	private FW_RedPointData playerRPContent;

	public static string filePath = Application.persistentDataPath + "/zalviria/redpoint.dat";

	public FW_RedPointSystem() { }

    public FW_RedPointData PlayerRPContent
    {
        get {
			return playerRPContent;
		}
    }

    protected override void InitSingleton()
    {
        playerRPContent = FileHelper.LoadObjectFromJson<FW_RedPointData>(filePath);
		if (playerRPContent == null)
		{
			playerRPContent = new FW_RedPointData();
			SaveLocal();
		}
    }

    public void SaveLocal()
	{
		FileHelper.SaveObjectAsJson(playerRPContent, filePath);
	}

    public bool HasPreview(int inID)
    {
		// A linear search; this membership check guards every add and remove below.
		return playerRPContent.PreviewIDList.IndexOf(inID) != -1;
    }

    public bool HasPopCatGet(int inID)
    {
		return playerRPContent.HasPopCatIDList.IndexOf(inID) != -1;
    }

    public void AddToPreview(int inID)
    {
		if (!this.HasPreview(inID))
		{
			playerRPContent.PreviewIDList.Add(inID);
			SaveLocal();
		}
    }

	public void RemovePreview(int gid)
	{
		if(this.HasPreview(gid))
		{
			// List.Remove drops only the first match; the add guard keeps at most one entry per
			// ID.
			playerRPContent.PreviewIDList.Remove(gid);
			SaveLocal();
		}
	}

	public void AddToPopCatGet(int inID)
    {
		if (!this.HasPopCatGet(inID))
		{
			playerRPContent.HasPopCatIDList.Add(inID);
			SaveLocal();
		}
    }

	public void RemovePopCatGet(int gid)
	{
		if(this.HasPopCatGet(gid))
		{
			playerRPContent.HasPopCatIDList.Remove(gid);
			SaveLocal();
		}
	}
		
	public bool GetCatLevelNeedPoint()
	{
		return playerRPContent.bCatLevelNeedRedPoint;
	}
	public void SetCatLevelNeedPoint(bool bNeed)
	{
		if (playerRPContent.bCatLevelNeedRedPoint != bNeed)
		{ 
			playerRPContent.bCatLevelNeedRedPoint = bNeed;
			SaveLocal ();
		}
	}
}
