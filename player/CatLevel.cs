/*
 * Builds the cat level in code, in two passes that must run in this order. RegisterPrefabs stores
 * prefab objects and blank clips under asset paths. Build then creates four roots (the top canvas,
 * the food shop canvas, the spirit canvas and the cat home) and wires their children into the
 * components that drive them. Several objects are shared rather than copied: the Food image and
 * TravellingLabel go to both Food_CatUI and CatBehaviourController, and the food shop and the
 * furniture button go to the UI and to both tutorials. CatAnimator supplies the cat's state
 * machine, and Tap lets the host press the built buttons by name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the cat level holds, created in code as its scene and prefabs would hold it: the cat with its
/// animator and points, the food shop and the two tutorials, named as the code looks them up.
/// </summary>
public static class CatLevel
{
    /// <summary>
    /// Prefix of every prefab path registered here. ResourceManager.LoadAsset looks objects up by
    /// full path, so GetParticleSystem("Cat/CatPoint") resolves to the CatPoint prefab registered
    /// below.
    /// </summary>
    const string Root = "Assets/Content/Prefabs/AB_Prefab/";

    /// <summary>
    /// Creates a named object with the given components under parent, or at the scene root when
    /// parent is null. Passing false to SetParent leaves the new object's local transform at its
    /// defaults instead of keeping a world position.
    /// </summary>
    static GameObject Node(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent, false);
        return go;
    }

    // Image, Button and a Text child, as Food_CatUI.OnEnbaleButton needs.
    static GameObject UIButton(string name, Transform parent)
    {
        GameObject go = Node(name, parent, typeof(RectTransform), typeof(Image), typeof(Button));
        Node("Text", go.transform, typeof(RectTransform), typeof(Text));
        return go;
    }

    /// <summary>
    /// Deactivates and returns the same object, so a call can wrap Node inline and still pass the
    /// object on.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Every point made here is a level-event point with the given animator state. The floor number
    /// is set afterwards because SetCatPoint does not take it.
    /// </summary>
    static CatPoint Point(string name, Transform parent, float x, float y, int floor, CatAnimatorHelper.CatAnimatorState state)
    {
        CatPoint p = Node(name, parent).AddComponent<CatPoint>();
        p.SetCatPoint(0, new Vector3(x, y, 0f), 3f, CatPoint.PointFunction.EPT_LevelEvent, state);
        p.Floor = floor;
        return p;
    }

    // The cat's animator controller: the states CatBehaviourController asks for, the clips' events.
    public static RuntimeAnimatorController CatAnimator()
    {
        RuntimeAnimatorController c = new RuntimeAnimatorController();
        c.AddState("Null", 1f);
        c.AddState("Walk_1", 1f);
        c.AddState("Walk_2", 1f);
        c.AddState("Run", 0.5f);
        c.AddState("Eat", 1f);
        // Each event string pairs a time in seconds with an event name, and every time lies within
        // its state's length; for example OnLand fires at 0.45 of JumpUp's 0.6.
        c.AddState("Sit", 2f, "1:PlayCatSound");
        c.AddState("Lie", 2f);
        c.AddState("Lick", 2f);
        c.AddState("Special", 2f, "1.9:OnEndPlaySpecialAnimation", "1.95:OnAnimationEnd");
        c.AddState("JumpUp", 0.6f, "0.05:CatStartJump", "0.45:OnLand", "0.55:FinishJump");
        c.AddState("JumpDown", 0.5f, "0.05:CatStartJump", "0.4:OnJumpDownLand", "0.45:FinishJump");
        c.AddState("JumpIdle", 1f);
        // The three idle states. Their index sets their Stay value: Sit is Stay=2, Lie is Stay=3
        // and Lick is Stay=4.
        string[] stays = { "Sit", "Lie", "Lick" };
        // JumpUp and JumpDown are left out of this list, so their only exits are the two flagged
        // transitions to JumpIdle after the loop.
        foreach (string s in new string[] { "Null", "Walk_1", "Walk_2", "Run", "Eat", "Sit", "Lie", "Lick", "Special", "JumpIdle" })
        {
            for (int w = 1; w <= 2; w++)
            {
                // Every state except the target walk gets a transition to Walk_1 and to Walk_2,
                // and each also needs Run=0. From Walk_1, for instance, only Walk=2 with Run=0
                // moves on, to Walk_2.
                if (s != "Walk_" + w) c.AddTransition(s, "Walk_" + w, false, "Walk=" + w, "Run=0");
            }
            if (s != "Eat") c.AddTransition(s, "Eat", false, "Eat=1");
            // Only Null, the two walks and JumpIdle can settle into an idle, and only while
            // Special is 0.
            if (s == "Null" || s.StartsWith("Walk") || s == "JumpIdle")
            {
                for (int i = 0; i < stays.Length; i++) c.AddTransition(s, stays[i], false, "Stay=" + (i + 2), "Special=0");
            }
            // Special is reached only from an idle, so a state in the middle of moving cannot
            // enter it.
            if (Array.IndexOf(stays, s) >= 0) c.AddTransition(s, "Special", false, "Special=1");
            // JumpIdle re-enters JumpUp on JumpAgain=1 rather than JumpUp=1, so a second jump from
            // the mid-air idle needs its own parameter.
            c.AddTransition(s, "JumpUp", false, s == "JumpIdle" ? "JumpAgain=1" : "JumpUp=1");
            c.AddTransition(s, "JumpDown", false, "JumpDown=1");
            // Run is entered only from a walk. Leaving Run for a walk needs Run=0 together with
            // the Walk value.
            if (s.StartsWith("Walk")) c.AddTransition(s, "Run", false, "Run=1");
        }
        // These three take no conditions and pass true, where every looped transition passes
        // false. They are the only exits from JumpUp and JumpDown, and Special's other exits come
        // from the loop.
        c.AddTransition("JumpUp", "JumpIdle", true);
        c.AddTransition("JumpDown", "JumpIdle", true);
        c.AddTransition("Special", "Null", true);
        return c;
    }

    static void RegisterPrefabs()
    {
        // The CatPoint prefab's trigger box measures 0.4 by 1 by 1. ColdTime and TriggerDirection
        // are set here, before registering, so they are the prefab's values.
        GameObject point = new GameObject("CatPoint", typeof(BoxCollider));
        point.GetComponent<BoxCollider>().isTrigger = true;
        point.GetComponent<BoxCollider>().size = new Vector3(0.4f, 1f, 1f);
        CatPoint cp = point.AddComponent<CatPoint>();
        cp.ColdTime = 3f;
        cp.TriggerDirection = 1;
        Resources.Register(Root + "Cat/CatPoint.prefab", point);

        // The food item row. Its children's names are the ones the shop code looks up, so they
        // must stay as written.
        GameObject item = new GameObject("FoodItem", typeof(RectTransform), typeof(Image), typeof(Button), typeof(FoodItemButton_CatUI));
        Node("PriceLabel", item.transform, typeof(RectTransform), typeof(Text));
        foreach (string image in new string[] { "Price", "FoodImg", "Img1" })
        {
            Node(image, item.transform, typeof(RectTransform), typeof(Image));
        }
        Node("Namelabel", item.transform, typeof(RectTransform), typeof(Text));
        // Label sits under LabelBg, not directly under the item.
        Node("Label", Node("LabelBg", item.transform, typeof(RectTransform)).transform, typeof(RectTransform), typeof(Text));
        Node("Label2", item.transform, typeof(RectTransform), typeof(Text));
        Resources.Register(Root + "UI/Main/FoodItem.prefab", item);

        GameObject box = new GameObject("MessageBoxConsumeTemplete", typeof(RectTransform));
        UIButton("Yes", box.transform);
        UIButton("No", box.transform);
        // Finger4 starts inactive. The Yes and No buttons each carry the Image, the Button and the
        // Text child that UIButton gives.
        Hidden(Node("Finger4", box.transform, typeof(RectTransform)));
        Node("Label", Node("ResourceImg", box.transform, typeof(RectTransform), typeof(Image)).transform, typeof(RectTransform), typeof(Text));
        Resources.Register(Root + "UI/MessageBox/MessageBoxConsumeTemplete.prefab", box);

        // A claimed piece's popup, as PlayerDataComponent fills it.
        GameObject piece = new GameObject("Lingjiang", typeof(RectTransform));
        Transform price = Node("Price", piece.transform, typeof(RectTransform)).transform;
        // Saoguang's path is Price/Quality/Saoguang, and it starts hidden.
        Hidden(Node("Saoguang", Node("Quality", price, typeof(RectTransform), typeof(Image)).transform, typeof(RectTransform)));
        Node("Item", piece.transform, typeof(RectTransform), typeof(RawImage));
        Node("Label", piece.transform, typeof(RectTransform), typeof(Text));
        Node("Label3", piece.transform, typeof(RectTransform), typeof(Text));
        Resources.Register(Root + "UI/Main/Lingjiang.prefab", piece);

        // The cat's and the food shop's sounds: blank clips.
        foreach (string sound in new string[] { "cat1", "cat3", "cat4", "cat5", "cat6", "cat7", "cat8", "05_Button", "13.ogg", "15", "16.ogg" })
        {
            AudioClip clip = new AudioClip();
            clip.name = sound;
            // Every clip is registered without an extension except 13.ogg and 16.ogg. SoundManager
            // must be given those two names with the extension to find them.
            Resources.Register("Assets/Sound/SoundEffect/" + sound, clip);
        }
    }

    // The host's finger, typed at the player: "Tap <name> [n]" presses the n-th (from 0) active button
    // of that name, or flips a toggle, when a finger can (enabled and interactable). With no UI object
    // of that name, "Tap <label>" presses the GUI button of that label in the next frame.
    public static string Tap(params string[] args)
    {
        int n = 0;
        // A trailing number is taken as the index only when there is more than one word. "Close 1"
        // gives name Close and n 1, while a lone "5" is treated as a name.
        int words = args.Length > 1 && int.TryParse(args[args.Length - 1], out n) ? args.Length - 1 : args.Length;
        string name = string.Join(" ", args, 0, words);
        foreach (Selectable s in UnityEngine.Object.FindObjectsOfType<Selectable>())
        {
            // Because of ||, n is decremented only when the name matches. With n 1, the first
            // Close is skipped and the second is used.
            if (s.name != name || n-- > 0) continue;
            // This check comes after counting, so a switched-off object at index n is reported
            // instead of being skipped in favour of the next one with that name.
            if (!s.enabled || !s.interactable) return name + " is turned off";
            // Toggle is tested first, then Button. Any other matching Selectable is reported as
            // tapped with no action taken.
            if (s is Toggle) ((Toggle)s).isOn = !((Toggle)s).isOn;
            else if (s is Button) ((Button)s).onClick.Invoke();
            return "tapped " + s.name;
        }
        // The fallback label joins all the words, the number included, so "Start 2" presses a GUI
        // button labelled "Start 2".
        GUILayout.pressed = string.Join(" ", args);
        return "no UI object named " + name + "; pressing the GUI button " + GUILayout.pressed;
    }

    public static void Build()
    {
        // Prefabs and clips are registered before any component exists, so their paths are already
        // filled when the level's scripts look them up.
        RegisterPrefabs();
        // The cat's camera; CatBehaviourController finds it.
        Node("Main Camera", null, typeof(Camera)).transform.position = new Vector3(0f, 3f, -10f);

        // The top canvas: main bar, spirit count, cat toggle, the cat home's buttons and the bell panel.
        Transform top = Node("UITopCanvas", null, typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster)).transform;
        // ShopBtn and SettingBtn sit under MainBar, and the spirit count is the Text at Elf/Count.
        Transform bar = Node("MainBar", top, typeof(RectTransform)).transform;
        UIButton("ShopBtn", bar);
        UIButton("SettingBtn", bar);
        Node("Count", Node("Elf", top, typeof(RectTransform)).transform, typeof(RectTransform), typeof(Text));
        Node("Checkmark", Node("CatBtn", top, typeof(RectTransform), typeof(Toggle)).transform, typeof(RectTransform), typeof(Image));
        Transform catUI = Node("CatUI", top, typeof(RectTransform)).transform;
        GameObject feed = UIButton("FeedButton", catUI);
        GameObject receive = UIButton("ReceiveButton", catUI);
        Button furniture = UIButton("FurnitureButton", catUI).GetComponent<Button>();
        // Food and TravellingLabel start hidden. They are also given to CatBehaviourController
        // below, so both components act on the same objects.
        GameObject food = Hidden(Node("Food", catUI, typeof(RectTransform), typeof(Image)));
        GameObject travelling = Hidden(Node("TravellingLabel", catUI, typeof(RectTransform), typeof(Text)));
        GameObject noConnect = Node("NoConnectImage", catUI, typeof(RectTransform), typeof(Image));
        Transform bells = Node("BellPanel", top, typeof(RectTransform)).transform;
        // Each bell button holds a hidden child named Finger. 180MinBell is a Toggle and RecallBtn
        // is a plain button.
        Hidden(Node("Finger", Node("180MinBell", bells, typeof(RectTransform), typeof(Toggle)).transform, typeof(RectTransform)));
        Hidden(Node("Finger", UIButton("RecallBtn", bells).transform, typeof(RectTransform)));

        // The food shop, drawn by its own camera.
        Transform shopCanvas = Node("UIFoodShopCanvas", null, typeof(RectTransform), typeof(Canvas)).transform;
        Node("GuiCamera", shopCanvas, typeof(Camera));
        GameObject shopBG = Hidden(Node("FoodShopBG", shopCanvas, typeof(RectTransform), typeof(Image)));
        GameObject shop = Node("FoodShop", shopCanvas, typeof(RectTransform));
        Node("Label2", shop.transform, typeof(RectTransform), typeof(Text));
        // Close and BuyButton are kept as Button references for the tutorial. Buynoconnect and
        // Content are found by name only.
        Button close = UIButton("Close", shop.transform).GetComponent<Button>();
        Button buy = UIButton("BuyButton", shop.transform).GetComponent<Button>();
        UIButton("Buynoconnect", shop.transform);
        Node("Content", shop.transform, typeof(RectTransform));

        // Food_CatUI lives on the feed button itself, and its fields are set right after the
        // component is added.
        Food_CatUI foodUI = feed.AddComponent<Food_CatUI>();
        foodUI.FoodShop = shop;
        foodUI.FoodShopBG = shopBG;
        foodUI.Food = food;
        foodUI.TravellingLabel = travelling;
        foodUI.NoConnectImage = noConnect;
        foodUI.ReceivePieceButton = receive;

        // The first feed tutorial, started by the spirits while the feed tutorial is unfinished.
        GameObject hint = new GameObject("ClickSpriteHint", typeof(RectTransform));
        Resources.Register(Root + "UI/Cat/ClickSpriteHint.prefab", hint);
        // The node is deactivated before AddComponent, so Unity holds back the tutorial's Awake
        // and OnEnable until something activates it. By then every field below is set.
        CatTutorial tutorial = Hidden(Node("CatTutorial", catUI)).AddComponent<CatTutorial>();
        tutorial.TopCanvas = top.gameObject;
        tutorial.ClickSpriteHintPrefab = hint;
        tutorial.FeedHint = Hidden(Node("FeedHint", catUI, typeof(RectTransform)));
        tutorial.FoodShop = shop;
        tutorial.FeedButton = feed;
        tutorial.ClickFoodHint = Hidden(Node("ClickFoodHint", shop.transform, typeof(RectTransform)));
        tutorial.ClickBuyHint = Hidden(Node("ClickBuyHint", shop.transform, typeof(RectTransform)));
        tutorial.TutorialLabel = Hidden(Node("TutorialLabel", catUI, typeof(RectTransform), typeof(Text)));
        tutorial.TutorialLabel.GetComponent<Text>().text = "喂食";
        tutorial.CloseFoodShopButton = close;
        tutorial.BuyFoodButton = buy;
        tutorial.FurnitureButton = furniture;
        tutorial.MoveUpDownTime = 0.5f;
        tutorial.MoveUpDownSpeed = 20f;
        tutorial.YOffset = 50f;

        // The spirit prefab carries SpriteButton_CatUI. The spawner under SpriteRoot is handed
        // both this prefab and the tutorial.
        GameObject sprite = new GameObject("Sprite", typeof(RectTransform), typeof(Image), typeof(Button), typeof(SpriteButton_CatUI));
        Resources.Register(Root + "UI/Cat/Sprite.prefab", sprite);
        // The spirits float on a canvas of their own: the tutorial turns the top canvas's buttons off and waits for a spirit's tap.
        SpawnSprite_CatUI spawner = Node("SpriteRoot", Node("UISpriteCanvas", null, typeof(RectTransform), typeof(Canvas)).transform, typeof(RectTransform)).AddComponent<SpawnSprite_CatUI>();
        spawner.SpritePrefab = sprite;
        spawner.catTutorial = tutorial;

        // The call-cat-back tutorial, on its own button.
        CatCallBackTutorial callBack = UIButton("CatCallBackTutorial", catUI).AddComponent<CatCallBackTutorial>();
        // The finger starts hidden. This tutorial shares the top canvas and the furniture button
        // with CatTutorial.
        callBack.TutorialFinger = Hidden(Node("TutorialFinger", catUI, typeof(RectTransform)));
        callBack.TopCanvas = top.gameObject;
        callBack.FurnitureButton = furniture;

        // The cat: its body CatObj faces right; the controller sits with the Animator on its child.
        // Floors: 1 at y 0, 2 (a ledge) at y 3, 3 at y 6; the jump points zigzag 1 -> 2 -> 3.
        Transform world = Node("CatHome", null).transform;
        GameObject catObj = Node("CatObj", world);
        // Turning 90 degrees about Y swings the object's forward axis from +Z to +X, so its
        // forward points toward the right edges at x 6.
        catObj.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        GameObject cat = Node("Cat", catObj.transform, typeof(BoxCollider), typeof(Animator));
        // The controller is added only after the Animator and its controller are in place on the
        // same object.
        cat.GetComponent<Animator>().runtimeAnimatorController = CatAnimator();
        CatBehaviourController cbc = cat.AddComponent<CatBehaviourController>();
        cbc.MoveSpeed = 2f;
        cbc.RunSpeed = 4f;
        cbc.Food = food;
        cbc.TravellingLabel = travelling;
        cbc.HeightPoint = Node("HeightPoint", world);
        // Edges come in pairs per floor: i/2 picks the floor and i%2 picks the side. So i 3 gives
        // Floor2Right at (6, 3, 0).
        float[] floorY = { 0f, 3f, 6f };
        GameObject[] edges = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            edges[i] = Node("Floor" + (i / 2 + 1) + (i % 2 == 0 ? "Left" : "Right"), world);
            edges[i].transform.position = new Vector3(i % 2 == 0 ? -6f : 6f, floorY[i / 2], 0f);
        }
        cbc.FirstFloorMostLeftPoint = edges[0];
        cbc.FirstFloorMostRightPoint = edges[1];
        cbc.SecondFloorMostLeftPoint = edges[2];
        cbc.SecondFloorMostRightPoint = edges[3];
        cbc.ThirdFloorMostLeftPoint = edges[4];
        cbc.ThirdFloorMostRightPoint = edges[5];
        // The jump points sit at x 4 on floor 1, x 6 on floor 2 and x 4 on floor 3, each at its
        // floor's height.
        cbc.FirstFloorJumpPoint = Point("JumpPoint1", world, 4f, 0f, 1, CatAnimatorHelper.CatAnimatorState.ECAS_JumpUp);
        cbc.SecondFloorJumpPoint = Point("JumpPoint2", world, 6f, 3f, 2, CatAnimatorHelper.CatAnimatorState.ECAS_JumpUp);
        cbc.ThirdFloorJumpPoint = Point("JumpPoint3", world, 4f, 6f, 3, CatAnimatorHelper.CatAnimatorState.ECAS_JumpUp);
        // Both eat points are on floor 1, to the left of the start point at x 0.
        cbc.eatPoints = new CatPoint[]
        {
            Point("EatPointLeft", world, -4f, 0f, 1, CatAnimatorHelper.CatAnimatorState.ECAS_Eat),
            Point("EatPointRight", world, -2f, 0f, 1, CatAnimatorHelper.CatAnimatorState.ECAS_Eat),
        };
        // The out point at x -7 lies past floor 1's left edge at -6. The sleep point sits on floor
        // 3 at x -5.
        cbc.catOutPoint = Point("CatOutPoint", world, -7f, 0f, 1, CatAnimatorHelper.CatAnimatorState.ECAS_Null);
        cbc.startMoveToPoint = Point("StartMoveToPoint", world, 0f, 0f, 1, CatAnimatorHelper.CatAnimatorState.ECAS_Sit);
        cbc.SleepPoint = Point("SleepPoint", world, -5f, 6f, 3, CatAnimatorHelper.CatAnimatorState.ECAS_Lie);
        // The meows now and then: a looping clip whose event picks one.
        GameObject meow = Node("CatMeow", catObj.transform, typeof(Animator), typeof(CatRandomSoundEffect));
        // The meow object gets its own one-state controller, whose event fires 6 seconds into each
        // 12-second pass of Meow.
        meow.GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController();
        meow.GetComponent<Animator>().runtimeAnimatorController.AddState("Meow", 12f, "6:RandomCatSoundEffect");
    }
}
