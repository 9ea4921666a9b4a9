// The short example: it does the host's part for the app on the Android stand-in, and no more.
//   dotnet run --project 001_Survey/Droid -- [Key=Value ...] Activity
// It points the app at the web service at $MOBILEAPI (else the stand-in's address), stores the
// preferences it is given (a number as an int), starts the activity it is given, then takes one
// command a line and prints the texts of the screen that results:
//   tap <list id> <position>            an item of a grid or a list
//   menu <item id>                      an item of the options menu
//   dialog positive|negative|neutral    a button of the dialog in front
//   type <field id> <text>              writes the text into a field
//   click <id> [n]                      the n-th view with that id (the first by default)
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Survey
{
    static class Example
    {
        static int Main(string[] args)
        {
            URLS.ROOT_URL = Environment.GetEnvironmentVariable("MOBILEAPI") ?? "http://127.0.0.1:5080/mobileapi.asmx/";
            URLS.URL_REGISTER = URLS.ROOT_URL + "Register?";
            Host.Reset();
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit();
            foreach (var pair in args.Where(a => a.Contains('=')).Select(a => a.Split('=', 2)))
            {
                if (int.TryParse(pair[1], out int number)) prefs.PutInt(pair[0], number);
                else prefs.PutString(pair[0], pair[1]);
            }
            prefs.Commit();
            Application.Context.StartActivity(new Intent(Application.Context, typeof(Example).Assembly.GetType("Survey." + args.Last(), true)));
            Host.RunUntilIdle();
            Print();
            for (string line; (line = Console.ReadLine()) != null;)
            {
                var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                Console.WriteLine("> " + line);
                try
                {
                    var top = Host.Activities.Last();
                    switch (words[0])
                    {
                        case "tap": top.FindViewById<AdapterView>(Id(words[1])).PerformItemClick(null, int.Parse(words[2]), int.Parse(words[2])); break;
                        case "menu": top.OnOptionsItemSelected(top.OptionsMenu.FindItem(Id(words[1]))); break;
                        case "dialog": ((Android.Support.V7.App.AlertDialog)Host.Dialogs.Last()).GetButton((int)Enum.Parse<DialogButtonType>(words[1], true)).PerformClick(); break;
                        case "type": top.FindViewById<EditText>(Id(words[1])).Text = words.Length > 2 ? words[2] : ""; break;
                        case "click": Views(top.ContentView).Where(v => v.Id == Id(words[1])).ElementAt(words.Length > 2 ? int.Parse(words[2]) : 0).PerformClick(); break;
                        default: throw new ArgumentException("unknown command");
                    }
                    Host.RunUntilIdle();
                }
                catch (Exception e)
                {
                    Console.WriteLine("cannot: " + e.Message);
                }
                Print();
            }
            return 0;
        }

        static int Id(string name) => (int)typeof(Resource.Id).GetField(name).GetRawConstantValue();

        static string Name(int id) => typeof(Resource.Id).GetFields().FirstOrDefault(f => (int)f.GetRawConstantValue() == id)?.Name;

        static IEnumerable<View> Views(View view) =>
            view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(i => Views(group.GetChildAt(i))).Prepend(view) : new[] { view };

        static void Print()
        {
            foreach (var toast in Host.Toasts) Console.WriteLine("toast: " + toast);
            Host.Toasts.Clear();
            if (Host.Activities.Count == 0)
            {
                Console.WriteLine("(no activity: the app has finished)");
                return;
            }
            var top = Host.Activities.Last();
            Console.WriteLine("== " + top.GetType().Name);
            foreach (var line in Lines(top.ContentView)) Console.WriteLine("  " + line.Replace("\n", "\n  "));
            for (int i = 0; i < (top.OptionsMenu?.Size() ?? 0); i++) Console.WriteLine("  menu: " + Name(top.OptionsMenu.GetItem(i).ItemId));
            if (Host.Dialogs.LastOrDefault() is Android.Support.V7.App.AlertDialog dialog)
            {
                Console.WriteLine("== dialog");
                foreach (var text in new[] { dialog.Title, dialog.Message }.Where(t => t != null)) Console.WriteLine("  " + text);
                foreach (var line in dialog.View == null ? Enumerable.Empty<string>() : Lines(dialog.View)) Console.WriteLine("  " + line);
                foreach (var which in Enum.GetValues<DialogButtonType>().Where(w => dialog.GetButton((int)w) != null))
                    Console.WriteLine("  <" + which.ToString().ToLowerInvariant() + "> " + dialog.GetButton((int)which).Text);
            }
        }

        static IEnumerable<string> Lines(View view)
        {
            switch (view)
            {
                case EditText edit:
                    return new[] { "[" + Name(edit.Id) + "] " + (edit.Text != "" ? edit.Text : "(" + edit.Hint + ")") };
                case Button button:
                    return new[] { "<" + Name(button.Id) + "> " + button.Text };
                case TextView text:
                    return text.Text == "" ? new string[0] : new[] { text.Text };
                case ImageView image:
                    return image.HasClickHandler ? new[] { "<" + Name(image.Id) + ">" } : new string[0];
                case Android.Webkit.WebView web:
                    return new[] { "(web page) " + web.Url };
                case DrawerLayout drawer:
                    var content = Lines(drawer.GetChildAt(0));
                    return drawer.IsDrawerOpen(GravityCompat.End) ? content.Append("drawer:").Concat(Lines(drawer.GetChildAt(1))) : content;
                case AdapterView or RecyclerView:
                    var items = (ViewGroup)view;
                    return Enumerable.Range(0, items.ChildCount).Select(i => "[" + i + "] " + string.Join(" | ", Lines(items.GetChildAt(i))));
                case ViewGroup group:
                    return Enumerable.Range(0, group.ChildCount).SelectMany(i => Lines(group.GetChildAt(i)));
                default:
                    return new string[0];
            }
        }
    }
}
