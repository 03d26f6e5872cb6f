/*
 * Resolves a value from an object, falling back through its BasedOn chain. The first non-default
 * value found is returned, or the default if none is found.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core.Modules
{
  public static class FallbackHelper
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static TValue Get<TValue, TType>(TType instance, GetTypeMemberValueHandler<TValue, TType> propertyHandler) where TType : class, IBasedOnSupport
    {
      return Get(instance, propertyHandler, GetBasedOn(instance));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static IEnumerable<GetTypeInstanceHandler<T>> GetBasedOn<T>(T layout)
      where T : class, IBasedOnSupport
    {
      for (T basedOn = layout.BasedOn as T; basedOn != null; basedOn = basedOn.BasedOn as T) {
        // Copied on each pass so each lambda captures its own link rather than the single shared
        // loop variable.
        var basedOn1 = basedOn;
        yield return () => basedOn1;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static TValue Get<TValue, TType>(TType instance, GetTypeMemberValueHandler<TValue, TType> propertyHandler, IEnumerable<GetTypeInstanceHandler<TType>> fallbackHandler)
    {
      var value = propertyHandler(instance);
      // A null reference or a zero number counts as unset, so a real value of 0 also falls through
      // to the chain.
      if (!Equals(value, default(TValue))) {
        return value;
      }
      foreach (var handler in fallbackHandler) {
        value = propertyHandler(handler());
        if (!Equals(value, default(TValue))) {
          return value;
        }
      }
      return default(TValue);
    }
  }

}
