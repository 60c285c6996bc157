// Stand-in for the Facebook SDK for Unity (Facebook.Unity): init, app events, login, logout and the
// Graph API, as the game calls them. No network: events are recorded in FB.loggedEvents; a login
// answers not signed in unless the host's own call (FB.SignIn, e.g. from a test) chose a user; the
// Graph API answers "/me" from that user's id and name, and anything else (or anything while the host
// has set FB.offline) with an error.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
    public enum HttpMethod { GET, POST }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        bool Cancelled { get; }
    }
    public interface IGraphResult : IResult { }
    public interface ILoginResult : IResult { }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; private set; }
        internal AccessToken(string userId) { UserId = userId; }
    }

    class FBResult : IGraphResult, ILoginResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
        public bool Cancelled { get; set; }
    }

    public static class FB
    {
        public static List<string> loggedEvents = new List<string>();
        static string userId;
        static string userName;
        // Host side: while true the Graph API finds no network.
        public static bool offline;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        // Host side: the user the login dialog signs in from now on (null: the dialog is declined).
        public static void SignIn(string id, string name)
        {
            userId = id;
            userName = name;
            if (id == null) AccessToken.CurrentAccessToken = null;
        }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            if (onInitComplete != null) onInitComplete();
        }

        public static void ActivateApp() { Log("fb_mobile_activate_app"); }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            FBResult result = new FBResult();
            if (userId != null) AccessToken.CurrentAccessToken = new AccessToken(userId);
            else result.Cancelled = true;
            if (callback != null) callback(result);
        }

        public static void LogOut() { AccessToken.CurrentAccessToken = null; }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData = null)
        {
            FBResult result = new FBResult();
            if (!offline && IsLoggedIn && method == HttpMethod.GET && query.StartsWith("/me"))
            {
                result.ResultDictionary = new Dictionary<string, object> { { "id", AccessToken.CurrentAccessToken.UserId }, { "name", userName } };
            }
            else
            {
                result.Error = IsLoggedIn ? "no network: " + query : "not logged in";
            }
            if (callback != null) callback(result);
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Log(logEvent + Describe(parameters));
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            Log("fb_mobile_purchase " + logPurchase + " " + currency + Describe(parameters));
        }

        static void Log(string text)
        {
            loggedEvents.Add(text);
            Debug.Log("Facebook stand-in: " + text);
        }

        static string Describe(Dictionary<string, object> parameters)
        {
            if (parameters == null) return "";
            string text = "";
            foreach (KeyValuePair<string, object> p in parameters) text += " " + p.Key + "=" + p.Value;
            return text;
        }
    }
}
