using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Alrato.Ff.Core.Services;

namespace Alrato.Tests.Service
{
    /// <summary>
    /// Starts the stand-in for the vendor's web services (stubs/CommonService/start.sh) on a free
    /// port of 127.0.0.1 with a data folder of its own, and stops it afterwards. Meanwhile every
    /// HTTP request of the test process goes to it, as the program's system.net/defaultProxy setting
    /// (stubs/CommonService/app.config.snippet) does it, and OnlineService.Server asks the UrlLocator
    /// for its URL again.
    /// </summary>
    public sealed class CommonServiceFixture : IDisposable
    {
        private readonly int pid;
        private readonly IWebProxy previousProxy;

        public int Port { get; }
        public string DataDirectory { get; }

        public CommonServiceFixture()
        {
            string root = FindRepositoryRoot();
            Port = FreePort();
            DataDirectory = Path.Combine(Path.GetTempPath(), "alrato-commonservice-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDirectory);

            ProcessStartInfo start = new ProcessStartInfo("bash")
            {
                Arguments = "\"" + Path.Combine(root, "stubs", "CommonService", "start.sh") + "\" " + Port + " \"" + DataDirectory + "\"",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process script = Process.Start(start))
            {
                string output = script.StandardOutput.ReadToEnd();
                string error = script.StandardError.ReadToEnd();
                script.WaitForExit();
                if (script.ExitCode != 0 || !int.TryParse(output.Trim(), out pid))
                    throw new InvalidOperationException("start.sh failed (" + script.ExitCode + "): " + output + error);
            }

            previousProxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port);
            // The program resolves the Common URL once per process; an earlier stand-in of this
            // test run had another port.
            typeof(OnlineService).GetField("initialized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = previousProxy;
            try
            {
                using (Process host = Process.GetProcessById(pid))
                {
                    host.Kill();
                    host.WaitForExit(10000);
                }
            }
            catch (ArgumentException)
            {
                // Already gone.
            }
            try
            {
                Directory.Delete(DataDirectory, true);
            }
            catch (IOException)
            {
            }
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindRepositoryRoot()
        {
            string dir = Path.GetDirectoryName(typeof(CommonServiceFixture).Assembly.Location);
            while (dir != null)
            {
                if (File.Exists(Path.Combine(dir, "stubs", "CommonService", "start.sh")))
                    return dir;
                dir = Path.GetDirectoryName(dir);
            }
            throw new InvalidOperationException("stubs/CommonService/start.sh not found above the test assembly.");
        }
    }
}
