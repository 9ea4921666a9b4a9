using Android.App;
using Android.Views;

namespace Survey
{
    /// <summary>
    /// The advertisements the web service holds, listed as survey_list lists the surveys.
    /// </summary>
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/AppTheme")]
    public class Advertise_list : survey_list
    {
        protected override string StudyType
        {
            get { return "Advertise"; }
        }
    }
}
