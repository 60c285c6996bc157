using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed to Lua by CountDownOfRankWrap, with endTime received as a 64-bit integer.
/// </summary>
public class CountDownOfRank : MonoBehaviour
{
    long endTime;

    /// <summary>
    /// endTime is UTC seconds since 1970; the time left against the server clock is shown in this
    /// object's Text and counted down each second until it reaches zero.
    /// </summary>
    public void StartCountDown(long endTime)
    {
        this.endTime = endTime;
        CancelInvoke("ShowTimeLeft");
        InvokeRepeating("ShowTimeLeft", 1, 1);
        ShowTimeLeft();
    }

    // Hours run past 24: "50:00:00" is two days and two hours.
    void ShowTimeLeft()
    {
        long left = endTime - RenteVik.ClientApp.Instance.GetClientUtcTime();
        if (left <= 0)
        {
            left = 0;
            CancelInvoke("ShowTimeLeft");
        }
        GetComponentInChildren<Text>().text = string.Format("{0:D2}:{1:D2}:{2:D2}", left / 3600, left / 60 % 60, left % 60);
    }
}
