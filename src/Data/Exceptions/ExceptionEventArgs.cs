using System;

namespace Alrato.Data.Exceptions
{
	/// <summary>
	/// Summary description for ExceptionEventArgs.
	/// </summary>
	public class ExceptionEventArgs : EventArgs
	{
		private readonly Exception _ex;
		private readonly string _msg;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ExceptionEventArgs(Exception ex)
		{
			_ex = ex;
		}

		/// <summary>
		/// Message stays null when the single-argument constructor is used.
		/// </summary>
		public ExceptionEventArgs(Exception ex, string msg)
		{
			_msg = msg;
			_ex = ex;
		}
		/// <summary>
		/// Read-only member
		/// </summary>
		public Exception Exception
		{
			get{return _ex;}
		}
		public string Message
		{
			get{return _msg;}
		}
	}
}
