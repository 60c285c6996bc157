/*
 * Runs a recall tutorial. When the player qualifies, it shows a finger hint, blocks the furniture
 * and top-bar buttons, and sets the tutorial flag that makes the cat controller stop walking.
 * Update polls for the named bell object, hooks its toggle and shows its finger. Turning the bell
 * on finds and hooks the named recall button, and clicking that button ends the tutorial.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CatCallBackTutorial : MonoBehaviour {

	public GameObject TutorialFinger;
    public GameObject TopCanvas;
    GameObject CallBackButton;
    GameObject ClickCallBackHint;

    GameObject GoldBell;
    GameObject ClickGoldBellHint;

    public Button FurnitureButton;
    Button ReCallButton;
	// Use this for initialization
	void Start () {
        // Skips the tutorial unless the first cat tutorial is done, at least one bell is owned and
        // the cat cannot be claimed.
        if(PlayerData.GetInstance().HasFinishCatFirstTutorial() == false ||
            PlayerData.GetInstance().GetOwnedBellCount() <= 0 || PlayerData.GetInstance().CanClaimCat() == true)
        {
            this.enabled = false;
            TutorialFinger.SetActive(false);
            return;
        }
        TutorialFinger.SetActive(true);

        // The top-bar buttons are disabled after a 0.1 s delay.
        StartCoroutine(DelayCloseTopCanvasButton());

        AGF.Singleton<FW_SystemSetting>.Instance.SetIsInCatCallBackTutorial(true);
        FurnitureButton.enabled = false;
        ReCallButton = GetComponent<Button>();
        ReCallButton.onClick.AddListener(OnClickReCallButton);
	}
    void Update()
    {
        // Searches by name every frame until the bell is found, so it is hooked only once.
        if(GoldBell == null)
        {
            GameObject mingoldbell = GameObject.Find("180MinBell");
            if (mingoldbell != null)
            {
                GoldBell = mingoldbell;
                OnRegisterGoldBellEvent();
            }
        }
    }
    void OnClickReCallButton()
    {
        TutorialFinger.SetActive(false);
    }
    void OnRegisterGoldBellEvent()
    {
        GoldBell.GetComponent<Toggle>().onValueChanged.AddListener(OnClickGoldBell);
        ClickGoldBellHint = GoldBell.transform.FindDeepChildByName("Finger", true).gameObject;
        ClickGoldBellHint.SetActive(true);
    }

    void OnRegisterCallBackEvent()
    {
        
        Button callbackbutton = CallBackButton.GetComponent<Button>();
        callbackbutton.onClick.AddListener(OnClickCallBackButton);
        ClickCallBackHint = callbackbutton.transform.FindDeepChildByName("Finger",true).gameObject;
        ClickCallBackHint.SetActive(true);
    }

    void OnUnregisterEvents()
    {
        if (GoldBell != null)
        {
            GoldBell.GetComponent<Toggle>().onValueChanged.RemoveListener(OnClickGoldBell);
        }
        if (CallBackButton != null)
        {
            CallBackButton.GetComponent<Button>().onClick.RemoveListener(OnClickCallBackButton);
        }
    }

    /// <summary>
    /// Restores everything Start disabled and ends the tutorial; the bell and recall button no
    /// longer call into it.
    /// </summary>
    void OnClickCallBackButton()
    {
        TutorialFinger.SetActive(false);
        OnEnableTopCanvasButton(true);
        AGF.Singleton<FW_SystemSetting>.Instance.SetIsInCatCallBackTutorial(false);
        ClickCallBackHint.SetActive(false);
        this.enabled = false;
        FurnitureButton.enabled = true;
        OnUnregisterEvents();
    }

    void OnDestroy()
    {
        OnUnregisterEvents();
    }

    void OnClickGoldBell(bool isOn)
    {
        if (isOn)
        {
            ClickGoldBellHint.SetActive(false);
            // The recall button is looked up only after the bell is turned on, and it is hooked
            // only once.
            if (CallBackButton == null)
            {
                GameObject callback = GameObject.Find("RecallBtn");
                if (callback != null)
                {
                    CallBackButton = callback;
                    OnRegisterCallBackEvent();
                }
            }
        }
    }

    void OnEnableTopCanvasButton(bool benable)
    {
        // Enables or disables every Button under MainBar, found at any depth.
        Transform maintransform = TopCanvas.transform.FindDeepChildByName("MainBar",true);
        Button[] topcanvasbuttons = maintransform.GetComponentsInChildren<Button>();
        for (int i = 0; i < topcanvasbuttons.Length; i++)
        {
            topcanvasbuttons[i].enabled = benable;
        }
    }

    IEnumerator DelayCloseTopCanvasButton()
    {
        yield return new WaitForSeconds(0.1f);
        OnEnableTopCanvasButton(false);
    }
}
