/*
 * Helpers for scene state and scene changes. The level checks compare the active scene's name with
 * fixed names or with names taken from PlayerData. Level switches are handed to script code
 * through Util.CallMethod. The art-level helpers run the script file that defines
 * RandomArtLevelStream before each call, so that the table exists when it is invoked.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using LuaInterface;
using LuaFramework;
using SimpleJson;

public static class GameUtil_Level {
    public static void GotoMainLevel(bool bForce = false, bool bAsync = false) {
        Debug.Log("GotoMainLevel, bForce:" + bForce);
        // The target level name and both flags are passed on to the Game handler, which performs
        // the actual unload and load.
        Util.CallMethod("Game", "OnBattleLevelToBeUnloaded", new object[] { "MainLevel", bForce, bAsync});
    }

    public static void GotoMainLevelAsync() {
        // Same as GotoMainLevel(false, true), but without the log line.
        Util.CallMethod("Game", "OnBattleLevelToBeUnloaded", new object[] { "MainLevel", false, true });
    }

    public static string GetCurrentLevelName() {
        return SceneManager.GetActiveScene().name;
    }
      
    public static bool IsInMainLevel() {
        string level = GameUtil_Level.GetCurrentLevelName();
        return level == "MainLevel";
    }

    public static bool IsInBattleLevel() {
        string level = GameUtil_Level.GetCurrentLevelName();
        // The battle scene name comes from PlayerData, so this check follows whatever level the
        // player is currently assigned.
        return level == PlayerData.GetBattleLevelName();
    }

    public static bool IsNotInGameplayLevel() {
        string level = GameUtil_Level.GetCurrentLevelName();
        // LaunchLevel is not counted here, although IsInLoginLevel treats it as a login scene.
        return (level == "MainLevel" || level == "LoginLevel");
    }

    public static bool IsInLoginLevel() {
        string level = GameUtil_Level.GetCurrentLevelName();
        return (level == "LaunchLevel" || level == "LoginLevel");
    }

    public static bool IsInCatLevel() {
        string level = GameUtil_Level.GetCurrentLevelName();
        return level == PlayerData.GetCatLevelName();
    }

    public static void RandomLoadArtLevel() {
        // The script file is run again on every call, before RandomArtLevelStream is used.
        LuaManager manager = AppFacade.Instance.AddManager<LuaManager>("LuaManager");
        manager.DoFile("Logic/FootballRandomArtLevel");
        Util.CallMethod("RandomArtLevelStream", "LoadScene", new object[] {});
    }

    public static void LoadArtLevelByIndex(int index) {
        LuaManager manager = AppFacade.Instance.AddManager<LuaManager>("LuaManager");
        manager.DoFile("Logic/FootballRandomArtLevel");
        Util.CallMethod("RandomArtLevelStream", "LoadSceneByIndex", new object[] {index});
    }

    public static int GetRandomArtLevelIndex() {
        LuaManager manager = AppFacade.Instance.AddManager<LuaManager>("LuaManager");
        manager.DoFile("Logic/FootballRandomArtLevel");
        object[] result = Util.CallMethod("RandomArtLevelStream", "GetLoadSceneIndex", new object[] {});
        // Only the first script return value is used; Convert.ToInt32 rounds a fractional number,
        // e.g. 2.0 gives 2.
        return System.Convert.ToInt32(result[0]);
    }

    /// <summary>
    /// The client app is shut down first, then the loading UI is told about the logout, then the
    /// switch to LoginLevel is requested, and finally the in-game flag is cleared.
    /// </summary>
    public static void LogoutToLoginLevel() {
        RenteVik.ClientApp.Instance.OnApplicationQuit(false);
        UI_NetworkLoading.gNetworkLoadingUI.OnLogout();
        Util.CallMethod("Game", "OnBattleLevelToBeUnloaded", new object[] { "LoginLevel" });
        RenteVik.ClientApp.Instance.SetInGame(false);        
    }
}
