using UnityEngine;

/// <summary>
/// The asset that carries the build's settings.
/// </summary>
public class AssetBundleManager : ScriptableObject
{
    public BuildVersionConfig buildVersionConfig;
}
