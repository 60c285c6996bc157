using UnityEngine;

/// <summary>
/// A waypoint the cat may pick by Weight. After a full stay it goes cold for ColdTime seconds, and
/// IsPointInColdState reports that.
/// </summary>
public class CatPoint : MonoBehaviour
{
    public enum PointFunction
    {
        EPT_RandomEvent = 1,
        EPT_LevelEvent,
        EPT_SpecialEvent,
    }

    // Weight out of 100, determins how lickly the cat will choose this point;   
    public int Weight;
    // How long this point will be cold.
    public float ColdTime;

    // How long will the cat stay at this point;
    public float StayTime;
    public Vector3 PointPositoin;

    // Which floor is this point on. 
    public int Floor;

    // The direction that will be triggered when the cat arrive
    // at this point. -1 -> left, 1 -> right, 0 -> no directions;
    public int TriggerDirection;

    private float curStayTime;
    private float curColdTime;
    private bool bInCold = false;

    public PointFunction pointFunciton;
    public CatAnimatorHelper.CatAnimatorState pointAnimatorState;

    public System.Action onChangePoint;
    public System.Action onFinishEat, onStartEat;

    public bool IsPointInColdState
    {
        get
        {
            return bInCold;
        }
    }

    public void SetCatPoint(int weight, Vector3 pos, float staytime,
        PointFunction function, CatAnimatorHelper.CatAnimatorState state)
    {
        Weight = weight;
        PointPositoin = pos;
        StayTime = staytime;
        pointFunciton = function;
        pointAnimatorState = state;

        // A zero position counts as unset and keeps the object where it already is, so a point
        // cannot be moved to the world origin through this method.
        if (PointPositoin != Vector3.zero)
        {
            transform.position = PointPositoin;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The cold flag clears one frame after the countdown reaches zero or below, not in the
        // frame the countdown finishes.
        if (curColdTime > 0)
        {
            curColdTime -= Time.deltaTime;
        }
        else
        {
            bInCold = false;
        }
    }

    /// <summary>
    /// Meant to be called every frame while the cat sits here. onStartEat fires on each of those
    /// frames, not just once. When the stay ends, eat points raise onFinishEat instead of
    /// onChangePoint. Either way the point then goes cold.
    /// </summary>
    public void OnCatArrivePoint(float deltaTime)
    {
        if (curStayTime < StayTime)
        {
            if (pointAnimatorState == CatAnimatorHelper.CatAnimatorState.ECAS_Eat)
            {
                if (onStartEat != null)
                {
                    onStartEat();
                }
            }
            curStayTime += deltaTime;
        }
        else
        {
            curStayTime = 0;

            if (pointAnimatorState == CatAnimatorHelper.CatAnimatorState.ECAS_Eat)
            {
                if (onFinishEat != null)
                {
                    onFinishEat();
                }
            }
            else
            {
                if (onChangePoint != null)
                {
                    onChangePoint();
                }
            }

            curColdTime = ColdTime;
            bInCold = true;
        }
    }

    public bool IsNeedTriggerEvent()
    {
        // The int overload excludes its upper bound, so this draws 0 to 99: weight W passes W
        // times in 100, and weight 100 always.
        int random = Random.Range(0, 100);
        bool bsucceed = false;
        if (random < Weight)
            bsucceed = true;
        return bsucceed;
    }
}
