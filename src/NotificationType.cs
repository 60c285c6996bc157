/// <summary>
/// Kinds of local notification whose times the settings keep, one entry per kind.
/// </summary>
public enum NotificationType
{
    TimeLimitedActivityStart = 0,
    TimeLimitedActivityEnd = 1,
    CatTravel = 2,
}
