using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Survey.Adapters;

namespace Survey
{
    /// <summary>
    /// A business writes a survey here: its questions are kept in the local store until the survey
    /// is sent to the web service, which empties the store.
    /// </summary>
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/AppTheme")]
    public class Survey_form : AppCompatActivity
    {
        readonly Adpters.DataBase db = new Adpters.DataBase();
        EditText product_name;
        EditText question_no;
        EditText question_text;
        EditText answer_type;
        TextView questions;

        /// <summary>
        /// The kind of study sent; ad_advertise sends an advertisement's survey.
        /// </summary>
        protected virtual string StudyType
        {
            get { return "Survey"; }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.survey_form);
            product_name = FindViewById<EditText>(Resource.Id.product_name);
            question_no = FindViewById<EditText>(Resource.Id.question_no);
            question_text = FindViewById<EditText>(Resource.Id.question_text);
            answer_type = FindViewById<EditText>(Resource.Id.answer_type);
            questions = FindViewById<TextView>(Resource.Id.questions);
            FindViewById<Button>(Resource.Id.add).Click += Add_Click;
            FindViewById<Button>(Resource.Id.send).Click += Send_Click;
            db.CreteDataBase();
            ShowQuestions();
        }

        void ShowQuestions()
        {
            questions.Text = string.Join("\n", db.SelectFromQuestions().Select(q => q.Question_No + ". " + q.Question_Text + " (" + q.Answer_Type + ")"));
        }

        /// <summary>
        /// Stores the question written; one with a number already stored replaces that question.
        /// </summary>
        private void Add_Click(object sender, EventArgs e)
        {
            int number, type;
            if (!int.TryParse(question_no.Text, out number) || !int.TryParse(answer_type.Text, out type))
            {
                Toast.MakeText(this, "رقم السؤال ونوع الإجابة أرقام", ToastLength.Short).Show();
                return;
            }
            if (db.SelectFromQuestions().Any(q => q.Question_No == number))
                db.update_questions(number, question_text.Text, type);
            else
                db.InsertIntoQuestions(new Questions { Question_No = number, Question_Text = question_text.Text, Answer_Type = type });
            question_no.Text = question_text.Text = answer_type.Text = "";
            ShowQuestions();
        }

        /// <summary>
        /// Sends the survey under a new unique id, asks the service for the id it gave that survey,
        /// then sends each question with it; once all are sent the store is emptied and the form
        /// closes.
        /// </summary>
        private void Send_Click(object sender, EventArgs e)
        {
            var list = db.SelectFromQuestions();
            if (list.Count == 0)
            {
                Toast.MakeText(this, "أضف سؤالا", ToastLength.Short).Show();
                return;
            }
            string S_A_UniqueID = Guid.NewGuid().ToString();
            int left = list.Count;
            var api = new mobileapi.mobileapi();
            api.Add_SurveyCompleted += (s, a) =>
            {
                if (!Failed(a, a.Error == null && a.Result))
                    api.Select_A_S_UniqueAsync(S_A_UniqueID);
            };
            api.Select_A_S_UniqueCompleted += (s, a) =>
            {
                if (!Failed(a, a.Error == null && a.Result > 0))
                    foreach (var q in list)
                        api.ADD_QuestionsAsync(a.Result, q.Question_No, q.Question_Text, q.Answer_Type);
            };
            api.ADD_QuestionsCompleted += (s, a) =>
            {
                if (!Failed(a, a.Error == null && a.Result) && --left == 0)
                {
                    db.DeleteAllQuestions();
                    Toast.MakeText(this, "تم الإرسال", ToastLength.Short).Show();
                    Finish();
                }
            };
            api.Add_SurveyAsync(product_name.Text, StudyType, S_A_UniqueID);
        }

        bool Failed(System.ComponentModel.AsyncCompletedEventArgs e, bool done)
        {
            if (!done)
                Toast.MakeText(this, e.Error != null ? e.Error.Message : "لم يتم الإرسال", ToastLength.Long).Show();
            return !done;
        }
    }
}
