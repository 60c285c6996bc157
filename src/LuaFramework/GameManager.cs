/*
 * Starts the Lua side once resources are checked. CheckResources logs through
 * CheckExtractResource, then OnResourceInited adds and starts the LuaManager, marks the manager
 * initialized and fires the callbacks queued by RegisterLuaframeworkResourceCheckCompleteDelegate.
 * The check runs synchronously, so callbacks registered before it fire within the same call and
 * later ones run at once. Alongside this it keeps a version id in persistentDataPath/version.txt,
 * downloads files by coroutine and toggles a persistent GlobalActionUICanvas root for progress.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Checks the resources (extract, then init) and starts Lua once they are ready; also shows the
    /// global action progress. Resources are read from Assets/ as they are, so extracting has nothing
    /// to copy.
    /// </summary>
    public class GameManager : Manager
    {
        /// <summary>
        /// Gates only ShowGlobalActionProgress; hiding acts whatever this value is.
        /// </summary>
        public static bool bShowGlobalActionProgressUI = true;
        /// <summary>
        /// Every Log message reaches this event after Debug.Log.
        /// </summary>
        public event Action<string> onLogger;

        /// <summary>
        /// Holds the callbacks registered before initialization. OnResourceInited fires this queue
        /// and clears it.
        /// </summary>
        Action onResourceCheckComplete;
        bool initialized;

        string VersionFile
        {
            get { return Path.Combine(Application.persistentDataPath, "version.txt"); }
        }

        void Log(string msg)
        {
            Debug.Log(msg);
            if (onLogger != null)
            {
                onLogger(msg);
            }
        }

        /// <summary>
        /// act runs when the resource check completes, at once when it already has.
        /// </summary>
        public void RegisterLuaframeworkResourceCheckCompleteDelegate(Action act)
        {
            // Once initialized, the queue is never fired again, so act runs directly instead of
            // being added.
            if (initialized)
            {
                if (act != null)
                {
                    act();
                }
                return;
            }
            onResourceCheckComplete += act;
        }

        public static GameObject GetGlobalActionUICanvasRoot()
        {
            GameObject root = GameObject.Find("GlobalActionUICanvas");
            if (root == null)
            {
                // Created inactive, and kept across scene loads by DontDestroyOnLoad.
                root = new GameObject("GlobalActionUICanvas");
                GameObject.DontDestroyOnLoad(root);
                root.SetActive(false);
            }
            return root;
        }

        public static void ShowGlobalActionProgress(string info, float progressRatio)
        {
            if (!bShowGlobalActionProgressUI)
            {
                return;
            }
            GetGlobalActionUICanvasRoot().SetActive(true);
            // progressRatio is a fraction: info "Loading" with 0.456 logs "Loading 46%".
            Debug.Log(string.Format("{0} {1:0}%", info, progressRatio * 100f));
        }

        public static void HideGlobalActionProgress(bool immideately)
        {
            GetGlobalActionUICanvasRoot().SetActive(false);
        }

        public void CheckResources(LuaHelper.ExtractABResourceLevel extractLevel)
        {
            CheckExtractResource(extractLevel);
            // Resources count as inited right after the check, with nothing awaited in between.
            OnResourceInited();
        }

        /// <summary>
        /// The local version file holds the version id on its first line; versionText is the whole file.
        /// </summary>
        public bool GetLocalVersion(ref string versionID, ref string versionText)
        {
            // With no file, the refs are left as they were.
            if (!File.Exists(VersionFile))
            {
                return false;
            }
            versionText = File.ReadAllText(VersionFile).Trim();
            // The whole text is trimmed first, then the first line is trimmed again, so "A\r\nB"
            // gives id "A" and text "A\r\nB".
            versionID = versionText.Split('\n')[0].Trim();
            return true;
        }

        public void SetLocalVersion(string versionID)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            // Overwrites the file with the id alone, so a later GetLocalVersion reads the id as
            // the whole text.
            File.WriteAllText(VersionFile, versionID);
        }

        public void CheckExtractResource(LuaHelper.ExtractABResourceLevel extractLevel)
        {
            Log("resources ready (" + extractLevel + "): " + Application.dataPath);
        }

        public IEnumerator DownloadFromURL(string URL, string destPath, string destFile, int timeout, long checkLength)
        {
            UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(URL);
            www.timeout = timeout;
            // Must be started as a coroutine. It resumes once the request completes or after
            // timeout seconds.
            yield return www.SendWebRequest();
            // A checkLength of 0 or less skips the size check. With 1024 expected and 1000 bytes
            // received, the download fails and nothing is written.
            if (www.isNetworkError || www.isHttpError || (checkLength > 0 && www.downloadHandler.data.Length != checkLength))
            {
                Log("download failed: " + URL);
                yield break;
            }
            Directory.CreateDirectory(destPath);
            // Any existing file at the destination is overwritten.
            File.WriteAllBytes(Path.Combine(destPath, destFile), www.downloadHandler.data);
            Log("downloaded: " + URL);
        }

        public void OnResourceInited()
        {
            AppFacade.Instance.AddManager<LuaManager>("LuaManager").InitStart();
            // Set before the callbacks run, so a callback that registers another one finds
            // initialized true and runs it immediately.
            initialized = true;
            // The queue is taken and cleared before invoking, so each queued callback runs only
            // once.
            Action done = onResourceCheckComplete;
            onResourceCheckComplete = null;
            if (done != null)
            {
                done();
            }
        }

        public bool HasInitialized()
        {
            return initialized;
        }
    }
}
