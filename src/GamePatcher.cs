using System;
using UnityEngine;
using System.Collections;
using LuaFramework;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

public class GamePatcher : AGF.Singleton<GamePatcher>
{
    public GamePatcher()
    {
    }

    System.Action onFinishSyncPatch = null;
    System.Action onPreStartLua = null;

    public void StartSyncPatchInfo(System.Action inOnFinishSyncPatch, System.Action inOnPreStartLua = null)
    {
        tempSyncCount++;
        onFinishSyncPatch = inOnFinishSyncPatch;
        onPreStartLua = inOnPreStartLua;
        RenteVik.ClientApp.Instance.DebugLogin("GamePatcher.StartSyncPatchInfo");
        UI_NetworkLoading.gNetworkLoadingUI.StartCoroutine(StartDownloadPatchInfo());
    }
    private IEnumerator StartDownloadPatchInfo()
    {
        UI_NetworkLoading.gNetworkLoadingUI.StartCoroutine(LocalPatchInfo.GetInstance().TryApplyDownloadPatchInfo());
        LocalPatchInfo.GetInstance().DownloadPatchInfo();
        var login = GameObject.FindObjectOfType<GameLogin>();

        if (login != null)
        {
            // Polls once per frame until GameLogin reports Lua startup; with no GameLogin in the
            // scene it continues at once.
            while (!login.bStartupLua)
            {
                yield return null;
            }
        }
        // tempSyncCount counts every StartSyncPatchInfo call, so only the first sync starts the
        // Lua manager; later syncs just run the pre-start and finish callbacks.
        if (tempSyncCount == 1)
        {
            AppFacade.Flush();

            if (onPreStartLua != null)
                onPreStartLua();
            // Players who finished the tutorial get Full resource extraction, others Minimum.
            if (PlayerData.GetInstance().HasFinishTutorial())
            {
                LuaHelper.ConditionalStarupLuaManager(onFinishSyncPatch, LuaHelper.ExtractABResourceLevel.Full);
            }
            else
                LuaHelper.ConditionalStarupLuaManager(onFinishSyncPatch, LuaHelper.ExtractABResourceLevel.Minimum);
        }
        else
        {
            if (onPreStartLua != null)
                onPreStartLua();
            onFinishSyncPatch();
        }

        // These fields are shared, so a call made while this coroutine still waits replaces the
        // callbacks it runs here.
        onFinishSyncPatch = null;
        onPreStartLua = null; 
    }
   
    private string patchInstallFolderPath;
    private string patchDownloadRootPath;
    int tempSyncCount = 0;
    
    private string GetFolderMD5(string folderPath)
    {
        return string.Empty;
    }
}
