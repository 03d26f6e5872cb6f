/*
 * Registers groups of entity types and services with a DataObjects.NET Domain, each group at most
 * once per domain. A static dictionary shared by all callers maps each Domain to the keys already
 * registered. Each Register method checks its key with IsRegistered, registers its types or
 * services, and then records the key through SetRegistered.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;
using System.Runtime.CompilerServices;

namespace Alrato.Data {
	public class Initialize {
		/// <summary>
		/// Process-wide state: entries are only ever added, never removed, so a domain stays known
		/// for the life of the process.
		/// </summary>
		private static readonly Dictionary<Domain, List<string>> registered = new Dictionary <Domain, List<string>> ();

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static bool IsRegistered (Domain domain, string key) {
			// The lookup creates an empty list for an unseen domain, so SetRegistered can index
			// registered[domain] without a missing-key error; for example, the first
			// IsRegistered(d, "Query") adds d with no keys and returns false.
			if (!registered.ContainsKey (domain))
				registered.Add (domain, new List<string> ());
			return registered [domain].Contains (key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetRegistered(Domain domain, string key) {
			// Skipping a key that is already present keeps each key in the list only once, even if
			// this is called twice.
			if (!IsRegistered (domain, key))
				registered [domain].Add (key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RegisterQuery(Domain domain) {
			if (!IsRegistered (domain, "Query")) {
				domain.RegisterType(typeof(Alrato.Data.Entities.Query));
				domain.RegisterType(typeof(Alrato.Data.Entities.QueryCondition));
				domain.RegisterType(typeof(Alrato.Data.Entities.QueryConditionGroup));
				domain.RegisterType(typeof(Alrato.Data.Entities.QueryFieldCondition));
				domain.RegisterType(typeof(Alrato.Data.Entities.QueryOQLCondition));
				domain.RegisterType(typeof(Alrato.Data.Entities.IQueryConditionOwner));
				domain.RegisterService(typeof(Alrato.Data.Services.QueryService));
				SetRegistered(domain, "Query");

				// Registering the query group also brings in the cleanup service; that service's
				// own key check makes any later RegisterCleanupService call do nothing.
				Initialize.RegisterCleanupService(domain);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RegisterQueryNavigator(Domain domain) {
			if (!IsRegistered (domain, "QueryNavigator")) {
				domain.RegisterType(typeof(Alrato.Data.Entities.QueryNavigator));
				SetRegistered(domain, "QueryNavigator");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RegisterSecurity(Domain domain) {
			if (!IsRegistered (domain, "Security")) {
				domain.RegisterType(typeof(Alrato.Data.Entities.SecurityContainer));
				domain.RegisterService(typeof(Alrato.Data.Services.SecurityService));
				SetRegistered(domain, "Security");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RegisterTypeBasedSecurity(Domain domain) {
			if (!IsRegistered (domain, "TypeBasedSecurity")) {
				domain.RegisterService(typeof(Alrato.Data.Services.TypeBasedSecurityService));
				SetRegistered(domain, "TypeBasedSecurity");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RegisterEventService(Domain domain) {
			if (!IsRegistered (domain, "EventService")) {
				domain.RegisterService(typeof(Alrato.Data.Services.EventService));
				SetRegistered(domain, "EventService");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RegisterFilerService (Domain domain) {
			// The key stored for this group is "FilterService", so callers testing IsRegistered
			// for it must pass that string.
			if (!IsRegistered (domain, "FilterService")) {
				domain.RegisterService(typeof(Alrato.Data.Services.FilterService));
				SetRegistered(domain, "FilterService");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RegisterCleanupService(Domain domain) {
			if (!IsRegistered(domain, "CleanupService")) {
				domain.RegisterService(typeof(Alrato.Data.Services.CleanupService));
				SetRegistered (domain, "CleanupService");
		    }
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RegisterErrorLog(Domain domain) {
			if (!IsRegistered (domain, "ErrorLog")) {
		    	domain.RegisterType(typeof(Alrato.Data.Entities.ErrorLog));
				SetRegistered (domain, "ErrorLog");
			}
		}				
	}
}
