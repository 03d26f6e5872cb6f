using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// A shortcut file (.lnk) and the path it points to. On Windows this is a shell link read and
    /// written through the shell's IShellLink; where the Windows shell is not there (Mono on
    /// another system) the file holds the target path as one line of text, read and written by this
    /// same class.
    /// </summary>
    public class ShellShortcut
    {
        private readonly string linkPath;
        private string path;

        /// <summary>
        /// Opens the shortcut at <paramref name="linkPath"/>; an existing file is read at once, a
        /// missing one leaves <see cref="Path"/> null until it is set and saved.
        /// </summary>
        public ShellShortcut(string linkPath)
        {
            this.linkPath = linkPath;
            if (File.Exists(linkPath))
                path = UseShellLink ? ReadShellLink(linkPath) : ReadTextLink(linkPath);
        }

        /// <summary>
        /// The file the shortcut points to.
        /// </summary>
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// Writes the shortcut file, creating its folder when needed.
        /// </summary>
        public void Save()
        {
            string directory = System.IO.Path.GetDirectoryName(linkPath);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            if (UseShellLink)
                WriteShellLink(linkPath, path);
            else
                WriteTextLink(linkPath, path);
        }

        private static bool UseShellLink
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Type.GetType("Mono.Runtime") == null; }
        }

        #region Text file (no Windows shell)

        private static string ReadTextLink(string file)
        {
            using (StreamReader reader = new StreamReader(file, Encoding.UTF8))
            {
                string line = reader.ReadLine();
                return line == null ? null : line.Trim();
            }
        }

        private static void WriteTextLink(string file, string target)
        {
            using (StreamWriter writer = new StreamWriter(file, false, new UTF8Encoding(false)))
            {
                writer.WriteLine(target ?? string.Empty);
            }
        }

        #endregion

        #region Shell link (Windows)

        private const int MaxPath = 260;
        private const int StgmRead = 0;

        private static string ReadShellLink(string file)
        {
            IShellLinkW link = (IShellLinkW) new CShellLink();
            try
            {
                ((IPersistFile) link).Load(file, StgmRead);
                StringBuilder target = new StringBuilder(MaxPath);
                link.GetPath(target, target.Capacity, IntPtr.Zero, SLGP_FLAGS.SLGP_UNCPRIORITY);
                return target.ToString();
            }
            finally
            {
                Marshal.ReleaseComObject(link);
            }
        }

        private static void WriteShellLink(string file, string target)
        {
            IShellLinkW link = (IShellLinkW) new CShellLink();
            try
            {
                link.SetPath(target ?? string.Empty);
                if (!string.IsNullOrEmpty(target))
                    link.SetWorkingDirectory(System.IO.Path.GetDirectoryName(target));
                ((IPersistFile) link).Save(file, true);
            }
            finally
            {
                Marshal.ReleaseComObject(link);
            }
        }

        [ComImport, Guid("00021401-0000-0000-C000-000000000046")]
        private class CShellLink
        {
        }

        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F9-0000-0000-C000-000000000046")]
        private interface IShellLinkW
        {
            void GetPath([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cch, IntPtr pfd, SLGP_FLAGS fFlags);
            void GetIDList(out IntPtr ppidl);
            void SetIDList(IntPtr pidl);
            void GetDescription([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszName, int cch);
            void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);
            void GetWorkingDirectory([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszDir, int cch);
            void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);
            void GetArguments([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, int cch);
            void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);
            void GetHotkey(out short pwHotkey);
            void SetHotkey(short wHotkey);
            void GetShowCmd(out int piShowCmd);
            void SetShowCmd(int iShowCmd);
            void GetIconLocation([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszIconPath, int cch, out int piIcon);
            void SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string pszIconPath, int iIcon);
            void SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string pszPathRel, int dwReserved);
            void Resolve(IntPtr hwnd, int fFlags);
            void SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);
        }

        #endregion
    }
}
