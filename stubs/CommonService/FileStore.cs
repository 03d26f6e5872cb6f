// Stand-in for the vendor's Common web service: the files it is sent and the files it holds.
// Data folder (start.sh --data, default stubs/CommonService/data): outbox/ (SendEmail, SendBatch and
// the account mails, one file each), attachments/ (SaveAttachment), databases/ (SaveDatabase(s)),
// errors.log (RegisterError).
// Held content, read from the application folder and from the data folder, one XmlSerializer file
// (*.xml) per item, none at start: providers/ (SendProviderInfo), countries/ (CountryData),
// messages/ (ProductMessageData), customer-messages/ (CustomerMessageData), releases/ (see Releases),
// license-templates/ (LicenseTemplateData, the licence offers), invoices/<company profile number>/
// (InvoiceData, the vendor's invoices to that company).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Alrato.Common.CommonService;

namespace Alrato.Stubs.CommonService
{
    internal static class FileStore
    {
        private static readonly object sync = new object();
        private static int sequence;

        private static string DataDirectory
        {
            get { return StandInSettings.DataDirectory ?? Path.Combine(StandInSettings.PhysicalDirectory ?? ".", "data"); }
        }

        private static string UniqueName(string kind, string extension)
        {
            return DateTime.UtcNow.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture) + "-" +
                   Interlocked.Increment(ref sequence).ToString("D5", CultureInfo.InvariantCulture) + "-" + kind + extension;
        }

        /// <summary>Writes what the service was sent to the outbox, as XML.</summary>
        public static void WriteOutbox(string kind, object sent)
        {
            string folder = Path.Combine(DataDirectory, "outbox");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, UniqueName(kind, ".xml"));
            if (sent == null)
            {
                File.WriteAllText(path, string.Empty);
                return;
            }
            XmlSerializer serializer = new XmlSerializer(sent.GetType());
            using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
                serializer.Serialize(writer, sent);
        }

        /// <summary>Writes a mail the service itself sends (account created, password forgotten).</summary>
        public static void WriteMail(string to, string subject, string body)
        {
            string folder = Path.Combine(DataDirectory, "outbox");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, UniqueName("mail", ".txt")),
                "To: " + to + "\r\nSubject: " + subject + "\r\n\r\n" + body, new UTF8Encoding(false));
        }

        public static void AppendError(string text)
        {
            lock (sync)
            {
                Directory.CreateDirectory(DataDirectory);
                File.AppendAllText(Path.Combine(DataDirectory, "errors.log"), text + "\n", new UTF8Encoding(false));
            }
        }

        public static void SaveAttachment(int companyProfileNumber, string id, byte[] data)
        {
            string folder = Path.Combine(DataDirectory, "attachments", companyProfileNumber.ToString(CultureInfo.InvariantCulture));
            lock (sync)
            {
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, Encode(id)), data);
            }
        }

        /// <summary>The saved bytes, or null.</summary>
        public static byte[] GetAttachment(int companyProfileNumber, string id)
        {
            string path = Path.Combine(DataDirectory, "attachments", companyProfileNumber.ToString(CultureInfo.InvariantCulture), Encode(id));
            lock (sync)
                return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        private static string DatabasePath(int userAccountID, DatabaseBackup backup)
        {
            return Path.Combine(DataDirectory, "databases", userAccountID.ToString(CultureInfo.InvariantCulture),
                Encode(backup.CompanyProfileId), Encode(backup.DatabaseGuid), Encode(backup.UploadDate));
        }

        public static void SaveDatabase(int userAccountID, DatabaseBackup backup, byte[] data)
        {
            string path = DatabasePath(userAccountID, backup);
            lock (sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, data);
            }
        }

        /// <summary>The saved bytes, or null.</summary>
        public static byte[] GetDatabase(int userAccountID, DatabaseBackup backup)
        {
            string path = DatabasePath(userAccountID, backup);
            lock (sync)
                return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public static void DeleteDatabase(int userAccountID, DatabaseBackup backup)
        {
            string path = DatabasePath(userAccountID, backup);
            lock (sync)
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
        }

        /// <summary>The account's backups as "companyProfileId/databaseGuid/uploadDate", sorted.</summary>
        public static string[] ListDatabases(int userAccountID)
        {
            string root = Path.Combine(DataDirectory, "databases", userAccountID.ToString(CultureInfo.InvariantCulture));
            List<string> result = new List<string>();
            lock (sync)
            {
                if (Directory.Exists(root))
                {
                    foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    {
                        string[] parts = file.Substring(root.Length).Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
                        if (parts.Length == 3)
                            result.Add(Decode(parts[0]) + "/" + Decode(parts[1]) + "/" + Decode(parts[2]));
                    }
                }
            }
            result.Sort(StringComparer.Ordinal);
            return result.ToArray();
        }

        /// <summary>
        /// Every item of the kind the stand-in holds: the *.xml files (XmlSerializer of
        /// <typeparamref name="T"/>) in the folder named <paramref name="kind"/> of the application
        /// folder and of the data folder, in file-name order.
        /// </summary>
        public static List<T> ReadAll<T>(string kind)
        {
            List<T> result = new List<T>();
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            foreach (string root in new[] { StandInSettings.PhysicalDirectory, StandInSettings.DataDirectory })
            {
                if (root == null) continue;
                string folder = Path.Combine(root, kind);
                if (!Directory.Exists(folder)) continue;
                string[] files = Directory.GetFiles(folder, "*.xml");
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    using (XmlReader reader = XmlReader.Create(file))
                        result.Add((T)serializer.Deserialize(reader));
                }
            }
            return result;
        }

        /// <summary>A file name for any string: letters, digits, '-' and '_' stay, the rest is %XX (UTF-8).</summary>
        private static string Encode(string value)
        {
            if (string.IsNullOrEmpty(value)) return "%";
            StringBuilder name = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_')
                    name.Append(c);
                else
                    name.Append('%').Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return name.ToString();
        }

        private static string Decode(string name)
        {
            if (name == "%") return string.Empty;
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < name.Length; i++)
            {
                if (name[i] == '%' && i + 2 < name.Length)
                {
                    bytes.Add(byte.Parse(name.Substring(i + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    i += 2;
                }
                else
                    bytes.Add((byte)name[i]);
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }
    }
}
