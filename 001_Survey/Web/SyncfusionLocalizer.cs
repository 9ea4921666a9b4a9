using System.Resources;
using Survey.Resources;
using Syncfusion.Blazor;

namespace Survey
{
    /// <summary>The localizer the pages inject: it reads the same SfResources as the pages do.</summary>
    public class SyncfusionLocalizer : ISyncfusionStringLocalizer
    {
        public ResourceManager ResourceManager => SfResources.ResourceManager;

        public string GetText(string key) => ResourceManager.GetString(key);
    }
}
