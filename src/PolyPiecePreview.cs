/*
 * Runs one draggable triangle piece of an assembly puzzle, and the same component also drives the
 * short-lived effect objects that piece spawns (glass and scale flashes, flow lights, neighbour
 * hints). CreatePiece builds the GameObject, picks a material and loads tuning from JsonConfig;
 * Update then dispatches each frame by flags: slide to start, follow the touch while dragged,
 * revert the camera, tick effect timers, or slide into place. OnDrag starts a drag and asks
 * meshTarget whether the current position is accepted; on acceptance the piece slides to its
 * triangle centre and triggers the refresh, sound, button and flash sequence. OnEndDrag sends a
 * rejected piece back to its start and schedules a camera revert if the drag zoomed in. Camera
 * panning and zooming share the CameraStart*, CamNeedMoveDistance and camMovedDistance fields,
 * where 0 means "not captured yet".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AGF;
/// <summary>
/// These attributes make AddComponent in CreatePiece also add a MeshFilter and MeshRenderer, so the
/// GetComponent calls there and in SetMesh find them.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class PolyPiecePreview : MonoBehaviour
{
    /// <summary>
    /// Stored by CreatePiece and handed on unchanged to every hint and effect piece created from
    /// this one.
    /// </summary>
    Func<Vector3> onGetWorldPosition;

    Vector3 _startPosition;
    /// <summary>
    /// Setting the start position also caches the planar distance from the current position, with z
    /// ignored: from (0,0,-1) to (3,4,5) it stores 5.
    /// </summary>
    public Vector3 startPosition
    {
        set
        {
            _startPosition = value;
            Vector3 direction = _startPosition - transform.position;
            direction.z = 0;
            movetoStartPosDistance = direction.magnitude;
        }
        get
        {
            return _startPosition;
        }
    }

    float movetoStartPosDistance;
    /// <summary>
    /// previewScale is restored when a drag ends without assembly; targetScale is applied when a
    /// drag begins.
    /// </summary>
    public float previewScale;
    public float targetScale;
    /// <summary>
    /// True from the first OnDrag call until OnEndDrag or until the piece is accepted by
    /// meshTarget.
    /// </summary>
    bool bDrag;
    /// <summary>
    /// For the dragged piece this is the slot it must reach; for effect and hint pieces it is the
    /// triangle they draw.
    /// </summary>
    public PolyMeshGenerator.Triangle targetTriangle;
    public List<PolyMeshGenerator.Triangle> adjacentTriangles = new List<PolyMeshGenerator.Triangle>();
    public PolyMeshTarget meshTarget;
    public AssembledPiece_Button targetButton;
    PolyCameraController _camController;
    public PolyCameraController camController
    {
        set { _camController = value; }
    }
    bool _bstartMove;
    /// <summary>
    /// Write-only switch that makes Update run PieceMoveToStartPosTick; it clears itself when the
    /// piece arrives.
    /// </summary>
    public bool bStartMove { set { _bstartMove = value; } }
    /// <summary>
    /// Added to the touch's world point in KeepPieceOnTouchPosition, scaled by the controller's
    /// CameraSizeChangeDelta when that is non-zero.
    /// </summary>
    Vector3 Offset;


    /// <summary>
    /// Tint for neighbour hint pieces and for the flow light shown after a long drag.
    /// </summary>
    Color hintColor = new Color(125f / 255f, 173f / 255f, 171f / 255f);
    /// <summary>
    /// Set only on effect pieces: FlashEffect marks its pieces for AlphaChangeTick, FlowLightEffect
    /// marks its pieces for FlashTick.
    /// </summary>
    private bool bAlphaEffectPiece = false;
    private bool bFlashEffectPiece = false;
    /// <summary>
    /// Stays true until the first arrival at the start position, so only that arrival flashes and
    /// SetToSpawnPosition only works before it.
    /// </summary>
    bool bnewSpawned = true;
    /// <summary>
    /// Material index 1 to 5 selects a material from Resources; any other value keeps the
    /// renderer's default. Tuning is loaded before name and offset are set, and the final black
    /// color is written to this renderer's material instance.
    /// </summary>
    public static PolyPiecePreview CreatePiece(Func<Vector3> inOnGetWorldPosition, Vector3 offset, string name, int matindex = 1)
    {
        var newPiece = new GameObject();
        var previewPiece = newPiece.AddComponent<PolyPiecePreview>();
        previewPiece.onGetWorldPosition = inOnGetWorldPosition;
        var renderer = newPiece.GetComponent<MeshRenderer>();
        switch (matindex)
        {
            case 1:
                renderer.material = Resources.Load<Material>("Poly_Triangle");
                break;
            case 2:
                renderer.material = Resources.Load<Material>("Poly_FlowLight");
                break;
            case 3:
                renderer.material = Resources.Load<Material>("Poly_Glass");
                break;
            case 4:
                renderer.material = Resources.Load<Material>("Poly_Scale");
                break;
            case 5:
                renderer.material = Resources.Load<Material>("Poly_Shadow");
                break;
        }
        previewPiece.InitializedPreviewPiece();
        newPiece.name = name;
        previewPiece.Offset = offset;
        renderer.material.color = Color.black;

        return previewPiece;
    }

    /// <summary>
    /// Replaces the mesh with one generated from the given triangle; every spawner calls this right
    /// after CreatePiece.
    /// </summary>
    public void SetMesh(PolyMeshGenerator.Triangle inTriangle)
    {
        MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
        meshFilter.mesh = PolyMeshGenerator.GeneratedMeshByTriangle(inTriangle);
    }
    private float _startScale = 1.0f;
    private float _startAlpha = 1.0f;
    private float _scaleChangeSpeed = 1.0f;
    private float _alphaChangeSpeed = 1.0f;
    /// <summary>
    /// Lifetime countdown of an alpha-effect piece. FlashEffect overwrites it with the spawner's
    /// value plus any delay, so the delay is part of the lifetime.
    /// </summary>
    private float _changAlphaTime = 1.0f;
    private float _flashStartAlpha;
    private float _changeScaleTime;
    private float _flashTime = 1.0f;
    /// <summary>
    /// Time an effect piece waits before it starts animating; AlphaChangeTick counts it down
    /// together with the lifetime.
    /// </summary>
    private float _delayChangeAlphaTime;
    private void InitializedPreviewPiece()
    {

        // With no config every tuning field keeps its declared default, and the two layer values
        // below stay 0, the default layer.
        if (JsonConfig.Instance == null)
            return;
        _startScale = JsonConfig.Instance.StartScale;
        _startAlpha = JsonConfig.Instance.StartAlpha;
        _flashStartAlpha = JsonConfig.Instance.FlashStartAlpha;
        _scaleChangeSpeed = JsonConfig.Instance.ScaleChangeSpeed;
        _alphaChangeSpeed = JsonConfig.Instance.AlphaChangeSpeed;
        _changAlphaTime = JsonConfig.Instance.ChangeAlphaTime;
        _changeScaleTime = JsonConfig.Instance.ChangeScaleTime;
        _flashTime = JsonConfig.Instance.FlashTime;
        _delayChangeAlphaTime = JsonConfig.Instance.DelayChangeAlphaTime;
        _movetoTargetPositionSpeed = JsonConfig.Instance.MoveToTargetPositionSpeed;
        moveSpeed = JsonConfig.Instance.PieceMoveSpeed;
        hintcameraMoveSpeed = JsonConfig.Instance.HintCameraMoveSpeed;
        pieceDragScreenSpeed = JsonConfig.Instance.PieceDragScreenSpeed;
        hintMoveDeviationValue = JsonConfig.Instance.HintMoveDeviationValue;
        ZOffset = JsonConfig.Instance.ZOffset;
        MaxDragTime = JsonConfig.Instance.MaxDragTime;
        CameraScaleCoefficient = JsonConfig.Instance.CameraScaleCoefficient;
        PieceScaleMoveSpeed = JsonConfig.Instance.PieceScaleMoveSpeed;
        maxXScale = JsonConfig.Instance.MaxXScale;
        maxYScale = JsonConfig.Instance.MaxYScale;
        minPieceArea = JsonConfig.Instance.MinPieceArea;
        UILayerValue = LayerMask.NameToLayer("UI");
        PreviewPieceLayerValue = LayerMask.NameToLayer("PreviewPiece");
    }
    private float moveSpeed = 1.0f;
    private float hintcameraMoveSpeed = 1.0f;
    private float pieceDragScreenSpeed = 1.0f;
    private float CameraScaleCoefficient = 3.0f;
    private float PieceScaleMoveSpeed = 1f;
    private float minPieceArea = 0.02f;
    /// <summary>
    /// Vector3.MoveTowards never overshoots, so the distance reaches exactly zero and the arrival
    /// branch runs: 0.3 away at speed 2 with 0.1 s frames takes a 0.2 step, then the last 0.1.
    /// </summary>
    private void PieceMoveToStartPosTick(float deltaTime)
    {
        if (Vector3.Distance(transform.position, _startPosition) > Mathf.Epsilon)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, _startPosition, moveSpeed * Time.deltaTime);
        }
        else
        {
            // Arrival stops the slide, flashes only on the first arrival after spawning, then
            // raises the arrival callback.
            _bstartMove = false;
            if(bnewSpawned)
                FlashEffect(targetTriangle, transform.position, transform.localScale, false, UILayerValue,Color.white);
            bnewSpawned = false;
            if (onPieceArrivedStartPostion != null)
                onPieceArrivedStartPostion();
        }

    }
    /// <summary>
    /// Raised on every arrival at the start position, not only the first.
    /// </summary>
    public Action onPieceArrivedStartPostion;
    private int UILayerValue;
    private int PreviewPieceLayerValue;
    /// <summary>
    /// Camera position when the radar hint was last placed during a long drag; a change in it makes
    /// Update re-place the radar.
    /// </summary>
    private Vector3 RaderStartPosition;
    private bool bassembledMove;
    private bool bDragTooLong;
    private bool bspawnedHintFlash;
    /// <summary>
    /// Remaining length of the slide into place, counted down by speed times time rather than
    /// measured.
    /// </summary>
    private float moveDistance;
    /// <summary>
    /// Seconds spent in the current drag; reset by OnEndDrag.
    /// </summary>
    private float dragTime;
    private GameObject flashHintPiece;

    private void PlayAssembledSoundEffect()
    {
        // The int overload of Random.Range excludes its upper bound, so the name ends in 1 or 2.
        var sound_name = "07_Putin0" + UnityEngine.Random.Range(1, 3);
        LuaFramework.LuaHelper.GetSoundManager().PlaySoundEffect(sound_name, "SoundEffect", false, false);
    }
    /// <summary>
    /// Raised after assembly with the saved camera position and size, so a listener can undo the
    /// zoom done during the drag.
    /// </summary>
    public event Action<Vector3, float> OnRevertCameraState;
    /// <summary>
    /// The counter drops by speed times deltaTime and the piece steps the same amount toward the
    /// world centre of its slot. With 1.0 to go and 0.4 per frame, steps are taken at 0.6 and 0.2
    /// remaining; at -0.2 the assembly sequence runs and no step is taken that frame.
    /// </summary>
    void PieceMoveToTargetPosTick(float deltaTime)
    {
        moveDistance -= deltaTime * _movetoTargetPositionSpeed;
        Vector3 targetPos = meshTarget.transform.TransformPoint(targetTriangle.GetTriangleCentre());
        Vector3 dir = targetPos - transform.position;
        dir.z = 0;
        if (moveDistance < Mathf.Epsilon)
        {
            // The order is: refresh the target at this index, play the sound, notify the button,
            // then show the growing flash at the slot centre (a zero position means "use the
            // centre").
            meshTarget.OnRefreshByIndex(targetTriangle.index);
            Debug.Log("OnRefreshByIndex Next");
            PlayAssembledSoundEffect();
            targetButton.OnAssembled();
            FlashEffect(targetTriangle, Vector3.zero, meshTarget.transform.localScale, true, PreviewPieceLayerValue, targetTriangle.color, true);
            bassembledMove = false;
            // Each triangle in the flash-all wave waits (its flashindex minus the first entry's
            // flashindex) times the delay, plus one delay: with delay 0.1 and indices 3, 4, 6 the
            // waits are 0.1, 0.2 and 0.4 seconds.
            if (meshTarget.IsNeedFlashAll())
            {
                Debug.Log("FlashAll Start");
                var flashTriangles = meshTarget.GetAssembledFlashTriangles(targetTriangle);
                // An empty list returns here, so the camera-revert check below is skipped for that
                // assembly.
                if (flashTriangles.Count<=0)
                    return;
                int minflashIndex = flashTriangles[0].flashindex;
                foreach (var flashTriangle in flashTriangles)
                {
                    float ratio = 1.0f;
                    _delayChangeAlphaTime *= ratio;
                    FlashEffect(flashTriangle.triangle, Vector3.zero, meshTarget.transform.localScale, false, PreviewPieceLayerValue, Color.white, true, (flashTriangle.flashindex - minflashIndex) * _delayChangeAlphaTime + _delayChangeAlphaTime);
                }
                Debug.Log("FlashAll End");
                string sound_name = "08_Flashing03.ogg";
                LuaFramework.LuaHelper.GetSoundManager().PlaySoundEffectByOtherAudioSource(sound_name, "SoundEffect", null, false);
                Debug.Log("Load 08_Flashing sound End");
            }
            // The revert is only requested when this drag actually zoomed the camera and the
            // target still has unassembled triangles.
            if (OnRevertCameraState != null && bscalecamSize && !meshTarget.IsAssembledFully())
            {
                OnRevertCameraState(CameraStartPosition, CameraStartSize);
            }

        }
        else
        {
            transform.position += deltaTime * dir.normalized * _movetoTargetPositionSpeed;

        }
    }

    /// <summary>
    /// Lower bound on the orthographic size while zooming in, computed once per drag by
    /// GetCameraScaleRatio.
    /// </summary>
    float minCamRatio;
    /// <summary>
    /// World positions of the extreme neighbour vertices; used only by the debug lines in Update.
    /// </summary>
    Vector3 maxXOffset;
    Vector3 minXOffset;
    Vector3 minYOffset;
    Vector3 maxYOffset;
    public Action onAssembled;
    /// <summary>
    /// True while the tracked camera pan is moving; when it stops, bendMoveCamera is set and Update
    /// begins zooming in.
    /// </summary>
    private bool bneedMoveCamera;
    private bool bendMoveCamera;
    /// <summary>
    /// Set when the drag zoom actually changed the camera size; OnEndDrag turns it into
    /// bneedRevertCameraState.
    /// </summary>
    bool bscalecamSize;
    bool bneedRevertCameraState;
    /// <summary>
    /// Planar distance the tracked pan must cover, captured on its first call, with 0 meaning "not
    /// captured"; camMovedDistance is what has been covered so far.
    /// </summary>
    float CamNeedMoveDistance;
    float camMovedDistance;
    Vector3 CameraStartPosition;
    /// <summary>
    /// Camera size before the first zoom step, with 0 meaning "not captured"; zooming out stops
    /// once this size is reached.
    /// </summary>
    float CameraStartSize;
    bool bendscaleCamSize;
    /// <summary>
    /// Chooses between the two effect styles: true grows and fades the piece, false shows glass.
    /// </summary>
    private bool bNeedScale;
    GameObject RaderHint;
    PolyPiecePreview alphaEffectPiece;
    PolyPiecePreview flashEffectPiece;
    /// <summary>
    /// The piece that spawned this effect, used so that flow lights made by the effect are recorded
    /// on that piece.
    /// </summary>
    PolyPiecePreview PreviewPiece;
    /// <summary>
    /// Local-space centre of the neighbour vertices' bounding box, set by GetCameraScaleRatio.
    /// </summary>
    Vector3 HintsCenter;
    /// <summary>
    /// The lifetime includes the delay: base 1.0 with delay 0.3 gives 1.3, where the first 0.3 s
    /// returns early and 1.0 s animates. If no frame lands in the 0.08 to 0.1 s window, no flow
    /// light is made.
    /// </summary>
    void AlphaChangeTick(float deltaTime)
    {
        if (_changAlphaTime > 0.0f)
        {
            _changAlphaTime -= deltaTime;
            _delayChangeAlphaTime -= deltaTime;
            if (_delayChangeAlphaTime > 0.0f)
            {
                return;
            }
            if (!bNeedScale)
            {
                // Delayed non-growing flashes are created with the triangle material (index 1) and
                // switch to glass here once their delay has run out.
                var renderer = GetComponent<MeshRenderer>();
                var glassMat = Resources.Load<Material>("Poly_Glass");
                if (renderer.material != glassMat)
                {
                    renderer.material = glassMat;
                }
            }
            AssembledAnimation(gameObject, bNeedScale);
            // One flow light, in the first frame where 0.08 to 0.1 s remain.
            if (_changAlphaTime < 0.1f && _changAlphaTime > 0.08f && !bSpawnedFlowLight)
            {
                bSpawnedFlowLight = true;
                int layer = UILayerValue;
                int matindex = 2;
                if (!bAssembled)
                {
                    FlowLightEffect(targetTriangle, transform.position, transform.localScale, matindex, layer, _flashTime,targetTriangle.color);
                }
            }
            if (_changAlphaTime <= 0.0f)
            {
                // Destroy takes effect at the end of the frame; clearing the flag stops any
                // further ticks before then.
                Destroy(gameObject);
                bAlphaEffectPiece = false;
            }
        }
    }
    /// <summary>
    /// Marks that AssembledAnimation has reset alpha to its starting value on the first animated
    /// frame.
    /// </summary>
    bool bStartAnimation;
    bool bSpawnedFlowLight;

    /// <summary>
    /// Flow-light pieces live exactly _flashTime seconds; the long-drag hint is given 100, so in
    /// practice OnEndDrag or OnDestroy removes it.
    /// </summary>
    void FlashTick(float deltaTime)
    {
        if (_flashTime > 0.0f)
        {
            _flashTime -= deltaTime;
            if (_flashTime <= 0.0f)
            {
                Destroy(gameObject);
                bFlashEffectPiece = false;
            }
        }
    }

    private float MaxDragTime = 5.0f;
    private float maxXScale = 1.0f;
    private float maxYScale = 1.0f;
    private float _movetoTargetPositionSpeed = 1.0f;
    /// <summary>
    /// Order within a frame: slide to start, drag or camera revert (never both), long-drag radar,
    /// effect timers, then the slide into place.
    /// </summary>
    private void Update()
    {
        if (_bstartMove)
        {
            PieceMoveToStartPosTick(Time.deltaTime);
        }
        if (bDrag)
        {
            // The first pan keeps the piece itself inside the defined view; a piece below
            // minPieceArea also pans, with tracking, toward its slot.
            var movetotarget = transform.position;
            ChangeCameraPosition(movetotarget);
            if (IsPieceTooSmall())
            {
                movetotarget = meshTarget.transform.TransformPoint(targetTriangle.GetTriangleCentre());
                ChangeCameraPosition(movetotarget, false);
            }
            // The piece is placed under the finger after the pans, so it stays with the touch
            // under the moved camera.
            KeepPieceOnTouchPosition();

            GiveShadowHint();
            // Once the tracked pan has finished, the camera zooms in by a negative size step each
            // frame.
            if (bendMoveCamera)
            {
                ChangeCameraSize(-PieceScaleMoveSpeed, false);
            }

            // These lines show only in the editor Scene view and mark the neighbour bounds from
            // HintsCenter.
            Debug.DrawLine(meshTarget.transform.TransformPoint(HintsCenter), maxXOffset, Color.green);
            Debug.DrawLine(meshTarget.transform.TransformPoint(HintsCenter), minXOffset, Color.green);
            Debug.DrawLine(meshTarget.transform.TransformPoint(HintsCenter), minYOffset, Color.green);
            Debug.DrawLine(meshTarget.transform.TransformPoint(HintsCenter), maxYOffset, Color.green);

            dragTime += Time.deltaTime;
            // After MaxDragTime a long-lived flow light marks the slot; the radar is placed on it
            // only if the slot is in camera view.
            if (dragTime > MaxDragTime)
            {
                bDragTooLong = true;
                if (!bspawnedHintFlash)
                {
                    flashHintPiece = FlowLightEffect(targetTriangle, Vector3.zero, meshTarget.transform.localScale, 2, PreviewPieceLayerValue, 100.0f, hintColor).gameObject;
                    if (_camController.IsInCameraView(meshTarget.transform.TransformPoint(targetTriangle.GetTriangleCentre())))
                    {
                        Vector2 screenPos = _camController.targetCamera.WorldToScreenPoint(flashHintPiece.transform.position);
                        SpawnRaderHint(screenPos);
                        RaderStartPosition = _camController.targetCamera.transform.position;
                    }
                    bspawnedHintFlash = true;
                }
            }
        }
        else if (bneedRevertCameraState)
        {
            // The revert first zooms out by positive steps until the saved size is reached, then
            // pans back to CameraStartPosition.
            ChangeCameraSize(PieceScaleMoveSpeed, true);
            if (bendscaleCamSize)
            {
                ChangeCameraPosition(CameraStartPosition, true);
            }
            // Ends when within 0.02 of the captured distance: needing 2.0, a total of 1.99 moved
            // is enough. CamNeedMoveDistance was zeroed by OnEndDrag, so the distance back is
            // captured afresh.
            if (CamNeedMoveDistance != 0 && CamNeedMoveDistance <= camMovedDistance + 0.02f)
            {
                bneedRevertCameraState = false;
                CamNeedMoveDistance = 0;
                camMovedDistance = 0;
                CameraStartSize = 0;
                bendscaleCamSize = false;
            }
        }
        if (bDragTooLong)
        {
            // bDragTooLong is only set together with flashHintPiece, so its position is available
            // here. The radar is rebuilt only after the camera has moved since it was last placed.
            if (_camController.IsInCameraView(meshTarget.transform.TransformPoint(targetTriangle.GetTriangleCentre())) && RaderStartPosition != _camController.targetCamera.transform.position)
            {
                Destroy(RaderHint);
                RaderHint = null;
                Vector2 screenPos = _camController.targetCamera.WorldToScreenPoint(flashHintPiece.transform.position);
                SpawnRaderHint(screenPos);
                RaderStartPosition = _camController.targetCamera.transform.position;
            }

        }
        if (bAlphaEffectPiece)
        {
            AlphaChangeTick(Time.deltaTime);
        }
        if (bFlashEffectPiece)
        {
            FlashTick(Time.deltaTime);
        }
        if (bassembledMove)
        {
            PieceMoveToTargetPosTick(Time.deltaTime);
        }

    }

    /// <summary>
    /// In the Windows editor the mouse is used; elsewhere the first touch takes over when there is
    /// one. Depth is fixed at -0.5 so the piece draws in front.
    /// </summary>
    void KeepPieceOnTouchPosition()
    {
        var mousePosition = Input.mousePosition;
        if (Application.platform != RuntimePlatform.WindowsEditor && Input.touchCount>0)
        {
            mousePosition = Input.GetTouch(0).position;
        }
        Vector3 worldPoint = _camController.GetWorldPointByScreenPosition(mousePosition, 0.0f);
        if(_camController.CameraSizeChangeDelta != 0)
        {
            worldPoint += Offset * _camController.CameraSizeChangeDelta;
        }
        else
        {
            worldPoint += Offset;
        }
        
        worldPoint.z = -0.5f;
        transform.position = worldPoint;
    }

    private float ZOffset = 0.5f;
    private float hintMoveDeviationValue = 0.05f;
    /// <summary>
    /// Ignored during the slide into place. The first call of a drag sets up the piece; every call
    /// re-pins it and asks meshTarget whether it fits.
    /// </summary>
    public void OnDrag()
    {
        if (bassembledMove)
        {
            return;
        }

        if (bDrag == false)
        {
            transform.ChangeLayerOnSelfAndChildren(PreviewPieceLayerValue);
            transform.localScale = Vector3.one * targetScale;
            // Hints must come first: GievPieceHints fills adjacentTriangles, and
            // GetCameraScaleRatio reads element 0 of their vertices, so there must be at least one
            // neighbour.
            GievPieceHints();
            minCamRatio = GetCameraScaleRatio();
            Debug.Log("Piece Area:" + targetTriangle.GetTriangleArea()+ "  Total Area:"+meshTarget.TotalTriangleArea+"    Ratio:"+ targetTriangle.GetTriangleArea()/meshTarget.TotalTriangleArea);
            bDrag = true;
            // Effect pieces left from the previous drag or arrival are removed when a new drag
            // begins.
            if (alphaEffectPiece != null)
            {
                Destroy(alphaEffectPiece.gameObject);
            }
            if (flashEffectPiece != null)
            {
                Destroy(flashEffectPiece.gameObject);
            }
        }
        KeepPieceOnTouchPosition();
        // meshTarget tests the position with z cleared, so the drag depth of -0.5 does not affect
        // acceptance.
        Vector3 temp = transform.position;
        temp.z = 0;
        bool bassembled = meshTarget.OnAssembled(temp, targetTriangle);
        if (bassembled)
        {
            ClearPieceHints();
            bassembledMove = true;
            Vector3 dir = meshTarget.transform.TransformPoint(targetTriangle.GetTriangleCentre()) - transform.position;
            dir.z = 0;
            moveDistance = dir.magnitude;
            // bDrag is cleared here, so a following OnEndDrag does nothing and the piece is not
            // sent back to its start.
            bDrag = false;
            if (onAssembled != null)
                onAssembled();
        }
    }
    /// <summary>
    /// Only acts during a drag: restores layer, position and scale, clears the timers and hint
    /// objects, and turns a drag zoom into a pending revert.
    /// </summary>
    public void OnEndDrag()
    {
        if (bDrag)
        {
            ClearPieceHints();
            transform.ChangeLayerOnSelfAndChildren(UILayerValue);
            transform.position = _startPosition;
            transform.localScale = previewScale * Vector3.one;
            bDrag = false;
            camMovedDistance = 0;
            CamNeedMoveDistance = 0;
            FlashEffect(targetTriangle, transform.position, transform.localScale, false, UILayerValue , Color.white);
            dragTime = 0;
            bDragTooLong = false;
            bspawnedHintFlash = false;
            if (flashHintPiece != null)
            {
                Destroy(flashHintPiece.gameObject);
                flashHintPiece = null;
            }
            bendMoveCamera = false;
            bendscaleCamSize = false;
            if (bscalecamSize)
            {
                bneedRevertCameraState = true;
                bscalecamSize = false;
            }

            if (RaderHint != null)
            {
                Destroy(RaderHint);
            }
        }
    }

    /// <summary>
    /// Only moves a piece that has not yet arrived at its start position.
    /// </summary>
    public void SetToSpawnPosition(Vector3 spawnPosition)
    {
        if (bnewSpawned)
        {
            transform.position = spawnPosition;
        }
    }
    /// <summary>
    /// Does nothing while the point is inside the defined view; otherwise it passes the negated
    /// planar direction, times speed and deltaTime, to the controller.
    /// </summary>
    void ChangeCameraPosition(Vector3 targetPos)
    {
        bool binCmView = _camController.IsInDefinedView(targetPos);
        if (binCmView)
        {

            return;
        }
        Vector3 dir = targetPos - _camController.targetCamera.transform.position;
        dir.z = 0;
        Vector3 dirnormalize = -dir.normalized;

        Vector3 forward = dirnormalize * pieceDragScreenSpeed * Time.deltaTime;

        _camController.OnDrag(forward);
    }
    /// <summary>
    /// Runs when the point is out of view, a pan is already going, the piece is small, or a revert
    /// is in progress. It keeps panning while covered plus deviation is below the need: needing 3.0
    /// with deviation 0.05, a small piece pans until 2.95 is covered.
    /// </summary>
    void ChangeCameraPosition(Vector3 targetPos, bool brevertMove)
    {
        bool binCmView = _camController.IsInDefinedView(targetPos);
        if (binCmView && !bneedMoveCamera && !IsPieceTooSmall() && !brevertMove)
        {
            return;
        }
        Vector3 dir = targetPos - _camController.targetCamera.transform.position;
        dir.z = 0;
        // The first call captures the distance; a drag also saves the camera start position, which
        // a revert must leave alone.
        if (CamNeedMoveDistance == 0)
        {
            CamNeedMoveDistance = dir.magnitude;
            if (!brevertMove)
            {
                CameraStartPosition = _camController.targetCamera.transform.position;
                Debug.Log(CameraStartPosition);
            }
        }
        if (camMovedDistance + hintMoveDeviationValue < CamNeedMoveDistance || !IsPieceTooSmall())
        {
            Vector3 dirnormalize = -dir.normalized;
            Vector3 forward = dirnormalize * hintcameraMoveSpeed * Time.deltaTime;

            Vector3 startPos = _camController.targetCamera.transform.position;
            _camController.OnDrag(_camController.targetCamera.transform.position, forward);
            // The actual camera movement is measured, and during a drag it is added to the piece
            // so the piece moves with the view.
            Vector3 delta = _camController.targetCamera.transform.position - startPos;
            if (!brevertMove)
            {
                transform.position += delta;
            }
            camMovedDistance += delta.magnitude;
            if (!bneedMoveCamera)
            {
                bneedMoveCamera = true;
            }
        }
        else
        {
            // Finishing a pan raises bendMoveCamera once; Update then starts the zoom.
            if (bneedMoveCamera)
            {
                bneedMoveCamera = false;
                Debug.Log("cancel move camera");
                bendMoveCamera = true;
            }
        }
    }

    /// <summary>
    /// Zooms only for small pieces unless reverting, and a drag does not zoom below minCamRatio.
    /// </summary>
    void ChangeCameraSize(float deltaSize, bool brevertSize)
    {
        if (!IsPieceTooSmall() && !brevertSize)
        {
            return;
        }

        if (CameraStartSize == 0)
        {
            CameraStartSize = _camController.targetCamera.orthographicSize;
        }
        if (minCamRatio < _camController.targetCamera.orthographicSize || brevertSize)
        {
            float lastsize = _camController.targetCamera.orthographicSize;
            // Zooming out stops at the captured start size and marks scaling as finished.
            if (deltaSize > 0 && _camController.targetCamera.orthographicSize >= CameraStartSize)
            {
                bendscaleCamSize = true;
                return;
            }
            _camController.OnCamScale(deltaSize);
            // An unchanged size means the controller refused the step, which also ends scaling. A
            // real zoom-in re-pins the piece and records that a revert will be needed.
            if (lastsize != _camController.targetCamera.orthographicSize)
            {
                if (!brevertSize)
                {
                    KeepPieceOnTouchPosition();
                    bscalecamSize = true;
                }
            }
            else
            {
                bendscaleCamSize = true;
            }
        }
    }
    /// <summary>
    /// Each hint is a clone of an unselected neighbour triangle, tinted, placed at its world centre
    /// at the target's scale, and kept for ClearPieceHints. adjacentTriangles is filled even when
    /// hints are off.
    /// </summary>
    public void GievPieceHints()
    {
        adjacentTriangles = meshTarget.GetAdjacentTriangles(targetTriangle);
        foreach (var adjatriangle in adjacentTriangles)
        {
            // With hints off no hints are made; a neighbour already selected gets none.
            if (!FW_SystemSetting.Instance.GetIsHasPieceHints())
                return;
            if (meshTarget.CachedSelectIndice.Contains(adjatriangle.index))
                continue;
            var hintPiece = CreatePiece(onGetWorldPosition, Vector3.zero, "hint");
            var cloneTriangle = adjatriangle.Clone();
            cloneTriangle.color = hintColor;
            hintPiece.transform.rotation = transform.rotation;
            hintPiece.transform.localScale = meshTarget.transform.localScale;
            hintPiece.SetMesh(cloneTriangle);
            hintPiece.targetTriangle = cloneTriangle;
            hintPiece.transform.position = meshTarget.transform.TransformPoint(cloneTriangle.GetTriangleCentre());
            hintsTriangles.Add(hintPiece);
        }
    }

    /// <summary>
    /// When the slot is off screen, the radar goes where the segment from the slot's screen point
    /// to the piece's screen point crosses the screen border. The piece point is first pulled 1
    /// pixel inside the border.
    /// </summary>
    void GiveShadowHint()
    {
        if (bDragTooLong)
            return;
        Vector3 targetWorldCentre = meshTarget.transform.TransformPoint(targetTriangle.GetTriangleCentre());
        if (!_camController.IsInCameraView(targetWorldCentre))
        {
            Vector3 spawnPos = _camController.targetCamera.WorldToScreenPoint(targetWorldCentre);
            Vector3 moveFromPos = _camController.targetCamera.WorldToScreenPoint(transform.position);

            if (moveFromPos.x < 0)
            {
                moveFromPos.x = 1;
            }
            else if (moveFromPos.x > Screen.width)
            {
                moveFromPos.x = Screen.width - 1;
            }
            if (moveFromPos.y < 0)
            {
                moveFromPos.y = 1;
            }
            else if (moveFromPos.y > Screen.height)
            {
                moveFromPos.y = Screen.height - 1;
            }
            Vector2 v2leftDown = new Vector2(0, 0);
            Vector2 v2rightDown = new Vector2(Screen.width, 0);
            Vector2 v2leftUp = new Vector2(0, Screen.height);
            Vector2 v2rightUp = new Vector2(Screen.width, Screen.height);
            Vector2 interPos = new Vector2();
            bool bhasCros = false;
            // Edges are tested bottom, left, right, top and the first crossing wins; if none
            // crosses, no radar is placed this frame.
            if (IsTwoLineSegmentCross(spawnPos, moveFromPos, v2leftDown, v2rightDown))
            {
                if (!bhasCros)
                {
                    interPos = GetTwoLineSegmentCross(spawnPos, moveFromPos, v2leftDown, v2rightDown);
                    bhasCros = true;
                }
            }
            else if (IsTwoLineSegmentCross(spawnPos, moveFromPos, v2leftDown, v2leftUp))
            {
                if (!bhasCros)
                {
                    interPos = GetTwoLineSegmentCross(spawnPos, moveFromPos, v2leftDown, v2leftUp);
                    bhasCros = true;
                }
            }
            else if (IsTwoLineSegmentCross(spawnPos, moveFromPos, v2rightUp, v2rightDown))
            {
                if (!bhasCros)
                {
                    interPos = GetTwoLineSegmentCross(spawnPos, moveFromPos, v2rightUp, v2rightDown);
                    bhasCros = true;
                }
            }
            else if (IsTwoLineSegmentCross(spawnPos, moveFromPos, v2rightUp, v2leftUp))
            {
                if (!bhasCros)
                {
                    interPos = GetTwoLineSegmentCross(spawnPos, moveFromPos, v2rightUp, v2leftUp);
                    bhasCros = true;
                }
            }
            if (bhasCros)
            {
                SpawnRaderHint(interPos);
            }
        }
        else
        {
            // When the slot is visible the radar is removed, unless the long-drag hint owns it.
            if (RaderHint != null && !bDragTooLong)
            {
                Destroy(RaderHint);
            }
        }
    }
    void SpawnRaderHint(Vector2 spawnPos)
    {
        if (RaderHint == null)
        {
            var radarAsset = LuaFramework.LuaHelper.GetResManager().LoadAssetByAssetName("UI/Main/Radar", ".prefab", "Assets/Content/Prefabs/AB_Prefab", string.Empty);
            RaderHint = Instantiate(radarAsset, GameObject.Find("UICanvas").transform) as GameObject;
        }
        if (RaderHint != null)
        {
            RaderHint.transform.GetComponent<RectTransform>().position = spawnPos;
        }
    }
    /// <summary>
    /// A bounding-box rejection, then a cross-product straddle test both ways. (0,0)-(2,2) against
    /// (0,2)-(2,0) gives products of -16 and -16, so they cross. Strict &lt; 0 treats touching ends
    /// or collinear overlap as no crossing.
    /// </summary>
    bool IsTwoLineSegmentCross(Vector2 pos1, Vector2 pos2, Vector2 pos3, Vector2 pos4)
    {
        bool bCross = false;
        if (Mathf.Min(pos1.x, pos2.x) <= Mathf.Max(pos3.x, pos4.x) &&
            Mathf.Min(pos3.x, pos4.x) <= Mathf.Max(pos1.x, pos2.x) &&
            Mathf.Min(pos1.y, pos2.y) <= Mathf.Max(pos3.y, pos4.y) &&
            Mathf.Min(pos3.y, pos4.y) <= Mathf.Max(pos1.y, pos2.y))
        {
            if (((pos3.x - pos1.x) * (pos3.y - pos4.y) - (pos3.y - pos1.y) * (pos3.x - pos4.x)) *
                ((pos3.x - pos2.x) * (pos3.y - pos4.y) - (pos3.y - pos2.y) * (pos3.x - pos4.x)) < 0 &&
                ((pos1.x - pos3.x) * (pos1.y - pos2.y) - (pos1.y - pos3.y) * (pos1.x - pos2.x)) *
                ((pos1.x - pos4.x) * (pos1.y - pos2.y) - (pos1.y - pos4.y) * (pos1.x - pos2.x)) < 0)
            {
                bCross = true;
            }
        }
        return bCross;
    }
    /// <summary>
    /// Intersection of the two infinite lines. For (0,0)-(2,2) and (0,2)-(2,0): x = 8/8 and y =
    /// -8/-8, giving (1,1). It is only called after IsTwoLineSegmentCross succeeds, which rules out
    /// parallel lines and their zero denominators.
    /// </summary>
    Vector2 GetTwoLineSegmentCross(Vector2 pos1, Vector2 pos2, Vector2 pos3, Vector2 pos4)
    {
        float interPosX = 0;
        float interPosY = 0;
        interPosX = ((pos2.y - pos1.y) * (pos4.x - pos3.x) * pos1.x - (pos4.y - pos3.y) * (pos2.x - pos1.x) * pos3.x + (pos3.y - pos1.y) * (pos2.x - pos1.x) * (pos4.x - pos3.x)) / ((pos2.y - pos1.y) * (pos4.x - pos3.x) - (pos4.y - pos3.y) * (pos2.x - pos1.x));
        interPosY = ((pos2.x - pos1.x) * (pos4.y - pos3.y) * pos1.y - (pos4.x - pos3.x) * (pos2.y - pos1.y) * pos3.y + (pos3.x - pos1.x) * (pos2.y - pos1.y) * (pos4.y - pos3.y)) / ((pos2.x - pos1.x) * (pos4.y - pos3.y) - (pos4.x - pos3.x) * (pos2.y - pos1.y));
        return new Vector2(interPosX, interPosY);
    }

    /// <summary>
    /// Entries already destroyed elsewhere compare equal to null and are skipped, and the list is
    /// emptied afterwards.
    /// </summary>
    private void ClearPieceHints()
    {
        foreach (var hint in hintsTriangles)
        {
            if (hint != null)
            {
                Destroy(hint.gameObject);
            }
        }
        hintsTriangles.Clear();
    }
    private List<PolyPiecePreview> hintsTriangles = new List<PolyPiecePreview>();

    /// <summary>
    /// Below this area the drag turns on camera panning toward the slot and zooming in.
    /// </summary>
    private bool IsPieceTooSmall()
    {
        return targetTriangle.GetTriangleArea() < minPieceArea;
    }


    float GetCameraScaleRatio()
    {
        List<Vector3> targetTrianglesPosInfo = new List<Vector3>();
        foreach (var adjtriangle in adjacentTriangles)
        {
            foreach (var vpos in adjtriangle.verticePos)
            {
                targetTrianglesPosInfo.Add(vpos);
            }
        }
        Vector3 maxXVertex = targetTrianglesPosInfo[0];
        Vector3 minXVertex = targetTrianglesPosInfo[0];
        Vector3 minYVertex = targetTrianglesPosInfo[0];
        Vector3 maxYVertex = targetTrianglesPosInfo[0];
        foreach (var info in targetTrianglesPosInfo)
        {
            if (maxXVertex.x < info.x)
            {
                maxXVertex = info;
            }
            if (minYVertex.y > info.y)
            {
                minYVertex = info;
            }
            if (minXVertex.x > info.x)
            {
                minXVertex = info;
            }
            if (maxYVertex.y < info.y)
            {
                maxYVertex = info;
            }
        }
        maxXOffset = meshTarget.transform.TransformPoint(maxXVertex);
        minXOffset = meshTarget.transform.TransformPoint(minXVertex);
        minYOffset = meshTarget.transform.TransformPoint(minYVertex);
        maxYOffset = meshTarget.transform.TransformPoint(maxYVertex);
        maxXOffset.z = 0; minXOffset.z = 0; minYOffset.z = 0; maxYOffset.z = 0;
        HintsCenter = new Vector3((maxXVertex.x + minXVertex.x) / 2, (minYVertex.y + maxYVertex.y) / 2, 0);
        Debug.Log(meshTarget.transform.TransformPoint(HintsCenter) + "," + meshTarget.transform.TransformPoint(maxXVertex) + "," + meshTarget.transform.TransformPoint(minXVertex) + "," +
        meshTarget.transform.TransformPoint(minYVertex) + "," + meshTarget.transform.TransformPoint(maxYVertex));
        // With an x span of 1.2, a y span of 0.6 and both max scales 1, minSpan is 0.6. With a
        // controller start size of 5 and coefficient 3, the returned size floor is 0.6 × 5 × 3 =
        // 9.
        float minSpan = (maxXVertex.x - minXVertex.x) / maxXScale > (maxYVertex.y - minYVertex.y) / maxYScale ? (maxYVertex.y - minYVertex.y) / maxYScale : (maxXVertex.x - minXVertex.x) / maxXScale;
        // minSpan is the smaller of the two spans, each divided by its max scale, clamped below at
        // the controller's minOrthCamSize. The result caps zoom-in in ChangeCameraSize.
        minSpan = minSpan < _camController.minOrthCamSize ? _camController.minOrthCamSize : minSpan;
        return minSpan * _camController.CameraStartSize * CameraScaleCoefficient;
    }
    /// <summary>
    /// Picks the material by style: growing uses index 4, glass without delay uses 3, and glass
    /// with delay uses 1 until AlphaChangeTick swaps it. Passing Vector3.zero places the flash at
    /// the triangle's world centre.
    /// </summary>
    private void FlashEffect(PolyMeshGenerator.Triangle triangle, Vector3 pos, Vector3 scale, bool bneedscale, int layer,Color maincolor, bool bassembled = false, float delayTime = 0.0f)
    {
        int matindex = 0;
        if (!bneedscale)
        {
            matindex = 3;
            if(delayTime>0)
                matindex = 1;
        }
        else
        {
            matindex = 4;
        }
        var glassPiece = CreatePiece(onGetWorldPosition, Vector3.zero, "alphaeffect" + triangle.index, matindex);
        glassPiece.SetMesh(triangle);
        if (pos == Vector3.zero)
        {
            pos = meshTarget.transform.TransformPoint(triangle.GetTriangleCentre());
        }
        pos.z = -ZOffset;
        glassPiece.transform.position = pos;
        glassPiece.transform.rotation = transform.rotation;
        glassPiece.transform.localScale = scale * _startScale;
        glassPiece.targetTriangle = triangle;

        var matnew = glassPiece.gameObject.GetComponent<MeshRenderer>().material;
        var maincolornew = maincolor;
        // Glass flashes live _changAlphaTime plus delay; growing flashes get the start alpha and
        // live _changeScaleTime plus delay.
        if (!bneedscale)
        {
            glassPiece._changAlphaTime = _changAlphaTime + delayTime;
        }
        else
        {
            maincolornew.a = _startAlpha;
            matnew.color = maincolornew;
            glassPiece._changAlphaTime =  _changeScaleTime + delayTime;
        }
        glassPiece.gameObject.GetComponent<MeshRenderer>().material = matnew;

        glassPiece.SetAlphaEffectState();
        glassPiece._delayChangeAlphaTime = delayTime;
        glassPiece._flashTime = _flashTime;
        glassPiece._alphaChangeSpeed = _alphaChangeSpeed;
        glassPiece._scaleChangeSpeed = _scaleChangeSpeed;
        glassPiece.transform.ChangeLayerOnSelfAndChildren(layer);
        glassPiece.meshTarget = meshTarget;
        glassPiece.bAssembled = bassembled;
        glassPiece.bNeedScale = bneedscale;
        // Only the latest flash is remembered, and the next OnDrag destroys it; the back reference
        // lets its flow light be recorded here too.
        alphaEffectPiece = glassPiece;
        glassPiece.PreviewPiece = this;

    }
    /// <summary>
    /// The colour goes to the shader's _MainColor property and the piece lives flashtime seconds.
    /// It is recorded on PreviewPiece only when this object is itself an effect, so the long-drag
    /// hint made by the dragged piece is tracked through flashHintPiece instead.
    /// </summary>
    PolyPiecePreview FlowLightEffect(PolyMeshGenerator.Triangle triangle, Vector3 pos, Vector3 scale, int matindex, int layer, float flashtime,Color color)
    {
        var flowPiece = CreatePiece(onGetWorldPosition, Vector3.zero, "flowflash" + triangle.index, matindex);
        flowPiece.SetMesh(triangle);
        if (pos == Vector3.zero)
        {
            pos = meshTarget.transform.TransformPoint(triangle.GetTriangleCentre());
        }
        pos.z = -ZOffset;
        flowPiece.transform.position = pos;
        flowPiece.transform.rotation = transform.rotation;
        flowPiece.transform.localScale = scale;
        var renderer = flowPiece.transform.GetComponent<MeshRenderer>();
        renderer.material.SetColor("_MainColor", color);
        flowPiece.SetFlashEffectState();
        flowPiece.transform.ChangeLayerOnSelfAndChildren(layer);
        flowPiece._flashTime = flashtime;
        if (PreviewPiece != null)
        {
            PreviewPiece.flashEffectPiece = flowPiece;
        }
        return flowPiece;
    }
    private bool bAssembled;
    /// <summary>
    /// On the first animated frame alpha restarts at _startAlpha. It then drops by speed times
    /// deltaTime while it is at least deltaTime, and the scale compounds each frame: with 0.02 s
    /// frames and speed 1.5 it grows by a factor of 1.03.
    /// </summary>
    private void AssembledAnimation(GameObject go, bool bneedScale)
    {
        var renderer = go.GetComponent<MeshRenderer>();
        if (!bneedScale)
        {
            return;
        }
        float alpha = 1.0f;
        alpha = renderer.material.GetColor("_Color").a;
        if (!bStartAnimation)
        {
            if (bNeedScale)
            {
                alpha = _startAlpha;
            }
            else
            {
                alpha = _flashStartAlpha;
            }
            bStartAnimation = true;
        }

        if (alpha >= Time.deltaTime)
        {
            alpha -= Time.deltaTime * _alphaChangeSpeed;
        }

        renderer.material.SetColor("_Color", new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, alpha));
        var localScale = go.transform.localScale;
        localScale *= 1 + Time.deltaTime * _scaleChangeSpeed;
        go.transform.localScale = localScale;
    }

    void SetAlphaEffectState()
    {
        bAlphaEffectPiece = true;
    }
    void SetFlashEffectState()
    {
        bFlashEffectPiece = true;
    }
    /// <summary>
    /// Removes the hints, long-drag flow light and radar this piece owns; effect pieces end through
    /// their own timers.
    /// </summary>
    void OnDestroy()
    {
        ClearPieceHints();
        if (flashHintPiece != null)
        {
            Destroy(flashHintPiece.gameObject);
            flashHintPiece = null;
        }
        if (RaderHint != null)
        {
            Destroy(RaderHint.gameObject);
            RaderHint = null;
        }
    }

    /// <summary>
    /// Changes both the countdown and the step size of the slide into place, so a higher speed
    /// shortens it in proportion.
    /// </summary>
    public void ChangeMoveToTargetSpeed(float speed)
    {
        _movetoTargetPositionSpeed = speed;
    }
}
