// Stand-in for the Android platform: the widgets, adapters and layouts the app uses, with
// RecyclerView, Toolbar and DrawerLayout of the support library, Grantland's AutofitTextView,
// and a WebView that keeps the address it is given and loads nothing.
// Adapter views build one child view per item when their adapter is set, as a laid-out screen
// would. Not Android's code; nothing is drawn.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; } = "";
        public string Hint { get; set; }
        internal override void Apply(Func<string, string> attribute)
        {
            Text = attribute("text") ?? "";
            Hint = attribute("hint");
        }
    }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }
    public class Button : TextView { public Button(Context context) : base(context) { } }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        /// <summary>
        /// This does nothing in the stub, unlike Android, which loads the drawable into the view.
        /// </summary>
        public void SetImageResource(int resId) { }
    }

    public class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }
    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class AdapterView : ViewGroup
    {
        BaseAdapter adapter;
        public AdapterView(Context context) : base(context) { }
        public event EventHandler<ItemClickEventArgs> ItemClick;

        public BaseAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                RemoveAllViews();
                // Every item's view is built at once, with no view to reuse, and a null adapter
                // throws here. Android's list views build only the rows that are shown, when they
                // are laid out, reuse views, and accept a null adapter.
                for (int i = 0; i < adapter.Count; i++) AddView(adapter.GetView(i, null, this));
            }
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(position));
            return ItemClick != null;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public class ListView : AdapterView { public ListView(Context context) : base(context) { } }
    public class GridView : AdapterView { public GridView(Context context) : base(context) { } }

    public enum ToastLength { Short, Long }

    public class Toast : Java.Lang.Object
    {
        string text;
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        public void Show() => App.Host.Toasts.Add(text);
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup { public Toolbar(Context context) : base(context) { } }

    public class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context) { }
        public void SetLayoutManager(LayoutManager layout) { }

        public void SetAdapter(Adapter adapter)
        {
            RemoveAllViews();
            for (int i = 0; i < adapter.ItemCount; i++)
            {
                // Every holder is made with view type 0 and bound right away for each item.
                // Android asks the adapter for each position's view type and creates and binds
                // only what is shown.
                var holder = adapter.OnCreateViewHolder(this, 0);
                adapter.OnBindViewHolder(holder, i);
                AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            public View ItemView { get; }
        }

        public abstract class LayoutManager : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager { public LinearLayoutManager(Context context) { } }
}

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : ViewGroup
    {
        int open;
        public DrawerLayout(Context context) : base(context) { }
        public void OpenDrawer(int gravity) => open = gravity;
        public bool IsDrawerOpen(int gravity) => open == gravity;
    }
}

namespace Android.Webkit
{
    public class WebView : View
    {
        public WebView(Context context) : base(context) { }
        public string Url { get; private set; }
        public void LoadUrl(string url) => Url = url;
    }
}

namespace Grantland.Widget
{
    public class AutofitTextView : Android.Widget.TextView { public AutofitTextView(Context context) : base(context) { } }
}
