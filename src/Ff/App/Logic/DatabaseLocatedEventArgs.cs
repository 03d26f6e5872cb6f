/*
 * Wraps a database path string in an EventArgs object so it can travel as event data, with the
 * value fixed once by the constructor.
 */
#region Using directives

using System;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows.Forms;
using System.Web;

using DataObjects;


#endregion
namespace Alrato.Ff.App.Logic
{
    #region DatabaseLocatedEventArgs Class

	/// <summary>
	/// Stores event data from the 
	/// <see cref="AppLogic.DatabaseLocated"/> event.
	/// </summary>
	public class DatabaseLocatedEventArgs : EventArgs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DatabaseLocatedEventArgs(string databasePath)
		{
			// The argument is stored unchecked, so a null or empty path reaches readers of
			// DatabasePath exactly as given.
			DatabasePath = databasePath;
		}

		public string DatabasePath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get; 
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set;
		}
	}

	#endregion
}
