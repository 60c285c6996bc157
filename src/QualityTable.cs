/// <summary>
/// Art-book group qualities, as DataManager's config numbers its group levels (4 is SSR).
/// </summary>
public class QualityTable
{
    public enum Id
    {
        Id_SSR = 4,
    }
}
