using UnityEngine;

/// <summary>
/// Marks a picture shown inside the UI; a full renderer shows the whole picture as a preview.
/// </summary>
public class UIMesh : MonoBehaviour
{
    [SerializeField]
    private bool isFullRenderer;

    public bool IsFullRenderer
    {
        get { return isFullRenderer; }
    }
}
