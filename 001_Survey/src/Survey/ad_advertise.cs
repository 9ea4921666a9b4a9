using Android.App;
using Android.Views;

namespace Survey
{
    /// <summary>
    /// A business writes the survey of its advertisement here, as on Survey_form.
    /// </summary>
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/AppTheme")]
    public class ad_advertise : Survey_form
    {
        protected override string StudyType
        {
            get { return "Advertise"; }
        }
    }
}
