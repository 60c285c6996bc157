/*
 * Holds one player's saved state as a protobuf message and adds game helpers over its fields. The
 * helper methods in the upper half read and change repeated fields such as jigsaws, pieces,
 * groups, ad and purchase counters, furniture and diamond groups, and scalar counters. They use
 * linear scans keyed by ID, and most of them add an entry on first use. InitData seeds two
 * counters from cat config and then runs AfterConstruction on every owned jigsaw; OverrideByTarget
 * folds a second UserData into this one and reports each changed or added jigsaw to ClientApp. The
 * members in the lower half copy, compare, hash, write, size and parse the same fields by protobuf
 * wire rules, so WriteTo, CalculateSize and both MergeFrom overloads must list the same fields
 * with matching tags.
 */
using LuaFramework;
using RenteVik;
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using UnityEngine;
/// <summary>
/// Implements IMessage so the protobuf runtime can parse and write it, IEquatable for
/// field-by-field comparison, and IDeepCloneable through the copy constructor.
/// </summary>
public sealed class UserData : IMessage<UserData>, IEquatable<UserData>, IDeepCloneable<UserData> {

    /// <summary>
    /// Assigns the config values to CatAttendance and SpiritCount rather than adding them, so
    /// calling this on a record that already has progress resets those two counters. It then calls
    /// AfterConstruction, so owned jigsaws are prepared in the same step.
    /// </summary>
    public void InitData()
    {        
        CatAttendance = DataManager.GetCatConfig<uint>("initValue");
        SpiritCount = DataManager.GetCatConfig<uint>("playerInitSprite");
        this.AfterConstruction();
    }

    /// <summary>
    /// Calls AfterConstruction on each JigsawData in OwnedJigsaw in list order, and does nothing
    /// for an empty list. Neither MergeFrom overload nor AddJigsawData calls this, so jigsaws that
    /// arrive by those paths have not had AfterConstruction run until this method is called.
    /// </summary>
    public void AfterConstruction() {
        foreach (var item in this.OwnedJigsaw) {
            item.AfterConstruction();
        }
    }

    /// <summary>
    /// User data.服务器的data的必须吧自己的data覆盖掉
    /// </summary>
    /// <param name="target">Target.</param>
    public void OverrideByTarget(UserData target) {      

        // Fetched once, so every jigsaw that changes in the loop is reported to the same ClientApp
        // instance.
        var app = ClientApp.Instance;
        // Walks only the incoming list. Jigsaws that exist locally but are absent from target are
        // left untouched, so this merges into OwnedJigsaw rather than replacing it.
        foreach (JigsawData targetData in target.OwnedJigsaw) {
            var tempData = GetJigsawDataByID(targetData.IJigsawID);
            if (tempData !=null){
                // The local JigsawData decides whether anything changed. Only a true result passes
                // the incoming ID, assembled list and done flag on to ClientApp, so unchanged
                // jigsaws cause no call.
                var result = tempData.OverrideByTarget(targetData);
                if (result){
                    app.AddToPlayerOwnedJigsaw(targetData.IJigsawID, targetData.AssembledIDList, targetData.HasDoneOnce);
                }
            }else{
                // A jigsaw unknown locally is appended, built from the target's
                // GetTargetMeshIDAssembledList rather than its AssembledIDList. ClientApp still
                // receives AssembledIDList, and the new entry does not get AfterConstruction here.
                AddJigsawData(targetData.IJigsawID, targetData.GetTargetMeshIDAssembledList());
                app.AddToPlayerOwnedJigsaw(targetData.IJigsawID, targetData.AssembledIDList, targetData.HasDoneOnce);
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first JigsawData whose IJigsawID matches, or null when none
    /// does, so callers must check for null. If duplicate IDs ever exist, the later entries are
    /// unreachable through this method.
    /// </summary>
    public JigsawData GetJigsawDataByID(int inID) {
        foreach (var item in OwnedJigsaw) {
            if (item.IJigsawID == inID) {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan as GetJigsawDataByID but only reports presence. UpdateUserOwnedJigsaw calls it and
    /// then scans the list again inside UpdateJigsawData.
    /// </summary>
    public bool HasJigsawByID(int inID) {
        foreach (var item in OwnedJigsaw) {
            if (item.IJigsawID == inID) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Appends without checking for an existing ID. UpdateUserOwnedJigsaw and OverrideByTarget call
    /// it only after a lookup has failed, which keeps IDs unique when jigsaws are added through
    /// them.
    /// </summary>
    JigsawData AddJigsawData(int inID, List<int> assembledIDList) {
        JigsawData tempData = new JigsawData(inID, assembledIDList);
        OwnedJigsaw.Add(tempData);
        return tempData;
    }

    /// <summary>
    /// Delegates to the first matching JigsawData and returns its result. It returns false both
    /// when that entry reports no change and when no entry has the ID, so the caller cannot tell
    /// the two cases apart.
    /// </summary>
    bool UpdateJigsawData(int inID, List<int> assembledIDList) {
        foreach (var item in OwnedJigsaw) {
            if (item.IJigsawID == inID) {
                return item.UpdateJigsawData(assembledIDList);
            }
        }
        return false;
    }

    /// <summary>
    /// Inserts or updates by jigsaw ID. An existing entry returns whatever its own UpdateJigsawData
    /// reports, while a missing one is added and always yields true. Example: with ID 5 absent,
    /// UpdateUserOwnedJigsaw(5, list) appends JigsawData(5, list) and returns true.
    /// </summary>
    public bool UpdateUserOwnedJigsaw(int inID, List<int> assembledIDList) {
        if (HasJigsawByID(inID)) {
            return UpdateJigsawData(inID, assembledIDList);
        } else {
            AddJigsawData(inID, assembledIDList);
            return true;
        }
    }

    /// <summary>
    /// Calls Clear on the matching jigsaw and keeps the entry in OwnedJigsaw. Returns false only
    /// when no jigsaw has the ID.
    /// </summary>
    public bool CleanAssembledIDListByID(int inID) {
        JigsawData tempData = GetJigsawDataByID(inID);
        if (tempData != null) {
            tempData.Clear();
            return true;
        }
        return false;
    }

    /// <summary>
    /// inCount is cast to uint before the addition, so a negative value becomes a large unsigned
    /// number. In an unchecked context the sum wraps and acts as subtraction: 10 + (uint)(-3)
    /// leaves 7. Going below zero wraps to a value near uint.MaxValue.
    /// </summary>
    public void AddHeartCount(int inCount) {
        this.HeartCount += (uint)inCount;
    }

    /// <summary>
    /// Replaces the count instead of adding to it. A negative inCount is stored as its unsigned bit
    /// pattern, so -1 becomes 4294967295.
    /// </summary>
    public void ResetHeartCount(int inCount) {
        this.HeartCount = (uint)inCount;
    }

    /// <summary>
    /// Casts back to int, so in an unchecked context a stored value above int.MaxValue comes out
    /// negative.
    /// </summary>
    public int GetHeartCount() {
        return (int)this.HeartCount;
    }

    /// <summary>
    /// The same unsigned cast and wrap rules as AddHeartCount apply to the spirit counter.
    /// </summary>
    public void AddSpiritCount(int inCount) {
        this.SpiritCount += (uint)inCount;
    }

    public int GetSpiritCount() {
        return (int)this.SpiritCount;
    }

    /// <summary>
    /// Reads the config value on every call instead of the stored counter. It therefore reports the
    /// starting amount InitData assigns, not what the player holds now.
    /// </summary>
    public int GetInitSpriteCount()
    {
        return (int)DataManager.GetCatConfig<uint>("playerInitSprite");
    }

    /// <summary>
    /// Marks only the first jigsaw with the ID, and silently ignores an unknown ID.
    /// </summary>
    public void SetJigsawHasDone(int inID) {
        foreach (var item in OwnedJigsaw) {
            if (item.IJigsawID == inID) {
                item.HasDoneOnce = true;
                break;
            }
        }
    }

    /// <summary>
    /// Counts the entries whose HasDoneOnce is set across all of OwnedJigsaw, and returns 0 for an
    /// empty list.
    /// </summary>
    public int GetHasDoneJigsaw() {
        int count = 0;
        foreach (var item in OwnedJigsaw) {
            if (item.HasDoneOnce) {
                count += 1;
            }
        }
        return count;
    }

    /// <summary>
    /// Works like SetJigsawHasDone but sets HasDoneAwardOnce, a separate flag, so finishing a
    /// jigsaw and recording its award are tracked independently.
    /// </summary>
    public void SetJigsawHasDoneAward(int inID) {
        foreach (var item in OwnedJigsaw) {
            if (item.IJigsawID == inID) {
                item.HasDoneAwardOnce = true;
                break;
            }
        }
    }
   

    /// <summary>
    /// This is the number of entries, not the number of finished jigsaws; GetHasDoneJigsaw gives
    /// the latter.
    /// </summary>
    public int GetOwnedJigsawCount() {
        return OwnedJigsaw.Count;
    }

    /// <summary>
    /// IndexOf is a linear search over the repeated int field, and -1 means the group is absent.
    /// </summary>
    public bool HasOwnedGroup(int inGroupID) {
        if (OwnedJigsawGroup.IndexOf(inGroupID) == -1) {
            return false;
        } else {
            return true;
        }
    }

    /// <summary>
    /// Only the exact value 1 counts as finished; 0 and every other value read as not finished.
    /// </summary>
    public bool HasFinishTutorial()
    {
        return IsFinishTutorial == 1;
    }

    public void SetFinishTutorial()
    {
        IsFinishTutorial = 1;
    }

    /// <summary>
    /// The cat tutorial field is a state code, not a flag. Value 1 passes this check and the feed
    /// check. Value 2 passes the first-step check and the feed check. Every other value passes none
    /// of the three. Once the value becomes 1, HasFinishCatFirstTutorial returns false.
    /// </summary>
    public bool HasFinishAllCatTutorial() {
        return IsFinishCatTutorial == 1;
    }

    /// <summary>
    /// True for 2 or for 1, following the states described at HasFinishAllCatTutorial.
    /// </summary>
    public bool HasFinishFeedCatTutorial() {
        return IsFinishCatTutorial == 2 || IsFinishCatTutorial == 1;
    }

    /// <summary>
    /// True only for 2, and false again once the state moves on to 1.
    /// </summary>
    public bool HasFinishCatFirstTutorial() {
        return IsFinishCatTutorial == 2;
    }

    /// <summary>
    /// Stores the int as uint with no range check. A negative value becomes a large number that
    /// matches none of the three tutorial checks.
    /// </summary>
    public void SetFinishCatTutorial(int value) {
        IsFinishCatTutorial = (uint)value;
    }

    /// <summary>
    /// Keeps OwnedJigsawGroup free of duplicates for IDs added through here. A direct Add on the
    /// repeated field or a MergeFrom can still add repeats.
    /// </summary>
    public void AddOwnedGroup(int inGroupID) {
        if (!HasOwnedGroup(inGroupID)) {
            OwnedJigsawGroup.Add(inGroupID);
        }
    }

    /// <summary>
    /// An entry whose ICount is 0 or negative reads as not owned, the same as a missing entry.
    /// </summary>
    public bool HasArtBookPiece(int inArtBookID) {
        return GetOwnedArtBookPieceCount(inArtBookID) > 0;
    }

    public int GetDiamondCount() {
        return (int)DiamondCount;
    }

    /// <summary>
    /// Unsigned addition; in an unchecked context a sum past uint.MaxValue wraps around to a small
    /// number.
    /// </summary>
    public void AddDiamondCount(uint addCount) {
        DiamondCount += addCount;
    }

    /// <summary>
    /// Spends only when the balance covers the whole amount. Otherwise the balance is left as it is
    /// and nothing signals the failure, so a caller that needs to know must compare with
    /// GetDiamondCount first. Example: with a balance of 5, consuming 8 leaves 5 and consuming 5
    /// leaves 0.
    /// </summary>
    public void ConsumeDiamond(uint consumeCount) {
        if (DiamondCount >= consumeCount) {
            DiamondCount -= consumeCount;
        }
    }

    /// <summary>
    /// The art book ID is matched against PieceInfo.IJigsawID. An existing entry has addCount added
    /// to ICount, and a new entry starts at addCount. Either way BPreview ends up false. Example:
    /// an entry with ICount 2 and addCount 3 ends at 5.
    /// </summary>
    public void AddOwnedArtBookPiece(int inArtBookID, int addCount) {
        bool findIt = false;
        // The break stops at the first match, so at most one entry is changed per call.
        foreach (var item in OwnedJigsawPieces) {
            if (item.IJigsawID == inArtBookID) {
                findIt = true;
                item.ICount = item.ICount + addCount;
                item.BPreview = false;
                break;
            }
        }

        if (!findIt) {
            PieceInfo pieceInfo = new PieceInfo();
            pieceInfo.IJigsawID = inArtBookID;
            pieceInfo.ICount = addCount;
            pieceInfo.BPreview = false;
            OwnedJigsawPieces.Add(pieceInfo);
        }
    }

    /// <summary>
    /// Returns 0 when there is no entry, and HasArtBookPiece relies on that.
    /// </summary>
    public int GetOwnedArtBookPieceCount(int inArtBookID) {
        foreach (var item in OwnedJigsawPieces) {
            if (item.IJigsawID == inArtBookID) {
                return item.ICount;
            }
        }
        return 0;
    }

    /// <summary>
    /// Removes the whole first matching entry regardless of its ICount instead of decrementing it.
    /// After that, GetOwnedArtBookPieceCount returns 0 and GetOwnedArtBookPiecePreview returns true
    /// for the ID. Unknown IDs are ignored.
    /// </summary>
    public void ConsumeOwnedArtBookPiece(int artBookID) {
        for (int i = 0; i < OwnedJigsawPieces.Count; i++) {
            if (OwnedJigsawPieces[i].IJigsawID == artBookID) {
                OwnedJigsawPieces.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// A missing entry reports true, so an ID with no pieces reads the same as one whose preview
    /// flag is set.
    /// </summary>
    public bool GetOwnedArtBookPiecePreview(int inArtBookID) {
        foreach (var item in OwnedJigsawPieces) {
            if (item.IJigsawID == inArtBookID) {
                return item.BPreview;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true only when the flag actually changed. It returns false when the entry already
    /// held bPreview or when no entry exists, and a missing entry is not created.
    /// </summary>
    public bool SetOwnedArtBookPiecePreview(int inArtBookID, bool bPreview) {
        foreach (var item in OwnedJigsawPieces) {
            if (item.IJigsawID == inArtBookID) {
                if (item.BPreview == bPreview) {
                    return false;
                } else {
                    item.BPreview = bPreview;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Keeps a counter per ID as an IntPair of Key and Value. The first call for an ID adds a pair
    /// with Value 1, and later calls increment that pair. Example: three calls with id 4 leave a
    /// single pair {4, 3}.
    /// </summary>
    public void AddWatchAdsCount(int id) {
        bool findIt = false;
        foreach (var item in WatchAdsInfo) {
            if (item.Key == id) {
                findIt = true;
                item.Value++;
                break;
            }
        }

        if (!findIt) {
            IntPair pieceInfo = new IntPair();
            pieceInfo.Key = id;
            pieceInfo.Value = 1;
            WatchAdsInfo.Add(pieceInfo);
        }
    }

    public void ConsumeWatchAdsCount(int id) {
       
    }

    /// <summary>
    /// Returns the Value of the first pair with a matching Key, or 0 when the ID has never been
    /// counted.
    /// </summary>
    public int GetWatchAdsCount(int id) {
        for (int i = 0; i < WatchAdsInfo.Count; i++) {
            if (WatchAdsInfo[i].Key == id) {
                return WatchAdsInfo[i].Value;
            }
        }
        return 0;
    }

    /// <summary>
    /// Uses the same scheme as AddWatchAdsCount, where the first call creates a pair and later
    /// calls increment it, but keeps the counts in PurchaseSpriteInfo.
    /// </summary>
    public void AddPurchaseSpriteCount(int id) {
        bool findIt = false;
        foreach (var item in PurchaseSpriteInfo) {
            if (item.Key == id) {
                findIt = true;
                item.Value++;
                break;
            }
        }

        if (!findIt) {
            IntPair pieceInfo = new IntPair();
            pieceInfo.Key = id;
            pieceInfo.Value = 1;
            PurchaseSpriteInfo.Add(pieceInfo);
        }
    }

    /// <summary>
    /// Drops the counters for every ID at once; there is no reset for a single ID.
    /// </summary>
    public void ResetPurchaseSpriteCount() {
        PurchaseSpriteInfo.Clear();
    }

    /// <summary>
    /// Returns 0 for an ID with no pair, which includes every ID right after
    /// ResetPurchaseSpriteCount.
    /// </summary>
    public int GetPurchaseSpriteCount(int id) {
        for (int i = 0; i < PurchaseSpriteInfo.Count; i++) {
            if (PurchaseSpriteInfo[i].Key == id) {
                return PurchaseSpriteInfo[i].Value;
            }
        }
        return 0;
    }

    /// <summary>
    /// Casts the stored uint to int, so in an unchecked context a value above int.MaxValue comes
    /// out negative.
    /// </summary>
    public int GetNextClaimIndex() {
        return (int)LbNextClaimIndex;
    }

    public int GetLastClaimIndex() {
        return (int)LbLastClaimIndex;
    }

    /// <summary>
    /// Advances the claim index by one and records the old value as the last claimed index. When
    /// the new index goes past the number of configured bonus IDs, it restarts at the first ID in
    /// config order whose loop flag is set. Example: IDs 1 to 7 with 4 as the first looping one,
    /// and a next index of 7. The last index becomes 7 and the next becomes 8. Since 8 &gt; 7, the
    /// next index resets to 4. If no ID loops, the next index stays past the end.
    /// </summary>
    public void UpdateLoginBonusIndexData() {
        int[] totalBonusIndex = DataManager.GetAllLoginBonusID();
        // Must come before the increment, because it copies the index being claimed now.
        LbLastClaimIndex = LbNextClaimIndex;
        LbNextClaimIndex = LbNextClaimIndex + 1;
        // The bound is the count of configured IDs, while the reset value is an ID read from the
        // array. The index is therefore treated as lining up with those IDs.
        if (LbNextClaimIndex > totalBonusIndex.Length) {
            for (int i = 0; i < totalBonusIndex.Length; i++) {
                var isLoop = DataManager.GetLoginBonusIsLoop(totalBonusIndex[i]);
                if (isLoop) {
                    LbNextClaimIndex = (uint)totalBonusIndex[i];
                    Debug.Log("reset id " + LbNextClaimIndex);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Stores GameUtil's next-day UTC time cast to ulong, and GetNextClaimTime reads it back.
    /// </summary>
    public void UpdateNextClaimTime() {
        LbNextClaimTime = (ulong)GameUtil.GetNextDayUtcTime();
    }

    /// <summary>
    /// Converts the stored ulong to double for callers; the value stays exact up to 2^53.
    /// </summary>
    public double GetNextClaimTime() {
        return LbNextClaimTime;
    }

    /// <summary>
    /// Uses the same next-day time source as UpdateNextClaimTime but writes the separate VIP box
    /// timer, so the two deadlines are tracked independently.
    /// </summary>
    public void UpdateNextVIPChestClaimTime() {
        VipBoxNextClaimTime = (ulong)GameUtil.GetNextDayUtcTime();
    }

    public double GetNextVIPChestClaimTime() {
        return VipBoxNextClaimTime;
    }

    /// <summary>
    /// Linear Contains over the repeated int list.
    /// </summary>
    public bool HasFurniture(int furnitureid) {
        if (this.OwnedFurnitureList.Contains(furnitureid)) {
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Adds the ID only if it is absent, so each furniture ID added through this method appears at
    /// most once.
    /// </summary>
    public void AddFurniture(int furnitureid) {
        if (!this.OwnedFurnitureList.Contains(furnitureid)) {
            this.OwnedFurnitureList.Add(furnitureid);
        }
    }

    /// <summary>
    /// Checks whether a FurnitureInfo exists for this slot index without creating one;
    /// GetFurnitureInfoByIndex would create it.
    /// </summary>
    public bool HasOwnedThisFurnitureInfoByIndex(int index) {
        foreach (var info in this.FurnitureInfoList) {
            if (info.FurnitureIndex == index) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Gets or creates the slot entry. It returns the first FurnitureInfo whose FurnitureIndex
    /// matches; otherwise it appends a new one for that index with its other fields at their
    /// defaults. A read through this method can therefore grow FurnitureInfoList. It is private,
    /// and UpdateFurnitureInfo is its only caller here.
    /// </summary>
    private FurnitureInfo GetFurnitureInfoByIndex(int index) {
        foreach (var info in this.FurnitureInfoList) {
            // The uint FurnitureIndex and the int index are both widened to long for this
            // comparison. A negative index therefore never matches, and each such call appends
            // another entry with the wrapped index.
            if (info.FurnitureIndex == index) {
                return info;
            }
        }

        FurnitureInfo _info = new FurnitureInfo();
        _info.FurnitureIndex = (uint)index;
        this.FurnitureInfoList.Add(_info);
        return _info;
    }

    /// <summary>
    /// Inserts or updates the chosen furniture for a slot: the slot entry is created on first use
    /// and CurChosenFurnitureID is then overwritten. The ID is not checked against
    /// OwnedFurnitureList.
    /// </summary>
    public void UpdateFurnitureInfo(int index, int furnitureID) {
        FurnitureInfo info = this.GetFurnitureInfoByIndex(index);
        info.CurChosenFurnitureID = (uint)furnitureID;
    }

    /// <summary>
    /// Returns -1 for a slot with no entry, and does not create one. An entry whose chosen ID was
    /// never set returns 0.
    /// </summary>
    public int GetCurFurnitureIDByIndex(int index) {
        foreach (var info in this.FurnitureInfoList) {
            if (info.FurnitureIndex == index) {
                return (int)info.CurChosenFurnitureID;
            }
        }
        return -1;
    }

    public int GetCurStarChestBoxID() {
        return (int)CurStarChestBoxID;
    }

    /// <summary>
    /// Stores the int as uint. GetCurStarChestBoxID casts it back, so in an unchecked context -1
    /// round-trips to -1.
    /// </summary>
    public void SetCurStarChestBoxID(int id) {
        CurStarChestBoxID = (uint)id;
    }

    public void SetUsedFirstCharge(bool bUsed) {
        this.BUsedFirstCharge = bUsed;
    }

    public bool GetUsedFirstCharge() {
        return this.BUsedFirstCharge;
    }

    /// <summary>
    /// The guard makes PopedJigsawGroup hold each group ID once when it is filled through here.
    /// </summary>
    public void AddPopedGroup(int groupID) {
        if (!HasPopedGroup(groupID)) {
            this.PopedJigsawGroup.Add(groupID);
        }
    }

    public bool HasPopedGroup(int groupID) {
        if (PopedJigsawGroup.IndexOf(groupID) == -1) {
            return false;
        } else {
            return true;
        }
    }

    /// <summary>
    /// Remove takes out only the first occurrence, and the HasPopedGroup check makes the call a
    /// no-op for absent IDs.
    /// </summary>
    public void RemovePopedGroup(int groupID) {
        if (HasPopedGroup(groupID)) {
            this.PopedJigsawGroup.Remove(groupID);
        }
    }

    /// <summary>
    /// ToList copies the IDs into a new List, so callers can change the result without touching
    /// PopedJigsawGroup.
    /// </summary>
    public List<int> GetPopedGroup() {
        return this.PopedJigsawGroup.ToList<int>();
    }

    /// <summary>
    /// Copies every owned jigsaw group ID, and then every owned diamond group ID, into
    /// PopedJigsawGroup, skipping IDs already there. AddToPreview on the red point system is called
    /// for every ID, including those already popped, so that system receives the full set on each
    /// call.
    /// </summary>
    public void UpdatePopedGroup() {
        foreach (var item in this.OwnedJigsawGroup) {
            this.AddPopedGroup(item);
            AGF.Singleton<FW_RedPointSystem>.Instance.AddToPreview(item);
        }

        foreach (var item in this.OwnedDiamonGroup) {
            this.AddPopedGroup(item.IDiamonGroupID);
            AGF.Singleton<FW_RedPointSystem>.Instance.AddToPreview(item.IDiamonGroupID);
        }
    }

    /// <summary>
    /// Adds a new DiamonGroup with BHasDoneOnce false and IGetDiamonCount left at its default, then
    /// returns true. When the ID is already present it changes nothing and returns false.
    /// </summary>
    public bool AddOwnedDiamonGroup(int diamonGroupID) {
        if (!this.HasOwnedDiamonGroup(diamonGroupID)) {
            var group = new global::DiamonGroup();
            group.IDiamonGroupID = diamonGroupID;
            group.BHasDoneOnce = false;
            this.OwnedDiamonGroup.Add(group);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike the jigsaw setters, this loop has no break, so every entry with the ID is updated. An
    /// unknown ID changes nothing and no entry is created.
    /// </summary>
    public void SetOwnedDiamonGroupDone(int diamonGroupID, bool bDoneOnce, int getDiamonCount) {
        foreach (var item in this.OwnedDiamonGroup) {
            if (item.IDiamonGroupID == diamonGroupID) {
                item.BHasDoneOnce = bDoneOnce;
                item.IGetDiamonCount = getDiamonCount;
            }
        }
    }

    public bool HasOwnedDiamonGroup(int diamonGroupID) {
        foreach (var item in this.OwnedDiamonGroup) {
            if (item.IDiamonGroupID == diamonGroupID) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the done flag of the first entry with the ID, so an absent group reads as not done.
    /// </summary>
    public bool HasTargetDiamonGroupDone(int diamonGroupID)
    {
        foreach (var item in this.OwnedDiamonGroup) {
            if (item.IDiamonGroupID == diamonGroupID) {
                return item.BHasDoneOnce;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the stored diamond amount of the first matching group, or 0 when the group is
    /// absent.
    /// </summary>
    public int GetTargetGroupDiamonCount(int diamonGroupID) {
        foreach (var item in this.OwnedDiamonGroup) {
            if (item.IDiamonGroupID == diamonGroupID) {
                return item.IGetDiamonCount;
            }
        }
        return 0;
    }

    /// <summary>
    /// A single static parser whose factory builds an empty UserData for each parse.
    /// </summary>
    private static readonly MessageParser<UserData> _parser = new MessageParser<UserData>(() => new UserData());
    /// <summary>
    /// Holds fields whose tags this class has no case for. They are written back, compared, hashed
    /// and merged along with the known fields, so they survive a read and write round trip. The set
    /// stays null until the first such field arrives.
    /// </summary>
    private UnknownFieldSet _unknownFields;

    [System.Diagnostics.DebuggerNonUserCode]
    public static MessageParser<UserData> Parser { get { return _parser; } }

    [System.Diagnostics.DebuggerNonUserCode]
    public static MessageDescriptor Descriptor {
        // Index 1 selects this message among the message types in UserDataReflection's file
        // descriptor, so it must match the order of messages in that descriptor.
        get { return UserDataReflection.Descriptor.MessageTypes[1]; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    MessageDescriptor IMessage.Descriptor {
        get { return Descriptor; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    public UserData() {
    }

    /// <summary>
    /// Makes a deep copy. Scalars and strings are assigned, repeated fields are cloned with
    /// RepeatedField.Clone, which also clones message elements, and the two single message fields
    /// are cloned only when non-null. Changes to the copy's lists therefore do not reach the
    /// original.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    public UserData(UserData other) : this() {
        name_ = other.name_;
        userId_ = other.userId_;
        ownedJigsaw_ = other.ownedJigsaw_.Clone();
        heartCount_ = other.heartCount_;
        collectionData_ = other.collectionData_.Clone();
        ownedJigsawGroup_ = other.ownedJigsawGroup_.Clone();
        ownedJigsawPieces_ = other.ownedJigsawPieces_.Clone();
        catAttendance_ = other.catAttendance_;
        currentCatFood_ = other.currentCatFood_;
        catGoHomeTime_ = other.catGoHomeTime_;
        piecesPools_ = other.piecesPools_.Clone();
        diamondCount_ = other.diamondCount_;
        spiritCount_ = other.spiritCount_;
        // The null check is needed because calling Clone on an absent message would throw.
        playerSpiritInfo_ = other.playerSpiritInfo_ != null ? other.playerSpiritInfo_.Clone() : null;
        watchAdsInfo_ = other.watchAdsInfo_.Clone();
        purchaseSpriteInfo_ = other.purchaseSpriteInfo_.Clone();
        dailyRefreshTime_ = other.dailyRefreshTime_;
        vip1ExpireTime_ = other.vip1ExpireTime_;
        vip2ExpireTime_ = other.vip2ExpireTime_;
        vip3ExpireTime_ = other.vip3ExpireTime_;
        firstBuyIds_ = other.firstBuyIds_.Clone();
        isAdmin_ = other.isAdmin_;
        isFinishTutorial_ = other.isFinishTutorial_;
        buyJigsawList_ = other.buyJigsawList_.Clone();
        isFinishCatTutorial_ = other.isFinishCatTutorial_;
        lastClaimCatTime_ = other.lastClaimCatTime_;
        lbNextClaimIndex_ = other.lbNextClaimIndex_;
        lbNextClaimTime_ = other.lbNextClaimTime_;
        token_ = other.token_;
        msgKey_ = other.msgKey_;
        lbLastClaimIndex_ = other.lbLastClaimIndex_;
        pCallCatBackInfo_ = other.pCallCatBackInfo_ != null ? other.pCallCatBackInfo_.Clone() : null;
        feedFoodCounts_ = other.feedFoodCounts_.Clone();
        ownedFurnitureList_ = other.ownedFurnitureList_.Clone();
        furnitureInfoList_ = other.furnitureInfoList_.Clone();
        curStarChestBoxID_ = other.curStarChestBoxID_;
        bUsedFirstCharge_ = other.bUsedFirstCharge_;
        vipBoxNextClaimTime_ = other.vipBoxNextClaimTime_;
        popedJigsawGroup_ = other.popedJigsawGroup_.Clone();
        currentLeaderboardStage_ = other.currentLeaderboardStage_;
        lbStartTime_ = other.lbStartTime_;
        lbEndTime_ = other.lbEndTime_;
        lbAIInfos_ = other.lbAIInfos_.Clone();
        lbClaimHeartCount_ = other.lbClaimHeartCount_;
        utcTimeOffset_ = other.utcTimeOffset_;
        initUtcTime_ = other.initUtcTime_;
        createTime_ = other.createTime_;
        loginDay_ = other.loginDay_;
        ownedDiamonGroup_ = other.ownedDiamonGroup_.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Defers to the copy constructor, so it follows the same deep-copy rules.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    public UserData Clone() {
        return new UserData(this);
    }

    /// <summary>
    /// For field number 1 the wire tag is (1 &lt;&lt; 3) | 2 = 10, marking a length-delimited
    /// string; WriteTo and the parser both use that tag.
    /// </summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    [System.Diagnostics.DebuggerNonUserCode]
    public string Name {
        get { return name_; }
        // CheckNotNull throws ArgumentNullException for null, so the string fields are never null;
        // the Length checks in WriteTo, CalculateSize and GetHashCode depend on this.
        set { name_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int UserIdFieldNumber = 2;
    private string userId_ = "";
    [System.Diagnostics.DebuggerNonUserCode]
    public string UserId {
        get { return userId_; }
        set { userId_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int OwnedJigsawFieldNumber = 3;
    /// <summary>
    /// Tag 26 is (3 &lt;&lt; 3) | 2, field 3 as length-delimited, and each JigsawData is written as
    /// its own tagged message.
    /// </summary>
    private static readonly FieldCodec<JigsawData> _repeated_ownedJigsaw_codec
        = FieldCodec.ForMessage(26, global::JigsawData.Parser);
    private readonly RepeatedField<JigsawData> ownedJigsaw_ = new RepeatedField<JigsawData>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<JigsawData> OwnedJigsaw {
        get { return ownedJigsaw_; }
    }

    public const int HeartCountFieldNumber = 4;
    private uint heartCount_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint HeartCount {
        get { return heartCount_; }
        set { heartCount_ = value; }
    }

    public const int CollectionDataFieldNumber = 5;
    private static readonly FieldCodec<global::CollectionData> _repeated_collectionData_codec
        = FieldCodec.ForMessage(42, global::CollectionData.Parser);
    private readonly RepeatedField<global::CollectionData> collectionData_ = new RepeatedField<global::CollectionData>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<global::CollectionData> CollectionData {
        get { return collectionData_; }
    }

    public const int OwnedJigsawGroupFieldNumber = 6;
    /// <summary>
    /// Tag 50 is (6 &lt;&lt; 3) | 2, the packed form of this int list. The parser also accepts 48,
    /// the unpacked varint tag.
    /// </summary>
    private static readonly FieldCodec<int> _repeated_ownedJigsawGroup_codec
        = FieldCodec.ForInt32(50);
    private readonly RepeatedField<int> ownedJigsawGroup_ = new RepeatedField<int>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<int> OwnedJigsawGroup {
        get { return ownedJigsawGroup_; }
    }

    public const int OwnedJigsawPiecesFieldNumber = 7;
    private static readonly FieldCodec<PieceInfo> _repeated_ownedJigsawPieces_codec
        = FieldCodec.ForMessage(58, global::PieceInfo.Parser);
    private readonly RepeatedField<PieceInfo> ownedJigsawPieces_ = new RepeatedField<PieceInfo>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<PieceInfo> OwnedJigsawPieces {
        get { return ownedJigsawPieces_; }
    }

    public const int CatAttendanceFieldNumber = 8;
    private uint catAttendance_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint CatAttendance {
        get { return catAttendance_; }
        set { catAttendance_ = value; }
    }

    public const int CurrentCatFoodFieldNumber = 9;
    private uint currentCatFood_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint CurrentCatFood {
        get { return currentCatFood_; }
        set { currentCatFood_ = value; }
    }

    public const int CatGoHomeTimeFieldNumber = 10;
    private uint catGoHomeTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint CatGoHomeTime {
        get { return catGoHomeTime_; }
        set { catGoHomeTime_ = value; }
    }

    public const int PiecesPoolsFieldNumber = 11;
    private static readonly FieldCodec<PoolInfo> _repeated_piecesPools_codec
        = FieldCodec.ForMessage(90, global::PoolInfo.Parser);
    private readonly RepeatedField<PoolInfo> piecesPools_ = new RepeatedField<PoolInfo>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<PoolInfo> PiecesPools {
        get { return piecesPools_; }
    }

    public const int DiamondCountFieldNumber = 12;
    private uint diamondCount_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint DiamondCount {
        get { return diamondCount_; }
        set { diamondCount_ = value; }
    }

    public const int SpiritCountFieldNumber = 13;
    private uint spiritCount_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint SpiritCount {
        get { return spiritCount_; }
        set { spiritCount_ = value; }
    }

    public const int PlayerSpiritInfoFieldNumber = 14;
    /// <summary>
    /// A single message field where null means absent. WriteTo, CalculateSize and GetHashCode skip
    /// it when null, and MergeFrom creates it on demand.
    /// </summary>
    private SpiritInfo playerSpiritInfo_;
    [System.Diagnostics.DebuggerNonUserCode]
    public SpiritInfo PlayerSpiritInfo {
        get { return playerSpiritInfo_; }
        set { playerSpiritInfo_ = value; }
    }

    public const int WatchAdsInfoFieldNumber = 15;
    /// <summary>
    /// Tag 122 is (15 &lt;&lt; 3) | 2, the last field number whose tag fits in one byte.
    /// </summary>
    private static readonly FieldCodec<IntPair> _repeated_watchAdsInfo_codec
        = FieldCodec.ForMessage(122, global::IntPair.Parser);
    private readonly RepeatedField<IntPair> watchAdsInfo_ = new RepeatedField<IntPair>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<IntPair> WatchAdsInfo {
        get { return watchAdsInfo_; }
    }

    public const int PurchaseSpriteInfoFieldNumber = 16;
    /// <summary>
    /// Tag 130 is (16 &lt;&lt; 3) | 2. On the wire it takes the two varint bytes 130, 1, and the
    /// codec accounts for both.
    /// </summary>
    private static readonly FieldCodec<IntPair> _repeated_purchaseSpriteInfo_codec
        = FieldCodec.ForMessage(130, global::IntPair.Parser);
    private readonly RepeatedField<IntPair> purchaseSpriteInfo_ = new RepeatedField<IntPair>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<IntPair> PurchaseSpriteInfo {
        get { return purchaseSpriteInfo_; }
    }

    public const int DailyRefreshTimeFieldNumber = 17;
    private uint dailyRefreshTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint DailyRefreshTime {
        get { return dailyRefreshTime_; }
        set { dailyRefreshTime_ = value; }
    }

    public const int Vip1ExpireTimeFieldNumber = 18;
    private uint vip1ExpireTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint Vip1ExpireTime {
        get { return vip1ExpireTime_; }
        set { vip1ExpireTime_ = value; }
    }

    public const int Vip2ExpireTimeFieldNumber = 19;
    private uint vip2ExpireTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint Vip2ExpireTime {
        get { return vip2ExpireTime_; }
        set { vip2ExpireTime_ = value; }
    }

    public const int Vip3ExpireTimeFieldNumber = 20;
    private uint vip3ExpireTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint Vip3ExpireTime {
        get { return vip3ExpireTime_; }
        set { vip3ExpireTime_ = value; }
    }

    public const int FirstBuyIdsFieldNumber = 21;
    /// <summary>
    /// Another int list whose packed tag is 170 = (21 &lt;&lt; 3) | 2 and whose unpacked tag 168 is
    /// also accepted when parsing.
    /// </summary>
    private static readonly FieldCodec<int> _repeated_firstBuyIds_codec
        = FieldCodec.ForInt32(170);
    private readonly RepeatedField<int> firstBuyIds_ = new RepeatedField<int>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<int> FirstBuyIds {
        get { return firstBuyIds_; }
    }

    public const int IsAdminFieldNumber = 22;
    private uint isAdmin_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint IsAdmin {
        get { return isAdmin_; }
        set { isAdmin_ = value; }
    }

    public const int IsFinishTutorialFieldNumber = 23;
    private uint isFinishTutorial_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint IsFinishTutorial {
        get { return isFinishTutorial_; }
        set { isFinishTutorial_ = value; }
    }

    public const int BuyJigsawListFieldNumber = 24;
    private static readonly FieldCodec<int> _repeated_buyJigsawList_codec
        = FieldCodec.ForInt32(194);
    private readonly RepeatedField<int> buyJigsawList_ = new RepeatedField<int>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<int> BuyJigsawList {
        get { return buyJigsawList_; }
    }

    public const int IsFinishCatTutorialFieldNumber = 25;
    private uint isFinishCatTutorial_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint IsFinishCatTutorial {
        get { return isFinishCatTutorial_; }
        set { isFinishCatTutorial_ = value; }
    }

    public const int LastClaimCatTimeFieldNumber = 26;
    private uint lastClaimCatTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint LastClaimCatTime {
        get { return lastClaimCatTime_; }
        set { lastClaimCatTime_ = value; }
    }

    public const int LbNextClaimIndexFieldNumber = 27;
    private uint lbNextClaimIndex_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint LbNextClaimIndex {
        get { return lbNextClaimIndex_; }
        set { lbNextClaimIndex_ = value; }
    }

    /// <summary>
    /// Written as an unsigned 64-bit varint under the two-byte tag 224, 1.
    /// </summary>
    public const int LbNextClaimTimeFieldNumber = 28;
    private ulong lbNextClaimTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public ulong LbNextClaimTime {
        get { return lbNextClaimTime_; }
        set { lbNextClaimTime_ = value; }
    }

    public const int TokenFieldNumber = 29;
    private string token_ = "";
    [System.Diagnostics.DebuggerNonUserCode]
    public string Token {
        get { return token_; }
        set { token_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int MsgKeyFieldNumber = 30;
    private long msgKey_;
    [System.Diagnostics.DebuggerNonUserCode]
    public long MsgKey {
        get { return msgKey_; }
        set { msgKey_ = value; }
    }

    public const int LbLastClaimIndexFieldNumber = 31;
    private uint lbLastClaimIndex_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint LbLastClaimIndex {
        get { return lbLastClaimIndex_; }
        set { lbLastClaimIndex_ = value; }
    }

    /// <summary>
    /// Field 32 pushes the tag to 258, the first tag in this message whose second byte is 2 rather
    /// than 1.
    /// </summary>
    public const int PCallCatBackInfoFieldNumber = 32;
    private CallCatBackInfo pCallCatBackInfo_;
    [System.Diagnostics.DebuggerNonUserCode]
    public CallCatBackInfo PCallCatBackInfo {
        get { return pCallCatBackInfo_; }
        set { pCallCatBackInfo_ = value; }
    }

    public const int FeedFoodCountsFieldNumber = 33;
    private static readonly FieldCodec<IntPair> _repeated_feedFoodCounts_codec
        = FieldCodec.ForMessage(266, global::IntPair.Parser);
    private readonly RepeatedField<IntPair> feedFoodCounts_ = new RepeatedField<IntPair>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<IntPair> FeedFoodCounts {
        get { return feedFoodCounts_; }
    }

    public const int OwnedFurnitureListFieldNumber = 34;
    private static readonly FieldCodec<int> _repeated_ownedFurnitureList_codec
        = FieldCodec.ForInt32(274);
    private readonly RepeatedField<int> ownedFurnitureList_ = new RepeatedField<int>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<int> OwnedFurnitureList {
        get { return ownedFurnitureList_; }
    }

    public const int FurnitureInfoListFieldNumber = 35;
    private static readonly FieldCodec<FurnitureInfo> _repeated_furnitureInfoList_codec
        = FieldCodec.ForMessage(282, global::FurnitureInfo.Parser);
    private readonly RepeatedField<FurnitureInfo> furnitureInfoList_ = new RepeatedField<FurnitureInfo>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<FurnitureInfo> FurnitureInfoList {
        get { return furnitureInfoList_; }
    }

    public const int CurStarChestBoxIDFieldNumber = 36;
    private uint curStarChestBoxID_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint CurStarChestBoxID {
        get { return curStarChestBoxID_; }
        set { curStarChestBoxID_ = value; }
    }

    public const int BUsedFirstChargeFieldNumber = 37;
    private bool bUsedFirstCharge_;
    [System.Diagnostics.DebuggerNonUserCode]
    public bool BUsedFirstCharge {
        get { return bUsedFirstCharge_; }
        set { bUsedFirstCharge_ = value; }
    }

    public const int VipBoxNextClaimTimeFieldNumber = 38;
    private ulong vipBoxNextClaimTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public ulong VipBoxNextClaimTime {
        get { return vipBoxNextClaimTime_; }
        set { vipBoxNextClaimTime_ = value; }
    }

    public const int PopedJigsawGroupFieldNumber = 39;
    private static readonly FieldCodec<int> _repeated_popedJigsawGroup_codec
        = FieldCodec.ForInt32(314);
    private readonly RepeatedField<int> popedJigsawGroup_ = new RepeatedField<int>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<int> PopedJigsawGroup {
        get { return popedJigsawGroup_; }
    }

    public const int CurrentLeaderboardStageFieldNumber = 40;
    private uint currentLeaderboardStage_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint CurrentLeaderboardStage {
        get { return currentLeaderboardStage_; }
        set { currentLeaderboardStage_ = value; }
    }

    public const int LbStartTimeFieldNumber = 41;
    private uint lbStartTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint LbStartTime {
        get { return lbStartTime_; }
        set { lbStartTime_ = value; }
    }

    public const int LbEndTimeFieldNumber = 42;
    private uint lbEndTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint LbEndTime {
        get { return lbEndTime_; }
        set { lbEndTime_ = value; }
    }

    public const int LbAIInfosFieldNumber = 43;
    private static readonly FieldCodec<AIData> _repeated_lbAIInfos_codec
        = FieldCodec.ForMessage(346, global::AIData.Parser);
    private readonly RepeatedField<AIData> lbAIInfos_ = new RepeatedField<AIData>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<AIData> LbAIInfos {
        get { return lbAIInfos_; }
    }

    public const int LbClaimHeartCountFieldNumber = 44;
    private uint lbClaimHeartCount_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint LbClaimHeartCount {
        get { return lbClaimHeartCount_; }
        set { lbClaimHeartCount_ = value; }
    }

    /// <summary>
    /// A signed int32 field. WriteInt32 writes a negative value as a ten-byte varint, unlike the
    /// uint fields.
    /// </summary>
    public const int UtcTimeOffsetFieldNumber = 45;
    private int utcTimeOffset_;
    [System.Diagnostics.DebuggerNonUserCode]
    public int UtcTimeOffset {
        get { return utcTimeOffset_; }
        set { utcTimeOffset_ = value; }
    }

    public const int InitUtcTimeFieldNumber = 46;
    private int initUtcTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public int InitUtcTime {
        get { return initUtcTime_; }
        set { initUtcTime_ = value; }
    }

    public const int CreateTimeFieldNumber = 47;
    private uint createTime_;
    [System.Diagnostics.DebuggerNonUserCode]
    public uint CreateTime {
        get { return createTime_; }
        set { createTime_ = value; }
    }

    public const int LoginDayFieldNumber = 48;
    private int loginDay_;
    [System.Diagnostics.DebuggerNonUserCode]
    public int LoginDay {
        get { return loginDay_; }
        set { loginDay_ = value; }
    }

    /// <summary>
    /// Tag 394 is (49 &lt;&lt; 3) | 2; 49 is the highest field number in this message.
    /// </summary>
    public const int OwnedDiamonGroupFieldNumber = 49;
    private static readonly FieldCodec<DiamonGroup> _repeated_ownedDiamonGroup_codec
        = FieldCodec.ForMessage(394, global::DiamonGroup.Parser);
    private readonly RepeatedField<DiamonGroup> ownedDiamonGroup_ = new RepeatedField<DiamonGroup>();
    [System.Diagnostics.DebuggerNonUserCode]
    public RepeatedField<DiamonGroup> OwnedDiamonGroup {
        get { return ownedDiamonGroup_; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
        // Uses an as cast, so any object that is not a UserData, including null, compares unequal.
        return Equals(other as UserData);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(UserData other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (Name != other.Name) return false;
        if (UserId != other.UserId) return false;
        if (!ownedJigsaw_.Equals(other.ownedJigsaw_)) return false;
        if (HeartCount != other.HeartCount) return false;
        if (!collectionData_.Equals(other.collectionData_)) return false;
        if (!ownedJigsawGroup_.Equals(other.ownedJigsawGroup_)) return false;
        if (!ownedJigsawPieces_.Equals(other.ownedJigsawPieces_)) return false;
        if (CatAttendance != other.CatAttendance) return false;
        if (CurrentCatFood != other.CurrentCatFood) return false;
        if (CatGoHomeTime != other.CatGoHomeTime) return false;
        if (!piecesPools_.Equals(other.piecesPools_)) return false;
        if (DiamondCount != other.DiamondCount) return false;
        if (SpiritCount != other.SpiritCount) return false;
        if (!object.Equals(PlayerSpiritInfo, other.PlayerSpiritInfo)) return false;
        if (!watchAdsInfo_.Equals(other.watchAdsInfo_)) return false;
        if (!purchaseSpriteInfo_.Equals(other.purchaseSpriteInfo_)) return false;
        if (DailyRefreshTime != other.DailyRefreshTime) return false;
        if (Vip1ExpireTime != other.Vip1ExpireTime) return false;
        if (Vip2ExpireTime != other.Vip2ExpireTime) return false;
        if (Vip3ExpireTime != other.Vip3ExpireTime) return false;
        if (!firstBuyIds_.Equals(other.firstBuyIds_)) return false;
        if (IsAdmin != other.IsAdmin) return false;
        if (IsFinishTutorial != other.IsFinishTutorial) return false;
        if (!buyJigsawList_.Equals(other.buyJigsawList_)) return false;
        if (IsFinishCatTutorial != other.IsFinishCatTutorial) return false;
        if (LastClaimCatTime != other.LastClaimCatTime) return false;
        if (LbNextClaimIndex != other.LbNextClaimIndex) return false;
        if (LbNextClaimTime != other.LbNextClaimTime) return false;
        if (Token != other.Token) return false;
        if (MsgKey != other.MsgKey) return false;
        if (LbLastClaimIndex != other.LbLastClaimIndex) return false;
        if (!object.Equals(PCallCatBackInfo, other.PCallCatBackInfo)) return false;
        if (!feedFoodCounts_.Equals(other.feedFoodCounts_)) return false;
        if (!ownedFurnitureList_.Equals(other.ownedFurnitureList_)) return false;
        if (!furnitureInfoList_.Equals(other.furnitureInfoList_)) return false;
        if (CurStarChestBoxID != other.CurStarChestBoxID) return false;
        if (BUsedFirstCharge != other.BUsedFirstCharge) return false;
        if (VipBoxNextClaimTime != other.VipBoxNextClaimTime) return false;
        if (!popedJigsawGroup_.Equals(other.popedJigsawGroup_)) return false;
        if (CurrentLeaderboardStage != other.CurrentLeaderboardStage) return false;
        if (LbStartTime != other.LbStartTime) return false;
        if (LbEndTime != other.LbEndTime) return false;
        if (!lbAIInfos_.Equals(other.lbAIInfos_)) return false;
        if (LbClaimHeartCount != other.LbClaimHeartCount) return false;
        if (UtcTimeOffset != other.UtcTimeOffset) return false;
        if (InitUtcTime != other.InitUtcTime) return false;
        if (CreateTime != other.CreateTime) return false;
        if (LoginDay != other.LoginDay) return false;
        if (!ownedDiamonGroup_.Equals(other.ownedDiamonGroup_)) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
        // Starts at 1 and XORs in each field's hash, skipping scalars at their default and null
        // messages. An unset field and one holding its default therefore hash alike, which agrees
        // with Equals. Repeated fields are always mixed in, and RepeatedField hashes by content,
        // so equal instances produce equal hashes.
        int hash = 1;
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (UserId.Length != 0) hash ^= UserId.GetHashCode();
        hash ^= ownedJigsaw_.GetHashCode();
        if (HeartCount != 0) hash ^= HeartCount.GetHashCode();
        hash ^= collectionData_.GetHashCode();
        hash ^= ownedJigsawGroup_.GetHashCode();
        hash ^= ownedJigsawPieces_.GetHashCode();
        if (CatAttendance != 0) hash ^= CatAttendance.GetHashCode();
        if (CurrentCatFood != 0) hash ^= CurrentCatFood.GetHashCode();
        if (CatGoHomeTime != 0) hash ^= CatGoHomeTime.GetHashCode();
        hash ^= piecesPools_.GetHashCode();
        if (DiamondCount != 0) hash ^= DiamondCount.GetHashCode();
        if (SpiritCount != 0) hash ^= SpiritCount.GetHashCode();
        if (playerSpiritInfo_ != null) hash ^= PlayerSpiritInfo.GetHashCode();
        hash ^= watchAdsInfo_.GetHashCode();
        hash ^= purchaseSpriteInfo_.GetHashCode();
        if (DailyRefreshTime != 0) hash ^= DailyRefreshTime.GetHashCode();
        if (Vip1ExpireTime != 0) hash ^= Vip1ExpireTime.GetHashCode();
        if (Vip2ExpireTime != 0) hash ^= Vip2ExpireTime.GetHashCode();
        if (Vip3ExpireTime != 0) hash ^= Vip3ExpireTime.GetHashCode();
        hash ^= firstBuyIds_.GetHashCode();
        if (IsAdmin != 0) hash ^= IsAdmin.GetHashCode();
        if (IsFinishTutorial != 0) hash ^= IsFinishTutorial.GetHashCode();
        hash ^= buyJigsawList_.GetHashCode();
        if (IsFinishCatTutorial != 0) hash ^= IsFinishCatTutorial.GetHashCode();
        if (LastClaimCatTime != 0) hash ^= LastClaimCatTime.GetHashCode();
        if (LbNextClaimIndex != 0) hash ^= LbNextClaimIndex.GetHashCode();
        if (LbNextClaimTime != 0UL) hash ^= LbNextClaimTime.GetHashCode();
        if (Token.Length != 0) hash ^= Token.GetHashCode();
        if (MsgKey != 0L) hash ^= MsgKey.GetHashCode();
        if (LbLastClaimIndex != 0) hash ^= LbLastClaimIndex.GetHashCode();
        if (pCallCatBackInfo_ != null) hash ^= PCallCatBackInfo.GetHashCode();
        hash ^= feedFoodCounts_.GetHashCode();
        hash ^= ownedFurnitureList_.GetHashCode();
        hash ^= furnitureInfoList_.GetHashCode();
        if (CurStarChestBoxID != 0) hash ^= CurStarChestBoxID.GetHashCode();
        if (BUsedFirstCharge != false) hash ^= BUsedFirstCharge.GetHashCode();
        if (VipBoxNextClaimTime != 0UL) hash ^= VipBoxNextClaimTime.GetHashCode();
        hash ^= popedJigsawGroup_.GetHashCode();
        if (CurrentLeaderboardStage != 0) hash ^= CurrentLeaderboardStage.GetHashCode();
        if (LbStartTime != 0) hash ^= LbStartTime.GetHashCode();
        if (LbEndTime != 0) hash ^= LbEndTime.GetHashCode();
        hash ^= lbAIInfos_.GetHashCode();
        if (LbClaimHeartCount != 0) hash ^= LbClaimHeartCount.GetHashCode();
        if (UtcTimeOffset != 0) hash ^= UtcTimeOffset.GetHashCode();
        if (InitUtcTime != 0) hash ^= InitUtcTime.GetHashCode();
        if (CreateTime != 0) hash ^= CreateTime.GetHashCode();
        if (LoginDay != 0) hash ^= LoginDay.GetHashCode();
        hash ^= ownedDiamonGroup_.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
        // JsonFormatter.ToDiagnosticString renders the message as JSON for logging and debugging.
        return JsonFormatter.ToDiagnosticString(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(CodedOutputStream output) {
        if (Name.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Name);
        }
        if (UserId.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(UserId);
        }
        // An empty repeated field writes nothing. Otherwise the codec writes a tag for each
        // element, or one tag and a length for a packed int list.
        ownedJigsaw_.WriteTo(output, _repeated_ownedJigsaw_codec);
        if (HeartCount != 0) {
            output.WriteRawTag(32);
            output.WriteUInt32(HeartCount);
        }
        collectionData_.WriteTo(output, _repeated_collectionData_codec);
        ownedJigsawGroup_.WriteTo(output, _repeated_ownedJigsawGroup_codec);
        ownedJigsawPieces_.WriteTo(output, _repeated_ownedJigsawPieces_codec);
        if (CatAttendance != 0) {
            output.WriteRawTag(64);
            output.WriteUInt32(CatAttendance);
        }
        if (CurrentCatFood != 0) {
            output.WriteRawTag(72);
            output.WriteUInt32(CurrentCatFood);
        }
        if (CatGoHomeTime != 0) {
            output.WriteRawTag(80);
            output.WriteUInt32(CatGoHomeTime);
        }
        piecesPools_.WriteTo(output, _repeated_piecesPools_codec);
        if (DiamondCount != 0) {
            output.WriteRawTag(96);
            output.WriteUInt32(DiamondCount);
        }
        if (SpiritCount != 0) {
            output.WriteRawTag(104);
            output.WriteUInt32(SpiritCount);
        }
        if (playerSpiritInfo_ != null) {
            output.WriteRawTag(114);
            output.WriteMessage(PlayerSpiritInfo);
        }
        watchAdsInfo_.WriteTo(output, _repeated_watchAdsInfo_codec);
        purchaseSpriteInfo_.WriteTo(output, _repeated_purchaseSpriteInfo_codec);
        if (DailyRefreshTime != 0) {
            // Field 17 gives tag 136. Its varint bytes are 136 & 0x7F = 8 with the continuation
            // bit set, which is 136, followed by 136 >> 7 = 1.
            output.WriteRawTag(136, 1);
            output.WriteUInt32(DailyRefreshTime);
        }
        if (Vip1ExpireTime != 0) {
            output.WriteRawTag(144, 1);
            output.WriteUInt32(Vip1ExpireTime);
        }
        if (Vip2ExpireTime != 0) {
            output.WriteRawTag(152, 1);
            output.WriteUInt32(Vip2ExpireTime);
        }
        if (Vip3ExpireTime != 0) {
            output.WriteRawTag(160, 1);
            output.WriteUInt32(Vip3ExpireTime);
        }
        firstBuyIds_.WriteTo(output, _repeated_firstBuyIds_codec);
        if (IsAdmin != 0) {
            output.WriteRawTag(176, 1);
            output.WriteUInt32(IsAdmin);
        }
        if (IsFinishTutorial != 0) {
            output.WriteRawTag(184, 1);
            output.WriteUInt32(IsFinishTutorial);
        }
        buyJigsawList_.WriteTo(output, _repeated_buyJigsawList_codec);
        if (IsFinishCatTutorial != 0) {
            output.WriteRawTag(200, 1);
            output.WriteUInt32(IsFinishCatTutorial);
        }
        if (LastClaimCatTime != 0) {
            output.WriteRawTag(208, 1);
            output.WriteUInt32(LastClaimCatTime);
        }
        if (LbNextClaimIndex != 0) {
            output.WriteRawTag(216, 1);
            output.WriteUInt32(LbNextClaimIndex);
        }
        if (LbNextClaimTime != 0UL) {
            output.WriteRawTag(224, 1);
            output.WriteUInt64(LbNextClaimTime);
        }
        if (Token.Length != 0) {
            output.WriteRawTag(234, 1);
            output.WriteString(Token);
        }
        if (MsgKey != 0L) {
            output.WriteRawTag(240, 1);
            output.WriteInt64(MsgKey);
        }
        if (LbLastClaimIndex != 0) {
            output.WriteRawTag(248, 1);
            output.WriteUInt32(LbLastClaimIndex);
        }
        if (pCallCatBackInfo_ != null) {
            // Field 32 as length-delimited gives tag 258. Its varint bytes are 258 & 0x7F = 2 with
            // the continuation bit, which is 130, followed by 258 >> 7 = 2.
            output.WriteRawTag(130, 2);
            output.WriteMessage(PCallCatBackInfo);
        }
        feedFoodCounts_.WriteTo(output, _repeated_feedFoodCounts_codec);
        ownedFurnitureList_.WriteTo(output, _repeated_ownedFurnitureList_codec);
        furnitureInfoList_.WriteTo(output, _repeated_furnitureInfoList_codec);
        if (CurStarChestBoxID != 0) {
            output.WriteRawTag(160, 2);
            output.WriteUInt32(CurStarChestBoxID);
        }
        if (BUsedFirstCharge != false) {
            output.WriteRawTag(168, 2);
            output.WriteBool(BUsedFirstCharge);
        }
        if (VipBoxNextClaimTime != 0UL) {
            output.WriteRawTag(176, 2);
            output.WriteUInt64(VipBoxNextClaimTime);
        }
        popedJigsawGroup_.WriteTo(output, _repeated_popedJigsawGroup_codec);
        if (CurrentLeaderboardStage != 0) {
            output.WriteRawTag(192, 2);
            output.WriteUInt32(CurrentLeaderboardStage);
        }
        if (LbStartTime != 0) {
            output.WriteRawTag(200, 2);
            output.WriteUInt32(LbStartTime);
        }
        if (LbEndTime != 0) {
            output.WriteRawTag(208, 2);
            output.WriteUInt32(LbEndTime);
        }
        lbAIInfos_.WriteTo(output, _repeated_lbAIInfos_codec);
        if (LbClaimHeartCount != 0) {
            output.WriteRawTag(224, 2);
            output.WriteUInt32(LbClaimHeartCount);
        }
        if (UtcTimeOffset != 0) {
            output.WriteRawTag(232, 2);
            output.WriteInt32(UtcTimeOffset);
        }
        if (InitUtcTime != 0) {
            output.WriteRawTag(240, 2);
            output.WriteInt32(InitUtcTime);
        }
        if (CreateTime != 0) {
            output.WriteRawTag(248, 2);
            output.WriteUInt32(CreateTime);
        }
        if (LoginDay != 0) {
            // Field 48 as a varint gives tag 384, encoded as 128 (low bits 0 with the continuation
            // bit) and then 3.
            output.WriteRawTag(128, 3);
            output.WriteInt32(LoginDay);
        }
        ownedDiamonGroup_.WriteTo(output, _repeated_ownedDiamonGroup_codec);
        // Unknown fields are written last, after every known field.
        if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
        // Mirrors WriteTo. Each present field costs its tag length, 1 byte for fields 1 to 15 and
        // 2 bytes for fields 16 to 49, plus its encoded payload. Example: HeartCount 300 costs 1 +
        // 2 = 3 bytes, because 300 needs nine bits and so a two-byte varint.
        int size = 0;
        if (Name.Length != 0) {
            // ComputeStringSize counts the length prefix plus the UTF-8 bytes of the string.
            size += 1 + CodedOutputStream.ComputeStringSize(Name);
        }
        if (UserId.Length != 0) {
            size += 1 + CodedOutputStream.ComputeStringSize(UserId);
        }
        size += ownedJigsaw_.CalculateSize(_repeated_ownedJigsaw_codec);
        if (HeartCount != 0) {
            size += 1 + CodedOutputStream.ComputeUInt32Size(HeartCount);
        }
        size += collectionData_.CalculateSize(_repeated_collectionData_codec);
        size += ownedJigsawGroup_.CalculateSize(_repeated_ownedJigsawGroup_codec);
        size += ownedJigsawPieces_.CalculateSize(_repeated_ownedJigsawPieces_codec);
        if (CatAttendance != 0) {
            size += 1 + CodedOutputStream.ComputeUInt32Size(CatAttendance);
        }
        if (CurrentCatFood != 0) {
            size += 1 + CodedOutputStream.ComputeUInt32Size(CurrentCatFood);
        }
        if (CatGoHomeTime != 0) {
            size += 1 + CodedOutputStream.ComputeUInt32Size(CatGoHomeTime);
        }
        size += piecesPools_.CalculateSize(_repeated_piecesPools_codec);
        if (DiamondCount != 0) {
            size += 1 + CodedOutputStream.ComputeUInt32Size(DiamondCount);
        }
        if (SpiritCount != 0) {
            size += 1 + CodedOutputStream.ComputeUInt32Size(SpiritCount);
        }
        if (playerSpiritInfo_ != null) {
            size += 1 + CodedOutputStream.ComputeMessageSize(PlayerSpiritInfo);
        }
        size += watchAdsInfo_.CalculateSize(_repeated_watchAdsInfo_codec);
        size += purchaseSpriteInfo_.CalculateSize(_repeated_purchaseSpriteInfo_codec);
        if (DailyRefreshTime != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(DailyRefreshTime);
        }
        if (Vip1ExpireTime != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(Vip1ExpireTime);
        }
        if (Vip2ExpireTime != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(Vip2ExpireTime);
        }
        if (Vip3ExpireTime != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(Vip3ExpireTime);
        }
        size += firstBuyIds_.CalculateSize(_repeated_firstBuyIds_codec);
        if (IsAdmin != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(IsAdmin);
        }
        if (IsFinishTutorial != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(IsFinishTutorial);
        }
        size += buyJigsawList_.CalculateSize(_repeated_buyJigsawList_codec);
        if (IsFinishCatTutorial != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(IsFinishCatTutorial);
        }
        if (LastClaimCatTime != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(LastClaimCatTime);
        }
        if (LbNextClaimIndex != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(LbNextClaimIndex);
        }
        if (LbNextClaimTime != 0UL) {
            size += 2 + CodedOutputStream.ComputeUInt64Size(LbNextClaimTime);
        }
        if (Token.Length != 0) {
            size += 2 + CodedOutputStream.ComputeStringSize(Token);
        }
        if (MsgKey != 0L) {
            size += 2 + CodedOutputStream.ComputeInt64Size(MsgKey);
        }
        if (LbLastClaimIndex != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(LbLastClaimIndex);
        }
        if (pCallCatBackInfo_ != null) {
            size += 2 + CodedOutputStream.ComputeMessageSize(PCallCatBackInfo);
        }
        size += feedFoodCounts_.CalculateSize(_repeated_feedFoodCounts_codec);
        size += ownedFurnitureList_.CalculateSize(_repeated_ownedFurnitureList_codec);
        size += furnitureInfoList_.CalculateSize(_repeated_furnitureInfoList_codec);
        if (CurStarChestBoxID != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(CurStarChestBoxID);
        }
        if (BUsedFirstCharge != false) {
            // A bool is always a one-byte varint, so its size is fixed at two tag bytes plus one.
            size += 2 + 1;
        }
        if (VipBoxNextClaimTime != 0UL) {
            size += 2 + CodedOutputStream.ComputeUInt64Size(VipBoxNextClaimTime);
        }
        size += popedJigsawGroup_.CalculateSize(_repeated_popedJigsawGroup_codec);
        if (CurrentLeaderboardStage != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(CurrentLeaderboardStage);
        }
        if (LbStartTime != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(LbStartTime);
        }
        if (LbEndTime != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(LbEndTime);
        }
        size += lbAIInfos_.CalculateSize(_repeated_lbAIInfos_codec);
        if (LbClaimHeartCount != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(LbClaimHeartCount);
        }
        if (UtcTimeOffset != 0) {
            size += 2 + CodedOutputStream.ComputeInt32Size(UtcTimeOffset);
        }
        if (InitUtcTime != 0) {
            size += 2 + CodedOutputStream.ComputeInt32Size(InitUtcTime);
        }
        if (CreateTime != 0) {
            size += 2 + CodedOutputStream.ComputeUInt32Size(CreateTime);
        }
        if (LoginDay != 0) {
            size += 2 + CodedOutputStream.ComputeInt32Size(LoginDay);
        }
        size += ownedDiamonGroup_.CalculateSize(_repeated_ownedDiamonGroup_codec);
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(UserData other) {
        if (other == null) {
            return;
        }
        if (other.Name.Length != 0) {
            Name = other.Name;
        }
        if (other.UserId.Length != 0) {
            UserId = other.UserId;
        }
        ownedJigsaw_.Add(other.ownedJigsaw_);
        if (other.HeartCount != 0) {
            HeartCount = other.HeartCount;
        }
        collectionData_.Add(other.collectionData_);
        ownedJigsawGroup_.Add(other.ownedJigsawGroup_);
        ownedJigsawPieces_.Add(other.ownedJigsawPieces_);
        if (other.CatAttendance != 0) {
            CatAttendance = other.CatAttendance;
        }
        if (other.CurrentCatFood != 0) {
            CurrentCatFood = other.CurrentCatFood;
        }
        if (other.CatGoHomeTime != 0) {
            CatGoHomeTime = other.CatGoHomeTime;
        }
        piecesPools_.Add(other.piecesPools_);
        if (other.DiamondCount != 0) {
            DiamondCount = other.DiamondCount;
        }
        if (other.SpiritCount != 0) {
            SpiritCount = other.SpiritCount;
        }
        // An empty SpiritInfo is created first when this side has none, so the other's values are
        // merged into an object held by this instance.
        if (other.playerSpiritInfo_ != null) {
            if (playerSpiritInfo_ == null) {
                playerSpiritInfo_ = new SpiritInfo();
            }
            PlayerSpiritInfo.MergeFrom(other.PlayerSpiritInfo);
        }
        watchAdsInfo_.Add(other.watchAdsInfo_);
        purchaseSpriteInfo_.Add(other.purchaseSpriteInfo_);
        if (other.DailyRefreshTime != 0) {
            DailyRefreshTime = other.DailyRefreshTime;
        }
        if (other.Vip1ExpireTime != 0) {
            Vip1ExpireTime = other.Vip1ExpireTime;
        }
        if (other.Vip2ExpireTime != 0) {
            Vip2ExpireTime = other.Vip2ExpireTime;
        }
        if (other.Vip3ExpireTime != 0) {
            Vip3ExpireTime = other.Vip3ExpireTime;
        }
        firstBuyIds_.Add(other.firstBuyIds_);
        if (other.IsAdmin != 0) {
            IsAdmin = other.IsAdmin;
        }
        if (other.IsFinishTutorial != 0) {
            IsFinishTutorial = other.IsFinishTutorial;
        }
        buyJigsawList_.Add(other.buyJigsawList_);
        if (other.IsFinishCatTutorial != 0) {
            IsFinishCatTutorial = other.IsFinishCatTutorial;
        }
        if (other.LastClaimCatTime != 0) {
            LastClaimCatTime = other.LastClaimCatTime;
        }
        if (other.LbNextClaimIndex != 0) {
            LbNextClaimIndex = other.LbNextClaimIndex;
        }
        if (other.LbNextClaimTime != 0UL) {
            LbNextClaimTime = other.LbNextClaimTime;
        }
        if (other.Token.Length != 0) {
            Token = other.Token;
        }
        if (other.MsgKey != 0L) {
            MsgKey = other.MsgKey;
        }
        if (other.LbLastClaimIndex != 0) {
            LbLastClaimIndex = other.LbLastClaimIndex;
        }
        if (other.pCallCatBackInfo_ != null) {
            if (pCallCatBackInfo_ == null) {
                pCallCatBackInfo_ = new CallCatBackInfo();
            }
            PCallCatBackInfo.MergeFrom(other.PCallCatBackInfo);
        }
        feedFoodCounts_.Add(other.feedFoodCounts_);
        ownedFurnitureList_.Add(other.ownedFurnitureList_);
        furnitureInfoList_.Add(other.furnitureInfoList_);
        if (other.CurStarChestBoxID != 0) {
            CurStarChestBoxID = other.CurStarChestBoxID;
        }
        if (other.BUsedFirstCharge != false) {
            BUsedFirstCharge = other.BUsedFirstCharge;
        }
        if (other.VipBoxNextClaimTime != 0UL) {
            VipBoxNextClaimTime = other.VipBoxNextClaimTime;
        }
        popedJigsawGroup_.Add(other.popedJigsawGroup_);
        if (other.CurrentLeaderboardStage != 0) {
            CurrentLeaderboardStage = other.CurrentLeaderboardStage;
        }
        if (other.LbStartTime != 0) {
            LbStartTime = other.LbStartTime;
        }
        if (other.LbEndTime != 0) {
            LbEndTime = other.LbEndTime;
        }
        lbAIInfos_.Add(other.lbAIInfos_);
        if (other.LbClaimHeartCount != 0) {
            LbClaimHeartCount = other.LbClaimHeartCount;
        }
        if (other.UtcTimeOffset != 0) {
            UtcTimeOffset = other.UtcTimeOffset;
        }
        if (other.InitUtcTime != 0) {
            InitUtcTime = other.InitUtcTime;
        }
        if (other.CreateTime != 0) {
            CreateTime = other.CreateTime;
        }
        if (other.LoginDay != 0) {
            LoginDay = other.LoginDay;
        }
        ownedDiamonGroup_.Add(other.ownedDiamonGroup_);
        // UnknownFieldSet.MergeFrom combines both sets, creating one when this side had none.
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                default:
                    // A tag with no case here, including a known field number sent with an
                    // unexpected wire type, is kept in _unknownFields rather than rejected, and
                    // WriteTo writes it back out.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                    break;
                case 10: {
                    Name = input.ReadString();
                    break;
                }
                case 18: {
                    UserId = input.ReadString();
                    break;
                }
                case 26: {
                    ownedJigsaw_.AddEntriesFrom(input, _repeated_ownedJigsaw_codec);
                    break;
                }
                case 32: {
                    HeartCount = input.ReadUInt32();
                    break;
                }
                case 42: {
                    collectionData_.AddEntriesFrom(input, _repeated_collectionData_codec);
                    break;
                }
                // Repeated int fields accept two tags: 50 for the packed form and 48 for a single
                // unpacked varint. AddEntriesFrom handles either, so both encodings of field 6
                // load into the same list.
                case 50:
                case 48: {
                    ownedJigsawGroup_.AddEntriesFrom(input, _repeated_ownedJigsawGroup_codec);
                    break;
                }
                case 58: {
                    ownedJigsawPieces_.AddEntriesFrom(input, _repeated_ownedJigsawPieces_codec);
                    break;
                }
                case 64: {
                    CatAttendance = input.ReadUInt32();
                    break;
                }
                case 72: {
                    CurrentCatFood = input.ReadUInt32();
                    break;
                }
                case 80: {
                    CatGoHomeTime = input.ReadUInt32();
                    break;
                }
                case 90: {
                    piecesPools_.AddEntriesFrom(input, _repeated_piecesPools_codec);
                    break;
                }
                case 96: {
                    DiamondCount = input.ReadUInt32();
                    break;
                }
                case 104: {
                    SpiritCount = input.ReadUInt32();
                    break;
                }
                case 114: {
                    // Reusing an existing SpiritInfo means a second occurrence of field 14 merges
                    // into the first instead of replacing it.
                    if (playerSpiritInfo_ == null) {
                        playerSpiritInfo_ = new SpiritInfo();
                    }
                    input.ReadMessage(playerSpiritInfo_);
                    break;
                }
                case 122: {
                    watchAdsInfo_.AddEntriesFrom(input, _repeated_watchAdsInfo_codec);
                    break;
                }
                case 130: {
                    purchaseSpriteInfo_.AddEntriesFrom(input, _repeated_purchaseSpriteInfo_codec);
                    break;
                }
                case 136: {
                    DailyRefreshTime = input.ReadUInt32();
                    break;
                }
                case 144: {
                    Vip1ExpireTime = input.ReadUInt32();
                    break;
                }
                case 152: {
                    Vip2ExpireTime = input.ReadUInt32();
                    break;
                }
                case 160: {
                    Vip3ExpireTime = input.ReadUInt32();
                    break;
                }
                case 170:
                case 168: {
                    firstBuyIds_.AddEntriesFrom(input, _repeated_firstBuyIds_codec);
                    break;
                }
                case 176: {
                    IsAdmin = input.ReadUInt32();
                    break;
                }
                case 184: {
                    IsFinishTutorial = input.ReadUInt32();
                    break;
                }
                case 194:
                case 192: {
                    buyJigsawList_.AddEntriesFrom(input, _repeated_buyJigsawList_codec);
                    break;
                }
                case 200: {
                    IsFinishCatTutorial = input.ReadUInt32();
                    break;
                }
                case 208: {
                    LastClaimCatTime = input.ReadUInt32();
                    break;
                }
                case 216: {
                    LbNextClaimIndex = input.ReadUInt32();
                    break;
                }
                case 224: {
                    LbNextClaimTime = input.ReadUInt64();
                    break;
                }
                case 234: {
                    Token = input.ReadString();
                    break;
                }
                case 240: {
                    MsgKey = input.ReadInt64();
                    break;
                }
                case 248: {
                    LbLastClaimIndex = input.ReadUInt32();
                    break;
                }
                // Tag 258 is field 32, the CallCatBackInfo message, read with the same
                // create-then-merge steps as field 14.
                case 258: {
                    if (pCallCatBackInfo_ == null) {
                        pCallCatBackInfo_ = new CallCatBackInfo();
                    }
                    input.ReadMessage(pCallCatBackInfo_);
                    break;
                }
                case 266: {
                    feedFoodCounts_.AddEntriesFrom(input, _repeated_feedFoodCounts_codec);
                    break;
                }
                // Field 34 accepts the packed tag 274 and the unpacked tag 272, both loading the
                // furniture ID list.
                case 274:
                case 272: {
                    ownedFurnitureList_.AddEntriesFrom(input, _repeated_ownedFurnitureList_codec);
                    break;
                }
                case 282: {
                    furnitureInfoList_.AddEntriesFrom(input, _repeated_furnitureInfoList_codec);
                    break;
                }
                case 288: {
                    CurStarChestBoxID = input.ReadUInt32();
                    break;
                }
                case 296: {
                    BUsedFirstCharge = input.ReadBool();
                    break;
                }
                case 304: {
                    VipBoxNextClaimTime = input.ReadUInt64();
                    break;
                }
                case 314:
                case 312: {
                    popedJigsawGroup_.AddEntriesFrom(input, _repeated_popedJigsawGroup_codec);
                    break;
                }
                case 320: {
                    CurrentLeaderboardStage = input.ReadUInt32();
                    break;
                }
                case 328: {
                    LbStartTime = input.ReadUInt32();
                    break;
                }
                case 336: {
                    LbEndTime = input.ReadUInt32();
                    break;
                }
                case 346: {
                    lbAIInfos_.AddEntriesFrom(input, _repeated_lbAIInfos_codec);
                    break;
                }
                case 352: {
                    LbClaimHeartCount = input.ReadUInt32();
                    break;
                }
                case 360: {
                    UtcTimeOffset = input.ReadInt32();
                    break;
                }
                case 368: {
                    InitUtcTime = input.ReadInt32();
                    break;
                }
                case 376: {
                    CreateTime = input.ReadUInt32();
                    break;
                }
                case 384: {
                    LoginDay = input.ReadInt32();
                    break;
                }
                // Tag 394 is the last case, field 49, and each occurrence appends one DiamonGroup
                // without checking for an existing ID, unlike AddOwnedDiamonGroup.
                case 394: {
                    ownedDiamonGroup_.AddEntriesFrom(input, _repeated_ownedDiamonGroup_codec);
                    break;
                }
            }
        }
    }
}
