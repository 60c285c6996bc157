/*
 * Login contract in which a request is answered by a user token event or a failure event.
 */
using System;

public interface ISDKLogin
{
    event Action<string> onFetchUserToken;
    event Action onLoginFail;
    void RequestLogin();
    void RequestLogout();
}
