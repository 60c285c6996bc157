/*
 * Plays a reward effect in which copies of a heart template fly to a target and then drive a
 * progress bar. PlayFlyCupAnimEvent creates one copy per reward, each placed at a random offset,
 * and starts its iTween flight 0.2 s after the one before it. iTween calls the completion methods
 * by name. The last heart hides every copy, runs the bar from the static start, end and total
 * values, and invokes onAllComplete. When the bar's animation ends, the Lua FinishCtrl is told
 * after half a second. Apart from this chain, a coroutine plays a sound and a particle on HeartImg
 * two seconds after the call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class RedHeartFlyAnimCtrl : MonoBehaviour
{
    /// <summary>
    /// These statics are shared by every instance and are read only when the last heart lands, so
    /// they must be set before that.
    /// </summary>
    public static int iRedHeartStart = 0;
    public static int iRedHeartEnd = 0;
    public static int iTotal = 0;
    public float delayTime =0;

    public float fFlyTime = 2.0f;
    public iTween.EaseType eFlyType = iTween.EaseType.easeOutCubic;
    public static int pbStartBaseCount = 0;
    public GameObject heart;

    public Action onAllComplete;

    private List<GameObject> cupObjs = new List<GameObject>();
    public Vector2 randomHeartRange = new Vector2(200, 200);
    public Vector3 bigScale = new Vector3(1.0f, 1.0f, 1.0f);
    public float scaleTime = 1.0f;
    private GameObject startX1;
    private GameObject heartImg;
    private GameObject rewardBar;    

    public Animator starContentAnimator;

    void OnEnable()
    {
        if (heart == null)
        {
            heart = this.gameObject.transform.Find("HeartContent/star1003").gameObject;
        }

        if (startX1 == null)
        {
            startX1 = LuaFramework.LuaHelper.GetResManager().GetParticleSystem("VFX/VFX_Prefabs/StartX1");
        }

        // RewardBar is optional: when it is missing, rewardBar stays null and the landing
        // particles are skipped.
        if (this.gameObject.transform.Find("ChestContent/RewardBar") != null)
        {
            rewardBar = this.gameObject.transform.Find("ChestContent/RewardBar").gameObject;
        }

        if (starContentAnimator == null)
        {
            // A ChestContent child is required here, because Find returns null and reading
            // .gameObject from null throws.
            starContentAnimator = this.gameObject.transform.Find("ChestContent").gameObject.GetComponent<Animator>();
        }
                                
        if (this.gameObject.transform.FindDeepChildByName("HeartImg",true) != null)
        {
            heartImg = this.gameObject.transform.FindDeepChildByName("HeartImg",true).gameObject;
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayFlyCupAnimEvent(int iAddCups)
    {
        PlayFlyCupAnimEvent(iAddCups, string.Empty);
    }

    public void PlayFlyCupAnimEvent(int iAddCups, string targetName)
    {        
        var piece = 0.2f;
        // With delayTime 0.5 and iAddCups 3, the delays are 0.5, 0.7 and 0.9, and only i = 2
        // counts as last. When iAddCups is 0, no heart flies and onAllComplete never fires, but
        // the sound still plays.
        for(var i=0; i<iAddCups; i++)
        {
            PlayFlySingleHeartAnim(delayTime + piece * i, i == iAddCups - 1, targetName);
        }

        // The two-second wait matches the default fFlyTime, but it is not tied to when the hearts
        // land.
        StartCoroutine(DelayPlaySoundEffect());      
     
    }

    private IEnumerator DelayPlaySoundEffect()
    {
        yield return new WaitForSeconds(2.0f);

        if (heartImg != null)
        {
            LuaFramework.LuaHelper.GetSoundManager().PlaySoundEffect("comein.mp3", "SoundEffect", false, false);

            GameObject starFx = LuaFramework.LuaHelper.GetResManager().GetParticleSystem("VFX/VFX_Prefabs/Start3_7");
            PlayParticle(starFx, heartImg);
        }
    }

    public void PlayFlySingleHeartAnim(float fDelay, bool bIsLast, string targetName = "")
    {
        GameObject cup = null;
        // Offsets are uniform within ±randomHeartRange, so the default gives x and y within [-200,
        // 200].
        var deltaX = UnityEngine.Random.Range(-randomHeartRange.x, randomHeartRange.x);
        var deltaY = UnityEngine.Random.Range(-randomHeartRange.y, randomHeartRange.y);

        // The position from instantiating is overwritten below with the template's local position
        // plus the offset.
        cup = UnityEngine.Object.Instantiate(heart, this.gameObject.transform, true);
        cup.transform.localPosition = new Vector3(heart.transform.localPosition.x + deltaX, 
                                                    heart.transform.localPosition.y + deltaY);
        cup.SetActive(true);
        cup.transform.localScale = bigScale;
        cupObjs.Add(cup);

        var targetPath = "ChestContent/RewardBar";
        // targetName is a path relative to this object. Find must resolve it, or reading .position
        // throws.
        if (targetName != string.Empty)
        {
            targetPath = targetName;
        }

        Vector3 targetPosition = this.gameObject.transform.Find(targetPath).position;

        Hashtable hash = new Hashtable();
        hash.Add("position", targetPosition);
        hash.Add("delay", fDelay);
        hash.Add("time", fFlyTime);

        if (bIsLast == true)
        {
            hash.Add("oncomplete", "OnCompletePlayLastFlyCupAnimEvent");
            hash.Add("oncompletetarget", this.gameObject);
        } 
        else if (targetName == string.Empty)
        {
            hash.Add("oncomplete", "OnCompletePlayFlyCupAnimEvent");
            hash.Add("oncompletetarget", this.gameObject);
        }

        hash.Add("easeType", eFlyType);
        iTween.MoveTo(cup, hash);     
    }

    public void OnCompletePlayFlyCupAnimEvent()
    {
        if (rewardBar != null)
        {
            PlayParticle(startX1, rewardBar);
        }

        if (starContentAnimator != null)
        {
            // Rebind resets the chest animator, so it replays for each landing heart.
            starContentAnimator.Rebind();
        }
    }

    private void PlayParticle(GameObject prefab, GameObject parent)
    {
        var newParticle = UnityEngine.Object.Instantiate(prefab.transform, parent.transform);
        // Moving the particle to the UI layer lets it render with the UI, and zeroing its local
        // position centres it on the parent.
        newParticle.transform.ChangeLayerOnSelfAndChildren(LayerMask.NameToLayer("UI"));
        newParticle.transform.localPosition = Vector3.zero;
    }

    public void OnCompletePlayLastFlyCupAnimEvent()
    {
        if (rewardBar != null)
        {
            PlayParticle(startX1, rewardBar);
        }

        if (starContentAnimator != null)
        {
            starContentAnimator.Rebind();
        }
        foreach (var cupObj in cupObjs)
        {
            // The copies are hidden, not destroyed, and they stay in cupObjs.
            cupObj.SetActive(false);
        }

        PlayCupProgressAnim(iRedHeartStart, iRedHeartEnd, iTotal);

        if (onAllComplete != null)
        {
            onAllComplete();
        }
    }

    
    /// <summary>
    /// 開寶箱reward bonus
    /// </summary>
    private void PlayCupProgressOpenChestAnim(int start, int end, int total)
    {
        var pb = this.gameObject.transform.Find("ChestContent/RewardBar").gameObject.GetComponent<ProgressBar>();
        
        Debug.Log(" some data iRedHeartStart:"+ iRedHeartStart+",iRedHeartEnd:"+ iRedHeartEnd+",iTotal:"+ iTotal);        
        pb.StarGrowAnimationChangePrecentShow(start, end, total, pbStartBaseCount);
        // When the bar animation ends, the Lua FinishCtrl.OnChestOpen is called.
        pb.OnAnimEnd += OnOpenChestEvent;        
    }

    private void OnOpenChestEvent(GameObject animObj)
    {
        Debug.Log("open chest bonus");
        LuaFramework.Util.CallMethod("FinishCtrl", "OnChestOpen");
    }

    /// <summary>
    /// add cup progress
    /// </summary>
    private void PlayCupProgressAnim(int start, int end, int total)
    {
        // Without a RewardBar, this returns early, so OnHeartAdded is never sent.
        if (this.gameObject.transform.Find("ChestContent/RewardBar") == null)
            return;
        var pb = this.gameObject.transform.Find("ChestContent/RewardBar").gameObject.GetComponent<ProgressBar>();
        Debug.Log(" some data iRedHeartStart:" + iRedHeartStart + ",iRedHeartEnd:" + iRedHeartEnd + ",iTotal:" + iTotal);
        pb.StarGrowAnimationChangePrecentShow(start, end, total, pbStartBaseCount);
        pb.OnAnimEnd += OnHeartGrowEvent;
    }

    private void OnHeartGrowEvent(GameObject animObj)
    {
        StartCoroutine(DelayCallEndEvent());
    }

    private IEnumerator DelayCallEndEvent()
    {
        // After the bar finishes, the Lua FinishCtrl.OnHeartAdded is called half a second later.
        yield return new WaitForSeconds(0.5f);
        LuaFramework.Util.CallMethod("FinishCtrl", "OnHeartAdded");
    }
}
