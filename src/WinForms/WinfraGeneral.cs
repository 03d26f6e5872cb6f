/*
 * Shared pieces for the WinForms layer. They cover an event-argument type for dirty notifications
 * and static settings: the current Session, a session factory delegate, the UI thread and a
 * general error event. A temp file name helper and a simple wrapper for an arbitrary data object
 * complete the set.
 */
using System;
using System.Web;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows.Forms;
using System.Threading;
using DataObjects.NET;
using Alrato.Data.Entities;
using Alrato.Data.Exceptions;


namespace Alrato.WinForms {
    public class DirtyEventArgs : EventArgs {
        /// <summary>
        /// Defaults to true, so the parameterless constructor reports a dirty state.
        /// </summary>
        public readonly bool IsDirty = true;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirtyEventArgs( bool isDirty ) {
            IsDirty = isDirty;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirtyEventArgs() {
        }
    }

	public class Settings {
		static private Session _Session = null;
		public static Session Session { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Session; } [MethodImpl(MethodImplOptions.NoInlining)] set { _Session = value; } }
		public delegate Session GetSessionHandler();
		static private GetSessionHandler getSession = null;
		public static GetSessionHandler GetSession { [MethodImpl(MethodImplOptions.NoInlining)] get { return getSession; } [MethodImpl(MethodImplOptions.NoInlining)] set { getSession = value; } }

		static private System.Threading.Thread uiThread;
		public static Thread UIThread { [MethodImpl(MethodImplOptions.NoInlining)] get { return uiThread; } [MethodImpl(MethodImplOptions.NoInlining)] set { uiThread = value; } }
		public static event ExceptionEventHandler GeneralError;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InvokeGeneralError(object sender, ExceptionEventArgs args) {
			if( GeneralError != null )
				GeneralError(sender, args);
		}

		/// <summary>
		/// Get a file name in the temp path that does not exist yet
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetTempFileName(string filename, string ext) {
			// remove any unwanted
			char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
			// Removes invalid characters one at a time until none remain; a null filename throws
			// here.
			int i = filename.IndexOfAny(invalidChars);
			while( i >= 0 ) {
				filename = filename.Remove(i, 1);
				i = filename.IndexOfAny(invalidChars);
			}

			// GetFullPath normalises the joined path. If the plain name exists, a three-digit
			// counter is appended, starting at 001. With report.pdf taken the result is
			// report001.pdf, or report002.pdf if that is taken too; past 999 the counter grows
			// wider. The file itself is not created.
			if( System.IO.File.Exists(System.IO.Path.GetFullPath(System.IO.Path.GetTempPath() + @"\" + filename + "." + ext)) ) {
				int c = 1;
				while( System.IO.File.Exists(System.IO.Path.GetFullPath(System.IO.Path.GetTempPath() + @"\" + filename + c.ToString("000") + "." + ext)) )
					c++;
				return System.IO.Path.GetFullPath(System.IO.Path.GetTempPath() + @"\" + filename + c.ToString("000") + "." + ext);
			}
			return System.IO.Path.GetFullPath(System.IO.Path.GetTempPath() + @"\" + filename + "." + ext);
		}
	}

	public class WinfraDataItem {
		public readonly object Data;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WinfraDataItem(object data) {
			Data = data;
		}
	}
}
