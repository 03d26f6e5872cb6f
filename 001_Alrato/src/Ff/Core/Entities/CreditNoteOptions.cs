/*
 * Adds a resolver whose selector is typed to CreditNoteOptions, so callers can name credit-note
 * members. It passes this object and the selector to FallbackHelper.Get.
 */
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Ff.Web.Core;
using Alrato.Data;
using Alrato.Util;
using Alrato.Ff.Core.Services.Jobs;
using Alrato.Ff.Core.Services.Accounting;

namespace Alrato.Ff.Core.Entities
{
	public abstract class CreditNoteOptions : DocumentOptionsBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual T Resolve<T>(GetTypeMemberValueHandler<T, CreditNoteOptions> propertyHandler)
		{
			return FallbackHelper.Get<T, CreditNoteOptions>(this, propertyHandler);
		}
	}
}
