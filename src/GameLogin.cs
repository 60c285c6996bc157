using RenteVik;
using UnityEngine;

/// <summary>
/// The launch scene's controller. It starts the login and the patch sync, which starts Lua once the
/// login has a result, and then runs the daily login and goes to the main level. A failed login lets
/// the game start on the local save.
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
        ClientApp app = ClientApp.Instance;
        app.BeginDebugLogin();
        SetLoginPhase(1);
        GamePatcher.Instance.StartSyncPatchInfo(OnFinishSyncPatch);
        // With the network up, marking the server usable starts ClientApp's login chain (auth, game
        // login, player data); its result comes back through OnLoginResult.
        bool online = LuaFramework.Util.NetAvailable;
        app.SetNetworkStatus(online);
        if (online)
        {
            app.SetGameServerStatus(true);
        }
        else
        {
            OnLoginResult(false);
        }
    }

    public void SetLoginPhase(int phase)
    {
        loginPhase = phase;
        ClientApp.Instance.DebugLogin("login phase " + phase);
    }

    public void OnLoginResult(bool bSuccess)
    {
        Debug.Log("GameLogin.OnLoginResult: " + bSuccess);
        bStartupLua = true;
    }

    void OnFinishSyncPatch()
    {
        PlayerData.GetInstance().InitNewPlayer();
        ClientApp.Instance.ClientLogin(delegate
        {
            GameUtil_Level.GotoMainLevel();
        });
    }
}
