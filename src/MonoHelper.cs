/*
 * A scene-wide singleton component that forwards Unity lifecycle callbacks to public Action
 * fields, and reports level progress through PriviFenSDKUtils.ReportLevel. On entering a level
 * (OnInitOk or ReportEnter), it stores the target's group and whether the target was already
 * finished. Later reports reuse those stored values, with a fourth argument of 1 on entry, 2 on
 * leaving an unfinished level, and 3 on finishing. runTime grows only while the app has focus and
 * is sent as whole seconds, never below 1.
 */
using UnityEngine;
using LuaFramework;

public class MonoHelper : MonoBehaviour
{
    private PlayerData playerData;
    private PolyGameSample polyGame;
    private TargetMeshSwitch_UI targetMeshSwitch_UI;
    /// <summary>
    /// Set on entry from the current target's ID and reused by the later reports.
    /// </summary>
    private int groupId;
    /// <summary>
    /// Whether the target was already finished when it was entered, not when the report is sent.
    /// </summary>
    private bool IsEnterFinished;
    /// <summary>
    /// True when the current target's ID is 0; this blocks ReportLevel and ReportFinishLevel.
    /// </summary>
    private bool IsEnterNull;
    /// <summary>
    /// While true, ReportLevel sends nothing; it is cleared each time the component is enabled.
    /// </summary>
    public bool IsReseted;
    private bool isPause;
    private bool isFocus;
    /// <summary>
    /// Seconds accumulated in Update while focused; reports send (int)runTime with a minimum of 1,
    /// e.g. 0.7 gives 1 and 12.9 gives 12.
    /// </summary>
    public float runTime;

    private static MonoHelper _monoHelper;
    public static MonoHelper Instance
    {
        get
        {
            if (null == _monoHelper)
            {
                // A missing helper is created on a new GameObject; AddComponent runs Awake at
                // once, which also assigns _monoHelper.
                _monoHelper = FindObjectOfType(typeof(MonoHelper)) as MonoHelper;
                if (null == _monoHelper)
                {
                    _monoHelper = new GameObject().AddComponent<MonoHelper>();
                }
                return _monoHelper;
            }
            else
            {
                return _monoHelper;
            }
        }
    }

    public System.Action onDestroy;
    public System.Action onUpdate;
    public System.Action onLateUpdate;
    public System.Action<bool> onEnable;
    public System.Action<bool> onBecameVisible;
    public System.Action onApplicationQuit;
    public System.Action<bool> onApplicationPause;
    public System.Action<bool> onApplicationFocus;

    void Awake() {
        // Awake always takes over the static reference, so the most recently woken instance is the
        // one Instance returns.
        _monoHelper = this;

        playerData = PlayerData.GetInstance();
        polyGame = FindObjectOfType<PolyGameSample>();
        // Subscriptions are made only if these objects already exist when Awake runs; ones created
        // later are not hooked up.
        if (polyGame != null) {
            polyGame.OnInitOk += OnInitOk;
        }
        targetMeshSwitch_UI = FindObjectOfType<TargetMeshSwitch_UI>();
        if (targetMeshSwitch_UI != null) {
            targetMeshSwitch_UI.onReturnBtnClick += onReturnBtnClick;
        }
    }

    void OnInitOk() {
        if (null == polyGame) {
            return;
        }
        if (null == polyGame.GetCurrentTargetMesh()) {
            return;
        }
        // A target ID of 0 marks the entry as empty and suppresses all reporting until a later
        // entry has a nonzero ID.
        IsEnterNull = 0 == polyGame.GetCurrentTargetMesh().polyMeshTargetID;
        if (IsEnterNull) {
            return;
        }
        groupId = DataManager.GetArtBookGroupByArtBookID(polyGame.GetCurrentTargetMesh().polyMeshTargetID);
        IsEnterFinished = playerData.IsFinishedByID(polyGame.GetCurrentTargetMesh().polyMeshTargetID);
        // Special FPS recording starts only on this entry path, not in ReportEnter.
        PelvoRiaFPSTool.Instance.StartRecordSpecialFPS();
        PriviFenSDKUtils.Instance.ReportLevel("1.0", polyGame.GetCurrentTargetMesh().polyMeshTargetID, groupId,1, 0, IsEnterFinished);
    }


    public void ReportEnter() {
        if (null == polyGame) {
            return;
        }
        if (null == polyGame.GetCurrentTargetMesh()) {
            return;
        }
        IsEnterNull = 0 == polyGame.GetCurrentTargetMesh().polyMeshTargetID;
        if (IsEnterNull) {
            return;
        }
        groupId = DataManager.GetArtBookGroupByArtBookID(polyGame.GetCurrentTargetMesh().polyMeshTargetID);
        IsEnterFinished = playerData.IsFinishedByID(polyGame.GetCurrentTargetMesh().polyMeshTargetID);
        PriviFenSDKUtils.Instance.ReportLevel("1.0", polyGame.GetCurrentTargetMesh().polyMeshTargetID, groupId, 1, 0, IsEnterFinished);
    }

    void OnApplicationFocus(bool focus) {
        isFocus = focus;
        if (onApplicationFocus != null) {
            onApplicationFocus(focus);
        }
    }

    void OnApplicationPause(bool pause) {
        if (onApplicationPause != null) {
            onApplicationPause(pause);
        }
        isPause = pause;
    }

    void OnApplicationQuit() {
        if (onApplicationQuit != null) {
            onApplicationQuit();
        }
        // Callbacks run first, then the leave report is sent.
        ReportLevel();
    }

    void onReturnBtnClick() {
        ReportLevel();
    }

    public void ReportLevel() {
        if (IsEnterNull) {
            return;
        }
        if (null == playerData || null == polyGame) {
            return;
        }
        PolyMeshTarget target = polyGame.GetCurrentTargetMesh();
        if (target == null) {
            return;
        }

        PriviFenSDKUtils ins = PriviFenSDKUtils.Instance;
        if (null == ins) {
            return;
        }
      
        int level = target.polyMeshTargetID;
        // The leave report is sent only for a level that is still unfinished and has not been
        // reset.
        if (!playerData.IsFinishedByID(level) && !IsReseted) {
            ins.ReportLevel("1.0", level, groupId,2, (int)runTime < 1 ? 1 : (int)runTime, IsEnterFinished);
        }
    }

    public void ReportFinishLevel()
    {
        if (IsEnterNull)
        {
            return;
        }
        if (null == playerData || null == polyGame)
        {
            return;
        }
        PolyMeshTarget target = polyGame.GetCurrentTargetMesh();
        if (target == null)
        {
            return;
        }

        PriviFenSDKUtils ins = PriviFenSDKUtils.Instance;
        if (null == ins)
        {
            return;
        }

        int level = target.polyMeshTargetID;
        // Unlike ReportLevel, this sends a report regardless of finished or reset state.
        ins.ReportLevel("1.0", level, groupId,3, (int)runTime < 1 ? 1 : (int)runTime, IsEnterFinished);
    }

    void OnBecameInvisible() {
        if (onBecameVisible != null) {
            // Becoming invisible is delivered through the same onBecameVisible callback, with
            // false.
            onBecameVisible(false);
        }
    }

    void OnBecameVisible() {
        if (onBecameVisible != null) {
            onBecameVisible(true);
        }
    }

    void OnDestroy() {
        if (onDestroy != null) {
            onDestroy();
        }
        if (polyGame != null) {
            // Unsubscribing keeps the scene objects from calling back into this destroyed
            // component.
            polyGame.OnInitOk -= OnInitOk;
        }
        if (targetMeshSwitch_UI != null) {
            targetMeshSwitch_UI.onReturnBtnClick -= onReturnBtnClick;
        }
    }

    void OnDisable() {
        if (onEnable != null) {
            // Disabling is delivered through onEnable, with false.
            onEnable(false);
        }
    }

    void OnEnable() {
        if (onEnable != null) {
            onEnable(true);
        }
        isPause = false;
        // Each enable assumes focus, so runTime starts accumulating again without waiting for a
        // focus event.
        isFocus = true;
        IsReseted = false;
    }

    void Update() {
        if (onUpdate != null) {
            onUpdate();
        }
        if (isFocus) {
            runTime += Time.deltaTime;
        }
    }
    
    void LateUpdate() {
        if (onLateUpdate != null) {
            onLateUpdate();
        }
    }
}
