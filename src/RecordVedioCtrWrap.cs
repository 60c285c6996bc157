/*
 * Exposes the RecordVedioCtr component to Lua scripts through the ToLua binding layer. Register
 * declares the class with MonoBehaviour as its base and binds methods, the equality and tostring
 * metamethods, and a getter/setter pair for each field and event. Each callback reads its
 * arguments from the Lua stack at L, calls the component, pushes any result and returns how many
 * values it pushed. When an exception occurs, the callback returns the result of
 * LuaDLL.toluaL_exception instead. Lua functions given as callbacks are wrapped into C# delegates
 * by DelegateFactory, and the two events can only be changed through += and -= using an
 * EventObject.
 */
using System;
using LuaInterface;

public class RecordVedioCtrWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call attaches to the class opened by BeginClass, so they must
	/// all run after BeginClass and before EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(RecordVedioCtr), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("StartRecording", new LuaCSFunction(RecordVedioCtrWrap.StartRecording));
		L.RegFunction("PreRecord", new LuaCSFunction(RecordVedioCtrWrap.PreRecord));
		L.RegFunction("StopRecording", new LuaCSFunction(RecordVedioCtrWrap.StopRecording));
		L.RegFunction("CopyFile", new LuaCSFunction(RecordVedioCtrWrap.CopyFile));
		L.RegFunction("DeleteFile", new LuaCSFunction(RecordVedioCtrWrap.DeleteFile));
		L.RegFunction("OnDestroy", new LuaCSFunction(RecordVedioCtrWrap.OnDestroy));
		// Equality and string conversion are registered as metamethods, so Lua's == and tostring
		// on this userdata go through C#.
		L.RegFunction("__eq", new LuaCSFunction(RecordVedioCtrWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter below; Lua reads and assignments on these names
		// are routed to them.
		L.RegVar("recordMicrophoneAudio", new LuaCSFunction(RecordVedioCtrWrap.get_recordMicrophoneAudio), new LuaCSFunction(RecordVedioCtrWrap.set_recordMicrophoneAudio));
		L.RegVar("audioSource", new LuaCSFunction(RecordVedioCtrWrap.get_audioSource), new LuaCSFunction(RecordVedioCtrWrap.set_audioSource));
		L.RegVar("_camere", new LuaCSFunction(RecordVedioCtrWrap.get__camere), new LuaCSFunction(RecordVedioCtrWrap.set__camere));
		L.RegVar("_rawImg", new LuaCSFunction(RecordVedioCtrWrap.get__rawImg), new LuaCSFunction(RecordVedioCtrWrap.set__rawImg));
		L.RegVar("OnSaveVedioFaild", new LuaCSFunction(RecordVedioCtrWrap.get_OnSaveVedioFaild), new LuaCSFunction(RecordVedioCtrWrap.set_OnSaveVedioFaild));
		L.RegVar("OnRecordComplete", new LuaCSFunction(RecordVedioCtrWrap.get_OnRecordComplete), new LuaCSFunction(RecordVedioCtrWrap.set_OnRecordComplete));
		// For these two events, reads return an EventObject rather than the delegate, and the
		// setters only accept the += / -= form.
		L.RegVar("OnStartRecord", new LuaCSFunction(RecordVedioCtrWrap.get_OnStartRecord), new LuaCSFunction(RecordVedioCtrWrap.set_OnStartRecord));
		L.RegVar("OnStopRecord", new LuaCSFunction(RecordVedioCtrWrap.get_OnStopRecord), new LuaCSFunction(RecordVedioCtrWrap.set_OnStopRecord));
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as a target for reverse calls from the native Lua runtime, which AOT
	/// platforms need for callbacks passed as function pointers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartRecording(IntPtr L)
	{
		int result;
		try
		{
			// The single argument is the component itself, so Lua has to call this with a colon,
			// as in obj:StartRecording().
			ToLua.CheckArgsCount(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)ToLua.CheckObject(L, 1, typeof(RecordVedioCtr));
			recordVedioCtr.StartRecording();
			// Zero means no values are returned to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			// The value returned by toluaL_exception becomes this callback's result, so a C#
			// failure does not escape across the native boundary.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PreRecord(IntPtr L)
	{
		int result;
		try
		{
			// Same single-argument pattern as StartRecording, with the instance as argument 1.
			ToLua.CheckArgsCount(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)ToLua.CheckObject(L, 1, typeof(RecordVedioCtr));
			recordVedioCtr.PreRecord();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopRecording(IntPtr L)
	{
		int result;
		try
		{
			// Argument 1 must be a RecordVedioCtr instance; CheckObject rejects other types before
			// StopRecording runs.
			ToLua.CheckArgsCount(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)ToLua.CheckObject(L, 1, typeof(RecordVedioCtr));
			recordVedioCtr.StopRecording();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CopyFile(IntPtr L)
	{
		int result;
		try
		{
			// CopyFile is static on RecordVedioCtr, so there is no self argument: Lua calls it
			// with a dot and passes exactly source path, destination path and callback.
			ToLua.CheckArgsCount(L, 3);
			string sourcePath = ToLua.CheckString(L, 1);
			string destPath = ToLua.CheckString(L, 2);
			Action<string> onComplete;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			// The callback may be a Lua function, wrapped into an Action<string> by
			// DelegateFactory, or an existing Action<string> userdata; any other type fails the
			// CheckObject check and is reported as a Lua error.
			if (luaTypes == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				onComplete = (DelegateFactory.CreateDelegate(typeof(Action<string>), func) as Action<string>);
			}
			else
			{
				onComplete = (Action<string>)ToLua.CheckObject(L, 3, typeof(Action<string>));
			}
			RecordVedioCtr.CopyFile(sourcePath, destPath, onComplete);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DeleteFile(IntPtr L)
	{
		int result;
		try
		{
			// Two arguments: the instance in slot 1 and the file path string in slot 2.
			ToLua.CheckArgsCount(L, 2);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)ToLua.CheckObject(L, 1, typeof(RecordVedioCtr));
			string filepath = ToLua.CheckString(L, 2);
			recordVedioCtr.DeleteFile(filepath);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDestroy(IntPtr L)
	{
		int result;
		try
		{
			// OnDestroy is exposed as an ordinary method, so Lua can call it directly as well as
			// Unity calling it.
			ToLua.CheckArgsCount(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)ToLua.CheckObject(L, 1, typeof(RecordVedioCtr));
			recordVedioCtr.OnDestroy();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check; the casts to UnityEngine.Object make == use Unity's
			// overloaded operator, under which a destroyed component compares equal to null, so
			// comparing a destroyed component with nil yields true.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool value = x == y;
			LuaDLL.lua_pushboolean(L, value);
			// One boolean was pushed, so one return value.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_recordMicrophoneAudio(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil self (reported as "attempt
		// to index … on a nil value") from any other failure, which keeps the exception's own
		// message.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// The getters use ToObject and a direct cast rather than CheckObject, so a self of the
			// wrong type fails here with an InvalidCastException.
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			bool recordMicrophoneAudio = recordVedioCtr.recordMicrophoneAudio;
			// The field value is pushed as a Lua boolean and the single return value is counted.
			LuaDLL.lua_pushboolean(L, recordMicrophoneAudio);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index recordMicrophoneAudio on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_audioSource(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			UnityEngine.AudioSource o = recordVedioCtr.audioSource;
			// The AudioSource is pushed through ToLua.Push as a Unity object.
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index audioSource on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__camere(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			// The Camera in _camere is pushed back to Lua the same way as audioSource.
			UnityEngine.Camera o = recordVedioCtr._camere;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index _camere on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__rawImg(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			// The RawImage in _rawImg is pushed back to Lua the same way.
			UnityEngine.UI.RawImage o = recordVedioCtr._rawImg;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index _rawImg on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnSaveVedioFaild(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			// The delegate currently stored in the field is pushed as-is and may be null if
			// nothing was assigned.
			Action o = recordVedioCtr.OnSaveVedioFaild;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnSaveVedioFaild on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnRecordComplete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			Action o = recordVedioCtr.OnRecordComplete;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnRecordComplete on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnStartRecord(IntPtr L)
	{
		// The event getters never read the instance; they push a new EventObject named after the
		// event. The setter expects an EventObject that carries an op and a func.
		ToLua.Push(L, new EventObject("RecordVedioCtr.OnStartRecord"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnStopRecord(IntPtr L)
	{
		ToLua.Push(L, new EventObject("RecordVedioCtr.OnStopRecord"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_recordMicrophoneAudio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			// luaL_checkboolean raises a Lua error when argument 2 is not a boolean.
			bool recordMicrophoneAudio = LuaDLL.luaL_checkboolean(L, 2);
			recordVedioCtr.recordMicrophoneAudio = recordMicrophoneAudio;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index recordMicrophoneAudio on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_audioSource(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			// CheckUnityObject validates that argument 2 is an AudioSource before the field is
			// overwritten.
			UnityEngine.AudioSource audioSource = (UnityEngine.AudioSource)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.AudioSource));
			recordVedioCtr.audioSource = audioSource;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index audioSource on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__camere(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			// Argument 2 must pass the Camera type check before _camere is replaced.
			UnityEngine.Camera camere = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Camera));
			recordVedioCtr._camere = camere;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index _camere on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__rawImg(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			// Argument 2 must pass the RawImage type check before _rawImg is replaced.
			UnityEngine.UI.RawImage rawImg = (UnityEngine.UI.RawImage)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.RawImage));
			recordVedioCtr._rawImg = rawImg;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index _rawImg on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnSaveVedioFaild(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			Action onSaveVedioFaild;
			// Accepts a Lua function, wrapped into an Action, or an existing Action userdata; the
			// assignment replaces the whole delegate, so any handlers stored before are dropped.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onSaveVedioFaild = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			else
			{
				onSaveVedioFaild = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			recordVedioCtr.OnSaveVedioFaild = onSaveVedioFaild;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnSaveVedioFaild on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnRecordComplete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)obj;
			Action onRecordComplete;
			// Same conversion as OnSaveVedioFaild; assigning replaces OnRecordComplete rather than
			// adding to it.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onRecordComplete = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			else
			{
				onRecordComplete = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			recordVedioCtr.OnRecordComplete = onRecordComplete;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnRecordComplete on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnStartRecord(IntPtr L)
	{
		int result;
		try
		{
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)ToLua.CheckObject(L, 1, typeof(RecordVedioCtr));
			EventObject eventObject;
			// A plain Lua value such as a function is not userdata, so obj.OnStartRecord = f takes
			// the else branch and raises the error below.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				// luaL_throw's return value is passed straight back as the callback result.
				result = LuaDLL.luaL_throw(L, "The event 'RecordVedioCtr.OnStartRecord' can only appear on the left hand side of += or -= when used outside of the type 'RecordVedioCtr'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				// Each += wraps the Lua function in a new delegate, so adding the same function
				// twice subscribes it twice.
				Action action = (Action)DelegateFactory.CreateDelegate(typeof(Action), eventObject.func);
				recordVedioCtr.OnStartRecord += action;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// For -=, the current combined handler is fetched by name, and its invocation list
				// is scanned for the first delegate whose LuaDelegate target holds the same
				// function as the EventObject.
				Action action = (Action)LuaMisc.GetEventHandler(recordVedioCtr, typeof(RecordVedioCtr), "OnStartRecord");
				Delegate[] invocationList = action.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				int i = 0;
				while (i < invocationList.Length)
				{
					action = (Action)invocationList[i];
					LuaDelegate luaDelegate = action.Target as LuaDelegate;
					// Delegates that do not wrap a Lua function are skipped; only the first match
					// is removed, so a function added twice needs two -= calls.
					if (!(luaDelegate == null) && luaDelegate.func == eventObject.func)
					{
						recordVedioCtr.OnStartRecord -= action;
						// The removed delegate's function reference is queued for disposal through
						// the LuaState rather than released at once.
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
					else
					{
						i++;
					}
				}
				// The EventObject's own function reference is disposed whether or not a match was
				// found, since it was only needed for the comparison; the Add branch keeps it
				// because the new delegate holds it.
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnStopRecord(IntPtr L)
	{
		int result;
		try
		{
			// OnStopRecord follows the same event protocol as OnStartRecord: the instance in slot
			// 1 and an EventObject in slot 2.
			RecordVedioCtr recordVedioCtr = (RecordVedioCtr)ToLua.CheckObject(L, 1, typeof(RecordVedioCtr));
			EventObject eventObject;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'RecordVedioCtr.OnStopRecord' can only appear on the left hand side of += or -= when used outside of the type 'RecordVedioCtr'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				// Each += adds a separate delegate wrapping the Lua function.
				Action action = (Action)DelegateFactory.CreateDelegate(typeof(Action), eventObject.func);
				recordVedioCtr.OnStopRecord += action;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// -= removes at most one matching Lua-backed delegate from the invocation list,
				// then disposes the EventObject's function reference.
				Action action = (Action)LuaMisc.GetEventHandler(recordVedioCtr, typeof(RecordVedioCtr), "OnStopRecord");
				Delegate[] invocationList = action.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				int i = 0;
				while (i < invocationList.Length)
				{
					action = (Action)invocationList[i];
					LuaDelegate luaDelegate = action.Target as LuaDelegate;
					if (!(luaDelegate == null) && luaDelegate.func == eventObject.func)
					{
						recordVedioCtr.OnStopRecord -= action;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
					else
					{
						i++;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
