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

            AspNetHost host = (AspNetHost)ApplicationHost.CreateApplicationHost(typeof(AspNetHost), "/", root);
            host.Start(address, port, data);
            Console.WriteLine("Listening on http://" + address + ":" + port.ToString(CultureInfo.InvariantCulture) + "/ (root " + root + ", data " + data + ")");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
