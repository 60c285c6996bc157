using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// What the jigsaw level holds, made in code: the picture's camera and the tray's camera, the event
/// system, the UI canvas with the tray's four slots, the piece count and the return button, the
/// tutorial with its picture, and the level's controller (PolyGameSample with its input, camera
/// controller, switch bar, recorder and level reports). Each picture is a prefab under
/// AB_Prefab/Jigsaw built from its data file there; the effects and the radar are blank prefabs, the
/// sounds blank clips.
/// </summary>
public static class JigsawLevel
{
    const string PrefabRoot = "Assets/Content/Prefabs/AB_Prefab/";
    static bool s_prefabsRegistered;

    // What the inspector does: sets a serialized field, private ones included.
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Picture(int id, string dataFile)
    {
        GameObject go = new GameObject("Jigsaw" + id);
        go.SetActive(false);
        PolyMeshTarget target = go.AddComponent<PolyMeshTarget>();
        target.polyMeshTargetID = id;
        target.polyMeshData = new TextAsset(File.ReadAllText(dataFile));
        new GameObject("covercb").transform.SetParent(go.transform);
        return go;
    }

    public static void RegisterPrefabs()
    {
        s_prefabsRegistered = true;
        foreach (string file in Directory.GetFiles(Path.Combine(Application.dataPath, PrefabRoot.Substring(7), "Jigsaw"), "Jigsaw*.json"))
        {
            string name = Path.GetFileNameWithoutExtension(file);
            Resources.RegisterPrefab(PrefabRoot + "Jigsaw/" + name + ".prefab", Picture(int.Parse(name.Substring(6)), file));
        }
        foreach (string blank in new string[] { "VFX/VFX_Prefabs/StartX1", "VFX/VFX_Prefabs/Start3_5", "VFX/VFX_Prefabs/Start3_7", "UI/Main/Radar" })
        {
            GameObject go = new GameObject(Path.GetFileName(blank), typeof(RectTransform));
            go.SetActive(false);
            Resources.RegisterPrefab(PrefabRoot + blank + ".prefab", go);
        }
        foreach (string sound in new string[] { "SoundEffect/09New paper", "SoundEffect/07_Putin01", "SoundEffect/07_Putin02", "SoundEffect/08_Flashing03.ogg", "Music/ss", "Music/ttlbl", "Music/xwh" })
        {
            AudioClip clip = new AudioClip();
            clip.name = Path.GetFileName(sound);
            Resources.Register("Assets/Sound/" + sound, clip);
        }
    }

    static RectTransform UI(string name, Transform parent, float x, float y, float width, float height)
    {
        RectTransform rt = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        rt.SetParent(parent);
        rt.position = new Vector3(x, y, 0);
        rt.sizeDelta = new Vector2(width, height);
        return rt;
    }

    public static void Build()
    {
        if (!s_prefabsRegistered)
        {
            RegisterPrefabs();
        }
        Camera camera = new GameObject("Main Camera", typeof(Camera)).GetComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        Camera previewCamera = new GameObject("PreviewCamera", typeof(Camera)).GetComponent<Camera>();
        previewCamera.transform.position = camera.transform.position;
        new GameObject("EventSystem", typeof(EventSystem));

        RectTransform canvas = UI("UICanvas", null, Screen.width / 2f, Screen.height / 2f, Screen.width, Screen.height);
        canvas.gameObject.AddComponent<GraphicRaycaster>();
        RectTransform tray = UI("PolyPiecesPosition", canvas, Screen.width / 2f, 160, Screen.width, 200);
        for (int i = 0; i < 4; i++)
        {
            UI("Slot" + i, tray, Screen.width * (i + 0.5f) / 4, 160, 160, 160).gameObject.AddComponent<AssembledPiece_Button>();
        }
        GameObject count = UI("PieceCount", canvas, Screen.width / 2f, Screen.height - 100, 200, 80).gameObject;
        count.AddComponent<Text>();
        GameObject countAnimation = UI("PieceCountAnimation", canvas, Screen.width / 2f, Screen.height - 100, 200, 80).gameObject;
        countAnimation.AddComponent<Text>();
        Button returnButton = UI("ReturnButton", canvas, 60, Screen.height - 60, 100, 100).gameObject.AddComponent<Button>();

        GameObject tutorial = new GameObject("Tutorial");
        tutorial.SetActive(false);
        tutorial.AddComponent<GamePlayTutorial>();
        GameObject tutorialMesh = Picture(0, Path.Combine(Application.dataPath, PrefabRoot.Substring(7), "Jigsaw", "Jigsaw1001.json"));

        GameObject game = new GameObject("PolyGameSample");
        game.SetActive(false);
        game.AddComponent<PolyInputHandler>();
        PolyCameraController cameraController = game.AddComponent<PolyCameraController>();
        Set(cameraController, "_targetCamera", camera);
        cameraController.previewCamera = previewCamera;
        game.AddComponent<TargetMeshSwitch_UI>().returnButton = returnButton;
        PolyGameSample sample = game.AddComponent<PolyGameSample>();
        Set(sample, "_RecordVedioCtr", game.AddComponent<RecordVedioCtr>());
        sample.PolyPiecesPosition = tray;
        sample.PieceCountLabel = count;
        sample.PieceCountLabelAnimation = countAnimation;
        sample.FinishEffects = new string[] { "StartX1" };
        sample.SectionAlpha = 0.3f;
        sample.shadowColor = new Color(0, 0, 0, 0.5f);
        sample.Tutorial = tutorial;
        sample.TutorialMesh = tutorialMesh.GetComponent<PolyMeshTarget>();
        game.AddComponent<MonoHelper>();
        game.SetActive(true);
    }

    static string OnScreen(Camera camera, Vector3 world)
    {
        Vector3 p = camera.WorldToScreenPoint(world);
        return string.Format("({0:F1},{1:F1})", p.x, p.y);
    }

    // What the screen shows, in pixels: each tray piece's corners, drawn at the picture's scale around
    // its slot, and the corners of each outline left to fill.
    static void Look()
    {
        PolyGameSample game = Object.FindObjectOfType<PolyGameSample>();
        Camera camera = game.CameraController.targetCamera;
        PolyMeshTarget target = game.GetCurrentTargetMesh();
        foreach (Transform slot in game.PolyPiecesPosition)
        {
            PolyPiecePreview piece = slot.GetComponent<AssembledPiece_Button>()._piecePreview;
            if (piece == null)
            {
                continue;
            }
            string text = "piece " + string.Format("({0:F1},{1:F1})", slot.position.x, slot.position.y) + ":";
            Vector3 centre = target.transform.TransformPoint(piece.targetTriangle.GetTriangleCentre());
            foreach (Vector3 v in piece.targetTriangle.verticePos)
            {
                text += " " + OnScreen(camera, target.transform.TransformPoint(v) - centre + camera.transform.position);
            }
            Debug.Log(text);
        }
        List<PolyMeshGenerator.LineSegment> lines = target.GetHintUnselectedLines();
        for (int i = 0; i + 2 < lines.Count; i += 3)
        {
            Debug.Log("outline: " + OnScreen(camera, target.transform.TransformPoint(lines[i].start)) + " " + OnScreen(camera, target.transform.TransformPoint(lines[i + 1].start)) + " " + OnScreen(camera, target.transform.TransformPoint(lines[i + 2].start)));
        }
    }

    /// <summary>
    /// The host's screen and pointer, typed: "enter id group" picks a jigsaw as the main screen's item
    /// would; "look" prints what the jigsaw level shows; "drag x1 y1 x2 y2" presses at the first screen
    /// point, moves to the second over ten frames and releases. Answers false for any other line.
    /// </summary>
    public static bool HostInput(string line)
    {
        string[] p = line.Trim().Split(' ');
        if (p[0] == "enter" && p.Length == 3)
        {
            PlayerData.GetInstance().EnterJigsaw(int.Parse(p[1]), int.Parse(p[2]));
            return true;
        }
        if (p[0] == "look" && Object.FindObjectOfType<PolyGameSample>() != null)
        {
            Look();
            return true;
        }
        if (p[0] != "drag" || p.Length != 5)
        {
            return false;
        }
        Vector2 from = new Vector2(float.Parse(p[1]), float.Parse(p[2])), to = new Vector2(float.Parse(p[3]), float.Parse(p[4]));
        HostPointer pointer = Object.FindObjectOfType<HostPointer>() ?? new GameObject("HostPointer").AddComponent<HostPointer>();
        Object.DontDestroyOnLoad(pointer.gameObject);
        pointer.steps.Enqueue(new Vector3(from.x, from.y, 1));
        for (int i = 1; i <= 10; i++)
        {
            Vector2 at = Vector2.Lerp(from, to, i / 10f);
            pointer.steps.Enqueue(new Vector3(at.x, at.y, 1));
        }
        pointer.steps.Enqueue(new Vector3(to.x, to.y, 0));
        return true;
    }

    // Plays the queued pointer states, one a frame: x, y and whether the button is down.
    class HostPointer : MonoBehaviour
    {
        public Queue<Vector3> steps = new Queue<Vector3>();

        void Update()
        {
            if (steps.Count == 0)
            {
                return;
            }
            Vector3 step = steps.Dequeue();
            Input.mousePosition = new Vector3(step.x, step.y, 0);
            if (step.z > 0)
            {
                Input.mouseButtons.Add(0);
            }
            else
            {
                Input.mouseButtons.Remove(0);
            }
        }
    }
}
