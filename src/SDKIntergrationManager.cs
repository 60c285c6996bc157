/*
 * Single entry point for the game's SDKs. RigisterSDK sorts an instance into the login, share and
 * game-event roles it implements, then initializes it. Login and share hold one SDK each, while
 * game events fan out to every registered SDK in registration order. The manager itself implements
 * ISDKGameEvent, so tracking calls go through it as if it were one tracker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SDKIntergrationManager : AGF.Singleton<SDKIntergrationManager>, ISDKGameEvent
{
    #region custom signal
    public event Action onLogOut;
    #endregion

    private ISDKLogin loginSDK;
    private ISDKShare shareSDK;
    /// <summary>
    /// Each tracking call is forwarded to these in order; the same instance is listed at most once.
    /// </summary>
    private List<ISDKGameEvent> gameEventSDKs = new List<ISDKGameEvent>();

    public void RigisterSDK(ISDKIntergration inSDKInstance)
    {
        if (inSDKInstance is ISDKLogin)
            RegisterLoginSDK(inSDKInstance as ISDKLogin);

        if (inSDKInstance is ISDKGameEvent)
            RegisterGameEventSDK(inSDKInstance as ISDKGameEvent);

        if (inSDKInstance is ISDKShare)
            RegisterShareSDK(inSDKInstance as ISDKShare);

        // Initialize runs even when a role was already taken and the instance was not stored for
        // it.
        inSDKInstance.Initialize();
    }

    private void RegisterLoginSDK(ISDKLogin inSDK)
    {
        // A second login SDK is logged and ignored; the first one stays.
        if (loginSDK != null)
            Debug.LogError("already register loginSDK" + loginSDK.GetType().Name);
        else
            loginSDK = inSDK;
    }

    private void RegisterGameEventSDK(ISDKGameEvent inSDK)
    {
        if (gameEventSDKs.IndexOf(inSDK) == -1)
            gameEventSDKs.Add(inSDK);
        else
            Debug.LogError("already register loginSDK" + inSDK.GetType().Name);
    }

    private void RegisterShareSDK(ISDKShare inSDK)
    {
        if (shareSDK != null)
            Debug.LogError("already register shareSDK" + shareSDK.GetType().Name);
        else
            shareSDK = inSDK;
    }

    public void SDKLogin(Action<string> onLoginSuccess, Action onLoginFail)
    {
        // Handlers are added before RequestLogin, because the answer can arrive inside that call
        // (a simulated failure does); the login SDK decides when they are removed.
        loginSDK.onFetchUserToken += onLoginSuccess;
        loginSDK.onLoginFail += onLoginFail;

        loginSDK.RequestLogin();
    }

    public void SDKLogout()
    {
        // Needs a login SDK registered; logout is requested before onLogOut subscribers run.
        loginSDK.RequestLogout();

        if (onLogOut != null)
            onLogOut();
        // Logout subscribers are notified once and dropped.
        onLogOut = null;
    }

    public void SDKShare(WWWForm wwwform)
    {
        // Needs a share SDK registered.
        shareSDK.Share(wwwform);
    }

    #region ISDKGameEvent implementation
    public bool ShouldTrackEvent(string eventName)
    {
        return true;
    }
    public void TrackEventNameOnly(string eventName)
    {
        Debug.Log("ten:" + eventName);
        foreach (var gameEventSDK in gameEventSDKs)
        {
            gameEventSDK.TrackEventNameOnly(eventName);
        }
    }
    public void TrackEvent(string eventName, string eventValue)
    {
        Debug.Log("ten:" + eventName + " " + eventValue);
        foreach (var gameEventSDK in gameEventSDKs)
        {
            gameEventSDK.TrackEvent(eventName, eventValue);
        }
    }
    public void TrackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        foreach (var gameEventSDK in gameEventSDKs)
        {
            gameEventSDK.TrackRichEvent(eventName, eventValues);
        }
    }
    public void TrackPurchaseEvent(string transactionID, string contentID, decimal price, string currencyType, string contentType)
    {
        foreach (var gameEventSDK in gameEventSDKs)
        {
            gameEventSDK.TrackPurchaseEvent(transactionID, contentID, price, currencyType, contentType);
        }
    }
    #endregion
}
