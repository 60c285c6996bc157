/*
 * Drives a native Android loading dialog from Unity and runs one pending follow-up once the dialog
 * has been requested. Callers get the component through GetInstance and hand over either a C#
 * delegate or a Lua module and method name, then call a Show method. A coroutine asks the Android
 * UI thread to open the dialog, and on a later frame it invokes the pending follow-up and clears
 * it. DialogCount keeps at most one native dialog open. CloseLoadingDialog closes that dialog and
 * hides the global loading canvas, which static helpers find under a root object looked up by
 * name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class PlatformLoadingDialog : MonoBehaviour
{
    private string LuaModuleName;
    private string LuaMethodName;
    /// <summary>
    /// Root object searched by name in the scene; the UICanvas2 and UICanvas children are looked up
    /// below it.
    /// </summary>
    private static string globalLoadingCanvasRootGOName = "FWGlobalLoadingRoot";
    private static PlatformLoadingDialog instance;
    /// <summary>
    /// Either 0 or 1. It becomes 1 when the open request is posted and returns to 0 on close, so a
    /// repeated open or close does nothing.
    /// </summary>
    private int DialogCount;
    /// <summary>
    /// Pending C# follow-up; when set, it runs instead of the Lua module and method pair.
    /// </summary>
    private Action onShowLoading;
    private static AndroidJavaRunnable gu;

    public static GameObject GetGlobalLoadingRootGO()
    {
        return GameObject.Find(globalLoadingCanvasRootGOName);
    }
    public static Transform GetGlobalLoadingCanvasRoot()
    {
        GameObject globalLoadingRootGO = GetGlobalLoadingRootGO();
        if(null != globalLoadingRootGO)
        {
            return globalLoadingRootGO.transform.Find("UICanvas2");
        }
        return null;
    }
    public static Transform GetButtomCanvasRoot()
    {
        GameObject globalLoadingRootGO = GetGlobalLoadingRootGO();
        if (null != globalLoadingRootGO)
        {
            return globalLoadingRootGO.transform.Find("UICanvas");
        }
        return null;
    }
    /// <summary>
    /// Does nothing when the root or its UICanvas2 child is missing.
    /// </summary>
    public static void ShowGlobalLoadingUI(bool bShow)
    {
        Transform globalLoadingCanvasRoot = GetGlobalLoadingCanvasRoot();
        if(null != globalLoadingCanvasRoot)
        {
            globalLoadingCanvasRoot.gameObject.SetActive(bShow);
        }
    }
    /// <summary>
    /// Keeps the global loading root alive across scene loads, so later lookups by name still find
    /// it.
    /// </summary>
    void Awake () 
    {
        GameObject globalLoadingRootGO = GetGlobalLoadingRootGO();
        if(null != globalLoadingRootGO)
        {
            DontDestroyOnLoad(globalLoadingRootGO);
        }
    }
    /// <summary>
    /// Caches the component found on the LoginLoadingHint object, and otherwise the one on the
    /// AppGameManager object. It returns null if neither has one, and OnDestroy clears the cache.
    /// </summary>
    public static PlatformLoadingDialog GetInstance() 
    {
        if (null == instance)
        {
            GameObject loadingHintGO = GameObject.Find("LoginLoadingHint");
            if (null != loadingHintGO)
            {
                instance = loadingHintGO.GetComponent<PlatformLoadingDialog>();
            }
        }

        if (null == instance) 
        {
            GameObject gameObj = AppFacade.Instance.AppGameManager;
            if (null != gameObj) 
            {
                instance = gameObj.GetComponent<PlatformLoadingDialog>();
            }

        }

        return instance;
    }

    void OnDestroy() 
    {
        // Any pending follow-up runs before teardown so it is not lost, and then the native dialog
        // is closed.
        OnLoadingDialogShown();
        CloseLoadingDialog();
        instance = null;
    }

    public void ShowLoadingDialogLua(string loadingHint, string InLuaModuleName, string InLuaMethodName) 
    {
        // Both names must be non-null and longer than one character. Otherwise the Lua pair is
        // cleared, while a pending delegate stays set and will still run.
        if(null != InLuaModuleName && InLuaModuleName.Length > 1 && null != InLuaMethodName && InLuaMethodName.Length > 1)
        {
            LuaModuleName = InLuaModuleName;
            LuaMethodName = InLuaMethodName;
        }
        else
        {
            ClearLuaContext();
        }

        ShowLoadingDialog(loadingHint);
    }

    public void ShowLoadingWithDelegate(Action inOnShowLoadingDel)
    {
        onShowLoading = inOnShowLoadingDel;
        ShowLoadingDialog(null);
    }
    public void Purge() 
    {
        ClearLuaContext();
        onShowLoading = null;
        Debug.Log("Loading.Purge");
    }

    public void OpenConsoleLoadingDialog()
    {
        if(0 == DialogCount)
        {
            AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = jclass.GetStatic<AndroidJavaObject>("currentActivity");
            jclass.Dispose();
            // The name is read here: Unity objects are reachable from the main thread only.
            string receiverName = gameObject.name;
            // The activity is released inside the runnable, after the UI thread has used it. The
            // dialog class receives this object's name and the name of the empty dummyfunc method.
            activity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
                AndroidJavaClass dialogclass = new AndroidJavaClass("com.asg.sbw.LoadingDialog");
                dialogclass.CallStatic("showLoadingDialog", activity, "loading", receiverName, "dummyfunc");
                dialogclass.Dispose();
                activity.Dispose();
            }));

            // The dialog counts as open as soon as the request is posted, before the UI thread has
            // run it.
            ++DialogCount;
        }
    }
    IEnumerator StartLoading()
    {
        OpenConsoleLoadingDialog();
        // Resumes on a later frame, so the follow-up runs after the open request is posted and
        // never inside the caller's own frame.
        yield return new WaitForSeconds(0f);
        OnLoadingDialogShown();
    }
    public void ShowLoadingDialog(string loadingHint)
    {
        StartCoroutine(StartLoading());
    }

    void dummyfunc()
    {

    }
    void OnLoadingDialogShown()
    {
        if (null != onShowLoading) 
        {
            Debug.Log("OnLoadingDialogShown.onShowLoading");
            // The callback is copied before Purge clears the field, so it can set a new pending
            // action that survives.
            Action onLoad = onShowLoading;
            Purge();
            onLoad();
        } 
        else if (null != LuaModuleName) 
        {
            string ResultLuaModuleName = LuaModuleName;
            string ResultLuaMethodName = LuaMethodName;
            Purge();
            Util.CallMethod(ResultLuaModuleName,ResultLuaMethodName);  
        }
    }

    void ClearLuaContext() 
    {
        LuaModuleName = null;
        LuaMethodName = null;
    }

    public void CloseLoadingDialog() 
    {
        // The native dialog is closed only when one is open, but the loading canvas is hidden in
        // every case.
        if (1 == DialogCount)
        {
            AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = jclass.GetStatic<AndroidJavaObject>("currentActivity");
            jclass.Dispose();
            activity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
                AndroidJavaClass dialogclass = new AndroidJavaClass("com.asg.sbw.LoadingDialog");
                dialogclass.CallStatic("closeLoadingDialog");
                dialogclass.Dispose();
            }));
            activity.Dispose();

            DialogCount = 0;
        }

        ShowGlobalLoadingUI(false);
    }

    //调试代码
    void OnGUI()
    {
    }
}
