using UnityEngine;


public class BuglyMain : MonoBehaviour
{
    const string BuglyAppIDForiOS = "YOUR_BUGLY_IOS_APP_ID";
    const string BuglyAppIDForAndroid = "YOUR_BUGLY_ANDROID_APP_ID";

    private void InitBuglySDK()
    {
        // Crash reporting uses the app ID of the platform it runs on, and also catches unhandled
        // exceptions.
        BuglyAgent.InitWithAppId(Application.platform == RuntimePlatform.IPhonePlayer ? BuglyAppIDForiOS : BuglyAppIDForAndroid);
        BuglyAgent.EnableExceptionHandler();        
    }

    void Start()
    {
        InitBuglySDK();
    }
}
