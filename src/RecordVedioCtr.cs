using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The replay recorder of the jigsaw level. OnStartRecord is raised when a recording starts and
/// OnStopRecord when it stops; OnRecordComplete then gets the video, or OnSaveVedioFaild runs when
/// there is none.
/// </summary>
public class RecordVedioCtr : MonoBehaviour
{
    public bool recordMicrophoneAudio;
    public AudioSource audioSource;
    public Camera _camere;
    public UnityEngine.UI.RawImage _rawImg;
    public Action OnSaveVedioFaild;
    public Action OnRecordComplete;
    public event Action OnStartRecord;
    public event Action OnStopRecord;

    // The last recorded video, and whether the recorder has been readied.
    public string videoPath;
    private bool isPrepared;

    public void PreRecord()
    {
        if (null == _camere)
            _camere = Camera.main;
        isPrepared = true;
    }

    public void StartRecording()
    {
        if (ScreenRecorder.IsRecording)
            return;
        if (!isPrepared)
            PreRecord();
        ScreenRecorder.StartRecording(_camere, recordMicrophoneAudio ? audioSource : null);
        if (OnStartRecord != null)
            OnStartRecord();
    }

    public void StopRecording()
    {
        if (!ScreenRecorder.IsRecording)
            return;
        videoPath = ScreenRecorder.StopRecording();
        isPrepared = false;
        if (OnStopRecord != null)
            OnStopRecord();
        if (string.IsNullOrEmpty(videoPath))
        {
            if (OnSaveVedioFaild != null)
                OnSaveVedioFaild();
        }
        else if (OnRecordComplete != null)
        {
            OnRecordComplete();
        }
    }

    /// <summary>
    /// Copies sourcePath to destPath (creating its folder) and hands onComplete the new path, or null when
    /// the copy failed.
    /// </summary>
    public static void CopyFile(string sourcePath, string destPath, Action<string> onComplete)
    {
        string result = null;
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(destPath)));
            File.Copy(sourcePath, destPath, true);
            result = destPath;
        }
        catch (Exception e)
        {
            Debug.LogWarning("CopyFile failed: " + e.Message);
        }
        if (onComplete != null)
            onComplete(result);
    }

    public void DeleteFile(string filepath)
    {
        if (File.Exists(filepath))
            File.Delete(filepath);
    }

    // A recording still running is stopped without callbacks, and its video dropped.
    public void OnDestroy()
    {
        if (ScreenRecorder.IsRecording)
            DeleteFile(ScreenRecorder.StopRecording());
    }
}
