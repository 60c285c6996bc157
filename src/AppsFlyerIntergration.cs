/*
 * Sends analytics events to AppsFlyer. Initialize sets the SDK key, attaches the stored user ID
 * when there is one, starts the tracker, sets the app ID from the bundle identifier, turns off
 * IMEI and Android ID collection and then raises onFinishInitialization. Every event method
 * forwards to AppsFlyer.trackRichEvent, wrapping single values and purchases into string
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyerIntergration : ISDKIntergration, ISDKGameEvent
{
    /// <summary>
    /// One dictionary is reused by every single-value call; its "value" entry is overwritten each
    /// time, so it only ever holds the latest value.
    /// </summary>
    private Dictionary<string, string> singleValueEventParam = new Dictionary<string, string>();

    #region ISDKIntergration implementation

    public event Action onFinishInitialization;

    public void Initialize()
    {
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");

        string userId = AGF.Singleton<FW_SystemSetting>.Instance.GetUserID();

        // An empty or missing user ID leaves the customer ID unset.
        if (!string.IsNullOrEmpty(userId))
        {
            AppsFlyer.setCustomerUserID(userId);
        }

        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");

        AppsFlyer.setAppID(Application.identifier);

        AppsFlyer.setCollectIMEI(false);
        AppsFlyer.setCollectAndroidID(false);

        if (onFinishInitialization != null)
            onFinishInitialization();
    }
    #endregion
    #region ISDKGameEvent implementation

    public bool ShouldTrackEvent(string eventName)
    {
        return true;
    }

	public void TrackEventNameOnly(string eventName)
	{
		if (ShouldTrackEvent(eventName))
        {
            // The name-only event still goes out with a "value" entry, set to a single space.
            singleValueEventParam["value"] = " ";
            AppsFlyer.trackRichEvent(eventName, singleValueEventParam);
        }
	}
    public void TrackEvent(string eventName, string eventValue)
    {
		if (ShouldTrackEvent(eventName))
        {
            singleValueEventParam["value"] = eventValue;
            AppsFlyer.trackRichEvent(eventName, singleValueEventParam);
        }
    }
    public void TrackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
		if (ShouldTrackEvent(eventName))
            AppsFlyer.trackRichEvent(eventName, eventValues);
    }
    public void TrackPurchaseEvent(string transactionID, string contentID, decimal price, string currencyType, string contentType)
    {
        Dictionary<String, String> eventValue = new Dictionary<String, String>();
        eventValue["af_content_id"] = contentID;
        eventValue["af_currency"] = currencyType;
        // "#0.000" keeps at least one integer digit and three decimals, e.g. 4.99m gives "4.990"
        // and 0.5m gives "0.500", whatever the device's culture.
        eventValue["af_revenue"] = price.ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture);
        eventValue["af_content_type"] = contentType;

        // Goes through TrackRichEvent, so the ShouldTrackEvent check applies to purchases too.
        TrackRichEvent("af_purchase", eventValue);
    }
    #endregion
}
