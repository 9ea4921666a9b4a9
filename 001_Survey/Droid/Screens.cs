// Screens that MainActivity, register and SimpleStringRecyclerViewAdapter_ open; not written yet.
using Android.App;
using Android.Support.V7.App;

namespace Survey
{
    [Activity] public class survey_list : AppCompatActivity { }
    [Activity] public class Advertise_list : AppCompatActivity { }
    [Activity] public class Survey_form : AppCompatActivity { }
    [Activity] public class ad_advertise : AppCompatActivity { }
    [Activity] public class webview : AppCompatActivity { }
    [Activity] public class users_register : AppCompatActivity { }
    [Activity] public class business_register : AppCompatActivity { }
    [Activity] public class user_show_survey : AppCompatActivity { }
}
