using Android.App;
using Android.Views;

namespace Survey
{
    /// <summary>
    /// Registers a business, as users_register registers a member.
    /// </summary>
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/AppTheme")]
    public class business_register : users_register
    {
        protected override int UserType
        {
            get { return 6; }
        }
    }
}
