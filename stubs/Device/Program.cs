// Stand-in for an Android device: starts the app's launcher activity, or a named one with int or bool extras
// as an activity manager would, prints the screen after every command and takes touches typed on standard input.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Views;
using Android.Widget;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return Run(args, Console.In, Console.Out);
        }

        public static int Run(string[] args, TextReader input, TextWriter output)
        {
            var session = new Session(output);
            if (!session.Start(args)) return 1;
            string line;
            while (session.Running && (line = input.ReadLine()) != null && line.Trim() != "quit")
                session.Command(line);
            if (!session.Running) output.WriteLine("app closed");
            return 0;
        }
    }

    /// <summary>One run of the device: the app started, then one command at a time.</summary>
    public class Session
    {
        readonly TextWriter output;

        public Session(TextWriter output) { this.output = output; }

        public bool Running { get { return DeviceHost.Top != null; } }

        public bool Start(string[] args)
        {
            DeviceHost.Reset();
            DeviceHost.DataDir = "data";
            var sizes = new[] { "normal", "large", "xlarge" };
            string activityName = null;
            var extras = new System.Collections.Generic.List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--screen") DeviceHost.ScreenLayoutSize = 2 + Array.IndexOf(sizes, args[++i]);
                else if (args[i] == "--data") DeviceHost.DataDir = args[++i];
                else if (args[i].Contains('=')) extras.Add(args[i]);
                else activityName = args[i];
            }
            var app = typeof(SheepsheadTHEGame.Eula).Assembly;
            Type type = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (activityName == null
                ? ((ActivityAttribute)Attribute.GetCustomAttribute(t, typeof(ActivityAttribute)))?.MainLauncher == true
                : t.Name == activityName));
            if (type == null)
            {
                output.WriteLine("no activity " + (activityName ?? "marked MainLauncher"));
                return false;
            }
            var intent = new Intent(null, type);
            foreach (string e in extras)
            {
                string[] kv = e.Split('=', 2);
                if (bool.TryParse(kv[1], out bool b)) intent.PutExtra(kv[0], b);
                else intent.PutExtra(kv[0], int.Parse(kv[1]));
            }
            DeviceHost.RootFinished += (a, code, data) => output.WriteLine("result " + code
                + (data == null ? "" : string.Concat(data.Extras.Select(x => " " + x.Key + "=" + x.Value.ToString().ToLowerInvariant()))));

            DeviceHost.Start(intent, null, -1);
            DeviceHost.RunPending();
            Show();
            return true;
        }

        public void Command(string line)
        {
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1] : "";
            Activity top = DeviceHost.Top;
            switch (words[0])
            {
                case "tap":
                    View view = top.ContentView?.All().FirstOrDefault(v => v.IdName == arg);
                    if (view == null) output.WriteLine("no view " + arg);
                    else if (top.Dialogs.Count > 0 || !view.PerformClick()) output.WriteLine("nothing happens");
                    break;
                case "menu":
                    IMenuItem item = top.GetOptionsMenu()?.Items.FirstOrDefault(m => top.Resources.GetResourceEntryName("Id", m.ItemId) == arg);
                    if (item == null) output.WriteLine("no menu item " + arg);
                    else top.OnOptionsItemSelected(item);
                    break;
                case "dialog":
                    if (top.Dialogs.Count == 0 || !top.Dialogs[top.Dialogs.Count - 1].Click(arg)) output.WriteLine("no dialog button " + arg);
                    break;
                case "set":
                    string[] kv = arg.Split(' ', 2);
                    Preference p = (top as PreferenceActivity)?.FindPreference(kv[0]);
                    if (p == null) output.WriteLine("no setting " + kv[0]);
                    else if (kv.Length < 2 || !p.Change(kv[1])) output.WriteLine("refused " + arg);
                    break;
                case "back":
                    if (top.Dialogs.Count > 0) top.Dialogs.RemoveAt(top.Dialogs.Count - 1);
                    else top.Finish();
                    break;
                default:
                    output.WriteLine("commands: tap <id>, menu <item id>, dialog <button text>, set <key> <value>, back, quit");
                    break;
            }
            DeviceHost.RunPending();
            Show();
        }

        void Show()
        {
            foreach (string s in DeviceHost.Output) output.WriteLine("  " + s);
            DeviceHost.Output.Clear();
            Activity top = DeviceHost.Top;
            if (top == null) return;
            output.WriteLine("== " + top.Label + " ==");
            foreach (View v in top.ContentView?.All() ?? Enumerable.Empty<View>())
            {
                string text = (v as TextView)?.Text;
                if (v.IdName == null && string.IsNullOrEmpty(text)) continue;
                string line = "  " + (v.IdName ?? "-") + " " + v.GetType().Name;
                if (!string.IsNullOrEmpty(text)) line += " \"" + text + "\"";
                if (v is ImageView iv && iv.Drawable != null) line += " [" + iv.Drawable.Name + "]";
                if (v is CheckBox cb) line += cb.Checked ? " (checked)" : " (unchecked)";
                if (v.Visibility != ViewStates.Visible) line += " (hidden)";
                output.WriteLine(line);
            }
            if (top is PreferenceActivity pa)
                foreach (Preference p in pa.Preferences)
                    output.WriteLine("  " + p.Key + " = " + p.Value + (p.EntryValues == null ? "" : "  (" + string.Join(", ", p.EntryValues.Select((x, i) => x + " " + p.Entries[i])) + ")"));
            IMenu menu = top.GetOptionsMenu();
            if (menu != null)
                output.WriteLine("  menu: " + string.Join(", ", menu.Items.Select(m => top.Resources.GetResourceEntryName("Id", m.ItemId) + " \"" + m.TitleFormatted + "\"")));
            foreach (AlertDialog d in top.Dialogs)
                output.WriteLine("  dialog \"" + d.Title + "\": " + d.Message.Replace("\n", " ") + " " + string.Join(" ", d.Buttons.Select(b => "[" + b.text + "]")));
        }
    }
}
