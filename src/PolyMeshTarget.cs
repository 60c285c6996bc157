/*
 * Tracks which triangles of a polygon mesh puzzle the player has assembled, and pushes every
 * change of that selection to the attached renderers. The triangle data comes from the inherited
 * polyMeshGenerator. The list of selected indices in cachedSelectIndice is the state shared by
 * nearly every method, and each change to it is forwarded to each IPolyChangable in
 * cachedPolyChangables. RefreshByPolyMeshGenerator fills that list, so it must run before any
 * selection update can reach a renderer. A drop is checked by OnAssembled and then recorded by
 * OnRefreshByIndex, which also runs the combo timer and the completion sequence; the rest are
 * neighbour searches, distance-ordered flash lists, and loading, saving or replaying progress
 * through PlayerData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LuaFramework;
using UnityEngine;

public class PolyMeshTarget : PolyPGMHolderBase, IPolyChangable
{
    /// <summary>
    /// Invoked by AddSingleTriangle after the last saved triangle has been replayed and a further
    /// half-second wait.
    /// </summary>
    public System.Action onAddTriComplete;

    /// <summary>
    /// Indices of the triangles counted as assembled; completion is detected by comparing its size
    /// with the generator's triangle count.
    /// </summary>
    private List<int> cachedSelectIndice = new List<int>();

    /// <summary>
    /// Hands out the live list itself, so callers that change it change the selection without
    /// notifying any renderer.
    /// </summary>
    public List<int> CachedSelectIndice { get { return cachedSelectIndice; } }

    // chaceched renderer sent to assemble to know if a triangle had assembled.
    // this is typically used when we are editing the mesh, so we need an renderer
    private PolyMeshRenderer cachedRenderer;

    /// <summary>
    /// Invoked once, from OnRefreshByIndex, when the selection first reaches the full triangle
    /// count.
    /// </summary>
    public System.Action OnAssemblFinished;
    /// <summary>
    /// Key under which PlayerData stores and returns this puzzle's assembled indices.
    /// </summary>
    public int polyMeshTargetID;

    /// <summary>
    /// Receivers of every mesh and selection refresh; only a PolyMeshRenderer created by
    /// RefreshByPolyMeshGenerator is ever added here.
    /// </summary>
    private List<IPolyChangable> cachedPolyChangables = new List<IPolyChangable>();

    /// <summary>
    /// Largest XY distance, in world units, between a dropped point and a triangle's centre that
    /// still counts as a placement; StartTest raises it to 1.
    /// </summary>
    public float canAssembledDistance = 0.005f;

    public MeshRenderer _meshRender;

    /// <summary>
    /// Returns null until RefreshByPolyMeshGenerator has cached a renderer.
    /// </summary>
    public List<PolyMeshGenerator.LineSegment> GetHintUnselectedLines()
    {
        if (cachedRenderer == null)
            return null;
        else
            return cachedRenderer.unSelectedLines;
    }

    // The editor script should interact with the poly mesh target component only
    // So structures written in PolyMeshGenerator are exposed.

    private List<PolyMeshGenerator.SameSectionTriangles> sections = new List<PolyMeshGenerator.SameSectionTriangles>();

    /// <summary>
    /// Rebuilds the shared sections field on every call, so a list returned earlier is cleared and
    /// refilled by the next call rather than kept as a snapshot.
    /// </summary>
    public List<PolyMeshGenerator.SameSectionTriangles> GetSections()
    {
        sections.Clear();
        for (int i = 0; i < polyMeshGenerator._sectionTriangles.Count; i++)
        {
            sections.Add(polyMeshGenerator._sectionTriangles[i].CloneNewSectionTriangles(cachedSelectIndice));
        }

        return sections;
    }

    /// <summary>
    /// Reads the generator's sections directly without cloning and returns 0 when no section has
    /// the ID.
    /// </summary>
    public int GetSectionCountBySectionID(float sectionID)
    {
        foreach(var sec in polyMeshGenerator._sectionTriangles)
        {
            if(sec.sectionID== sectionID)
            {
                return sec.triangles.Count;
            }
        }
        return 0;
    }

    /// <summary>
    /// Builds a fresh clone of every section through GetSections just to return one of them, and
    /// returns null when no section matches.
    /// </summary>
    public PolyMeshGenerator.SameSectionTriangles GetSectionsBySectionID(float sectionID)
    {
        foreach (var section in GetSections())
        {
            if (section.sectionID == sectionID)
            {
                return section;
            }
        }
        return null;
    }


    /// <summary>
    /// Returns the first section, in list order, whose ID is above the given one and that has any
    /// triangles, so the result is the next larger ID only if sections are stored in ascending ID
    /// order.
    /// </summary>
    public PolyMeshGenerator.SameSectionTriangles GetNextSection(float sectionID)
    {
        foreach (var section in GetSections())
        {
            if (section.sectionID > sectionID && section.triangles.Count > 0)
                return section;
        }

        return null;
    }

    /// <summary>
    /// Unlike GetSectionCountBySectionID, this returns 1 for an unknown section, so
    /// GetAdjacentTriangles multiplies adjacentPercent by 1 in that case.
    /// </summary>
    private int GetSectionTrianglesCount(float sectionID)
    {
        foreach (var sect in polyMeshGenerator._sectionTriangles)
        {
            if (sect.sectionID == sectionID)
            {
                return sect.triangles.Count;
            }
        }
        return 1;
    }

    // this is not good, I just don't want apply this function to the complete target instance
    /// <summary>
    /// sectionID 是不需要设置的
    /// </summary>
    /// <param name="alpha"></param>
    /// <param name="sectionID"></param>
    /// <param name="bequalsection"></param>
    public void RefreshMesh(float alpha, float sectionID , bool bequalsection)
    {
        var needshowID = new List<int>();
        // A negative section ID skips every alpha change, leaving only the line refresh below; for
        // example RefreshMesh(1, 2, true) sets alpha 1 on the triangles of section 2, while false
        // would set it on every other section.
        if (sectionID>= 0)
        {
            var secTriangles = GetSections();
            for (int i = 0; i < secTriangles.Count; i++)
            {
                bool needshow = false;
                if (bequalsection)
                {
                    needshow = secTriangles[i].sectionID == sectionID;
                }
                else
                {
                    needshow = secTriangles[i].sectionID != sectionID;
                }

                if (needshow)
                {
                    for (int j = 0; j < secTriangles[i].triangles.Count; j++)
                    {
                        needshowID.Add(secTriangles[i].triangles[j].index);
                    }
                }
            }
        }

        // Matches by each triangle's index field rather than its list position, scanning the whole
        // triangle list once per collected index.
        for (int i = 0; i < needshowID.Count; i++)
        {
            for (int j = 0; j < polyMeshGenerator._triangles.Count; j++)
            {
                if (polyMeshGenerator._triangles[j].index == needshowID[i])
                {
                    polyMeshGenerator._triangles[j].color.a = alpha;
                }
            }
        }

        // The second argument is true exactly when no section was chosen.
        polyMeshGenerator.RefreshMeshLine(alpha, sectionID < 0);
    }

    float _totalTriangleArea = 0;
    public float TotalTriangleArea
    {
        get
        {
            return _totalTriangleArea;
        }
    }

    bool bOpenTestLog = false;
    bool bstartTest = false;

    public System.Action OnStartTest;

    /// <summary>
    /// The UIMesh parent's full-renderer flag marks a preview, and a preview skips the alpha reset
    /// and the area total.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        bool isPreview = false;
        UIMesh uiMesh = this.transform.GetComponentInParent<UIMesh>();
        if (null != uiMesh)
        {
            isPreview = uiMesh.IsFullRenderer;
        }

        if (false == isPreview)
        {
            RefreshMesh(1, -1, false);

            for (int i = 0; i < polyMeshGenerator._triangles.Count; i++)
            {
                _totalTriangleArea += polyMeshGenerator._triangles[i].GetTriangleArea();
            }
        }

        if (JsonConfig.Instance != null)
        {
            // A config value replaces adjacentPercent only when the serialized value is negative.
            if (adjacentPercent < 0)
            {
                adjacentPercent = JsonConfig.Instance.AdjacentPercent;
            }
        }

        // Before the tutorial is finished, the puzzle starts with every triangle already selected.
        if (!PlayerData.GetInstance().HasFinishTutorial())
        {
            AddAllTriangles();
        }

        ConsoleCommandsRepository.Instance.RegisterLocalGameCommand("OpenTestLog", OpenTestLog, false);
        ConsoleCommandsRepository.Instance.RegisterLocalGameCommand("StartTest", StartTest, false);      
    }

    private AudioSource audioSource;
    private const string TutorialEffectPath = "Start3_5";
    private const string EffectPath = "VFX/VFX_Prefabs/";
    public string[] FinishEffects;
    private float showTriangleInterval = 0.025f;
    private float delayVedioTime = 0.5F;

    /// <summary>
    /// 当鼠标在场景中点击时触发
    /// </summary>
    /// <param name="worldSpacePos"> 鼠标点击的3d position</param>
    /// <returns>点中的正确的triangle</returns>
    public PolyMeshGenerator.Triangle OnSelect(Vector3 worldSpacePos)
    {
        Vector3 localMousePos = this.transform.InverseTransformPoint(worldSpacePos);

        foreach (var triangle in polyMeshGenerator._triangles)
        {
            if (cachedSelectIndice.IndexOf(triangle.index) < 0 && triangle.IsInside(localMousePos))
            {
                RefreshBySelectedTriangleIndex(triangle.index, true);
                return triangle;
            }
        }
        return null;
    }

    private string OpenTestLog(params string[] param)
    {
        bOpenTestLog = true;
        return "OK";
    }

    /// <summary>
    /// Runs at most once; later calls only return "OK".
    /// </summary>
    private string StartTest(params string[] param)
    {
        if (false == bstartTest)
        {
            bstartTest = true;
            if (OnStartTest != null)
                OnStartTest();
            canAssembledDistance = 1f;
        }

        return "OK";
    }

    /// <summary>
    /// 选择中的triangle 是否和预设的使用距离判断触发
    /// </summary>
    /// <param name="worldSpacePos"></param>
    /// <param name="t"></param>
    /// <returns></returns>
    public bool OnAssembled(Vector3 worldSpacePos, PolyMeshGenerator.Triangle t)
    {
        Vector3 localMousePos = this.transform.InverseTransformPoint(worldSpacePos);
        Vector3 curPosition = this.transform.TransformPoint(t.GetTriangleCentre());

        Vector3 offset = curPosition - worldSpacePos;
        offset.z = 0;
        if (bOpenTestLog)
        {
            Debug.Log("Has this index?" + cachedSelectIndice.IndexOf(t.index) + "Preview and target distance:" + offset.magnitude);
        }
        if (cachedSelectIndice.IndexOf(t.index) < 0 && offset.magnitude < canAssembledDistance)
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Cache this triangle index is selected/assembled
    /// </summary>
    /// <param name="index"></param>
    public void OnRefreshByIndex(int index)
    {
        // A placement counts toward the combo only while the timer from the previous placement is
        // still running; once it has run out the combo starts over. Every placement restarts the
        // timer at MaxComboTime seconds.
        if(_comboTime > 0)
        {
            _comboCount++;
        }
        else
        {
            _comboCount = 0;
        }

        _comboTime = MaxComboTime;

        // Recording the placement before the count test below lets the last triangle trigger
        // completion in the same call.
        RefreshBySelectedTriangleIndex(index, true);

        // Blocking the UI comes first so no further input arrives while the callback, effects and
        // sound run.
        if (cachedSelectIndice.Count >= polyMeshGenerator._triangles.Count)
        {
            GameUtil.BlockAllUICanvas(true);

            if (OnAssemblFinished != null)
            {
                OnAssemblFinished();
            }

            SpawnFinishEffect();

            // The AudioSource is added on first completion and reused afterwards.
            if (audioSource == null)
            {
                audioSource = this.gameObject.AddComponent<AudioSource>();
            }
            //play sound of paper falling
            string paperName = "09New paper";            
            LuaFramework.LuaHelper.GetSoundManager().PlaySoundEffectByOtherAudioSource(paperName, "SoundEffect", audioSource, false);

            PlayerData data = PlayerData.GetInstance();
            data.CloseBannerAd();

            // The finish screen and the save happen only once the tutorial is finished;
            // CheckFinishBook below runs either way.
            if (PlayerData.GetInstance().HasFinishTutorial())
            {
                Debug.Log("start open finish");
                StartCoroutine(DelayStartOpenFinish());

                data.AddToPlayerOwnedJigsaw(polyMeshTargetID, cachedSelectIndice, true);
            }

            UserScreeningHelper.Instance.CheckFinishBook();
        }
    }

    private void SpawnFinishEffect()
    {
        Debug.Log("this is spawn finish effect " + FinishEffects.Length);
        // Before the tutorial is finished, only the first iteration runs, and it uses the tutorial
        // effect name instead of FinishEffects[0]; an empty array spawns nothing.
        for(int i = 0; i< FinishEffects.Length; i++)
        {
            string effectName = FinishEffects[i];
            if (!PlayerData.GetInstance().HasFinishTutorial())
            {
                if(i == 0)
                {
                    effectName = TutorialEffectPath;
                }
                else
                {
                    break;
                }
            }
            GameObject effectPrefab = LuaHelper.GetResManager().GetParticleSystem(EffectPath + effectName);            
            GameObject effect = GameObject.Instantiate(effectPrefab);
            Transform effectTransform = effect.transform ;            
            effectTransform.ChangeLayerOnSelfAndChildren(LayerMask.NameToLayer("UI"));
            // Every effect except the last is moved to the world origin, while the last keeps its
            // prefab's own position.
            if (i != FinishEffects.Length-1)
            {
                effectTransform.position = Vector3.zero;
            }
        }       
    }

    /// <summary>
    /// Called when the generator refreshes; a preview skips ResetPosition, but every path rebuilds
    /// the renderers.
    /// </summary>
    protected override void OnPMGRefreshed()
    {
        bool isPreview = false;
        UIMesh uiMesh = this.transform.GetComponentInParent<UIMesh>();
        if (null != uiMesh)
        {
            isPreview = uiMesh.IsFullRenderer;
        }

        if (false == isPreview)
        {
            ResetPosition();
        }
        // we are about to edit the mesh.
        RefreshByPolyMeshGenerator(polyMeshGenerator);
    }

    private void ResetPosition()
    {
    }

    /// <summary>
    /// A PolyMeshRenderer that already exists on the object is reused but not added to
    /// cachedPolyChangables here, so it only receives refreshes if it was registered earlier.
    /// </summary>
    public void RefreshByPolyMeshGenerator(PolyMeshGenerator inPolyMeshGenerator)
    {
        var ren = this.GetComponent<PolyMeshRenderer>();
        if (ren == null)
        {
            ren = this.gameObject.AddComponent<PolyMeshRenderer>();
            cachedPolyChangables.Add(ren);
            ren.polyMeshGenerator = inPolyMeshGenerator;
        }


        bool isPreview = false;
        UIMesh uiMesh = this.transform.GetComponentInParent<UIMesh>();
        if (null != uiMesh)
        {
            isPreview = uiMesh.IsFullRenderer;
        }

        for (int i = 0; i < cachedPolyChangables.Count; i++)
        {
            // In a preview each receiver only gets the generator set, instead of the full refresh.
            if (isPreview)
            {
                (cachedPolyChangables[i] as PolyMeshRenderer).SetMeshPolyMeshGenerator(inPolyMeshGenerator);
            }
            else
            {
                cachedPolyChangables[i].RefreshByPolyMeshGenerator(inPolyMeshGenerator);
            }
        }

        // Caching the renderer here is what lets GetHintUnselectedLines return lines.
        cachedRenderer = ren;
    }

    /// <summary>
    /// Replaces the whole selection and forwards the same list to every receiver.
    /// </summary>
    public void RefreshBySelectedTriangleIndice(List<int> inTriangles)
    {
        cachedSelectIndice.Clear();
        cachedSelectIndice.AddRange(inTriangles);
        for (int i = 0; i < cachedPolyChangables.Count; i++)
        {
            cachedPolyChangables[i].RefreshBySelectedTriangleIndice(inTriangles);
        }
    }

    /// <summary>
    /// Adds the index only when absent, but notifies the receivers either way; the flag they
    /// receive is always true.
    /// </summary>
    public void RefreshBySelectedTriangleIndex(int inTriangle, bool bApply)
    {
        if (cachedSelectIndice.FindIndex(x => x == inTriangle) >= 0)
        {
            // this is assembled
        }
        else
        {
            cachedSelectIndice.Add(inTriangle);
        }

        foreach (var changable in cachedPolyChangables)
        {
            changable.RefreshBySelectedTriangleIndex(inTriangle, true);
        }
    }
    public int adjacentCount;
    public float FindAdjacentTrianglesDistance;
    /// <summary>
    /// Gathers about adjacentPercent of the section's triangle count, spreading outward from the
    /// given triangle: for example 45 triangles at 0.1 gives (int)4.5 = 4. The first pass takes any
    /// triangles sharing a vertex, including selected ones; each later round asks for unselected
    /// neighbours sharing exactly two, then one, vertex positions.
    /// </summary>
    public List<PolyMeshGenerator.Triangle> GetAdjacentTriangles(PolyMeshGenerator.Triangle triangle)
    {
        const int DEFAULT_SAME_CONNECT_COUNT = 2;
        const int DEFAULT_DEPP_COUNT = 5;
        adjacentCount = (int)(GetSectionTrianglesCount(triangle.SectionID) * adjacentPercent);
        List<PolyMeshGenerator.Triangle> currentlist = new List<PolyMeshGenerator.Triangle>();
        // The result always holds the given triangle itself, so with a target of 0 or 1 the loop
        // never runs and only that triangle comes back.
        currentlist = FindTargetTriangleSameVerticeTriangles(triangle, true, adjacentCount);
        List<PolyMeshGenerator.Triangle> lastlist = new List<PolyMeshGenerator.Triangle>();
        int samecount = DEFAULT_SAME_CONNECT_COUNT;
        int deepcount = DEFAULT_DEPP_COUNT;
        // samecount alternates 2, 1 and deepcount drops from 5 to 0 each time it resets, so the
        // loop runs at most 11 rounds before giving up short of the target.
        while (currentlist.Count<adjacentCount&& deepcount > 0)
        {
            List<PolyMeshGenerator.Triangle> newaddlist = new List<PolyMeshGenerator.Triangle>();
            List<PolyMeshGenerator.Triangle> triangles = currentlist;
            if (samecount <= 0)
            {
                samecount = DEFAULT_SAME_CONNECT_COUNT;
                deepcount--;
            }
            // The first two rounds grow from the whole current list; after deepcount falls below
            // 5, only the triangles found in the previous round are used as seeds.
            if (deepcount < DEFAULT_DEPP_COUNT)
            {
                triangles = lastlist;
            }

            for (int j = 0; j < triangles.Count; j++)
            {
                PolyMeshGenerator.Triangle t = triangles[j];
                if (currentlist.Count + newaddlist.Count < adjacentCount)
                {
                    List<PolyMeshGenerator.Triangle> targetlist = FindDifferentSameVerticeCountTriangles(t, currentlist, lastlist, samecount, adjacentCount);
                    lastlist = lastlist.Union(targetlist).ToList();
                    newaddlist = newaddlist.Union(targetlist).ToList();
                }
                else
                {
                    break;
                }
            }
            for (int j = 0; j < newaddlist.Count; j++)
            {
                if (!currentlist.Contains(newaddlist[j]))
                {
                    // The target is rechecked per item, because the union of several seeds'
                    // neighbours can exceed the remaining room.
                    if (adjacentCount > currentlist.Count)
                    {
                        currentlist.Add(newaddlist[j]);
                    }
                }
            }

            lastlist.Clear();
            lastlist = newaddlist;
            samecount--;
        }
        Debug.Log(currentlist.Count);
        return currentlist;
    }

    private List<PolyMeshGenerator.Triangle> tempTriangles = new List<PolyMeshGenerator.Triangle>();
    /// <summary>
    /// Returns the target first, then section triangles sharing any vertex position with it,
    /// skipping selected ones unless bfindAll is set. The list, target included, never grows past
    /// cout, so with cout 0 only the target is returned; the break stops a triangle being tested
    /// again on its other vertices.
    /// </summary>
    private List<PolyMeshGenerator.Triangle> FindTargetTriangleSameVerticeTriangles(PolyMeshGenerator.Triangle targetTriangle, bool bfindAll = false, int cout = 0)
    {
        List<PolyMeshGenerator.Triangle> list = new List<PolyMeshGenerator.Triangle>();
        list.Add(targetTriangle);

        List<PolyMeshGenerator.Triangle> sectionTriangles = GetSectionsBySectionID(targetTriangle.SectionID).triangles;

        foreach (PolyMeshGenerator.Triangle triangle in sectionTriangles)
        {
            for (int i = 0; i < targetTriangle.verticePos.Length; i++)
            {
                if (triangle.verticePos.Contains(targetTriangle.verticePos[i]) && !list.Contains(triangle))
                {
                    if (bfindAll || !cachedSelectIndice.Contains(triangle.index))
                    {
                        if (cout > 0 && cout > list.Count)
                        {
                            list.Add(triangle);
                        }
                        break;
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Of the at most needfindcount−1 unselected neighbours found, keeps those sharing exactly
    /// samecount vertex positions with the triangle and not already in either given list.
    /// </summary>
    private List<PolyMeshGenerator.Triangle> FindDifferentSameVerticeCountTriangles(PolyMeshGenerator.Triangle triangle, List<PolyMeshGenerator.Triangle> adjacentlist, List<PolyMeshGenerator.Triangle> addedlist, int samecount = 1,int needfindcount =0)
    {
        List<PolyMeshGenerator.Triangle> currentlist = new List<PolyMeshGenerator.Triangle>();
        currentlist = FindTargetTriangleSameVerticeTriangles(triangle, false, needfindcount);
        List<PolyMeshGenerator.Triangle> newaddlist = new List<PolyMeshGenerator.Triangle>();
        foreach (PolyMeshGenerator.Triangle t in currentlist)
        {
            int samecountvertice = 0;
            foreach (Vector3 v in triangle.verticePos)
            {
                if (t.verticePos.Contains(v))
                {
                    samecountvertice++;
                }
            }
            if (samecountvertice == samecount && !adjacentlist.Contains(t) && !addedlist.Contains(t) && !cachedSelectIndice.Contains(t.index) && t != triangle)
            {
                newaddlist.Add(t);
            
            }
        }

        return newaddlist;
    }

    /// <summary>
    /// Pairs a triangle with the step of the flash wave it belongs to; smaller steps are nearer the
    /// triangle the wave starts from.
    /// </summary>
    public class FlashTriangle
    {
        public PolyMeshGenerator.Triangle triangle;
        public int flashindex;

        public FlashTriangle(PolyMeshGenerator.Triangle t,int index)
        {
            triangle = t;
            flashindex = index;
        }
    }

    /// <summary>
    /// Orders every selected triangle by world distance from the given triangle's centre and
    /// numbers them in ascending steps, with equal distances sharing a step: distances 0, 1.2, 1.2
    /// and 3 give steps 1, 2, 2 and 3.
    /// </summary>
    public List<FlashTriangle> GetAssembledFlashTriangles(PolyMeshGenerator.Triangle triangle)
    {
        List<FlashTriangle> result = new List<FlashTriangle>();
        Dictionary<PolyMeshGenerator.Triangle, float> triangledictionary = new Dictionary<PolyMeshGenerator.Triangle, float>();
        for (int i = 0; i < cachedSelectIndice.Count; i++)
        {
            foreach (PolyMeshGenerator.Triangle t in polyMeshGenerator._triangles)
            {
                if (t.index == cachedSelectIndice[i])
                {
                    Vector3 v = transform.TransformPoint(triangle.GetTriangleCentre()) - transform.TransformPoint(t.GetTriangleCentre());
                    float distance = v.magnitude;
                    triangledictionary[t] = distance;
                }
            }
        }

        Dictionary<PolyMeshGenerator.Triangle, float> orders = triangledictionary.OrderBy(p => p.Value).ToDictionary(p => p.Key, o => o.Value);
        int flashindex = 1;
        float lastdistance = 0;
        foreach (KeyValuePair<PolyMeshGenerator.Triangle, float> p in orders)
        {
            if (result.Count <= 0)
            {
                flashindex = 1;
            }
            else
            {
                if (p.Value > lastdistance)
                {
                    flashindex++;
                }
            }
            lastdistance = p.Value;
            result.Add(new FlashTriangle(p.Key, flashindex));
        }
        return result;
    }

    /// <summary>
    /// Collects, without duplicates, what FindTargetTriangleSameVerticeTriangles returns for each
    /// input triangle, minus that input triangle itself.
    /// </summary>
    private List<PolyMeshGenerator.Triangle> GetTriangles(List<PolyMeshGenerator.Triangle> triangles)
    {
        List<PolyMeshGenerator.Triangle> result = new List<PolyMeshGenerator.Triangle>();
        foreach (PolyMeshGenerator.Triangle t in triangles)
        {
            List<PolyMeshGenerator.Triangle> cachelist = FindTargetTriangleSameVerticeTriangles(t, true);
            if (cachelist.Contains(t))
            {
                cachelist.Remove(t);
            }
            foreach (PolyMeshGenerator.Triangle ts in cachelist)
            {
                if (!result.Contains(ts))
                {
                    result.Add(ts);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Seconds left in the combo window; OnRefreshByIndex resets it to MaxComboTime and Update
    /// counts it down.
    /// </summary>
    private float _comboTime;
    private int _comboCount;
    public float adjacentPercent = 0.1f;
    public int FlashComboCount = 3;
    public float MaxComboTime = 2f;

    /// <summary>
    /// Resets the combo whenever it returns true. With FlashComboCount 3, the fifth placement in a
    /// row, each within MaxComboTime of the last, reaches a count of 4 and triggers it.
    /// </summary>
    public bool IsNeedFlashAll()
    {
        if (_comboCount > FlashComboCount || cachedSelectIndice.Count == polyMeshGenerator._triangles.Count)
        {
            _comboCount = 0;
            return true;
        }
        return false;
    }

    private void Update()
    {
        // The timer can end slightly below zero; only its sign is read.
        if (_comboTime > 0)
        {
            _comboTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Tags, with the given step, each selected triangle from the list other than selfTriangle that
    /// is not already in the flash list, matching entries by triangle index.
    /// </summary>
    private void FindFlashTriangle(int index, List<PolyMeshGenerator.Triangle> triangles, List<FlashTriangle> flashtriangle, PolyMeshGenerator.Triangle selfTriangle)
    {
        foreach (PolyMeshGenerator.Triangle t in triangles)
        {
            if (cachedSelectIndice.Contains(t.index) && t != selfTriangle)
            {
                List<int> cachedlist = new List<int>();
                foreach (FlashTriangle f in flashtriangle)
                {
                    cachedlist.Add(f.triangle.index);
                }
                if (!cachedlist.Contains(t.index))
                {
                    flashtriangle.Add(new FlashTriangle(t, index));
                }
            }
        }
    }

    /// <summary>
    /// Restores the saved selection for this puzzle; nothing happens without a PlayerData instance.
    /// </summary>
    public void AddTriangles()
    {
        if (PlayerData.GetInstance() != null)
        {
            RefreshBySelectedTriangleIndice(PlayerData.GetInstance().GetTargetMeshIDAssembledList(polyMeshTargetID));
        }
    }

    /// <summary>
    /// Treats list positions 0 to Count−1 as the triangle indices.
    /// </summary>
    public void AddAllTriangles()
    {
        List<int> cachedlist = new List<int>();
        for (int i = 0; i < polyMeshGenerator._triangles.Count; i++)
        {
            cachedlist.Add(i);
        }
        RefreshBySelectedTriangleIndice(cachedlist);
    }

    public void AddTrianglesByInterval()
    {
        StartCoroutine(AddSingleTriangle());
    }

    /// <summary>
    /// After a 0.5 s delay, notifies the receivers of one saved index every 0.025 s; the full saved
    /// list is copied into the selection before each step.
    /// </summary>
    private IEnumerator AddSingleTriangle()
    {
        yield return new WaitForSeconds(delayVedioTime);

        var targetList = PlayerData.GetInstance().GetTargetMeshIDAssembledList(polyMeshTargetID);
        {
            for (var i = 0; i < targetList.Count; i++)
            {
                cachedSelectIndice.Clear();
                cachedSelectIndice.AddRange(targetList);

                RefreshBySelectedTriangleIndex(targetList[i],true);

                yield return new WaitForSeconds(showTriangleInterval);
            }
        }

        yield return new WaitForSeconds(0.5f);
        if (onAddTriComplete != null)
            onAddTriComplete();
    }
    public void CleanTriangles()
    {
        // Rebuilding through OnPMGRefreshed refreshes the renderers, and the saved list is then
        // emptied in place.
        OnPMGRefreshed();
        transform.Find("covercb").gameObject.SetActive(false);
        PlayerData.GetInstance().GetTargetMeshIDAssembledList(polyMeshTargetID).Clear();
    }

    /// <summary>
    /// TUTO-3用来判断是否拼图已经完成
    /// </summary>
    /// <returns></returns>
    public bool IsAssembledFully()
    {
        // The same full-count test OnRefreshByIndex uses to trigger completion.
        return CachedSelectIndice.Count >= polyMeshGenerator._triangles.Count;
    }

    public void TestAutoFinishAssembled()
    {
        AddAllTriangles();
        PlayerData data = PlayerData.GetInstance();
        if (data == null)
        {
            return;
        }
        // Progress is saved only once the tutorial is finished, matching the normal completion
        // path.
        if (data.HasFinishTutorial())
        {
            PlayerData.GetInstance().AddToPlayerOwnedJigsaw(polyMeshTargetID, CachedSelectIndice, true);
        }
    }

    /// <summary>
    /// Selects every position except excludeId, leaving one triangle for the player, and saves with
    /// the flag false, unlike the true passed on completion.
    /// </summary>
    public void FinishExclude(int excludeId)
    {
        List<int> cachedlist = new List<int>();
        for (int i = 0; i < polyMeshGenerator._triangles.Count; i++)
        {
            if (i != excludeId)
            {
                cachedlist.Add(i);
            }
        }
        RefreshBySelectedTriangleIndice(cachedlist);
        PlayerData.GetInstance().AddToPlayerOwnedJigsaw(polyMeshTargetID, CachedSelectIndice, false);
    }

    public int GetVideoTimeByTriangleCount()
    {
        // For 200 triangles this gives ceil(200 × 0.025) + 2 + 0 = 7 seconds, because (int)0.5
        // truncates to 0 and the extra 2 seconds cover the half-second waits at both ends of
        // AddSingleTriangle.
        int count = Mathf.CeilToInt(polyMeshGenerator._triangles.Count * showTriangleInterval) + 2 + (int)delayVedioTime;
        Debug.Log("Recording total time " + count);
        return count;
    }

    private IEnumerator DelayStartOpenFinish()
    {
        Debug.Log("This is open finish coroutine wait 3s");
        // Waits one second before calling the Lua FinishCtrl.TestOpenFinish method.
        yield return new WaitForSeconds(1f);
        LuaFramework.Util.CallMethod("FinishCtrl", "TestOpenFinish", true);
    }

    /// <summary>
    /// Replaces the whole selection with the section's triangles minus excludeIds rather than
    /// adding to it, and does nothing for an unknown section.
    /// </summary>
    public void FinishSection(float sectionId, List<int> excludeIds)
    {
        PolyMeshGenerator.SameSectionTriangles sect = GetSectionsBySectionID(sectionId);
        if (sect != null)
        {
            List<int> cachedlist = new List<int>();
            foreach (var tri in sect.triangles)
            {
                if (excludeIds.IndexOf(tri.index) >= 0)
                {
                    continue;
                }
                cachedlist.Add(tri.index);
            }
            RefreshBySelectedTriangleIndice(cachedlist);
            PlayerData.GetInstance().AddToPlayerOwnedJigsaw(polyMeshTargetID, CachedSelectIndice, false);
        }
    }
}
