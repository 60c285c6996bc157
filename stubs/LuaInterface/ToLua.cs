// Stand-in for toLua's runtime (LuaInterface): ToLua's push/read/check helpers and TypeChecker, as the
// *Wrap files call them. Checks throw LuaException; the wrap's catch hands it back to Lua as an error.
using System;
using System.Collections;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        public static object ToObject(IntPtr L, int stackPos)
        {
            return ToVarObject(L, stackPos);
        }

        // Lua numbers come back as double, tables as LuaTable, functions as LuaFunction.
        public static object ToVarObject(IntPtr L, int stackPos)
        {
            switch (LuaDLL.lua_type(L, stackPos))
            {
                case LuaTypes.LUA_TNUMBER:
                    return LuaDLL.lua_tonumber(L, stackPos);
                case LuaTypes.LUA_TSTRING:
                    return LuaDLL.lua_tostring(L, stackPos);
                case LuaTypes.LUA_TBOOLEAN:
                    return LuaDLL.lua_toboolean(L, stackPos);
                // A table always comes back as LuaTable, even a vector table; real toLua turns a
                // table with a Vector3 or Vector2 metatable into that struct.
                case LuaTypes.LUA_TTABLE:
                    return new LuaTable(LuaState.Get(L), LuaState.RefValue(L, stackPos));
                case LuaTypes.LUA_TFUNCTION:
                    return ToLuaFunction(L, stackPos);
                case LuaTypes.LUA_TUSERDATA:
                    return LuaState.Get(L).GetObject(L, stackPos);
                default:
                    return null;
            }
        }

        public static object[] ToParamsObject(IntPtr L, int stackPos, int count)
        {
            object[] list = new object[Math.Max(count, 0)];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = ToVarObject(L, stackPos + i);
            }
            return list;
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int stackPos)
        {
            if (LuaDLL.lua_type(L, stackPos) != LuaTypes.LUA_TFUNCTION)
            {
                return null;
            }
            return new LuaFunction(LuaState.Get(L), LuaState.RefValue(L, stackPos));
        }

        public static string ToString(IntPtr L, int stackPos)
        {
            return LuaDLL.lua_type(L, stackPos) == LuaTypes.LUA_TNIL ? null : LuaDLL.lua_tostring(L, stackPos);
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t != LuaTypes.LUA_TSTRING && t != LuaTypes.LUA_TNUMBER && t != LuaTypes.LUA_TNIL)
            {
                throw new LuaException(string.Format("bad argument #{0} (string expected, got {1})", stackPos, LuaDLL.luaL_typename(L, stackPos)));
            }
            return ToString(L, stackPos);
        }

        // nil gives null; a number is accepted for an enum type.
        public static object CheckObject(IntPtr L, int stackPos, Type t)
        {
            LuaTypes lt = LuaDLL.lua_type(L, stackPos);
            if (lt == LuaTypes.LUA_TNIL)
            {
                return null;
            }
            if (lt == LuaTypes.LUA_TNUMBER && t.IsEnum)
            {
                return Enum.ToObject(t, (long)LuaDLL.lua_tonumber(L, stackPos));
            }
            object o = lt == LuaTypes.LUA_TUSERDATA ? LuaState.Get(L).GetObject(L, stackPos) : null;
            if (o == null || !t.IsInstanceOfType(o))
            {
                throw new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, t.FullName,
                    o == null ? LuaDLL.luaL_typename(L, stackPos) : o.GetType().FullName));
            }
            return o;
        }

        public static UnityEngine.Object CheckUnityObject(IntPtr L, int stackPos, Type t)
        {
            return (UnityEngine.Object)CheckObject(L, stackPos, t);
        }

        public static T[] CheckNumberArray<T>(IntPtr L, int stackPos) where T : struct
        {
            if (LuaDLL.lua_type(L, stackPos) != LuaTypes.LUA_TTABLE)
            {
                return (T[])CheckObject(L, stackPos, typeof(T[]));
            }
            int n = (int)LuaDLL.lua_rawlen(L, stackPos);
            T[] array = new T[n];
            for (int i = 0; i < n; i++)
            {
                LuaDLL.lua_rawgeti(L, stackPos, i + 1);
                array[i] = (T)Convert.ChangeType(LuaDLL.luaL_checknumber(L, -1), typeof(T));
                LuaDLL.lua_pop(L, 1);
            }
            return array;
        }

        static float Field(IntPtr L, int stackPos, string name)
        {
            int t = LuaDLL.lua_absindex(L, stackPos);
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rawget(L, t);
            float f = (float)LuaDLL.lua_tonumber(L, -1);
            LuaDLL.lua_pop(L, 1);
            return f;
        }

        // Vectors travel as tables {x=, y=, z=}.
        public static Vector2 ToVector2(IntPtr L, int stackPos)
        {
            return new Vector2(Field(L, stackPos, "x"), Field(L, stackPos, "y"));
        }

        public static Vector3 ToVector3(IntPtr L, int stackPos)
        {
            return new Vector3(Field(L, stackPos, "x"), Field(L, stackPos, "y"), Field(L, stackPos, "z"));
        }

        /// <summary>
        /// The table gets no metatable, unlike real toLua, where a pushed vector is a Lua Vector3
        /// or Vector2 object with its methods and operators; Lua code here reaches only the x, y
        /// and z fields, and adding two such vectors raises a Lua error.
        /// </summary>
        static void PushVector(IntPtr L, float x, float y, float? z)
        {
            LuaDLL.lua_createtable(L, 0, 3);
            LuaDLL.lua_pushstring(L, "x");
            LuaDLL.lua_pushnumber(L, x);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_pushstring(L, "y");
            LuaDLL.lua_pushnumber(L, y);
            LuaDLL.lua_rawset(L, -3);
            if (z.HasValue)
            {
                LuaDLL.lua_pushstring(L, "z");
                LuaDLL.lua_pushnumber(L, z.Value);
                LuaDLL.lua_rawset(L, -3);
            }
        }

        public static void Push(IntPtr L, Vector2 v)
        {
            PushVector(L, v.x, v.y, null);
        }

        public static void Push(IntPtr L, Vector3 v)
        {
            PushVector(L, v.x, v.y, v.z);
        }

        public static void PushObject(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaDLL.lua_pushnil(L);
            }
            else
            {
                LuaState.Get(L).PushObject(L, o);
            }
        }

        // A destroyed object goes to Lua as nil.
        public static void Push(IntPtr L, UnityEngine.Object o)
        {
            PushObject(L, o == null ? null : o);
        }

        public static void Push(IntPtr L, Delegate d)
        {
            PushObject(L, d);
        }

        public static void Push(IntPtr L, Enum e)
        {
            PushObject(L, e);
        }

        public static void Push(IntPtr L, IEnumerator e)
        {
            PushObject(L, e);
        }

        public static void Push(IntPtr L, EventObject e)
        {
            PushObject(L, e);
        }

        // Any value: numbers, strings and booleans as Lua values, LuaFunction/LuaTable as what they refer to.
        public static void Push(IntPtr L, object o)
        {
            if (o == null || o is string)
            {
                LuaDLL.lua_pushstring(L, (string)o);
            }
            else if (o is bool)
            {
                LuaDLL.lua_pushboolean(L, (bool)o);
            }
            else if (o is int || o is long || o is short || o is byte || o is uint || o is sbyte || o is ushort)
            {
                LuaDLL.lua_pushinteger(L, Convert.ToInt64(o));
            }
            else if (o is float || o is double || o is decimal || o is ulong)
            {
                LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
            }
            else if (o is LuaFunction)
            {
                ((LuaFunction)o).Push(L);
            }
            else if (o is LuaTable)
            {
                ((LuaTable)o).Push(L);
            }
            else if (o is Vector3)
            {
                Push(L, (Vector3)o);
            }
            else if (o is Vector2)
            {
                Push(L, (Vector2)o);
            }
            else if (o is UnityEngine.Object)
            {
                Push(L, (UnityEngine.Object)o);
            }
            else
            {
                PushObject(L, o);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            // nil, or a value with no C# counterpart, gives the string "null" here, where toLua
            // pushes nil.
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }
    }

    public static class TypeChecker
    {
        static bool CheckType(IntPtr L, int pos, Type t)
        {
            LuaTypes lt = LuaDLL.lua_type(L, pos);
            if (t == typeof(string))
            {
                return lt == LuaTypes.LUA_TSTRING || lt == LuaTypes.LUA_TNIL;
            }
            if (t == typeof(bool))
            {
                return lt == LuaTypes.LUA_TBOOLEAN;
            }
            if (t.IsPrimitive)
            {
                return lt == LuaTypes.LUA_TNUMBER;
            }
            if (lt == LuaTypes.LUA_TNIL)
            {
                return !t.IsValueType;
            }
            if (lt == LuaTypes.LUA_TFUNCTION)
            {
                return typeof(Delegate).IsAssignableFrom(t);
            }
            // A Lua table matches no type here, not even LuaTable, Vector3 or Vector2, which
            // toLua's checker accepts, so an overload taking one of those is never picked.
            return lt == LuaTypes.LUA_TUSERDATA && t.IsInstanceOfType(ToLua.ToObject(L, pos));
        }

        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, begin + i, types[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
