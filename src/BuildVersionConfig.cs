using System;
using UnityEngine;

/// <summary>
/// The build's server settings, held by the "AssetBundleManager_FW" resource
/// (Assets/Resources/AssetBundleManager_FW.json). The Final* values are the ones the client uses.
/// </summary>
[Serializable]
public class BuildVersionConfig
{
    public string authHost;
    public int authPort;
    public string loginHost;
    public int loginPort;
    public string cdnServer;
    public bool bShippingEnvironment;

    static BuildVersionConfig Current
    {
        get { return Resources.Load<AssetBundleManager>("AssetBundleManager_FW").buildVersionConfig; }
    }

    public static string FinalAuthHost { get { return Current.authHost; } }
    public static int FinalAuthPort { get { return Current.authPort; } }
    public static string FinalLoginHost { get { return Current.loginHost; } }
    public static int FinalLoginPort { get { return Current.loginPort; } }
    public static string FinalCDNServer { get { return Current.cdnServer; } }
}
