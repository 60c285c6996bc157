using UnityEngine;

namespace LuaFramework
{
    public static class Util
    {
        /// <summary>
        /// Calls the Lua function module.func; its results, or null when Lua isn't running or has
        /// no such function.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaManager luaMgr = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
            return luaMgr == null ? null : luaMgr.CallFunction(module + "." + func, args);
        }

        public static bool NetAvailable
        {
            get { return Application.internetReachability != NetworkReachability.NotReachable; }
        }

        /// <summary>
        /// The platform's folder on the CDN.
        /// </summary>
        public static string PlatformDirectoryPath
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.Android:
                        return "Android";
                    case RuntimePlatform.IPhonePlayer:
                        return "iOS";
                    default:
                        return "Windows";
                }
            }
        }
    }
}
