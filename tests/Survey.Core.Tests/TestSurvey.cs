using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Survey.Core;
using Xunit;

// The tests share the survey folder under HOME, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Survey.Core.Tests
{
    /// <summary>
    /// The main view model with its message boxes answered by the test: messages are recorded and
    /// yes/no questions get YesOrNo.
    /// </summary>
    public class TestMainViewModel : MainViewModel
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "survey-core-tests-" + Guid.NewGuid());

        static TestMainViewModel()
        {
            // Personal (and so Personal/SurveysData) lies under HOME on this platform; it counts
            // only once the folder exists.
            Environment.SetEnvironmentVariable("HOME", Home);
            var personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify);
            Directory.CreateDirectory(Path.Combine(personal, "SurveysData"));
        }

        public List<string> Messages { get; } = new List<string>();
        public bool YesOrNo { get; set; } = true;

        public override void GetConfirm(string message, string caption) => Messages.Add(message);

        public override bool GetYesOrNo(string message, string caption)
        {
            Messages.Add(message);
            return YesOrNo;
        }

        public SurveyManagerViewModel Manager => (SurveyManagerViewModel)CurrentPageViewModel;

        /// <summary>
        /// A survey made through the designer's commands: the main section "Dotazník" and the
        /// sections "A", "B", ... each with one question "Q" + name holding the answers
        /// name + "1", name + "2", name + "3".
        /// </summary>
        public SurveyViewModel NewSurvey(params string[] sections)
        {
            Manager.AddElementCommand.Execute(Manager);
            var survey = Manager.ElementsList.Last();
            survey.Text = "Dotazník";
            survey.RemoveElementCommand.Execute(survey.ElementsList[1]);
            foreach (var name in sections)
            {
                survey.AddElementCommand.Execute(survey);
                var section = survey.ElementsList.Last();
                section.Text = name;
                section.AddElementCommand.Execute(section);
                var question = section.ElementsList.Last();
                question.Text = "Q" + name;
                question.AddElementCommand.Execute(question);
                question.AddElementCommand.Execute(question);
                for (int i = 0; i < 3; i++)
                {
                    question.ElementsList[i].Text = name + (i + 1);
                }
            }
            return survey;
        }
    }

    public static class SurveyExtensions
    {
        public static SectionViewModel Section(this SurveyViewModel survey, string name) =>
            survey.ElementsList.Single(x => x.Text == name);

        public static AnswerViewModel Answer(this SurveyViewModel survey, string text) =>
            survey.ElementsList.SelectMany(x => x.ElementsList).SelectMany(x => x.ElementsList).Single(x => x.Text == text);
    }
}
