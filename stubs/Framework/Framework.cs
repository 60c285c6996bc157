// Stand-in for the Framework package: PolyPiecePreview imports its namespace and uses nothing from it,
// so the namespace only has to exist.
namespace Framework
{
    internal static class FrameworkNamespace
    {
    }
}
