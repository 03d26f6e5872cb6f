/*
 * Provides named SecurityContainer objects to services. GetSecurityContainer finds a container by
 * name and creates it when the query returns nothing. It remembers the container's ID in a static
 * cache per Domain, so later calls load it by ID instead of querying. OnCreate resolves the four
 * containers that the properties expose, so those properties return null until OnCreate has run.
 * DisableSecurity and EnableSecurity pass straight through to the base class and run without a
 * transaction.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;
using System.Runtime.CompilerServices;

namespace Alrato.Data.Services {
  public abstract class SecurityService : DataService {
    /// <summary>
    /// This cache is shared by all instances and maps each Domain to a dictionary from name to ID.
    /// The outer dictionary is locked only while a Domain's entry is found or added, and each inner
    /// dictionary is then locked on its own.
    /// </summary>
    protected static Dictionary<Domain, Dictionary<String, Int64>> securityContainerCache = new Dictionary<Domain, Dictionary<string, long>>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Transactional(TransactionMode.None)]
    protected internal void DisableSecurity() {
      base.DisableSecurity();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Transactional(TransactionMode.None)]
    protected internal void EnableSecurity() {
      base.EnableSecurity();
    }

    SecurityContainer _scheduleEntriesContainer;
    SecurityContainer _queryContainer;
    SecurityContainer _queryNavigatorContainer;
    SecurityContainer _errorLogContainer;

    [Transactional(TransactionMode.None)]
    public virtual SecurityContainer ScheduleEntriesContainer {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _scheduleEntriesContainer; }
    }

    [Transactional(TransactionMode.None)]
    public virtual SecurityContainer QueryContainer {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _queryContainer; }
    }

    [Transactional(TransactionMode.None)]
    public virtual SecurityContainer QueryNavigatorContainer {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _queryNavigatorContainer; }
    }

    [Transactional(TransactionMode.None)]
    public virtual SecurityContainer ErrorLogContainer {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _errorLogContainer; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnCreate() {
      _queryContainer = GetSecurityContainer("Queries");
      _queryNavigatorContainer = GetSecurityContainer("QueryNavigators");
      _errorLogContainer = GetSecurityContainer("ErrorLogs");
      _scheduleEntriesContainer = GetSecurityContainer("ScheduleEntries");
      base.OnCreate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual SecurityContainer GetSecurityContainer(string name) {
      bool created;
      return this.GetSecurityContainer(name, out created);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual SecurityContainer GetSecurityContainer(string name, out bool created) {
      // Security is disabled for the whole lookup, so reading or creating the container does not
      // depend on the current user's permissions.
      using (this.CreateSecurityDisabler()) {
        created = false;

        Dictionary<string, long> securityContainers;
        lock (securityContainerCache) {
          if (!securityContainerCache.TryGetValue(Domain, out securityContainers)) {
            securityContainers = new Dictionary<string, long>();
            securityContainerCache.Add(Domain, securityContainers);
          }
        }

        lock (securityContainers) {
          long id;
          if (securityContainers.TryGetValue(name, out id)) {
            // If the session no longer returns an object for a cached ID, that ID is dropped and
            // the lookup falls through to the name query.
            SecurityContainer _cached0 = (SecurityContainer)Session[id];
            if (_cached0 != null)
              return _cached0;

            securityContainers.Remove(name);
          }

          DataObjects.NET.Query query = this.Session.CreateQuery("Select SecurityContainer Where {Name} = @name");
          query.Parameters.Add(new QueryParameter("@name", name));
          QueryResult result = query.Execute();

          SecurityContainer securityContainer;
          // When several containers share the name, the first query result is used.
          if (result.Count > 0)
            securityContainer = (SecurityContainer)result[0];
          else {
            created = true;
            securityContainer = (SecurityContainer)this.Session.CreateObject(typeof(SecurityContainer), new object[] { name });
          }

          // The ID is cached whether the container was found or newly created, and created tells
          // the caller which case happened.
          securityContainers.Add(name, securityContainer.ID);

          return securityContainer;
        }
      } 
    }
  }
}
