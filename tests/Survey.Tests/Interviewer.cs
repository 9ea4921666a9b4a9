using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Survey.Tests
{
    /// <summary>
    /// Starts the interviewer's classes as its Main does, on data files in a temporary folder that
    /// holds a copy of the data files shipped beside Survey.exe, and drives its windows.
    /// </summary>
    internal sealed class Interviewer : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "survey-" + Guid.NewGuid().ToString("N"));

        public Interviewer(bool shippedData = true)
        {
            Directory.CreateDirectory(Folder);
            string exeFolder = AppDomain.CurrentDomain.BaseDirectory;
            if (shippedData)
                foreach (string table in new[] { "Surveys", "Questions", "Choices", "Conditionals" })
                    File.Copy(Path.Combine(exeFolder, table + ".xml"), this[table + ".xml"]);
        }

        public string this[string file] => Path.Combine(Folder, file);

        /// <summary>Runs the units' start-up as Main does and makes its main window, reading from Folder.</summary>
        public MainForm.frmMain MainWindow()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Survey.Units.Survey).TypeHandle);
            var main = new MainForm.frmMain();
            Data.Units.Data.strExecutablePath = Folder + Path.DirectorySeparatorChar;
            return main;
        }

        /// <summary>Main's Application.Run on the main window, with steps played on the windows that come up.</summary>
        public void Run(params Step[] steps)
        {
            var main = MainWindow();
            Play(() => Application.Run(main), steps);
        }

        /// <summary>Opens the tables as the main window's Load does, without showing it.</summary>
        public void OpenTables()
        {
            MainWindow().Dispose();
            Tools.Units.Tools.IsNetConnected();
            Data.Units.Data.InitDatabase();
            Data.Units.Data.OpenDatabase();
        }

        /// <summary>
        /// Makes the question with this Sequence the current one, as the control form's MoveQuestion
        /// does, and shows its form modally, playing the steps on the windows that come up.
        /// </summary>
        public void Question(int sequence, Func<Form> form, params Step[] steps)
        {
            OpenTables();
            Data.Units.Data.RQuestions = null;
            Data.Units.Data.RResponses = null;
            Data.Units.Data.QSeqNum = sequence - 1;
            Data.Units.Data.MoveQuestion(1);
            using (Form shown = form())
                Play(() => shown.ShowDialog(), steps);
        }

        /// <summary>A step played on the first window that comes up and that it is For.</summary>
        public sealed class Step
        {
            public Func<Form, bool> For;
            public Action<Form> Do;
        }

        public static Step On<T>(Action<T> step) where T : Form
        {
            return new Step { For = form => form is T, Do = form => step((T)form) };
        }

        public static Step OnMessage(Action<Form> step)
        {
            return new Step { For = IsMessage, Do = step };
        }

        static bool IsMessage(Form form) => form.GetType().Name == "MessageBoxForm";

        /// <summary>
        /// A step for any window that an interview opens: a question form gets a plain valid answer
        /// and Enter, the complement form some text and Enter, the closing form Enter, a message
        /// box is closed. Each window's type and caption is added to seen.
        /// </summary>
        public static Step Answer(List<string> seen)
        {
            return new Step { For = form => !(form is MainForm.frmMain || form is ControlForm.frmControl), Do = form =>
            {
                seen.Add(form.GetType().Name + " " + form.Text);
                if (IsMessage(form))
                {
                    form.Close();
                    return;
                }
                List<Control> shown = form.Controls.Cast<Control>().Where(c => c.Visible).ToList();
                foreach (RadioButton option in shown.OfType<RadioButton>().Take(1))
                    option.Checked = true;
                foreach (CheckBox option in shown.OfType<CheckBox>().Take(1))
                    option.Checked = true;
                foreach (ListBox list in shown.OfType<ListBox>())
                    list.SelectedIndex = 0;
                foreach (TextBox box in shown.OfType<TextBox>())
                    box.Text = "1";
                foreach (Button button in shown.OfType<Button>().Where(b => b.Text == "Hoje" || b.Text == "Agora"))
                    button.PerformClick();
                Press(form);
            } };
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        public static T Get<T>(object owner, string field)
        {
            FieldInfo info = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)
                ?? throw new MissingFieldException(owner.GetType().Name + " " + owner + ": no " + field);
            return (T)info.GetValue(owner);
        }

        /// <summary>Sends a key to a control, as when it has the focus and the key is pressed.</summary>
        public static void Press(Control control, Keys key = Keys.Enter)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Runs start, which shows a window and returns once it closes, and plays each step, in
        /// turn, on the newest open window once it is one that the step is for and not the window
        /// of the step before. Each step runs from the message loop, so a step may open a modal
        /// window for the next steps.
        /// </summary>
        public static void Play(Action start, params Step[] steps)
        {
            var pending = new Queue<Step>(steps);
            Form last = null;
            bool busy = false;
            Exception failure = null;
            DateTime deadline = DateTime.Now.AddSeconds(60);
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                    if (failure != null || DateTime.Now > deadline)
                    {
                        failure = failure ?? new TimeoutException("steps left: " + pending.Count);
                        open.LastOrDefault()?.Dispose();
                        return;
                    }
                    Form top = open.LastOrDefault();
                    if (busy || top == null || top == last || pending.Count == 0 || !pending.Peek().For(top))
                        return;
                    last = top;
                    busy = true;
                    Step step = pending.Dequeue();
                    top.BeginInvoke((MethodInvoker)delegate
                    {
                        busy = false;
                        try { step.Do(top); }
                        catch (Exception ex) { failure = failure ?? ex; }
                    });
                };
                timer.Start();
                start();
            }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
            Assert.Empty(pending);
        }
    }
}
