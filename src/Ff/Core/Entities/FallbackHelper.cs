/*
 * Reads a property from an instance and, when it yields the type's default, from each object up
 * its BasedOn chain in turn, returning the first non-default value. The chain is enumerated
 * lazily, so later links are read only while earlier ones give default.
 */
using System;
using System.Collections.Generic;

using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
    public static class FallbackHelper
    {
        /// <summary>
        /// Get a property based on own value or based_on instances
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TValue Get<TValue, TType>(TType instance, GetTypeMemberValueHandler<TValue, TType> propertyHandler)
            where TType : class, IBasedOnSupport
        {
            return Get<TValue, TType>(instance, propertyHandler, GetBasedOn<TType>(instance));
        }
        
        /// <summary>
        /// Enumerates the instances of the based_on chain
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static IEnumerable<GetTypeInstanceHandler<T>> GetBasedOn<T>(T layout) where T : class, IBasedOnSupport
        {
            // A link whose BasedOn is not a T ends the chain, because the as-cast yields null.
            T bo = layout.BasedOn as T;
            while (bo != null)
            {
                // Copied per iteration so each delegate captures its own instance, not the
                // variable that moves on.
                T ut = bo;
                yield return () => ut;
                bo = ut.BasedOn as T;
            }
        }

        /// <summary>
        /// Get a property based on own value or specified instances
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TValue Get<TValue, TType>(TType instance, GetTypeMemberValueHandler<TValue, TType> propertyHandler
            , IEnumerable<GetTypeInstanceHandler<TType>> fallbackHandler)
        {
            TValue value = propertyHandler(instance);
            // A stored 0 or false also counts as unset and falls through.
            if (!object.Equals(value, default(TValue)))
            {
                return value;
            }
            foreach (var bo in fallbackHandler)
            {
                value = propertyHandler(bo());
                if (!object.Equals(value, default(TValue)))
                {
                    return value;
                }
            }
            return default(TValue);
        }
    }
}
