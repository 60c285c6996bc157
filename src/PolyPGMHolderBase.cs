using UnityEngine;

/// <summary>
/// Holds a picture's PolyMeshGenerator, built in Awake from the picture's data, and tells the subclass
/// once it is ready.
/// </summary>
public abstract class PolyPGMHolderBase : MonoBehaviour
{
    public PolyMeshGenerator polyMeshGenerator;
    public TextAsset polyMeshData;

    protected virtual void Awake()
    {
        if (polyMeshData != null)
        {
            polyMeshGenerator = PolyMeshGenerator.FromJson(polyMeshData.text);
        }
        if (polyMeshGenerator != null)
        {
            OnPMGRefreshed();
        }
    }

    protected abstract void OnPMGRefreshed();
}
