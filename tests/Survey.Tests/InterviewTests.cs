/*
 * Runs full interviews through the main and control windows. Every window an interview opens gets
 * the Answer step, which records that window's type and caption. The first test checks the control
 * form's texts, the order of the question forms, the warning and the closing form, and that an
 * unregistered copy keeps no responses. The second test checks that a second interview repeats the
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Survey.Tests.Interviewer;

namespace Survey.Tests
{
    public class InterviewTests
    {
        /// <summary>The windows of one interview on the shipped survey: ten questions, the complement, the warning and the closing form.</summary>
        static IEnumerable<Step> Interview(List<string> seen)
        {
            // One step is needed per window. Play gives each step to a new top window, so any
            // count other than thirteen leaves steps pending or a window unanswered.
            return Enumerable.Repeat(Answer(seen), 13);
        }

        [Fact]
        public void ControlFormRunsAnInterviewInSequenceOrderThenWarnsAndCloses()
        {
            var seen = new List<string>();
            var steps = new List<Step>
            {
                On<MainForm.frmMain>(main => Click(main, "btnEnter")),
                On<ControlForm.frmControl>(control =>
                {
                    Assert.Equal("Visitor survey", Get<Label>(control, "txtTitle").Text);
                    Assert.StartsWith("Good day!", Get<Label>(control, "txtIntro").Text);
                    Assert.Equal("Meta: 0 / 0", Get<Label>(control, "txtTarget").Text);
                    Click(control, "btnStart");
                }),
            };
            steps.AddRange(Interview(seen));
            steps.Add(On<ControlForm.frmControl>(control => Click(control, "btnClose")));
            steps.Add(On<MainForm.frmMain>(main => main.Close()));
            using (var interviewer = new Interviewer())
                interviewer.Run(steps.ToArray());

            // The forms follow the survey's order, not their type numbers: type 9 comes seventh
            // and types 8 and 7 come last. The complement form keeps the Q#10 caption.
            Assert.Equal(new[]
            {
                "frmType01 Q#1 de 10", "frmType02 Q#2 de 10", "frmType03 Q#3 de 10", "frmType04 Q#4 de 10",
                "frmType05 Q#5 de 10", "frmType06 Q#6 de 10", "frmType09 Q#7 de 10", "frmType10 Q#8 de 10",
                "frmType08 Q#9 de 10", "frmType07 Q#10 de 10", "frmComplete Q#10 de 10",
                "MessageBoxForm ATENÇÃO", "frmClosing Survey",
            }, seen);
            Assert.Equal("Cópia não registrada. Respostas não gravadas!", Data.Units.Data.MsgText);
            // Without registration, MsgText holds the warning shown and the response table is left
            // empty.
            Assert.Equal(0, Data.Units.Data.TResponses.Rows.Count);
        }

        [Fact]
        public void NextInterviewStartsAtQuestionOneAfterOneEndingOnAComplement()
        {
            var first = new List<string>();
            var second = new List<string>();
            var steps = new List<Step> { On<MainForm.frmMain>(main => Click(main, "btnEnter")), On<ControlForm.frmControl>(control => Click(control, "btnStart")) };
            steps.AddRange(Interview(first));
            steps.Add(On<ControlForm.frmControl>(control => Click(control, "btnStart")));
            steps.AddRange(Interview(second));
            steps.Add(On<ControlForm.frmControl>(control => Click(control, "btnClose")));
            steps.Add(On<MainForm.frmMain>(main => main.Close()));
            using (var interviewer = new Interviewer())
                interviewer.Run(steps.ToArray());

            // The two interviews list the same windows, so the second starts again at question one
            // instead of continuing after the complement.
            Assert.Equal("frmType01 Q#1 de 10", second[0]);
            Assert.Equal(first, second);
        }
    }
}
