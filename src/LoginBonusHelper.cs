/*
 * Reads a login-bonus JSON file once and reduces it to the distinct artbook group ids found for
 * each entry's first prize id. The singleton does this in its constructor, so the file is read on
 * first use of Instance; a missing file leaves the list empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SimpleJson;
using UnityEngine;

public class LoginBonusHelper
{
    static LoginBonusHelper instance = null;
    List<int> infos = new List<int>();

    LoginBonusHelper()
    {
        string path = Application.dataPath + "/Content" + "/Data" + "/Json" + "/LoginBonus.json";
        if (!File.Exists(path))
        {
            Debug.LogError("LoginBonus.json is not exist!!");
            return;
        }

        JsonObject root = GameUtil.GetJsonFromFile(path);
        ParseLoginBonus(root);
    }

    public static LoginBonusHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LoginBonusHelper();
            }
            return instance;
        }
    }

    void ParseLoginBonus(JsonObject root)
    {
        foreach (var k in root.Keys)
        {
            JsonObject info = root[k] as JsonObject;
            if (info != null)
            {
                int iPrizeID1 = Convert.ToInt32(info["iPrizeID1"]);
                int iGroupID = ArtbookUnlockHelper.Instance.GetArtbookGroupIdByArtbookId(iPrizeID1);
                // Zero is skipped and the linear IndexOf check keeps each id once, in first-seen
                // order.
                if (iGroupID != 0 && infos.IndexOf(iGroupID) < 0)
                    infos.Add(iGroupID);
            }
        }
    }

    public List<int> GetAllLoginBonus()
    {
        return infos;
    }
}
