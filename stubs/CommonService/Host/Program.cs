// Stand-in for xsp4 (Debian's mono-xsp4 does not start on Mono 6.8): the command that serves
// stubs/CommonService (the vendor's UrlLocator and Common web services) on 127.0.0.1:<port>.
// Usage: CommonServiceHost.exe --port 8765 [--address 127.0.0.1] [--root <app folder>] [--data <folder>]
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Web.Hosting;

namespace Alrato.Stubs.CommonService
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string address = "127.0.0.1";
            int port = 8765;
            string exeDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string root = Path.GetFullPath(Path.Combine(exeDir, ".."));
            string data = null;

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--address": address = args[i + 1]; break;
                    case "--port": port = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    case "--root": root = Path.GetFullPath(args[i + 1]); break;
                    case "--data": data = Path.GetFullPath(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("Unknown option " + args[i]);
                        return 2;
                }
            }
            if (data == null) data = Path.Combine(root, "data");
            Directory.CreateDirectory(data);

            // ASP.NET unloads the application's domain when a file of the folder changes (for
            // instance a rebuild of bin/); the service is then started again in a new domain, as
            // xsp4 does.
            while (true)
            {
                AspNetHost host = StartHost(root, address, port, data);
                Console.WriteLine("Listening on http://" + address + ":" + port.ToString(CultureInfo.InvariantCulture) + "/ (root " + root + ", data " + data + ")");
                while (IsRunning(host))
                    Thread.Sleep(1000);
                Console.WriteLine("Application domain unloaded; starting again");
            }
        }

        private static AspNetHost StartHost(string root, string address, int port, string data)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    AspNetHost host = (AspNetHost)ApplicationHost.CreateApplicationHost(typeof(AspNetHost), "/", root);
                    host.Start(address, port, data);
                    return host;
                }
                catch (Exception ex)
                {
                    // The old domain may still hold the port, or bin/ may still be being written.
                    if (attempt >= 30) throw;
                    Console.Error.WriteLine(ex.Message);
                    Thread.Sleep(1000);
                }
            }
        }

        private static bool IsRunning(AspNetHost host)
        {
            try
            {
                return host.IsRunning();
            }
            catch (AppDomainUnloadedException)
            {
                return false;
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                return false;
            }
        }
    }
}
