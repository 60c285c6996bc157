// Stand-in for the Unity engine's Profiler: while enabled with the binary log on, the log file is open
// and holds the capture's start and, once disabled, its end (frames and seconds captured).
using System.IO;

namespace UnityEngine.Profiling
{
    public static partial class Profiler
    {
        static StreamWriter s_log;
        static int s_startFrame;
        static float s_startTime;
        static bool s_enabled;

        public static string logFile = string.Empty;
        public static bool enableBinaryLog;

        public static bool enabled
        {
            get { return s_enabled; }
            set
            {
                if (s_enabled == value) return;
                s_enabled = value;
                if (value && enableBinaryLog && !string.IsNullOrEmpty(logFile))
                {
                    s_log = new StreamWriter(logFile);
                    s_startFrame = Time.frameCount;
                    s_startTime = Time.unscaledTime;
                    s_log.WriteLine("start frame " + s_startFrame);
                    s_log.Flush();
                }
                else if (!value && s_log != null)
                {
                    s_log.WriteLine("end frame " + Time.frameCount + ", " + (Time.frameCount - s_startFrame) + " frames, " + (Time.unscaledTime - s_startTime) + " s");
                    s_log.Dispose();
                    s_log = null;
                }
            }
        }
    }
}
