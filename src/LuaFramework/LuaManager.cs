/*
 * Creates the Lua state at most once. InitStart starts it, adds Assets/Lua as a search path, binds
 * the C# wraps through LuaBinder, then runs Main.lua and calls its global Main. Close disposes the
 * state and clears the field, which lets a later InitStart build a fresh one; destroying the
 * manager also closes it.
 */
using System.IO;
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Owns the Lua state: binds the wraps, runs Assets/Lua/Main.lua and calls Lua functions.
    /// </summary>
    public class LuaManager : Manager
    {
        LuaState lua;

        public LuaState State
        {
            get { return lua; }
        }

        public void InitStart()
        {
            if (lua != null)
            {
                return;
            }
            lua = new LuaState();
            lua.Start();
            lua.AddSearchPath(Path.Combine(Application.dataPath, "Lua"));
            // Binding comes before Main runs, so the script can use the wrapped types from its
            // first line.
            LuaBinder.Bind(lua);
            DoFile("Main");
            CallFunction("Main");
        }

        public void DoFile(string filename)
        {
            lua.DoFile(filename);
        }

        public object[] CallFunction(string funcName, params object[] args)
        {
            // Returns null when there is no state or no function of that name.
            LuaFunction func = lua == null ? null : lua.GetFunction(funcName);
            if (func == null)
            {
                return null;
            }
            try
            {
                return func.Call(args);
            }
            finally
            {
                // The function reference is released even when the call throws.
                func.Dispose();
            }
        }

        public void Close()
        {
            if (lua != null)
            {
                lua.Dispose();
                lua = null;
            }
        }

        void OnDestroy()
        {
            Close();
        }
    }
}
