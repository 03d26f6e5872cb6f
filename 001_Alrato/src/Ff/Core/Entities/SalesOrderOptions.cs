using DataObjects.NET;
using System.Linq;
using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Sales order options controlling the way how it is processed and other options.
	/// </summary>
	public abstract class SalesOrderOptions : DocumentOptionsBase
	{
		/// <summary>
		/// Resolves setting considering general fallback (<see cref="DocumentOptions.Resolve{T}"/>).
		/// </summary>
		/// <typeparam name="T">Setting type.</typeparam>
		/// <param name="propertyHandler">Handler for getting values from fallbacks.</param>
		/// <returns>A resolved setting.</returns>
		public virtual T Resolve<T> (GetTypeMemberValueHandler <T, SalesOrderOptions> propertyHandler)
		{
			// Typed overload so handlers can read SalesOrderOptions members while following the
			// same fallback chain.
			return FallbackHelper.Get <T, SalesOrderOptions> (this, propertyHandler);
		}
	}
}
