// Stand-in for the Android platform: Bundle, Log (logcat is kept in Host.Logcat and written to
// standard error), TypedValue and DisplayMetrics. Not Android's code.
namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }
}

namespace Android.Util
{
    public static class Log
    {
        static int Write(string level, string tag, string msg)
        {
            string line = level + "/" + tag + ": " + msg;
            lock (App.Host.Logcat) App.Host.Logcat.Add(line);
            System.Console.Error.WriteLine(line);
            return line.Length;
        }
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
    }

    public class TypedValue : Java.Lang.Object
    {
        public int ResourceId { get; set; }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public float Density { get; set; }
    }
}
