/*
 * Reads game configuration held in Lua and hands it to C# callers in C# types. Lookups go through
 * Util.CallMethod with a module name, a Lua function name and arguments. All of them use
 * "DataManager" except GetLocalizedStr, which uses "LocalizationManager". The returned object
 * array is converted with System.Convert, with direct casts, or by flattening a LuaTable through
 * ToArray and converting each entry into an int array, string array or list. The class keeps no
 * state of its own, so lookups can be made in any order. Most methods read only the first return
 * value; a few read the second or third, and AddExp returns the whole array.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

namespace LuaFramework
{    
    public static class DataManager
    {
        public static string GetLocalizedSkinThemeName(int InSkinThemeID)
        {
            return string.Empty;
        }

        /// <summary>
        /// Calls the Lua function named by luaMethodName with InID, takes the first result as a
        /// table, and returns its field MemberName. The final (T) is a cast, not a conversion. A
        /// boxed value only unboxes to its exact runtime type, so asking for int when the field
        /// holds a double throws InvalidCastException. A missing field yields null, which casts to
        /// a reference type such as string but throws for a value type. Every caller in this class
        /// asks for string.
        /// </summary>
        public static T GetTableMemberByID<T>(int InID, string luaMethodName, string MemberName)
        {
            object[] objs = Util.CallMethod("DataManager", luaMethodName, InID);
            // A non-table first result throws InvalidCastException on this cast. A null one casts
            // to null and then fails on the indexer below.
            LuaTable lt = (LuaTable)objs[0];
            return (T)lt[MemberName];
        }

        /// <summary>
        /// Copies table values into obj by using each public field's name as the table key.
        /// GetFields() with no binding flags returns public instance and static fields, so static
        /// fields are written too and non-public fields are left alone. The order of the returned
        /// fields is not guaranteed.
        /// </summary>
        public static void SyncObjectValueWithLuaTableData(object obj, LuaTable lt)
        {
            FieldInfo[] fis = obj.GetType().GetFields();
            foreach (var fi in fis)
            {
                // Convert.ChangeType turns a table number such as 3 into the field's type, for
                // example int 3. A missing key gives null, which stays null for a reference-type
                // field but throws InvalidCastException for a value-type field. When that happens,
                // fields handled earlier in the loop have already been written.
                fi.SetValue(obj, Convert.ChangeType(lt[fi.Name], fi.FieldType));
            }
        }

        /// <summary>
        /// Flattens the returned table with ToArray and converts each entry with Convert.ToInt32,
        /// keeping table order. ToInt32 rounds a fractional double to the nearest even integer, so
        /// 2.5 becomes 2 and 3.5 becomes 4, and a null entry becomes 0. The same loop appears in
        /// many methods below; ConvertLuaTableToIntList holds it as a reusable helper.
        /// </summary>
        public static int[] GetAllDriverSkinGroupID()
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetAllDriverSkinGroupID")[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for(int i =0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs;
        }

        public static LuaTable GetDriverSkinGroupInfoByID(int InID)
        {
            // The (LuaTable) cast throws InvalidCastException if the first result is some other
            // non-null type.
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetDriverSkinGroupInfoByID", InID)[0];
            // These conversions run before the table is returned. A field that Convert cannot turn
            // into string, int or bool makes this method throw instead of returning.
            string LocalizedNameKey = Convert.ToString(lt["nameKey"]);
            int cost = Convert.ToInt32(lt["keyCost"]);
            bool bIsLimited = Convert.ToBoolean(lt["isLimited"]);

            return lt;
        }
 
        public static void UnitTest()
        {
            int[] IDs = GetAllDriverSkinGroupID();
            LuaTable InDriverSGP = GetDriverSkinGroupInfoByID(IDs[0]);
        }

        /// <summary>
        /// Same flatten-and-convert shape as GetAllDriverSkinGroupID, applied to the list of all
        /// driver skin IDs.
        /// </summary>
        public static int[] GetAllDriverSkinIDs()
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetAllDriverSkinIDs")[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs;
        }

        /// <summary>
        /// Same flatten-and-convert shape, applied to the ship skin ID list.
        /// </summary>
        public static int[] GetAllShipSkinIDs()
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetAllShipSkinIDs")[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs;
        }

        /// <summary>
        /// Convert.ToString turns a null first result into an empty string. A missing path
        /// therefore comes back as "" rather than null, so callers should test for empty, not null.
        /// </summary>
        public static string GetDriverSkinPrefabPathByID(int InDriverSkinID)
        {
            string resultPath = string.Empty;
            object[] ret = Util.CallMethod("DataManager", "GetDriverSkinPrefabPathByID", InDriverSkinID);
            resultPath = Convert.ToString(ret[0]);

            return resultPath;
        }

        /// <summary>
        /// Sends the group ID to the Lua function "GetAllDriverSkinIDByGroupID" and returns the IDs
        /// in table order. An empty table gives a zero-length array.
        /// </summary>
        public static int[] GetDriverSkinIDByGroupID(int InDriverGroupID)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetAllDriverSkinIDByGroupID", InDriverGroupID)[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs;
        }

        /// <summary>
        /// Same shape for ship skins, keyed by ship group ID.
        /// </summary>
        public static int[] GetShipSkinIDByGroupID(int InShipGroupID)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetShipSkinIDByGroupID", InShipGroupID)[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs;
        }

        /// <summary>
        /// Converts each table entry with Convert.ToString, so a null entry becomes "" and a number
        /// such as 5 becomes "5". The array length always equals the table's ToArray length.
        /// </summary>
        public static string[] GetShipSkinPrefabPathsByID(int InShipSkinID)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetShipSkinPrefabPathsByID", InShipSkinID)[0];
            object[] ResultPaths = lt.ToArray();
            string[] RetPaths = new string[ResultPaths.Length];
            for (int i = 0; i < RetPaths.Length; i++)
            {
                RetPaths[i] = Convert.ToString(ResultPaths[i]);
            }

            return RetPaths;
        }

        /// <summary>
        /// Makes two lookups. The first fetches the ship skin's info table and reads its
        /// "skinGroupID". The second uses that group ID to fetch the group table that holds the
        /// preview values. Both ref parameters are overwritten and their incoming values are
        /// ignored.
        /// </summary>
        public static void GetShipSkinGroupPreviewYOffsetAndScaleByShipSkinID(int InSSID, ref float YOffset, ref float Scale)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetShipSkinInfoByID", InSSID)[0];
            int SSGID = Convert.ToInt32(lt["skinGroupID"]);

            LuaTable sslt = (LuaTable)Util.CallMethod("DataManager", "GetShipSkinGroupInfoByID", SSGID)[0];
            // Convert.ToSingle maps a missing (null) field to 0, so a group without these keys
            // yields an offset of 0 and a scale of 0.
            YOffset = Convert.ToSingle(sslt["previewModelYOffset"]);
            Scale = Convert.ToSingle(sslt["previewModelScale"]);
        }

        /// <summary>
        /// Passes the key unchanged to "LocalizationManager" and converts the first result with
        /// ToString, so a null result becomes "".
        /// </summary>
        public static string GetLocalizedStr(string InKey)
        {
            return Convert.ToString(Util.CallMethod("LocalizationManager", "Localize", InKey)[0]);
        }

        /// <summary>
        /// Returns the raw arena table with no conversion. Callers read its fields themselves.
        /// </summary>
        public static LuaTable GetArenaByCupNum(int InCupNum)
        {
            return (LuaTable)Util.CallMethod("DataManager", "GetArenaByCupNum", InCupNum)[0];
        }
        public static LuaTable GetArenaByArenaID(int InArenaID)
        {
            return (LuaTable)Util.CallMethod("DataManager", "GetArenaByArenaID", InArenaID)[0];
        }

        /// <summary>
        /// Convert.ToInt32 turns a null first result into 0, so 0 is what comes back when the Lua
        /// side yields nil.
        /// </summary>
        public static int GetArenaIDByCupNum(int InCupNum)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArenaIDByCupNum", InCupNum)[0]);
        }

        /// <summary>
        /// Sends InMedalNum to the Lua function "GetPlayerLevelIDByExpNum" and converts the first
        /// result to int.
        /// </summary>
        public static int GetPlayerLevelByExpNum(int InMedalNum)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetPlayerLevelIDByExpNum", InMedalNum)[0]);
        }

        public static int GetPlayerLevelMedalNumMax()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetPlayerLevelMedalNumMax")[0]);
        }

        public static int GetArenaCupMax()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArenaCupMax")[0]);
        }

        public static LuaTable GetArenaTable()
        {
            return (LuaTable)Util.CallMethod("DataManager", "GetArenaTable")[0];
        }

        /// <summary>
        /// The route prize lookups below all pass a cup number or cup limit and either return the
        /// raw table or convert the first result to int.
        /// </summary>
        public static LuaTable GetRoutePrizeByCupNum(int iCupNum)
        {
            return (LuaTable)Util.CallMethod("DataManager", "GetRoutePrizeByCupNum", iCupNum)[0];
        }

        public static LuaTable GetNextRoutePrizeByCupNum(int iCupNum)
        {
            return (LuaTable)Util.CallMethod("DataManager", "GetNextRoutePrizeByCupNum", iCupNum)[0];
        }

        public static int GetNextRoutePrizeCupNum(int iCupNumLimit)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetNextRoutePrizeCupNum", iCupNumLimit)[0]);
        }

        public static int GetLastRoutePrizeCupNum(int iCupNumLimit)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetLastRoutePrizeCupNum", iCupNumLimit)[0]);
        }

        /// <summary>
        /// Fetches the Lua list "GetShipShowEnergyList" and turns it into ints through
        /// ConvertLuaTableToIntList.
        /// </summary>
        public static int[] GetShipUgradeLevelScores()
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetShipShowEnergyList")[0];

            return ConvertLuaTableToIntList(lt);
        }

        public static LuaTable GetShipUpgradeInfo(int inLevel)
        {
            return (LuaTable)Util.CallMethod("DataManager", "GetShipUpgradeInfo", inLevel)[0];
        }
        
        /// <summary>
        /// Flattens any LuaTable with ToArray and converts each entry with Convert.ToInt32, keeping
        /// order. For example, a table {10, 20.5, nil-free 30} becomes [10, 20, 30], because 20.5
        /// rounds to the even 20. An empty table gives a zero-length array. A null rt throws
        /// NullReferenceException.
        /// </summary>
        public static int[] ConvertLuaTableToIntList(LuaTable rt)
        {
            object[] results = rt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs;
        }

        public static int GetShipSkinGroupUsagePeriod(int InShipSkinGroupID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetShipSkinGroupUsagePeriod", InShipSkinGroupID)[0]);
        }

        public static int GetDriverSkinGroupUsagePeriod(int InID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetDriverSkinGroupUsagePeriod", InID)[0]);
        }

        /// <summary>
        /// The parameter is named InSkinID but is passed to "GetShipSkinGroupIDByColorID" as the
        /// lookup key. The result is converted to int, with nil giving 0.
        /// </summary>
        public static int GetShipSkinGroupIDByColorID(int InSkinID)
        {
            return Convert.ToInt32((Util.CallMethod("DataManager", "GetShipSkinGroupIDByColorID", InSkinID)[0]));
        }

        /// <summary>
        /// Reads two return values: position 0 goes to LocalizedName and position 1 to
        /// IconPathName. A result array shorter than two throws IndexOutOfRangeException. A nil
        /// value becomes "" through Convert.ToString.
        /// </summary>
        public static void GetAIPlayerInfoByID(int InAvatarID, ref string LocalizedName, ref string IconPathName)
        {
            object[] objs = Util.CallMethod("DataManager", "GetAIPlayerInfoByID", InAvatarID);

            LocalizedName = Convert.ToString(objs[0]);
            IconPathName = Convert.ToString(objs[1]);
        }

        /// <summary>
        /// Passes the exclusion list as the single call argument and reads the same two-value
        /// layout as GetAIPlayerInfoByID.
        /// </summary>
        public static void GetRandomAIPlayerInfo(List<int> InExcludeIDList, ref string LocalizedName, ref string IconPathName)
        {
            object[] objs = Util.CallMethod("DataManager", "GetRandomAIPlayerInfo", InExcludeIDList);

            LocalizedName = Convert.ToString(objs[0]);
            IconPathName = Convert.ToString(objs[1]);
        }

        /// <summary>
        /// Convert.ToBoolean maps a null result to false, a nonzero number to true and zero to
        /// false.
        /// </summary>
        public static bool IsDriverPieceID(int InID)
        {
            return Convert.ToBoolean(Util.CallMethod("DataManager", "IsDriverPieceID", InID)[0]);
        }

        public static bool IsShipSkinPieceID(int InID)
        {
            return Convert.ToBoolean(Util.CallMethod("DataManager", "IsShipSkinPieceID", InID)[0]);
        }

        /// <summary>
        /// Delegates to GetTableMemberByID, reading the "effectPrefabPath" field of the boost trail
        /// entry.
        /// </summary>
        public static string GetBoostTrailEffect(int InID)
        {
            return GetTableMemberByID<string>(InID, "GetBoostTrailEffect", "effectPrefabPath");
        }

        public static string GetWheelSmokeEffect(int InID)
        {
            return GetTableMemberByID<string>(InID, "GetWheelSmokeEffect", "effectPrefabPath");
        }

        /// <summary>
        /// Calls the same Lua function as GetWheelSmokeEffect but reads "shopEffectPrefabPath"
        /// instead of "effectPrefabPath".
        /// </summary>
        public static string GetWheelSmokeEffect_ShopPreview(int InID)
        {
            return GetTableMemberByID<string>(InID, "GetWheelSmokeEffect", "shopEffectPrefabPath");
        }

        /// <summary>
        /// Passes InID and Part in that order and converts the first result to string.
        /// </summary>
        public static string GetWheelItem(int InID,int Part)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetWheelItem", InID, Part)[0]);
        }

        public static string GetChipItem(int InID,int Part)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetChipItem", InID, Part)[0]);
        }

        /// <summary>
        /// Same argument order as GetWheelItem, with InID first and Part second.
        /// </summary>
        public static string GetChipHostTemplate(int InID, int Part)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetChipHostTemplate", InID,Part)[0]);
        }

        public static string GetChipModelItem(int InID, int Part)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetChipModelPrefab", InID)[0]);
        }

        /// <summary>
        /// (Vector3) is an unboxing cast, so the first result must already be a boxed Vector3. A
        /// null or any other type throws.
        /// </summary>
        public static Vector3 GetChipModelPrefabTranform(int InID, string name)
        {
            return (Vector3)Util.CallMethod("DataManager", "GetChipModelPrefabTranform", InID, name)[0];
        }

        public static string GetChipType(int InID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetChipType", InID)[0]);
        }

        public static string GetChipIcon(int InID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetChipIcon", InID)[0]);
        }

        public static string GetChipIconInGame(int InID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetChipIconInGame", InID)[0]);
        }
        /// <summary>
        /// Returns one random chip ID. GetRandomChipIDs returns several at once.
        /// </summary>
        public static int GetRandomChipID()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetRandomChipID")[0]);
        }
        /// <summary>
        /// Passes inCount to "GetRandomChipIDsByInCount". The returned list's length is the table's
        /// length, whatever inCount was, and order follows the table.
        /// </summary>
        public static List<int> GetRandomChipIDs(int inCount)
        {
            LuaTable rt = (LuaTable)Util.CallMethod("DataManager", "GetRandomChipIDsByInCount", inCount)[0];
            object[] results = rt.ToArray();
            int[] res = new int[results.Length];
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = Convert.ToInt32(results[i]);
            }

            return res.ToList<int>();
        }
        public static string GetRandomIconPath()
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetRandomHeadIconPath")[0]);
        }
        public static string GetRandomIconFramePath()
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetRandomIconFramePath")[0]);
        }
        public static string GetIconFramePathByID(int inID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetIconFramePathByID", inID)[0]);
        }
        public static int GetChampionshipsCount()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetChampionshipsCount")[0]);
        }
        public static int GetShipSkinChipIDByID(int shipID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetShipSkinChipIDByID", shipID)[0]);
        }
        public static int GetWorldCupCount()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetWorldCupCount")[0]);
        }
        /// <summary>
        /// The same Lua function returns two file names. Position 0 is the coach file, and
        /// GetPenaltyCoachFileName reads position 1 of the same call.
        /// </summary>
        public static string GetCoachFileName(int inLevel)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetAiCoachFileNameByChampionshipsLevel", inLevel)[0]);
        }
        /// <summary>
        /// Reads position 1 of the result, so the Lua call must return at least two values, or
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        public static string GetPenaltyCoachFileName(int inLevel)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetAiCoachFileNameByChampionshipsLevel", inLevel)[1]);
        }
        /// <summary>
        /// World cup counterpart of GetCoachFileName: position 0 of
        /// "GetAiCoachFileNameByWorldCupLevel".
        /// </summary>
        public static string GetWCCoachFileName(int inLevel)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetAiCoachFileNameByWorldCupLevel", inLevel)[0]);
        }
        /// <summary>
        /// Position 1 of the same world cup call.
        /// </summary>
        public static string GetWCPenaltyCoachFileName(int inLevel)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetAiCoachFileNameByWorldCupLevel", inLevel)[1]);
        }
        public static int GetTotalCountryCount()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetAllWorldCupCountryCount")[0]);
        }
        public static string GetCountryName(int id)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetWorldCupCountryNameByID", id)[0]);
        }
        public static string GetCountryIcon(int id)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetWorldCupCountryIconByID", id)[0]);
        }
        /// <summary>
        /// A paintID of 0 is replaced by 1 before the call. The Lua function receives paintID first
        /// and shipID second, the reverse of this method's parameters. For example, GetPaintPath(7,
        /// 0) calls GetPaintingTextureByID(1, 7).
        /// </summary>
        public static string GetPaintPath(int shipID, int paintID)
        {
            if (paintID == 0)
                paintID = 1;
            return Convert.ToString(Util.CallMethod("DataManager", "GetPaintingTextureByID", paintID, shipID)[0]);
        }
        /// <summary>
        /// Passes level then shipID and returns the IDs as a List&lt;int&gt; in table order.
        /// </summary>
        public static List<int> GetJerseyIDs(int level, int shipID)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetAllJerseyID", level, shipID)[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs.ToList<int>();
        }
        /// <summary>
        /// Each of the default and random lookups below takes a ship ID and converts the first
        /// result to int, with nil giving 0. GetDefaultMaterial is the one that returns a string.
        /// </summary>
        public static int GetDefaultPaint(int shipID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetDefaultPaint", shipID)[0]);
        }

        public static int GetDefaultTrail(int shipID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetDefaultTrail", shipID)[0]);
        }

        public static int GetDefaultWheel(int shipID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetDefaultWheel", shipID)[0]);
        }

        public static int GetDefaultJersey(int shipID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetDefaultJersey", shipID)[0]);
        }

        public static string GetDefaultMaterial(int shipID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetDefaultMaterial", shipID)[0]);
        }
        public static int GetRandomPaint(int shipID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetRandomPaint", shipID)[0]);
        }

        public static int GetRandomTrail(int shipID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetRandomTrail", shipID)[0]);
        }

        public static int GetRandomWheel(int shipID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetRandomWheel", shipID)[0]);
        }

        public static int GetRandomJersey(int shipID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetRandomJersey", shipID)[0]);
        }

        public static int GetRandomShipSkinGroupID()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetRandomShipSkinGroupID")[0]);
        }

        public static int GetChampionshipsIDByMedalNum(int medalID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetChampionshipsIDByMedalNum", medalID)[0]);
        }

        /// <summary>
        /// Returns the whole result array untouched, so callers must index and convert each value
        /// themselves.
        /// </summary>
        public static object[] AddExp(int curExp, int addValue)
        {
            return Util.CallMethod("DataManager", "AddExp", curExp, addValue);
        }

        /// <summary>
        /// The bool flag itself is the argument; the Lua side picks the player or opposing team's
        /// icon from it.
        /// </summary>
        public static string GetTeamIconPath(bool isPlayerTeam)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetTeamIconPath", isPlayerTeam)[0]);
        }

        public static string GetTeamName(bool isPlayerTeam)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetTeamName", isPlayerTeam)[0]);
        }

        public static string GetIAPIDByPurchaseID(int inPurchaseID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetIAPIDByPurchaseID", inPurchaseID)[0]);
        }

        public static bool IsCommonPaintID(int inPaintID)
        {
            return Convert.ToBoolean(Util.CallMethod("DataManager", "IsCommonPaintID", inPaintID)[0]);
        }

        /// <summary>
        /// Same flatten-and-convert shape, returning the IDs the Lua side lists for this paint ID.
        /// </summary>
        public static int[] GetPaintOwners(int inPaintID)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetPaintOwners", inPaintID)[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }
            return retIDs;
        }

        /// <summary>
        /// This method and the three after it share one shape: call, flatten with ToArray, convert
        /// each entry with ToInt32, and return a List&lt;int&gt;.
        /// </summary>
        public static List<int> GetTaskActionIDsByAchievementID(int achievementid)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetActionIDsByAchieveID",achievementid)[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs.ToList<int>();
        }

        public static List<int> GetTaskRewardsByAchievementID(int achievementid)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetRewardsByAchieveID", achievementid)[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs.ToList<int>();
        }

        public static List<int> GetTaskActionIDsByTaskID(int taskid)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetActionIDsByTaskID",taskid)[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs.ToList<int>();
        }

        public static List<int> GetTaskRewardsByTaskID(int taskid)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetRewardsByTaskID", taskid)[0];
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }

            return retIDs.ToList<int>();
        }

        /// <summary>
        /// Converts each condition entry with Convert.ToString, so numbers become their text form
        /// and null entries become "".
        /// </summary>
        public static List<string> GetActionConditionsByID(int taskid)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetActionConditionsByID", taskid)[0];
            object[] results = lt.ToArray();
            string[] retIDs = new string[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToString(results[i]);
            }

            return retIDs.ToList<string>();
        }

        /// <summary>
        /// Generic version of the flatten-and-convert loop, using Convert.ChangeType, which
        /// requires IConvertible entries. With T = int, 4.0 becomes 4 and 4.5 becomes 4 (rounding
        /// to even). With T = string, 7 becomes "7". A null entry returns null for string but
        /// throws InvalidCastException for a value-type T.
        /// </summary>
        public static List<T> ConvertLuatableToList<T>(LuaTable la)
        {
            object[] results = la.ToArray();
            List<T> retIDs = new List<T>();
            foreach(object obj in results)
            {
                retIDs.Add((T)Convert.ChangeType(obj,typeof(T)));
            }
            return retIDs;

        } 

        public static int GetAchievementCount()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetAchievementCount")[0]);
        }
        /// <summary>
        /// Converts each entry with ToSingle and uses the first three as x, y and z. Fewer than
        /// three entries throw IndexOutOfRangeException, and any extra entries are ignored.
        /// </summary>
        public static Vector3 GetJigsawCameraPos(int jigsawID)
        {
            LuaTable lt = (LuaTable)Util.CallMethod("DataManager", "GetJigsawCameraPosByID", jigsawID)[0];
            object[] results = lt.ToArray();
            float[] retpos = new float[results.Length];
            for (int i = 0; i < retpos.Length; i++)
            {
                retpos[i] = Convert.ToSingle(results[i]);
            }
            return new Vector3(retpos[0], retpos[1], retpos[2]);
        }

        /// <summary>
        /// Returns 0 when the result array is null or empty. A nil first element also gives 0,
        /// through Convert.ToInt32(null).
        /// </summary>
        public static int GetTotalTriangleCountByID(int inID)
        {
            object[] res = Util.CallMethod("DataManager", "GetTotalTriangleCountByID", inID);
            if(res == null || res.Length == 0)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(res[0]);
            }
        }

        public static int GetArtBookGroupCount()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookGroupCount")[0]);
        }
        public static string GetMeshPathByID(int inID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetMeshTargetPathByID", inID)[0]);
        }

        /// <summary>
        /// The "as" cast gives null for a non-table result, and ToArray then throws
        /// NullReferenceException, so "GetFoodCount" must return a table.
        /// </summary>
        public static List<int> GetFoodTotalCount()
        {
            LuaTable lt = Util.CallMethod("DataManager", "GetFoodCount")[0] as LuaTable;
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }
            return retIDs.ToList<int>();
        }
        public static string GetFoodPath(int inID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetFoodPath", inID)[0]);
        }
        /// <summary>
        /// Same "as" pattern as GetFoodTotalCount, returning the cost values as a list in table
        /// order.
        /// </summary>
        public static List<int> GetFoodCostPrice(int inID)
        {
            LuaTable lt = Util.CallMethod("DataManager", "GetFoodCostPrice", inID)[0] as LuaTable;
            object[] results = lt.ToArray();
            int[] retIDs = new int[results.Length];
            for (int i = 0; i < retIDs.Length; i++)
            {
                retIDs[i] = Convert.ToInt32(results[i]);
            }
            return retIDs.ToList<int>();
        }
        public static string GetFoodImagePath(int inID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetFoodImagePath", inID)[0]);
        }
        public static string GetOutImagePath(int inID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetOutImagePath", inID)[0]);
        }
        public static string GetFoodDescribe(int inID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetFoodDescribe", inID)[0]);
        }
        public static string GetFoodName(int inID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetFoodName", inID)[0]);
        }
        /// <summary>
        /// Builds a three-element list from return positions 0, 1 and 2 of "GetFoodOutCount",
        /// appended in that order. The call must return at least three values.
        /// </summary>
        public static List<int> GetFoodOutCount(int inID)
        {
            List<int> count = new List<int>();
            count.Add( Convert.ToInt32(Util.CallMethod("DataManager", "GetFoodOutCount", inID)[0]));
            count.Add(Convert.ToInt32(Util.CallMethod("DataManager", "GetFoodOutCount", inID)[1]));
            count.Add(Convert.ToInt32(Util.CallMethod("DataManager", "GetFoodOutCount", inID)[2]));
            return count;
        }
        public static int GetFoodInfoID(int inID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetFoodInfoID", inID)[0]);
        }
        public static int GetFoodID(int inID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetFoodID", inID)[0]);
        }
    
        /// <summary>
        /// Returns default(T) when the result array or its first element is null: 0 for int, null
        /// for string. Otherwise the value goes through Convert.ChangeType. For example, a config
        /// value 12 requested as string gives "12", and 1.5 requested as int gives 2.
        /// </summary>
        public static T GetCatConfig<T>(string key)
        {
            object[] res =  Util.CallMethod("DataManager", "GetCatConfig", key);
            if (res == null || res[0] == null)
                return default(T);
            else
            {
                return (T)Convert.ChangeType(res[0], typeof(T));
            }
        }

        /// <summary>
        /// Same null handling as GetCatConfig, with the food id and field key passed in that order.
        /// </summary>
        public static T GetCatFood<T>(int id,string key)
        {
            object[] res = Util.CallMethod("DataManager", "GetCatFood", id, key);
            if (res == null || res[0] == null)
                return default(T);
            else
            {
                return (T)Convert.ChangeType(res[0], typeof(T));
            }
        }

        public static string GetArtBookName(int inID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetArtBookName", inID)[0]);
        }

        /// <summary>
        /// Returns 0 for a null or empty result array. Otherwise it returns the first value as int.
        /// </summary>
        public static int GetArtBookGroupByArtBookID(int inID)
        {
            object[] res = Util.CallMethod("DataManager", "GetArtBookGroupByArtBookID", inID);
            if(res == null || res.Length == 0)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(res[0]);
            }
        }

        public static string GetArtBookIconPathByID(int inID)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetArtBookIconPathByID", inID)[0]);
        }

        public static int GetShopItemType(int inID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetShopItemType", inID)[0]);
        }
        public static string GetPosterImageBySortIndex(int index)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetPosterImageBySortIndex", index)[0]);
        }

        public static int GetPuarchaseResTypeByAppStoreId(string appstoreid)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetPuarchaseResTypeByAppStoreId", appstoreid)[0]);
        }

        public static int GetPuarchaseResTypeByGooglePlayId(string googleplayid)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetPuarchaseResTypeByGooglePlayId", googleplayid)[0]);
        }

        public static string GetIAPIDByAppStoreId(string appstoreid)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetIAPIDByAppStoreId", appstoreid)[0]);
        }

        public static string GetIAPIDByGooglePlayId(string googleplayid)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetIAPIDByGooglePlayId", googleplayid)[0]);
        }
        public static int GetShopItemIDByIAPID(string iapID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetShopItemIDByIAPID", iapID)[0]);
        }

        /// <summary>
        /// Here the "as" cast is checked. A non-table result returns null rather than an empty
        /// list, so callers must test for null before using the list.
        /// </summary>
        public static List<int> GetIAPInfoByProductID(string iapID)
        {
            LuaTable res = Util.CallMethod("DataManager", "GetIAPInfoByProductID", iapID)[0] as LuaTable;
            if (res == null)
                return null;

            object[] result = res.ToArray();
            int[] Info = new int[result.Length];
            for (int i = 0; i < Info.Length; i++)
            {
                Info[i] = Convert.ToInt32(result[i]);
            }

            return Info.ToList();
        }

        /// <summary>
        /// Returns every art book ID in table order.
        /// </summary>
        public static int[] GetArtBookID()
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetArtBookIDs")[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        public static int GetArtBookHeartCount(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookHeartCount", id)[0]);
        }

        /// <summary>
        /// Same guard as GetArtBookGroupByArtBookID: a null or empty result gives 0.
        /// </summary>
        public static int GetArtBookTriangleCount(int id)
        {
            object[] res =  Util.CallMethod("DataManager", "GetArtBookTriangleCount", id);
            if(res == null || res.Length == 0)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(res[0]);
            }
            
        }

        public static int GetArtBookUnlockType(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookUnlockType", id)[0]);
        }

        /// <summary>
        /// Null or empty result gives 0. Otherwise the first value converts to int.
        /// </summary>
        public static int GetArtBookGroupIndex(int id)
        {
            object[] res = Util.CallMethod("DataManager", "GetArtBookGroupIndex", id);
            if(res == null || res.Length == 0)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(res[0]);
            }
        }
        /// <summary>
        /// Passes Gid and then bookId, and applies the same 0-on-null-or-empty guard.
        /// </summary>
        public static int GetArtBookIDsIndexByBookGroupID(int Gid,int bookId)
        {
            object[] res = Util.CallMethod("DataManager", "GetArtBookIDsIndexByBookGroupID",Gid,bookId);
            if (res == null || res.Length == 0)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(res[0]);
            }
        }

        public static int GetArtBookGroupUnlockType(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookGroupUnlockType", id)[0]);
        }

        /// <summary>
        /// Calls the same Lua function as GetArtBookGroupByArtBookID. Unlike that method, which
        /// returns 0 for a null or empty result, this one indexes the result directly.
        /// </summary>
        public static int GetArtBookGroupID(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookGroupByArtBookID", id)[0]);
        }
        /// <summary>
        /// Returns the raw int flag instead of a bool, so callers decide which values count as in
        /// use.
        /// </summary>
        public static int GetArtBookGroupIsUse(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookGroupIsUse", id)[0]);
        }

        public static string GetArtBookGroupDesc(int id)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetArtBookGroupDesc", id)[0]);
        }

        public static int GetArtBookGroupLevel(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookGroupLevelByGroupID", id)[0]);
        }

        public static int GetFirstCatPiece()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetFirstCatPiece")[0]);
        }

        /// <summary>
        /// The "as" cast plus ToArray means "GetAllCatTutorialGroup" must return a table, or a
        /// NullReferenceException follows.
        /// </summary>
        public static List<int> GetAllCatTutorialGroup()
        {
            var data = Util.CallMethod("DataManager", "GetAllCatTutorialGroup")[0] as LuaTable;
            object[] results = data.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs.ToList();
        }

        public static int[] GetAllArtBookGroup()
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetAllArtBookGroup")[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        public static string GetGroupNameBySortId(int id)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetGroupNameBySortId", id)[0]);
        }

        public static string GetGroupNameByGroupId(int id)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetGroupNameByGroupId", id)[0]);
        }
        /// <summary>
        /// Only a value of exactly 1 counts as true. A result of 0, 2 or nil (which converts to 0)
        /// gives false.
        /// </summary>
        public static bool GetArtBookEnterNeedAd(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookEnterNeedAd", id)[0]) == 1;
        }

        /// <summary>
        /// Convert.ToSingle narrows the Lua number to float, and nil gives 0.
        /// </summary>
        public static float GetFoodFinishHour(int id)
        {
            return Convert.ToSingle(Util.CallMethod("DataManager", "GetFoodFinishHour", id)[0]);
        }

        public static int GetArtbookUnlockPieceCount(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtbookUnlockPieceCount", id)[0]);
        }

        public static int[] GetAllAutoGetPieces()
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetAllAutoGetPieces")[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        public static int[] GetAutoGetPiecesInGroup(int groupId)
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetAutoGetPiecesInGroup", groupId)[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        /// <summary>
        /// Sends level and isNewbie, an int flag rather than a bool, in that order, and returns the
        /// piece IDs in table order.
        /// </summary>
        public static int[] GetAllPieceInfos(int level,int isNewbie)
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetAllPieceInfos", level, isNewbie)[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        public static string GetQualityImagePathByItemID(int id)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetQualityImagePathByItemID", id)[0]);
        }

        /// <summary>
        /// Convert.ToBoolean maps nil to false and any nonzero number to true.
        /// </summary>
        public static bool IsCatGroup(int inGroupID)
        {
            return Convert.ToBoolean(Util.CallMethod("DataManager", "IsCatGroup", inGroupID)[0]);
        }

        public static int[] GetArtBookIDsByArtBookGroupID(int inGroupID)
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetArtBookIDsByArtBookGroupID", inGroupID)[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        /// <summary>
        /// Sends no arguments to "GetLoginBonusID" and returns all the IDs it lists.
        /// </summary>
        public static int[] GetAllLoginBonusID()
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetLoginBonusID")[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        /// <summary>
        /// Same rule as GetArtBookEnterNeedAd: only 1 maps to true.
        /// </summary>
        public static bool GetLoginBonusIsLoop(int inID)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetLoginBonusIsLoopByID",inID)[0]) == 1;
        }

        public static int[] GetAllCanGetBookIDs()
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetCanGetBookID")[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        public static int[] GetLoginBonusBookID()
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetLoginBonusBook")[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        public static bool IsJigsawID(int inID)
        {
            return Convert.ToBoolean(Util.CallMethod("DataManager", "IsJigsawID", inID)[0]);
        }

        public static bool IsGroupID(int inID)
        {
            return Convert.ToBoolean(Util.CallMethod("DataManager", "IsGroupID", inID)[0]);
        }

        public static int GetGroupLevelByArtBookID(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetGroupLevelByArtBookID", id)[0]);
        }

        /// <summary>
        /// Passes foodId then count and returns the extra level as int, with nil giving 0.
        /// </summary>
        public static int GetAdditionalCatLevel(int foodId,int count)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetAdditionalCatLevel", foodId, count)[0]);
        }

        /// <summary>
        /// Sends the group ID to "GetFurnitureListByGroupID" and returns the furniture IDs in table
        /// order.
        /// </summary>
        public static int [] GetAllFurnitureIDByGroupID(int id)
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetFurnitureListByGroupID",id)[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        public static string GetFurnitureMeshPathByID(int id)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetFurnitureMeshPathByID", id)[0]);
        }

        public static string GetFurnitureIconPathByID(int id)
        {
            return Convert.ToString(Util.CallMethod("DataManager", "GetFurnitureIconPathByID", id)[0]);
        }

        public static int GetFurnitureUnLockCondition(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetFurnitureUnLockConditionByID", id)[0]);
        }

        public static int GetFurnitureUnLockNeedCountByID(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetFurnitureUnLockNeedCountByID", id)[0]);
        }

        /// <summary>
        /// The bell IDs and the time costs fetched by GetAllCatBelltimeConsumes are separate
        /// tables. Any pairing between them is up to the caller and the Lua data.
        /// </summary>
        public static int[] GetAllCatBellIds()
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetAllCatBellIds")[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        public static int[] GetAllCatBelltimeConsumes()
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetAllCatBelltimeConsumes")[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        /// <summary>
        /// Returns every star bonus ID the Lua side lists for the given heart count. The array is
        /// empty when the table is empty.
        /// </summary>
        public static int[] GetStarBonusIDByHeartCount(int heartCount)
        {
            LuaTable luaTable = Util.CallMethod("DataManager", "GetStarBonusIDByHeartCount", heartCount)[0] as LuaTable;
            object[] results = luaTable.ToArray();
            int[] IDs = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                IDs[i] = Convert.ToInt32(results[i]);
            }
            return IDs;
        }

        public static int GetUnlockHeartCount(int gid)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetUnlockHeartCount", gid)[0]);
        }

        /// <summary>
        /// Fire-and-forget: whatever the call returns is discarded.
        /// </summary>
        public static void AddToPlayerByInIDAndCount(int id,int count)
        {
            Util.CallMethod("DataManager", "AddToPlayerByInIDAndCount", id, count);
        }

        public static int GetNextActivityLoginDay(int day)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetNextActivityLoginDay", day)[0]);
        }

        /// <summary>
        /// Only a null result array maps to 0 here. A non-null array is indexed at 0 directly,
        /// where a nil value also converts to 0.
        /// </summary>
        public static int GetTimeUnlockIdByLoginDay(int day)
        {
            object[] res = Util.CallMethod("DataManager", "GetTimeUnlockIdByLoginDay", day);
            if(res == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(res[0]);
            }
        }

        /// <summary>
        /// The art book tuning values here and below each pass the art book id and convert the
        /// first result to int, with nil giving 0.
        /// </summary>
        public static int GetArtBookStartRandomDegreeTriggerPercent(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookStartRandomDegreeTriggerPercent", id)[0]);
        }

        public static int GetArtBookStartMinDegree(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookStartMinDegree", id)[0]);
        }

        public static int GetArtBookStartMaxDegree(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookStartMaxDegree", id)[0]);
        }

        public static int GetArtBookAddedAround(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookAddedAround", id)[0]);
        }

        public static int GetArtBookMinDontAddTime(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookMinDontAddTime", id)[0]);
        }

        public static int GetArtBookMaxDontAddTime(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookMaxDontAddTime", id)[0]);
        }

        /// <summary>
        /// Converts the next sort index returned for the given index. The Lua side decides what
        /// comes after the last one, while GetMaxSortIndex reports the upper bound.
        /// </summary>
        public static int GetNextSortIndex(int index)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetNextSortIndex", index)[0]);
        }

        public static int GetMaxSortIndex()
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetMaxSortIndex")[0]);
        }
        /// <summary>
        /// Returns the raw int flag, not a bool, so callers compare it themselves.
        /// </summary>
        public static int GetArtBookIsNeedHint(int id)
        {
            return Convert.ToInt32(Util.CallMethod("DataManager", "GetArtBookIsNeedHint",id)[0]);
        }
    }
}
