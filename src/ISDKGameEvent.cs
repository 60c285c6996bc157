/*
 * Contract for an analytics back end: a filter by event name, plus calls that track a bare name,
 * one value, a string map, or a purchase with a decimal price.
 */
using System.Collections.Generic;

public interface ISDKGameEvent
{
    bool ShouldTrackEvent(string eventName);
    void TrackEventNameOnly(string eventName);
    void TrackEvent(string eventName, string eventValue);
    void TrackRichEvent(string eventName, Dictionary<string, string> eventValues);
    void TrackPurchaseEvent(string transactionID, string contentID, decimal price, string currencyType, string contentType);
}
