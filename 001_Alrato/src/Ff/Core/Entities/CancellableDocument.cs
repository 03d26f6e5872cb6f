/*
 * An abstract subclass of SalesDocument that adds no members; concrete cancellable documents
 * derive from it.
 */
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.FinanceValidation;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    [Abstract]
    public abstract class CancellableDocument : SalesDocument
    {
    }
}
