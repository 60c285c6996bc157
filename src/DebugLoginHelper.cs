using RenteVik;
using UnityEngine;
using UnityEngine.UI;

// Only called at the start of the game for login testing
public class DebugLoginHelper : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Start runs once, before this object's first Update, ending debug login.
        ClientApp.Instance.EndDebugLogin();
	}
}
