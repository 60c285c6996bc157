/*
 * Registers the wraps inside nested Lua modules. Every BeginModule needs its EndModule in order,
 * and the outer null module stands for the global table. A wrap's module path follows its type's
 * namespace: Common_UI_Components_ScrollContentExpandWrap goes under Common.UI.Components, while
 * AGF's singleton goes under AGF.
 */
using LuaInterface;

/// <summary>
/// Registers every wrap under the module its type's namespace names, plus the engine calls Lua uses.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        L.BeginModule("AGF");
        AGF_Singleton_FW_RedPointSystemWrap.Register(L);
        L.EndModule();
        // Wraps of types with no namespace sit directly in the global module.
        PriviFenSDKUtilsWrap.Register(L);
        RecordVedioCtrWrap.Register(L);
        CountDownOfRankWrap.Register(L);
        FW_RedPointDataWrap.Register(L);
        FW_RedPointSystemWrap.Register(L);
        FW_SettingContentWrap.Register(L);
        RedHeartFlyAnimCtrlWrap.Register(L);
        L.BeginModule("Common");
        L.BeginModule("UI");
        L.BeginModule("Components");
        Common_UI_Components_ScrollContentExpandWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.BeginModule("Util");
        Common_Util_TimerHelperWrap.Register(L);
        Common_Util_TransformUtilWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.BeginModule("LuaFramework");
        LuaFramework_GameManagerWrap.Register(L);
        L.EndModule();
        L.BeginModule("UnityEngine");
        L.BeginModule("SceneManagement");
        UnityEngine_SceneManagement_SceneManagerWrap.Register(L);
        L.EndModule();
        L.BeginModule("Purchasing");
        UnityEngine_Purchasing_IAPButtonStoreManagerWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.EndModule();
    }
}
