using System.Collections;
using RenteVik;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The launch scene's controller. It logs in (auth, then game login, then the player's data), starts
/// the patch sync that starts Lua once the login has a result, and then goes to the main level. A
/// failed login lets the game start on the local save.
/// </summary>
public class GameLogin : MonoBehaviour
{
    static GameLogin gameLogin;
    public bool bStartupLua = false;
    int loginPhase = 0;

    public static GameLogin GetGameLogin()
    {
        return gameLogin;
    }

    void Awake()
    {
        gameLogin = this;
    }

    void OnDestroy()
    {
        if (gameLogin == this)
        {
            gameLogin = null;
        }
    }

    void Start()
    {
        ClientApp.Instance.BeginDebugLogin();
        GamePatcher.Instance.StartSyncPatchInfo(OnFinishSyncPatch);
        StartCoroutine(Login());
    }

    public void SetLoginPhase(int phase)
    {
        loginPhase = phase;
        ClientApp.Instance.DebugLogin("login phase " + phase);
    }

    IEnumerator Login()
    {
        SetLoginPhase(1);
        ClientApp app = ClientApp.Instance;
        UnityWebRequest www = app.GetAuthRequest();
        www.timeout = RenteVik.UserData.DefaultTimeout;
        yield return www.SendWebRequest();
        bool authed = false;
        if (www.isNetworkError || www.isHttpError)
        {
            app.OnLoginFailed();
        }
        else
        {
            app.OnAuthLogin(www.downloadHandler.text, delegate (bool ok) { authed = ok; });
        }
        if (!authed)
        {
            yield break;
        }
        www = app.GetLoginRequest();
        www.timeout = RenteVik.UserData.DefaultTimeout;
        yield return www.SendWebRequest();
        if (www.isNetworkError || www.isHttpError)
        {
            app.OnLoginFailed();
            yield break;
        }
        // Failures reach OnLoginResult through ClientApp.Tick; success comes once the player's data is in.
        app.OnGameLogin(www.downloadHandler.text, delegate (bool ok)
        {
            if (ok)
            {
                app.OnLoginResult(true);
                OnLoginResult(true);
            }
        });
    }

    public void OnLoginResult(bool bSuccess)
    {
        Debug.Log("GameLogin.OnLoginResult: " + bSuccess);
        bStartupLua = true;
    }

    void OnFinishSyncPatch()
    {
        PlayerData.GetInstance().InitNewPlayer();
        GameUtil_Level.GotoMainLevel();
    }
}
