/*
 * Shows two on-screen buttons that start and stop Unity Profiler binary logging. StartRecord
 * points the log at a file named with a second-resolution timestamp, one folder above the data
 * path, then turns logging and profiling on. StopRecord switches both off and clears the path.
 * Awake disables the component in a shipping environment, which stops OnGUI from drawing the
 * buttons.
 */
using System;
using System.CodeDom;
using System.IO;
using UnityEngine;
using UnityEngine.Profiling;

public class ProfileUtil : MonoBehaviour
{
    public void Awake()
    {
        var manager = Resources.Load<AssetBundleManager>("AssetBundleManager_FW");
        enabled = manager.buildVersionConfig.bShippingEnvironment == false;
    }

    private string startButtonLabel = "开始记录 Profile";
    private string stopButtonLabel = "...";

    void OnGUI()
    {
        if (GUILayout.Button(startButtonLabel))
        {
            StartRecord();
            // The labels swap so the available action shows its text and the other shows a
            // placeholder, but either button still calls its method when clicked.
            startButtonLabel = "...";
            stopButtonLabel = "结束记录 Profile";
        }

        if (GUILayout.Button(stopButtonLabel))
        {
            StopRecord();
            startButtonLabel = "开始记录 Profile";
            stopButtonLabel = "...";
        }
    }

    public static void StartRecord()
    {
        var path = string.Format("profileData_{0}.data", DateTime.Now.ToString("yyyyMMddHHmmss"));
        if (Application.isEditor)
            Profiler.logFile = Path.Combine(Application.dataPath + "/..", path);
        else
        {
            Profiler.logFile = Path.Combine(Application.persistentDataPath + "/..", path);
        }
        
        Debug.Log("path:" + Profiler.logFile);
        Profiler.enableBinaryLog = true;
        Profiler.enabled = true;
    }

    public static void StopRecord()
    {
        Profiler.enabled = false;
        Profiler.enableBinaryLog = false;
        Profiler.logFile = string.Empty;
    }


    void Start()
    {
    }

    void Update()
    {
    }
}
