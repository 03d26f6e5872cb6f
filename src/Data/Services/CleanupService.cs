/*
 * Removes every QueryCondition whose Owner is 0, then raises the static ExecuteCleanup event so
 * subscribers can add their own cleanup, all under one outer transaction. Each removal runs in its
 * own transaction, so a failed removal is rolled back and logged without stopping the loop.
 */
using System;
using System.Collections.Generic;
using Alrato.Data.Entities;
using DataObjects.NET;
using System.Runtime.CompilerServices;

namespace Alrato.Data.Services
{
  public abstract class CleanupService : RuntimeService
  {
    /// <summary>
    /// Shared by all instances and defaults to one hour.
    /// </summary>
    private static TimeSpan delay = new TimeSpan(1, 0, 0);

    public static TimeSpan Delay
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return CleanupService.delay; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { CleanupService.delay = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Execute()
    {
      TransactionController tc = Session.CreateTransactionController(TransactionMode.ReadCommittedRetryRepeatableRead);
      try {
        foreach (QueryCondition condition in Session.CreateQuery("Select QueryCondition Where Owner = 0").Execute()) {
          TransactionController tc1 = Session.CreateTransactionController(TransactionMode.ReadCommittedRetryRepeatableRead);
          try {
            condition.Remove();
            tc1.Commit();
          } catch (Exception e) {
            tc1.Rollback();
            // Logs only when the domain has ErrorLog registered.
            if (Session.Domain.Types[typeof (ErrorLog)] != null)
              Session.CreateObject<ErrorLog>(Session.User, e, string.Format("CleanupService: Failed to remove {0}", condition));
          }
        }
        // An exception from a handler reaches the outer catch, which rolls back tc.
        if (ExecuteCleanup!=null)
          ExecuteCleanup(this, new EventArgs ());
        tc.Commit();
      } catch (Exception e) {
        tc.Rollback();
        Session.CreateObject<ErrorLog>(Session.User, e, "Error on ClenaupService");
      }
    }

    public static event EventHandler ExecuteCleanup;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override TimeSpan GetDelay(Exception e)
    {
      // Ignores e, so it returns the same shared delay either way.
      return CleanupService.delay;
    }
  }
}
