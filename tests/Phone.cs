using System;
using System.IO;

namespace Tests
{
    /// <summary>Runs the console device in this process, on a data folder of its own, and returns what it printed.</summary>
    public class Phone
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "sheepshead-" + Guid.NewGuid().ToString("N"));

        public string Run(string commands, params string[] args)
        {
            var output = new StringWriter();
            string[] all = new[] { "--data", Data };
            Device.Program.Run(Concat(all, args), new StringReader(commands.Replace(";", "\n")), output);
            return output.ToString();
        }

        static string[] Concat(string[] a, string[] b)
        {
            var r = new string[a.Length + b.Length];
            a.CopyTo(r, 0);
            b.CopyTo(r, a.Length);
            return r;
        }

        /// <summary>The last screen printed, from its title line on.</summary>
        public static string LastScreen(string output)
        {
            return output.Substring(output.LastIndexOf("== "));
        }
    }
}
