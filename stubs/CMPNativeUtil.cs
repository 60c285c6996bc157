// Stand-in for the native device bridge CMPNativeUtil (a plugin on the phone). There is no device id here,
// so GetDeviceId throws as the bridge does without its plugin, and the caller falls back to its own uuid.
using System;

public class CMPNativeUtil
{
    public static readonly CMPNativeUtil Instance = new CMPNativeUtil();

    public string GetDeviceId()
    {
        throw new NotSupportedException("no native device bridge");
    }
}
