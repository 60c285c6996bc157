/*
 * Runs one round of a triangle-piece jigsaw in Unity. Awake picks the target mesh: the scene's
 * tutorial mesh, or a prefab instance loaded for the selected jigsaw ID. It also routes the input
 * handler's drag and scale events to the camera controller and subscribes to UI, player-data and
 * console events. Start places the piece tray, stores one world start position per tray button,
 * then builds number labels and fills the tray section by section through
 * OnRequestSpwanPiecePreview. The lists assembledPreviews and waitingAssembledIndex describe the
 * same tray pieces and must change together. Update animates the camera back to a stored state and
 * autosaves progress every 60 seconds.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using RenteVik;
using AGF;



/// <summary>
/// 核心 拼图游戏逻辑
/// </summary>
public class PolyGameSample : MonoBehaviour {
    /// <summary>
    /// Both are read from this same GameObject in Awake. inputHandler is turned on and off through
    /// EnableInputController to block or allow camera interaction.
    /// </summary>
    PolyInputHandler inputHandler;
    PolyCameraController cameraController;
    /// <summary>
    /// Filled by ConditionalCachePolyMeshTargets, which adds an entry only when the named object
    /// exists and carries a PolyMeshTarget. Duplicates are not checked. OnChangeMeshTarget indexes
    /// this list from 1.
    /// </summary>
    public List<PolyMeshTarget> polyMeshTargets = new List<PolyMeshTarget>();            //存储的图表
    /// <summary>
    /// Preview pieces now in the tray. Position i pairs with tray button i and with
    /// PreviewStartPositions[i] in UpdatePreviewPosition, so the count must not exceed the number
    /// of tray children.
    /// </summary>
    List<PolyPiecePreview> assembledPreviews = new List<PolyPiecePreview>();              //拼图区展现的
    /// <summary>
    /// One world position per tray button, built once in Start, in child order.
    /// </summary>
    List<Vector3> PreviewStartPositions = new List<Vector3>();                            //拼图区的位置坐标
    List<GameObject> TextMeshList = new List<GameObject>();                               //小块数量坐标
    public System.Action OnInitOk;                                                        //初始化结束回调
    /// <summary>
    /// Triangle indices of the pieces in assembledPreviews. The random pick and the console pick
    /// skip these indices so a triangle is never dealt twice.
    /// </summary>
    List<int> waitingAssembledIndex = new List<int>();

    public PolyCameraController CameraController {
        get { return cameraController; }
    }
    public float TextScale = 300f;
    public float textMeshZOffSet = -0.02f;
    public int ColorDepth = 120;          //颜色亮度
    public float PreviewSpawnXOffset = -0.5f;

    void ConditionalCachePolyMeshTargets( string name ) {
        var obj = GameObject.Find( name );
        if ( obj != null ) {
            var target = obj.GetComponent<PolyMeshTarget>();
            if ( target != null ) {
                polyMeshTargets.Add( target );
            }
        }
    }

    PolyPiecePreview tempPPP;
    TargetMeshSwitch_UI switchUI;
    int UILayerValue;
    GamePlayTutorial tutorialComp;
    public PolyMeshTarget TutorialMesh;
    public GameObject Tutorial;

    [SerializeField]
    private RecordVedioCtr _RecordVedioCtr = null;

    /// <summary>
    /// Replaces the current target mesh with a new instance of the selected jigsaw prefab. The
    /// prefab is found by the same path lookup as the non-tutorial branch of Awake.
    /// </summary>
    void OnStartRecord() {
        if( null != targetMesh ) {
            // DestroyImmediate removes the old object at once rather than at the end of the frame.
            DestroyImmediate( targetMesh.gameObject );
        }
        int targetMeshID = PlayerData.GetInstance().GetCurrentSelectedJigsawID();
        var meshPath = LuaFramework.DataManager.GetMeshPathByID( targetMeshID );
        UnityEngine.Object prefabObj = LuaFramework.LuaHelper.GetResManager().LoadAssetByAssetName( meshPath , ".prefab" , "Assets/Content/Prefabs/AB_Prefab" , string.Empty );
        GameObject meshGO = GameObject.Instantiate( prefabObj ) as GameObject;
        targetMesh = meshGO.GetComponent<PolyMeshTarget>();
    }

    void Awake() {
        // Instantiates the GameManager prefab from Resources only when no GameManager is in the
        // scene. If the prefab can't be loaded, nothing is created.
        if ( GameObject.FindObjectOfType<LuaFramework.GameManager>() == null ) {
            UnityEngine.Object gameManagerPrefab = Resources.Load( "GameManager" );
            if ( gameManagerPrefab != null ) {
                GameObject.Instantiate( gameManagerPrefab );
            }
        }

        inputHandler = GetComponent<PolyInputHandler>();
        cameraController = GetComponent<PolyCameraController>();
        switchUI = GetComponent<TargetMeshSwitch_UI>();

        // _RecordVedioCtr is a serialized field that defaults to null, so it must be assigned in
        // the inspector or this line throws.
        _RecordVedioCtr.OnStartRecord += OnStartRecord;

        //inputhandler 与 camera controller的关系 射线是指inputhandler检测 camera controller进行显示相关工作
        inputHandler.OnStartDrag = cameraController.OnStartClick;
        inputHandler.OnDrag = cameraController.OnDrag;
        inputHandler.OnEndDrag = cameraController.OnEndClick;
        inputHandler.OnScale = cameraController.OnCamScale;
        cameraController.onClickWorldPositionInNearPlane += OnSelect;

        PlayerData playerDataInstance = PlayerData.GetInstance();
        int selectJigsawID = playerDataInstance.GetCurrentSelectedJigsawID();
        // Tutorial path: uses the scene's TutorialMesh and keeps input off until the tutorial
        // turns it back on. It also hooks the scale and assembly-finished callbacks. Clearing
        // CachedSelectIndice makes the tutorial start with no pieces placed.
        if ( !playerDataInstance.HasFinishTutorial() ) {
            Tutorial.SetActive( true );
            tutorialComp = Tutorial.GetComponent<GamePlayTutorial>();
            tutorialComp.gameSampleController = this;
            targetMesh = this.TutorialMesh;
            targetMesh.gameObject.SetActive( true );
            EnableInputController( false );
            inputHandler.OnScale += tutorialComp.OnFinishScaleTutorial;
            targetMesh.OnAssemblFinished += tutorialComp.OnFinishedAssembled;
            targetMesh.OnAssemblFinished += OnAssembleFinished;
            PriviFenSDKUtils.Instance.ReportFirstCatEnter();
            targetMesh.CachedSelectIndice.Clear();
        } else {

            // Normal path: looks up the mesh path for the selected jigsaw ID, loads that prefab
            // from the asset bundle folder and instantiates it.
            var meshPath = LuaFramework.DataManager.GetMeshPathByID( selectJigsawID );
            UnityEngine.Object prefabObj = LuaFramework.LuaHelper.GetResManager().LoadAssetByAssetName( meshPath , ".prefab" , "Assets/Content/Prefabs/AB_Prefab" , string.Empty );
            GameObject meshGO = GameObject.Instantiate( prefabObj ) as GameObject;
            targetMesh = meshGO.GetComponent<PolyMeshTarget>();

            //如果未通关
            if ( !playerDataInstance.IsFinishedByID( targetMesh.polyMeshTargetID ) ) {
                // For an unfinished jigsaw, an interstitial is requested when the player has saved
                // pieces for this mesh or when the data table flags its entry. A finished jigsaw
                // never triggers this request.
                bool bshowad = false;
                if ( playerDataInstance.GetTargetMeshIDAssembledList( targetMesh.polyMeshTargetID ).Count > 0 ) {
                    bshowad = true;
                } else if ( LuaFramework.DataManager.GetArtBookEnterNeedAd( targetMesh.polyMeshTargetID ) ) {
                    bshowad = true;
                }
                if ( bshowad ) {
                    playerDataInstance.WatchInterstitialAd( targetMesh.polyMeshTargetID , 1 , null );
                }
            }
            int artGroup = LuaFramework.DataManager.GetArtBookGroupByArtBookID( targetMesh.polyMeshTargetID );
            PriviFenSDKUtils.Instance.ReportFirstLevelEnter( targetMesh.polyMeshTargetID , artGroup );
        }
        // Whichever mesh was chosen above gets the finish effect names and the quick-test
        // callback.
        if ( targetMesh != null ) {
            targetMesh.FinishEffects = FinishEffects;
        }
        if ( targetMesh != null ) {
            targetMesh.OnStartTest = OpenQuickTest;
        }
        if ( switchUI != null ) {
            switchUI.onChangeMesh += OnChangeMeshTarget;
            switchUI.onReturnBtnClick += OnReturnToMain;
        }
        if ( playerDataInstance != null ) {
            playerDataInstance.onJigsawItemClick += OnSetCurrentTargetMesh;
        }

        UILayerValue = LayerMask.NameToLayer( "UI" );

        string[] bgmusics = new string[] { "ss" , "ttlbl" , "xwh" };
        // Random.Range with int bounds excludes the upper bound, so the result is 0, 1 or 2, one
        // index for each of the three names.
        int randomBgm = UnityEngine.Random.Range( 0 , 3 );

        LuaFramework.LuaHelper.GetSoundManager().PlayBackSound( bgmusics[randomBgm] , "Music" , true );
        // Adds the console commands GetAngles, Spawn and Hint, handled by the private methods at
        // the end of this class.
        ConsoleCommandsRepository.Instance.RegisterLocalGameCommand("GetAngles", GetAngles);
        ConsoleCommandsRepository.Instance.RegisterLocalGameCommand( "Spawn" , SpawnTriangle );
        ConsoleCommandsRepository.Instance.RegisterLocalGameCommand( "Hint" , GiveHint );
    }

    
    void OnSelect( Vector3 worldSpacePos ) {
    }

    Vector3 GetPreviewPiecePosition() {
        // Screen.width / 2 is integer division, so an odd width rounds down. This method is passed
        // to CreatePiece as a method, not as a computed point.
        return cameraController.GetWorldPointByScreenPosition( new Vector2( Screen.width / 2 , Screen.height / 2 ) , 0.2f );
    }

    public PolyMeshTarget GetCurrentTargetMesh() {
        return targetMesh;
    }
    /// <summary>
    /// Order matters here. PreviewStartPositions must be filled before InitializedMesh, because
    /// InitializedMesh ends by dealing pieces, and UpdatePreviewPosition indexes that list.
    /// OnInitOk fires only after every setup step.
    /// </summary>
    void Start() {
        //判断是否刘海屏适配
        Vector3 positionOffset = PolyPiecesPosition.GetComponent<RectTransform>().position;
        positionOffset.y += FW_SystemSetting.Instance.GetBottomOffSet();
        PolyPiecesPosition.GetComponent<RectTransform>().position = positionOffset;

        for ( int i = 0 ; i < PolyPiecesPosition.childCount ; i++ ) {
            var piecebutton = PolyPiecesPosition.GetChild( i ).GetComponent<AssembledPiece_Button>();
            piecebutton.onRequestSpawn += OnRequestSpwanPiecePreview;
            piecebutton.onPointerDown += OnPointerDownButton;
            piecebutton.onPointerUp += OnPointerUpButton;
            // When a section is completed, onFinishSection resets every tray button's event data.
            this.onFinishSection += piecebutton.OnResetEventData;
            if ( i == 1 ) {
                piecebutton.bcanspace = true;
            }
            // Converts the button's screen position to a world point and flattens z to 0. The
            // first slot then moves by +PolyPiecePositionOffset on x and the last by the same
            // amount on -x. With an offset of 0.3, the first x grows by 0.3 and the last shrinks
            // by 0.3.
            var piecemovestartpos = cameraController.GetPreviewWorldPointByScreenPosition( PolyPiecesPosition.transform.GetChild( i ).position , 0 );
            piecemovestartpos.z = 0f;
            if ( i == 0 ) {
                piecemovestartpos.x += PolyPiecePositionOffset;
            } else if ( i == PolyPiecesPosition.childCount - 1 ) {
                piecemovestartpos.x -= PolyPiecePositionOffset;
            }
            PreviewStartPositions.Add( piecemovestartpos );
        }

        InitializedMesh();

        EnsureAssetBundleResource();

        if ( !PlayerData.GetInstance().HasFinishTutorial() ) {
            ClientApp.Instance.EndDebugLogin();
        }
        if ( this.OnInitOk != null ) {
            OnInitOk();
        }
    }

    /// <summary>
    /// Runs only during the tutorial, asking the game manager for a full resource check.
    /// </summary>
    private void EnsureAssetBundleResource() {
        if ( !PlayerData.GetInstance().HasFinishTutorial() ) {
            LuaFramework.LuaHelper.GetGameManager().CheckResources( LuaFramework.LuaHelper.ExtractABResourceLevel.Full );
            ClientApp.Instance.SetGameServerStatus( true );
        }
    }
    public List<PolyPiecePreview> AssembledPreviews {
        get {
            return assembledPreviews;
        }
    }


    /// <summary>
    /// AddTriangles runs before the PolyPiecesPosition null check. So a missing tray still builds
    /// triangles, but gets no labels, no section choice and no pieces.
    /// </summary>
    void InitializedMesh() {
        targetMesh.AddTriangles();
        if ( PolyPiecesPosition == null ) {
            return;
        }
        for ( int i = 0 ; i < targetMesh.polyMeshGenerator._triangles.Count ; i++ ) {
            var triangle = targetMesh.polyMeshGenerator._triangles[i];
            // Labels go only to triangles not yet placed. The loop index i is passed, not
            // triangle.index.
            if ( !targetMesh.CachedSelectIndice.Contains( triangle.index ) ) {
                GameObject textMesh = OnSpawnTextMesh( targetMesh.transform.localScale.x , targetMesh.transform.eulerAngles , triangle.GetTriangleIncentre() , targetMesh.transform.position , i , triangle.GetTriangleIncircleRadius() , textMeshZOffSet , null );
                if ( textMesh != null ) {
                    TextMeshList.Add( textMesh );
                }
            }
        }
        if ( PlayerData.GetInstance().HasFinishTutorial() ) {
            // Picks the first section that still has triangles and draws it with SectionAlpha. If
            // none has any, CurSectionID keeps its previous value.
            if ( targetMesh.GetSections().Count > 0 ) {
                foreach ( var section in targetMesh.GetSections() ) {
                    if ( section.triangles.Count > 0 ) {
                        CurSectionID = section.sectionID;
                        targetMesh.RefreshMesh(SectionAlpha,section.sectionID,false);
                        break;
                    }
                }
            }
        } else {
            // In the tutorial, every triangle of section 0 is marked placed and play starts in
            // section 1, so the tutorial mesh needs at least two sections.
            var triangles = targetMesh.GetSections()[0].triangles;
            for ( int i = 0 ; i < triangles.Count ; i++ ) {
                targetMesh.RefreshBySelectedTriangleIndex( triangles[i].index , true );
            }
            CurSectionID = targetMesh.GetSections()[1].sectionID;
        }
        // Null means there is no assembled piece to remove; the call only fills the tray.
        OnRequestSpwanPiecePreview( null );

        // A mesh that is already complete keeps camera input off.
        if ( targetMesh.IsAssembledFully() ) {
            EnableInputController( false );
        }
    }

    /// <summary>
    /// Returns null, spawning nothing, when bSpawnText is off; callers check for that.
    /// </summary>
    GameObject OnSpawnTextMesh( float targetScale , Vector3 angle , Vector3 pos , Vector3 offset , int index , float incircleRadius , float zoffset , Transform parent , float colordepth = 255f ) {
        if ( !bSpawnText ) {
            return null;
        }
        GameObject textmesh = Instantiate<GameObject>( numberTextPrefab , parent );
        // Projects the incentre onto the view: x shrinks by the cosine of the y rotation and y by
        // the cosine of the x rotation. At 60° about y, an x of 0.5 becomes 0.25. The result is
        // then scaled, given the fixed z and moved by offset.
        pos.x = pos.x * Mathf.Cos( angle.y * Mathf.Deg2Rad );
        pos.y = pos.y * Mathf.Cos( angle.x * Mathf.Deg2Rad );
        pos *= targetScale;
        pos.z = zoffset;
        textmesh.transform.position = pos + offset;
        // sqrt(2r²) equals r·√2. For r = 0.1, TextScale 300 and targetScale 1, the prefab's scale
        // is multiplied by about 42.4.
        var textmarkscalecutofrate = Mathf.Sqrt( incircleRadius * incircleRadius * 2 );
        var textmarkscale = textmesh.transform.localScale;
        textmarkscale *= TextScale * targetScale * textmarkscalecutofrate;
        textmesh.transform.localScale = textmarkscale;
        return textmesh;
    }

    void DeleteTextMesh( int index ) {
        foreach ( var textmesh in TextMeshList ) {
            if ( textmesh == null ) {
                return;
            }
        }
    }

    /// <summary>
    /// Creates a preview piece and a shadow piece for triangle t and records t.index in both tray
    /// lists. The tutorial, when active, gets arrival and assembly callbacks.
    /// </summary>
    void OnSpawnPreviewPiece( PolyMeshGenerator.Triangle t , float scale ) {
        string prefixName = "Preview" + t.index;
        PolyPiecePreview ppp = PolyPiecePreview.CreatePiece( GetPreviewPiecePosition , MoveOffset , prefixName , 1 );
        ppp.transform.rotation = targetMesh.transform.rotation;
        ppp.SetMesh( t );
        assembledPreviews.Add( ppp );
        waitingAssembledIndex.Add( t.index );
        ppp.targetTriangle = t;
        ppp.meshTarget = targetMesh;
        ppp.transform.localScale *= scale;
        ppp.previewScale = scale;
        ppp.targetScale = targetMesh.transform.localScale.x;
        ppp.camController = cameraController;
        GameObject textmeshpreview = OnSpawnTextMesh( 1f , ppp.transform.eulerAngles , ppp.transform.position , Vector3.zero , t.index , t.GetTriangleIncircleRadius() , textMeshZOffSet , ppp.transform , t.GetTriangleColorDepth() );
        if ( textmeshpreview != null ) {
            // The label is parented to the preview, and its local rotation is set to the preview's
            // world rotation.
            textmeshpreview.transform.localRotation = ppp.transform.rotation;
        }
        ppp.OnRevertCameraState += OnReceiveCameraStartState;
        if ( tutorialComp != null ) {
            ppp.onPieceArrivedStartPostion = tutorialComp.OnPieceArrivedStartPosition;
            ppp.onAssembled = tutorialComp.OnDestroyAssembledHint;
        }

        //SpawnShadow
        PolyPiecePreview shadowPpp = PolyPiecePreview.CreatePiece( GetPreviewPiecePosition , MoveOffset , prefixName + "Shadow" , 5 );
        shadowPpp.transform.rotation = targetMesh.transform.rotation;
        // The shadow uses a cloned triangle, so recolouring it leaves t's colour unchanged. It is
        // parented to the preview and moved by -ShadowOffset.
        var shadowTriangle = t.Clone();
        shadowTriangle.color = shadowColor;
        shadowPpp.SetMesh( shadowTriangle );
        shadowPpp.transform.localScale *= scale;
        shadowPpp.transform.parent = ppp.transform;
        shadowPpp.transform.position -= ShadowOffset;
        // The layer change runs after the shadow and label are parented, so the whole hierarchy
        // moves to the UI layer.
        ppp.transform.ChangeLayerOnSelfAndChildren( UILayerValue );

        // Once quick test is on, each new piece gets move speed 2.0f. Pieces already in the tray
        // were set to 2000 by OpenQuickTest.
        if ( bopenQuickTest ) {
            ppp.ChangeMoveToTargetSpeed( 2.0f );
        }
    }

    void OnRequestSpwanPiecePreview( PolyPiecePreview successedassembledpreview ) {
        // The section advances only when the current section exists, has no triangles left and has
        // a next section. In every other case, the tray is updated and refilled at once.
        if ( targetMesh.GetSectionsBySectionID( CurSectionID ) != null && targetMesh.GetSectionsBySectionID( CurSectionID ).triangles.Count <= 0 && targetMesh.GetNextSection( CurSectionID ) != null ) {

            PreSpwanPiecePreview( successedassembledpreview );

            bool bCallback = true;

            // The next section is entered only inside this callback. bCallback makes the body run
            // at most once even if the callback is invoked more than once.
            PlayerData.GetInstance().WatchInterstitialAd( targetMesh.polyMeshTargetID , 3 , () => {
                if ( bCallback ) {
                    bCallback = false;
                    CurSectionID = targetMesh.GetNextSection( CurSectionID ).sectionID;

                    // Passing count minus remaining as completed makes the label show the new
                    // section's remaining triangles. A 10-piece section with 10 remaining shows
                    // 10.
                    OnUpdateUIInfo(targetMesh.GetSectionCountBySectionID(CurSectionID) - targetMesh.GetSectionsBySectionID(CurSectionID).triangles.Count, targetMesh.GetSectionCountBySectionID(CurSectionID) );
                    targetMesh.RefreshMesh( 1f , CurSectionID , true );
                    cameraController.OnRevertToStartPosition();
                    DoRequestSpwanPiecePreview();
                    if ( onFinishSection != null ) {
                        onFinishSection();
                    }
                }
            } );

        } else {
            PreSpwanPiecePreview( successedassembledpreview );
            DoRequestSpwanPiecePreview();
        }
    }

    /// <summary>
    /// Updates the count label, then removes the assembled preview from both tray lists. The
    /// Contains check means a repeated request for the same preview removes nothing more.
    /// </summary>
    void PreSpwanPiecePreview( PolyPiecePreview successedassembledpreview ) {
        if ( targetMesh.GetSectionsBySectionID( CurSectionID ) != null ) {
            OnUpdateUIInfo( targetMesh.GetSectionCountBySectionID( CurSectionID ) - targetMesh.GetSectionsBySectionID( CurSectionID ).triangles.Count , targetMesh.GetSectionCountBySectionID( CurSectionID ) );
        }
        if ( successedassembledpreview != null && assembledPreviews.Contains( successedassembledpreview ) ) {
            assembledPreviews.Remove( successedassembledpreview );
            waitingAssembledIndex.Remove( successedassembledpreview.targetTriangle.index );
            DeleteTextMesh( successedassembledpreview.targetTriangle.index );
        }
    }


    void DoRequestSpwanPiecePreview() {
        // When tray pieces plus placed triangles already cover every triangle, nothing is dealt;
        // existing pieces are only repositioned.
        if ( assembledPreviews.Count + targetMesh.CachedSelectIndice.Count >= targetMesh.polyMeshGenerator._triangles.Count ) {
            UpdatePreviewPosition();
            return;
        }
        // By default the empty slots are filled: 5 buttons with 2 pieces leave 3. A section
        // smaller than the tray and not empty is dealt whole, but only once the tray is empty;
        // otherwise 0 pieces are dealt. With no current section, the count is capped by the
        // triangles not yet placed.
        needspwanCount = PolyPiecesPosition.childCount - assembledPreviews.Count;
        if ( targetMesh.GetSectionsBySectionID( CurSectionID ) != null ) {
            var section = targetMesh.GetSectionsBySectionID( CurSectionID );
            if ( section.triangles.Count < PolyPiecesPosition.childCount && section.triangles.Count > 0 ) {
                if ( waitingAssembledIndex.Count == 0 ) {
                    needspwanCount = section.triangles.Count;
                } else {
                    needspwanCount = 0;
                }
            }
        } else if ( targetMesh.polyMeshGenerator._triangles.Count - targetMesh.CachedSelectIndice.Count < needspwanCount ) {
            needspwanCount = targetMesh.polyMeshGenerator._triangles.Count - targetMesh.CachedSelectIndice.Count;
        }

        for ( int i = 0 ; i < needspwanCount ; i++ ) {
            int randomnotassepiecenum = -1;
            // A console-requested index is tried first and used for one pick only. Index 0 can't
            // be requested because of the > 0 test. A request that is invalid or already used
            // falls back to a random pick, and a result of -1 leaves that slot empty.
            if (toSpawnIndex > 0)
            {
                randomnotassepiecenum = GetAssembledPieceByIndex(toSpawnIndex);
                toSpawnIndex = 0;
            }
            if (randomnotassepiecenum < 0)
            {
                randomnotassepiecenum = RandomNotAssembledPieceNum();
            }
            if ( randomnotassepiecenum >= 0 ) {
                var randomnotasspiece = targetMesh.polyMeshGenerator._triangles[randomnotassepiecenum];
                var trianglearea = randomnotasspiece.GetTriangleArea();
                // A piece with no area is logged but still spawned.
                if ( trianglearea <= 0 ) {
                    Debug.LogError( "Model Error:one piece is not triangle," + randomnotasspiece.index );
                }

                // Scales the piece to fit the maxXScale by maxYScale box. With both limits at 1,
                // an x length of 2 and a y length of 0.5, the scale is min(0.5, 2) = 0.5.
                var fitScale = Mathf.Min( maxXScale / randomnotasspiece.GetXMaxLength() , maxYScale / randomnotasspiece.GetYMaxLength() );
                if ( randomnotasspiece != null ) {
                    OnSpawnPreviewPiece( randomnotasspiece , fitScale );
                }
            }
        }
        UpdatePreviewPosition();
    }

    public float maxXScale = 1f;
    public float maxYScale = 1f;

    public Vector3 ShadowOffset = new Vector3( 0.1f , 0.1f , 0.1f );
    void UpdatePreviewPosition() {

        // 按照数组顺序向上层补位
        for ( int i = 0 ; i < assembledPreviews.Count ; i++ ) {

            Vector3 startPostion = PreviewStartPositions[i];
            PolyPiecePreview ppp = assembledPreviews[i];
            // The x term works out to last.x + needspwanCount − count + i − PreviewSpawnXOffset.
            // With 5 pieces, 3 new and an offset of −0.5, piece 4 spawns at last.x + 2.5 and piece
            // 2 at last.x + 0.5. Each newer piece therefore starts one unit further along, then
            // moves to slot i.
            ppp.SetToSpawnPosition( PreviewStartPositions[PreviewStartPositions.Count - 1] - new Vector3( ( -( needspwanCount - ( assembledPreviews.Count - ( i ) ) ) ) + PreviewSpawnXOffset , 0f , 0f ) );
            ppp.startPosition = startPostion;
            var cachedschildbutton = PolyPiecesPosition.GetChild( i );
            var cachedpiecebutton = cachedschildbutton.GetComponent<AssembledPiece_Button>();
            // Links button and preview both ways, then starts the move.
            cachedpiecebutton._piecePreview = ppp;
            ppp.targetButton = cachedpiecebutton;
            ppp.bStartMove = true;
        }
    }

    /// <summary>
    /// Gathers unplaced triangles of the current section that are not in the tray, or of the whole
    /// mesh when it has no sections. It picks one uniformly and returns its position in _triangles,
    /// not its index. Returns -1 when nothing is left.
    /// </summary>
    int RandomNotAssembledPieceNum() {
        var randomnum = 0;
        List<int> notassembledpieceindice = new List<int>();

        // 按照已经选择的区域计算未拼接的集合
        if ( targetMesh.GetSections().Count > 0 ) {
            foreach ( var item in targetMesh.GetSectionsBySectionID( CurSectionID ).triangles ) {
                if ( !waitingAssembledIndex.Contains( item.index ) && !targetMesh.CachedSelectIndice.Contains( item.index ) ) {
                    notassembledpieceindice.Add( item.index );
                }
            }
        }
        // 当最后的区域无可用拼接去补充完备
        else {
            foreach ( var item in targetMesh.polyMeshGenerator._triangles ) {
                if ( !targetMesh.CachedSelectIndice.Contains( item.index ) && !waitingAssembledIndex.Contains( item.index ) ) {
                    notassembledpieceindice.Add( item.index );
                }
            }
        }

        if ( notassembledpieceindice.Count == 0 ) {
            return -1;
        }
        var randomindex = UnityEngine.Random.Range( 0 , notassembledpieceindice.Count );
        randomnum = notassembledpieceindice[randomindex];
        for ( int i = 0 ; i < targetMesh.polyMeshGenerator._triangles.Count ; i++ ) {
            if ( targetMesh.polyMeshGenerator._triangles[i].index == randomnum ) {
                return i;
            }
        }
        return randomnum;
    }

    /// <summary>
    /// Returns the list position of the triangle with this index. Returns -1 if it is in the tray,
    /// already placed or not found. Section membership is not checked.
    /// </summary>
    int GetAssembledPieceByIndex( int index )
    {
        if ( waitingAssembledIndex.Contains( index ) || targetMesh.CachedSelectIndice.Contains( index ) )
        {
            return -1;
        }
        else
        {
            for ( int i = 0; i < targetMesh.polyMeshGenerator._triangles.Count; i++ )
            {
                if ( targetMesh.polyMeshGenerator._triangles[i].index == index )
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Pressing a tray button stops camera input. Releasing it turns input back on unless the
    /// puzzle has ended.
    /// </summary>
    void OnPointerDownButton() {
        EnableInputController( false );
    }

    void OnPointerUpButton() {
        if ( !isEnd ) {
            EnableInputController( true );
        }
        // A release also starts the camera revert if a preview has reported a start state through
        // OnReceiveCameraStartState.
        if ( bneedRevertCamState ) {
            //需要将摄像机回到退出前的状态的标识
            brevertCameraState = true;
        }
    }

    void OnChangeMeshTarget( int index ) {
        // index is 1-based: 1 selects element 0.
        targetMesh = polyMeshTargets[index - 1];
        foreach ( var item in assembledPreviews ) {
            Destroy( item.gameObject );
        }
        assembledPreviews.Clear();
        // Previews, labels and the waiting list are all cleared before InitializedMesh rebuilds
        // them. PreviewStartPositions is kept, since the tray buttons do not change.
        foreach ( var item in TextMeshList ) {
            Destroy( item );
        }
        TextMeshList.Clear();
        waitingAssembledIndex.Clear();
        InitializedMesh();
        cameraController.OnRevetDragSpeedRatio();
    }

    /// <summary>
    /// The ID is only logged. Each call adds one more OnAssembleFinished subscription to the
    /// current mesh and turns input on.
    /// </summary>
    void OnSetCurrentTargetMesh( int targetMeshID )
    {
        Debug.Log( "playerdata onJigsawItemClick game sample OnSetCurrentTargetMesh " + targetMeshID );
        targetMesh.OnAssemblFinished += OnAssembleFinished;
        EnableInputController( true );
    }
    void OnAssembleFinished() {
        // isEnd stops OnPointerUpButton from turning input back on. The label is given total minus
        // placed before it is hidden.
        isEnd = true;
        EnableInputController( false );
        cameraController.OnRevertToStartPosition();
        OnUpdateUIInfo( targetMesh.CachedSelectIndice.Count , targetMesh.polyMeshGenerator._triangles.Count );
        PieceCountLabel.SetActive( false );
    }

    void OnReturnToMain() {
        //回到主界面 需要执行的操作
        PlayerData.GetInstance().CloseBannerAd();
        // Progress is saved only after the tutorial. The banner is closed either way.
        if ( PlayerData.GetInstance().HasFinishTutorial() ) {
            SaveJigsawData();
        }

    }

    /// <summary>
    /// Stores the placed triangle indices under the mesh ID. Called by the autosave timer in Update
    /// and by OnReturnToMain.
    /// </summary>
    public void SaveJigsawData() {
        if ( targetMesh != null ) {
            PlayerData playerDataInstance = PlayerData.GetInstance();
            if ( playerDataInstance.HasFinishTutorial() ) {
                playerDataInstance.AddToPlayerOwnedJigsaw( targetMesh.polyMeshTargetID , targetMesh.CachedSelectIndice );
            }
        }
    }

    public GameObject PieceCountLabel, PieceCountLabelAnimation;
    public string[] FinishEffects;

    bool bFirstRefresh = true;
    int lastFinalCount;
    /// <summary>
    /// The first call only sets the label. Later calls restart the animation label showing the
    /// previous count.
    /// </summary>
    void OnUpdateUIInfo( int completeCount , int totalCount ) {
        // finalCount is the number of pieces left. With total 20 and completed 5 the label shows
        // 15, while the animated label shows the previous value, such as 16.
        int finalCount = totalCount - completeCount;
        PieceCountLabel.GetComponent<Text>().text = finalCount.ToString();
        int previousCount = lastFinalCount;
        lastFinalCount = finalCount;

        if ( bFirstRefresh ) {
            bFirstRefresh = false;
            return;
        }

        PieceCountLabelAnimation.SetActive( false );
        PieceCountLabelAnimation.GetComponent<Text>().text = previousCount.ToString();
        PieceCountLabelAnimation.SetActive( true );
    }
    Vector3 startCamPos;
    float startCamSize;
    /// <summary>
    /// Only records the camera state to return to. The revert starts when a tray button is released
    /// and sets brevertCameraState.
    /// </summary>
    void OnReceiveCameraStartState( Vector3 StartPos , float StartSize ) {
        bneedRevertCamState = true;
        startCamPos = StartPos;
        startCamSize = StartSize;
    }
    void OnStartRevertCameraState() {
        if ( bneedRevertCamState ) {
            //需要将摄像机回到退出前的状态的标识
            brevertCameraState = true;
        }
    }
    float cameraTotalRevertDistance;
    float cameraRevertMoveDistance = 0;
    void OnRevertCameraState() {
        // Runs each frame while brevertCameraState is set. It calls OnCamScale(0.05f) while
        // orthographicSize is below startCamSize, and only then moves the camera.
        if ( cameraController.targetCamera.orthographicSize < startCamSize ) {
            var cameraZoom = 0.05f;
            cameraController.OnCamScale( cameraZoom );
        } else {

            Vector3 moveDirection = startCamPos - cameraController.targetCamera.transform.position;
            // Zero marks the distance as not yet measured, so it is measured on the first move
            // frame. If the camera already sits at startCamPos, the total stays 0 and the revert
            // ends on that frame.
            if ( cameraTotalRevertDistance == 0 ) {
                cameraTotalRevertDistance = moveDirection.magnitude;
            }

            if ( cameraRevertMoveDistance < cameraTotalRevertDistance ) {
                // The step scales with Time.deltaTime. The actual movement is measured after
                // OnDrag and added up until it reaches the measured total, then every revert field
                // is reset.
                Vector3 dir = -moveDirection.normalized * 2000 * Time.deltaTime;
                var oldCamPos = cameraController.targetCamera.transform.position;
                cameraController.OnDrag( cameraController.targetCamera.transform.position , dir );
                cameraRevertMoveDistance += ( cameraController.targetCamera.transform.position - oldCamPos ).magnitude;
            } else {
                brevertCameraState = false;
                bneedRevertCamState = false;
                cameraRevertMoveDistance = 0;
                cameraTotalRevertDistance = 0;
            }
        }

    }

    bool brevertCameraState;
    bool bneedRevertCamState;
    private float currentTime = 0;
    private bool bAutoSave = true;
    private float saveInterval = 60;
    void Update() {
        if ( brevertCameraState ) {
            OnRevertCameraState();
        }

        if( bAutoSave ) {
            currentTime += Time.deltaTime;
            // Subtracting the interval, rather than setting the timer to zero, keeps the 60-second
            // rhythm. A frame at 60.02 s leaves 0.02 s on the timer.
            if( currentTime >= saveInterval ) {
                SaveJigsawData();
                currentTime -= saveInterval;
            }
        }
    }

    private void OnDestroy()
    {
        if(PlayerData.GetInstance() != null )
        {
            // Detaches this component's handler from the PlayerData click event.
            PlayerData.GetInstance().onJigsawItemClick -= OnSetCurrentTargetMesh;
        }
    }

    public float SectionAlpha;
    public bool bSpawnText;
    /// <summary>
    /// The section whose triangles are now dealt into the tray. It is set from sectionID values.
    /// </summary>
    float CurSectionID;
    System.Action onFinishSection;

    bool isEnd;
    public Vector3 MoveOffset;
    public GameObject numberTextPrefab;
    public Transform PolyPiecesPosition;
    public float PolyPiecePositionOffset;
    public float ScaleAmount;

    /// <summary>
    /// Set by DoRequestSpwanPiecePreview and read by UpdatePreviewPosition to stagger spawn points.
    /// The early-return path there reuses the previous value.
    /// </summary>
    int needspwanCount;

    public Color shadowColor;

    PolyMeshTarget targetMesh;

    bool bopenQuickTest;

    void OpenQuickTest() {
        // Speeds up every piece now in the tray and sets the flag that OnSpawnPreviewPiece checks
        // for new pieces.
        foreach ( var item in assembledPreviews ) {
            item.ChangeMoveToTargetSpeed( 2000 );
        }
        bopenQuickTest = true;
    }

    public void TestFinish() {
        // Reads assembledPreviews[0], so an empty tray throws.
        GetCurrentTargetMesh().FinishExclude( assembledPreviews[0].targetTriangle.index );
    }
    public void TestFinishSection() {
        // Passes the triangle indices of all tray pieces with the current section ID.
        List<int> indices = new List<int>();
        foreach ( var item in assembledPreviews ) {
            indices.Add( item.targetTriangle.index );
        }
        GetCurrentTargetMesh().FinishSection( CurSectionID , indices );
    }

    public void EnableInputController( bool benable ) {
        inputHandler.enabled = benable;
    }
    public void OnLockDrag(bool block)
    {
      inputHandler.OnLockDrag(block);
    }


    private string GetAngles( params string[] param ) {
        string info = string.Empty;
        // Joins the debug text of each tray piece, one per line. Returns an empty string when the
        // tray is empty.
        foreach( var item in assembledPreviews )
        {
            if( string.IsNullOrEmpty( info ) )
            {
                info = GameUtil.GetTriangleDebugInfo( item.targetTriangle );
            }
            else
            {
                info = string.Format( "{0}\n{1}" , info , GameUtil.GetTriangleDebugInfo( item.targetTriangle ) );
            }
        }
        Debug.Log( info );
        return info;
    }

    private int toSpawnIndex;

    private string SpawnTriangle( params string[] param )
    {
        if ( param.Length > 0 )
        {
            // Convert.ToInt32 throws on text that is not a number. The value is used at the next
            // deal, and only if it is above 0.
            toSpawnIndex = Convert.ToInt32( param[0] );
        }
        return "OK";
    }

    private string GiveHint( params string[] param )
    {
        int pIndex = 0;
        // With an argument, hints the tray piece whose triangle index matches, or none if it is
        // not in the tray. Without one, hints the first tray piece; an empty tray gets no hint.
        if ( param.Length > 0 )
        {
            pIndex = Convert.ToInt32( param[0] );

            foreach ( var item in assembledPreviews )
            {
                if ( item.targetTriangle.index == pIndex )
                {
                    item.GievPieceHints();
                    break;
                }
            }
        }else if ( assembledPreviews.Count > 0 )
        {
            assembledPreviews[0].GievPieceHints();
        }
        return "OK";
    }
}
