using UnityEngine;

/// <summary>
/// The launch scene's network loading screen. It hosts the patch sync coroutines; a logout stops them.
/// </summary>
public class UI_NetworkLoading : MonoBehaviour
{
    public static UI_NetworkLoading gNetworkLoadingUI;

    void Awake()
    {
        gNetworkLoadingUI = this;
        DontDestroyOnLoad(gameObject);
    }

    public void OnLogout()
    {
        Debug.Log("UI_NetworkLoading.OnLogout");
        StopAllCoroutines();
    }
}
