// Stand-in for the user's default e-mail program, reached through the xdg-email command
// (freedesktop.org xdg-utils). It takes the message on the command line the way xdg-email does:
//   xdg-email [--utf8] [--cc address] [--bcc address] [--subject text] [--body text]
//             [--attach file] [mailto-uri | address ...]
// and, instead of opening a compose window, writes the message as a MIME file (.eml) with its
// attachments into the outbox folder: $MAILCLIENT_OUTBOX, else ~/.local/share/MailClient/Outbox.
// Exit code 0 when the message was written, 1 for a usage error, 2 when an attachment is missing,
// 3 when the outbox cannot be written (the xdg-email codes for syntax, file and failure).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MailClient
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var to = new List<string>();
            var cc = new List<string>();
            var bcc = new List<string>();
            var attachments = new List<string>();
            string subject = null;
            string body = null;

            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                // xdg-email takes --utf8 to mean that the options after it are UTF-8 rather than
                // in the locale's encoding; this stub skips it and uses each argument as the
                // runtime hands it over.
                if (arg == "--utf8")
                    continue;
                if (arg == "--cc" || arg == "--bcc" || arg == "--subject" || arg == "--body" || arg == "--attach")
                {
                    if (i + 1 >= args.Length)
                        return Usage("option " + arg + " needs a value");
                    string value = args[++i];
                    switch (arg)
                    {
                        case "--cc": cc.Add(value); break;
                        case "--bcc": bcc.Add(value); break;
                        case "--subject": subject = value; break;
                        case "--body": body = value; break;
                        default: attachments.Add(value); break;
                    }
                    continue;
                }
                // xdg-email also accepts --help, --manual and --version, but here they reach this
                // check like any other unknown option and give exit code 1.
                if (arg.StartsWith("--"))
                    return Usage("unknown option " + arg);
                if (arg.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
                    ReadMailto(arg, to, cc, bcc, ref subject, ref body);
                else
                    to.Add(arg);
            }

            foreach (string file in attachments)
            {
                if (!File.Exists(file))
                {
                    Console.Error.WriteLine("MailClient: attachment not found: " + file);
                    return 2;
                }
            }

            try
            {
                string outbox = Environment.GetEnvironmentVariable("MAILCLIENT_OUTBOX");
                if (string.IsNullOrEmpty(outbox))
                    outbox = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MailClient"), "Outbox");
                Directory.CreateDirectory(outbox);
                string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff");
                string path = Path.Combine(outbox, name + ".eml");
                for (int n = 1; File.Exists(path); n++)
                    path = Path.Combine(outbox, name + "-" + n + ".eml");
                File.WriteAllText(path, Compose(to, cc, bcc, subject, body, attachments), new UTF8Encoding(false));
                Console.WriteLine(path);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("MailClient: " + e.Message);
                // xdg-email returns 3 when a required tool is missing and 4 when the action fails;
                // this stub returns 3 for every error while finding, creating or writing the
                // outbox file.
                return 3;
            }
        }

        private static int Usage(string message)
        {
            Console.Error.WriteLine("MailClient: " + message);
            Console.Error.WriteLine("usage: xdg-email [--utf8] [--cc address] [--bcc address] [--subject text] [--body text] [--attach file] [mailto-uri | address ...]");
            return 1;
        }

        /// <summary>
        /// Reads a mailto: URI: the addresses before '?' and the to, cc, bcc, subject and body fields.
        /// </summary>
        private static void ReadMailto(string uri, List<string> to, List<string> cc, List<string> bcc, ref string subject, ref string body)
        {
            string rest = uri.Substring("mailto:".Length);
            string query = null;
            int q = rest.IndexOf('?');
            if (q >= 0)
            {
                query = rest.Substring(q + 1);
                rest = rest.Substring(0, q);
            }
            AddAddresses(to, Uri.UnescapeDataString(rest));
            if (query == null)
                return;
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = pair.Substring(0, eq).ToLowerInvariant();
                string value = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                switch (key)
                {
                    case "to": AddAddresses(to, value); break;
                    case "cc": AddAddresses(cc, value); break;
                    case "bcc": AddAddresses(bcc, value); break;
                    case "subject": subject = value; break;
                    case "body": body = value; break;
                }
            }
        }

        private static void AddAddresses(List<string> list, string addresses)
        {
            foreach (string a in addresses.Split(','))
            {
                if (a.Trim().Length > 0)
                    list.Add(a.Trim());
            }
        }

        /// <summary>
        /// Writes an RFC 5322 message: a text part and one base64 part per attachment.
        /// </summary>
        private static string Compose(List<string> to, List<string> cc, List<string> bcc, string subject, string body, List<string> attachments)
        {
            string boundary = "----=_MailClient_" + Guid.NewGuid().ToString("N");
            var m = new StringBuilder();
            m.Append("Date: ").Append(DateTime.Now.ToString("ddd, dd MMM yyyy HH:mm:ss ", System.Globalization.CultureInfo.InvariantCulture))
             .Append(DateTime.Now.ToString("zzz").Replace(":", "")).Append("\r\n");
            if (to.Count > 0) m.Append("To: ").Append(string.Join(", ", to.ToArray())).Append("\r\n");
            if (cc.Count > 0) m.Append("Cc: ").Append(string.Join(", ", cc.ToArray())).Append("\r\n");
            if (bcc.Count > 0) m.Append("Bcc: ").Append(string.Join(", ", bcc.ToArray())).Append("\r\n");
            m.Append("Subject: ").Append(EncodeHeader(subject ?? string.Empty)).Append("\r\n");
            m.Append("X-Unsent: 1\r\n");
            m.Append("MIME-Version: 1.0\r\n");
            m.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");

            m.Append("--").Append(boundary).Append("\r\n");
            m.Append("Content-Type: text/plain; charset=utf-8\r\n");
            m.Append("Content-Transfer-Encoding: base64\r\n\r\n");
            AppendBase64(m, Encoding.UTF8.GetBytes(body ?? string.Empty));

            foreach (string file in attachments)
            {
                string fileName = Path.GetFileName(file);
                m.Append("--").Append(boundary).Append("\r\n");
                m.Append("Content-Type: ").Append(ContentType(fileName)).Append("; name=\"").Append(EncodeHeader(fileName)).Append("\"\r\n");
                m.Append("Content-Transfer-Encoding: base64\r\n");
                m.Append("Content-Disposition: attachment; filename=\"").Append(EncodeHeader(fileName)).Append("\"\r\n\r\n");
                AppendBase64(m, File.ReadAllBytes(file));
            }
            m.Append("--").Append(boundary).Append("--\r\n");
            return m.ToString();
        }

        private static void AppendBase64(StringBuilder m, byte[] data)
        {
            string text = Convert.ToBase64String(data);
            for (int i = 0; i < text.Length; i += 76)
                m.Append(text, i, Math.Min(76, text.Length - i)).Append("\r\n");
        }

        /// <summary>
        /// Non-ASCII header text as an RFC 2047 encoded word.
        /// </summary>
        private static string EncodeHeader(string text)
        {
            foreach (char c in text)
            {
                if (c > 126 || c < 32)
                    return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
            }
            return text;
        }

        private static string ContentType(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".pdf": return "application/pdf";
                case ".txt": return "text/plain";
                case ".htm":
                case ".html": return "text/html";
                case ".png": return "image/png";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".gif": return "image/gif";
                case ".xml": return "application/xml";
                case ".zip": return "application/zip";
                default: return "application/octet-stream";
            }
        }
    }
}
