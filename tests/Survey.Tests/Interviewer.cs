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
            string exeFolder = Path.GetDirectoryName(typeof(MainForm.frmMain).Assembly.Location);
            if (shippedData)
                foreach (string file in Directory.GetFiles(exeFolder, "*.xml"))
                    File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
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
        public void Run(params Action<Form>[] steps)
        {
            var main = MainWindow();
            Play(() => Application.Run(main), steps);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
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
        /// turn, on the newest window that is open, once for each window that comes up. Each step
        /// runs from the message loop, so a step may open a modal window for the next steps.
        /// </summary>
        public static void Play(Action start, params Action<Form>[] steps)
        {
            var pending = new Queue<Action<Form>>(steps);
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
                    if (busy || top == null || top == last || pending.Count == 0)
                        return;
                    last = top;
                    busy = true;
                    Action<Form> step = pending.Dequeue();
                    top.BeginInvoke((MethodInvoker)delegate
                    {
                        busy = false;
                        try { step(top); }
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
