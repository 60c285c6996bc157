using System;
using UnityEngine;

/// <summary>
/// The replay recorder of the jigsaw level. OnStartRecord is raised when a recording starts.
/// </summary>
public class RecordVedioCtr : MonoBehaviour
{
    public event Action OnStartRecord;
}
