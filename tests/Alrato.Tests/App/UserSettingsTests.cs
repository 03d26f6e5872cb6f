using System;
using System.IO;
using Alrato.Ff.App.Logic;
using Xunit;

namespace Alrato.Tests.App
{
	/// <summary>
	/// The per-user settings file of the program. Mono keeps it under $XDG_DATA_HOME (else
	/// ~/.local/share); the test points that at a folder of its own, so no real user's settings are
	/// read or written.
	/// </summary>
	public class UserSettingsTests : IDisposable
	{
		private readonly string previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
		private readonly string folder = Path.Combine(Path.GetTempPath(), "alrato-settings-" + Guid.NewGuid().ToString("N"));

		public UserSettingsTests()
		{
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
		}

		[Fact]
		public void A_saved_value_is_read_back_by_a_new_instance_and_untouched_ones_keep_their_default()
		{
			var settings = new UserSettings();
			settings.BackDatingDays = 12;
			settings.Save();

			Assert.NotEmpty(Directory.GetFiles(folder, "user.config", SearchOption.AllDirectories));
			var reloaded = new UserSettings();
			Assert.Equal(12, reloaded.BackDatingDays);
			// Mono writes a value still at its default as empty text unless Save rewrites it.
			Assert.Equal("Portrait", reloaded.AccountJournalOrientation);
			Assert.Equal("{0} {1} {2}", reloaded.DocumentFileNamePattern);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", previous);
			try { Directory.Delete(folder, true); } catch (IOException) { }
		}
	}
}
