// Stand-in for the Android platform: View, ViewGroup, the layout inflater (which builds the views
// that the app's layout files declare, so FindViewById finds them) and the options menu with its
// inflater. Not Android's code; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;

namespace Android.Views
{
    public enum SoftInput { AdjustPan = 32 }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public Context Context { get; }
        public int Id { get; set; } = -1;
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(-2, -2);
        public event EventHandler Click;
        public bool HasClickHandler => Click != null;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        /// <summary>
        /// This does nothing in the stub, unlike Android, which sets the view's background drawable
        /// from the resource.
        /// </summary>
        public void SetBackgroundResource(int resid) { }

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        /// <summary>Takes the layout attributes that the stand-in keeps (the rest are not drawn).</summary>
        internal virtual void Apply(Func<string, string> attribute) { }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public int ChildCount => children.Count;
        public View GetChildAt(int index) => children[index];
        public virtual void AddView(View child) => children.Add(child);
        public void RemoveAllViews() => children.Clear();
        internal override View Find(int id) => base.Find(id) ?? children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly Context context;
        LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        /// <summary>The app inflates with no root, or without attaching to it: the new view is returned.</summary>
        public View Inflate(int resource, ViewGroup root) => Create(AppResources.Xml("layout", resource).Root);

        /// <summary>
        /// attachToRoot is ignored, so the view is never added to root. With true, Android adds it
        /// and returns the root.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => Inflate(resource, root);

        /// <summary>"TextView" is Android.Widget.TextView; "android.support.v7.widget.Toolbar" is
        /// Android.Support.V7.Widget.Toolbar.</summary>
        View Create(XElement element)
        {
            string name = element.Name.LocalName;
            name = name.Contains('.') ? string.Join(".", name.Split('.').Select(p => char.ToUpperInvariant(p[0]) + p.Substring(1)))
                : (name == "View" || name == "ViewGroup" ? "Android.Views." : "Android.Widget.") + name;
            var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType(name, true), context);
            string Attribute(string n) => (string)element.Attribute(android + n);
            if (Attribute("id") != null) view.Id = AppResources.Reference(Attribute("id"));
            view.LayoutParameters = new ViewGroup.LayoutParams(Size(Attribute("layout_width")), Size(Attribute("layout_height")));
            view.Apply(n => AppResources.Text(Attribute(n)));
            foreach (var child in element.Elements()) ((ViewGroup)view).AddView(Create(child));
            return view;
        }

        int Size(string size) => size == null || size == "wrap_content" ? ViewGroup.LayoutParams.WrapContent
            : size == "match_parent" || size == "fill_parent" ? ViewGroup.LayoutParams.MatchParent
            : (int)context.Resources.ToPixels(size);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
        int Size();
        IMenuItem GetItem(int index);
    }

    internal class Menu : IMenu
    {
        internal readonly List<IMenuItem> Items = new List<IMenuItem>();
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
        public int Size() => Items.Count;
        public IMenuItem GetItem(int index) => Items[index];
        internal record MenuItem(int ItemId) : IMenuItem;
    }

    public class MenuInflater : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        public MenuInflater(Context context) { }

        /// <summary>
        /// Only each item's id is kept, not its title or other attributes. The menu must be this
        /// stub's Menu or the cast throws, whereas Android's inflater fills any Menu with complete
        /// items.
        /// </summary>
        public void Inflate(int menuRes, IMenu menu)
        {
            foreach (var item in AppResources.Xml("menu", menuRes).Root.Elements("item"))
                ((Menu)menu).Items.Add(new Menu.MenuItem(AppResources.Reference((string)item.Attribute(android + "id"))));
        }
    }
}
