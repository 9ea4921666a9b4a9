/*
 * Tests for the logic-flow editor of a survey with three sections: editing one section's
 * condition, moving between logic pages, saving, and going back to editing. The constructor builds
 * sections A, B and C, runs LogicCommand and takes the LogicFlowViewModel that becomes the current
 * page, so each fact starts with unset conditions. The facts read shown messages from
 * _main.Messages and set _main.YesOrNo to answer confirmation prompts before they act.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Survey.Core;
using Xunit;

namespace Survey.Core.Tests
{
    public class LogicFlowTests
    {
        private readonly TestMainViewModel _main = new TestMainViewModel();
        private readonly SurveyViewModel _survey;
        private readonly LogicFlowViewModel _flow;

        public LogicFlowTests()
        {
            _survey = _main.NewSurvey("A", "B", "C");
            _survey.LogicCommand.Execute(null);
            _flow = (LogicFlowViewModel)_main.CurrentPageViewModel;
        }

        /// <summary>
        /// At first each section's logic page holds exactly one condition. Single throws if the
        /// page for the section, or its one condition, is missing.
        /// </summary>
        private ConditionsViewModel ConditionOf(string section) =>
            _flow.ConditionPages.Single(x => x.RelevantSection.Text == section).ElementsList.Single();

        [Fact]
        public void EditingACondition_OffersSectionsAndTellsWhatIsMissing()
        {
            var condition = ConditionOf("A");
            // The target list leaves out the condition's own section A. The answers offered are
            // A's own A1 to A3.
            Assert.Equal(new[] { "B", "C" }, condition.ToSection.Select(x => x.Text));
            Assert.Equal(new[] { "A1", "A2", "A3" }, condition.AllTheAnswersInSection.Select(x => x.Text));
            Assert.False(condition.IsValid);
            var message = condition.GetErrorMessage();
            // The message names the page and the condition's number, counted from 1. It also flags
            // the unset target ('Do sekce'), the unset else branch ('Jinak') and the empty answer
            // lists.
            Assert.Contains("Na stránce: A, podmínka číslo: 1", message);
            Assert.Contains("'Do sekce'", message);
            Assert.Contains("'Jinak'", message);
            Assert.Contains("ani v seznamu OR", message);

            condition.SelectedToSection = _survey.Section("B");
            // Once B is the target, the else list drops B as well, which leaves only C.
            Assert.Equal(new[] { "C" }, condition.ElseSection.Select(x => x.Text));
            condition.SelectedOrAnswers = new ObservableCollection<AnswerViewModel> { _survey.Answer("A1") };
            // IsEnabledChecks becomes true only when both the AND and the OR lists hold answers.
            // One OR answer leaves it false, and adding an AND answer turns it true.
            Assert.False(condition.IsEnabledChecks);
            condition.SelectedAndAnswers = new ObservableCollection<AnswerViewModel> { _survey.Answer("A2") };
            Assert.True(condition.IsEnabledChecks);
            // Ending the survey in the else branch supplies the last missing part, so the
            // condition becomes valid.
            condition.ElseEndSectionCheck = true;
            Assert.True(condition.IsValid);

            // Ticking the end box clears the chosen target section, and the condition stays valid
            // without one.
            condition.EndSectionCheck = true;
            Assert.Null(condition.SelectedToSection);
            Assert.True(condition.IsValid);
        }

        [Fact]
        public void SaveLogic_RefusesInvalidConditions()
        {
            _flow.SaveLogicCommand.Execute(null);

            // Saving with every condition unset gives one message naming page A and leaves the
            // flow page current.
            Assert.Contains("Na stránce: A", _main.Messages.Single());
            Assert.False(_flow.IsValidLogic);
            Assert.Same(_flow, _main.CurrentPageViewModel);
            // The refused page is not handed to section A: its Logic is still a different object.
            Assert.NotSame(_flow.ConditionPages[0], _survey.Section("A").Logic);
        }

        /// <summary>
        /// Gives each section a condition whose OR list holds that section's first answer. The
        /// condition leads to the given target, and otherwise the survey ends. The arguments are
        /// the targets for A, B and C, in that order.
        /// </summary>
        private void LeadEverySectionOnByOr(string a, string b, string c)
        {
            foreach (var (from, to) in new[] { ("A", a), ("B", b), ("C", c) })
            {
                var condition = ConditionOf(from);
                condition.SelectedOrAnswers = new ObservableCollection<AnswerViewModel> { _survey.Answer(from + "1") };
                condition.SelectedToSection = _survey.Section(to);
                condition.ElseEndSectionCheck = true;
            }
        }

        [Fact]
        public void SaveLogic_ReportsACycleAndLeavesTheLogicAsItWasWhenNotConfirmed()
        {
            // A leads to B, B back to A, and C to A, so A and B form a cycle. Answering no to the
            // prompt keeps the logic unsaved.
            LeadEverySectionOnByOr("B", "A", "A");
            _main.YesOrNo = false;

            _flow.SaveLogicCommand.Execute(null);

            var message = _main.Messages.Single();
            Assert.Contains("obsahuje cyklus", message);
            Assert.Contains("B vede do A", message);
            // The message names the closing edge, B to A, and the path through the loop, A B A.
            Assert.Contains("Kdy může dojít k zacyklení: A B A", message);
            Assert.False(_flow.IsValidLogic);
            Assert.Same(_flow, _main.CurrentPageViewModel);
        }

        [Fact]
        public void SaveLogic_ValidLogicIsGivenToTheSectionsAndSaved()
        {
            // A to B, B to C and C to B would loop between B and C. Ticking the end box for C
            // removes C's target, so there is no cycle and the save goes through.
            LeadEverySectionOnByOr("B", "C", "B");
            ConditionOf("C").EndSectionCheck = true;
            _flow.SaveLogicCommand.Execute(null);

            Assert.Equal("Logický průchod uložen", _main.Messages.Single());
            Assert.True(_flow.IsValidLogic);
            Assert.Same(_survey, _main.CurrentPageViewModel);
            // After a good save, editing mode is on and logic mode is off. Each page becomes its
            // section's Logic, and the survey file is on disk.
            Assert.True(EditingHelper.Instance.Editing);
            Assert.False(EditingHelper.Instance.Logic);
            Assert.All(_flow.ConditionPages, x => Assert.Same(x, x.RelevantSection.Logic));
            Assert.True(File.Exists(DataSerialization.GetPath(_survey)));
        }

        [Fact]
        public void LeftAndRight_MoveBetweenTheLogicPagesAndStopAtTheEnds()
        {
            // Left on the first page and right on the last page change nothing: three rights from
            // A stop at C.
            Assert.Equal("A", _flow.LogicPage.RelevantSection.Text);
            _flow.LeftSectionCommand.Execute(null);
            Assert.Equal("A", _flow.LogicPage.RelevantSection.Text);
            _flow.RightSectionCommand.Execute(null);
            _flow.RightSectionCommand.Execute(null);
            _flow.RightSectionCommand.Execute(null);
            Assert.Equal("C", _flow.LogicPage.RelevantSection.Text);
            _flow.LeftSectionCommand.Execute(null);
            Assert.Equal("B", _flow.LogicPage.RelevantSection.Text);
        }

        [Fact]
        public void BackToCreating_AsksThenMarksTheLogicInvalidAndClearsTheSectionsLogic()
        {
            // Answering no to the prompt keeps the flow page current.
            _main.YesOrNo = false;
            _flow.BackToCreatingCommand.Execute(null);
            Assert.Same(_flow, _main.CurrentPageViewModel);

            _main.YesOrNo = true;
            _flow.BackToCreatingCommand.Execute(null);

            Assert.Same(_survey, _main.CurrentPageViewModel);
            Assert.False(_flow.IsValidLogic);
            // After a yes, each section has an empty logic page that is still owned by this flow
            // and tied back to that same section.
            Assert.All(_survey.ElementsList, x =>
            {
                Assert.Empty(x.Logic.ElementsList);
                Assert.Same(_flow, x.Logic.LogicOwner);
                Assert.Same(x, x.Logic.RelevantSection);
            });
        }
    }
}
