using System;
using System.IO;
using System.Linq;

namespace Tests
{
    /// <summary>Runs the console device in this process, on a data folder of its own, and returns what it printed.</summary>
    public class Phone
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "sheepshead-" + Guid.NewGuid().ToString("N"));
        readonly StringWriter output = new StringWriter();
        Device.Session session;
        public string Screen = "";

        string[] Args(string[] args) { return new[] { "--data", Data }.Concat(args).ToArray(); }

        public string Run(string commands, params string[] args)
        {
            var printed = new StringWriter();
            Device.Program.Run(Args(args), new StringReader(commands.Replace(";", "\n")), printed);
            return printed.ToString();
        }

        /// <summary>Starts a device that takes one command at a time.</summary>
        public string Start(params string[] args)
        {
            session = new Device.Session(output);
            session.Start(Args(args));
            return Take();
        }

        public string Do(string command)
        {
            session.Command(command);
            return Take();
        }

        public bool Running { get { return session.Running; } }

        string Take()
        {
            string s = output.ToString();
            output.GetStringBuilder().Clear();
            if (s.Contains("== ")) Screen = LastScreen(s);
            return s;
        }

        public bool Shows(string view) { return Screen.Contains("  " + view + " ") && !Line(view).EndsWith("(hidden)"); }

        public string Line(string view)
        {
            return Screen.Split('\n').FirstOrDefault(l => l.StartsWith("  " + view + " ")) ?? "";
        }

        /// <summary>The last screen printed, from its title line on.</summary>
        public static string LastScreen(string output)
        {
            return output.Substring(output.LastIndexOf("== "));
        }
    }
}
