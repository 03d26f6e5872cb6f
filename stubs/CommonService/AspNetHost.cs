// Stand-in for the web server that hosts the vendor's web services (UrlLocator.asmx, Common.asmx).
// Debian's xsp4 (mono-xsp4 4.2) no longer starts on Mono 6.8 (its Mono.Security TLS types are gone),
// so this small host does xsp4's job: it runs this folder as an ASP.NET application in its own
// AppDomain (System.Web.Hosting.ApplicationHost) and hands every request it receives on
// 127.0.0.1 to the ASP.NET runtime, which serves the .asmx web services; it serves the setups named by
// release files (/releases/<file>) itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Alrato.Stubs.CommonService
{
    /// <summary>
    /// Lives in the ASP.NET application domain; listens on address:port (a plain HTTP/1.1 server on
    /// a TcpListener bound to that address only) and feeds each request to the ASP.NET runtime.
    /// Requests sent through a proxy setting carry an absolute URL (http://vendor-host/path) in
    /// their request line: only the path counts.
    /// </summary>
    public class AspNetHost : MarshalByRefObject, IRegisteredObject
    {
        private TcpListener listener;
        private volatile bool running;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Starts listening on address:port and serving requests on worker threads.
        /// </summary>
        public void Start(string address, int port, string dataDirectory)
        {
            StandInSettings.BaseUrl = "http://" + address + ":" + port.ToString(CultureInfo.InvariantCulture) + "/";
            StandInSettings.DataDirectory = dataDirectory;
            StandInSettings.PhysicalDirectory = HttpRuntime.AppDomainAppPath;

            listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            running = true;
            // ASP.NET unloads this application domain when a file of the folder changes (a rebuild
            // of bin/): the listener is closed then, and the command starts a new domain.
            HostingEnvironment.RegisterObject(this);

            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Listen()
        {
            while (running)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    if (!running) return;
                    continue;
                }
                ThreadPool.QueueUserWorkItem(Serve, client);
            }
        }

        private static void Serve(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    client.ReceiveTimeout = 120000;
                    NetworkStream stream = client.GetStream();
                    IPEndPoint local = (IPEndPoint)client.Client.LocalEndPoint;
                    IPEndPoint remote = (IPEndPoint)client.Client.RemoteEndPoint;
                    while (true)
                    {
                        HttpRequestData request = HttpRequestData.Read(stream);
                        if (request == null) return;
                        if (request.Method == "CONNECT")
                        {
                            // Tunnels (https through the proxy setting) lead nowhere from here.
                            byte[] refused = Encoding.ASCII.GetBytes("HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                            stream.Write(refused, 0, refused.Length);
                            return;
                        }
                        // A release file always gets status 200 with the whole file read into
                        // memory, so Range and If-Modified-Since headers are not honoured as they
                        // are by a full web server.
                        if ((request.Method == "GET" || request.Method == "HEAD") && ServeRelease(request, stream))
                        {
                            if (!request.KeepAlive) return;
                            continue;
                        }
                        ListenerWorkerRequest worker = new ListenerWorkerRequest(request, stream, local, remote);
                        HttpRuntime.ProcessRequest(worker);
                        worker.WaitUntilSent();
                        if (!request.KeepAlive) return;
                    }
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Serves /releases/&lt;file&gt; (the setups that release files name) from the releases folder
        /// of the data folder or of the application folder. Returns false for any other path.
        /// </summary>
        private static bool ServeRelease(HttpRequestData request, Stream stream)
        {
            const string prefix = "/releases/";
            if (!request.Path.StartsWith(prefix, StringComparison.Ordinal)) return false;
            string name = request.Path.Substring(prefix.Length);
            if (name.Length == 0 || name.IndexOf('/') >= 0 || name.IndexOf('\\') >= 0 || name == "." || name == "..") return false;

            foreach (string root in new[] { StandInSettings.DataDirectory, StandInSettings.PhysicalDirectory })
            {
                if (root == null) continue;
                string path = Path.Combine(Path.Combine(root, "releases"), name);
                if (!File.Exists(path)) continue;

                byte[] content = File.ReadAllBytes(path);
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/octet-stream\r\nContent-Length: " +
                    content.Length.ToString(CultureInfo.InvariantCulture) + "\r\nLast-Modified: " +
                    File.GetLastWriteTimeUtc(path).ToString("r", CultureInfo.InvariantCulture) + "\r\n" +
                    (request.KeepAlive ? "Connection: keep-alive" : "Connection: close") + "\r\n\r\n");
                stream.Write(head, 0, head.Length);
                if (request.Method == "GET")
                    stream.Write(content, 0, content.Length);
                stream.Flush();
                return true;
            }
            return false;
        }

        public void Stop()
        {
            running = false;
            if (listener != null)
                listener.Stop();
        }

        /// <summary>
        /// Answers while this application domain is loaded (the command polls it).
        /// </summary>
        public bool IsRunning()
        {
            return running;
        }

        void IRegisteredObject.Stop(bool immediate)
        {
            Stop();
            HostingEnvironment.UnregisterObject(this);
        }
    }

    /// <summary>
    /// One parsed HTTP request: request line, headers and body.
    /// </summary>
    internal class HttpRequestData
    {
        public string Method;
        public string Path;
        public string Query;
        public string RawUrl;
        public string Version;
        public readonly List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
        public byte[] Body;
        public bool KeepAlive;

        public string Header(string name)
        {
            foreach (KeyValuePair<string, string> header in Headers)
            {
                if (string.Equals(header.Key, name, StringComparison.OrdinalIgnoreCase))
                    return header.Value;
            }
            return null;
        }

        /// <summary>
        /// Reads one request from the stream, or returns null at the end of the connection.
        /// </summary>
        public static HttpRequestData Read(Stream stream)
        {
            string line = ReadLine(stream);
            while (line != null && line.Length == 0)
                line = ReadLine(stream);
            if (line == null) return null;

            string[] parts = line.Split(' ');
            if (parts.Length < 3) throw new IOException("Bad request line: " + line);

            HttpRequestData request = new HttpRequestData();
            request.Method = parts[0];
            request.Version = parts[2];
            string url = parts[1];
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                // Proxy form: keep only the path and query.
                int slash = url.IndexOf('/', url.IndexOf("//", StringComparison.Ordinal) + 2);
                url = slash < 0 ? "/" : url.Substring(slash);
            }
            request.RawUrl = url;
            int question = url.IndexOf('?');
            request.Path = Uri.UnescapeDataString(question < 0 ? url : url.Substring(0, question));
            request.Query = question < 0 ? string.Empty : url.Substring(question + 1);

            while ((line = ReadLine(stream)) != null && line.Length > 0)
            {
                int colon = line.IndexOf(':');
                if (colon <= 0) continue;
                request.Headers.Add(new KeyValuePair<string, string>(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim()));
            }

            string connection = request.Header("Connection") ?? request.Header("Proxy-Connection") ?? string.Empty;
            request.KeepAlive = request.Version == "HTTP/1.1"
                ? connection.IndexOf("close", StringComparison.OrdinalIgnoreCase) < 0
                : connection.IndexOf("keep-alive", StringComparison.OrdinalIgnoreCase) >= 0;

            if (string.Equals(request.Header("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] proceed = Encoding.ASCII.GetBytes(request.Version + " 100 Continue\r\n\r\n");
                stream.Write(proceed, 0, proceed.Length);
                stream.Flush();
            }

            MemoryStream body = new MemoryStream();
            string transferEncoding = request.Header("Transfer-Encoding");
            if (transferEncoding != null && transferEncoding.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                while (true)
                {
                    string sizeLine = ReadLine(stream);
                    if (sizeLine == null) throw new IOException("Connection closed inside a chunked body.");
                    int semicolon = sizeLine.IndexOf(';');
                    if (semicolon >= 0) sizeLine = sizeLine.Substring(0, semicolon);
                    int size = int.Parse(sizeLine.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    if (size == 0)
                    {
                        while (!string.IsNullOrEmpty(line = ReadLine(stream)))
                        {
                        }
                        break;
                    }
                    CopyExactly(stream, body, size);
                    ReadLine(stream);
                }
            }
            else
            {
                string lengthHeader = request.Header("Content-Length");
                long length;
                if (lengthHeader != null && long.TryParse(lengthHeader, NumberStyles.Integer, CultureInfo.InvariantCulture, out length) && length > 0)
                    CopyExactly(stream, body, length);
            }
            request.Body = body.ToArray();
            return request;
        }

        private static void CopyExactly(Stream from, Stream to, long count)
        {
            byte[] buffer = new byte[65536];
            while (count > 0)
            {
                int read = from.Read(buffer, 0, (int)Math.Min(buffer.Length, count));
                if (read <= 0) throw new IOException("Connection closed inside the request body.");
                to.Write(buffer, 0, read);
                count -= read;
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == '\n')
                {
                    if (line.Length > 0 && line[line.Length - 1] == '\r')
                        line.Length--;
                    return line.ToString();
                }
                line.Append((char)b);
            }
            return line.Length > 0 ? line.ToString() : null;
        }
    }

    /// <summary>
    /// Passes one HTTP request to the ASP.NET runtime and writes its answer back.
    /// </summary>
    internal class ListenerWorkerRequest : HttpWorkerRequest
    {
        private readonly HttpRequestData request;
        private readonly Stream stream;
        private readonly IPEndPoint local;
        private readonly IPEndPoint remote;
        private readonly MemoryStream output = new MemoryStream();
        private readonly List<KeyValuePair<string, string>> responseHeaders = new List<KeyValuePair<string, string>>();
        private readonly ManualResetEvent sent = new ManualResetEvent(false);
        private int statusCode = 200;
        private string statusDescription = "OK";
        private int bodyPosition;
        private bool ended;

        public ListenerWorkerRequest(HttpRequestData request, Stream stream, IPEndPoint local, IPEndPoint remote)
        {
            this.request = request;
            this.stream = stream;
            this.local = local;
            this.remote = remote;
        }

        /// <summary>Waits until the runtime has ended the request (it may do so on another thread).</summary>
        public void WaitUntilSent()
        {
            sent.WaitOne(TimeSpan.FromMinutes(10));
        }

        public override string GetUriPath() { return request.Path; }
        public override string GetQueryString() { return request.Query; }
        public override string GetRawUrl() { return request.RawUrl; }
        public override string GetHttpVerbName() { return request.Method; }
        public override string GetHttpVersion() { return request.Version; }
        public override string GetRemoteAddress() { return remote.Address.ToString(); }
        public override int GetRemotePort() { return remote.Port; }
        public override string GetLocalAddress() { return local.Address.ToString(); }
        public override int GetLocalPort() { return local.Port; }
        public override string GetServerName() { return local.Address.ToString(); }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePath() { return request.Path; }
        public override string GetFilePathTranslated() { return MapPath(request.Path); }
        public override string GetPathInfo() { return string.Empty; }

        public override string MapPath(string virtualPath)
        {
            string appPath = HttpRuntime.AppDomainAppVirtualPath ?? "/";
            string relative = virtualPath ?? string.Empty;
            if (relative.StartsWith(appPath, StringComparison.Ordinal))
                relative = relative.Substring(appPath.Length);
            relative = relative.TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(HttpRuntime.AppDomainAppPath, relative);
        }

        public override string GetKnownRequestHeader(int index)
        {
            return request.Header(GetKnownRequestHeaderName(index));
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return request.Header(name);
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> headers = new List<string[]>();
            foreach (KeyValuePair<string, string> header in request.Headers)
            {
                if (GetKnownRequestHeaderIndex(header.Key) < 0)
                    headers.Add(new[] { header.Key, header.Value });
            }
            return headers.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return request.Body; }
        /// <summary>
        /// The whole body is read before the request reaches the runtime, so ReadEntityBody only
        /// copies from that array. The HttpWorkerRequest default reports false here.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetPreloadedEntityBodyLength() { return request.Body.Length; }
        public override int GetTotalEntityBodyLength() { return request.Body.Length; }

        public override int ReadEntityBody(byte[] buffer, int size)
        {
            int count = Math.Min(size, request.Body.Length - bodyPosition);
            Buffer.BlockCopy(request.Body, bodyPosition, buffer, 0, count);
            bodyPosition += count;
            return count;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            this.statusCode = statusCode;
            this.statusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            // The runtime's own length, chunking and Connection headers are dropped. The answer
            // always goes out buffered with a Content-Length counted in Finish, so a chunked
            // response or a Connection: close set by the application never reaches the client.
            switch (name.ToLowerInvariant())
            {
                case "content-length":
                case "transfer-encoding":
                case "connection":
                    // Set from the buffered body when the answer is written.
                    return;
            }
            responseHeaders.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>
        /// Nothing reaches the socket before Finish, so a non-final FlushResponse sends nothing and
        /// a large answer is held whole in memory.
        /// </summary>
        public override void SendResponseFromMemory(byte[] data, int length)
        {
            output.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
                Copy(file, offset, length);
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            using (FileStream file = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read))
                Copy(file, offset, length);
        }

        private void Copy(Stream file, long offset, long length)
        {
            if (length < 0) length = file.Length - offset;
            file.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[65536];
            while (length > 0)
            {
                int read = file.Read(buffer, 0, (int)Math.Min(buffer.Length, length));
                if (read <= 0) break;
                output.Write(buffer, 0, read);
                length -= read;
            }
        }

        /// <summary>
        /// HeadersSent is false until Finish has begun, whereas the HttpWorkerRequest default
        /// always answers true.
        /// </summary>
        public override bool HeadersSent() { return ended; }
        public override bool IsClientConnected() { return true; }

        public override void FlushResponse(bool finalFlush)
        {
            if (finalFlush)
                Finish();
        }

        public override void EndOfRequest()
        {
            Finish();
        }

        public override void CloseConnection()
        {
            Finish();
        }

        private void Finish()
        {
            lock (output)
            {
                if (ended) return;
                ended = true;
            }
            try
            {
                StringBuilder head = new StringBuilder();
                head.Append("HTTP/1.1 ").Append(statusCode.ToString(CultureInfo.InvariantCulture)).Append(' ')
                    .Append(string.IsNullOrEmpty(statusDescription) ? HttpWorkerRequest.GetStatusDescription(statusCode) : statusDescription).Append("\r\n");
                foreach (KeyValuePair<string, string> header in responseHeaders)
                    head.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
                head.Append("Content-Length: ").Append(output.Length.ToString(CultureInfo.InvariantCulture)).Append("\r\n");
                head.Append(request.KeepAlive ? "Connection: keep-alive\r\n" : "Connection: close\r\n");
                head.Append("\r\n");
                byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
                stream.Write(headBytes, 0, headBytes.Length);
                if (request.Method != "HEAD")
                    output.WriteTo(stream);
                stream.Flush();
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                sent.Set();
            }
        }
    }

    /// <summary>
    /// Where the stand-in runs and keeps its files; set by <see cref="AspNetHost.Start"/>.
    /// </summary>
    public static class StandInSettings
    {
        /// <summary>The stand-in's own address, e.g. http://127.0.0.1:8765/.</summary>
        public static string BaseUrl;

        /// <summary>Folder for the outbox, attachments, database backups and the error log.</summary>
        public static string DataDirectory;

        /// <summary>The application folder (stubs/CommonService).</summary>
        public static string PhysicalDirectory;
    }
}
