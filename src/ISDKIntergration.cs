using System;

/// <summary>
/// An SDK that SDKIntergrationManager.RigisterSDK takes; it also implements the roles it plays
/// (ISDKLogin, ISDKGameEvent, ISDKShare).
/// </summary>
public interface ISDKIntergration
{
    event Action onFinishInitialization;
    void Initialize();
}
