/*
 * Offers a choice between two registration paths: one image opens users_register and the other
 * opens business_register. Both handlers are attached in OnCreate after the layout is set. Neither
 * handler finishes this activity, so back returns here.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using Android.Views.Animations;
using Android.Preferences;

namespace Survey
{
    [Activity(Label = "", WindowSoftInputMode = Android.Views.SoftInput.AdjustPan, Theme = "@style/AppTheme")]
    public class register : AppCompatActivity
    {
        ImageView users_register;
        ImageView business_holder;
        /// <summary>
        /// The ids button1 and imageView2 must exist in the register layout as ImageViews.
        /// Otherwise FindViewById returns null and the Click subscriptions throw.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.register);
            users_register = FindViewById<ImageView>(Resource.Id.button1);
            business_holder = FindViewById<ImageView>(Resource.Id.imageView2);
            users_register.Click += Users_register_Click;
            business_holder.Click += Business_holder_Click;
        }

        private void Business_holder_Click(object sender, EventArgs e)
        {
            var i = new Android.Content.Intent(this, typeof(business_register));
            this.StartActivity(i);
        }

        /// <summary>
        /// typeof here names the users_register activity class, not the ImageView field of the same
        /// name, because type lookup ignores fields.
        /// </summary>
        private void Users_register_Click(object sender, EventArgs e)
        {
            var i = new Android.Content.Intent(this, typeof(users_register));
            this.StartActivity(i);
        }
    }
}
