using System.Collections.Generic;
using Common.UI.Components;
using Common.Util;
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

    [Fact]
    public void ScrollListLaysOutTheVisibleRowsAndTweensToARow()
    {
        ScrollContentExpand list = new GameObject("List").AddComponent<ScrollContentExpand>();
        list.scrollRect.viewport = Rect("Viewport", list.transform, 100);
        list.scrollRect.content = Rect("Content", list.scrollRect.viewport, 0);
        list.scrollRect.content.gameObject.AddComponent<ContentSizeFitter>();
        list.ContentItemList = new List<GameObject>();
        for (int i = 0; i < 3; i++) list.ContentItemList.Add(Rect("Item" + i, list.scrollRect.content, 40).gameObject);
        Dictionary<int, GameObject> shown = new Dictionary<int, GameObject>();
        list.AddResetItemListener(delegate (GameObject go, int index) { shown[index] = go; });
        List<int> reported = null;
        list.RegisterRepositionOutEvent(delegate (List<int> held) { reported = new List<int>(held); });

        list.Init(10, false, 0);
        Assert.Equal(400, list.GetContentTotalHeight());
        Assert.Equal(new List<int> { 9, 7, 8 }, list.ContentIndexList);
        Assert.Equal(-360, shown[9].transform.localPosition.y);

        list.TweenVerticlePosition(9, 2, 0.5f);
        TestSetup.Frames(6);
        Assert.Equal(80, list.scrollRect.content.anchoredPosition.y, 3);
        reported.Sort();
        Assert.Equal(new List<int> { 2, 3, 4 }, reported);
        Assert.True(shown[3].activeSelf && list.IsInShowList(4) && !list.IsInShowList(7));

        list.ResortPos(3);
        Assert.Equal(-80, shown[2].transform.localPosition.y);
        Assert.Equal(-120, shown[3].transform.localPosition.y);
    }

    [Fact]
    public void TimersFireOnceOrRepeatAndStopWhenDropped()
    {
        new GameObject("Timers").AddComponent<TimerHelper>();
        TestSetup.Frames(1);
        int once = 0, loops = 0, dropper = 0;
        TimerHelper.addCallback2(delegate { once++; }, 0.25f);
        int loopId = TimerHelper.addCallback(delegate (object arg) { loops += (int)arg; }, 0.1f, 1, 1, true);
        TestSetup.Frames(12);
        Assert.Equal(1, once);
        Assert.Equal(2, loops);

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
        Assert.Equal("Deep", TransformUtil.Find("Deep", root, true).name);
        Assert.Null(TransformUtil.Find("Deep", root, false));
        Assert.Same(root, TransformUtil.SwitchLayer(root, 5));
        Assert.Equal(5, TransformUtil.Find("Deep", root, true).gameObject.layer);

        TransformUtil.ClearChildren(root, "Keep");
        Transform empty = new GameObject("Empty").transform;
        TransformUtil.ClearChildren(empty, false);
        TestSetup.Frames(1);
        Assert.True(gone == null && empty == null);
        Assert.NotNull(TransformUtil.Find("Deep", root, true));
    }

    [Fact]
    public void ProgressBarFillAndLabelReachTheTarget()
    {
        GameObject go = new GameObject("RewardBar");
        go.SetActive(false);
        ProgressBar pb = go.AddComponent<ProgressBar>();
        Image bar = Rect("Bar", go.transform, 1).gameObject.AddComponent<Image>();
        pb.CachedLabel = Rect("Label", go.transform, 1).gameObject;
        Text label = pb.CachedLabel.AddComponent<Text>();
        go.SetActive(true);
        GameObject ended = null;
        pb.OnAnimEnd += delegate (GameObject g) { ended = g; };
        pb.StarGrowAnimation(2, 8, 10);
        Assert.Equal("2/10", label.text);
        TestSetup.Frames(4, 0.15f);
        Assert.Equal(0.8f, bar.fillAmount, 3);
        Assert.Equal("8/10", label.text);
        Assert.Same(go, ended);
    }
}
