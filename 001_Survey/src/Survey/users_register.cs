/*
 * Registers an account. The button sends the user name, password and UserType to the web service.
 * Only a reply of true stores those three values in the default shared preferences, starts
 * MainActivity and closes this page. An error or a false reply shows a toast and leaves the form
 * as it is for another try. Subclasses change only UserType.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

namespace Survey
{
    /// <summary>
    /// Registers a member with the web service, keeps the account in the default preferences and
    /// opens MainActivity, whose grid follows the stored UserType.
    /// </summary>
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/AppTheme")]
    public class users_register : AppCompatActivity
    {
        EditText user_name;
        EditText password;

        /// <summary>
        /// 7 for members; business_register registers businesses (6).
        /// </summary>
        protected virtual int UserType
        {
            get { return 7; }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.users_register);
            user_name = FindViewById<EditText>(Resource.Id.user_name);
            password = FindViewById<EditText>(Resource.Id.password);
            FindViewById<Button>(Resource.Id.register_button).Click += Register_Click;
        }

        private void Register_Click(object sender, EventArgs e)
        {
            // A new client per click, so each click's handler sits on its own instance and
            // repeated clicks do not stack handlers.
            var api = new mobileapi.mobileapi();
            api.RegisterCompleted += (s, a) =>
            {
                // Error is checked first because reading Result after a failed call throws; a
                // false Result is reported as the name already being registered.
                if (a.Error != null || !a.Result)
                {
                    Toast.MakeText(this, a.Error != null ? a.Error.Message : "اسم المستخدم مسجل من قبل", ToastLength.Long).Show();
                    return;
                }
                ISharedPreferencesEditor prefEditor = PreferenceManager.GetDefaultSharedPreferences(this).Edit();
                prefEditor.PutString("UserName", user_name.Text);
                prefEditor.PutString("Password", password.Text);
                prefEditor.PutInt("UserType", UserType);
                // Apply updates the in-memory preferences at once and writes them to disk in the
                // background.
                prefEditor.Apply();
                this.StartActivity(new Intent(this, typeof(MainActivity)));
                // Finishing removes the form from the back stack, so Back from MainActivity does
                // not return to it.
                Finish();
            };
            api.RegisterAsync(user_name.Text, password.Text, UserType);
        }
    }
}
