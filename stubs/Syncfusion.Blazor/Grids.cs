// Stand-in for the Syncfusion.Blazor.Grids namespace (the Syncfusion.Blazor package is not served
// here). The pages only name it in a using line, so it holds no grid; a namespace shows in an
// assembly only through a type, hence the empty internal one.
namespace Syncfusion.Blazor.Grids
{
    internal static class NamespaceMarker
    {
    }
}
