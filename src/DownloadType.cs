/// <summary>
/// What a download Task fetches.
/// </summary>
public enum DownloadType
{
    PatchInfo,
    PatchFile,
}
