/*
 * Runs the first-time feeding tutorial on the main menu by locking parts of the interface and
 * unlocking them step by step. Start disables the top canvas, feed and furniture buttons and tops
 * spirits up to the starting count. The first spawned sprite gets a bobbing hint; clicking a
 * sprite removes it, shows the label and, after DelayFeedHintTime, enables feeding. In the food
 * shop only the item at index 3 is usable until chosen, then buying is allowed; a successful feed
 * restores everything, records completion and hides this object.
 */
using System.Collections;
using System.Collections.Generic;
using RenteVik;
using UnityEngine;
using UnityEngine.UI;

// Kitty tutorial on the main menu.
public class CatTutorial : MonoBehaviour {

    public GameObject TopCanvas;

    public GameObject ClickSpriteHintPrefab;
    public GameObject FeedHint;
    public GameObject FoodShop;
    public GameObject FeedButton;
    public GameObject ClickFoodHint;
    public GameObject ClickBuyHint;
    // tutorial label with hand.
    public GameObject TutorialLabel;
    // Show label after delay.
    public float DelayFeedHintTime = 0.5f;
    public Button CloseFoodShopButton;
    public Button BuyFoodButton;
    public Button FurnitureButton;

    private List<GameObject> spriteList = new List<GameObject>();

    GameObject ClickSpriteHint;

    // For move up and down.
    public float MoveUpDownTime;
    public float MoveUpDownSpeed;
    public float YOffset;
    private float curMoveUpDownTime;

    private bool bHasSpawnedClickHint = false;

    private List<GameObject> FoodItemList = new List<GameObject>();
    private GameObject FoodItem;


    void Start()
    {
        // Disable the top canvas buttons.
        OnEnableTopCanvasButton(false);
        // Enabled again only by DelayShowFeedHint once the player has clicked a sprite.
        FeedButton.GetComponent<Button>().onClick.AddListener(OnFoodShopOpen);
        // Disable until close the food shop.
        FeedButton.GetComponent<Button>().enabled = false;
        // These callbacks tie the shop's spawn list and feed result into the tutorial;
        // OnSetFoodItem must run before OnFinishCatTutorial, which uses FoodItem.
        FeedButton.GetComponent<Food_CatUI>().onFeedSuccessed += OnFinishCatTutorial;
        FeedButton.GetComponent<Food_CatUI>().onFoodItemSpawn += OnSetFoodItem;
        BuyFoodButton.onClick.AddListener(OnClickBuyFoodButton);

        // Example: with 1 spirit and a starting count of 3, AddSpiritCount(2) brings it to 3 and
        // the label on the Elf object is refreshed; at or above the starting count nothing
        // changes.
        if (PlayerData.GetInstance().GetSpiritCount() < PlayerData.GetInstance().GetInitSpriteCount())
        {
            PlayerData.GetInstance().AddSpiritCount(PlayerData.GetInstance().GetInitSpriteCount() - PlayerData.GetInstance().GetSpiritCount());
            SpawnSprite_CatUI.UpdateSpriteUICount(GameObject.Find("Elf"), PlayerData.GetInstance().GetSpiritCount());
        }

        FurnitureButton.enabled = false;
    }

    void Update()
    {
        if (ClickSpriteHint != null)
        {
            MoveUpDown(ClickSpriteHint.transform);
            // Keeps feeding locked every frame while the sprite hint is still showing.
            if (FeedButton.GetComponent<Button>().enabled == true)
            {
                FeedButton.GetComponent<Button>().enabled = false;
            }
        }
    }

    public void SetSpriteList(List<GameObject> sprites)
    {
        spriteList = sprites;
    }

    public void OnSpawnSprite(GameObject go)
    {
        // bHasSpawnedClickHint limits the hint to the first sprite spawned during this component's
        // life, even after the hint is destroyed.
        if (ClickSpriteHintPrefab != null && ClickSpriteHint == null 
            && !bHasSpawnedClickHint)
        {
            ClickSpriteHint = GameObject.Instantiate(ClickSpriteHintPrefab, transform.parent);
            Vector3 pos = go.transform.position;
            pos.y -= YOffset;
            ClickSpriteHint.transform.GetComponent<RectTransform>().position = pos;

            bHasSpawnedClickHint = true;
        }
    }

    // Called when click the sprite
    public void OnClickSprite()
    {
        if (ClickSpriteHint != null)
        {
            Destroy(ClickSpriteHint);
            ClickSpriteHint = null;

            // Only the click that removes the hint starts the feed step, so later sprite clicks do
            // nothing here.
            OnStartFeedTutorial();
        }
    }

    private void MoveUpDown(Transform moveTrans)
    {
        curMoveUpDownTime += Time.deltaTime;
        if (curMoveUpDownTime > MoveUpDownTime)
        {
            // Reversing the sign every MoveUpDownTime seconds makes the hint bob; with speed 20
            // and time 0.5, it drifts about 10 units down, then 10 up.
            MoveUpDownSpeed *= -1;
            curMoveUpDownTime = 0;
        }

        moveTrans.position -= (Vector3.up * Time.deltaTime * MoveUpDownSpeed);
    }

    private void OnStartFeedTutorial()
    {
        // The label and feed hint appear only if the feed tutorial is not yet finished, but
        // sprites become clickable either way.
        if (TutorialLabel != null && PlayerData.GetInstance().HasFinishFeedCatTutorial() == false)
        {
            TutorialLabel.SetActive(true);
            TutorialLabel.GetComponent<Text>().text = LangUtil.GetInstance().Localize(TutorialLabel.GetComponent<Text>().text);
            StartCoroutine(DelayShowFeedHint());
        }

        foreach (GameObject go in spriteList)
        {
            go.GetComponent<SpriteButton_CatUI>().SetCanClickSprite(true);
        }
    }

    IEnumerator DelayShowFeedHint()
    {
        yield return new WaitForSeconds(DelayFeedHintTime);
        FeedHint.SetActive(true);
        FeedButton.GetComponent<Button>().enabled = true;
    }

    // Called when food button clicked.
    private void OnFoodShopOpen()
    {
        // Sprites are locked while the shop is open, and with an unfinished tutorial the buy and
        // close buttons are too, so only the highlighted food can be used.
        foreach (GameObject go in spriteList)
        {
            go.GetComponent<SpriteButton_CatUI>().SetCanClickSprite(false);
        }

        FeedHint.SetActive(false);
        TutorialLabel.SetActive(false);

        if (PlayerData.GetInstance().HasFinishFeedCatTutorial() == false)
        {
            ClickFoodHint.SetActive(true);
            // Disable click on some ui.
            BuyFoodButton.enabled = false;
            CloseFoodShopButton.enabled = false;
        }
    }

    /// <summary>
    /// Receives the shop's spawned items and locks all but the item at index 3.
    /// </summary>
    private void OnSetFoodItem(List<GameObject> items)
    {
        FoodItemList = items;
        OnEnableFoodItem(FoodItemList, false);
    }

    // Enable/unable food item button.
    private void OnEnableFoodItem(List<GameObject> items, bool benable)
    {
        for (int i = 0; i < items.Count; ++i)
        {
            // Ignore point item.
            if (i == 3)
            {
                if (benable == false)
                {
                    // Only the disabling pass hooks the click handler and stores FoodItem; a list
                    // of fewer than four items leaves FoodItem unset.
                    items[3].GetComponent<FoodItemButton_CatUI>().onClickFood = OnClickFoodItem;
                    FoodItem = items[3];
                }
            }
            else
            {
                // Other items change interactable, while FoodItem is later toggled through
                // Button.enabled.
                items[i].GetComponent<Button>().interactable = benable;
            }
        }
    }

    // Called when click the required food item
    private void OnClickFoodItem()
    {
        ClickFoodHint.SetActive(false);
        if (PlayerData.GetInstance().HasFinishFeedCatTutorial() == false)
        {
            // Blocks choosing the item again; OnFinishCatTutorial re-enables it.
            FoodItem.GetComponent<Button>().enabled = false;
        }
        BuyFoodButton.enabled = true;
    }

    private void OnClickBuyFoodButton()
    {
        ClickBuyHint.SetActive(false);
    }

    private void OnEnableTopCanvasButton(bool benable)
    {
        Button[] topCanvasButtons = TopCanvas.GetComponentsInChildren<Button>();
        foreach (Button bt in topCanvasButtons)
        {
            bt.enabled = benable;
        }
    }

    private void OnFinishCatTutorial()
    {
        // Restore the user interface.
        OnEnableTopCanvasButton(true);
        // Marks the tutorial done in PlayerData before the interface is unlocked and this object
        // is hidden.
        PlayerData.GetInstance().SetFinishCatTutorial(2);
        OnEnableFoodItem(FoodItemList, true);

        BuyFoodButton.enabled = true;
        CloseFoodShopButton.enabled = true;
        FoodItem.GetComponent<Button>().enabled = true;
        gameObject.SetActive(false);

        FurnitureButton.enabled = true;
    }

}
