using System;
using System.Reflection;
using System.Threading;

namespace Alrato.WinForms.Common
{
	/// <summary>
	/// Keeps the program to one running instance per user: Run claims a named mutex for the
	/// lifetime of the process and answers false when another instance already holds it.
	/// </summary>
	public static class SingleApplication
	{
		private static Mutex mutex;

		public static bool Run()
		{
			if (mutex != null)
				return true;

			Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
			string name = "Local\\" + entry.GetName().Name + "_" + Environment.UserName;

			bool createdNew;
			Mutex m = new Mutex(true, name, out createdNew);
			if (!createdNew)
			{
				m.Dispose();
				return false;
			}

			mutex = m;
			return true;
		}
	}
}
