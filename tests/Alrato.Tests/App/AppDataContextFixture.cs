using System;
using System.IO;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Tests.Core;
using Xunit;

namespace Alrato.Tests.App
{
	/// <summary>
	/// The program's process-wide DataContext on a new embedded Firebird database (.ffnl) with one
	/// company profile, set up as BootStrapper does it: Initialize with the path, GetDomain, LogIn as
	/// Administrator, controllers active. DataContext keeps its connection for the whole process,
	/// so all App tests that need it share this one.
	/// </summary>
	public sealed class AppDataContextFixture : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "alrato-app-" + Guid.NewGuid().ToString("N"));

		public AppDataContextFixture()
		{
			CoreTestBase.ForgetCachedLookups();
			Directory.CreateDirectory(folder);
			DataContext.Initialize(Path.Combine(folder, "Administratie.ffnl"));
			DataContext.GetDomain(null);
			DataContext.LogIn("Administrator", "password");
			ControllerBase.IsActive = true;
			Session session = DataContext.Session;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				CompanyProfile = session.GetService<CreationService>().CompanyProfile(
					session.GetService<LocalizationService>().Netherlands, 1, "Bakkerij De Korenschoof");
			});
			BootStrapper = new BootStrapper(new string[0], new[] { typeof(BootStrapper).Assembly });
		}

		public CompanyProfile CompanyProfile { get; private set; }

		public BootStrapper BootStrapper { get; private set; }

		/// <summary>Shows the view in a window of its own, which loads it and its controller.</summary>
		public static Form Show(Control view)
		{
			var form = new Form { Width = 800, Height = 700 };
			view.Dock = DockStyle.Fill;
			form.Controls.Add(view);
			form.Show();
			Application.DoEvents();
			return form;
		}

		public void Dispose()
		{
			DataContext.DataConnection.OnExitApplication();
			FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
			try { Directory.Delete(folder, true); } catch (IOException) { }
		}
	}

	[CollectionDefinition("App DataContext")]
	public class AppDataContextCollection : ICollectionFixture<AppDataContextFixture>
	{
	}
}
