/*
 * Tests for GetNextSection on a logic page, which picks the section a respondent reaches after A
 * from the answers checked in A. The constructor opens the logic editor on sections A, B and C and
 * sets the target and else sections of A's single condition. It then marks the logic valid by
 * hand, without saving. Each fact fills in that condition's answer lists, checks answers through
 * NextAfterChecking and compares the name of the section it returns.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Survey.Core;
using Xunit;

namespace Survey.Core.Tests
{
    /// <summary>
    /// Section A leads to C when its condition is met, else to B; by order it would go to B.
    /// </summary>
    public class NextSectionTests
    {
        private readonly SurveyViewModel _survey;
        private readonly ActualLogicPage _page;
        private readonly ConditionsViewModel _condition;

        public NextSectionTests()
        {
            var main = new TestMainViewModel();
            _survey = main.NewSurvey("A", "B", "C");
            _survey.LogicCommand.Execute(null);
            _page = _survey.LogicFlow.LogicPage;
            _condition = _page.ElementsList.Single();
            _condition.SelectedToSection = _survey.Section("C");
            _condition.SelectedElseSection = _survey.Section("B");
            // Set directly, so the save command's validation and cycle checks never run.
            _survey.LogicFlow.IsValidLogic = true;
        }

        private ObservableCollection<AnswerViewModel> Answers(params string[] texts) =>
            new ObservableCollection<AnswerViewModel>(texts.Select(_survey.Answer));

        /// <summary>
        /// Checks exactly the named answers of A's only question and unchecks all the others, so an
        /// earlier call leaves nothing behind. A null result means the survey ends.
        /// </summary>
        private string NextAfterChecking(params string[] texts)
        {
            foreach (var answer in _survey.Section("A").ElementsList.Single().ElementsList)
            {
                answer.Checked = texts.Contains(answer.Text);
            }
            return _page.GetNextSection()?.Text;
        }

        [Fact]
        public void Or_OneCheckedAnswerIsEnough()
        {
            _condition.SelectedOrAnswers = Answers("A1", "A2");
            Assert.Equal("C", NextAfterChecking("A2"));
            Assert.Equal("B", NextAfterChecking("A3"));
        }

        [Fact]
        public void And_ExactlyTheseAnswersMustBeChecked()
        {
            _condition.SelectedAndAnswers = Answers("A1", "A2");
            Assert.Equal("C", NextAfterChecking("A1", "A2"));
            Assert.Equal("B", NextAfterChecking("A1"));
            // AND needs the exact set: a missing answer or an extra checked one both fall through
            // to the else section.
            Assert.Equal("B", NextAfterChecking("A1", "A2", "A3"));
        }

        [Fact]
        public void Both_AndCheckNeedsBothListsOrCheckEither()
        {
            _condition.SelectedAndAnswers = Answers("A1");
            _condition.SelectedOrAnswers = Answers("A2", "A3");
            // AndCheck requires both lists to be met and OrCheck either one. With A1 in AND and
            // A2, A3 in OR, checking A3 alone meets only the OR list.
            _condition.AndCheck = true;
            Assert.Equal("C", NextAfterChecking("A1", "A3"));
            Assert.Equal("B", NextAfterChecking("A3"));

            _condition.AndCheck = false;
            _condition.OrCheck = true;
            Assert.Equal("C", NextAfterChecking("A3"));
            Assert.Equal("B", NextAfterChecking());
        }

        [Fact]
        public void Else_ComesFromTheLastConditionOnly()
        {
            _condition.SelectedOrAnswers = Answers("A1");
            _page.AddElementCommand.Execute(_page);
            var second = _page.ElementsList.Last();
            second.SelectedOrAnswers = Answers("A2");
            second.SelectedToSection = _survey.Section("B");
            second.ElseEndSectionCheck = true;

            Assert.Equal("C", NextAfterChecking("A1"));
            Assert.Equal("B", NextAfterChecking("A2"));
            // A1 meets the first condition and A2 the second. A3 meets neither, and only the last
            // condition's else is used, which ends the survey rather than leading to B.
            Assert.Null(NextAfterChecking("A3"));
        }

        [Fact]
        public void End_MetConditionWithEndBoxEndsTheSurvey()
        {
            _condition.SelectedOrAnswers = Answers("A1");
            _condition.EndSectionCheck = true;
            // A met condition with the end box ticked returns null, so the survey ends.
            Assert.Null(NextAfterChecking("A1"));
            Assert.Equal("B", NextAfterChecking("A2"));
        }

        [Fact]
        public void InvalidLogic_GoesToTheNextSectionInOrder()
        {
            _condition.SelectedOrAnswers = Answers("A1");
            _survey.LogicFlow.IsValidLogic = false;
            Assert.Equal("B", NextAfterChecking("A1"));
            // With invalid logic the order of sections decides: A goes to B, and the last section,
            // C, has no next section.
            Assert.Null(_survey.Section("C").Logic.GetNextSection());
        }
    }
}
