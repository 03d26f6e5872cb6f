using System;
using DataObjects.NET;
using DataObjects.NET.Security;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Alrato.Data.Services {
  /// <summary>
  /// Base for services that narrow stored-object collections to what the current user may access,
  /// checked per object through IsAllowed.
  /// </summary>
  public abstract class FilterService : DataService {
    /// <summary>
    /// Filters the given collection so that only the objects for which the required permission 
    /// is granted to the current user is returned.
    /// </summary>
    /// <param name="source">The source collection</param>
    /// <param name="requiredPaermission">Permission identifier required.</param>
    /// <returns>The filtered collection.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual QueryResult FilterByPermission(QueryResult source, IPermission requiredPaermission) {
      // Filters into a fresh, empty result created on the current session, so the source is never
      // modified.
      return this.FilterByPermission(source, base.Session.CreateQueryResult(), requiredPaermission);
    }

    /// <summary>
    /// Filters the given collection so that only the objects for which the required permission 
    /// is granted to the current user is returned.
    /// </summary>
    /// <param name="source">The source collection</param>
    /// <param name="requiredPermission">Permission identifier required.</param>
    /// <returns>The filtered collection.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual QueryResult FilterByPermission(DataObjectCollection source, IPermission requiredPermission) {
      // Copies the collection's IDs into a query result first so the one filtering loop serves
      // both collection kinds.
      return this.FilterByPermission(new QueryResult(source.Session, source.GetIDs()), this.Session.CreateQueryResult(), requiredPermission);
    }

    /// <summary>
    /// Filters the given collection so that only the objects for which the required permission 
    /// is granted to the current user is returned.
    /// </summary>
    /// <param name="source">The source collection</param>
    /// <param name="target">The target collection</param>
    /// <param name="requiredPermission">Permission identifier required.</param>
    /// <returns>The filtered collection.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual QueryResult FilterByPermission(QueryResult source, QueryResult target, IPermission requiredPermission) {
      // The count is read once before the loop, so the source must not grow or shrink while
      // filtering. An empty source returns the target unchanged.
      int count = source.Count;
      for (int i = 0; i < count; i++) {
        DataObject _object = source[i];
        // The Contains check keeps the target free of duplicates, both when it already holds
        // objects and when the source repeats one.
        if (_object.IsAllowed(requiredPermission) && !target.Contains(_object)) {
          target.Add(_object);
        }
      }

      // Returns the same target instance that was passed in, now extended, not a copy.
      return target;
    }
  }
}
