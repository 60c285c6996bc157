/*
 * Holds two integer ID lists, created empty by the constructor so callers can add to them without
 * null checks, and a boolean cat-level flag.
 */
using System.Collections.Generic;

using UnityEngine;
using LuaFramework;

public class FW_RedPointData
{
    public List<int> PreviewIDList;
    public List<int> HasPopCatIDList;
    public bool bCatLevelNeedRedPoint;
    public FW_RedPointData()
    {
        PreviewIDList = new List<int>();
        HasPopCatIDList = new List<int>();
    }
}
