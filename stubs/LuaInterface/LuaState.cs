// Stand-in for toLua's runtime (LuaInterface): the Lua state, the registration API the *Wrap files call,
// and the table of C# objects handed to Lua as userdata. Every C# function reaches Lua as a C closure
// over one dispatcher (which catches every exception), wrapped in a Lua function that raises error()
// when the C# side returned the error marker, so no Lua error ever unwinds a managed frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        const string Runtime = @"
local ERR, gc, log = ...
local rawget, rawequal, getmetatable, select, type, error = rawget, rawequal, getmetatable, select, type, error
local function check(...)
    if rawequal((...), ERR) then error(select(2, ...), 2) end
    return ...
end
local function wrap(f) return function(...) return check(f(...)) end end
local function index(t, k)
    local T = type(t) == 'userdata' and getmetatable(t) or t
    repeat
        local v = rawget(T, k)
        if v ~= nil then return v end
        v = rawget(T, '.get')[k]
        if v then return v(t) end
        T = rawget(T, '.base')
    until not T
end
local function newindex(t, k, v)
    local T = type(t) == 'userdata' and getmetatable(t) or t
    repeat
        local s = rawget(T, '.set')[k]
        if s then return s(t, v) end
        T = rawget(T, '.base')
    until not T
    error('field or property ' .. tostring(k) .. ' does not exist or is read-only', 2)
end
local S = { __index = index, __newindex = newindex }
local function newclass(name)
    return setmetatable({ ['.get'] = {}, ['.set'] = {}, ['.name'] = name, __index = index, __newindex = newindex, __gc = gc }, S)
end
print = function(...)
    local t = {}
    for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end
    log(table.concat(t, '\t'))
end
return wrap, newclass, function(m) return debug.traceback(tostring(m), 2) end";

        public static readonly IntPtr ErrorMarker;
        static readonly LuaCSFunction dispatcher = Dispatch;
        static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();

        public IntPtr L;
        int wrapRef, newClassRef, tracebackRef, uboxRef;
        int current;
        readonly Stack<int> tables = new Stack<int>();
        readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> metaCache = new Dictionary<Type, int>();
        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        int nextHandle = 1;
        readonly List<string> searchPaths = new List<string>();
        internal readonly ConcurrentQueue<int> dropped = new ConcurrentQueue<int>();

        static LuaState()
        {
            ErrorMarker = Marshal.GetFunctionPointerForDelegate(dispatcher);
        }

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            LuaDLL.luaL_openlibs(L);
            states[L] = this;
        }

        static int Dispatch(IntPtr L)
        {
            int isnum;
            int id = (int)LuaDLL.lua_tointegerx(L, LuaDLL.LUA_REGISTRYINDEX - 1, out isnum);
            try
            {
                return functions[id](L);
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        public static LuaState Get(IntPtr L)
        {
            LuaState state;
            if (!states.TryGetValue(L, out state))
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_MAINTHREAD);
                state = states[LuaDLL.lua_tothread(L, -1)];
                LuaDLL.lua_pop(L, 1);
            }
            return state;
        }

        int Ref()
        {
            return LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        internal void PushRef(int r)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, r);
        }

        static void PushRef(IntPtr l, int r)
        {
            LuaDLL.lua_rawgeti(l, LuaDLL.LUA_REGISTRYINDEX, r);
        }

        // Pushes fn as a Lua function (raw: without the error-raising wrapper, for __gc and the print sink).
        void PushFunction(LuaCSFunction fn, bool raw)
        {
            if (!raw)
            {
                PushRef(wrapRef);
            }
            functions.Add(fn);
            LuaDLL.lua_pushinteger(L, functions.Count - 1);
            LuaDLL.lua_pushcclosure(L, ErrorMarker, 1);
            if (!raw)
            {
                LuaDLL.lua_pcallk(L, 1, 1, 0, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public void Start()
        {
            int top = LuaDLL.lua_gettop(L);
            Load(Encoding.UTF8.GetBytes(Runtime), "=tolua");
            LuaDLL.lua_pushlightuserdata(L, ErrorMarker);
            PushFunction(Collect, true);
            PushFunction(Log, true);
            LuaDLL.lua_pcallk(L, 3, 3, 0, IntPtr.Zero, IntPtr.Zero);
            tracebackRef = Ref();
            newClassRef = Ref();
            wrapRef = Ref();
            LuaDLL.lua_createtable(L, 0, 0);
            LuaDLL.lua_createtable(L, 0, 1);
            LuaDLL.lua_pushstring(L, "__mode");
            LuaDLL.lua_pushstring(L, "v");
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_setmetatable(L, -2);
            uboxRef = Ref();
            LuaDLL.lua_settop(L, top);
            ClassRef(typeof(object));
            int ev = ClassRef(typeof(EventObject));
            SetField(ev, "__add", EventAdd);
            SetField(ev, "__sub", EventSub);
        }

        static int Log(IntPtr L)
        {
            UnityEngine.Debug.Log(LuaDLL.lua_tostring(L, 1));
            return 0;
        }

        static int Collect(IntPtr L)
        {
            LuaState state = Get(L);
            int h = Marshal.ReadInt32(LuaDLL.lua_touserdata(L, 1));
            object o;
            int cur;
            if (state.objects.TryGetValue(h, out o))
            {
                state.objects.Remove(h);
                if (state.handles.TryGetValue(o, out cur) && cur == h)
                {
                    state.handles.Remove(o);
                }
            }
            return 0;
        }

        static int EventOpPush(IntPtr L, EventOp op)
        {
            EventObject ev = (EventObject)ToLua.CheckObject(L, 1, typeof(EventObject));
            EventObject res = new EventObject(ev.name);
            res.op = op;
            res.func = ToLua.ToLuaFunction(L, 2);
            ToLua.Push(L, res);
            return 1;
        }

        static int EventAdd(IntPtr L)
        {
            return EventOpPush(L, EventOp.Add);
        }

        static int EventSub(IntPtr L)
        {
            return EventOpPush(L, EventOp.Sub);
        }

        void SetField(int table, string name, LuaCSFunction fn)
        {
            PushRef(table);
            LuaDLL.lua_pushstring(L, name);
            PushFunction(fn, false);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_pop(L, 1);
        }

        // The class table of t (created on first use, also for a base type no wrap registers); it is
        // the metatable of t's userdata.
        int ClassRef(Type t)
        {
            int r;
            if (!classes.TryGetValue(t, out r))
            {
                PushRef(newClassRef);
                LuaDLL.lua_pushstring(L, t.FullName);
                LuaDLL.lua_pcallk(L, 1, 1, 0, IntPtr.Zero, IntPtr.Zero);
                r = Ref();
                classes[t] = r;
                metaCache.Clear();
                SetField(r, "__tostring", ToLua.op_ToString);
            }
            return r;
        }

        internal int MetaFor(Type t)
        {
            int r;
            if (!metaCache.TryGetValue(t, out r))
            {
                Type b = t;
                while (b != null && !classes.ContainsKey(b))
                {
                    b = b.BaseType;
                }
                r = ClassRef(b ?? typeof(object));
                metaCache[t] = r;
            }
            return r;
        }

        internal object GetObject(IntPtr l, int idx)
        {
            IntPtr p = LuaDLL.lua_touserdata(l, idx);
            object o = null;
            if (p != IntPtr.Zero)
            {
                objects.TryGetValue(Marshal.ReadInt32(p), out o);
            }
            return o;
        }

        internal void PushObject(IntPtr l, object o)
        {
            int h;
            if (handles.TryGetValue(o, out h))
            {
                PushRef(l, uboxRef);
                LuaDLL.lua_rawgeti(l, -1, h);
                LuaDLL.lua_remove(l, -2);
                if (LuaDLL.lua_type(l, -1) == LuaTypes.LUA_TUSERDATA)
                {
                    return;
                }
                LuaDLL.lua_pop(l, 1);
            }
            h = nextHandle++;
            objects[h] = o;
            handles[o] = h;
            Marshal.WriteInt32(LuaDLL.lua_newuserdatauv(l, (UIntPtr)4, 0), h);
            PushRef(l, MetaFor(o.GetType()));
            LuaDLL.lua_setmetatable(l, -2);
            PushRef(l, uboxRef);
            LuaDLL.lua_pushvalue(l, -2);
            LuaDLL.lua_rawseti(l, -2, h);
            LuaDLL.lua_pop(l, 1);
        }

        void Enter(int table, string name)
        {
            // sets table[name] in the current table (globals when none) and makes it current
            if (tables.Count == 0)
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
            }
            else
            {
                PushRef(current);
            }
            LuaDLL.lua_pushstring(L, name);
            if (table == 0)
            {
                LuaDLL.lua_pushvalue(L, -1);
                if (LuaDLL.lua_rawget(L, -3) != (int)LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.lua_pop(L, 1);
                    LuaDLL.lua_createtable(L, 0, 0);
                }
                LuaDLL.lua_pushvalue(L, -1);
                table = Ref();
            }
            else
            {
                PushRef(table);
            }
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_pop(L, 1);
            tables.Push(current);
            current = table;
        }

        void Leave()
        {
            current = tables.Pop();
        }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
                tables.Push(current);
                current = Ref();
            }
            else
            {
                Enter(0, name);
            }
        }

        public void EndModule()
        {
            Leave();
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            int r = ClassRef(t);
            if (baseType != null)
            {
                PushRef(r);
                LuaDLL.lua_pushstring(L, ".base");
                PushRef(ClassRef(baseType));
                LuaDLL.lua_rawset(L, -3);
                LuaDLL.lua_pop(L, 1);
            }
            Enter(r, name ?? t.Name);
        }

        public void EndClass()
        {
            Leave();
        }

        public void BeginStaticLibs(string name)
        {
            Enter(0, name);
        }

        public void EndStaticLibs()
        {
            Leave();
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            SetField(current, name, func);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            PushRef(current);
            LuaDLL.lua_pushstring(L, ".get");
            LuaDLL.lua_rawget(L, -2);
            int accessors = Ref();
            SetField(accessors, name, get);
            LuaDLL.luaL_unref(L, LuaDLL.LUA_REGISTRYINDEX, accessors);
            if (set != null)
            {
                LuaDLL.lua_pushstring(L, ".set");
                LuaDLL.lua_rawget(L, -2);
                accessors = Ref();
                SetField(accessors, name, set);
                LuaDLL.luaL_unref(L, LuaDLL.LUA_REGISTRYINDEX, accessors);
            }
            LuaDLL.lua_pop(L, 1);
        }

        public void AddSearchPath(string fullPath)
        {
            // There is no check that fullPath is rooted, a check toLua's AddSearchPath makes,
            // throwing a LuaException for a relative path.
            searchPaths.Insert(0, fullPath);
            DoString("package.path = [==[" + Path.Combine(fullPath, "?.lua") + ";]==] .. package.path", "AddSearchPath");
        }

        void Load(byte[] chunk, string chunkName)
        {
            if (LuaDLL.luaL_loadbufferx(L, chunk, (UIntPtr)chunk.Length, chunkName, null) != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_pop(L, 1);
                throw new LuaException(msg);
            }
        }

        // Calls the function below its nargs arguments on top of the stack and returns its results.
        internal object[] PCall(int nargs)
        {
            int r;
            while (dropped.TryDequeue(out r))
            {
                Unref(r);
            }
            int func = LuaDLL.lua_gettop(L) - nargs;
            PushRef(tracebackRef);
            LuaDLL.lua_rotate(L, func, 1);
            int status = LuaDLL.lua_pcallk(L, nargs, LuaDLL.LUA_MULTRET, func, IntPtr.Zero, IntPtr.Zero);
            int top = LuaDLL.lua_gettop(L);
            if (status != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_settop(L, func - 1);
                throw new LuaException(msg);
            }
            object[] results = new object[top - func];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = ToLua.ToVarObject(L, func + 1 + i);
            }
            LuaDLL.lua_settop(L, func - 1);
            return results;
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            Load(Encoding.UTF8.GetBytes(chunk), chunkName);
            return PCall(0);
        }

        public object[] DoFile(string fileName)
        {
            string path = fileName;
            foreach (string dir in searchPaths)
            {
                string p = Path.Combine(dir, fileName.EndsWith(".lua") ? fileName : fileName + ".lua");
                if (File.Exists(p))
                {
                    path = p;
                    break;
                }
            }
            if (!File.Exists(path))
            {
                throw new LuaException("cannot open " + fileName);
            }
            Load(File.ReadAllBytes(path), "@" + path);
            return PCall(0);
        }

        // The value at a dotted global path ("Module.func") when it is a function, else null.
        public LuaFunction GetFunction(string fullPath)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
            foreach (string part in fullPath.Split('.'))
            {
                if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE)
                {
                    break;
                }
                LuaDLL.lua_pushstring(L, part);
                LuaDLL.lua_rawget(L, -2);
                LuaDLL.lua_remove(L, -2);
            }
            // A missing path, or one that is not a function, gives null silently, where toLua's
            // GetFunction logs a warning by default.
            LuaFunction f = LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TFUNCTION ? ToLua.ToLuaFunction(L, -1) : null;
            LuaDLL.lua_pop(L, 1);
            return f;
        }

        internal static int RefValue(IntPtr l, int idx)
        {
            LuaDLL.lua_pushvalue(l, idx);
            return LuaDLL.luaL_ref(l, LuaDLL.LUA_REGISTRYINDEX);
        }

        internal void Unref(int r)
        {
            if (L != IntPtr.Zero)
            {
                LuaDLL.luaL_unref(L, LuaDLL.LUA_REGISTRYINDEX, r);
            }
        }

        public void DelayDispose(LuaFunction f)
        {
            // This disposes f at once and with no null check, where toLua's DelayDispose queues
            // the reference and disposes it in a later collect step.
            f.Dispose();
        }

        public void Dispose()
        {
            if (L != IntPtr.Zero)
            {
                LuaDLL.lua_close(L);
                states.Remove(L);
                L = IntPtr.Zero;
            }
        }
    }
}
