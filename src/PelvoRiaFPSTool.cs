/*
 * Counts frames for recordLength seconds of real time after StartRecordSpecialFPS, then sends
 * their average once through the PriviFenSDKUtils instance; Instance reuses the tool found in the
 * scene or creates a GameObject to hold it.
 */
using UnityEngine;

/// <summary>
/// Measures the frame rate over a stretch of play and reports its average through
/// PriviFenSDKUtils.ReportFPS.
/// </summary>
public class PelvoRiaFPSTool : MonoBehaviour
{
    // Seconds of play one measurement covers.
    public int recordLength = 10;
    private bool isRecording;
    private int frames;
    private float elapsed;

    private static PelvoRiaFPSTool _instance;
    public static PelvoRiaFPSTool Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = FindObjectOfType(typeof(PelvoRiaFPSTool)) as PelvoRiaFPSTool;
                if (null == _instance)
                {
                    _instance = new GameObject("PelvoRiaFPSTool").AddComponent<PelvoRiaFPSTool>();
                }
            }
            return _instance;
        }
    }

    public void StartRecordSpecialFPS()
    {
        isRecording = true;
        frames = 0;
        elapsed = 0;
    }

    void Update()
    {
        if (!isRecording)
            return;
        frames++;
        elapsed += Time.unscaledDeltaTime;
        // Unscaled time keeps pauses or slow motion out of the window; 600 frames over 10.02 s
        // give 59.88, and with no PriviFenSDKUtils instance the result is dropped.
        if (elapsed >= recordLength)
        {
            isRecording = false;
            if (null != PriviFenSDKUtils.Instance)
                PriviFenSDKUtils.Instance.ReportFPS(recordLength, frames / elapsed);
        }
    }
}
