using UnityEngine;
using Xunit;

public class CatTests
{
    [Fact]
    public void PointStaysThenGoesColdAndPassesByWeight()
    {
        EngineHost.Clear();
        CatPoint point = new GameObject("point").AddComponent<CatPoint>();
        point.SetCatPoint(100, new Vector3(2, 1, 0), 1f, CatPoint.PointFunction.EPT_RandomEvent, CatAnimatorHelper.CatAnimatorState.ECAS_Sit);
        point.ColdTime = 0.5f;
        int changes = 0;
        point.onChangePoint = delegate { changes++; };
        Assert.Equal(new Vector3(2, 1, 0), point.transform.position);
        for (int i = 0; i < 5; i++) point.OnCatArrivePoint(0.25f);
        Assert.Equal(1, changes);
        Assert.True(point.IsPointInColdState);
        TestSetup.Frames(7);
        Assert.False(point.IsPointInColdState);
        for (int i = 0; i < 200; i++) Assert.True(point.IsNeedTriggerEvent());
        point.Weight = 0;
        for (int i = 0; i < 200; i++) Assert.False(point.IsNeedTriggerEvent());
    }
}
