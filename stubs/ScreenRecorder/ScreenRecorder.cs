// Stand-in for the native screen-recording plugin under RecordVedioCtr. There is no screen here: a
// recording captures no picture. It counts the frames between start and stop and, on stop, writes a
// file under Application.temporaryCachePath that holds only that count, and returns its path.
using System.IO;
using UnityEngine;

public static class ScreenRecorder
{
    public static bool IsRecording { get; private set; }
    static int startFrame;
    static int recordings;

    public static void StartRecording(Camera camera, AudioSource microphoneAudio)
    {
        IsRecording = true;
        startFrame = Time.frameCount;
    }

    public static string StopRecording()
    {
        if (!IsRecording) return null;
        IsRecording = false;
        recordings++;
        string path = Path.Combine(Application.temporaryCachePath, "record_" + System.Diagnostics.Process.GetCurrentProcess().Id + "_" + recordings + ".mp4");
        File.WriteAllText(path, "frames: " + (Time.frameCount - startFrame));
        return path;
    }
}
