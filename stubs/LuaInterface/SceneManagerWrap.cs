// Stand-in for toLua's generated Unity bindings: SceneManager.LoadScene(name) for Lua.
using System;
using LuaInterface;

public class UnityEngine_SceneManagement_SceneManagerWrap
{
    public static void Register(LuaState L)
    {
        L.BeginStaticLibs("SceneManager");
        L.RegFunction("LoadScene", LoadScene);
        L.EndStaticLibs();
    }

    static int LoadScene(IntPtr L)
    {
        // Name only; toLua's generated wrap also accepts a build index.
        ToLua.CheckArgsCount(L, 1);
        UnityEngine.SceneManagement.SceneManager.LoadScene(ToLua.CheckString(L, 1));
        return 0;
    }
}
