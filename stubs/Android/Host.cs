// The stand-in's host side, in place of Android's activity manager and main looper (not an
// Android API): it starts the activity an Intent names and runs its OnCreate, keeps the running
// activities, shown dialogs, toasts and log lines for whoever drives the app (the example, the
// tests), and runs the callbacks that asynchronous work posts back to the main thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Android.Content;

namespace Android.App
{
    public static class Host
    {
        static MainLooper looper = new MainLooper();

        /// <summary>The running activities; the one on screen is last.</summary>
        public static readonly List<Activity> Activities = new List<Activity>();
        /// <summary>The dialogs showing; the front one is last.</summary>
        public static readonly List<Dialog> Dialogs = new List<Dialog>();
        /// <summary>Every Intent given to StartActivity, in order.</summary>
        public static readonly List<Intent> Started = new List<Intent>();
        public static readonly List<string> Toasts = new List<string>();
        public static readonly List<string> Logcat = new List<string>();
        /// <summary>When false, StartActivity records the Intent and starts nothing.</summary>
        public static bool Launch = true;

        /// <summary>The app's own folder (Environment.SpecialFolder.Personal), which Android always has.</summary>
        public static string FilesDir => Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify);

        /// <summary>Forgets every activity, dialog, toast, log line and pending callback, and makes
        /// the app's folder.</summary>
        public static void Reset()
        {
            System.IO.Directory.CreateDirectory(FilesDir);
            Activities.Clear(); Dialogs.Clear(); Started.Clear(); Toasts.Clear(); Logcat.Clear();
            Launch = true;
            looper = new MainLooper();
        }

        /// <summary>Runs posted callbacks on this thread until no asynchronous operation is pending.</summary>
        public static void RunUntilIdle() => looper.RunUntilIdle(TimeSpan.FromSeconds(60));

        /// <summary>The thread that starts activities is the app's main thread.</summary>
        internal static void Start(Intent intent)
        {
            if (SynchronizationContext.Current != looper) SynchronizationContext.SetSynchronizationContext(looper);
            Started.Add(intent);
            if (!Launch) return;
            var activity = (Activity)Activator.CreateInstance(intent.Component.Type);
            activity.Intent = intent;
            Activities.Add(activity);
            activity.Create();
        }

        sealed class MainLooper : SynchronizationContext
        {
            readonly BlockingCollection<(SendOrPostCallback callback, object state)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
            int pending;
            public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));
            public override void OperationStarted() => Interlocked.Increment(ref pending);
            public override void OperationCompleted() => Interlocked.Decrement(ref pending);

            public void RunUntilIdle(TimeSpan timeout)
            {
                var end = DateTime.UtcNow + timeout;
                while (true)
                {
                    while (queue.TryTake(out var item)) item.callback(item.state);
                    if (Volatile.Read(ref pending) == 0 && queue.Count == 0) return;
                    if (DateTime.UtcNow > end) throw new TimeoutException("asynchronous work still pending");
                    if (queue.TryTake(out var next, TimeSpan.FromMilliseconds(50))) next.callback(next.state);
                }
            }
        }
    }
}
