/*
 * Builds a summary of heart and triangle rewards per art-book group from DataManager and writes it
 * as JSON text under Application.dataPath. PlannerReadDataContent is one row, and
 * PlannerReadDataHelp keeps the rows in a singleton list. AddData walks the art-book IDs in the
 * order DataManager returns them and opens a new row whenever the group ID changes, so IDs of one
 * group must be adjacent or that group yields several rows. The rows are then sorted by Index and
 * saved.
 */
using System;
using System.Collections.Generic;
using AGF;
using UnityEngine;
using System.Diagnostics;

#pragma warning disable 0414

[Serializable]
public class PlannerReadDataContent
{
	public int Index;
    public int GroupID = 100000;
    public string Name = string.Empty;
    public int GroupLevel;
	public int TotalHeart;
	public int FreeHeart;
    public int AdHeart;
	public int PurchaseHeart;
	public int PieceHeart;
	public int TotalTriangle;
	public int FreeTriangle;
    public int AdTriangle;
	public int PurchaseTriangle;
    public int PieceTriangle;
	public int UnlockTypeIndex;
    public int IsUse;
}

public class PlannerReadDataHelp : AGF.Singleton<PlannerReadDataHelp>
{
    #region prize

    /// <summary>
    /// Never read back from the file; InitSingleton starts it empty and writes that empty list,
    /// replacing the file.
    /// </summary>
    [SerializeField]
    private List<PlannerReadDataContent> prizeData;

    public static string filePath = Application.dataPath + "/prizedata.txt";
    #endregion

    public PlannerReadDataHelp()
    {
    }

    public List<PlannerReadDataContent> PrizeData
    {
        get
        {
            return prizeData;
        }
    }


    protected override void InitSingleton()
    {
        UnityEngine.Debug.Log(Application.dataPath);
        if (prizeData == null)
        {
            prizeData = new List<PlannerReadDataContent>();
            SaveLocal();
        }
    }

    public void SaveLocal()
    {
        // The old file is deleted first, so each save replaces it entirely.
        AGF.FileHelper.DeleteFile(filePath);
        AGF.FileHelper.SaveJsonAsTxt<PlannerReadDataContent>(prizeData, filePath);
    }

    public void AddData()
    {
        prizeData.Clear();

        int[] tempIDList = LuaFramework.DataManager.GetArtBookID();
        // Starts at 0, so the first item with a nonzero group ID opens the first row.
        int currentGroupID = 0;
        PlannerReadDataContent tempContent = null;
        int count = 0;
        foreach (int artBookItemID in tempIDList)
        {
            count++;
            int artBookGroupID = LuaFramework.DataManager.GetArtBookGroupID(artBookItemID);
            // A group change pushes the finished row: for IDs in groups 7, 7 and 9, the row for
            // group 7 is added when the third ID arrives.
            if (artBookGroupID != currentGroupID)
            {
                currentGroupID = artBookGroupID;
                if (tempContent != null)
                {
                    prizeData.Add(tempContent);
                }
                tempContent = new PlannerReadDataContent();
                tempContent.Index = LuaFramework.DataManager.GetArtBookGroupIndex(artBookGroupID);
                tempContent.GroupID = artBookGroupID;
                tempContent.IsUse = LuaFramework.DataManager.GetArtBookGroupIsUse(artBookGroupID);
                tempContent.GroupLevel = LuaFramework.DataManager.GetArtBookGroupLevel(artBookGroupID);
                tempContent.UnlockTypeIndex = LuaFramework.DataManager.GetArtBookGroupUnlockType(artBookGroupID);
                tempContent.Name = LuaFramework.DataManager.GetArtBookGroupDesc(artBookGroupID);
            }

            int artBookHeart = LuaFramework.DataManager.GetArtBookHeartCount(artBookItemID);
            int artBookTriangle = LuaFramework.DataManager.GetArtBookTriangleCount(artBookItemID);
            int unlockType = LuaFramework.DataManager.GetArtBookUnlockType(artBookItemID);

            // Unlock types -1 and 0 count as free, 2 as piece, 3 as purchase and 5 as ad; any
            // other type is logged and counted only in the totals.
            switch (unlockType)
            {
                case -1:
                case 0:
                    tempContent.FreeHeart += artBookHeart;
                    tempContent.FreeTriangle += artBookTriangle;
                    break;
                case 2:
                    tempContent.PieceHeart += artBookHeart;
                    tempContent.PieceTriangle += artBookTriangle;
                    break;
                case 3:
                    tempContent.PurchaseHeart += artBookHeart;
                    tempContent.PurchaseTriangle += artBookTriangle;
                    break;
                case 5:
                    tempContent.AdHeart += artBookHeart;
                    tempContent.AdTriangle += artBookTriangle;
                    break;
                default:
                    UnityEngine.Debug.Log("Unknow unlock type " + unlockType);
                    break;
            }

            // Totals include every item, so they can exceed the sum of the four buckets when
            // unknown types appear.
            tempContent.TotalHeart += artBookHeart;
            tempContent.TotalTriangle += artBookTriangle;

            // The last item closes the final row, sorts and saves; with an empty ID list the loop
            // never runs, so prizeData stays cleared and the file is not rewritten.
            if (count == tempIDList.Length)
            {
                prizeData.Add(tempContent);
                prizeData.Sort(delegate (PlannerReadDataContent a, PlannerReadDataContent b)
                {
                    return a.Index.CompareTo(b.Index);
                });

                SaveLocal();
            }
        }
    }
}
