/*
 * Builds the home screen: a grid of actions chosen by the stored user type, and a side drawer list
 * of information and account entries. OnCreate reads UserType and UserName from the default shared
 * preferences. It picks one of two label/icon array pairs for the grid and wires a click handler
 * that matches the tapped label text against literals, then shows an intro dialog or launches
 * another activity. The drawer list is fed by HomeScreenAdapter over tableItems, and
 * OnListItemClick uses the tapped position to look up the TableItem in that same list. The
 * toolbar's action_search item opens the drawer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Java.Lang;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.Design.Widget;
using Android.Widget;
using Android.OS;
using Android.Support.V7.App;
using Android.Graphics;
using Android.Content;
using Newtonsoft.Json.Linq;
using Android.Support.V7.Widget;
using Square.Picasso;
using System.Json;
using System.Net.Http;
using Grantland.Widget;
using Android.Views;
using Android.Preferences;
using Android.Views.InputMethods;

namespace Survey
{
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, MainLauncher = false, Icon = "@drawable/icon", Theme = "@style/AppTheme")]
    public class MainActivity : AppCompatActivity
    {
        Android.Support.V7.Widget.Toolbar toolbar;
        string[] Titles = new string[] { "الملف الشخصي", "سياسة الخصوصية", "شروط الإستخدام", "رؤيتنا", "قيمنا", "أهدافنا", "كيفية التعامل مع التطبيق", "إتصل بنا" };
        private BottomSheetBehavior user_message_sheet;
        ListView recyclerView;
        RecyclerView.Adapter adapter;
        RecyclerView.LayoutManager layoutManager;
        DrawerLayout drawer;
        Android.Support.V7.App.ActionBarDrawerToggle drawerToggle;
        FrameLayout userMessage_;
        /// <summary>
        /// Grid labels for user type 6, passed to the adapter together with imageId; both have six
        /// entries. The click handler compares against these exact strings, so editing a label here
        /// also means editing its comparison below.
        /// </summary>
        string[] gridViewString = {
            "إضافة إعلان",
            "إضافة إستطلاع رأي",
            "إعلاناتي",
            "إستطلاعاتي",
            "طلباتي",
            "عرض النتائج",
        };
        int[] imageId = {
            Resource.Drawable.ic_social_share,
            Resource.Drawable.ic_subject,
            Resource.Drawable.ic_person,
            Resource.Drawable.ic_ic_local_play,
            Resource.Drawable.ic_subdirectory_arrow_left,
             Resource.Drawable.ic_equalizer
        };
        /// <summary>
        /// Two-entry label set for user type 7, paired with imageId2. As with gridViewString, the
        /// click handler matches these exact strings.
        /// </summary>
        string[] gridViewString2 = {
            "إعلانات",
            "إستطلاع راي",
        };
        int[] imageId2 = {
            Resource.Drawable.ic_social_share,
            Resource.Drawable.ic_subject,
        };
        GridView gridView;
        ImageView imageView2;
        /// <summary>
        /// Drawer entries. The same list instance goes to HomeScreenAdapter, so a clicked position
        /// indexes straight back into it in OnListItemClick.
        /// </summary>
        List<TableItem> tableItems;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);

            toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);

            gridView = FindViewById<GridView>(Resource.Id.gridView1);
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // UserType defaults to 0 when it was never stored. Only 6 and 7 get a grid adapter and
            // click handler below, so any other value leaves the grid empty and inert.
            int UserType = prefs.GetInt("UserType", 0);
            // Used only in the greeting of the type 7 dialogs; a missing value gives the greeting
            // word alone.
            string Username = prefs.GetString("UserName", "");
            string Password = prefs.GetString("Password", "");

            // Type 7 gets the two-entry grid, and each entry shows a greeting dialog before
            // opening its list screen.
            if (UserType == 7)
            {
                Survey.Adpters.CustomGridViewAdapter2 adapter = new Survey.Adpters.CustomGridViewAdapter2(this, gridViewString2, imageId2);
                gridView.Adapter = adapter;
                gridView.ItemClick += delegate (object s, AdapterView.ItemClickEventArgs e)
                {
                    // Dispatch is by label text, not by position. e.Position indexes
                    // gridViewString2 because the adapter was built from that array.
                    if (gridViewString2[e.Position] == "إستطلاع راي")
                    {

                        // Dialog_policy is reused for every intro dialog. The view with id btnYes
                        // is an AutofitTextView that holds the body text, and txt holds the
                        // greeting.
                        View v = LayoutInflater.From(this).Inflate(Resource.Layout.Dialog_policy, null);
                        AutofitTextView msg = v.FindViewById<AutofitTextView>(Resource.Id.btnYes);
                        TextView txt = v.FindViewById<TextView>(Resource.Id.txt);
                        txt.Text = Username + "مرحبا";
                        msg.Text = "بهدف التعرف على مستوى جودة الخدمة المقدمة من ADSurvey وقياس درجة رضى المتعاملين مع خدماتها ,و بغرض التحسين و التطوير و الارتقاء بالخدمات .نأمل منك تعبئة الاستبيان المرفق ليتسنى لنا قياس مستوى الرضى لديك, شاكرين لك تعاونك و مقدرين دعمك و ارائك من اجل الوصول الى رضاك.";
                        Android.Support.V7.App.AlertDialog.Builder Dialog = new Android.Support.V7.App.AlertDialog.Builder(this);
                        Dialog.SetView(v);
                        // SetCancelable(false) stops the back key and outside touches from closing
                        // the dialog. The neutral button, which also starts the next activity, is
                        // its only way out.
                        Dialog.SetCancelable(false)
                             .SetNeutralButton("إذهب للإستبيان", delegate
                             {
                                 var i = new Android.Content.Intent(this, typeof(survey_list));
                                 this.StartActivity(i);
                             });
                        var diaolog_ = Dialog.Create();
                        diaolog_.Show();
                    }
                    if (gridViewString2[e.Position] == "إعلانات")
                    {
                        View v = LayoutInflater.From(this).Inflate(Resource.Layout.Dialog_policy, null);
                        AutofitTextView msg = v.FindViewById<AutofitTextView>(Resource.Id.btnYes);
                        TextView txt = v.FindViewById<TextView>(Resource.Id.txt);
                        txt.Text = Username + "مرحبا";
                        msg.Text = "بهدف التعرف على مستوي جود الخدمة المقدمة وقياس درجة رضى ADSurvey من المتعاملين مع خدماتها، وبغرض التحسين والتطوير والارتقاء بالخدمات. نأمل منك مشاهدة الاعلان التالي ومن ثم تعبئة الاستبيان المرفق ليتسني لنا قياس مستوى الرضى لديك، شاكرين لك تعاونك ومقدرين دعمك وآرائك من اجل الوصول الى رضاك.";
                        Android.Support.V7.App.AlertDialog.Builder Dialog = new Android.Support.V7.App.AlertDialog.Builder(this);
                        Dialog.SetView(v);
                        Dialog.SetCancelable(false)
                             .SetNeutralButton("إذهب للإعلان", delegate
                             {
                                 var i = new Android.Content.Intent(this, typeof(Advertise_list));
                                 this.StartActivity(i);
                             });
                        var diaolog_ = Dialog.Create();
                        diaolog_.Show();
                    }
                };
            }

            if (UserType == 6)
            {
                // Type 6 gets the six-entry grid. Only three labels are handled below, so tapping
                // any of the other three does nothing.
                Survey.Adpters.CustomGridViewAdapter adapter = new Survey.Adpters.CustomGridViewAdapter(this, gridViewString, imageId);
                gridView.Adapter = adapter;
                gridView.ItemClick += delegate (object s, AdapterView.ItemClickEventArgs e)
                {
                    if (gridViewString[e.Position] == "إضافة إستطلاع رأي")
                    {

                        View v = LayoutInflater.From(this).Inflate(Resource.Layout.Dialog_policy, null);
                        AutofitTextView msg = v.FindViewById<AutofitTextView>(Resource.Id.btnYes);
                        TextView txt = v.FindViewById<TextView>(Resource.Id.txt);
                        // Unlike the type 7 dialogs, this greeting is fixed text and does not
                        // include the stored user name.
                        txt.Text = "ADSueveyمرحبا";
                        msg.Text = "يطيب لنا نحن شركة Survey أن نتقدم لكم بوافر الشكر والتقدير على اختياركم لنا للقيام بعمل استطلاع راي لمنتجاتكم. نأمل منكم تعبئة نموذج إستطلاع الراي حتي يتسني لنا مراجعته ونشره لتحقيق أهدافكم، شاكرين لكم تعاونكم ومقدرين اختياركم لنا لإجراء الدراسة المطلوبة.";
                        Android.Support.V7.App.AlertDialog.Builder Dialog = new Android.Support.V7.App.AlertDialog.Builder(this);
                        Dialog.SetView(v);
                        Dialog.SetCancelable(false)
                             .SetNeutralButton("تعبئة نموذج إستطلاع راي", delegate
                             {
                                 var i = new Android.Content.Intent(this, typeof(Survey_form));
                                 this.StartActivity(i);
                             });
                        var diaolog_ = Dialog.Create();
                        diaolog_.Show();
                    }
                    if (gridViewString[e.Position] == "إضافة إعلان")
                    {
                        View v = LayoutInflater.From(this).Inflate(Resource.Layout.Dialog_policy, null);
                        AutofitTextView msg = v.FindViewById<AutofitTextView>(Resource.Id.btnYes);
                        TextView txt = v.FindViewById<TextView>(Resource.Id.txt);
                        txt.Text = "ADSueveyمرحبا";
                        msg.Text = "يطيب لنا نحن شركة survey أن نتقدم لكم بوافر الشكر و التقدير على اختياركم لنا للقيام بترويج اعلانكم و عمل استطلاعرأي مصاحب له لمنجاتكم .نأمل منكم تحميل الإام في النافذة المخصصة له ثم تعبئة نمذج إستطلاع الرأي الخاصبه حتى يتسنى لنا مراجعته و نشره لتحقيق أهدافكم ,شاكرين لكم تعاونكم و مقدرين اختياركم لنا لنا لإجراء الدراسة المطلوبة.";
                        Android.Support.V7.App.AlertDialog.Builder Dialog = new Android.Support.V7.App.AlertDialog.Builder(this);
                        Dialog.SetView(v);
                        Dialog.SetCancelable(false)
                             .SetNeutralButton("إضافة نموذج الإعلان", delegate
                             {
                                 var i = new Android.Content.Intent(this, typeof(ad_advertise));
                                 this.StartActivity(i);
                             });
                        var diaolog_ = Dialog.Create();
                        diaolog_.Show();
                    }
                    // Opens survey_list directly with no intro dialog. This is the same screen
                    // type 7 reaches after its survey dialog.
                    if (gridViewString[e.Position] == "إستطلاعاتي")
                    {
                        var i = new Android.Content.Intent(this, typeof(survey_list));
                        this.StartActivity(i);
                    }
                };
            }

            // The toolbar becomes the action bar only if the layout contains it. The home/up
            // button stays off; the drawer is opened from the action_search menu item instead.
            if (toolbar != null)
            {
                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                SupportActionBar.SetHomeButtonEnabled(false);
            }
            recyclerView = FindViewById<ListView>(Resource.Id.recycler);

            // Caps the drawer list width so that navigation_view_width pixels of the screen stay
            // uncovered. Example: on a 1080-pixel-wide screen with a 280-pixel dimension, maxWidth
            // is 800, so a 900-pixel list becomes 800 and a 600-pixel list stays 600. A
            // match_parent width is -1 and passes through Min unchanged.
            var navViewWidth = (int)Resources.GetDimension(Resource.Dimension.navigation_view_width);
            var maxWidth = Resources.DisplayMetrics.WidthPixels - navViewWidth;
            recyclerView.LayoutParameters.Width = System.Math.Min(recyclerView.LayoutParameters.Width, maxWidth);

            // These headings are matched as literal text in OnListItemClick, so the text shown and
            // the behaviour are tied together. The privacy policy, terms of use, how-to and
            // contact entries have no branch there, so tapping them does nothing.
            tableItems = new List<TableItem>
            {
                new TableItem("الملف الشخصي"),
                new TableItem("سياسة الخصوصية"),
                new TableItem("شروط الإستخدام"),
                new TableItem("رؤيتنا"),
                new TableItem("قيمنا"),
                new TableItem("أهدافنا"),
                new TableItem("كيفية التعامل مع التطبيق"),
                new TableItem("إتصل بنا"),
                new TableItem("خروج"),
            };

            drawer = FindViewById<DrawerLayout>(Resource.Id.drawerLayout);
            recyclerView.Adapter = new HomeScreenAdapter(this, tableItems);
            recyclerView.ItemClick += OnListItemClick;
        }

        /// <summary>
        /// Resolves the tapped row to its TableItem and compares its Heading against literals. The
        /// profile branch opens profile, and the goals, values and vision branches open webview
        /// with a page address under the "page" extra. The exit branch asks for confirmation first.
        /// The checks are separate ifs, but the headings are distinct, so at most one runs.
        /// </summary>
        private void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var recivefriendrequest = tableItems[e.Position];
            if (recivefriendrequest.Heading == "الملف الشخصي")
            {
                var i = new Android.Content.Intent(this, typeof(profile));
                this.StartActivity(i);
            }
            if (recivefriendrequest.Heading == "أهدافنا")
            {
                var i = new Android.Content.Intent(this, typeof(webview));
                i.PutExtra("page", "http://info-site.example/Goals.aspx");
                this.StartActivity(i);
            }
            if (recivefriendrequest.Heading == "قيمنا")
            {
                var i = new Android.Content.Intent(this, typeof(webview));
                i.PutExtra("page", "http://info-site.example/Values.aspx");
                this.StartActivity(i);
            }

            if (recivefriendrequest.Heading == "رؤيتنا")
            {
                var i = new Android.Content.Intent(this, typeof(webview));
                i.PutExtra("page", "http://info-site.example/Vission.aspx");
                this.StartActivity(i);
            }

            if (recivefriendrequest.Heading == "خروج")
            {


                Android.Support.V7.App.AlertDialog.Builder alertDialog = new Android.Support.V7.App.AlertDialog.Builder(this);
                alertDialog.SetTitle("إغلاق التطبيق");
                alertDialog.SetMessage("هل أنت متأكد");
                alertDialog.SetPositiveButton("نعم", delegate
                {
                    // On confirmation, the "Yes" preference is overwritten with an empty string
                    // through Apply, which writes asynchronously. FinishAffinity then closes this
                    // activity and the activities below it in the current task that share its
                    // affinity.
                    ISharedPreferencesEditor prefEditor = PreferenceManager.GetDefaultSharedPreferences(this).Edit();
                    prefEditor.PutString("Yes", "");
                    prefEditor.Apply();
                    this.FinishAffinity();

                    alertDialog.Dispose();
                });
                alertDialog.SetNegativeButton("لا", delegate {
                    alertDialog.Dispose();
                });
                alertDialog.Show();
            }
        }

        /// <summary>
        /// Opens the drawer from its end edge: the right in left-to-right layouts, the left in
        /// right-to-left ones.
        /// </summary>
        private void ImageView2_Click(object sender, EventArgs e)
        {
            drawer.OpenDrawer(Android.Support.V4.View.GravityCompat.End);
        }

        /// <summary>
        /// Inflates top_menu into the action bar; returning true makes the menu visible.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.top_menu, menu);
            return true;
        }

        /// <summary>
        /// The item with id action_search opens the drawer from the end edge, and returning true
        /// marks it handled. Any other item goes to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            if (item.ItemId == Resource.Id.action_search)
            {
                drawer.OpenDrawer(Android.Support.V4.View.GravityCompat.End);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Row model for the drawer. Heading is both the displayed text and the key OnListItemClick
        /// matches on.
        /// </summary>
        public class TableItem
        {
            public string Heading;

            public TableItem(string Heading)
            {
                this.Heading = Heading;
            }
        }
        /// <summary>
        /// List adapter over the drawer entries. Each item id is its position, so ids stay stable
        /// only while the list is unchanged.
        /// </summary>
        public class HomeScreenAdapter : BaseAdapter<TableItem>
        {
            List<TableItem> items;
            Activity context;
            public HomeScreenAdapter(Activity context, List<TableItem> items)
            {
                this.context = context;
                this.items = items;
            }
            public override long GetItemId(int position)
            {
                return position;
            }
            public override TableItem this[int position]
            {
                get { return items[position]; }
            }
            public override int Count
            {
                get { return items.Count; }
            }

            /// <summary>
            /// Reuses convertView when the ListView offers one and inflates homescreen_drawer_item
            /// only otherwise. Either way the text is set again, so a recycled row never keeps an
            /// old heading. Inflating with a null parent means the row root's XML layout parameters
            /// are not applied.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var item = items[position];
                View view = convertView;
                if (view == null) // no view to re-use, create new
                    view = context.LayoutInflater.Inflate(Resource.Layout.homescreen_drawer_item, null);
                view.FindViewById<TextView>(Resource.Id.listitemtext).Text = item.Heading;
                return view;
            }
        }
    }
}
