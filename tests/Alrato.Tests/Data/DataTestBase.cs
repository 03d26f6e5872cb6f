using System;
using System.IO;
using DataObjects.NET;

namespace Alrato.Tests.Data
{
	/// <summary>
	/// Builds a Domain over a fresh embedded Firebird database file with the Alrato.Data query types
	/// and the test model registered.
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
			// the same registrations as Alrato.Data.Initialize.RegisterQuery/EventService, made directly
			// because Initialize keeps a static registry that other tests use in parallel
			domain.RegisterType(typeof(Alrato.Data.Entities.Query));
			domain.RegisterType(typeof(Alrato.Data.Entities.QueryCondition));
			domain.RegisterType(typeof(Alrato.Data.Entities.QueryConditionGroup));
			domain.RegisterType(typeof(Alrato.Data.Entities.QueryFieldCondition));
			domain.RegisterType(typeof(Alrato.Data.Entities.QueryOQLCondition));
			domain.RegisterType(typeof(Alrato.Data.Entities.IQueryConditionOwner));
			domain.RegisterService(typeof(Alrato.Data.Services.QueryService));
			domain.RegisterService(typeof(Alrato.Data.Services.CleanupService));
			domain.RegisterService(typeof(Alrato.Data.Services.EventService));
			domain.RegisterType(typeof(TestInvoice));
			domain.Build(DomainUpdateMode.UpdateSchemaWithHints);
			return domain;
		}

		/// <summary>Closes the session and opens the database again with a new Domain.</summary>
		protected void Reopen()
		{
			if (session != null) session.Dispose();
			session = null;
			Domain = BuildDomain();
		}

		public void Dispose()
		{
			if (session != null) session.Dispose();
			FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
			try { File.Delete(DatabasePath); } catch (IOException) { }
		}
	}
}
