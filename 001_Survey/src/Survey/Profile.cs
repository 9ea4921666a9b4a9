/*
 * Shows the static about1 layout as the profile screen, opened from the home drawer's profile
 * entry; it keeps no state.
 */
using Android.App;
using Android.Content;

using Android.OS;

using Android.Support.V7.Widget;
using Android.Support.Design.Widget;

using Android.Views;
using Android.Widget;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V4.Widget;
using Android.Views.InputMethods;
using System.Net.Http;

using System.Json;
using Grantland.Widget;
using Android.Preferences;
using Android.Provider;
using Android.Graphics;
using Java.IO;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Content.PM;
using Android.Net;
using Square.Picasso;
using Java.Text;
using Java.Util;

namespace Survey
{
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/AppTheme")]
    public class profile : AppCompatActivity
    {
        /// <summary>
        /// Only sets the content view; whatever the screen shows comes from the about1 layout
        /// itself.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.about1);
        }
    }
}
