using System;
using System.IO;
using System.Reflection;

namespace Alrato.WinForms.Common
{
	/// <summary>
	/// Keeps the program to one running instance per user: Run locks a file in the user's local
	/// application data for the lifetime of the process (a lock that other processes see on Mono
	/// too, unlike a named mutex) and ends a second start at once, as its caller goes on either way.
	/// </summary>
	public static class SingleApplication
	{
		private static FileStream lockFile;

		public static bool Run()
		{
			if (lockFile != null)
				return true;

			Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			Directory.CreateDirectory(folder);

			FileStream file = new FileStream(Path.Combine(folder, entry.GetName().Name + ".lock"),
				FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			try
			{
				file.Lock(0, 1);
			}
			catch (IOException)
			{
				file.Dispose();
				Environment.Exit(0);
			}

			lockFile = file;
			return true;
		}
	}
}
