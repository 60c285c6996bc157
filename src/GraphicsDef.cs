/// <summary>
/// Graphics quality levels, stored as int in the settings; a higher value is a higher quality.
/// </summary>
public enum GraphicsDef
{
    Low = 0,
    Middle = 1,
    High = 2,
}
