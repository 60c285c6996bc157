// Stand-in for toLua's runtime (LuaInterface): the native layer, here P/Invoke over Debian's Lua 5.4
// (liblua5.4.so.0). No function here raises a Lua error through a managed frame: the check helpers
// throw a C# LuaException, and toluaL_exception/luaL_throw hand back an error marker that the Lua-side
// wrapper of every C# function turns into error() (see LuaState).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr L);

    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg)
        {
        }
    }

    public static class LuaDLL
    {
        const string LIB = "liblua5.4.so.0";
        public const int LUA_REGISTRYINDEX = -1001000;
        public const int LUA_MULTRET = -1;
        public const int LUA_RIDX_MAINTHREAD = 1;
        public const int LUA_RIDX_GLOBALS = 2;

        [DllImport(LIB)] public static extern IntPtr luaL_newstate();
        [DllImport(LIB)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LIB)] public static extern void lua_close(IntPtr L);
        [DllImport(LIB)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LIB)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_absindex(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_rotate(IntPtr L, int idx, int n);
        [DllImport(LIB)] public static extern LuaTypes lua_type(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_isuserdata(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_rawequal(IntPtr L, int a, int b);
        [DllImport(LIB)] public static extern double lua_tonumberx(IntPtr L, int idx, out int isnum);
        [DllImport(LIB)] public static extern long lua_tointegerx(IntPtr L, int idx, out int isnum);
        [DllImport(LIB, EntryPoint = "lua_toboolean")] static extern int lua_toboolean_(IntPtr L, int idx);
        [DllImport(LIB)] static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LIB)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LIB)] public static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(LIB)] public static extern ulong lua_rawlen(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LIB)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LIB)] public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(LIB)] static extern IntPtr lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LIB, EntryPoint = "lua_pushboolean")] static extern void lua_pushboolean_(IntPtr L, int b);
        [DllImport(LIB)] public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(LIB)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LIB)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LIB)] public static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuv);
        [DllImport(LIB)] public static extern int lua_rawget(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_rawgeti(IntPtr L, int idx, long n);
        [DllImport(LIB)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_rawseti(IntPtr L, int idx, long n);
        [DllImport(LIB)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int msgh, IntPtr ctx, IntPtr k);
        [DllImport(LIB)] public static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, string mode);
        [DllImport(LIB)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LIB)] public static extern void luaL_unref(IntPtr L, int t, int r);

        public static bool lua_toboolean(IntPtr L, int idx)
        {
            return lua_toboolean_(L, idx) != 0;
        }

        public static void lua_pushboolean(IntPtr L, bool b)
        {
            lua_pushboolean_(L, b ? 1 : 0);
        }

        public static double lua_tonumber(IntPtr L, int idx)
        {
            int isnum;
            return lua_tonumberx(L, idx, out isnum);
        }

        public static string lua_tostring(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            return p == IntPtr.Zero ? null : Marshal.PtrToStringUTF8(p, (int)len);
        }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null)
            {
                lua_pushnil(L);
                return;
            }
            byte[] b = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, b, (UIntPtr)b.Length);
        }

        public static void lua_pop(IntPtr L, int n)
        {
            lua_settop(L, -n - 1);
        }

        public static void lua_remove(IntPtr L, int idx)
        {
            lua_rotate(L, idx, -1);
            lua_pop(L, 1);
        }

        public static string luaL_typename(IntPtr L, int idx)
        {
            LuaTypes t = lua_type(L, idx);
            // Light userdata is named "lightuserdata" here, while Lua's own luaL_typename calls it
            // "userdata".
            return t == LuaTypes.LUA_TNONE ? "no value" : t.ToString().Substring(5).ToLowerInvariant();
        }

        static LuaException ArgError(IntPtr L, int idx, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, luaL_typename(L, idx)));
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            int isnum;
            double d = lua_tonumberx(L, idx, out isnum);
            if (isnum == 0)
            {
                throw ArgError(L, idx, "number");
            }
            return d;
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TBOOLEAN)
            {
                throw ArgError(L, idx, "boolean");
            }
            return lua_toboolean(L, idx);
        }

        public static long tolua_checkint64(IntPtr L, int idx)
        {
            int isnum;
            long n = lua_tointegerx(L, idx, out isnum);
            return isnum != 0 ? n : (long)luaL_checknumber(L, idx);
        }

        public static void tolua_pushint64(IntPtr L, long n)
        {
            lua_pushinteger(L, n);
        }

        // Hands the error back to the Lua-side wrapper of the running C# function, which raises it.
        public static int luaL_throw(IntPtr L, string msg)
        {
            // In toLua, luaL_throw raises the Lua error through lua_error and does not return.
            // Here it returns 2, so the error is raised only if the C# function returns that count
            // to its Lua wrapper.
            lua_pushlightuserdata(L, LuaState.ErrorMarker);
            lua_pushstring(L, msg);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            if (e is System.Reflection.TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            return luaL_throw(L, msg ?? e.Message);
        }
    }
}
