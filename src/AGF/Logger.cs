/*
 * Writes each message as one line prefixed with the local time to the second. The folder is
 * created before every append, and each call opens, appends and closes the file, so lines persist
 * between runs.
 */
using System;
using System.IO;
using UnityEngine;

namespace AGF
{
    /// <summary>
    /// Appends time-stamped lines to log.txt under persistentDataPath.
    /// </summary>
    public class Logger : Singleton<Logger>
    {
        public string LogPath
        {
            get { return Path.Combine(Application.persistentDataPath, "log.txt"); }
        }

        public void Log(string msg)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.AppendAllText(LogPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
        }
    }
}
