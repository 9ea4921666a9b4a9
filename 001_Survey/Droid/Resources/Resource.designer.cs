// The app's resource ids (Android's R), for the files in Resources/.
[assembly: global::Android.Runtime.ResourceDesignerAttribute("Survey.Resource", IsApplication = true)]

namespace Survey
{
    public partial class Resource
    {
        public partial class Attribute
        {
            public const int selectableItemBackground = 0x7f010000;
        }

        public partial class Dimension
        {
            public const int navigation_view_width = 0x7f050000;
        }

        public partial class Drawable
        {
            public const int icon = 0x7f020000;
            public const int ic_equalizer = 0x7f020001;
            public const int ic_ic_local_play = 0x7f020002;
            public const int ic_person = 0x7f020003;
            public const int ic_social_share = 0x7f020004;
            public const int ic_subdirectory_arrow_left = 0x7f020005;
            public const int ic_subject = 0x7f020006;
        }

        public partial class Id
        {
            public const int action_search = 0x7f080000;
            public const int add = 0x7f080001;
            public const int android_gridview_image = 0x7f080002;
            public const int android_gridview_text = 0x7f080003;
            public const int answer_type = 0x7f080004;
            public const int btnYes = 0x7f080005;
            public const int button1 = 0x7f080006;
            public const int drawerLayout = 0x7f080007;
            public const int gridView1 = 0x7f080008;
            public const int imageView2 = 0x7f080009;
            public const int listitemtext = 0x7f08000a;
            public const int password = 0x7f08000b;
            public const int product_name = 0x7f08000c;
            public const int question_no = 0x7f08000d;
            public const int question_text = 0x7f08000e;
            public const int questions = 0x7f08000f;
            public const int recycler = 0x7f080010;
            public const int recyclerView = 0x7f080011;
            public const int register_button = 0x7f080012;
            public const int send = 0x7f080013;
            public const int submit = 0x7f080014;
            public const int TitleName = 0x7f080015;
            public const int toolbar = 0x7f080016;
            public const int txt = 0x7f080017;
            public const int user_name = 0x7f080018;
            public const int web = 0x7f080019;
        }

        public partial class Layout
        {
            public const int about1 = 0x7f030000;
            public const int activity_main = 0x7f030001;
            public const int Dialog_policy = 0x7f030002;
            public const int gridview_layout = 0x7f030003;
            public const int homescreen_drawer_item = 0x7f030004;
            public const int register = 0x7f030005;
            public const int simple_list_item_1new = 0x7f030006;
            public const int survey_form = 0x7f030007;
            public const int survey_list = 0x7f030008;
            public const int user_show_survey = 0x7f030009;
            public const int users_register = 0x7f03000a;
            public const int webview = 0x7f03000b;
        }

        public partial class Menu
        {
            public const int top_menu = 0x7f0b0000;
        }

        public partial class String
        {
            public const int app_name = 0x7f060000;
        }
    }
}
