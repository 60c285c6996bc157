/*
 * Sharing contract whose whole payload is one WWWForm.
 */
using UnityEngine;

public interface ISDKShare
{
    void Share(WWWForm www);
}
