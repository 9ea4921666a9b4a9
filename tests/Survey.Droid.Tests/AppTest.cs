/*
 * Gives each Android test a new documents folder: the constructor points XDG_DOCUMENTS_DIR at a
 * fresh temporary directory and resets Host, and Dispose restores the old value and deletes the
 * folder. Start launches an activity, runs the host until idle and returns the newest activity.
 * Prefs reads the default settings, and Dialog returns the newest dialog.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Preferences;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Survey.Droid.Tests
{
    /// <summary>Each test runs the app afresh on the Android stand-in, with its files in a new
    /// personal folder.</summary>
    public abstract class AppTest : IDisposable
    {
        readonly string folder = Directory.CreateTempSubdirectory("droid").FullName;
        /// <summary>
        /// Kept so that Dispose can put back whatever the variable held before, including null.
        /// </summary>
        readonly string oldFolder = Environment.GetEnvironmentVariable("XDG_DOCUMENTS_DIR");

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", folder);
            Host.Reset();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", oldFolder);
            Directory.Delete(folder, true);
        }

        protected static ISharedPreferences Prefs => PreferenceManager.GetDefaultSharedPreferences(Application.Context);

        protected static T Start<T>() where T : Activity
        {
            Application.Context.StartActivity(new Intent(Application.Context, typeof(T)));
            // Running until idle lets the start request be handled before the cast. Last throws if
            // no activity is listed.
            Host.RunUntilIdle();
            return (T)Host.Activities.Last();
        }

        protected static Android.Support.V7.App.AlertDialog Dialog => (Android.Support.V7.App.AlertDialog)Host.Dialogs.Last();
    }
}
