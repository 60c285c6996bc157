/*
 * Two lazily created singletons load art-book tables from JSON files under
 * Application.dataPath/Content/Data/Json on first access, then answer lookups with linear scans
 * over in-memory lists. ArtbookGroupHelper reads group entries, splits each poster path into a
 * folder and a file name, and hands the in-use posters to ImageHelper. ArtbookUnlockHelper reads
 * the unlock rules, then attaches an image path from a second file by matching ids. Lookups in
 * both return the first matching entry and fall back to null, 0 or untouched ref arguments on a
 * miss. Each ImageHelper export resets that helper's list before filling it and calls Save at the
 * end.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Artbook GroupId由来
/// </summary>
public class ArtbookGroupHelper
{
    /// <summary>
    /// Filled on the first read of Instance and reused afterwards.
    /// </summary>
    static ArtbookGroupHelper instance = null;

    class ArtbookGroupInfo
    {
        public int id;
        public int sortIndex;
        public string dirName;
        public string groupName;
        public string posterName;
        public int isUse;
    };

    /// <summary>
    /// Counts entries with isUse == 1, which can be smaller than infos.Count because entries not in
    /// use are stored as well.
    /// </summary>
    int inUseCount = 0;
    List<ArtbookGroupInfo> infos = new List<ArtbookGroupInfo>();

    ArtbookGroupHelper()
    {
        // If the file is missing, the instance still exists but stays empty: the count is 0 and
        // every lookup finds nothing.
        string filePath = Application.dataPath + "/Content/Data/Json/ArtBookGroup.json";
        if (!System.IO.File.Exists(filePath))
        {
            Debug.LogError("ArtBookGroup.json is not exist!!");
            return;
        }
        var root = GameUtil.GetJsonFromFile(filePath);
        ParseData(root);
    }

    public static ArtbookGroupHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ArtbookGroupHelper();
            }
            return instance;
        }
    }

    private void ParseData(SimpleJson.JsonObject root)
    {
        // Keys are group ids in string form; values that are not JSON objects are skipped.
        foreach (var key in root.Keys)
        {
            SimpleJson.JsonObject entry = root[key] as SimpleJson.JsonObject;
            if (entry != null)
            {
                int isUse = Convert.ToInt32(entry["isUse"]);
                if (isUse == 1)
                {
                    ++inUseCount;
                }
                ArtbookGroupInfo info = new ArtbookGroupInfo();
                {
                    info.id = Convert.ToInt32(key);
                    // 只有使用中的章节会为其分配一个sortId，
                    if (isUse == 1)
                    {
                        // Entries not in use keep sortIndex 0, so a sort-index lookup with 0 may
                        // match one of them.
                        info.sortIndex = ArtbookGroupSortHelper.Instance.GetSortIndexById(info.id);
                    }
                    // 由于前期决定，每个章节都会生成一个book，所以这里无需判定是否使用中

                    // PosterImage很不重要，所以这里可以不判断是否存在
                    string poster = entry["PosterImage"].ToString();
                    // The poster path is split at its last '/', so "Book/Cats/cover" gives dirName
                    // "Book/Cats" and posterName "cover.png"; the path is expected to contain a
                    // '/'.
                    int index = poster.LastIndexOf('/');
                    info.dirName = poster.Substring(0, index);
                    string posterName = poster.Substring(index + 1);
                    if (!posterName.EndsWith(".png"))
                    {
                        posterName += ".png";
                    }
                    info.posterName = posterName;

                    // lower只是处理保险而已，现阶段没有大文字小写的问题
                    index = info.dirName.IndexOf('/');
                    // Drops everything up to the first '/' of dirName and lowercases the rest, so
                    // "Book/Cats" becomes "cats"; with no '/', IndexOf gives -1 and the whole name
                    // is kept.
                    info.groupName = info.dirName.Substring(index + 1).ToLower();
                    info.isUse = isUse;
                }
                infos.Add(info);
            }
        }
    }

    public int GetArtBookGroupCount()
    {
        return inUseCount;
    }

    /// <summary>
    /// If no entry has this sortIndex, the ref arguments keep the caller's values, so a caller must
    /// preset them to detect a miss.
    /// </summary>
    public void GetPosterImageBySortIndex(int index, ref string dir, ref string poster, ref int groupId)
    {
        foreach (var info in infos)
        {
            if (info.sortIndex == index)
            {
                dir    = info.dirName;
                poster = info.posterName;
                groupId = info.id;
                return;
            }
        }
    }

    public void GetPosterImageByGroupId(int groupId, ref string dir, ref string poster)
    {
        foreach (var info in infos)
        {
            if (info.id == groupId)
            {
                dir = info.dirName;
                poster = info.posterName;
                return;
            }
        }
    }

    /// <summary>
    /// 从文件夹名称获得PosterImage图片
    /// </summary>
    /// <param name="dir"></param>
    /// <returns></returns>
    public string GetPosterImageByFolder(string dir)
    {
        foreach (var info in infos)
        {
            // Folder names match case-insensitively, and only the poster file name is returned.
            if (string.Compare(info.dirName, dir, true) == 0)
            {
                dir = info.dirName;
                return info.posterName;
            }
        }
        return null;
    }

    public string GetGroupNameByGroupId(int id)
    {
        foreach (var info in infos)
        {
            if (info.id == id)
            {
                return info.groupName;
            }
        }
        return null;
    }

    public int GetGroupIdByGroupName(string groupName)
    {
        foreach (var info in infos)
        {
            // This is an exact, case-sensitive match against the lowercased groupName, so
            // mixed-case input never matches, and a miss returns 0.
            if (info.groupName == groupName)
            {
                return info.id;
            }
        }
        return 0;
    }

    /// <summary>
    /// ＳｏｒｔＩｄ是为了玩家的好用性，排序使用的
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetGroupNameBySortId(int id)
    {
        foreach (var info in infos)
        {
            if (info.sortIndex == id)
            {
                return info.groupName;
            }
        }
        return null;
    }

    public void GetPosterResource()
    {
        var manager = ImageHelper.Instance;
        // Clearing first means the saved poster list holds exactly the in-use groups from this
        // call.
        manager.ResetPosterInfo();

        foreach (var info in infos)
        {
            if (info.isUse == 1)
            {
                // ページ一覧に必要な情報
                string poster = string.Format("{0}/{1}", info.dirName, info.posterName);
                // Each poster is registered under its group id with folder and file rejoined, so
                // "Book/Cats" and "cover.png" become "Book/Cats/cover.png".
                manager.AddPosterInfo(info.id, poster);

                AGF.Logger.Instance.Log(string.Format("poster info, id:{0}, poster:{1}", info.id, poster));
            }
        }

        manager.Save();
        // The logged count matches the number of AddPosterInfo calls, since both depend on isUse
        // == 1.
        AGF.Logger.Instance.Log("poster count:" + inUseCount);
    }
}


/// <summary>
/// ArtbookUnlockHelper
/// </summary>
public class ArtbookUnlockHelper
{
    static ArtbookUnlockHelper instance = null;

    class ArtbookUnlockInfo
    {
        public int id;
        // 从AdventureArtBookTable的GroupID来
        public int groupID;
        public int firstUnlockType;
        public int firstTypeCount;
        public int secondUnlockType;
        public int secondTypeCount;
        public int isNewbie;
        public int isAutoGet;
        public string image;  // 每个ChapterTutorial的锁定图
    };

    /// <summary>
    /// Holds one entry per object in the unlock file; the image field is filled in later by
    /// ParseArtbook.
    /// </summary>
    List<ArtbookUnlockInfo> infos = new List<ArtbookUnlockInfo>();

    ArtbookUnlockHelper()
    {
        string filePath = Application.dataPath + "/Content/Data/Json/ArtBookUnlock.json";
        if (!System.IO.File.Exists(filePath))
        {
            Debug.LogError("ArtBookUnlock.json is not exist!!");
            return;
        }
        var root = GameUtil.GetJsonFromFile(filePath);
        // The unlock table must be parsed first because ParseArtbook only fills in entries that
        // already exist; if the unlock file is missing, the art-book file is not read at all.
        ParseArtbookUnlock(root);

        filePath = Application.dataPath + "/Content/Data/Json/ArtBook.json";
        if (!System.IO.File.Exists(filePath))
        {
            Debug.LogError("ArtBook.json is not exist!!");
            return;
        }
        root = GameUtil.GetJsonFromFile(filePath);
        ParseArtbook(root);
    }

    public static ArtbookUnlockHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ArtbookUnlockHelper();
            }
            return instance;
        }
    }

    private void ParseArtbookUnlock(SimpleJson.JsonObject root)
    {
        foreach (var key in root.Keys)
        {
            SimpleJson.JsonObject entry = root[key] as SimpleJson.JsonObject;
            if (entry != null)
            {
                ArtbookUnlockInfo info = new ArtbookUnlockInfo();
                {
                    info.id = Convert.ToInt32(key);
                    info.groupID          = Convert.ToInt32(entry["groupID"]);
                    info.firstUnlockType  = Convert.ToInt32(entry["firstUnlockType"]);
                    info.firstTypeCount   = Convert.ToInt32(entry["firstTypeCount"]);
                    info.secondUnlockType = Convert.ToInt32(entry["secondUnlockType"]);
                    info.secondTypeCount  = Convert.ToInt32(entry["secondTypeCount"]);
                    info.isNewbie         = Convert.ToInt32(entry["isNewbie"]);
                    info.isAutoGet        = Convert.ToInt32(entry["isAutoGet"]);
                }
                infos.Add(info);
            }
        }
    }

    private void ParseArtbook(SimpleJson.JsonObject root)
    {
        foreach (var key in root.Keys)
        {
            SimpleJson.JsonObject entry = root[key] as SimpleJson.JsonObject;
            if (entry != null)
            {
                int id = Convert.ToInt32(key);
                // Each key is matched by a linear scan over the unlock entries; ids with no unlock
                // entry are logged and skipped.
                ArtbookUnlockInfo info = GetUnlockInfo(id);
                if (info == null)
                {
                    Debug.LogError("no unlockinfo for id:" + id);
                    continue;
                }
                info.image = entry["iconDoneImagePath"].ToString();
            }
        }
    }

    /// <summary>
    /// 所有跟猫碎片契约相关的groupId
    /// </summary>
    /// <returns></returns>
    public List<int> GetAllCatTutorialGroup()
    {
        var groups = new List<int>();

        // An entry qualifies if either unlock slot is Activity with a positive count, or, for
        // newbie or auto-get entries, if either slot is Piece with a positive count; for example,
        // firstUnlockType Piece with firstTypeCount 3 and isAutoGet 1 adds its groupID.
        foreach (var info in infos)
        {
            // ActivityLocked
            if ((info.firstUnlockType == RenteVik.UnlockType.Activity && info.firstTypeCount > 0) ||
                (info.secondUnlockType == RenteVik.UnlockType.Activity && info.secondTypeCount > 0))
            {
                // IndexOf keeps the groups distinct while preserving the order in which they were
                // first met.
                if (groups.IndexOf(info.groupID) < 0)
                {
                    groups.Add(info.groupID);
                }
            }

            // PieceGet (new or auto)
            if (info.isNewbie == 1 || info.isAutoGet == 1)
            {
                if ((info.firstUnlockType == RenteVik.UnlockType.Piece && info.firstTypeCount > 0) ||
                    (info.secondUnlockType == RenteVik.UnlockType.Piece && info.secondTypeCount > 0))
                {
                    if (groups.IndexOf(info.groupID) < 0)
                    {
                        groups.Add(info.groupID);
                    }
                }
            }
        }
        return groups;
    }

    private ArtbookUnlockInfo GetUnlockInfo(int id)
    {
        foreach (var info in infos)
        {
            if (info.id == id)
            {
                return info;
            }
        }
        return null;
    }

    public void GetAllCatPieceResource()
    {
        int count = 0;
        var manager = ImageHelper.Instance;
        manager.ResetCatPiece();

        foreach (var info in infos)
        {
            // ピースで達成状態の場合
            if ((info.firstUnlockType == RenteVik.UnlockType.Piece && info.firstTypeCount > 0) ||
                (info.secondUnlockType == RenteVik.UnlockType.Piece && info.secondTypeCount > 0))
            {
                ++count;
                // info.image is still null when ArtBook.json had no entry for this id, and it is
                // passed on unchanged.
                manager.AddCatPiece(info.id, info.image);
                AGF.Logger.Instance.Log(string.Format("cat piece info, id:{0}, image:{1}", info.id, info.image));
            }
        }
        manager.Save();
        // The count equals the number of AddCatPiece calls made in this pass.
        string output = string.Format("GetAllCatPieceResource count:{0}", count);
        Debug.Log(output);
        AGF.Logger.Instance.Log(output);
    }

    public int GetArtbookGroupIdByArtbookId(int id)
    {
        foreach (var info in infos)
        {
            if (info.id == id)
            {
                return info.groupID;
            }
        }

        // 找不到的情况下，groupId设置为0。chapter为0的情况下，处理正常一些。
        return 0;
    }
}
