/*
 * Shows one survey's title and its questions. The title is built from the Intent extras. The
 * questions come from Select_Questions for the S_OR_AID extra, are deserialized from JSON into
 * Adapters.Questions and are written one per line into a TextView. A failed call shows a toast and
 * leaves the question text as the layout sets it.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

namespace Survey
{
    /// <summary>
    /// One survey or advertisement, named by the extras of its row in survey_list, with its
    /// questions as the web service holds them.
    /// </summary>
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/AppTheme")]
    public class user_show_survey : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.user_show_survey);
            string product_name = Intent.GetStringExtra("product_name");
            string StudyType = Intent.GetStringExtra("StudyType");
            // Without this extra the id falls back to 0, and 0 is still sent to the service.
            int S_OR_AID = Intent.GetIntExtra("S_OR_AID", 0);
            FindViewById<TextView>(Resource.Id.product_name).Text = product_name + " (" + StudyType + ")";
            TextView questions = FindViewById<TextView>(Resource.Id.questions);

            var api = new mobileapi.mobileapi();
            api.Select_QuestionsCompleted += (sender, e) =>
            {
                if (e.Error != null)
                {
                    Toast.MakeText(this, e.Error.Message, ToastLength.Long).Show();
                    return;
                }
                var items = JsonConvert.DeserializeObject<List<Adapters.Questions>>(e.Result);
                // Example: questions 1 "Age?" and 2 "Sex?" show as "1. Age?" and "2. Sex?" on two
                // lines, in the order the reply lists them.
                questions.Text = string.Join("\n", items.Select(q => q.Question_No + ". " + q.Question_Text));
            };
            api.Select_QuestionsAsync(S_OR_AID);
        }
    }
}
