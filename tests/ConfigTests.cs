/*
 * Checks the game's config lookups: artbook groups and unlocks, login bonus order, the DataManager
 * queries, the planner's per-group prize summary and localized texts. Tests that go through
 * DataManager or the planner start the Lua manager first, because those answers come from the
 * loaded Lua data. The helper singletons are used directly. Each test checks the values found and
 * also the defaults returned for unknown ids, keys or texts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

public class ConfigTests
{
    [Fact]
    public void ArtbookGroupsAreFoundByIdNameFolderAndSortOrder()
    {
        ArtbookGroupHelper groups = ArtbookGroupHelper.Instance;
        Assert.Equal(2, groups.GetArtBookGroupCount());
        string dir = null, poster = null;
        int groupId = 0;
        // The folder, poster and group id come back through ref parameters, so all three are
        // declared and initialised before the call.
        groups.GetPosterImageBySortIndex(1, ref dir, ref poster, ref groupId);
        // The group at sort index 1 has id 2, not 1, so sort order and id are separate columns.
        Assert.Equal(new object[] { "Books/Cat", "poster_cat.png", 2 }, new object[] { dir, poster, groupId });
        Assert.Equal("sea", groups.GetGroupNameBySortId(2));
        Assert.Equal(3, groups.GetGroupIdByGroupName("forest"));
        // The stored folder form seen above is "Books/Cat", and here "books/SEA" still finds the
        // sea group, so the folder match does not depend on letter case.
        Assert.Equal("poster_sea.png", groups.GetPosterImageByFolder("books/SEA"));
        // An unknown group id yields null rather than throwing.
        Assert.Null(groups.GetGroupNameByGroupId(9));

        // The tutorial groups come back in the order 2 then 3.
        Assert.Equal(new List<int> { 2, 3 }, ArtbookUnlockHelper.Instance.GetAllCatTutorialGroup());
        // An artbook id that belongs to no group resolves to 0.
        Assert.Equal(0, ArtbookUnlockHelper.Instance.GetArtbookGroupIdByArtbookId(900001));
    }

    [Fact]
    public void LoginBonusGroupsComeOnceInOrderOfTheirFirstPrize()
    {
        // Groups are ordered by when their first prize comes, not by id, so group 2 comes before
        // group 1, and each id appears once however many prizes it has.
        Assert.Equal(new List<int> { 2, 1, 3 }, LoginBonusHelper.Instance.GetAllLoginBonus());
    }

    [Fact]
    public void DataManagerAnswersFromTheLuaModule()
    {
        // Starts the Lua manager at the full extraction level; every DataManager query below reads
        // the loaded module, so this call has to come first.
        LuaHelper.ConditionalStarupLuaManager(null, LuaHelper.ExtractABResourceLevel.Full);
        Assert.Equal(2, DataManager.GetArtBookGroupByArtBookID(2001));
        Assert.Equal("MainUI/Quality_SSR", DataManager.GetQualityImagePathByItemID(2002));
        // Unknown ids give defaults instead of exceptions: an empty string for paths and names, 0
        // for indices.
        Assert.Equal(new object[] { "", 0, "" }, new object[] { DataManager.GetQualityImagePathByItemID(9999), DataManager.GetArtBookGroupIndex(9), DataManager.GetFoodName(9) });
        Assert.True(DataManager.GetArtBookEnterNeedAd(1002));
        // A store product id is first turned into the game's IAP id, which then keys both the
        // two-number IAP info and the shop item id.
        string iapID = DataManager.GetIAPIDByGooglePlayId("gp.diamond300");
        Assert.Equal(new List<int> { 900001, 300 }, DataManager.GetIAPInfoByProductID(iapID));
        Assert.Equal(102, DataManager.GetShopItemIDByIAPID(iapID));
        // The same product id, looked up as an app store id, finds nothing, and the result still
        // goes safely through the next two lookups: null info and shop item 0.
        string unknown = DataManager.GetIAPIDByAppStoreId("gp.diamond300");
        Assert.Null(DataManager.GetIAPInfoByProductID(unknown));
        Assert.Equal(0, DataManager.GetShopItemIDByIAPID(unknown));
        // GetCatConfig converts the stored value to the requested type; a missing key gives that
        // type's default, 0 here.
        Assert.Equal(50u, DataManager.GetCatConfig<uint>("playerInitSprite"));
        Assert.Equal(0, DataManager.GetCatConfig<int>("noSuchKey"));
        Assert.Equal(new List<int> { 900002, 30 }, DataManager.GetFoodCostPrice(DataManager.GetFoodTotalCount()[0]));
        Assert.Equal("Loading...", DataManager.GetLocalizedStr("Loading"));
    }

    [Fact]
    public void PlannerRowsSumHeartsAndTrianglesPerGroupByUnlockType()
    {
        LuaHelper.ConditionalStarupLuaManager(null, LuaHelper.ExtractABResourceLevel.Full);
        // AddData writes its rows to filePath, so the path is set before AddData is called.
        PlannerReadDataHelp.filePath = Path.Combine(Application.persistentDataPath, "prizedata.txt");
        PlannerReadDataHelp.Instance.AddData();
        List<PlannerReadDataContent> rows = PlannerReadDataHelp.Instance.PrizeData;
        // Rows follow the same group order as the login bonus groups: 2, 1, 3.
        Assert.Equal(new[] { 2, 1, 3 }, rows.Select(r => r.GroupID));
        PlannerReadDataContent sea = rows[1];
        // In group 1's row the totals are the sums of their parts: hearts 3 + 4 + 5 + 0 = 12 and
        // triangles 120 + 160 + 200 + 0 = 480.
        Assert.Equal(new[] { 2, 1, 2, 1, 12, 3, 4, 5, 0, 480, 120, 160, 200, 0 }, new[] { sea.Index, sea.IsUse, sea.GroupLevel, sea.UnlockTypeIndex,
            sea.TotalHeart, sea.FreeHeart, sea.AdHeart, sea.PurchaseHeart, sea.PieceHeart,
            sea.TotalTriangle, sea.FreeTriangle, sea.AdTriangle, sea.PurchaseTriangle, sea.PieceTriangle });
        // All of group 2's hearts and triangles come from pieces: total 5 equals the piece count
        // 5, and total 200 equals the piece count 200.
        Assert.Equal(new[] { 5, 5, 200, 200 }, new[] { rows[0].TotalHeart, rows[0].PieceHeart, rows[0].TotalTriangle, rows[0].PieceTriangle });
        // Group 3 has 6 hearts in total while its four parts add up to 0, so the total is counted
        // on its own and is not the sum of the parts.
        Assert.Equal(new[] { 6, 0, 240 }, new[] { rows[2].TotalHeart, rows[2].FreeHeart + rows[2].AdHeart + rows[2].PurchaseHeart + rows[2].PieceHeart, rows[2].TotalTriangle });
        // The written file holds JSON with the group's name, as well as the numbers.
        Assert.Contains("\"Name\":\"Cat\"", File.ReadAllText(PlannerReadDataHelp.filePath));
    }

    [Fact]
    public void TextsComeInTheSystemLanguageWithEnglishBeside()
    {
        EngineHost.Clear();
        // The language is set before the component is added and reset right after, so LangUtil
        // reads the system language once, when it is created, and keeps it until Refresh.
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        LangUtil lang = new GameObject("LangUtil").AddComponent<LangUtil>();
        Application.systemLanguage = SystemLanguage.English;
        Assert.Same(lang, LangUtil.GetInstance());
        Assert.Equal("cn", lang.m_sLang);
        // With "cn" chosen, Localize returns the Chinese text unchanged, while LocalizeEnglish
        // gives the English text for the same key.
        Assert.Equal("购买失败", lang.Localize("购买失败"));
        Assert.Equal("Purchase failed", lang.LocalizeEnglish("购买失败"));
        Assert.Equal("A new version is available.\nPlease update the game.", lang.LocalizeEnglish("GameAppStoreUpdate"));
        // A key with no text gives null.
        Assert.Null(lang.Localize("Jigsaw9"));
        // GetKeyFromLocalize is the reverse lookup from text to key; a text it cannot find is
        // returned unchanged, and a known text gives its key.
        Assert.Equal("Jigsaw9", lang.GetKeyFromLocalize("Jigsaw9"));
        Assert.Equal("Jigsaw2001", lang.GetKeyFromLocalize("小猫"));
        // an Arabic device: no sa.txt, so plain English
        Application.systemLanguage = SystemLanguage.Arabic;
        // Refresh reads the system language again; with no text file for Arabic, Localize falls
        // back to the English texts.
        lang.Refresh();
        Application.systemLanguage = SystemLanguage.English;
        Assert.Equal("Purchase failed", lang.Localize("购买失败"));
    }
}
