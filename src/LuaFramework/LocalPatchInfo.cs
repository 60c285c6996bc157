/*
 * Keeps one lazily created instance that holds the patch file list. DownloadPatchInfo starts a
 * coroutine on the network loading UI that saves the CDN's patchinfo.txt as
 * patchinfo_download.txt. TryApplyDownloadPatchInfo later reads that file line by line into the
 * list.
 */
using System.Collections;
using System.IO;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// The patch list the CDN publishes (one file name a line). DownloadPatchInfo fetches it to
    /// persistentDataPath; TryApplyDownloadPatchInfo takes a downloaded list as the local one.
    /// </summary>
    public class LocalPatchInfo
    {
        static LocalPatchInfo instance;
        /// <summary>
        /// Starts empty rather than null, so the list can be read before any download is applied.
        /// </summary>
        string[] patchFiles = new string[0];

        public static LocalPatchInfo GetInstance()
        {
            if (instance == null)
            {
                instance = new LocalPatchInfo();
            }
            return instance;
        }

        static string DownloadPath { get { return Application.persistentDataPath + "/patchinfo_download.txt"; } }

        public void Tick(float deltaTime)
        {
        }

        public IEnumerator TryApplyDownloadPatchInfo()
        {
            if (File.Exists(DownloadPath))
            {
                // Each line becomes one entry; a trailing line break adds no empty entry.
                patchFiles = File.ReadAllLines(DownloadPath);
                Debug.Log("patch files: " + patchFiles.Length);
            }
            // Nothing is awaited, so the coroutine finishes on its first step.
            yield break;
        }

        public void DownloadPatchInfo()
        {
            string url = RenteVik.ClientApp.Instance.GetCdnServerUrl() + "/patchinfo.txt";
            // The class is not a MonoBehaviour, so the download coroutine runs on
            // UI_NetworkLoading.gNetworkLoadingUI and needs that object alive.
            UI_NetworkLoading.gNetworkLoadingUI.StartCoroutine(Download(url));
        }

        IEnumerator Download(string url)
        {
            UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(url);
            www.timeout = RenteVik.UserData.DefaultTimeout;
            yield return www.SendWebRequest();
            // On a network or HTTP error nothing is written, so an earlier download stays in
            // place.
            if (!www.isNetworkError && !www.isHttpError)
            {
                File.WriteAllText(DownloadPath, www.downloadHandler.text);
            }
        }
    }
}
