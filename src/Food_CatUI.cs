/*
 * Runs the cat feeding screen. The food button opens a shop that is filled once from DataManager;
 * picking an entry stores its ID, price and price type and opens a confirmation box. Confirming
 * spends diamonds or spirit, stores new cat data with a return time, and hides the food button.
 * Update then watches PlayerData and FW_SystemSetting for the cat's return, pops a hint through
 * the Lua CtrlManager, and enables the receive button once that hint is gone and a claim is
 * possible. The currentChoosed fields, bClaimed and bSpawnedCatBackHint carry state between these
 * handlers.
 */
using AGF;
using LuaFramework;
using RenteVik;
using SimpleJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Food_CatUI : MonoBehaviour
{
    /// <summary>
    /// 食物Shop页面
    /// </summary>
    public GameObject FoodShop;

    public GameObject FoodShopBG;

    public GameObject Food;

    public GameObject TravellingLabel;

    public GameObject NoConnectImage;

    /// <summary>
    /// When left unassigned, Start finds the object named ReceiveButton under this object's parent.
    /// </summary>
    public GameObject ReceivePieceButton = null;

    private GameObject closetFoodShopBtn;

    private GameObject BuyFoodButton;

    private GameObject NoNetButton;

    /// <summary>
    /// The current shop selection, written by ChoosedFoodID. A zero in any of the three makes
    /// OnBuyFood return without buying, and a zero ID makes OnClickBuyFoodButton return before
    /// opening the box.
    /// </summary>
    private int currentChoosedFoodID;
    private int currentChoosedFoodPrice;
    private int currentChoosedFoodPriceType;

    /// <summary>
    /// True from a receive click until the next successful feed; while it is true, Update skips its
    /// return-detection block.
    /// </summary>
    private bool bClaimed;

    private GameObject BuyFoodMessageBox;

    private GameObject TopCanvas;

    private GameObject CatBackHint;

    /// <summary>
    /// Set once the return hint has been popped. When CatBackHint reads null after this, Update
    /// treats the hint as gone and completes the return.
    /// </summary>
    private bool bSpawnedCatBackHint = false;

    private Transform topmainBar;

    private Text FoodDescribe;

    private GameObject FoodShopCanvas;

    private Camera FoodShopCamera;

    public Action<List<GameObject>> onFoodItemSpawn;

    private const string ButtonSoundName = "05_Button";

    /// <summary>
    /// One shop entry; SpawnFoodItem takes the price from the second cost value and the price type
    /// from the first.
    /// </summary>
    public class FoodItem
    {
        public int foodID;
        public GameObject FoodPrefab;
        public int CostPrice;

        public int PriceTpye;

        public FoodItem(int foodid, GameObject foodprefab, int price, int priceTpye)
        {
            foodID = foodid;
            FoodPrefab = foodprefab;
            CostPrice = price;
            PriceTpye = priceTpye;
        }
    };

    /// <summary>
    /// A non-empty list tells SpawnFoodItem the shop is already filled, so entries are built only
    /// once per component.
    /// </summary>
    private List<FoodItem> foodItems = new List<FoodItem>();

    private List<GameObject> FoodItemList = new List<GameObject>();

    /// <summary>
    /// One-shot: SetCatFood calls it when food is shown and then clears it.
    /// </summary>
    public Action onFeedSuccessed;

    private GameObject CatButton;

    private void Awake()
    {
        // Paired with the unsubscribe and the leave callback in OnDestroy, so a return signalled
        // through PlayerData reaches onCallCatBackHome while this component lives.
        PlayerData.GetInstance().delageteCallCatHome += onCallCatBackHome;
        if (PlayerData.GetInstance().delageteEnterCatScence != null)
        {
            PlayerData.GetInstance().delageteEnterCatScence();
        }
    }

    // Use this for initialization
    void Start()
    {
        if (ReceivePieceButton == null)
        {
            ReceivePieceButton = transform.parent.FindDeepChildByName("ReceiveButton").gameObject;
        }
        ///add food button listener
        this.transform.GetComponent<Button>().onClick.AddListener(ClickFoodButton);
        ReceivePieceButton.GetComponent<Button>().onClick.AddListener(OnReceivePiece);

        ///add food shop button listener
        this.closetFoodShopBtn = FoodShop.transform.FindDeepChildByName("Close").gameObject;
        this.closetFoodShopBtn.GetComponent<Button>().onClick.AddListener(CloseFoodShop);

        this.BuyFoodButton = this.FoodShop.transform.FindDeepChildByName("BuyButton").gameObject;
        this.BuyFoodButton.GetComponent<Button>().onClick.AddListener(OnClickBuyFoodButton);
        NoNetButton = this.FoodShop.transform.FindDeepChildByName("Buynoconnect").gameObject;
        NoNetButton.GetComponent<Button>().onClick.AddListener(OnClickNoNetButton);

        // UITopCanvas, UIFoodShopCanvas with a GuiCamera child, and CatBtn are looked up by name
        // and must exist when Start runs; SetCatFood needs CatButton when it shows food.
        TopCanvas = GameObject.Find("UITopCanvas").gameObject;
        FoodShopCanvas = GameObject.Find("UIFoodShopCanvas").gameObject;
        FoodShopCamera = FoodShopCanvas.transform.FindDeepChildByName("GuiCamera").GetComponent<Camera>();

        CatButton = GameObject.Find("CatBtn");

        GameUtil.setCanvasMode(FoodShopCanvas, FoodShopCamera);

        // The feed button follows CanFeedCat. The receive button stays off during the cat
        // call-back tutorial, even if a claim is possible.
        OnEnbaleButton(this.gameObject, PlayerData.GetInstance().CanFeedCat());
        if (FW_SystemSetting.Instance.GetIsInCatCallBackTutorial())
        {
            OnEnbaleButton(ReceivePieceButton, false);
        }
        else
        {
            OnEnbaleButton(ReceivePieceButton, PlayerData.GetInstance().CanClaimCat());
        }

        if (PlayerData.GetInstance().IsCatTravelling())
        {
            TravellingLabel.SetActive(true);
        }

        GetComponentInChildren<Text>().text = LangUtil.GetInstance().Localize("喂食");

        string strIndicate;

        // CanUserCatFood is also true offline while the cat tutorials are unfinished, so in that
        // case the label gets the first localized text and NoConnectImage stays hidden.
        if (CanUserCatFood())
        {
            strIndicate = LangUtil.GetInstance().Localize("猫猫在户外旅行");
            NoConnectImage.SetActive(false);
        }
        else
        {
            strIndicate = LangUtil.GetInstance().Localize("与服务器的连接断开请稍后重试");
            NoConnectImage.SetActive(true);
        }

        TravellingLabel.GetComponent<Text>().text = strIndicate;

        this.BuyFoodButton.GetComponentInChildren<Text>().text = LangUtil.GetInstance().Localize("购买");
        this.FoodDescribe = this.FoodShop.transform.FindDeepChildByName("Label2").GetComponent<Text>();

        RefreshNetwork();
    }

    private bool CanUseCatFood()
    {
        return !PlayerData.GetInstance().HasFinishAllCatTutorial();
    }


    void Update()
    {
        // Skipped after a claim and during the call-back tutorial; otherwise both steps of return
        // detection run every frame.
        if ((!bClaimed) && (!FW_SystemSetting.Instance.GetIsInCatCallBackTutorial()))
        {
            // Step one: the cat is neither home nor travelling and no hint is up yet, so a tip is
            // popped through Lua and the first returned value is kept.
            if ((!FW_SystemSetting.Instance.GetIsCatInHome()) && (!PlayerData.GetInstance().IsCatTravelling())
                && (CatBackHint == null) && (!bSpawnedCatBackHint))
            {
                object[] tipResults = LuaFramework.Util.CallMethod("CtrlManager", "PopCatTip", new object[] { LangUtil.GetInstance().Localize("猫猫回来了"), null });
                LuaFramework.Util.CallMethod("CtrlManager", "SetPopCat", new object[] { false });
                CatBackHint = tipResults[0] as GameObject;
                bSpawnedCatBackHint = true;
            }
            // Step two: once the tip object reads null (Unity reports destroyed objects as null)
            // and PlayerData allows a claim, the cat is marked home, the receive button is enabled
            // and the flags are reset. If no claim is allowed yet, the check repeats next frame.
            if ((CatBackHint == null) && (bSpawnedCatBackHint) && (PlayerData.GetInstance().CanClaimCat()))
            {
                FW_SystemSetting.Instance.SetIsCatInHome(true);
                OnEnbaleButton(ReceivePieceButton, true);
                TravellingLabel.SetActive(false);
                CatBackHint = null;
                bSpawnedCatBackHint = false;
                if (PlayerData.GetInstance().delageteOnCatReturnHome != null)
                {
                    PlayerData.GetInstance().delageteOnCatReturnHome();
                }
            }
        }

        //Enable Audio Effect
        if (ReceivePieceButton.GetComponent<Button>().enabled)
        {
            LuaHelper.GetSoundManager().PlaySoundEffectByOtherAudioSource("13.ogg", "SoundEffect", null, true);
        }
    }

    /// <summary>
    /// Pops the return hint without Update's checks and sets bSpawnedCatBackHint, so Update's step
    /// two finishes the return once the hint closes and a claim is allowed.
    /// </summary>
    private void onCallCatBackHome(int type)
    {
        object[] tipResults = LuaFramework.Util.CallMethod("CtrlManager", "PopCatTip", new object[] { LangUtil.GetInstance().Localize("猫猫回来了"), null });
        LuaFramework.Util.CallMethod("CtrlManager", "SetPopCat", new object[] { false });
        CatBackHint = tipResults[0] as GameObject;
        bSpawnedCatBackHint = true;
        FW_SystemSetting.Instance.SetIsCatInHome(true);
        FW_SystemSetting.Instance.SetNeedNotificationTime(NotificationType.CatTravel, DateTime.Now);
    }

    /// <summary>
    /// Does nothing when CanFeedCat is false. While the shop is open, the feed button, the receive
    /// button and the top bar buttons stay disabled until CloseFoodShop restores them.
    /// </summary>
    private void ClickFoodButton()
    {
        if (!PlayerData.GetInstance().CanFeedCat())
        {
            return;
        }
        RefreshNetwork();

        FoodShop.SetActive(true);
        FoodShopBG.SetActive(true);
        OnEnbaleButton(this.gameObject, false);
        OnEnbaleButton(ReceivePieceButton, false);

        this.SpawnFoodItem();

        EnableTopMainBarButton(false);
    }

    /// <summary>
    /// The MainBar transform is cached on the first successful lookup; if it is not found, nothing
    /// is toggled and the lookup repeats on the next call.
    /// </summary>
    private void EnableTopMainBarButton(bool benable)
    {
        if (topmainBar == null)
        {
            topmainBar = TopCanvas.transform.FindDeepChildByName("MainBar");
        }
        if (topmainBar != null)
        {
            Button[] buttonComp = topmainBar.GetComponentsInChildren<Button>();
            foreach (Button button in buttonComp)
            {
                button.enabled = benable;
            }
        }
    }

    /// <summary>
    /// Restores the feed and receive buttons from the current PlayerData state, not from their
    /// state before opening, and hides any confirmation box together with its tutorial finger.
    /// </summary>
    private void CloseFoodShop()
    {
        EnableTopMainBarButton(true);

        FoodShop.SetActive(false);
        FoodShopBG.SetActive(false);

        if (BuyFoodMessageBox != null)
        {
            BuyFoodMessageBox.SetActive(false);
        }

        OnEnbaleButton(this.gameObject, PlayerData.GetInstance().CanFeedCat());
        OnEnbaleButton(this.ReceivePieceButton, PlayerData.GetInstance().CanClaimCat());
        TopCanvas.GetComponent<GraphicRaycaster>().enabled = true;

        if (BuyFoodMessageBox != null)
        {    
            BuyFoodMessageBox.transform.FindDeepChildByName("Finger4").gameObject.SetActive(false);
        }

        LuaHelper.GetSoundManager().PlaySoundEffect(ButtonSoundName);
    }

    /// <summary>
    /// btngo must carry an Image, a Button and a child Text. Only the Button's enabled flag is
    /// switched, so its listeners stay attached.
    /// </summary>
    void OnEnbaleButton(GameObject btngo, bool benable)
    {
        btngo.GetComponent<Image>().enabled = benable;
        btngo.GetComponent<Button>().enabled = benable;
        btngo.GetComponentInChildren<Text>().enabled = benable;

        // Any button with an Icon descendant also shows or hides FoodShopBG, so the last such call
        // decides the background's state, including after ClickFoodButton sets it active.
        if (btngo.transform.FindDeepChildByName("Icon") != null)
        {
            btngo.transform.FindDeepChildByName("Icon").gameObject.SetActive(benable);
            FoodShopBG.SetActive(benable);
        }

        if (btngo.GetComponentInChildren<Animator>() != null)
        {
            btngo.GetComponentInChildren<Animator>().enabled = benable;
            if (btngo.transform.FindDeepChildByName("Img") != null)
            {
                btngo.transform.FindDeepChildByName("Img").gameObject.SetActive(benable);
            }
        }
    }

    /// <summary>
    /// Walks the food IDs from DataManager, skips any whose image path is empty, and instantiates
    /// one FoodItem prefab under the shop's Content for each remaining ID.
    /// </summary>
    private void SpawnFoodItem()
    {
        if (foodItems.Count > 0)
        {
            return;
        }

        List<int> FoodList = DataManager.GetFoodTotalCount();
        for (int i = 0; i < FoodList.Count; i++)
        {
            string ImagePath = DataManager.GetFoodPath(FoodList[i]);
            if (ImagePath != string.Empty)
            {
                GameObject prefab = LuaHelper.GetResManager().LoadAssetByAssetName(
                    "UI/Main/FoodItem", ".prefab", "Assets/Content/Prefabs/AB_Prefab", string.Empty) as GameObject;

                List<int> CostList = DataManager.GetFoodCostPrice(FoodList[i]);
                // CostList[0] is the price type and CostList[1] the price: a list {t, 50} gives an
                // entry costing 50 of type t.
                FoodItem item = new FoodItem(DataManager.GetFoodID(FoodList[i]), prefab, CostList[1], CostList[0]);
                foodItems.Add(item);

                Transform Parent = FoodShop.transform.FindDeepChildByName("Content");
                GameObject foodbutton = GameObject.Instantiate(item.FoodPrefab, Parent);
                foodbutton.GetComponentInChildren<Text>().text = item.CostPrice.ToString();
                // Diamond-priced entries get the sprite CtrlManager returns for that name; other
                // types keep the prefab's price sprite.
                if (item.PriceTpye == RenteVik.UserData.DiamondID) {
                    foodbutton.transform.FindDeepChildByName("Price").
                    GetComponent<Image>().sprite = LuaFramework.Util.CallMethod("CtrlManager", "GetMainSpriteByName", new object[] { "MainUI/Jigsaw0033" })[0] as Sprite;
                }

                LuaHelper.GetResManager().SetImageSprite(foodbutton.transform.FindDeepChildByName("FoodImg").GetComponent<Image>(),
                    ImagePath);

                foodbutton.transform.FindDeepChildByName("Namelabel").GetComponent<Text>().text
                    = LangUtil.GetInstance().Localize(DataManager.GetFoodName(FoodList[i]));

                string foodDescribe = DataManager.GetFoodDescribe(FoodList[i]);
                // An empty description hides the LabelBg child instead of showing an empty label.
                if (foodDescribe == string.Empty)
                {
                    foodbutton.transform.Find("LabelBg").gameObject.SetActive(false);
                }
                else
                {
                    foodbutton.transform.Find("LabelBg/Label").GetComponent<Text>().text
                        = LangUtil.GetInstance().Localize(DataManager.GetFoodDescribe(FoodList[i]));
                }

                string strOutFoodImagePath = DataManager.GetOutImagePath(FoodList[i]);
                LuaHelper.GetResManager().SetImageSprite(foodbutton.transform.Find("Img1").GetComponent<Image>(),
                    strOutFoodImagePath);

                foodbutton.transform.Find("Label2").GetComponent<Text>().text = LangUtil.GetInstance().Localize("带回碎片");

                // Only onChooseFood is wired, so a click stores the selection and opens the
                // confirmation box; onClickFood stays null.
                FoodItemButton_CatUI foodcomp = foodbutton.GetComponent<FoodItemButton_CatUI>();
                foodcomp.FoodID = item.foodID;
                foodcomp.onChooseFood = ChoosedFoodID;
                foodcomp.PriceType = item.PriceTpye;
                FoodItemList.Add(foodbutton);
            }
        }

        // Receives the full button list once, because later calls return before reaching this
        // point.
        if (onFoodItemSpawn != null)
        {
            onFoodItemSpawn(FoodItemList);
        }
    }

    /// <summary>
    /// Stores the pick and sets the description to the localized key Describe plus the food's info
    /// ID; for example, info ID 3 gives the key Describe3. ID 0 clears the text. It then opens the
    /// confirmation box at once, so choosing an entry acts like pressing Buy.
    /// </summary>
    private void ChoosedFoodID(int foodID, int foodPrize, int priceType)
    {
        currentChoosedFoodID = foodID;
        currentChoosedFoodPrice = foodPrize;
        currentChoosedFoodPriceType = priceType;
        if (foodID != 0)
        {
            FoodDescribe.text = LangUtil.GetInstance().Localize("Describe" + DataManager.GetFoodInfoID(foodID));
        }
        else
        {
            FoodDescribe.text = string.Empty;
        }
        OnClickBuyFoodButton();
    }

    /// <summary>
    /// True when online, or when offline while the cat tutorials are unfinished; the buy handlers
    /// show the no-network popup when it is false.
    /// </summary>
    private bool CanUserCatFood()
    {
        PlayerData data = PlayerData.GetInstance();
        return data.HasNet() || !data.HasFinishAllCatTutorial();
    }


    /// <summary>
    /// The confirmation box is created once under FoodShop with its Yes/No listeners and is only
    /// reactivated after that; the tutorial finger is turned on only at creation.
    /// </summary>
    private void OnClickBuyFoodButton()
    {

        if (!CanUserCatFood())
        {
            RefreshNetwork();
            OnClickNoNetButton();
            return;
        }

        if (currentChoosedFoodID == 0)
        {
            return;
        }
        if (BuyFoodMessageBox == null)
        {
            UnityEngine.Object MessageBox = LuaHelper.GetResManager().LoadAssetByAssetName(
                "UI/MessageBox/MessageBoxConsumeTemplete", ".prefab", "Assets/Content/Prefabs/AB_Prefab", string.Empty);
            BuyFoodMessageBox = UnityEngine.Object.Instantiate(MessageBox, FoodShop.transform) as GameObject;

            BuyFoodMessageBox.transform.FindDeepChildByName("Yes").GetComponent<Button>().onClick.AddListener(OnBuyFood);
            BuyFoodMessageBox.transform.FindDeepChildByName("No").GetComponent<Button>().onClick.AddListener(OnCloseMessageBox);
            
            if (!PlayerData.GetInstance().HasFinishFeedCatTutorial())
            {
                BuyFoodMessageBox.transform.FindDeepChildByName("Finger4").gameObject.SetActive(true);
            }
        }
        else
        {
            BuyFoodMessageBox.SetActive(true);
        }

        if (BuyFoodMessageBox == null)
        {
            return;
        }

        Transform ResImg = BuyFoodMessageBox.transform.FindDeepChildByName("ResourceImg");
        Transform childlabel = ResImg.FindDeepChildByName("Label");
        // Price types other than diamond and spirit keep whatever sprite the box showed last.
        if (currentChoosedFoodPriceType == RenteVik.UserData.DiamondID)
        {
            ResImg.GetComponent<Image>().sprite = LuaFramework.Util.CallMethod("CtrlManager", "GetMainSpriteByName", new object[] { "MainUI/Jigsaw0033" })[0] as Sprite;
        }
        else if (currentChoosedFoodPriceType == RenteVik.UserData.SpiritID)
        {
            ResImg.GetComponent<Image>().sprite = LuaFramework.Util.CallMethod("CtrlManager", "GetMainSpriteByName", new object[] { "MainUI/Jigsaw0051" })[0] as Sprite;
        }

        childlabel.GetComponent<Text>().text = currentChoosedFoodPrice.ToString();

        LuaHelper.GetSoundManager().PlaySoundEffect(ButtonSoundName);
    }

    void OnClickNoNetButton()
    {
        PlayerData.GetInstance().PopNoNet("UITopCanvas");
    }

    private void RefreshNetwork()
    {
    }

    /// <summary>
    /// While the feed-cat tutorial is unfinished, the No button does nothing and the box stays
    /// open.
    /// </summary>
    private void OnCloseMessageBox()
    {
        //教程第一次购买，不走
        if ((BuyFoodMessageBox != null) && (PlayerData.GetInstance().HasFinishFeedCatTutorial()))
        {
            BuyFoodMessageBox.SetActive(false);
            BuyFoodMessageBox.transform.FindDeepChildByName("Finger4").gameObject.SetActive(false);
            LuaHelper.GetSoundManager().PlaySoundEffect(ButtonSoundName);
        }
    }

    /// <summary>
    /// Repeats the network check, rejects a selection with any zero field, and requires CanFeedCat
    /// before spending anything.
    /// </summary>
    private void OnBuyFood()
    {
        if (!CanUserCatFood())
        {
            RefreshNetwork();
            OnClickNoNetButton();
            return;
        }

        if ((currentChoosedFoodPrice == 0) || (currentChoosedFoodID == 0) || (currentChoosedFoodPriceType == 0))
        {
            return;
        }
        if (PlayerData.GetInstance().CanFeedCat())
        {
            bool Succeed = false;
            if (currentChoosedFoodPriceType == RenteVik.UserData.DiamondID)
            {
                // Diamonds are checked before they are consumed; if there are too few, the shop
                // closes and Lua opens the diamond purchase panel.
                if (PlayerData.GetInstance().GetDiamondCount() >= currentChoosedFoodPrice)
                {
                    PriviFenSDKUtils.Instance.SetDiamondConsumption(3);
                    PlayerData.GetInstance().ConsumeDiamond(currentChoosedFoodPrice);
                    Succeed = true;
                }
                else
                {
                    PriviFenSDKUtils.Instance.SetDiamondScence(4);
                    CloseFoodShop();
                    LuaFramework.Util.CallMethod("CtrlManager", "PopPurchaseDiamondPanel", new object[0]);
                }
            }
            else if (currentChoosedFoodPriceType == RenteVik.UserData.SpiritID)
            {
                // CostSpirite reports whether the spend happened; on false, the shop closes and
                // Lua opens the spirit purchase panel.
                if (PlayerData.GetInstance().CostSpirite(currentChoosedFoodPrice))
                {
                    Succeed = true;
                }
                else
                {
                    CloseFoodShop();
                    PriviFenSDKUtils.Instance.SetDiamondScence(4);
                    LuaFramework.Util.CallMethod("CtrlManager", "PopPurchaseSpritePanel", new object[0]);
                }
            }
            if (Succeed)
            {
                Debug.Log("BuyFood! FoodPrize:" + currentChoosedFoodPrice.ToString());
                PlayerData.GetInstance().FlushSpirit();
                // The purchase is sent with an empty callback, and the feed is applied locally
                // right after, without waiting for the server's answer.
                ClientApp.Instance.BuyShopItem(currentChoosedFoodID, PurchaseType.CatFood, (bool bSuccess, JsonObject result) =>
                {
                });

                OnServerByCatFoodResult();
                UserScreeningHelper.Instance.CheckFoodCat();
            }
        }
        LuaHelper.GetSoundManager().PlaySoundEffect(ButtonSoundName);
    }

    /// <summary>
    /// Builds the cat data locally: foodId is the info ID, and time is the current UTC time plus
    /// the travel duration in seconds. The same duration also sets the local notification time.
    /// </summary>
    int OnServerByCatFoodResult()
    {
        int FoodInfoID = DataManager.GetFoodInfoID(currentChoosedFoodID);
        JsonObject result = new JsonObject();
        result["foodId"] = FoodInfoID;
        int iTime = 0;
        if (PlayerData.GetInstance().HasFinishFeedCatTutorial())
        {
            // The cast applies before the multiply, so a fractional hour value loses its fraction
            // first: 1.5 gives 3600 and 2 gives 7200.
            iTime = (int)DataManager.GetFoodFinishHour(FoodInfoID) * 3600;
        }
        else
        {
            // During the feed tutorial, the duration comes from the tutorialTime setting and is
            // used directly as seconds.
            iTime = DataManager.GetCatConfig<int>("tutorialTime");
        }
        result["time"] = GameUtil.GetUtcTime() + iTime;
        FW_SystemSetting.Instance.SetNeedNotificationTime(NotificationType.CatTravel, DateTime.Now.AddSeconds(iTime));
        OnServerByCatFoodResult(result);
        return FoodInfoID;
    }

    void PreGenerateCatPiece(int foodId)
    {
        JsonObject prop = PlayerData.GetInstance().PreGenerateCatPiece(foodId);
        PlayerData.GetInstance().EnsureArtbookExist(prop, null);
    }

    /// <summary>
    /// Stores the result in PlayerData, then calls OnFeedCatResult on the Food_CatUI found in the
    /// scene, which need not be this instance.
    /// </summary>
    void OnServerByCatFoodResult(JsonObject result)
    {
        PlayerData data = PlayerData.GetInstance();
        data.SetCatData(result);
        Food_CatUI Catui = FindObjectOfType<Food_CatUI>();
        if (Catui != null)
        {
            Catui.OnFeedCatResult();
        }
    }
    /// <summary>
    /// Refreshes the spirit count on the Elf object and the Lua main bar, closes the shop, hides
    /// the feed button, and resets bClaimed so Update watches for the return again.
    /// </summary>
    public void OnFeedCatResult()
    {
        SpawnSprite_CatUI.UpdateSpriteUICount(GameObject.Find("Elf"), PlayerData.GetInstance().GetSpiritCount());
        LuaFramework.Util.CallMethod("MainBarCtrl", "RefreshResourceUI", new object[0]);
        CloseFoodShop();
        OnEnbaleButton(this.gameObject, false);
        bClaimed = false;
        // Shows the chosen food's image, which also marks the cat away and fires any one-shot
        // onFeedSuccessed.
        SetCatFood(true, currentChoosedFoodID);
        FW_SystemSetting.Instance.SetIsCatInHome(false);

        //Feed Cat Success Audio Effect
        LuaHelper.GetSoundManager().PlaySoundEffect("15");

        PriviFenSDKUtils.Instance.ReporCat(0, "1.0", 2, currentChoosedFoodID, 0, 0);
    }

    /// <summary>
    /// bClaimed is set first so Update stops its return handling. If ClientClaimCatPiece throws,
    /// nothing is handed out and the claim button stays enabled for another try.
    /// </summary>
    private void OnReceivePiece()
    {
        PlayerData data = PlayerData.GetInstance();
        if (data.CanClaimCat())
        {
            bClaimed = true;
            JsonObject result = null;
            try
            {
                result = data.ClientClaimCatPiece();
                Debug.Log("OnReceivePiece:" + SimpleJson.SimpleJson.SerializeObject(result));
            }
            catch (Exception ex)
            {
                string msg = "OnReceivePiece get exception:" + ex.Message;
                Debug.Log(msg);
                ClientApp.Instance.AddDebugInfo(msg);
                return;
            }

            // Only reached when ClientClaimCatPiece returned without throwing; the result goes
            // first to PlayerDataComponent, then to ClientApp.
            PlayerDataComponent.GetInstance().OnServerClaimCatPiece(result);
            ClientApp.Instance.ClaimCatPiece(result);

            // The first claim marks the cat tutorial finished through SetFinishCatTutorial(1).
            if (!data.HasFinishAllCatTutorial())
            {
                PlayerData.GetInstance().SetFinishCatTutorial(1);
            }

            // Hides the receive button and the food image; OnClickClaimPiece re-enables the feed
            // button once the piece queue is empty.
            OnEnbaleButton(ReceivePieceButton, false);
            SetCatFood(false, 0);
            LuaHelper.GetSoundManager().PauseUISoundEffect();
            LuaHelper.GetSoundManager().PlaySoundEffectByOtherAudioSource("16.ogg", "SoundEffect", null, false);
        }
    }

    /// <summary>
    /// Queues a claimed-piece object; OnClickClaimPiece shows the queued pieces one at a time.
    /// </summary>
    public void AddClaimPiece(GameObject go)
    {
        claimPiecesUI.Add(go);
    }
    /// <summary>
    /// Removes and destroys the clicked piece and shows the next queued one with its sound. Once
    /// the queue is empty, it re-enables the feed button and refreshes the Lua red point.
    /// </summary>
    public void OnClickClaimPiece(GameObject go)
    {
        claimPiecesUI.Remove(go);
        if (claimPiecesUI.Count > 0)
        {
            claimPiecesUI[0].SetActive(true);
            LuaHelper.GetSoundManager().PauseUISoundEffect();
            LuaHelper.GetSoundManager().PlaySoundEffectByOtherAudioSource("16.ogg", "SoundEffect", null, false);
        }
        else
        {
            OnEnbaleButton(this.gameObject, true);
            LuaFramework.Util.CallMethod("CtrlManager", "RefreshMainBarRedPoint", new object[0]);
        }
        Destroy(go.gameObject);
    }

    private List<GameObject> claimPiecesUI = new List<GameObject>();


    /// <summary>
    /// false only hides the Food image. true loads the food's image by info ID, marks the cat away,
    /// makes the CatBtn Checkmark opaque white, and fires then clears onFeedSuccessed.
    /// </summary>
    void SetCatFood(bool benable, int foodID)
    {
        Food.SetActive(benable);
        if (benable == false)
        {
            return;
        }
        int FoodInfoID = DataManager.GetFoodInfoID(foodID);
        string path = DataManager.GetFoodImagePath(FoodInfoID);
        LuaHelper.GetResManager().SetImageSprite(Food.GetComponent<Image>(), path);
        FW_SystemSetting.Instance.SetIsCatInHome(false);
        CatButton.transform.Find("Checkmark").GetComponent<Image>().color = new Color(1, 1, 1, 1);
        if (onFeedSuccessed != null)
        {
            onFeedSuccessed();
            onFeedSuccessed = null;
        }
    }

    /// <summary>
    /// Mirrors Awake: unsubscribes, calls the leave-scene delegate if set, and hides the food
    /// image.
    /// </summary>
    private void OnDestroy()
    {
        PlayerData.GetInstance().delageteCallCatHome -= onCallCatBackHome;
        if (PlayerData.GetInstance().delageteLeaveCatScence != null)
        {
            PlayerData.GetInstance().delageteLeaveCatScence();
        }
        SetCatFood(false, 0);
    }
}
