// Stand-in for the Android platform: Java.Lang.Object, the base of every Android object, and
// one empty marker type in each namespace that the app names only in its using lines.
// Not Android's code; nothing here does any work.
namespace Java.Lang { public class Object : System.IDisposable { public void Dispose() { } } }
namespace Java.IO { internal static class Namespace { } }
namespace Java.Text { internal static class Namespace { } }
namespace Java.Util { internal static class Namespace { } }
namespace System.Json { internal static class Namespace { } }
namespace Square.Picasso { internal static class Namespace { } }
namespace Android.Content.PM { internal static class Namespace { } }
namespace Android.Database.Sqlite { internal static class Namespace { } }
namespace Android.Graphics { internal static class Namespace { } }
namespace Android.Net { internal static class Namespace { } }
namespace Android.Provider { internal static class Namespace { } }
namespace Android.Support.V4.App { internal static class Namespace { } }
namespace Android.Support.V4.Content { internal static class Namespace { } }
namespace Android.Views.Animations { internal static class Namespace { } }
namespace Android.Views.InputMethods { internal static class Namespace { } }
namespace Android.Support.Design.Widget { public class BottomSheetBehavior : Java.Lang.Object { } }
namespace Android.Support.V4.View { public static class GravityCompat { public const int End = 8388613; } }
namespace Android.Runtime
{
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : System.Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }
}
