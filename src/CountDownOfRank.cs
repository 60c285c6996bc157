using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed to Lua by CountDownOfRankWrap, with endTime received as a 64-bit integer.
/// </summary>
public class CountDownOfRank : MonoBehaviour
{
    public void StartCountDown(long endTime)
    {
    }
}
