using UnityEngine;


public class BuglyMain : MonoBehaviour
{
    const string BuglyAppIDForiOS = "YOUR_BUGLY_IOS_APP_ID";
    const string BuglyAppIDForAndroid = "YOUR_BUGLY_ANDROID_APP_ID";

    private void InitBuglySDK()
    {
        // Crash reporting always uses the Android app ID, whatever the platform, and also catches
        // unhandled exceptions.
        BuglyAgent.InitWithAppId(BuglyAppIDForAndroid);
        BuglyAgent.EnableExceptionHandler();        
    }

    void Start()
    {
        InitBuglySDK();
    }
}
