// Stand-in for toLua's runtime (LuaInterface): references to Lua functions and tables held by C#,
// delegates that call Lua functions, events seen from Lua, and the attributes the wraps carry.
using System;
using System.Reflection;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        protected LuaState state;
        protected int reference;

        protected LuaBaseRef(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        // A reference C# dropped undisposed is released by the Lua thread at its next call.
        ~LuaBaseRef()
        {
            if (reference > 0)
            {
                state.dropped.Enqueue(reference);
            }
        }

        internal void Push(IntPtr L)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference);
        }

        public void Dispose()
        {
            if (reference > 0)
            {
                state.Unref(reference);
                reference = 0;
                GC.SuppressFinalize(this);
            }
        }

        // Two references are equal when they refer to the same Lua value.
        public static bool operator ==(LuaBaseRef a, LuaBaseRef b)
        {
            if ((object)a == null || (object)b == null)
            {
                return (object)a == (object)b;
            }
            if (a.reference == b.reference || a.reference == 0 || b.reference == 0)
            {
                return a.reference == b.reference;
            }
            IntPtr L = a.state.L;
            a.Push(L);
            b.Push(L);
            bool eq = LuaDLL.lua_rawequal(L, -1, -2) != 0;
            LuaDLL.lua_pop(L, 2);
            return eq;
        }

        public static bool operator !=(LuaBaseRef a, LuaBaseRef b)
        {
            return !(a == b);
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        public LuaFunction(LuaState state, int reference) : base(state, reference)
        {
        }

        // Calls the function in protected mode; a Lua error comes back as a LuaException.
        public object[] Call(params object[] args)
        {
            IntPtr L = state.L;
            Push(L);
            int n = args == null ? 0 : args.Length;
            for (int i = 0; i < n; i++)
            {
                ToLua.Push(L, args[i]);
            }
            return state.PCall(n);
        }
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(LuaState state, int reference) : base(state, reference)
        {
        }

        public object this[string key]
        {
            get
            {
                IntPtr L = state.L;
                Push(L);
                LuaDLL.lua_pushstring(L, key);
                LuaDLL.lua_rawget(L, -2);
                object o = ToLua.ToVarObject(L, -1);
                LuaDLL.lua_pop(L, 2);
                return o;
            }
        }

        // The sequence part, t[1] .. t[#t].
        public object[] ToArray()
        {
            IntPtr L = state.L;
            Push(L);
            object[] list = new object[(int)LuaDLL.lua_rawlen(L, -1)];
            for (int i = 0; i < list.Length; i++)
            {
                LuaDLL.lua_rawgeti(L, -1, i + 1);
                list[i] = ToLua.ToVarObject(L, -1);
                LuaDLL.lua_pop(L, 1);
            }
            LuaDLL.lua_pop(L, 1);
            return list;
        }
    }

    // The target of every delegate DelegateFactory makes: it calls func with the delegate's arguments.
    public class LuaDelegate
    {
        public LuaFunction func;

        public LuaDelegate(LuaFunction func)
        {
            this.func = func;
        }

        public void Call()
        {
            func.Call();
        }

        public void Call<T1>(T1 a)
        {
            func.Call(a);
        }

        public void Call<T1, T2>(T1 a, T2 b)
        {
            func.Call(a, b);
        }

        public void Call<T1, T2, T3>(T1 a, T2 b, T3 c)
        {
            func.Call(a, b, c);
        }
    }

    public static class DelegateFactory
    {
        public static Delegate CreateDelegate(Type t, LuaFunction func)
        {
            ParameterInfo[] ps = t.GetMethod("Invoke").GetParameters();
            Type[] types = new Type[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                types[i] = ps[i].ParameterType;
            }
            foreach (MethodInfo m in typeof(LuaDelegate).GetMethods())
            {
                if (m.Name == "Call" && m.GetParameters().Length == types.Length)
                {
                    MethodInfo call = types.Length == 0 ? m : m.MakeGenericMethod(types);
                    return Delegate.CreateDelegate(t, new LuaDelegate(func), call);
                }
            }
            throw new LuaException("no delegate factory for " + t.FullName);
        }
    }

    public static class LuaMisc
    {
        // The current handlers of the field-like event eventName declared on t.
        public static Delegate GetEventHandler(object obj, Type t, string eventName)
        {
            FieldInfo f = t.GetField(eventName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return (Delegate)f.GetValue(obj);
        }
    }

    public enum EventOp
    {
        None, Add, Sub
    }

    // What Lua's `obj.ev + f` / `obj.ev - f` hands to an event's setter.
    public class EventObject
    {
        public string name;
        public EventOp op = EventOp.None;
        public LuaFunction func;

        public EventObject(string name)
        {
            this.name = name;
        }
    }

    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t)
        {
        }
    }
}
