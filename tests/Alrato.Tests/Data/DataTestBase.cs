using System;
using System.IO;
using DataObjects.NET;

namespace Alrato.Tests.Data
{
	/// <summary>
	/// Builds a Domain over a fresh embedded Firebird database file with the Alrato.Data types and
	/// the test model registered.
	/// </summary>
	public abstract class DataTestBase : IDisposable
	{
		protected readonly string DatabasePath;
		private Session session;

		protected DataTestBase()
		{
			DatabasePath = Path.Combine(Path.GetTempPath(), "alrato-data-" + Guid.NewGuid().ToString("N") + ".fdb");
			Domain = BuildDomain();
		}

		protected Domain Domain { get; private set; }

		protected Session Session { get { return session ?? (session = Domain.CreateSession()); } }

		protected Domain BuildDomain()
		{
			var domain = new Domain("fb2://SYSDBA:masterkey@/" + DatabasePath);
			// the same registrations as Alrato.Data.Initialize.RegisterQuery/Security/EventService/ErrorLog,
			// made directly because Initialize keeps a static registry that other tests use in parallel
			domain.RegisterType(typeof(Alrato.Data.Entities.Query));
			domain.RegisterType(typeof(Alrato.Data.Entities.QueryCondition));
			domain.RegisterType(typeof(Alrato.Data.Entities.QueryConditionGroup));
			domain.RegisterType(typeof(Alrato.Data.Entities.QueryFieldCondition));
			domain.RegisterType(typeof(Alrato.Data.Entities.QueryOQLCondition));
			domain.RegisterType(typeof(Alrato.Data.Entities.IQueryConditionOwner));
			domain.RegisterService(typeof(Alrato.Data.Services.QueryService));
			domain.RegisterService(typeof(Alrato.Data.Services.CleanupService));
			domain.RegisterType(typeof(Alrato.Data.Entities.SecurityContainer));
			domain.RegisterService(typeof(Alrato.Data.Services.SecurityService));
			domain.RegisterService(typeof(Alrato.Data.Services.EventService));
			domain.RegisterType(typeof(Alrato.Data.Entities.ErrorLog));
			domain.RegisterType(typeof(TestCompany));
			domain.RegisterType(typeof(TestTag));
			domain.RegisterType(typeof(ITestDocument));
			domain.RegisterType(typeof(TestInvoice));
			domain.RegisterType(typeof(TestCreditNote));
			domain.RegisterType(typeof(TestLine));
			domain.InitializeSystemObjects += InitializeSystemObjects;
			domain.Build(DomainUpdateMode.UpdateSchemaWithHints);
			return domain;
		}

		/// <summary>Keeps an administrator (password "secret") and an anonymous user, as the program does.</summary>
		private static void InitializeSystemObjects(object sender, SessionEventArgs e)
		{
			var so = e.Session.SystemObjects;
			var names = e.Domain.SystemObjectNames;
			if (so.AdministratorUser == null)
			{
				var admin = (DataObjects.NET.Security.StdUser)e.Session.CreateObject(typeof(DataObjects.NET.Security.StdUser), names.AdministratorUserName);
				admin.SetPassword("secret", DataObjects.NET.Security.HashingMethod.Plain);
				admin.Roles.Add(so.AdministratorsRole);
				so.SecurityRoot.Permissions.Allow(admin, DataObjects.NET.Security.Permissions.AdministrationPermission.Value);
			}
			if (so.AnonymousUser == null)
				((DataObjects.NET.Security.StdUser)e.Session.CreateObject(typeof(DataObjects.NET.Security.StdUser), names.AnonymousUserName)).SetPassword("");
			so.InvalidateCachedSystemObjects();
		}

		/// <summary>Closes the session and opens the database again with a new Domain.</summary>
		protected void Reopen()
		{
			if (session != null) session.Dispose();
			session = null;
			Domain = BuildDomain();
		}

		/// <summary>Plain FirebirdClient connection string to the same embedded database.</summary>
		public static string ConnectionString(string path)
		{
			return DataObjects.NET.Storage.FirebirdStore.ConnectionStringFromUrl("fb2://SYSDBA:masterkey@/" + path);
		}

		public void Dispose()
		{
			if (session != null) session.Dispose();
			FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
			try { File.Delete(DatabasePath); } catch (IOException) { }
		}
	}
}
