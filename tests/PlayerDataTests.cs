/*
 * Checks the player save data: a PlayerData component written to the persistent file and read back
 * by a new one, the bit-packed jigsaw progress lists, the merge of server data into local data,
 * and login bonus index wrap-around. Tests that touch engine objects call EngineHost.Clear so each
 * starts from an empty scene, and Dispose clears it again afterwards so no object leaks into the
 * next test.
 */
using System.Collections.Generic;
using System.IO;
using Google.Protobuf;
using LuaFramework;
using UnityEngine;
using Xunit;

public class PlayerDataTests : System.IDisposable
{
    public void Dispose()
    {
        EngineHost.Clear();
    }

    /// <summary>
    /// Builds a UserData holding one jigsaw with the given assembled piece IDs, giving the tests a
    /// known packed list to start from.
    /// </summary>
    static UserData WithJigsaw(int id, params int[] pieces)
    {
        UserData data = new UserData();
        data.UpdateUserOwnedJigsaw(id, new List<int>(pieces));
        return data;
    }

    [Fact]
    public void PlayerIsSavedAndLoadedBackEqual()
    {
        EngineHost.Clear();
        // Deleting the save file first makes the PlayerData below start from empty data rather
        // than from whatever an earlier run saved.
        File.Delete(Application.persistentDataPath + "/userdata.dat");
        PlayerData player = new GameObject("PlayerData").AddComponent<PlayerData>();
        player.innerUserData.UpdateUserOwnedJigsaw(3, new List<int> { 0, 3, 33 });
        player.innerUserData.AddHeartCount(5);
        player.SetVipTime(2, 123456);
        UserData saved = player.innerUserData;
        // Clearing here drops the first PlayerData, so the second one must load its data from the
        // file instead of sharing the in-memory object.
        EngineHost.Clear();

        PlayerData loaded = new GameObject("PlayerData").AddComponent<PlayerData>();
        Assert.Equal(saved, loaded.innerUserData);
        Assert.Equal(new List<int> { 0, 3, 33 }, loaded.innerUserData.GetJigsawDataByID(3).GetTargetMeshIDAssembledList());
        Assert.Equal(5, loaded.GetHeartCount());
    }

    [Fact]
    public void JigsawProgressIsPackedMergedAndKeptByAClone()
    {
        UserData data = WithJigsaw(1, 0, 3, 33);
        // Pieces are packed one bit each into 32-bit words: 0 and 3 give 1 + 8 = 9 in the first
        // word, and 33 sets bit 1 of the second word, giving 2.
        Assert.Equal(new[] { 9, 2 }, data.OwnedJigsaw[0].AssembledIDList);
        // The same pieces in another order add nothing new, so the update reports false.
        Assert.False(data.UpdateUserOwnedJigsaw(1, new List<int> { 33, 0, 3 }));

        UserData clone = data.Clone();
        Assert.True(clone.UpdateUserOwnedJigsaw(1, new List<int> { 1 }));
        // Adding piece 1 sets bit 1 of the first word, 9 + 2 = 11, while the original still holds
        // 9, so the clone does not share the list.
        Assert.Equal(new[] { 11, 2 }, clone.OwnedJigsaw[0].AssembledIDList);
        Assert.Equal(new[] { 9, 2 }, data.OwnedJigsaw[0].AssembledIDList);

        // Cleaning empties the list but keeps the jigsaw owned; an ID that is not owned returns
        // false.
        Assert.True(data.CleanAssembledIDListByID(1));
        Assert.True(data.HasJigsawByID(1));
        Assert.Empty(data.OwnedJigsaw[0].AssembledIDList);
        Assert.False(data.CleanAssembledIDListByID(2));
    }

    [Fact]
    public void ServerJigsawsOverrideOnlyWithNewPieces()
    {
        UserData local = WithJigsaw(1, 0, 1);
        UserData sent = WithJigsaw(1, 0, 5);
        sent.OwnedJigsaw.Add(WithJigsaw(2, 4).OwnedJigsaw[0]);
        // The server copy goes through a protobuf byte round trip and AfterConstruction, as data
        // received from the server would.
        UserData target = UserData.Parser.ParseFrom(sent.ToByteArray());
        target.AfterConstruction();
        local.OverrideByTarget(target);
        // Jigsaw 1 takes the server's pieces because 5 is new to the local list; jigsaw 2, unknown
        // locally, is added.
        Assert.Equal(new List<int> { 0, 5 }, local.GetJigsawDataByID(1).GetTargetMeshIDAssembledList());
        Assert.Equal(new List<int> { 4 }, local.GetJigsawDataByID(2).GetTargetMeshIDAssembledList());

        UserData subset = WithJigsaw(1, 5);
        local.OverrideByTarget(subset);
        // {5} brings no new piece, so the local packed value stays 33, bits 0 and 5.
        Assert.Equal(new[] { 33 }, local.GetJigsawDataByID(1).AssembledIDList);
    }

    [Fact]
    public void LoginBonusIndexWrapsToTheFirstLoopingBonus()
    {
        EngineHost.Clear();
        // Lua is started before DataManager is asked for the login bonus IDs.
        LuaHelper.ConditionalStarupLuaManager(null, LuaHelper.ExtractABResourceLevel.Full);
        int count = DataManager.GetAllLoginBonusID().Length;
        UserData data = new UserData();
        data.UpdateLoginBonusIndexData();
        Assert.Equal(0, data.GetLastClaimIndex());
        Assert.Equal(1, data.GetNextClaimIndex());
        // Pointing the next index past the last bonus makes the update wrap: the last index
        // becomes count and the next one lands on a bonus marked as looping.
        data.LbNextClaimIndex = (uint)count;
        data.UpdateLoginBonusIndexData();
        Assert.Equal(count, data.GetLastClaimIndex());
        Assert.True(DataManager.GetLoginBonusIsLoop(data.GetNextClaimIndex()));
    }
}
