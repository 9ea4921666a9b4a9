// Stand-in for the Android platform: activities (started through Host as Android's activity
// manager would), the application context, dialogs, and the AppCompat activity, action bar and
// alert dialog of the support library. Not Android's code.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; }
        /// <summary>The root of the layout set by SetContentView (the stand-in's window content).</summary>
        public View ContentView { get; private set; }
        /// <summary>The options menu, filled by OnCreateOptionsMenu once the activity is created.</summary>
        public IMenu OptionsMenu { get; private set; }
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public MenuInflater MenuInflater => new MenuInflater(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void SetContentView(int layoutResID) => ContentView = LayoutInflater.Inflate(layoutResID, null);
        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        /// <summary>
        /// Finish only removes the activity from Host.Activities and calls no lifecycle methods,
        /// whereas Android goes on to call onPause, onStop and onDestroy.
        /// </summary>
        public void Finish() => Host.Activities.Remove(this);

        /// <summary>Finishes this activity and every one below it in the task.</summary>
        public void FinishAffinity()
        {
            foreach (var activity in Host.Activities.ToArray()) activity.Finish();
        }

        internal void Create()
        {
            OnCreate(null);
            var menu = new Menu();
            if (OnCreateOptionsMenu(menu)) OptionsMenu = menu;
        }
    }

    public class Dialog : Java.Lang.Object
    {
        public Context Context { get; }
        public Dialog(Context context) { Context = context; }
        public void Show() { if (!Host.Dialogs.Contains(this)) Host.Dialogs.Add(this); }
        public void Dismiss() => Host.Dialogs.Remove(this);
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.App.Activity
    {
        public ActionBar SupportActionBar { get; private set; }
        /// <summary>
        /// The toolbar is ignored and the action bar is a fresh, unlinked object, whereas AppCompat
        /// makes the given toolbar act as the action bar.
        /// </summary>
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) => SupportActionBar = new ActionBar();
    }

    public class ActionBar : Java.Lang.Object
    {
        /// <summary>
        /// Both methods do nothing in this stub, whereas AppCompat shows or enables the home
        /// button.
        /// </summary>
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
        public void SetHomeButtonEnabled(bool enabled) { }
    }

    public class ActionBarDrawerToggle : Java.Lang.Object { }

    public class AlertDialog : Android.App.Dialog
    {
        readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();
        AlertDialog(Context context) : base(context) { }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public View View { get; private set; }
        public bool Cancelable { get; private set; }
        /// <summary>The button of that kind (a DialogButtonType), or null.</summary>
        public Button GetButton(int whichButton) => buttons.TryGetValue(whichButton, out var b) ? b : null;

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            /// <summary>
            /// Create and Show return this one dialog on every call, whereas Android's builder
            /// makes a new dialog on each create.
            /// </summary>
            public Builder(Context context) { dialog = new AlertDialog(context) { Cancelable = true }; }
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetView(View view) { dialog.View = view; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, text, handler);
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }

            /// <summary>A tap calls the handler, then dismisses the dialog, as Android does.</summary>
            Builder Button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                var button = new Button(dialog.Context) { Text = text, Id = (int)which };
                button.Click += (s, e) => { handler?.Invoke(dialog, new DialogClickEventArgs()); dialog.Dismiss(); };
                dialog.buttons[(int)which] = button;
                return this;
            }
        }
    }
}
