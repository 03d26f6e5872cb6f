using System;
using System.IO;
using System.Linq;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Tests.Core
{
	/// <summary>
	/// A Domain over a fresh embedded Firebird database with the Alrato.Data types and every
	/// persistent type and service of Alrato.Ff.Core registered, the cultures the program knows,
	/// and the countries, languages, currency and VAT set-up that LocalizationService seeds.
	/// </summary>
	public abstract class CoreTestBase : IDisposable
	{
		protected readonly string DatabasePath;
		private Session session;

		protected CoreTestBase()
		{
			ForgetCachedLookups();
			DatabasePath = Path.Combine(Path.GetTempPath(), "alrato-core-" + Guid.NewGuid().ToString("N") + ".fdb");
			Domain = BuildDomain(DatabasePath);
			Session.ExecTransactionally(TransactionMode.Default, delegate {
				Session.GetService<LocalizationService>().EnsureEssentialObjectsAreCreated();
			});
		}

		protected Domain Domain { get; private set; }

		protected Session Session { get { return session ?? (session = Domain.CreateSession()); } }

		protected CreationService Create { get { return Session.GetService<CreationService>(); } }

		protected LookupService Lookup { get { return Session.GetService<LookupService>(); } }

		public static Domain BuildDomain(string path)
		{
			var domain = new Domain("fb2://SYSDBA:masterkey@/" + path);
			foreach (var culture in new[] { "nl:Dutch", "en:English", "de:German", "es:Spanish", "fr:French", "da:Danish", "no:Norwegian", "pl:Polish", "sv:Swedish" })
			{
				string[] parts = culture.Split(':');
				domain.Cultures.Add(new Culture(parts[0], parts[1]));
			}
			Alrato.Data.Initialize.RegisterQuery(domain);
			Alrato.Data.Initialize.RegisterSecurity(domain);
			Alrato.Data.Initialize.RegisterEventService(domain);
			Alrato.Data.Initialize.RegisterErrorLog(domain);
			var core = typeof(CompanyProfile).Assembly;
			foreach (var type in core.GetTypes().Where(t => t.Namespace != null && t.Namespace.StartsWith("Alrato.Ff.Core", StringComparison.Ordinal)))
			{
				if (type.ContainsGenericParameters)
					continue;
				if (typeof(DataService).IsAssignableFrom(type))
					domain.RegisterService(type);
				else if (typeof(DataObject).IsAssignableFrom(type) || type.IsInterface && typeof(IDataObject).IsAssignableFrom(type))
					domain.RegisterType(type);
			}
			domain.Build(DomainUpdateMode.UpdateSchemaWithHints);
			return domain;
		}

		/// <summary>
		/// LookupService keeps the IDs of countries, currencies and languages in static caches, as
		/// the program opens one database per run; every test here opens a new database, so the
		/// caches are emptied first.
		/// </summary>
		public static void ForgetCachedLookups()
		{
			foreach (var field in typeof(LookupService).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static))
			{
				var cache = field.GetValue(null) as System.Collections.IDictionary;
				if (cache != null)
					lock (cache) cache.Clear();
			}
		}

		/// <summary>A company profile in the Netherlands, created through CreationService.</summary>
		protected CompanyProfile NewCompanyProfile(int number, string name)
		{
			CompanyProfile profile = null;
			Session.ExecTransactionally(TransactionMode.Default, delegate {
				profile = Create.CompanyProfile(Session.GetService<LocalizationService>().Netherlands, number, name);
			});
			return profile;
		}

		public void Dispose()
		{
			if (session != null) session.Dispose();
			FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
			try { File.Delete(DatabasePath); } catch (IOException) { }
		}
	}
}
