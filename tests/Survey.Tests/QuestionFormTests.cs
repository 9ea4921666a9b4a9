/*
 * Runs each question form of the shipped survey through an Interviewer on the question it belongs
 * to, feeding it steps in order. A step either acts on the form shown or, through Refused, checks
 * and closes the message box the form raises. Most forms first get a bad answer and must refuse it
 * with a fixed message, then get a good answer. Afterwards the static state in Data.Units.Data
 * must show the next question: its sequence in QSeqNum and fFound set because a question with that
 * sequence exists.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Survey.Tests.Interviewer;

namespace Survey.Tests
{
    /// <summary>Each question form on its question of the shipped survey, unregistered.</summary>
    public class QuestionFormTests
    {
        /// <summary>
        /// Builds a step for a message box: the text the form left in Data.MsgText must match, and
        /// the box is closed so the next step in the list can act on the form again.
        /// </summary>
        static Step Refused(string message)
        {
            return OnMessage(box =>
            {
                Assert.Equal(message, Data.Units.Data.MsgText);
                box.Close();
            });
        }

        /// <summary>
        /// QSeqNum holds the sequence reached, and fFound says a question row with that sequence
        /// was found.
        /// </summary>
        static void AssertMovedTo(int sequence)
        {
            Assert.Equal(sequence, Data.Units.Data.QSeqNum);
            Assert.True(Data.Units.Data.fFound);
        }

        [Fact]
        public void RadioButtonsRefuseNoChoiceWhenRequiredThenMoveOn()
        {
            using (var interviewer = new Interviewer())
                interviewer.Question(1, () => new FormType01.frmType01(),
                    On<FormType01.frmType01>(form =>
                    {
                        // The caption shows the question's sequence out of the ten questions of
                        // the shipped survey.
                        Assert.Equal("Q#1 de 10", form.Text);
                        Assert.Equal("No", Get<RadioButton>(form, "opcChoice2").Text);
                        // Question 1 has two choices, so its third button stays hidden.
                        Assert.False(Get<RadioButton>(form, "opcChoice3").Visible);
                        // Pressing on the form itself submits with no button checked, which a
                        // required question must refuse.
                        Press(form);
                    }),
                    Refused("Uma resposta é requerida!"),
                    On<FormType01.frmType01>(form =>
                    {
                        // Pressing on the checked button shows that a focused control submits as
                        // well as the form.
                        Get<RadioButton>(form, "opcChoice2").Checked = true;
                        Press(Get<RadioButton>(form, "opcChoice2"));
                    }));
            // Choice 2 of question 1 jumps to sequence 3 once its response row is stored (see
            // RulesTests), but these forms store no row, so the plain next sequence 2 follows.
            AssertMovedTo(2);
        }

        [Fact]
        public void CheckBoxesRefuseNoneTickedWhenRequiredThenMoveOn()
        {
            using (var interviewer = new Interviewer())
                interviewer.Question(2, () => new FormType02.frmType02(),
                    On<FormType02.frmType02>(form =>
                    {
                        // The third box carries the third choice's text.
                        Assert.Equal("Repairs", Get<CheckBox>(form, "chkChoice3").Text);
                        // Submitting with no box ticked is refused with its own message.
                        Press(form);
                    }),
                    Refused("Pelo menos uma resposta é requerida!"),
                    On<FormType02.frmType02>(form =>
                    {
                        Get<CheckBox>(form, "chkChoice1").Checked = true;
                        Get<CheckBox>(form, "chkChoice3").Checked = true;
                        // Two ticked boxes are enough to move on.
                        Press(Get<CheckBox>(form, "chkChoice3"));
                    }));
            AssertMovedTo(3);
        }

        [Fact]
        public void ListShowsTheChoicesAndMayBeLeftBlankWhenOptional()
        {
            using (var interviewer = new Interviewer())
                interviewer.Question(3, () => new FormType03.frmType03(),
                    On<FormType03.frmType03>(form =>
                    {
                        // The list holds the choices of question 3 in table order.
                        Assert.Equal(new object[] { "A friend", "Newspaper", "Radio", "Internet" }, Get<ListBox>(form, "lstChoices").Items.Cast<object>());
                        // Nothing is selected and question 3 is not required, so the form moves on
                        // without a message.
                        Press(Get<ListBox>(form, "lstChoices"));
                    }));
            AssertMovedTo(4);
        }

        [Fact]
        public void TextBoxesShowOnePerChoiceTakeFiftyCharactersAndRefuseBlanksWhenRequired()
        {
            using (var interviewer = new Interviewer())
                interviewer.Question(4, () => new FormType04.frmType04(),
                    On<FormType04.frmType04>(form =>
                    {
                        // Each choice text sits in a label beside its text box.
                        Assert.Equal("Product 3", Get<Label>(form, "txtChoice3").Text);
                        Assert.True(Get<TextBox>(form, "edtChoice3").Visible);
                        // Question 4 has three choices, so a fourth box is hidden.
                        Assert.False(Get<TextBox>(form, "edtChoice4").Visible);
                        Assert.Equal(50, Get<TextBox>(form, "edtChoice1").MaxLength);
                        // Required is set on the current question row after the form is shown, and
                        // the refusal below shows that the form reads it when the answer is
                        // submitted.
                        Data.Units.Data.RQuestions["Required"] = true;
                        Get<TextBox>(form, "edtChoice1").Text = "Bread, rye";
                        // Only one of the three visible boxes is filled, which counts as
                        // unanswered.
                        Press(form);
                    }),
                    Refused("Uma resposta é requerida!"),
                    On<FormType04.frmType04>(form =>
                    {
                        Get<TextBox>(form, "edtChoice2").Text = "Milk";
                        Get<TextBox>(form, "edtChoice3").Text = "Tea";
                        // With all three visible boxes filled the answer is taken.
                        Press(Get<TextBox>(form, "edtChoice3"));
                    }));
            AssertMovedTo(5);
        }

        [Fact]
        public void DigitBoxesRefuseOtherCharactersThenMoveOn()
        {
            using (var interviewer = new Interviewer())
                interviewer.Question(5, () => new FormType05.frmType05(),
                    On<FormType05.frmType05>(form =>
                    {
                        Assert.Equal("Children", Get<Label>(form, "txtChoice2").Text);
                        Get<TextBox>(form, "edtChoice1").Text = "2";
                        Get<TextBox>(form, "edtChoice2").Text = "1a";
                        // One of the boxes holds a letter, so the whole answer is refused.
                        Press(form);
                    }),
                    Refused("Resposta numérica é requerida!"),
                    On<FormType05.frmType05>(form =>
                    {
                        // Spaces around the digits are accepted.
                        Get<TextBox>(form, "edtChoice2").Text = " 1 ";
                        Press(Get<TextBox>(form, "edtChoice2"));
                    }));
            AssertMovedTo(6);
        }

        [Fact]
        public void CodeIsClearedByLimparAndTakenByEnter()
        {
            using (var interviewer = new Interviewer())
                interviewer.Question(6, () => new FormType06.frmType06(),
                    On<FormType06.frmType06>(form =>
                    {
                        // The code box is filled, emptied by btnClear, then filled again and taken
                        // by pressing in it.
                        TextBox code = Get<TextBox>(form, "edtAnswer");
                        code.Text = "4006381333931";
                        Click(form, "btnClear");
                        Assert.Equal("", code.Text);
                        code.Text = "4006381333931";
                        Press(code);
                    }));
            AssertMovedTo(7);
        }

        [Fact]
        public void FreeTextOfAQuestionWithCompleteOpensTheComplementForm()
        {
            using (var interviewer = new Interviewer())
                interviewer.Question(10, () => new FormType07.frmType07(),
                    On<FormType07.frmType07>(form =>
                    {
                        // Question 10 is a free-text question with a complement.
                        Assert.Equal("What did you like most?", Get<Label>(form, "txtQuestion").Text);
                        Get<TextBox>(form, "edtAnswer").Text = "The coffee";
                        // Instead of moving on, submitting this answer opens the complement form,
                        // and the next step acts on that form.
                        Press(form);
                    }),
                    On<FormComplete.frmComplete>(complement =>
                    {
                        // The complement form shows its own prompt.
                        Assert.Equal("And what did you like least?", Get<Label>(complement, "txtLabel").Text);
                        Get<TextBox>(complement, "edtAnswer").Text = "The queue";
                        Press(complement);
                    }));
            // Sequence 11 lies past the last question, so no row is found and FTNum 0 names no
            // form to open next.
            Assert.Equal(11, Data.Units.Data.QSeqNum);
            Assert.False(Data.Units.Data.fFound);
            Assert.Equal(0, Data.Units.Data.FTNum);
        }

        [Fact]
        public void DigitsRefuseAnyOtherCharacterThenMoveOn()
        {
            using (var interviewer = new Interviewer())
                interviewer.Question(9, () => new FormType08.frmType08(),
                    On<FormType08.frmType08>(form =>
                    {
                        Get<TextBox>(form, "edtAnswer").Text = "4a";
                        // A letter among the digits is refused.
                        Press(form);
                    }),
                    Refused("Informe um número válido!"),
                    On<FormType08.frmType08>(form =>
                    {
                        Get<TextBox>(form, "edtAnswer").Text = "42";
                        Press(Get<TextBox>(form, "edtAnswer"));
                    }));
            AssertMovedTo(10);
        }

        [Fact]
        public void DateRefusesAnImpossibleDayThenTakesHojeAndLimparClears()
        {
            using (var interviewer = new Interviewer())
                interviewer.Question(7, () => new FormType09.frmType09(),
                    On<FormType09.frmType09>(form =>
                    {
                        // February, index 2, has no 30th day in 2023, so the date is refused.
                        Get<ComboBox>(form, "selDay").Text = "30";
                        Get<ComboBox>(form, "selMonth").SelectedIndex = 2;
                        Get<NumericUpDown>(form, "edtYear").Text = "2023";
                        Press(form);
                    }),
                    Refused("Informe uma data válida!"),
                    On<FormType09.frmType09>(form =>
                    {
                        // Reading the clock before and after the click keeps the check valid if
                        // the day, month or year changes in between.
                        DateTime before = DateTime.Now;
                        Click(form, "btnToday");
                        DateTime after = DateTime.Now;
                        Assert.Contains(Get<ComboBox>(form, "selDay").Text, new[] { before.Day.ToString(), after.Day.ToString() });
                        // The month box's index equals the month number.
                        Assert.Contains(Get<ComboBox>(form, "selMonth").SelectedIndex, new[] { before.Month, after.Month });
                        Assert.Contains(Get<NumericUpDown>(form, "edtYear").Text, new[] { before.Year.ToString(), after.Year.ToString() });
                        // btnClear empties the day, so btnToday fills the fields again before
                        // submitting.
                        Click(form, "btnClear");
                        Assert.Equal("", Get<ComboBox>(form, "selDay").Text);
                        Click(form, "btnToday");
                        // Pressing in the day box submits today's date.
                        Press(Get<ComboBox>(form, "selDay"));
                    }));
            AssertMovedTo(8);
        }

        [Fact]
        public void TimeRefusesAnImpossibleHourThenTakesAgoraAndLimparClears()
        {
            using (var interviewer = new Interviewer())
                interviewer.Question(8, () => new FormType10.frmType10(),
                    On<FormType10.frmType10>(form =>
                    {
                        // The clock is read on both sides of the click, so a change of hour or
                        // minute during the click does not fail the check.
                        DateTime before = DateTime.Now;
                        Click(form, "btnNow");
                        DateTime after = DateTime.Now;
                        Assert.Contains(Get<ComboBox>(form, "selHour").Text, new[] { before.Hour.ToString(), after.Hour.ToString() });
                        Assert.Contains(Get<ComboBox>(form, "selMinute").Text, new[] { before.Minute.ToString(), after.Minute.ToString() });
                        Click(form, "btnClear");
                        Assert.Equal("", Get<ComboBox>(form, "selMinute").Text);
                        // Hour 24 is outside the hours a day has, so the time is refused.
                        Get<ComboBox>(form, "selHour").Text = "24";
                        Get<ComboBox>(form, "selMinute").Text = "0";
                        Press(form);
                    }),
                    Refused("Informe uma hora válida!"),
                    On<FormType10.frmType10>(form =>
                    {
                        // Hour and minute are given without leading zeros.
                        Get<ComboBox>(form, "selHour").Text = "13";
                        Get<ComboBox>(form, "selMinute").Text = "5";
                        Press(Get<ComboBox>(form, "selMinute"));
                    }));
            AssertMovedTo(9);
        }
    }
}
