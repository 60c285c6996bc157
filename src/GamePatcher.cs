/*
 * Runs a patch sync as a coroutine on the network loading UI. It starts applying and downloading
 * patch info, waits for GameLogin to report Lua startup when a GameLogin exists, then either
 * starts the Lua manager or just runs the callbacks. StartSyncPatchInfo must be called for each
 * sync; it counts the calls and stores the callbacks that the coroutine picks up.
 */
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
        // Incremented before the coroutine starts, so the coroutine reads this call's number.
        syncCallCount++;
        onFinishSyncPatch = inOnFinishSyncPatch;
        onPreStartLua = inOnPreStartLua;
        RenteVik.ClientApp.Instance.DebugLogin("GamePatcher.StartSyncPatchInfo");
        UI_NetworkLoading.gNetworkLoadingUI.StartCoroutine(StartDownloadPatchInfo());
    }
    private IEnumerator StartDownloadPatchInfo()
    {
        // This sync's own number and callbacks, taken before it waits: a call made meanwhile sets
        // the fields anew for its own sync.
        int syncCount = syncCallCount;
        System.Action finishSyncPatch = onFinishSyncPatch;
        System.Action preStartLua = onPreStartLua;
        UI_NetworkLoading.gNetworkLoadingUI.StartCoroutine(LocalPatchInfo.GetInstance().TryApplyDownloadPatchInfo());
        LocalPatchInfo.GetInstance().DownloadPatchInfo();
        var login = GameObject.FindObjectOfType<GameLogin>();

        // With no GameLogin in the scene, the wait is skipped entirely.
        if (login != null)
        {
            while (!login.bStartupLua)
            {
                yield return null;
            }
        }
        // syncCallCount counts every StartSyncPatchInfo call, so only the first sync starts the
        // Lua manager; later syncs just run the pre-start and finish callbacks.
        if (syncCount == 1)
        {
            AppFacade.Flush();

            if (preStartLua != null)
                preStartLua();
            // A finished tutorial asks for ExtractABResourceLevel.Full, otherwise Minimum;
            // finishSyncPatch is passed on with it.
            if (PlayerData.GetInstance().HasFinishTutorial())
            {
                LuaHelper.ConditionalStarupLuaManager(finishSyncPatch, LuaHelper.ExtractABResourceLevel.Full);
            }
            else
                LuaHelper.ConditionalStarupLuaManager(finishSyncPatch, LuaHelper.ExtractABResourceLevel.Minimum);
        }
        else
        {
            if (preStartLua != null)
                preStartLua();
            // Later syncs call finishSyncPatch directly, so a non-null callback is required.
            finishSyncPatch();
        }

        // Clears the stored callbacks once this sync has run them.
        onFinishSyncPatch = null;
        onPreStartLua = null; 
    }
   
    private string patchInstallFolderPath;
    private string patchDownloadRootPath;
    int syncCallCount = 0;
    
    private string GetFolderMD5(string folderPath)
    {
        return string.Empty;
    }
}
