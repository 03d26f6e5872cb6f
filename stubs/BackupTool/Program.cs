// Stand-in for the Firebird backup tool (BackupTool\gbak.exe in the program folder): runs the
// system's gbak (GBAK environment variable, else /usr/bin/gbak) with the arguments it was given,
// and exits with gbak's exit code.
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace BackupTool
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var gbak = Environment.GetEnvironmentVariable("GBAK");
            if (string.IsNullOrEmpty(gbak))
                gbak = "/usr/bin/gbak";
            var startInfo = new ProcessStartInfo(gbak, string.Join(" ", args.Select(Quote))) { UseShellExecute = false };
            try
            {
                using (var process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("gbak: cannot run " + gbak + ": " + ex.Message);
                return 127;
            }
        }

        /// <summary>Quotes one argument so the started process receives it unchanged.</summary>
        private static string Quote(string arg)
        {
            if (arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '\t', '"', '\\', '\'' }) < 0)
                return arg;
            var sb = new StringBuilder("\"");
            foreach (var ch in arg)
            {
                if (ch == '"' || ch == '\\')
                    sb.Append('\\');
                sb.Append(ch);
            }
            return sb.Append('"').ToString();
        }
    }
}
