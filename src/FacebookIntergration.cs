/*
 * Wraps the Facebook SDK for start-up, login, app events and photo sharing. Initialize starts the
 * SDK or, if it is already up, activates the app; activation raises onFinishInitialization and
 * replays name-only events queued while the SDK was not ready. Login runs from RequestLogin,
 * through AuthCallback or the cached session, to OnLoginResult, which on success asks the Graph
 * API for id and name and hands the answer to DetailUserInfo. The login events are cleared after
 * they fire, so subscribers hear one outcome. Off iOS and Android the login is simulated.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FacebookIntergration : ISDKIntergration, ISDKLogin, ISDKGameEvent, ISDKShare
{
    /// <summary>
    /// Both are set from the Graph profile in DetailUserInfo and shared statically; they keep their
    /// last values across logins.
    /// </summary>
    public static string PlaformName = string.Empty;
    public static string PlayerID = string.Empty;
	/// <summary>
	/// Holds name-only events logged before FB.IsInitialized; ActivateApp sends them and empties
	/// the list.
	/// </summary>
	private List<string> pendingGameEvent = new List<string>();
    private bool bSimulateFail = true;
    /// <summary>
    /// Simulated ID for non-mobile logins; it is picked once and reused, so repeated logins report
    /// the same user.
    /// </summary>
    private int randomFacebookID = -1;
    private Dictionary<string, object> singleValueEventParam = new Dictionary<string, object>();

    #region ISDKIntergration implementation

    public event Action onFinishInitialization;

    public void Initialize()
    {
        if (!FB.IsInitialized)
        {
            FB.Init(InitCallback);
        }
        else
        {
            ActivateApp();
        }

        // Off iOS and Android, initialization is reported here straight away instead of waiting
        // for ActivateApp.
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android 
			&& onFinishInitialization != null)
        {
            onFinishInitialization();
        }
    }

    private void ActivateApp()
    {
        FB.ActivateApp();

        if (onFinishInitialization != null)
            onFinishInitialization();
		// Queued events go out after the finish signal; FB.IsInitialized is now true, so
		// TrackEventNameOnly sends them instead of queueing them again.
		foreach (var eventName in pendingGameEvent)
			TrackEventNameOnly(eventName);
		pendingGameEvent.Clear();
    }

    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            ActivateApp();
        }
        else
        {
            Debug.LogError("Failed to initialize facebook sdk!");
        }
    }

    #endregion

    #region ISDKLogin implementation

    public event Action<string> onFetchUserToken;
    public event Action onLoginFail;

    public void RequestLogout()
    {
        if (FB.IsInitialized)
        {
            FB.LogOut();
        }
    }

    public void RequestLogin()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.Android)
        {
            // An existing session skips the login dialog and goes straight to the profile request.
            if (FB.IsLoggedIn)
            {
                OnLoginResult(FB.IsLoggedIn, AccessToken.CurrentAccessToken.UserId);
            }
            else
            {
                var perms = new List<string>() { "public_profile", "email", "user_friends", "user_photos" };
                FB.LogInWithReadPermissions(perms,AuthCallback);
            }
        }
        else
        {
            // Off device, the login reports failure while bSimulateFail is set; otherwise it
            // reports a random ID from 0 to 999999998.
            if (!bSimulateFail)
            {
                if (randomFacebookID == -1)
                    randomFacebookID = UnityEngine.Random.Range(0, 999999999);
                OnLoginResult(true, randomFacebookID.ToString());
            }
            else
                OnLoginResult(false, string.Empty);
        }
    }

    void DetailUserInfo(IGraphResult result)
    {
        // A Graph error fails the login attempt.
        if (result.Error != null)
        {
            //Error occured
            OnLoginResult(false, string.Empty);
            return;
        }

        if (FB.IsLoggedIn)
        {
            object objectName;
            object objectId;

            // Keeps at most the first two words of the name, joined without a space: "Ann Lee Ray"
            // becomes "AnnLee", and "Ann" stays "Ann".
            if (result.ResultDictionary.TryGetValue("name", out objectName))
            {
                PlaformName = Convert.ToString(objectName);
                if (PlaformName != string.Empty)
                {
                    string[] nameStringList = PlaformName.Split(' ');
                    PlaformName = nameStringList[0];

                    if (nameStringList.Length > 1)
                    {
                        PlaformName = nameStringList[0] + nameStringList[1];
                    }
                }
            }

            if (result.ResultDictionary.TryGetValue("id", out objectId))
            {
                PlayerID = Convert.ToString(objectId);
            }
			Debug.Log("PlayerName:" + PlaformName + " PlayerID:" + PlayerID);
            // Listeners get the access token's user ID, not the Graph id, and are then dropped so
            // they fire once.
            onFetchUserToken(AccessToken.CurrentAccessToken.UserId);
            onFetchUserToken = null;
            onLoginFail = null;
            Debug.LogWarning("onFetchUserToken "+ AccessToken.CurrentAccessToken.UserId);
        }
    }

    private void AuthCallback(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            // AccessToken class will have session details
            OnLoginResult(FB.IsLoggedIn, AccessToken.CurrentAccessToken.UserId);
        }
        else
        {
            OnLoginResult(false, string.Empty);
        }
    }

    void OnLoginResult(bool bLoggedIn,string userToken)
    {
        // Success does not reach listeners yet; they are told only after the profile request
        // answers in DetailUserInfo.
        if (bLoggedIn)
        {
            // FB API 來調用 me 這個 table 來得到 id, name
            FB.API("/me?fields=id,name", HttpMethod.GET, DetailUserInfo);
        }
        else
        {
            Debug.LogWarning("Failed to onFetchUserToken");
            onLoginFail();
            // Cleared after a failure; on success DetailUserInfo clears them once the profile answers.
            onLoginFail = null;
            onFetchUserToken = null;
        }
    }

    #endregion


    #region ISDKGameEvent implementation
    public bool ShouldTrackEvent(string eventName)
    {
        return true;
    }
	public void TrackEventNameOnly(string eventName)
	{
		// Events sent before the SDK is ready are queued for ActivateApp; the other Track methods
		// have no queue.
		if (!FB.IsInitialized)
		{
			pendingGameEvent.Add(eventName);
			return;
		}
		FB.LogAppEvent(eventName);
	}
    public void TrackEvent(string eventName, string eventValue)
    {
        // Reuses one shared dictionary, overwriting its "value" entry on each call.
        singleValueEventParam["value"] = eventValue;
        FB.LogAppEvent(eventName, null, singleValueEventParam);
    }
    public void TrackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Dictionary<string, object> eventValueObject = null;
        // Copies the string map into the object map that FB.LogAppEvent takes; a null map is
        // passed on as null.
        if (eventValues != null)
        {
            eventValueObject = new Dictionary<string, object>();

            foreach(string key in eventValues.Keys)
            {
                eventValueObject[key] = eventValues[key];
            }
        }

        FB.LogAppEvent(eventName, null, eventValueObject);
    }
    public void TrackPurchaseEvent(string transactionID, string contentID, decimal price, string currencyType, string contentType)
    {
        Dictionary<String, object> eventValue = new Dictionary<String, object>();
        eventValue["fb_content_id"] = contentID;
        eventValue["fb_num_items"] = 1;
        eventValue["fb_content_type"] = contentType;
        // The price is converted to float for FB.LogPurchase, and each purchase is reported as a
        // single item.
        FB.LogPurchase(Convert.ToSingle(price), currencyType, eventValue);
    }
    #endregion
    #region ISDKShare implementation

    public void Share(WWWForm www)
    {
         FB.API("me/photos", HttpMethod.POST, ShareCallback, www);
    }

    void ShareCallback(IGraphResult result)
    {
        // Cancellation and errors are only logged; callers get no result.
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareLink Error: " + result.Error + "   LoginState" + FB.IsLoggedIn);
        }
        else
        {
            Debug.Log("ShareLink success!");
        }
    }

    #endregion
}
