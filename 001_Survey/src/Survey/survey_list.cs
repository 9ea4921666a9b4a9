/*
 * Lists the surveys of one study type. OnCreate sets up a vertical RecyclerView and asks the web
 * service for Select_Survey with StudyType. On completion it deserializes the JSON reply into
 * Adapters.surveys items for the adapter. A failed call shows a long toast and leaves the list
 * without an adapter.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

namespace Survey
{
    /// <summary>
    /// The surveys the web service holds, one row each; a row's button opens user_show_survey.
    /// </summary>
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/AppTheme")]
    public class survey_list : AppCompatActivity
    {
        RecyclerView recyclerView;

        /// <summary>
        /// The kind of study listed; Advertise_list lists the advertisements.
        /// </summary>
        protected virtual string StudyType
        {
            // A subclass overrides this to list another study type with the same page.
            get { return "Survey"; }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.survey_list);
            recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));

            var api = new mobileapi.mobileapi();
            // Attached before the request is sent; the client posts completion back to the UI
            // thread that started the call, so views can be touched here.
            api.Select_SurveyCompleted += (sender, e) =>
            {
                if (e.Error != null)
                {
                    Toast.MakeText(this, e.Error.Message, ToastLength.Long).Show();
                    return;
                }
                var items = JsonConvert.DeserializeObject<List<Adapters.surveys>>(e.Result);
                recyclerView.SetAdapter(new SimpleStringRecyclerViewAdapter_(this, items));
            };
            api.Select_SurveyAsync(StudyType);
        }
    }
}
