/*
 * Quote-specific layout type; it adds no members to SalesDocumentLayout.
 */
using DataObjects.NET;
using DataObjects.NET.Attributes;


using Alrato.Common;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Reporting;

namespace Alrato.Ff.Core.Entities
{
    public abstract class QuoteLayout : SalesDocumentLayout
    {
    }
}
