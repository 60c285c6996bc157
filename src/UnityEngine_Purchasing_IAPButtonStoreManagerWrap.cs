/*
 * Exposes the in-app purchase store manager to Lua scripts through ToLua. Register binds each Lua
 * name to a static callback. Each callback reads its arguments off the Lua stack, calls the
 * matching member of IAPButtonStoreManager, pushes any result back and returns how many values it
 * pushed. Instance members expect the manager object as the first Lua argument. CreateInstance,
 * the Instance getter and the four callback registration functions are static and take no self.
 * Every C# exception raised inside a callback is turned into a Lua error instead of escaping into
 * native code.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static members and keeps no state between calls, so every value lives on the Lua
/// stack or in the wrapped manager.
/// </summary>
public class UnityEngine_Purchasing_IAPButtonStoreManagerWrap
{
	/// <summary>
	/// Opens the class with object as its base type, adds the functions and then three properties,
	/// and closes it. Every RegFunction and RegVar call must sit between BeginClass and EndClass,
	/// because each one adds to the class that BeginClass opened.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Purchasing.IAPButtonStoreManager), typeof(object), null);
		L.RegFunction("AddMobileProduct", new LuaCSFunction(AddMobileProduct));
		L.RegFunction("OnClientLogin", new LuaCSFunction(OnClientLogin));
		L.RegFunction("CanRequestNewPurchase", new LuaCSFunction(CanRequestNewPurchase));
		L.RegFunction("HasPendingTransaction", new LuaCSFunction(HasPendingTransaction));
		L.RegFunction("CreateInstance", new LuaCSFunction(CreateInstance));
		L.RegFunction("HasProductInCatalog", new LuaCSFunction(HasProductInCatalog));
		L.RegFunction("GetProduct", new LuaCSFunction(GetProduct));
		L.RegFunction("GetProductLocalizedPriceString", new LuaCSFunction(GetProductLocalizedPriceString));
		L.RegFunction("InitiatePurchase", new LuaCSFunction(InitiatePurchase));
		L.RegFunction("OnInitialized", new LuaCSFunction(OnInitialized));
		L.RegFunction("OnInitializeFailed", new LuaCSFunction(OnInitializeFailed));
		L.RegFunction("IsAvailable", new LuaCSFunction(IsAvailable));
		L.RegFunction("RegisterOnProcessPurchaseSuccess", new LuaCSFunction(RegisterOnProcessPurchaseSuccess));
		L.RegFunction("UnRegisterOnProcessPurchaseSuccess", new LuaCSFunction(UnRegisterOnProcessPurchaseSuccess));
		L.RegFunction("RegisterOnProcessPurchaseFail", new LuaCSFunction(RegisterOnProcessPurchaseFail));
		L.RegFunction("UnRegisterOnProcessPurchaseFail", new LuaCSFunction(UnRegisterOnProcessPurchaseFail));
		L.RegFunction("ProcessPurchase", new LuaCSFunction(ProcessPurchase));
		L.RegFunction("OnPurchaseFailed", new LuaCSFunction(OnPurchaseFailed));
		L.RegFunction("OnReceiveGameServerPurchaseValidation", new LuaCSFunction(OnReceiveGameServerPurchaseValidation));
		// Maps Lua's tostring on a manager object to ToLua's op_ToString.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each property gets a getter and a null setter. Lua can read Instance, StoreController
		// and ExtensionProvider, but no setter is registered for any of them.
		L.RegVar("Instance", new LuaCSFunction(get_Instance), null);
		L.RegVar("StoreController", new LuaCSFunction(get_StoreController), null);
		L.RegVar("ExtensionProvider", new LuaCSFunction(get_ExtensionProvider), null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native Lua code on
	/// ahead-of-time compiled platforms. Every callback in this class carries the same attribute.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddMobileProduct(IntPtr L)
	{
		try
		{
			// The count includes self at index 1, so Lua passes the manager plus four values, as
			// in mgr:AddMobileProduct(a, b, c, n). Any other count raises a Lua error before
			// anything is read.
			ToLua.CheckArgsCount(L, 5);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			// luaL_checknumber yields a double, and the cast drops the fraction toward zero, so
			// 3.7 arrives as 3 and -1.5 as -1. A value that is not a number raises a Lua error.
			int arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			obj.AddMobileProduct(arg0, arg1, arg2, arg3);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			// toluaL_exception converts the caught exception into a Lua error, so the Lua caller
			// sees a normal error rather than the exception crossing into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnClientLogin(IntPtr L)
	{
		try
		{
			// The only argument is the manager itself, so Lua must use colon syntax or pass the
			// object explicitly.
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			obj.OnClientLogin();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CanRequestNewPurchase(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			bool o = obj.CanRequestNewPurchase();
			// The result is pushed as a Lua boolean. The 1 returned tells Lua that one value is on
			// the stack.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasPendingTransaction(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			bool o = obj.HasPendingTransaction();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		try
		{
			// This static factory takes no arguments, and a call with any argument raises a Lua
			// error before a manager is created.
			ToLua.CheckArgsCount(L, 0);
			UnityEngine.Purchasing.IAPButtonStoreManager o = UnityEngine.Purchasing.IAPButtonStoreManager.CreateInstance();
			// PushObject hands the created manager to Lua as an object reference, which later
			// calls pass back as self.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasProductInCatalog(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			// The product identifier is read from index 2, right after self.
			string arg0 = ToLua.CheckString(L, 2);
			bool o = obj.HasProductInCatalog(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetProduct(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			string arg0 = ToLua.CheckString(L, 2);
			UnityEngine.Purchasing.Product o = obj.GetProduct(arg0);
			// The Product is pushed as an object so Lua can read its members. Whatever GetProduct
			// returns for an unknown identifier is passed through unchanged.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetProductLocalizedPriceString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			string arg0 = ToLua.CheckString(L, 2);
			string o = obj.GetProductLocalizedPriceString(arg0);
			// The price text goes back to Lua as a plain Lua string.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitiatePurchase(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			string arg0 = ToLua.CheckString(L, 2);
			// The bool from InitiatePurchase is returned unchanged. This wrapper calls neither
			// CanRequestNewPurchase nor IsAvailable first, so those checks are separate calls from
			// Lua.
			bool o = obj.InitiatePurchase(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInitialized(IntPtr L)
	{
		try
		{
			// Takes three arguments: self, then the store controller, then the extension provider.
			// CheckObject type-checks each one, and a mismatch raises a Lua error.
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			UnityEngine.Purchasing.IStoreController arg0 = (UnityEngine.Purchasing.IStoreController)ToLua.CheckObject(L, 2, typeof(UnityEngine.Purchasing.IStoreController));
			UnityEngine.Purchasing.IExtensionProvider arg1 = (UnityEngine.Purchasing.IExtensionProvider)ToLua.CheckObject(L, 3, typeof(UnityEngine.Purchasing.IExtensionProvider));
			obj.OnInitialized(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInitializeFailed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			// The failure reason is read at index 2 as a boxed enum object, and the cast unboxes
			// it.
			UnityEngine.Purchasing.InitializationFailureReason arg0 = (UnityEngine.Purchasing.InitializationFailureReason)ToLua.CheckObject(L, 2, typeof(UnityEngine.Purchasing.InitializationFailureReason));
			obj.OnInitializeFailed(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsAvailable(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			bool o = obj.IsAvailable();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RegisterOnProcessPurchaseSuccess(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Starts as null and is filled by one of the two branches below.
			System.Action<System.String, System.String, System.String> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 1);

			// An argument that is not a Lua function must already be a C# delegate of this
			// three-string Action type. CheckObject raises a Lua error for anything else.
			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action<System.String, System.String, System.String>)ToLua.CheckObject(L, 1, typeof(System.Action<System.String, System.String, System.String>));
			}
			else
			{
				// A Lua function is wrapped by DelegateFactory into an Action, so C# can later
				// invoke it with three strings.
				LuaFunction func = ToLua.ToLuaFunction(L, 1);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<System.String, System.String, System.String>), func) as System.Action<System.String, System.String, System.String>;
			}

			// This call is static, so there is no self argument and the single argument at index 1
			// is the callback.
			UnityEngine.Purchasing.IAPButtonStoreManager.RegisterOnProcessPurchaseSuccess(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnRegisterOnProcessPurchaseSuccess(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.Action<System.String, System.String, System.String> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 1);

			// Converts the argument the same way as registration: either an existing delegate or a
			// Lua function wrapped by DelegateFactory.
			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action<System.String, System.String, System.String>)ToLua.CheckObject(L, 1, typeof(System.Action<System.String, System.String, System.String>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 1);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<System.String, System.String, System.String>), func) as System.Action<System.String, System.String, System.String>;
			}

			// The resulting delegate goes to the static removal call, again with no self argument.
			UnityEngine.Purchasing.IAPButtonStoreManager.UnRegisterOnProcessPurchaseSuccess(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RegisterOnProcessPurchaseFail(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Uses the same two-path conversion as the success callbacks. Here the Action takes
			// the failed Product and its PurchaseFailureReason.
			System.Action<UnityEngine.Purchasing.Product, UnityEngine.Purchasing.PurchaseFailureReason> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 1);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action<UnityEngine.Purchasing.Product, UnityEngine.Purchasing.PurchaseFailureReason>)ToLua.CheckObject(L, 1, typeof(System.Action<UnityEngine.Purchasing.Product, UnityEngine.Purchasing.PurchaseFailureReason>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 1);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Purchasing.Product, UnityEngine.Purchasing.PurchaseFailureReason>), func) as System.Action<UnityEngine.Purchasing.Product, UnityEngine.Purchasing.PurchaseFailureReason>;
			}

			// Static registration of the failure callback, with the callback as the only argument.
			UnityEngine.Purchasing.IAPButtonStoreManager.RegisterOnProcessPurchaseFail(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnRegisterOnProcessPurchaseFail(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.Action<UnityEngine.Purchasing.Product, UnityEngine.Purchasing.PurchaseFailureReason> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 1);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 // A non-function argument must already be an Action of Product and
				 // PurchaseFailureReason. Otherwise CheckObject raises a Lua error.
				 arg0 = (System.Action<UnityEngine.Purchasing.Product, UnityEngine.Purchasing.PurchaseFailureReason>)ToLua.CheckObject(L, 1, typeof(System.Action<UnityEngine.Purchasing.Product, UnityEngine.Purchasing.PurchaseFailureReason>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 1);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Purchasing.Product, UnityEngine.Purchasing.PurchaseFailureReason>), func) as System.Action<UnityEngine.Purchasing.Product, UnityEngine.Purchasing.PurchaseFailureReason>;
			}

			// The converted delegate is passed to the static removal call for failure callbacks.
			UnityEngine.Purchasing.IAPButtonStoreManager.UnRegisterOnProcessPurchaseFail(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ProcessPurchase(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			// The event arguments must be a C# PurchaseEventArgs object at index 2. A Lua table or
			// other value is rejected by CheckObject.
			UnityEngine.Purchasing.PurchaseEventArgs arg0 = (UnityEngine.Purchasing.PurchaseEventArgs)ToLua.CheckObject(L, 2, typeof(UnityEngine.Purchasing.PurchaseEventArgs));
			UnityEngine.Purchasing.PurchaseProcessingResult o = obj.ProcessPurchase(arg0);
			// The PurchaseProcessingResult enum goes back through ToLua's Push overload rather
			// than PushObject.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchaseFailed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			UnityEngine.Purchasing.Product arg0 = (UnityEngine.Purchasing.Product)ToLua.CheckObject(L, 2, typeof(UnityEngine.Purchasing.Product));
			// Both the product and the reason are checked against their C# types. The cast unboxes
			// the reason enum.
			UnityEngine.Purchasing.PurchaseFailureReason arg1 = (UnityEngine.Purchasing.PurchaseFailureReason)ToLua.CheckObject(L, 3, typeof(UnityEngine.Purchasing.PurchaseFailureReason));
			obj.OnPurchaseFailed(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnReceiveGameServerPurchaseValidation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)ToLua.CheckObject(L, 1, typeof(UnityEngine.Purchasing.IAPButtonStoreManager));
			string arg0 = ToLua.CheckString(L, 2);
			// The validation text from index 2 is passed to the manager, and its string reply is
			// pushed back as the single result.
			string o = obj.OnReceiveGameServerPurchaseValidation(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// This static read checks no argument count, so extra arguments from Lua are ignored
			// and the current Instance is pushed.
			ToLua.PushObject(L, UnityEngine.Purchasing.IAPButtonStoreManager.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StoreController(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil self apart from other failures.
		object o = null;

		try
		{
			// ToObject does no type check. A self of the wrong type fails at the cast below with
			// an InvalidCastException, and the catch reports that exception's own message.
			o = ToLua.ToObject(L, 1);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)o;
			UnityEngine.Purchasing.IStoreController ret = obj.StoreController;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// For example, reading StoreController on nil leaves o null, so the property access
			// throws a NullReferenceException. Lua then sees the nil-index message instead of the
			// C# text.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index StoreController on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExtensionProvider(IntPtr L)
	{
		object o = null;

		try
		{
			// The self value is fetched without a type check. The cast and the property read below
			// are what detect a wrong or missing object.
			o = ToLua.ToObject(L, 1);
			UnityEngine.Purchasing.IAPButtonStoreManager obj = (UnityEngine.Purchasing.IAPButtonStoreManager)o;
			UnityEngine.Purchasing.IExtensionProvider ret = obj.ExtensionProvider;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// The message is chosen the same way as for StoreController. A nil self gives the
			// ExtensionProvider nil-index text, and any other failure passes through the
			// exception's own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ExtensionProvider on a nil value" : e.Message);
		}
	}
}
