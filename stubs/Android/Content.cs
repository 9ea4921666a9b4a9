// Stand-in for the Android platform: Context, Intent, the default shared preferences (kept in a
// JSON file in the app's folder) and the app's resources (read from the XML files that the
// app's assembly embeds, with the ids of its Resource class). Not Android's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Newtonsoft.Json.Linq;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public virtual Resources Resources { get; } = new Resources();
        public Resources.Theme Theme { get; } = new Resources.Theme();
        /// <summary>
        /// Host.Start runs the new activity's OnCreate before returning, whereas Android's
        /// startActivity returns first and creates the activity later on the main thread.
        /// </summary>
        public virtual void StartActivity(Intent intent) => Host.Start(intent);
    }

    public class ComponentName : Java.Lang.Object
    {
        internal readonly Type Type;
        public ComponentName(Context context, Type type) { Type = type; }
        public string ClassName => Type.FullName;
    }

    public class Intent : Java.Lang.Object
    {
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }
        public ComponentName Component { get; }
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
    }

    public class DialogClickEventArgs : EventArgs { }

    public enum DialogButtonType { Negative = -2, Neutral = -3, Positive = -1 }

    public interface ISharedPreferences
    {
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
        bool Commit();
    }

    /// <summary>Preferences kept as one JSON object in a file; each edit is written at once.</summary>
    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly string file;
        readonly JObject pending = new JObject();
        internal SharedPreferences(string file) { this.file = file; }
        JObject Read() => File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
        public int GetInt(string key, int defValue) => Read().TryGetValue(key, out var v) ? (int)v : defValue;
        public string GetString(string key, string defValue) => Read().TryGetValue(key, out var v) ? (string)v : defValue;
        public ISharedPreferencesEditor Edit() => new SharedPreferences(file);
        public ISharedPreferencesEditor PutInt(string key, int value) { pending[key] = value; return this; }
        public ISharedPreferencesEditor PutString(string key, string value) { pending[key] = value; return this; }
        /// <summary>
        /// Apply writes the file at once, like Commit, whereas Android's apply updates memory at
        /// once and writes to disk in the background.
        /// </summary>
        public void Apply() => Commit();
        public bool Commit()
        {
            var all = Read();
            all.Merge(pending);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, all.ToString());
            return true;
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static Content.ISharedPreferences GetDefaultSharedPreferences(Content.Context context) =>
            new Content.SharedPreferences(Path.Combine(App.Host.FilesDir, "shared_prefs", "default.json"));
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        /// <summary>
        /// Metrics are fixed at 1080 pixels wide and density 1, so a dp dimension gives the same
        /// number of pixels. Real devices report their own values.
        /// </summary>
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1080, Density = 1f };
        public float GetDimension(int id) => ToPixels(AppResources.Value("dimen", AppResources.Name("Dimension", id)));

        internal float ToPixels(string dimension)
        {
            string number = dimension.TrimEnd('d', 'i', 'p', 's', 'x');
            float value = float.Parse(number, System.Globalization.CultureInfo.InvariantCulture);
            // sp is multiplied by density like dp, whereas Android scales it by the font-scaled
            // density. Units such as pt, mm or in are not trimmed, so float.Parse throws on them.
            return dimension.EndsWith("px") ? value : value * DisplayMetrics.Density;
        }

        /// <summary>The stand-in's themes define no attributes.</summary>
        public class Theme
        {
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) => false;
        }
    }

    /// <summary>The app's resources: its Resource class and the XML files its assembly embeds.</summary>
    internal static class AppResources
    {
        static Assembly assembly;
        static Type designer;
        static readonly Dictionary<string, string> kinds = new Dictionary<string, string>
        {
            ["id"] = "Id", ["+id"] = "Id", ["layout"] = "Layout", ["menu"] = "Menu",
        };

        static Type Kind(string kind)
        {
            if (designer == null)
            {
                assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetCustomAttribute<ResourceDesignerAttribute>()?.IsApplication == true);
                designer = assembly.GetType(assembly.GetCustomAttribute<ResourceDesignerAttribute>().FullName);
            }
            return designer.GetNestedType(kind) ?? throw new InvalidOperationException("no resources of kind " + kind);
        }

        internal static int Id(string kind, string name) =>
            (int)(Kind(kind).GetField(name)?.GetRawConstantValue() ?? throw new InvalidOperationException("no resource " + kind + "." + name));

        internal static string Name(string kind, int id) =>
            Kind(kind).GetFields().First(f => (int)f.GetRawConstantValue() == id).Name;

        /// <summary>"@+id/name" and "@id/name": the id the reference names.</summary>
        internal static int Reference(string reference)
        {
            var parts = reference.TrimStart('@').Split('/');
            return Id(kinds[parts[0]], parts[1]);
        }

        internal static XDocument Xml(string kind, int id) => Xml(kind + "/" + Name(kinds[kind], id) + ".xml");

        static XDocument Xml(string path)
        {
            Kind("Id");
            using var stream = assembly.GetManifestResourceStream("Resources/" + path) ?? throw new FileNotFoundException("Resources/" + path);
            return XDocument.Load(stream);
        }

        internal static string Value(string type, string name)
        {
            Kind("Id");
            return assembly.GetManifestResourceNames().Where(n => n.StartsWith("Resources/values/"))
                .SelectMany(n => Xml(n.Substring("Resources/".Length)).Root.Elements(type))
                .First(e => (string)e.Attribute("name") == name).Value;
        }

        /// <summary>An attribute's text: a "@string/name" reference resolved, else as written.</summary>
        internal static string Text(string value) => value != null && value.StartsWith("@string/") ? Value("string", value.Substring(8)) : value;
    }
}
