/*
 * Drives a cat through a three-floor scene. Each frame Update picks a destination, walks or runs
 * the parent object toward it, turns it, and moves it through jumps between the floors' jump
 * points. Destinations are CatPoint objects spawned at random inside per-floor x ranges. When a
 * point raises onChangePoint, OnRequestPoint spawns the next one, and SetCatState shifts the
 * current target into lastTargetPoint. Showing Food sends the cat to the nearest eat point, and
 * after eating it heads to catOutPoint. Facing is held in the sign of CatObj's x scale plus a
 * fixed rotation, and bool flags shared with animator callbacks order the turns, jumps and
 * landings.
 */
using System.Collections.Generic;
using UnityEngine;
using AGF;
using LuaFramework;


public class CatBehaviourController : MonoBehaviour
{
    Animator _animatorController;
    public int RandomPositionMaxWeight = 50;//猫的随机位置权重[0,rpMaxWeight]
    public int RandomSpecialAnimationWeight = 30;
    /// <summary>
    /// Chance of switching floors for each new random point. RandomCatPointFloor switches when a
    /// roll of 1 to 100 is below this value, so the default 10 gives 9 chances in 100.
    /// </summary>
    public int RandomChangeFloorWeight = 10;
    public float RotateSpeed = 60f;
    public float MoveSpeed = 10f;
    public float MaxRandomPointStayTime = 20f;
    public float MinRandomPointStayTime = 5f;
    public float RunSpeed = 10f;
    /// <summary>
    /// The cat runs to the food only when the x gap to the chosen eat point is larger than this and
    /// the cat is on floor 1.
    /// </summary>
    public float NeedRunDistance = 2f;
    /// <summary>
    /// RunToTarget stops running and goes back to a walk once the x gap to the target drops below
    /// this.
    /// </summary>
    public float StopRunDistance = 0.5f;
    /// <summary>
    /// Multiplies the jump duration when the jump goes to a lower floor.
    /// </summary>
    public float JumpDownTimeScale = 0.8f;
    /// <summary>
    /// Base jump duration in seconds: jumpTime reaches 1 after this many seconds, before
    /// JumpDownTimeScale is applied.
    /// </summary>
    public float JumpSpeedScale = 0.3f;
    private GameObject CatObj;
    private float ScreenTotalWidth;
    public Camera targetCamera;
    public CatPoint startMoveToPoint;
    public CatPoint catOutPoint;
    public CatPoint[] eatPoints;
    public CatPoint SleepPoint;
    public GameObject Food;
    public GameObject TravellingLabel;
    private List<CatPoint> pointList = new List<CatPoint>();
    private List<SpawnArea> areaList = new List<SpawnArea>();
    /// <summary>
    /// Horizontal band in world space where random points for one floor are placed, all at one
    /// fixed height.
    /// </summary>
    class SpawnArea
    {
        public float MostLeftPointX;
        public float MostRightPointX;
        public float Height;
        public int Floor;
        public SpawnArea(float leftx, float rightx,float height,int floor)
        {
            MostLeftPointX = leftx;
            MostRightPointX = rightx;
            Height = height;
            Floor = floor;
        }
    };//设置生成的区域
    public GameObject HeightPoint;//猫高度位置的参照GameObject（空物体）
    public GameObject FirstFloorMostLeftPoint;
    public GameObject FirstFloorMostRightPoint;
    public GameObject SecondFloorMostLeftPoint;
    public GameObject SecondFloorMostRightPoint;
    public GameObject ThirdFloorMostLeftPoint;
    public GameObject ThirdFloorMostRightPoint;
    public CatPoint FirstFloorJumpPoint;
    public CatPoint SecondFloorJumpPoint;
    public CatPoint ThirdFloorJumpPoint;

    private CatAnimatorHelper animatorHelper;
    private CatAnimatorHelper.CatAnimatorState curAnimatorState;//cat状态机
    private GameObject pointPrefab;//point预设体
    private CatPoint curTargetPoint;//当前目标位置
    private CatPoint lastTargetPoint;//上一个目标位置
    private CatPoint nextTargetPoint;//下一个目标位置
    /// <summary>
    /// The floor the cat actually stands on, 1 to 3. It is compared with target floors to decide
    /// whether the cat must first go to a jump point.
    /// </summary>
    private int curCatFloor = 1;//猫在第几层
    /// <summary>
    /// While this is set, new points are forced onto floor 1, SpawnPoint teleports the cat onto
    /// them, and MoveToTargetPosition treats the cat as already arrived.
    /// </summary>
    private bool bSpwanStartPoint;//生成初始位置
    private bool bTravelling;//旅行
    private AudioSource audioSource;
    private bool bDisabled;

    //猫不同的状态
    private bool bstartRotate;  //猫开始旋转
    private bool bArrived;  //到达point位置
    private bool bRunning;  //猫处于run状态
    private bool bStartJump;    //猫开始跳跃状态
    private bool bjumpDown; //猫跳下的动作
    private float jumpTime; //猫 时间插值 做跳跃
    private bool bJumpToThirdFloor; //猫跳到三楼
    private bool bJumpLandFloor;    //猫跳到新的楼层
    private bool bInAir;    //猫在空中
    private bool bPlayingSpecialAnimation;  //猫在播放新的动画
    private bool bchangedToEatState;    //猫的状态被设置成吃饭状态
    private bool bneedRunToFood;    //猫要跑向食物的地方

    //控制猫朝向
    private Quaternion startangle;
    private Quaternion endangle;
    private float percent;
    private bool bRotated;
    /// <summary>
    /// Set when a turn was made by rotating 180 degrees instead of flipping the scale. Until the
    /// arrival branch flips the scale and snaps the rotation back, the scale sign reads backwards.
    /// </summary>
    private bool bHasRotate;
    private bool bEatRotate;

    void Awake()
    {
        // audioSource is private and unassigned at this point, so a new AudioSource is added to
        // this object for PlayCatSoundEffect.
        if(audioSource == null)
        {
            audioSource = transform.gameObject.AddComponent<AudioSource>();
        }
    }

    // Use this for initialization
    void Start()
    {
        if(PlayerData.GetInstance().IsCatTravelling() == true)
        {
            bTravelling = true;
            Debug.Log("Cat is Travelling!!!!!");
        }
        //set up animator controller
        _animatorController = GetComponentInChildren<Animator>();
        // The helper reports animator state changes, special animations and immediate facing
        // requests back through the three callbacks below.
        animatorHelper = gameObject.AddComponent<CatAnimatorHelper>();
        animatorHelper.SetAnimatorController(_animatorController);
        animatorHelper.onChangeCatAnimatorState += OnChangeCurAnimatorState;
        animatorHelper.OnHasPlayApecialAnimation += OnStartPlaySpecialAnimation;
        animatorHelper.onNeedRotateMesh += RotateMeshImmediately;
        animatorHelper.RandomSpecialAnimationWeight = RandomSpecialAnimationWeight;
        // The moving body is the parent of this object, so every position, scale and rotation
        // change is applied to CatObj.
        CatObj = transform.parent.gameObject;
        curAnimatorState = CatAnimatorHelper.CatAnimatorState.ECAS_Null;
        if(pointPrefab == null)
        {
            pointPrefab = LuaHelper.GetResManager().LoadAssetByAssetName("Cat/CatPoint", ".prefab", "Assets/Content/Prefabs/AB_Prefab") as GameObject;
        }
        if (targetCamera == null)
        {
            targetCamera = FindObjectOfType<Camera>();
        }
        //然后计算 生成区域
        //1. 计算屏幕区域
        // World-space width of the screen, measured between the bottom-left and top-right
        // screen corners.
        ScreenTotalWidth = Mathf.Abs(targetCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height)).x
            - targetCamera.ScreenToWorldPoint(new Vector3(0f, 0f)).x);
        // Floor numbers come from areaList.Count+1, which gives 1, 2 and 3 in the order the areas
        // are added; SpawnPoint matches on these numbers.
        areaList.Add(new SpawnArea(FirstFloorMostLeftPoint.transform.position.x,
            FirstFloorMostRightPoint.transform.position.x, FirstFloorMostRightPoint.transform.position.y,areaList.Count+1));
        areaList.Add(new SpawnArea(SecondFloorMostLeftPoint.transform.position.x,
            SecondFloorMostLeftPoint.transform.position.x, SecondFloorMostRightPoint.transform.position.y, areaList.Count+1));
        areaList.Add(new SpawnArea(ThirdFloorMostLeftPoint.transform.position.x,
            ThirdFloorMostRightPoint.transform.position.x, ThirdFloorMostRightPoint.transform.position.y, areaList.Count+1));
        // In the main level the cat keeps its x and only snaps to the start point's height.
        // Otherwise, unless the cat is travelling, a floor-1 start point is spawned and the cat is
        // teleported onto it.
        if (PlayerData.GetInstance().GetIsCatInMainLevel())
        {
            curTargetPoint = startMoveToPoint;
            Vector3 pos = CatObj.transform.position;
            pos.y = curTargetPoint.transform.position.y;
            CatObj.transform.position = pos;
        }else if (!bTravelling)
        {
            bSpwanStartPoint = true;
            SpawnPoint();
        }

        //register delegates on the cat points
        for (int i = 0; i < eatPoints.Length; i++)
        {
            // Each fixed point asks for a new random point when it is done; eat points also report
            // when eating starts and finishes.
            eatPoints[i].onChangePoint = OnRequestPoint;
            eatPoints[i].onFinishEat = OnFinishEat;
            eatPoints[i].onStartEat = OnStartEat;
        }
        startMoveToPoint.onChangePoint = OnRequestPoint;
        catOutPoint.onChangePoint = OnRequestPoint;
        SleepPoint.onChangePoint = OnRequestPoint;
    }

    void OnEnable()
    {
        // bDisabled is false on the first enable, which runs before Start. This reset therefore
        // only happens on later re-enables, once the animator and helper exist.
        if (bDisabled)
        {
            SpawnPoint();
            bDisabled = false;
            _animatorController.Play("Null");
            curAnimatorState = CatAnimatorHelper.CatAnimatorState.ECAS_Null;
            RotateMeshImmediately(-1);
        }
    }

    void OnChangeCurAnimatorState(CatAnimatorHelper.CatAnimatorState targetState)
    {
        curAnimatorState = targetState;
    }

    int RandomCatPointFloor()
    {
        // Returns floor 1 for a start point. Otherwise a switch sends floor 3 to floor 1 and any
        // other floor to floor 3, so floor 2 is never chosen by a switch, only kept.
        bool ChangeFloor = false;
        int Floor = 1;
        // Example: with weight 10, rolls of 1 to 9 switch floors and rolls of 10 to 100 keep
        // curCatFloor.
        int rand = Random.Range(1, 101);
        if (rand < RandomChangeFloorWeight)
            ChangeFloor = true;
        if (bSpwanStartPoint)
        {
            Floor = 1;
            curCatFloor = Floor;
        }
        else
        {
            if (ChangeFloor)
            {
                //需要换层
                if(curCatFloor == 3)
                {
                    Floor = 1;
                }
                else
                {
                    Floor = 3;
                }
            }else{
                Floor = curCatFloor;
            }
        }
        return Floor;
    }

    //生成目标位置
    void SpawnPoint()
    {
        // A new point is parented under HeightPoint, added to the list, given a random position on
        // its floor and made the current target.
        if (pointPrefab != null)
        {
            GameObject point = GameObject.Instantiate(pointPrefab, HeightPoint.transform);
            CatPoint targetpoint = point.GetComponent<CatPoint>();
            pointList.Add(targetpoint);
            // Integer Random.Range excludes its upper bound, so the default 50 yields weights from
            // 1 to 49.
            int weight = Random.Range(1, RandomPositionMaxWeight);
            int Floor = RandomCatPointFloor();
            Vector3 pos = Vector3.zero;
            //画出来的点的位置应该是在屏幕外部，需要在区域内
            foreach(SpawnArea area in areaList)
            {
                if(area.Floor == Floor)
                {
                    pos.x = Random.Range(area.MostLeftPointX,area.MostRightPointX);
                    pos.y = area.Height;
                    pos.z = 0;
                }
            }
            // Picks the enum value numbered 2, 3 or 4 as the animation state played at the point.
            int animationNum = Random.Range(2, 5);
            targetpoint.SetCatPoint(weight, pos, Random.Range(MinRandomPointStayTime, MaxRandomPointStayTime), CatPoint.PointFunction.EPT_RandomEvent,
                                                                                               (CatAnimatorHelper.CatAnimatorState)(animationNum));
            targetpoint.onChangePoint = OnRequestPoint;//register delegate for point's change
            targetpoint.Floor = Floor;
            SetCatState(targetpoint);//根据指定信息 设置猫的状态
            point.transform.position = pos;
            // Only for start points: the cat moves straight onto the point, keeps its own depth,
            // and starts the point's animation.
            if (bSpwanStartPoint)// Spawn the cat in(spwan)
            {
                Vector3 catpos = curTargetPoint.transform.position;
                catpos.z = CatObj.transform.position.z;
                CatObj.transform.position = catpos;
                animatorHelper.SwitchAniamtionState(curTargetPoint.pointAnimatorState,
                                                        curAnimatorState);
            }
            bArrived = false;
        }
    }

    /// <summary>
    /// Clearing bArrived lets MoveToTargetPosition walk toward the new point. Dropping the
    /// start-point flag lets later points use random floors.
    /// </summary>
    void OnRequestPoint()
    {
        bArrived = false;
        if (bSpwanStartPoint)
        {
            bSpwanStartPoint = false;
        }
        SpawnPoint();
    }

    /// <summary>
    /// Update compares the floors of lastTargetPoint and curTargetPoint to decide whether the cat
    /// must change floors.
    /// </summary>
    void SetCatState(CatPoint cp)
    {
        lastTargetPoint = curTargetPoint;
        curTargetPoint = cp;
    }

    //设置猫 到位置的位置
    void MoveToTargetPosition(CatPoint targetPoint)
    {
        // Called every frame with either the real target or a jump point. The first branch walks
        // toward it; the second handles arrival, turning, animations and point notifications.
        if (targetPoint == null)
            return;
        //固定方法：设置猫移动到目标位置
        float distanceX = Mathf.Abs(targetPoint.transform.position.x - CatObj.transform.position.x);
        if (distanceX > 0.1f && bSpwanStartPoint == false && !bArrived)
        {
            // Called each frame until arrival. RunToTarget moves the cat only while the Run state
            // plays; otherwise the walk step below does the moving.
            animatorHelper.SwitchAniamtionState(CatAnimatorHelper.CatAnimatorState.ECAS_Walk, curAnimatorState);//默认播放走路动画
            RunToTarget();
            // The cat only moves while the current Walk_ animation state plays, so transitions and
            // turns pause the walk step.
            if (_animatorController.GetCurrentAnimatorStateInfo(0).IsName("Walk_" + animatorHelper.walkState))//每当播放完走路动画后，循环播放走路动画
            {
                if(bTravelling || bArrived)
                {
                    return;
                }
                // With the food hidden and the cat away from home, only a walk to catOutPoint goes
                // on.
                if(Food.activeInHierarchy == false && AGF.Singleton<FW_SystemSetting>.Instance.GetIsCatInHome() == false && targetPoint != catOutPoint)
                {
                    return;
                }
                if(AGF.Singleton<FW_SystemSetting>.Instance.GetIsInCatCallBackTutorial() == true)
                    return;
                // Decides once per leg whether the cat faces away from the target. rotated inverts
                // the scale check when an earlier 180-degree turn left the scale sign stale.
                // Example: scale.x is 1, bHasRotate is false and the target is to the left, so 1 >
                // 0 and a turn starts.
                if (!bRotated)
                {
                    int rotated = 1;
                    if(bHasRotate)
                    {
                        rotated = -1;
                    }
                    if (CatObj.transform.position.x > targetPoint.PointPositoin.x)//猫需要朝左走
                    {
                        if (CatObj.transform.localScale.x*rotated > 0)
                        {
                            OnStartRotate();
                        }
                    }
                    else if (CatObj.transform.position.x < targetPoint.PointPositoin.x)
                    {
                        //猫需要朝右走
                        if (CatObj.transform.localScale.x*rotated < 0)
                        {
                            OnStartRotate();
                        }
                    }
                    // Each 180-degree turn toggles bHasRotate, since two turns cancel each other
                    // out.
                    if (bstartRotate)
                    {
                        if(!bHasRotate)
                        {
                            bHasRotate = true;//需要被旋转过
                        }else{
                            bHasRotate = false;//不需要被旋转过
                        }
                    }
                    bRotated = true;
                }
                // Waits until any turn has finished before swapping Walk for Run.
                if(bneedRunToFood && !bstartRotate)
                {
                    var dic = new Dictionary<string, int>{
                        {"Walk",-1},
                        {"Run",1},
                    };
                    animatorHelper.ChangeAnimationState(dic);//添加附加动画
                    bneedRunToFood = false;
                    bRunning = true;
                    Debug.Log("Start Run");
                }
                Vector3 curpos = CatObj.transform.position;
                // Dividing scale.x by its absolute value gives ±1. With a scale of -2, for
                // example, the cat moves along -forward at MoveSpeed units per second.
                Vector3 pos = curpos + CatObj.transform.forward
                                * Time.deltaTime*MoveSpeed*CatObj.transform.localScale.x/Mathf.Abs(CatObj.transform.localScale.x);
                pos.z = curpos.z;
                // Height is only snapped when the target is on the cat's floor; jump points on
                // other floors leave y alone.
                if(curCatFloor == targetPoint.Floor)
                {
                    pos.y = targetPoint.transform.position.y;
                }
                CatObj.transform.position = pos;
                // Being within 0.1 on x counts as arrival, and the else branch takes over on the
                // following frames.
                if (Mathf.Abs(targetPoint.transform.position.x - CatObj.transform.position.x) < 0.1f)
                {
                    bArrived = true;
                }
            }
        }else{
            // Arrival: first wait for a running turn to end, then turn any pending 180-degree
            // rotation into a scale flip with the standard rotation.
            if(bstartRotate)
                return;
            if(bHasRotate)//需要旋转到另外的方向
            {
                CatObj.transform.localScale *= -1;
                if(CatObj.transform.localScale.x > 0)
                {
                    CatObj.transform.rotation = Quaternion.Euler(0f,90f,0f);
                }else{
                    CatObj.transform.rotation = Quaternion.Euler(0, 90f, 180f);//cat的初始朝向是朝左边的
                }
                bHasRotate = false;
            }
            // Eat and jump points need a specific facing. If a turn starts here, the arrival steps
            // wait until it finishes.
            if(IsNeedRotateCatAgain(targetPoint))
                return;
            animatorHelper.SwitchAniamtionState(targetPoint.pointAnimatorState,
                                                            curAnimatorState, targetPoint.Floor > curTargetPoint.Floor);
			// Reaching the exit while travelling shows the label and fires the leave-home
			// delegate. This happens once, because the label stays active afterwards.
			if (catOutPoint.PointPositoin == targetPoint.PointPositoin)
			{
				if (PlayerData.GetInstance().IsCatTravelling() == true)
                {
                    bTravelling = true;
                }
				if (TravellingLabel.activeInHierarchy == false && PlayerData.GetInstance().IsCatTravelling() == true)
				{
					TravellingLabel.SetActive(true);
					if (PlayerData.GetInstance().delageteOnCatLeaveHome != null)
					{
						PlayerData.GetInstance().delageteOnCatLeaveHome();
					}
				}
			}
            if (targetPoint.pointAnimatorState != CatAnimatorHelper.CatAnimatorState.ECAS_JumpUp)
            {
                // Passes this frame's deltaTime to the point on every frame the cat stays there.
                targetPoint.OnCatArrivePoint(Time.deltaTime);
            }
            else
            {
                animatorHelper.SwitchAniamtionState(CatAnimatorHelper.CatAnimatorState.ECAS_JumpUp,
                                                            curAnimatorState, targetPoint.Floor > curTargetPoint.Floor);
                //三楼跳到二楼
                if (curTargetPoint.Floor == 3 && curCatFloor == 2 && targetPoint.Floor == 2 && bJumpToThirdFloor == false)
                {
                    // When the final target is on floor 3 and the cat is on floor 2 at a floor-2
                    // jump point, JumpAgain chains a second jump and FinishJump later sets the
                    // floor to 3.
                    _animatorController.SetInteger("JumpAgain", 1);
                    bJumpToThirdFloor = true;
                }

                // Once the cat is headed for food, the jump up is swapped for a jump down.
                if (bchangedToEatState == true)
                {
                    _animatorController.SetInteger("JumpUp", -1);
                    _animatorController.SetInteger("JumpDown", 1);
                }
            }
            // Allows a fresh facing check when the next leg starts.
            bRotated = false;
        }
    }

    /// <summary>
    /// jumpTime is a progress value from 0 to 1 that FinishJump resets. Lerp clamps values past 1,
    /// so the cat stays at landPoint until that reset.
    /// </summary>
    void Jump(CatPoint startPoint,CatPoint landPoint)
    {
        Vector3 landpos = landPoint.transform.position;
        landpos.z = CatObj.transform.position.z;
        float timeScale = 1f;
        if (startPoint.Floor > landPoint.Floor)
        {
            bjumpDown = true;
            timeScale *= JumpDownTimeScale;
        }
        // Example: a JumpSpeedScale of 0.3 gives a 0.3 s jump upward; a jump downward is scaled by
        // 0.8 to 0.24 s.
        jumpTime += Time.deltaTime * (1f / (JumpSpeedScale * timeScale));
        // The cat keeps its own depth through the jump, as SpawnPoint keeps it.
        Vector3 pos = Vector3.Lerp(startPoint.transform.position, landpos, jumpTime);
        pos.z = landpos.z;
        CatObj.transform.position = pos;
    }

    /// <summary>
    /// Update calls Jump every frame while bStartJump is set. bInAir stops OnChangeToEatState from
    /// acting mid-jump.
    /// </summary>
    void CatStartJump()
    {
        bStartJump = true;
        bJumpLandFloor = false;
        bInAir = true;
        _animatorController.SetInteger("JumpAgain", 0);
        // On floor 2 the cat may be partway along its route, so arrival is cleared to keep it
        // walking after landing.
        if (curCatFloor == 2)
        {
            bArrived = false;
        }
    }

    /// <summary>
    /// Ends the jump and clears the turn flags. A chained jump to floor 3 commits its floor change
    /// here.
    /// </summary>
    void FinishJump()
    {
        bStartJump = false;
        bEatRotate = false;
        bstartRotate = false;
        jumpTime = 0f;
        if (bJumpToThirdFloor)
        {
            curCatFloor = 3;
            bJumpToThirdFloor = false;
        }
    }

    /// <summary>
    /// Update reads bJumpLandFloor to raise the floor from 1 to 2.
    /// </summary>
    void OnLand()
    {
        bJumpLandFloor = true;
        bInAir = false;
    }

    /// <summary>
    /// Each downward landing lowers the floor by one, and reaching floor 1 ends the downward
    /// sequence.
    /// </summary>
    void OnJumpDownLand()
    {
        if (curCatFloor == 3)
        {
            curCatFloor = 2;
        }
        else if (curCatFloor == 2)
        {
            curCatFloor = 1;
            bjumpDown = false;
            // When the target is an eat point, the cat is flipped on landing so it faces the other
            // way.
            if (curTargetPoint.pointAnimatorState == CatAnimatorHelper.CatAnimatorState.ECAS_Eat)
            {
                CatObj.transform.localScale *= -1;
                if (CatObj.transform.localScale.x > 0)
                {
                    CatObj.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
                }
                else
                {
                    CatObj.transform.rotation = Quaternion.Euler(0, 90f, 180f);//cat的初始朝向是朝左边的
                }
            }
        }
    }

    void OnStartPlaySpecialAnimation()//做一个动作是否完
    {
        bPlayingSpecialAnimation = true;
    }

    void OnEndPlaySpecialAnimation()//结束当前状态
    {
        bPlayingSpecialAnimation = false;
    }

    /// <summary>
    /// Tells the current point that the cat has stayed for MaxRandomPointStayTime.
    /// </summary>
    void OnAnimationEnd()
    {
        curTargetPoint.OnCatArrivePoint(MaxRandomPointStayTime);
    }

    /// <summary>
    /// Moves the cat at RunSpeed only while the animator is in Run and bRunning is set, snapping y
    /// to the target's height.
    /// </summary>
    void RunToTarget()
    {
        if (_animatorController.GetCurrentAnimatorStateInfo(0).IsName("Run") && bRunning)//每当播放完走路动画后，循环播放走路动画
        {
            Vector3 curpos = CatObj.transform.position;
            Vector3 pos = curpos + CatObj.transform.forward
                                * Time.deltaTime * RunSpeed * CatObj.transform.localScale.x / Mathf.Abs(CatObj.transform.localScale.x);
            pos.z = curpos.z;
            pos.y = curTargetPoint.transform.position.y;
            CatObj.transform.position = pos;
            Debug.Log("Running");
            if (Mathf.Abs(curTargetPoint.transform.position.x - CatObj.transform.position.x) < StopRunDistance)
            {
                bRunning = false;
                var dic = new Dictionary<string, int>{
                {"Run",0},
                {"Walk",animatorHelper.RandomWalkState()},
                };
                animatorHelper.ChangeAnimationState(dic);//添加附加动画
            }
        }
    }

    /// <summary>
    /// Runs every frame but only acts when the food is shown, no eat target is set yet, the cat is
    /// on its target's floor and it is not in the air.
    /// </summary>
    void OnChangeToEatState()
    {
        if(Food.activeInHierarchy == false)
        {
            return;
        }
        if(bchangedToEatState == true || curTargetPoint.Floor != curCatFloor || bInAir)
            return;
        if (bSpwanStartPoint)
        {
            bSpwanStartPoint = false;
        }
        bneedRunToFood = false;
        // Needs at least one eat point. Picks the one nearest in 3D and keeps the earlier index on
        // ties.
        CatPoint eatPoint = eatPoints[0];
        for (int i = 0; i < eatPoints.Length; i++)
        {
            if (Vector3.Distance(CatObj.transform.position, eatPoints[i].transform.position) < Vector3.Distance(CatObj.transform.position, eatPoint.transform.position))
            {
                eatPoint = eatPoints[i];
            }
        }
        // Example: the cat is at x 5 and the eat point at x 1 on floor 1. The gap of 4 exceeds the
        // default 2, so the cat runs.
        if (Mathf.Abs(eatPoint.transform.position.x-CatObj.transform.position.x) > NeedRunDistance && curCatFloor == 1)
        {
            bneedRunToFood = true;
            Debug.Log("Run");
        }

        //设置猫初始的朝向
        bArrived = false;
        SetCatState(eatPoint);
        bRotated = false;
        bchangedToEatState = true;
    }

    /// <summary>
    /// Hiding Food stops OnChangeToEatState from choosing an eat point again, and the cat then
    /// walks to catOutPoint.
    /// </summary>
    public void OnFinishEat()
    {
        Food.SetActive(false);
        bchangedToEatState = false;
        bArrived = false;
        bEatRotate = false;
        curTargetPoint = catOutPoint;
        _animatorController.SetInteger("FinishEat", 1);
    }

    void OnStartEat()
    {
        // Acts only while the Eat state plays; otherwise nothing changes and no sound plays.
        if (_animatorController.GetCurrentAnimatorStateInfo(0).IsName("Eat"))
        {
            var dic = new Dictionary<string, int>{
                {"Eat",1},
            };
            animatorHelper.ChangeAnimationState(dic);//添加附加动画
            PlayCatSoundEffect("cat3");
        }
    }

    void PlayCatSoundEffect(string soundName)
    {
        // Plays nothing while the cat is travelling.
        if(PlayerData.GetInstance().IsCatTravelling() == false)
            LuaHelper.GetSoundManager().PlaySoundEffectByOtherAudioSource(soundName,audioSource:audioSource);
    }

    void PlayCatSound()//播放猫的叫声
    {
        PlayCatSoundEffect("cat1");
    }

    //RotateController
    void OnStartRotate()//开始旋转
    {
        // Records a 180-degree yaw turn, which CatRotate blends over one second.
        bstartRotate = true;
        Vector3 tmpangle = CatObj.transform.eulerAngles;
        startangle = Quaternion.Euler(tmpangle);
        tmpangle.y = tmpangle.y + 180;
        endangle = Quaternion.Euler(tmpangle);
        percent = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // When travelling ends, a new random point is spawned only if there is no target.
        if(PlayerData.GetInstance().IsCatTravelling() == false && bTravelling == true)
        {
            bTravelling = false;
            if(curTargetPoint == null)
            {
                SpawnPoint();
            }
        }
        OnChangeToEatState();
        // When the floors differ, the cat first walks to the jump point of its current floor
        // instead of to the target.
        if (lastTargetPoint != null && curTargetPoint.Floor != lastTargetPoint.Floor && curCatFloor != curTargetPoint.Floor)
        {
            if (curCatFloor == 1)
            {
                MoveToTargetPosition(FirstFloorJumpPoint);
                // A landing from floor 1 always puts the cat on floor 2.
                if (bJumpLandFloor)
                {
                    curCatFloor = 2;
                }
            }
            else if (curCatFloor == 2)
            {
                MoveToTargetPosition(SecondFloorJumpPoint);
            }
            else if (curCatFloor == 3)
            {
                MoveToTargetPosition(ThirdFloorJumpPoint);
            }
        }
        else
        {
            MoveToTargetPosition(curTargetPoint);
        }

        if (bstartRotate)
        {
            CatRotate();
        }

        // Picks the jump endpoints from the current floor. On floor 2, bjumpDown chooses between
        // jumping down and jumping up.
        if (bStartJump)
        {
            //一楼的吃食台 跳跃
            if (curCatFloor == 1)
            {
                Jump(FirstFloorJumpPoint, SecondFloorJumpPoint);
            }
            else if (curCatFloor == 2)//二楼的吃食台 跳跃
            {
                if (bjumpDown)
                {
                    Jump(SecondFloorJumpPoint, FirstFloorJumpPoint);
                }
                else
                {
                    Jump(SecondFloorJumpPoint, ThirdFloorJumpPoint);
                }
            }
            else if (curCatFloor == 3)//三楼的吃食台 跳跃
            {
                Jump(ThirdFloorJumpPoint, SecondFloorJumpPoint);
            }
        }
        //test code
        if (Input.GetKeyDown(KeyCode.Q))
        {
            // Q shortens stays to 4 to 6 s and raises the switch chance to 79 in 100; W stops
            // floor changes; A shows the food.
            MaxRandomPointStayTime = 6f;
            MinRandomPointStayTime = 4f;
            RandomChangeFloorWeight = 80;
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            RandomChangeFloorWeight = 0;
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            Food.SetActive(true);
        }
    }

    void CatRotate()
    {
        // percent grows by deltaTime, so the turn lasts about one second, and the cat keeps moving
        // forward while it turns.
        percent += Time.deltaTime;
        CatObj.transform.rotation = Quaternion.Lerp(startangle, endangle, percent);
        //移动
        Vector3 curpos = CatObj.transform.position;
        Vector3 pos = curpos + CatObj.transform.forward
                                 * Time.deltaTime * MoveSpeed * CatObj.transform.localScale.x / Mathf.Abs(CatObj.transform.localScale.x);
        pos.z = curpos.z;
        CatObj.transform.position = pos;
        // The turn ends by forcing the walk state back through the helper.
        if (percent >= 1f)
        {
            bstartRotate = false;
            percent = 0f;
            var dic = new Dictionary<string, int>
            {
                { "Walk", animatorHelper.walkState },
            };
            curAnimatorState = CatAnimatorHelper.CatAnimatorState.ECAS_Walk;
            animatorHelper.ChangeAnimationState(dic);
        }
    }

    /// <summary>
    /// Checks the facing required at eat and jump points. bEatRotate allows only one such turn
    /// until FinishJump or OnFinishEat clears it.
    /// </summary>
    bool IsNeedRotateCatAgain(CatPoint targetPoint)
    {
        bool IsRotating = false;
        if (bEatRotate == false)
        {
            // Needs at least two eat points: index 0 expects a positive scale (facing right) and
            // index 1 a negative one (facing left).
            if (targetPoint.PointPositoin == eatPoints[0].PointPositoin)//点位在吃食台左边
            {
                if (CatObj.transform.localScale.x < 0)
                {
                    OnStartRotate();
                }
            }
            else if (targetPoint.PointPositoin == eatPoints[1].PointPositoin)//点位在吃食台右边
            {
                if (CatObj.transform.localScale.x > 0)
                {
                    OnStartRotate();
                }
            }
            else if (targetPoint.PointPositoin == FirstFloorJumpPoint.PointPositoin)//点位在1楼跳跃台左边
            {
                if (CatObj.transform.localScale.x < 0 && curTargetPoint.Floor > FirstFloorJumpPoint.Floor)
                {
                    OnStartRotate();
                }
            }
            else if (targetPoint.PointPositoin == SecondFloorJumpPoint.PointPositoin)//点位在2楼跳跃台左边
            {
                if (CatObj.transform.localScale.x > 0)
                {
                    OnStartRotate();
                }
            }
            else if (targetPoint.PointPositoin == ThirdFloorJumpPoint.PointPositoin)//点位在3楼跳跃台左边
            {
                // When the target is below floor 3, the turn is flagged at once but only started
                // once a Walk_1 or Walk_2 state plays.
                if (CatObj.transform.localScale.x < 0 && curTargetPoint.Floor < ThirdFloorJumpPoint.Floor)
                {
                    animatorHelper.SwitchAniamtionState(CatAnimatorHelper.CatAnimatorState.ECAS_Walk, curAnimatorState);
                    bEatRotate = true;
                    bHasRotate = true;
                    IsRotating = true;
                    //通过这个判断是为了让猫从三楼跳到二楼没有问题
                    if (_animatorController.GetCurrentAnimatorStateInfo(0).IsName("Walk_" + 1)
                                || _animatorController.GetCurrentAnimatorStateInfo(0).IsName("Walk_" + 2))
                    {
                        OnStartRotate();
                    }
                }
            }
            if (bstartRotate)
            {
                animatorHelper.SwitchAniamtionState(CatAnimatorHelper.CatAnimatorState.ECAS_Walk, curAnimatorState);
                bEatRotate = true;
                bHasRotate = true;
                IsRotating = true;
            }
        }
        return IsRotating;
    }

    //触发器停下
    void OnTriggerEnter(Collider other)
    {
        // A trigger point becomes the current target only if it is flagged for trigger events, the
        // sign of its TriggerDirection matches the cat's standard facing, and the cat is walking.
        CatPoint cp = other.GetComponent<CatPoint>();
        if (cp != null && cp.IsNeedTriggerEvent())
        {
            if ((CatObj.transform.rotation == Quaternion.Euler(0, 90f, 180f) // cat在朝左
                    && cp.TriggerDirection < 0 )
                || (CatObj.transform.rotation == Quaternion.Euler(0, 90f, 0) // cat 在朝右
                    && cp.TriggerDirection > 0))
            {
                if (_animatorController.GetCurrentAnimatorStateInfo(0).IsName("Walk_" + animatorHelper.walkState))
                {
                    SetCatState(cp);
                }
            }
        }
    }

    //倒计时结束的时候 朝向目标用的方法
    void RotateMeshImmediately(int dir)
    {
        // A positive dir faces the cat right with a positive scale, a negative dir faces it left,
        // and zero leaves the cat unchanged.
        if (dir > 0)
        {
            if(CatObj.transform.localScale.x < 0)
            {
                CatObj.transform.localScale *= -1;
            }
            CatObj.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        }
        else if (dir < 0)
        {
            if(CatObj.transform.localScale.x > 0)
            {
                CatObj.transform.localScale *= -1;
            }
            CatObj.transform.rotation = Quaternion.Euler(0, 90f, 180f);
        }
    }

    /// <summary>
    /// A travelling cat is parked at the exit, facing left, with the food hidden. Otherwise the
    /// facing and turn state are reset so that OnEnable's SpawnPoint teleports the cat to a floor-1
    /// point.
    /// </summary>
    void OnDisable()
    {
        bDisabled = true;
        if (PlayerData.GetInstance().IsCatTravelling() == true)
        {
            Food.SetActive(false);
            AGF.Singleton<FW_SystemSetting>.Instance.SetIsCatInHome(false);
            CatObj.transform.position = catOutPoint.transform.position;
            RotateMeshImmediately(-1);
        }
        else
        {
            bSpwanStartPoint = true;
            RotateMeshImmediately(1);
            bRotated = false;
            bstartRotate = false;
            bHasRotate = false;
        }
    }
}
