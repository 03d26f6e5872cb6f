using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Alrato.Common.CommonService;
using Alrato.LiveUpdate;
using Xunit;

namespace Alrato.Tests.LiveUpdate
{
    /// <summary>
    /// Downloader.DownloadPackage as the program calls it (again on every timer tick until the
    /// package is there), with BITS played by its stand-in, against a local HTTP server.
    /// </summary>
    public class DownloaderTests : IDisposable
    {
        /// <summary>
        /// A new server per test instance, each on its own free port, so request counts never mix
        /// between tests.
        /// </summary>
        private readonly SetupServer server = new SetupServer();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "alrato-liveupdate-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Incremented by the offer handler; the tests expect exactly one offer per package however
        /// often DownloadPackage is called.
        /// </summary>
        private int asked;
        /// <summary>
        /// Incremented each time a call finds the download still running.
        /// </summary>
        private int downloading;

        public DownloaderTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(folder, true);
        }

        private ProductReleasePackageData Package(int build)
        {
            ProductReleaseData release = new ProductReleaseData();
            release.Product = FsProduct.GalsarixFaktura_Dutch;
            release.MajorVersion = 3;
            release.MinorVersion = 1;
            release.BuildNumber = build;
            // The low 16 bits of TickCount vary the revision, and with it the file name; for
            // example 74565 & 0xFFFF is 9029.
            release.Revision = Environment.TickCount & 0xFFFF;
            ProductReleasePackageData package = new ProductReleasePackageData();
            package.ProductRelease = release;
            package.SetupUrl = server.Url + "setup/Setup" + build + ".exe";
            return package;
        }

        private string ExpectedFile(ProductReleasePackageData package)
        {
            ProductReleaseData pr = package.ProductRelease;
            // Version parts form the name, so 3.1.11.9029 ends in "v3.1.11.9029.exe" inside the
            // test folder.
            return Path.Combine(folder, string.Format("GalsarixFaktura_Dutch v{0}.{1}.{2}.{3}.exe", pr.MajorVersion, pr.MinorVersion, pr.BuildNumber, pr.Revision));
        }

        /// <summary>
        /// Calls DownloadPackage until it reports the package downloaded; returns the setup file.
        /// </summary>
        private string Download(ProductReleasePackageData package)
        {
            string setupFile = null;
            // A ManualResetEvent stays set once the completion handler fires, which may be on
            // another thread, so every later WaitOne(0) sees it.
            ManualResetEvent downloaded = new ManualResetEvent(false);
            DownloadPackageHandlers handlers = new DownloadPackageHandlers(
                delegate(ProductReleasePackageData p, string file) { setupFile = file; downloaded.Set(); },
                delegate(ProductReleasePackageData p, ref bool startDownload) { asked++; startDownload = true; },
                delegate(ProductReleasePackageData p) { downloading++; });
            DateTime until = DateTime.UtcNow.AddSeconds(60);
            // WaitOne(0) checks without blocking; each pass calls DownloadPackage again, as a
            // timer tick would, then waits up to 200 ms before the next call, until the 60 second
            // deadline.
            while (!downloaded.WaitOne(0))
            {
                Assert.True(DateTime.UtcNow < until, "the package was not downloaded in time");
                Downloader.DownloadPackage(package, handlers, folder);
                downloaded.WaitOne(200);
            }
            return setupFile;
        }

        [Fact]
        public void ReleaseIsDownloadedToTheLocalFile()
        {
            ProductReleasePackageData package = Package(11);

            string setupFile = Download(package);

            Assert.Equal(ExpectedFile(package), setupFile);
            Assert.Equal(server.Content, File.ReadAllBytes(setupFile));
            Assert.Equal(1, asked);
            // A single request shows the file came through in one piece, with no ranged retry.
            Assert.Equal(new[] { "/setup/Setup11.exe" }, server.Requests.ConvertAll(r => r.Path));
        }

        [Fact]
        public void CompletelyDownloadedFileIsReused()
        {
            ProductReleasePackageData package = Package(12);
            string first = Download(package);
            // Taken after the first download so the second run can be shown to add no request.
            int requests = server.Requests.Count;

            string second = Download(package);

            Assert.Equal(first, second);
            // No new request shows the second run found the completed file and did not download
            // again.
            Assert.Equal(requests, server.Requests.Count);
            Assert.Equal(1, asked);
            Assert.Equal(server.Content, File.ReadAllBytes(second));
        }

        [Fact]
        public void InterruptedJobIsReportedAsDownloadingAndNotOfferedAgain()
        {
            // Lowers the retry delay so the broken-off job retries well within the 60 second
            // deadline; the value is static and stays set for later tests.
            Alrato.Bits.Service.BackgroundCopyManager.DefaultMinimumRetryDelay = 1;
            // One third of 3145745 bytes, so 1048581 bytes are sent before the first response is
            // aborted.
            server.CutFirstResponseAfter = server.Content.Length / 3;
            ProductReleasePackageData package = Package(13);

            string setupFile = Download(package);

            // While the broken-off job waits to retry, each call finds it and reports it as
            // downloading: it is neither cancelled nor offered to the user again.
            Assert.True(downloading > 0);
            Assert.Equal(1, asked);
            Assert.Equal(server.Content, File.ReadAllBytes(setupFile));
        }

        /// <summary>
        /// Serves the same setup bytes for every path, honours "Range: bytes=N-", and can break off
        /// its first response part way.
        /// </summary>
        private class SetupServer : IDisposable
        {
            public class Request
            {
                public string Path;
            }

            private readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// 3 MiB plus 17 bytes, 3145745 in all.
            /// </summary>
            public readonly byte[] Content = new byte[3 * 1024 * 1024 + 17];
            public readonly string Url;
            public int CutFirstResponseAfter = -1;
            private readonly List<Request> requests = new List<Request>();

            public SetupServer()
            {
                // Seed 5 gives the same bytes on every run.
                new Random(5).NextBytes(Content);
                // Binding port 0 lets the system choose a free port; the listener is stopped at
                // once and only the number is kept for the HttpListener prefix.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(Url);
                listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public List<Request> Requests
            {
                // Returns a copy taken under the lock, since the Serve thread keeps appending.
                get { lock (requests) return new List<Request>(requests); }
            }

            private void Serve()
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        // GetContext blocks until a request arrives and throws once Dispose closes
                        // the listener, which ends this background thread.
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    int count;
                    string range = context.Request.Headers["Range"];
                    lock (requests)
                    {
                        requests.Add(new Request { Path = context.Request.Url.AbsolutePath });
                        count = requests.Count;
                    }
                    try
                    {
                        HttpListenerResponse response = context.Response;
                        // Parses "bytes=N-": Substring(6) drops "bytes=" and TrimEnd drops the
                        // dash, so "bytes=1048581-" gives 1048581; without a header it starts at
                        // 0.
                        long from = range == null ? 0 : long.Parse(range.Substring(6).TrimEnd('-'));
                        if (from > 0)
                        {
                            // A resumed request gets 206 and a Content-Range such as "bytes
                            // 1048581-3145744/3145745".
                            response.StatusCode = 206;
                            response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", from, Content.Length - 1, Content.Length));
                        }
                        response.ContentLength64 = Content.Length - from;
                        // Only the very first request the server receives is cut; every later one,
                        // including the ranged retry, is served in full.
                        if (count == 1 && CutFirstResponseAfter >= 0)
                        {
                            response.OutputStream.Write(Content, 0, CutFirstResponseAfter);
                            response.OutputStream.Flush();
                            // The client holds the partial bytes before Abort resets the
                            // connection, and continue skips Close so the response is not
                            // completed.
                            Thread.Sleep(200);
                            response.Abort();
                            continue;
                        }
                        response.OutputStream.Write(Content, (int)from, (int)(Content.Length - from));
                        response.Close();
                    }
                    catch (Exception)
                    {
                        // Any failure while answering aborts the response and the loop goes on to
                        // the next request.
                        context.Response.Abort();
                    }
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
