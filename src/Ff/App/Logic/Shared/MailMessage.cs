using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Alrato.Ff.App.Logic.Shared
{
    /// <summary>
    /// A message that is handed to the user's default e-mail program, which shows it for the user
    /// to send. On Windows this goes through Simple MAPI (MAPISendMail with its dialog). Where
    /// there is no MAPI (Mono on another system) the message goes to the desktop's mail command,
    /// xdg-email, with the subject, body and attachments as its arguments.
    /// </summary>
    public class MailMessage
    {
        private const string MailCommand = "xdg-email";

        private readonly List<Recipient> recipients = new List<Recipient>();
        private readonly List<string> attachments = new List<string>();
        private string subject;
        private string body;

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        /// <summary>
        /// The text of the message, plain text.
        /// </summary>
        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        /// <summary>
        /// Adds a recipient. <paramref name="name"/> is shown; <paramref name="address"/> is the
        /// e-mail address, or null when the name is the address itself.
        /// </summary>
        public void AddRecipient(string name, string address, RecipientMode mode)
        {
            recipients.Add(new Recipient(name, address, mode));
        }

        /// <summary>
        /// Adds the file as an attachment. The file must stay in place until <see cref="Send"/>
        /// has returned.
        /// </summary>
        public void Attach(string path)
        {
            attachments.Add(path);
        }

        /// <summary>
        /// Hands the message to the default e-mail program and waits until the program has taken
        /// it. Returns false when the user cancelled or the program could not take the message.
        /// </summary>
        public bool Send()
        {
            if (IsMapiAvailable)
                return SendWithMapi();
            return SendWithMailCommand();
        }

        private static bool IsMapiAvailable
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Type.GetType("Mono.Runtime") == null; }
        }

        #region Mail command (no MAPI)

        private bool SendWithMailCommand()
        {
            StringBuilder arguments = new StringBuilder("--utf8");
            if (!string.IsNullOrEmpty(subject))
                AppendArgument(arguments, "--subject", subject);
            if (!string.IsNullOrEmpty(body))
                AppendArgument(arguments, "--body", body);
            foreach (string file in attachments)
                AppendArgument(arguments, "--attach", Path.GetFullPath(file));
            foreach (Recipient recipient in recipients)
            {
                if (recipient.Mode == RecipientMode.Copy)
                    AppendArgument(arguments, "--cc", recipient.MailAddress);
                else if (recipient.Mode == RecipientMode.BlindCopy)
                    AppendArgument(arguments, "--bcc", recipient.MailAddress);
            }
            foreach (Recipient recipient in recipients)
            {
                if (recipient.Mode == RecipientMode.Normal)
                    AppendArgument(arguments, null, recipient.MailAddress);
            }

            ProcessStartInfo startInfo = new ProcessStartInfo(MailCommand, arguments.ToString());
            startInfo.UseShellExecute = false;
            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                    return process.ExitCode == 0;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // No mail command on this system.
                return false;
            }
        }

        private static void AppendArgument(StringBuilder arguments, string option, string value)
        {
            if (option != null)
                arguments.Append(' ').Append(option);
            arguments.Append(' ').Append(Quote(value));
        }

        /// <summary>
        /// Quotes one argument for the command line the way the runtime splits it again: backslashes
        /// before a quote are doubled and the quote is escaped.
        /// </summary>
        private static string Quote(string value)
        {
            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    quoted.Append('\\', backslashes * 2 + 1);
                    quoted.Append('"');
                }
                else
                {
                    quoted.Append('\\', backslashes);
                    quoted.Append(c);
                }
                backslashes = 0;
            }
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }

        #endregion

        #region Simple MAPI (Windows)

        private const int MapiLogonUI = 0x00000001;
        private const int MapiDialog = 0x00000008;
        private const int SuccessSuccess = 0;

        private bool SendWithMapi()
        {
            List<IntPtr> allocated = new List<IntPtr>();
            try
            {
                MapiMessage message = new MapiMessage();
                message.subject = subject;
                message.noteText = body;

                int recipientSize = Marshal.SizeOf(typeof(MapiRecipDesc));
                if (recipients.Count > 0)
                {
                    message.recips = Marshal.AllocHGlobal(recipientSize * recipients.Count);
                    allocated.Add(message.recips);
                    for (int i = 0; i < recipients.Count; i++)
                    {
                        MapiRecipDesc desc = new MapiRecipDesc();
                        desc.recipClass = (int) recipients[i].Mode;
                        desc.name = recipients[i].Name;
                        desc.address = recipients[i].Address == null ? null : "SMTP:" + recipients[i].Address;
                        Marshal.StructureToPtr(desc, new IntPtr(message.recips.ToInt64() + i * recipientSize), false);
                    }
                    message.recipCount = recipients.Count;
                }

                int fileSize = Marshal.SizeOf(typeof(MapiFileDesc));
                if (attachments.Count > 0)
                {
                    message.files = Marshal.AllocHGlobal(fileSize * attachments.Count);
                    allocated.Add(message.files);
                    for (int i = 0; i < attachments.Count; i++)
                    {
                        MapiFileDesc desc = new MapiFileDesc();
                        desc.position = -1;
                        desc.path = attachments[i];
                        desc.name = Path.GetFileName(attachments[i]);
                        Marshal.StructureToPtr(desc, new IntPtr(message.files.ToInt64() + i * fileSize), false);
                    }
                    message.fileCount = attachments.Count;
                }

                int result = MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MapiLogonUI | MapiDialog, 0);

                for (int i = 0; i < recipients.Count; i++)
                    Marshal.DestroyStructure(new IntPtr(message.recips.ToInt64() + i * recipientSize), typeof(MapiRecipDesc));
                for (int i = 0; i < attachments.Count; i++)
                    Marshal.DestroyStructure(new IntPtr(message.files.ToInt64() + i * fileSize), typeof(MapiFileDesc));

                return result == SuccessSuccess;
            }
            finally
            {
                foreach (IntPtr p in allocated)
                    Marshal.FreeHGlobal(p);
            }
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }

        #endregion

        private class Recipient
        {
            public readonly string Name;
            public readonly string Address;
            public readonly RecipientMode Mode;

            public Recipient(string name, string address, RecipientMode mode)
            {
                Name = name;
                Address = address;
                Mode = mode;
            }

            /// <summary>
            /// The address, or the name when no separate address was given.
            /// </summary>
            public string MailAddress
            {
                get { return string.IsNullOrEmpty(Address) ? Name : Address; }
            }
        }
    }
}
