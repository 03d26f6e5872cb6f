using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;
using Xunit.Abstractions;

namespace Alrato.Tests.Startup
{
	/// <summary>
	/// Start-up smoke test: bin/Alrato.Ff.App.exe as run.sh starts it (Program.Main, BootStrapper.Run)
	/// with a new home folder, so no default-database shortcut exists, on an X server of its own
	/// (Xvfb, 1280x1024). The select-database window comes first; the test creates a new database
	/// there (the "new database" panel and OK, clicked with xdotool), and BootStrapper then builds the
	/// database and shows the main window (ShellForm), over which the registration wizard opens.
	/// Every wait is bounded; the program and the X server are killed at the end in any case.
	/// </summary>
	public class StartupTests : IDisposable
	{
		private const string Title = "Galsarix Faktura";

		private readonly ITestOutputHelper output;
		private readonly string home = Path.Combine(Path.GetTempPath(), "alrato-startup-" + Guid.NewGuid().ToString("N"));
		private readonly string display;
		private Process xvfb;
		private Process app;

		public StartupTests(ITestOutputHelper output)
		{
			this.output = output;
			Directory.CreateDirectory(home);
			display = StartXvfb();
		}

		[Fact]
		public void A_first_start_creates_a_database_and_shows_the_main_window()
		{
			string root = FindRepositoryRoot();
			string bin = Path.Combine(root, "bin");
			Assert.True(File.Exists(Path.Combine(bin, "Alrato.Ff.App.exe")), "bin/Alrato.Ff.App.exe is missing; build Alrato.sln");

			var start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "Alrato.Ff.App.exe") + "\"")
			{
				UseShellExecute = false,
				WorkingDirectory = bin,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};
			start.EnvironmentVariables["HOME"] = home;
			start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, ".local", "share");
			start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
			start.EnvironmentVariables["DISPLAY"] = display;
			start.EnvironmentVariables["LD_LIBRARY_PATH"] = bin + ":" + (Environment.GetEnvironmentVariable("LD_LIBRARY_PATH") ?? "");
			start.EnvironmentVariables.Remove("MONO_ENV_OPTIONS");
			app = Process.Start(start);
			app.OutputDataReceived += (s, e) => { if (e.Data != null) output.WriteLine("out: " + e.Data); };
			app.ErrorDataReceived += (s, e) => { if (e.Data != null) output.WriteLine("err: " + e.Data); };
			app.BeginOutputReadLine();
			app.BeginErrorReadLine();

			// The select-database window (about 640x230, centred on the screen).
			Window select = WaitForWindow(w => w.Width < 900, TimeSpan.FromSeconds(90));
			Assert.True(select != null, "the select-database window did not appear");
			output.WriteLine("select-database window: " + select);
			Thread.Sleep(2000);

			// Opens the "Nieuwe database maken" panel (its +/- button at the right of its caption), which
			// fills in the default path, then OK.
			Click(select, select.Width - 20, 46);
			Thread.Sleep(2000);
			select = WaitForWindow(w => w.Width < 900, TimeSpan.FromSeconds(10)) ?? select;
			Click(select, select.Width - 60, select.Height - 26);

			// The main window: the shell is far larger than any dialog of the start.
			Window shell = WaitForWindow(w => w.Width >= 1000 && w.Height >= 600, TimeSpan.FromSeconds(180));
			Assert.True(shell != null, "the main window did not appear");
			output.WriteLine("main window: " + shell);
			Assert.StartsWith(Title, shell.Name);
			Assert.True(File.Exists(Path.Combine(home, Title, Title + ".ffnl")), "the new database was not created in the home folder");
			Assert.False(app.HasExited, "the program ended");
		}

		public void Dispose()
		{
			Kill(app);
			StopXvfb();
			try
			{
				Directory.Delete(home, true);
			}
			catch (Exception)
			{
			}
		}

		private sealed class Window
		{
			public string Id;
			public string Name;
			public int X, Y, Width, Height;

			public override string ToString()
			{
				return string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\" at {2},{3} size {4}x{5}", Id, Name, X, Y, Width, Height);
			}
		}

		/// <summary>
		/// The first visible top-level window of the program whose title starts with the product name
		/// and that matches; null when none does within the time.
		/// </summary>
		private Window WaitForWindow(Func<Window, bool> match, TimeSpan timeout)
		{
			var watch = Stopwatch.StartNew();
			while (watch.Elapsed < timeout)
			{
				Assert.False(app.HasExited, "the program ended with exit code " + (app.HasExited ? app.ExitCode : 0));
				foreach (var window in Windows())
					if (match(window))
						return window;
				Thread.Sleep(1000);
			}
			return null;
		}

		private IEnumerable<Window> Windows()
		{
			var result = new List<Window>();
			foreach (string id in Run("xdotool", "search --onlyvisible --name \"^" + Title + "\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				var window = new Window { Id = id.Trim(), Name = Run("xdotool", "getwindowname " + id.Trim()).Trim() };
				// Lines "X=..", "Y=..", "WIDTH=..", "HEIGHT=.." (position of the window on the screen).
				foreach (string line in Run("xdotool", "getwindowgeometry --shell " + window.Id).Split('\n'))
				{
					string[] pair = line.Trim().Split('=');
					if (pair.Length != 2 || !int.TryParse(pair[1], out int value)) continue;
					switch (pair[0])
					{
						case "X": window.X = value; break;
						case "Y": window.Y = value; break;
						case "WIDTH": window.Width = value; break;
						case "HEIGHT": window.Height = value; break;
					}
				}
				if (window.Width > 1 && window.Height > 1 && window.Name.StartsWith(Title, StringComparison.Ordinal))
					result.Add(window);
			}
			return result;
		}

		private void Click(Window window, int x, int y)
		{
			Run("xdotool", string.Format(CultureInfo.InvariantCulture, "mousemove {0} {1} click 1", window.X + x, window.Y + y));
		}

		private string Run(string file, string arguments)
		{
			var start = new ProcessStartInfo(file, arguments)
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};
			start.EnvironmentVariables["DISPLAY"] = display;
			using (var process = Process.Start(start))
			{
				var text = process.StandardOutput.ReadToEndAsync();
				process.StandardError.ReadToEndAsync();
				if (!process.WaitForExit(15000))
				{
					Kill(process);
					throw new TimeoutException(file + " " + arguments + " did not end");
				}
				return text.Result;
			}
		}

		/// <summary>
		/// Starts Xvfb on the first free display number from :90 and waits until it answers.
		/// </summary>
		private string StartXvfb()
		{
			for (int n = 90; n < 120; n++)
			{
				if (File.Exists("/tmp/.X11-unix/X" + n) || File.Exists("/tmp/.X" + n + "-lock"))
					continue;
				xvfb = Process.Start(new ProcessStartInfo("Xvfb", ":" + n + " -screen 0 1280x1024x24 -nolisten tcp")
				{
					UseShellExecute = false,
					RedirectStandardOutput = true,
					RedirectStandardError = true
				});
				xvfb.OutputDataReceived += (s, e) => { };
				xvfb.ErrorDataReceived += (s, e) => { };
				xvfb.BeginOutputReadLine();
				xvfb.BeginErrorReadLine();
				var watch = Stopwatch.StartNew();
				while (watch.Elapsed < TimeSpan.FromSeconds(10) && !xvfb.HasExited)
				{
					if (File.Exists("/tmp/.X11-unix/X" + n))
						return ":" + n;
					Thread.Sleep(200);
				}
				Kill(xvfb);
			}
			throw new InvalidOperationException("no Xvfb display could be started");
		}

		/// <summary>
		/// Ends Xvfb with SIGTERM, so that it removes its lock file and socket; killed after 10 s.
		/// </summary>
		private void StopXvfb()
		{
			if (xvfb == null) return;
			try
			{
				if (!xvfb.HasExited)
				{
					using (var term = Process.Start(new ProcessStartInfo("kill", "-TERM " + xvfb.Id) { UseShellExecute = false }))
						term.WaitForExit(5000);
					xvfb.WaitForExit(10000);
				}
			}
			catch (Exception)
			{
			}
			Kill(xvfb);
			xvfb = null;
		}

		private static void Kill(Process process)
		{
			if (process == null) return;
			try
			{
				if (!process.HasExited)
				{
					process.Kill();
					process.WaitForExit(10000);
				}
			}
			catch (Exception)
			{
			}
			process.Dispose();
		}

		private static string FindRepositoryRoot()
		{
			string dir = Path.GetDirectoryName(typeof(StartupTests).Assembly.Location);
			while (dir != null)
			{
				if (File.Exists(Path.Combine(dir, "bin", "Alrato.Ff.App.exe")) && Directory.Exists(Path.Combine(dir, "stubs")))
					return dir;
				dir = Path.GetDirectoryName(dir);
			}
			throw new InvalidOperationException("bin/Alrato.Ff.App.exe not found above the test assembly.");
		}
	}
}
