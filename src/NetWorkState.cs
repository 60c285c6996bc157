/// <summary>
/// The game server connection as ClientApp reports it. The default, CLOSED, is not logged in.
/// </summary>
public enum NetWorkState
{
    CLOSED,
    LOGINING,
    LOGINED,
}
