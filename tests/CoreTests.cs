/*
 * Unit checks for small core services. These cover the red point flags and the level report dates,
 * both persisted singletons, plus the DES string helpers, a reference-counted asset cache, a curve
 * animation component, language tags and collider radius. TestSetup.Forget drops a singleton, so
 * the next Instance is loaded again. Asserts made after Forget therefore check what was saved, not
 * what is still in memory.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void RedPointFlagsAreSavedAndReadBack()
    {
        FW_RedPointSystem.Instance.AddToPreview(7);
        // Adding the same id twice keeps a single entry, as the list [7] below shows.
        FW_RedPointSystem.Instance.AddToPreview(7);
        FW_RedPointSystem.Instance.AddToPopCatGet(3);
        FW_RedPointSystem.Instance.SetCatLevelNeedPoint(true);
        // The next Instance is a fresh one built from the saved data.
        TestSetup.Forget<FW_RedPointSystem>();

        FW_RedPointData data = FW_RedPointSystem.Instance.PlayerRPContent;
        Assert.Equal(new List<int> { 7 }, data.PreviewIDList);
        Assert.True(FW_RedPointSystem.Instance.HasPopCatGet(3));
        Assert.True(FW_RedPointSystem.Instance.GetCatLevelNeedPoint());
        FW_RedPointSystem.Instance.RemovePreview(7);
        TestSetup.Forget<FW_RedPointSystem>();
        Assert.False(FW_RedPointSystem.Instance.HasPreview(7));
    }

    [Fact]
    public void FirstReportTimeOfALevelIsKept()
    {
        PriviFenSDKDate.Instance.SaveLastLevelReportFirstTime(12, 100);
        // A later time for the same level is ignored; 100 stays the first report time.
        PriviFenSDKDate.Instance.SaveLastLevelReportFirstTime(12, 200);
        PriviFenSDKDate.Instance.SavePolyPixelLevelEnter(12);
        TestSetup.Forget<PriviFenSDKDate>();

        Assert.Equal(100, PriviFenSDKDate.Instance.GetLastLevelReportFirstTime(12));
        // A level with no saved time reads back as 0.
        Assert.Equal(0, PriviFenSDKDate.Instance.GetLastLevelReportFirstTime(13));
        Assert.True(PriviFenSDKDate.Instance.IsPolyPixelLevelEnter(12));
        Assert.False(PriviFenSDKDate.Instance.IsPolyPixelLevelFinish(12));
    }

    [Fact]
    public void UuidSurvivesTheDesRoundTrip()
    {
        string key = "K3y-f0r-uuid";
        string cipher = GameEncoding.EncryptDES("a1b2c3d4-uuid", key);
        Assert.NotEqual("a1b2c3d4-uuid", cipher);
        Assert.Equal("a1b2c3d4-uuid", GameEncoding.DecryptDES(cipher, key));
        // A string that is not base64 comes back unchanged instead of throwing.
        Assert.Equal("not base64!", GameEncoding.DecryptDES("not base64!", key));
    }

    [Fact]
    public void SharedAssetGoesToTheHandlerWhenItsLastUserReleasesIt()
    {
        List<string> destroyed = new List<string>();
        AssetReference<string> cache = new AssetReference<string>(v => destroyed.Add(v));
        cache.AddNewAsset("pic", "first");
        // A second add under the same key keeps the first value ("first") but counts another user.
        cache.AddNewAsset("pic", "second");
        Assert.Equal("first", cache.AccessAsset("pic"));
        cache.Release("pic");
        cache.Release("pic");
        Assert.Empty(destroyed);
        // Two adds and one access make three uses of "pic", so the third release is the one that
        // hands "first" to the destroy handler and removes the key.
        cache.Release("pic");
        Assert.Equal(new List<string> { "first" }, destroyed);
        Assert.Null(cache.AccessAsset("pic"));
        // Releasing a key that is already gone does nothing; the handler is not called again.
        cache.Release("pic");
        Assert.Single(destroyed);
    }

    [Fact]
    public void CurveToolMovesTheRectAlongItsCurveAndCompletesOnce()
    {
        GameObject go = new GameObject("curve", typeof(RectTransform));
        AnimationCurveTool tool = go.AddComponent<AnimationCurveTool>();
        // The curve and the rect are private fields, set here by reflection: a linear curve from 0
        // to 1, and the object's own RectTransform.
        typeof(AnimationCurveTool).GetField("_Curve", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(tool, AnimationCurve.Linear(0f, 0f, 1f, 1f));
        typeof(AnimationCurveTool).GetField("_rectTrans", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(tool, go.transform);
        int completed = 0;
        tool.OnCompleted = () => completed++;
        // With the inspector values turned off, Play's arguments drive the animation.
        tool.UseInspector = false;
        // After three frames the rect is partway, with y between 1 and 49. After ten more it has
        // reached y = 50 and OnCompleted has fired exactly once.
        tool.Play(50f, 0f, 0.05f);

        TestSetup.Frames(3);
        Assert.Equal(0, completed);
        Assert.InRange(((RectTransform)go.transform).anchoredPosition3D.y, 1f, 49f);
        TestSetup.Frames(10);
        Assert.Equal(1, completed);
        Assert.Equal(50f, ((RectTransform)go.transform).anchoredPosition3D.y, 3);
        Object.DestroyImmediate(go);
    }

    [Fact]
    public void LanguageTagsFollowTheSystemLanguage()
    {
        Assert.Equal("cn", LangHelper.Instance.GetLanguageTag("ChineseSimplified"));
        // An unknown language name falls back to "en".
        Assert.Equal("en", LangHelper.Instance.GetLanguageTag("Klingon"));
        Assert.Equal("German", LangHelper.Instance.GetFullLanguageByTag("de"));
    }

    [Fact]
    public void ColliderRadiusFollowsItsShape()
    {
        GameObject go = new GameObject("shapes");
        PolygonCollider2D poly = go.AddComponent<PolygonCollider2D>();
        poly.points = new Vector2[] { new Vector2(1f, 0f), new Vector2(0f, -3f), new Vector2(2f, 2f) };
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(4f, 6f);
        // The polygon's points lie 1, 3 and about 2.83 from the origin, and the farthest gives 3.
        // The 4 by 6 box gives half its larger side, 3. A plain Collider2D gives 1.
        Assert.Equal(3f, ((Collider2D)poly).GetRadius());
        Assert.Equal(3f, ((Collider2D)box).GetRadius());
        Assert.Equal(1f, go.AddComponent<Collider2D>().GetRadius());
        Object.DestroyImmediate(go);
    }
}
