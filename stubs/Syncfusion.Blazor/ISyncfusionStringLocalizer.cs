// Stand-in for Syncfusion.Blazor's ISyncfusionStringLocalizer (the Syncfusion.Blazor package is not
// served here). The application implements it over its own resources and registers it.
using System.Resources;

namespace Syncfusion.Blazor
{
    public interface ISyncfusionStringLocalizer
    {
        string GetText(string key);

        ResourceManager ResourceManager { get; }
    }
}
