/*
 * Static helpers that get the event, filter and security services from a session by type and cast
 * each to its concrete class.
 */
using DataObjects.NET;
using Alrato.Data.Services;
using System.Runtime.CompilerServices;

namespace Alrato.Data
{
  public class ServiceShortcuts
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static EventService GetEventService(Session session)
    {
      // The cast throws if the session returns an object of another type, while a null result
      // passes through unchanged.
      return (EventService) session.GetService(typeof (EventService));
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static FilterService GetFilterService(Session session)
    {
      return (FilterService) session.GetService(typeof (FilterService));
    }
		
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static SecurityService GetSecurityService(Session session)
    {
      return (SecurityService) session.GetService(typeof (SecurityService));
    }
  }
}
