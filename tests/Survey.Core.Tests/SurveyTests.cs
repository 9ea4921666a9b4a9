/*
 * Tests for building, saving, filling in and reporting on surveys, each made by
 * TestMainViewModel.NewSurvey with the given section names. SurveyWithRequiredNameAndQuestion adds
 * a respondent field and makes section A's first question required and included in the report.
 * Fill walks one respondent through the start, the field, A's answer, B and the end page. The
 * facts check validation messages, files written to disk, the stored respondent answers, and the
 * return to the survey manager.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Survey.Core;
using Xunit;

namespace Survey.Core.Tests
{
    public class SurveyTests
    {
        private readonly TestMainViewModel _main = new TestMainViewModel();

        [Fact]
        public void Question_NeedsTextAndTwoAnswers_AndARequiredOneAnAnswer()
        {
            var survey = _main.NewSurvey("A");
            var section = survey.Section("A");
            section.AddElementCommand.Execute(section);
            var question = section.ElementsList.Last();
            // The new question comes after the section's first question, so its Id is 2.
            Assert.Equal(2, question.Id);
            // It is invalid without text and still invalid with text alone. Adding one answer
            // makes it valid.
            Assert.False(question.IsValid);
            question.Text = "Kolik?";
            Assert.False(question.IsValid);
            question.AddElementCommand.Execute(question);
            Assert.True(question.IsValid);

            // RequiredHasAnswerCheck is true only for a required question with nothing checked.
            // Checking an answer raises PropertyChanged for it and turns it false.
            Assert.False(question.RequiredHasAnswerCheck);
            question.Required = true;
            Assert.True(question.RequiredHasAnswerCheck);
            var raised = new List<string>();
            question.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            question.ElementsList[1].Checked = true;
            Assert.Contains(nameof(QuestionViewModel.RequiredHasAnswerCheck), raised);
            Assert.False(question.RequiredHasAnswerCheck);
        }

        [Fact]
        public void Save_RefusesAnInvalidQuestionAndNamesIt()
        {
            var survey = _main.NewSurvey("A");
            var section = survey.Section("A");
            // Removing the first answer twice leaves the first question short of answers, so the
            // save must refuse it.
            section.ElementsList[0].RemoveElementCommand.Execute(section.ElementsList[0].ElementsList[0]);
            section.ElementsList[0].RemoveElementCommand.Execute(section.ElementsList[0].ElementsList[0]);

            survey.SaveCommand.Execute(null);

            Assert.Contains("Sekce: A, otázka číslo: 1", _main.Messages.Single());
            // A refused save writes no file.
            Assert.False(File.Exists(DataSerialization.GetPath(survey)));
        }

        [Fact]
        public void DeepCopy_CopiesTheTextsAndSharesTheOwner()
        {
            var survey = _main.NewSurvey("A");
            var source = new RespondentInfo(survey) { LabelText = "Jméno", RespondentText = "Jan", Required = false };

            // DeepCopy is given the source as its argument. The copy keeps the texts as they were
            // at copy time, so a later change to the source does not reach it, and it shares the
            // same owner survey.
            var copy = source.DeepCopy(source);
            source.RespondentText = "Petr";

            Assert.NotSame(source, copy);
            Assert.Equal("Jméno", copy.LabelText);
            Assert.Equal("Jan", copy.RespondentText);
            Assert.False(copy.Required);
            Assert.Same(survey, copy.OwnerSurvey);
        }

        private SurveyViewModel SurveyWithRequiredNameAndQuestion()
        {
            var survey = _main.NewSurvey("A", "B");
            survey.AddRespondentInfoCommand.Execute(null);
            survey.RespondentInfo[0].LabelText = "Jméno";
            survey.Section("A").ElementsList[0].Required = true;
            survey.Section("A").ElementsList[0].InReport = true;
            return survey;
        }

        /// <summary>
        /// Start, fill the field, enter A, check the answer, then move to B, to the end page, and
        /// one last step that stores the answers. The number of NextSectionCommand calls must match
        /// this walk.
        /// </summary>
        private void Fill(SurveyViewModel survey, string name, string answer)
        {
            survey.StartOfSurveyCommand.Execute(null);
            survey.RespondentInfo[0].RespondentText = name;
            survey.NextSectionCommand.Execute(null);
            survey.Answer(answer).Checked = true;
            survey.NextSectionCommand.Execute(null);
            survey.NextSectionCommand.Execute(null);
            survey.NextSectionCommand.Execute(null);
        }

        [Fact]
        public void WalkThrough_AsksForRequiredInputAndEndsInRespondentAnswers()
        {
            var survey = SurveyWithRequiredNameAndQuestion();
            survey.StartOfSurveyCommand.Execute(null);
            Assert.True(survey.IsStartOfSurvey);
            Assert.Same(survey, _main.CurrentPageViewModel);

            // Next is refused while the required field is empty, and a message says why.
            survey.NextSectionCommand.Execute(null);
            Assert.Equal("Vyplňte povinné údaje o respondentovi.", _main.Messages.Last());
            Assert.False(survey.RespondentInfo[0].IsValid);
            survey.RespondentInfo[0].RespondentText = "Jan";
            survey.NextSectionCommand.Execute(null);
            Assert.Equal("A", survey.ActualSection.Text);

            survey.NextSectionCommand.Execute(null);
            Assert.Equal("Odpovězte na povinné otázky.", _main.Messages.Last());
            survey.Answer("A2").Checked = true;
            survey.NextSectionCommand.Execute(null);
            Assert.Equal("B", survey.ActualSection.Text);
            survey.NextSectionCommand.Execute(null);
            // After the last section comes an end page. The next step stores the answers, unchecks
            // the survey's answers, saves the file and returns to the manager.
            Assert.True(survey.IsEndOfSurvey);
            survey.NextSectionCommand.Execute(null);

            var answers = survey.RespondentAnswersList.ElementsList.Single();
            // WalkTrought lists the sections visited, in order, and CheckedAnswers holds only the
            // answers that were checked.
            Assert.Equal(new[] { "A", "B" }, answers.WalkTrought.Select(x => x.Text));
            Assert.Equal(new[] { "A2" }, answers.CheckedAnswers.Select(x => x.Text));
            Assert.Equal("Jan", answers.RespondentInfo.Single().RespondentText);
            Assert.Same(survey.RespondentAnswersList, answers.OwnerList);
            Assert.False(survey.Answer("A2").Checked);
            Assert.Same(_main.Manager, _main.CurrentPageViewModel);
            Assert.True(File.Exists(DataSerialization.GetPath(survey)));
        }

        [Fact]
        public void Results_ShowTheActiveRespondentsAnswersUntilBack()
        {
            var survey = SurveyWithRequiredNameAndQuestion();
            survey.ResultsCommand.Execute(null);
            // With no respondents yet, Results only shows a message and opens nothing.
            Assert.Equal("Dotazník zatím nikdo nevyplnil.", _main.Messages.Single());
            Fill(survey, "Jan", "A1");
            Fill(survey, "Eva", "A3");

            survey.ResultsCommand.Execute(null);
            Assert.Same(survey.RespondentAnswersList, _main.CurrentPageViewModel);
            // Opening the results checks the first respondent's answers in the survey. Picking
            // another respondent replaces those checks with theirs.
            Assert.True(survey.Answer("A1").Checked);
            survey.RespondentAnswersList.ActiveRespondent = survey.RespondentAnswersList.ElementsList[1];
            Assert.False(survey.Answer("A1").Checked);
            Assert.True(survey.Answer("A3").Checked);

            // Back unchecks the answers, leaves results mode and returns to the manager.
            survey.RespondentAnswersList.ActiveRespondent.BackCommand.Execute(null);
            Assert.False(survey.Answer("A3").Checked);
            Assert.False(EditingHelper.Instance.Results);
            Assert.Same(_main.Manager, _main.CurrentPageViewModel);
        }

        [Fact]
        public void SaveReport_WritesRespondentInfoAndTheReportedQuestions()
        {
            var survey = SurveyWithRequiredNameAndQuestion();
            Fill(survey, "Jan; st.", "A2");
            var answers = survey.RespondentAnswersList.ElementsList.Single();
            var path = Path.Combine(DataSerialization.Folder, "report.csv");

            answers.SaveReport(path);
            // The fields are separated by ';', and a value that contains ';' is quoted. Only the
            // question marked for the report appears, as its text followed by the checked answer.
            Assert.Equal(new[] { "Jméno;\"Jan; st.\"", "QA;A2" }, File.ReadAllLines(path));

            // An empty path writes nothing and shows a message instead.
            answers.SaveReport("");
            Assert.Equal("Nebyla zvolena cesta.", _main.Messages.Last());
        }

        [Fact]
        public void SavedSurvey_LoadsWithItsLogicLeadingWhereItDid()
        {
            var survey = _main.NewSurvey("A", "B", "C");
            survey.LogicCommand.Execute(null);
            var page = survey.LogicFlow.LogicPage;
            var condition = page.ElementsList.Single();
            condition.SelectedAndAnswers = new ObservableCollection<AnswerViewModel> { survey.Answer("A1") };
            condition.SelectedToSection = survey.Section("C");
            condition.SelectedElseSection = survey.Section("B");
            // On pages B and C the condition and the else branch both end the survey, so the logic
            // has no cycle and saves as valid.
            foreach (var end in survey.LogicFlow.ConditionPages.Skip(1).Select(x => x.ElementsList[0]))
            {
                end.SelectedOrAnswers.Add(end.AllTheAnswersInSection[0]);
                end.EndSectionCheck = true;
                end.ElseEndSectionCheck = true;
            }
            survey.LogicFlow.SaveLogicCommand.Execute(null);
            Assert.True(survey.LogicFlow.IsValidLogic);

            // A new TestMainViewModel reads the saved surveys back, and the survey is found by its
            // Uuid.
            var loaded = new TestMainViewModel().Manager.ElementsList.Single(x => x.Uuid == survey.Uuid);

            Assert.Equal("Dotazník", loaded.Text);
            var a = loaded.Section("A");
            Assert.Same(loaded, a.OwnerSurvey);
            // After loading, the links are restored: section A's Logic is the first page of the
            // loaded flow, and its AND condition still picks C when A1 is checked and B otherwise.
            Assert.Same(a.Logic, loaded.LogicFlow.ConditionPages[0]);
            loaded.Answer("A1").Checked = true;
            Assert.Same(loaded.Section("C"), a.Logic.GetNextSection());
            loaded.Answer("A1").Checked = false;
            Assert.Same(loaded.Section("B"), a.Logic.GetNextSection());
            Assert.True(a.Logic.ElementsList[0].IsValid);
        }
    }
}
