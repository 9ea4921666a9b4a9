/*
 * Shows one web address in a WebView; the address comes from the Intent's "page" string extra and
 * is loaded as soon as the layout is set.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Webkit;

namespace Survey
{
    /// <summary>
    /// Shows the page whose address the "page" extra carries.
    /// </summary>
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/AppTheme")]
    public class webview : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.webview);
            FindViewById<WebView>(Resource.Id.web).LoadUrl(Intent.GetStringExtra("page"));
        }
    }
}
