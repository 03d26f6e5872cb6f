/*
 * Declares an empty abstract credit-note layout that inherits everything from SalesDocumentLayout.
 */
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Ff.Web.Core;
using Alrato.Data;
using Alrato.Util;
using Alrato.Ff.Core.Services.Jobs;

namespace Alrato.Ff.Core.Entities
{
	public abstract class CreditNoteLayout: SalesDocumentLayout
	{
	}
}
