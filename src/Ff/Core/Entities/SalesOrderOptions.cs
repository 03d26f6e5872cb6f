using Alrato.Ff.Core.Exceptions;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Represents the SalesOrder-related options structure
    /// </summary>
    public abstract class SalesOrderOptions : DocumentOptionsBase
    {
        /// <summary>
        /// Gets the actual value of the property, resolving it down to the bottom of the fallback chain
        /// </summary>
        /// <typeparam name="T">The type of the value</typeparam>
        /// <param name="propertyHandler">The resolver method</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual T Resolve<T>(GetTypeMemberValueHandler<T, SalesOrderOptions> propertyHandler)
        {
            // The chain only continues through SalesOrderOptions links. Any other BasedOn type
            // ends resolution with the default.
            return FallbackHelper.Get<T, SalesOrderOptions>(this, propertyHandler);
        }
    }
}
