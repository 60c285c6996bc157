/*
 * Holds one download job's file name, url, completion callback, retry count and in-progress flag.
 */
using System;
using System.Collections.Concurrent;
using UnityEngine;
using UnityEngine.Networking;

class Task
{
    public string fileName;
    public DownloadType type;
    public string url;
    public System.Action func;
    public int tryCount;
    public bool isProcessing;
}
