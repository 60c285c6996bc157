/*
 * Checks UI helpers: a pooled ScrollContentExpand list laying out rows and tweening, TimerHelper
 * callbacks, TransformUtil search and clearing, ProgressBar animation, the heart fly effect on the
 * finish panel, the rank countdown and DateWidget conversions. Rect builds a named RectTransform
 * child of a given height, and List and Hearts assemble the object trees those components expect.
 * Frame-driven behaviour is checked by advancing TestSetup.Frames and then inspecting positions,
 * text and counters.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Common.UI.Components;
using Common.Util;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    static RectTransform Rect(string name, Transform parent, float height)
    {
        RectTransform t = new GameObject(name).AddComponent<RectTransform>();
        t.SetParent(parent);
        t.sizeDelta = new Vector2(100, height);
        return t;
    }

    // A 100 high viewport with three 40 high pooled items.
    static ScrollContentExpand List()
    {
        ScrollContentExpand list = new GameObject("List").AddComponent<ScrollContentExpand>();
        list.scrollRect.viewport = Rect("Viewport", list.transform, 100);
        list.scrollRect.content = Rect("Content", list.scrollRect.viewport, 0);
        list.scrollRect.content.gameObject.AddComponent<ContentSizeFitter>();
        list.ContentItemList = new List<GameObject>();
        for (int i = 0; i < 3; i++) list.ContentItemList.Add(Rect("Item" + i, list.scrollRect.content, 40).gameObject);
        return list;
    }

    [Fact]
    public void ScrollListLaysOutTheVisibleRowsAndTweensToARow()
    {
        ScrollContentExpand list = List();
        Dictionary<int, GameObject> shown = new Dictionary<int, GameObject>();
        list.AddResetItemListener(delegate (GameObject go, int index) { shown[index] = go; });
        List<int> reported = null;
        list.RegisterRepositionOutEvent(delegate (List<int> held) { reported = new List<int>(held); });

        // Ten 40 high rows give a content height of 400, and row 9 sits at -360 (9 × 40); the
        // three pooled items cover rows 9, 7 and 8.
        list.Init(10, false, 0);
        Assert.Equal(400, list.GetContentTotalHeight());
        Assert.Equal(new List<int> { 9, 7, 8 }, list.ContentIndexList);
        Assert.Equal(-360, shown[9].transform.localPosition.y);

        list.TweenVerticlePosition(9, 2, 0.5f);
        TestSetup.Frames(6);
        // Row 2 starts 2 × 40 = 80 down, so the content is scrolled to 80.
        Assert.Equal(80, list.scrollRect.content.anchoredPosition.y, 3);
        reported.Sort();
        // The 100 high viewport from 80 to 180 touches rows 2 (80–120), 3 (120–160) and 4
        // (160–200), which are the ones reported as held.
        Assert.Equal(new List<int> { 2, 3, 4 }, reported);
        Assert.True(shown[3].activeSelf && list.IsInShowList(4) && !list.IsInShowList(7));

        // the first row grows to 60: rows 2 and 3 move down by 20
        list.SetHeight(0, 60);
        list.ResortPos(3);
        // Row 2 now starts at 60 + 40 = 100, and row 3 at 140.
        Assert.Equal(-100, shown[2].transform.localPosition.y);
        Assert.Equal(-140, shown[3].transform.localPosition.y);
    }

    [Fact]
    public void TimersFireOnceOrRepeatAndStopWhenDropped()
    {
        // made when the game has run a while; a timer added before its first frame waits its time
        TestSetup.Frames(3);
        new GameObject("Timers").AddComponent<TimerHelper>();
        int once = 0, loops = 0, dropper = 0;
        TimerHelper.addCallback2(delegate { once++; }, 0.25f);
        // addCallback returns an ID that is kept for dropping the loop later.
        int loopId = TimerHelper.addCallback(delegate (object arg) { loops += (int)arg; }, 0.1f, 1, 1, true);
        TestSetup.Frames(2);
        Assert.Equal(0, once);
        TestSetup.Frames(10);
        Assert.Equal(1, once);
        Assert.Equal(2, loops);

        // This short callback drops the loop from inside a timer callback; loops then stays at 2,
        // and a second drop returns false because the ID is gone.
        TimerHelper.addCallback2(delegate { dropper++; TimerHelper.dropCallback(loopId); }, 0.05f);
        TestSetup.Frames(20);
        Assert.Equal(1, dropper);
        Assert.Equal(2, loops);
        Assert.False(TimerHelper.dropCallback(loopId));
    }

    [Fact]
    public void DeepFindAndClearingWithAWhiteList()
    {
        Transform root = new GameObject("Root").transform;
        Transform keep = Rect("Keep", root, 1);
        Rect("Deep", Rect("Mid", keep, 1), 1).gameObject.SetActive(false);
        Transform gone = Rect("Gone", root, 1);
        // With true the search also matches the inactive Deep; with false it skips it.
        Assert.Equal("Deep", TransformUtil.Find("Deep", root, true).name);
        Assert.Null(TransformUtil.Find("Deep", root, false));
        // SwitchLayer returns its root and also sets the layer of inactive descendants.
        Assert.Same(root, TransformUtil.SwitchLayer(root, 5));
        Assert.Equal(5, TransformUtil.Find("Deep", root, true).gameObject.layer);

        // Only children named in the whitelist survive, so Gone is destroyed while Keep and its
        // subtree stay.
        TransformUtil.ClearChildren(root, "Keep");
        Transform empty = new GameObject("Empty").transform;
        TransformUtil.ClearChildren(empty, false);
        TestSetup.Frames(1);
        // Destroyed objects compare equal to null only after the frame ends, which is why one
        // frame is advanced first.
        Assert.True(gone == null && empty == null);
        Assert.NotNull(TransformUtil.Find("Deep", root, true));
    }

    [Fact]
    public void ProgressBarFillAndLabelReachTheTarget()
    {
        GameObject go = new GameObject("RewardBar");
        // The object stays inactive while its children are added, so the ProgressBar wakes with
        // Bar and Label already in place.
        go.SetActive(false);
        ProgressBar pb = go.AddComponent<ProgressBar>();
        Image bar = Rect("Bar", go.transform, 1).gameObject.AddComponent<Image>();
        pb.CachedLabel = Rect("Label", go.transform, 1).gameObject;
        Text label = pb.CachedLabel.AddComponent<Text>();
        go.SetActive(true);
        GameObject ended = null;
        int chained = 0;
        // the end's listener starts the next animation and listens for its end
        pb.OnAnimEnd += delegate (GameObject g) { ended = g; pb.StarGrowAnimation(8, 10, 10); pb.OnAnimEnd += delegate { chained++; }; };
        pb.StarGrowAnimation(2, 8, 10);
        // The label shows the start value at once: 2 of 10.
        Assert.Equal("2/10", label.text);
        TestSetup.Frames(4, 0.15f);
        // 8 of 10 fills 0.8, and the end listener has fired with the bar's own object.
        Assert.Equal(0.8f, bar.fillAmount, 3);
        Assert.Equal("8/10", label.text);
        Assert.Same(go, ended);
        TestSetup.Frames(4, 0.15f);
        // The chained animation from 8 to 10 fills the bar, and its own end listener fires once.
        Assert.Equal(1f, bar.fillAmount, 3);
        Assert.Equal(1, chained);
    }

    // The finish panel: the heart template, the chest with its reward bar, and the jigsaw level's effects.
    static RedHeartFlyAnimCtrl Hearts()
    {
        // JigsawLevel's prefabs are registered first, since the panel's effects are cloned from
        // them.
        JigsawLevel.RegisterPrefabs();
        GameObject go = new GameObject("Finish");
        go.SetActive(false);
        // The inactive star1003 under HeartContent is the template the flying hearts are cloned
        // from.
        Rect("star1003", Rect("HeartContent", go.transform, 1), 1).gameObject.SetActive(false);
        RectTransform chest = Rect("ChestContent", go.transform, 1);
        chest.gameObject.AddComponent<Animator>();
        RectTransform bar = Rect("RewardBar", chest, 1);
        bar.localPosition = new Vector3(300, 200, 0);
        bar.gameObject.AddComponent<ProgressBar>();
        Rect("Bar", bar, 1).gameObject.AddComponent<Image>();
        Rect("HeartImg", go.transform, 1);
        RedHeartFlyAnimCtrl ctrl = go.AddComponent<RedHeartFlyAnimCtrl>();
        // The panel is activated only after the whole tree is built, so the controller finds its
        // parts when it wakes.
        go.SetActive(true);
        return ctrl;
    }

    [Fact]
    public void HeartsFlyToTheBarWhichGrowsAndTellsTheFinishPanel()
    {
        LuaHelper.ConditionalStarupLuaManager(null, LuaHelper.ExtractABResourceLevel.Full);
        List<string> log = new List<string>();
        System.Action<string, string> onLog = delegate (string kind, string text) { log.Add(text); };
        Debug.logged += onLog;
        RedHeartFlyAnimCtrl ctrl = Hearts();
        // Hearts go from 2 to 5 of 10: three hearts fly, and the bar ends at 5 / 10 = 0.5.
        RedHeartFlyAnimCtrl.iRedHeartStart = 2;
        RedHeartFlyAnimCtrl.iRedHeartEnd = 5;
        RedHeartFlyAnimCtrl.iTotal = 10;
        int done = 0;
        ctrl.onAllComplete = delegate { done++; };
        ctrl.PlayFlyCupAnimEvent(3);
        // After 23 frames the flight is still running; two more frames finish it and onAllComplete
        // fires once.
        TestSetup.Frames(23);
        Assert.Equal(0, done);
        TestSetup.Frames(2);
        Transform bar = ctrl.transform.Find("ChestContent/RewardBar");
        Assert.Equal(1, done);
        int hearts = 0;
        foreach (Transform t in ctrl.transform)
        {
            if (t.name != "star1003(Clone)") continue;
            hearts++;
            // Each heart clone ends at the bar's position and is hidden.
            Assert.True(Vector3.Distance(t.position, bar.position) < 0.01f && !t.gameObject.activeSelf);
        }
        Assert.Equal(3, hearts);
        // The bar holds three transforms beyond itself and its Bar image.
        Assert.Equal(3, bar.GetComponentsInChildren<Transform>().Length - 2);
        TestSetup.Frames(11);
        Debug.logged -= onLog;
        Assert.Equal(0.5f, bar.Find("Bar").GetComponent<Image>().fillAmount, 3);
        Assert.Contains("Finish: hearts added to the reward bar", log);
        // Exactly one Start3_7 effect is cloned under HeartImg.
        Assert.Single(ctrl.transform.Find("HeartImg").GetComponentsInChildren<Transform>(), t => t.name == "Start3_7(Clone)");
    }

    [Fact]
    public void RankCountDownShowsTheTimeLeftOnTheServerClock()
    {
        CountDownOfRank cd = new GameObject("CountDown", typeof(Text)).AddComponent<CountDownOfRank>();
        FieldInfo delta = typeof(RenteVik.ClientApp).GetField("ServerClientDeltaTime", BindingFlags.Instance | BindingFlags.NonPublic);
        while (DateTime.UtcNow.Millisecond > 500) System.Threading.Thread.Sleep(10);
        // The wait above keeps the current second from ticking over between reading the time and
        // rendering; 26 h + 62 s is shown as 26:01:02.
        cd.StartCountDown(RenteVik.ClientApp.Instance.GetClientUtcTime() + 26 * 3600 + 62);
        Assert.Equal("26:01:02", cd.GetComponent<Text>().text);
        // the server's clock runs two seconds on
        object before = delta.GetValue(RenteVik.ClientApp.Instance);
        // Raising the server delta by 2 moves the server clock ahead, so after a frame the
        // countdown shows two seconds less; the delta is then restored.
        delta.SetValue(RenteVik.ClientApp.Instance, (int)before + 2);
        TestSetup.Frames(1, 1f);
        delta.SetValue(RenteVik.ClientApp.Instance, before);
        Assert.Equal("26:01:00", cd.GetComponent<Text>().text);
        // A target already in the past shows zeros and stops the repeating invoke.
        cd.StartCountDown(RenteVik.ClientApp.Instance.GetClientUtcTime() - 5);
        Assert.Equal("00:00:00", cd.GetComponent<Text>().text);
        Assert.False(cd.IsInvoking());
    }

    [Fact]
    public void DateWidgetConvertsDatesAndShowsTheAccountsAge()
    {
        DateTime t = new DateTime(2018, 6, 3, 10, 45, 0, 500);
        // Converting to a long and back keeps the time to the millisecond.
        Assert.Equal(t, DateWidget.ConvertLongDateTime(DateWidget.ConvertDataTimeLong(t)));
        // The string has no milliseconds, so the result is 500 ms, 5,000,000 ticks, earlier than
        // t.
        Assert.Equal(t.Ticks - 5000000, DateWidget.GetTickByDate("2018-06-03 10:45:00"));
        Assert.Equal(90, DateWidget.TickToSecond(DateWidget.SecondToTick(90)));
        string hourAgo = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss");
        Assert.True(DateWidget.IsDuringDateByStartDateAndLastingHour(hourAgo, 2));
        // Even a lasting time of 0 hours counts an hour-old start as current.
        Assert.True(DateWidget.IsDuringDateByStartDateAndLastingHour(hourAgo, 0));
        Assert.True(DateWidget.IsOutDatedByStartTickAndHourPeriod(DateWidget.GetTickByDate(hourAgo), 1));

        long nowMs = (long)(GameUtil.GetUtcTime() * 1000);
        // The server time is pushed an hour ahead: a date two hours from now is then 60 minutes
        // away, and one half an hour from now is already reached; the server time is reset
        // afterwards.
        DateWidget.OnFetchServerTime(nowMs + 3600 * 1000);
        Assert.Equal(60, DateWidget.GetMinutesRemainingByUtcDateString(DateWidget.GetDateStringFromTo1970TimeStamp(nowMs + 7200 * 1000)));
        Assert.True(DateWidget.HasReachedDate(DateWidget.GetDateStringFromTo1970TimeStamp(nowMs + 1800 * 1000)));
        DateWidget.OnFetchServerTime(nowMs);

        PlayerData pd = PlayerData.GetInstance() ?? new GameObject("PlayerData").AddComponent<PlayerData>();
        // An account created 36 hours ago shows its creation date and an elapsed day count of 2 in
        // the MainLevel widget.
        pd.innerUserData.CreateTime = (uint)(GameUtil.GetUtcTime() - 36 * 3600);
        Program.RegisterScenes();
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainLevel");
        TestSetup.Frames(1);
        DateWidget widget = GameObject.Find("DateWidget").GetComponent<DateWidget>();
        Assert.Equal(DateTime.Now.AddHours(-36).ToString("yyyy-MM-dd"), widget.BirthDate.GetComponent<Text>().text);
        Assert.Equal("2", widget.ElapsedDay.GetComponent<Text>().text);
    }
}
