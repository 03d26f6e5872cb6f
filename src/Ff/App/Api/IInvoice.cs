/*
 * An invoice: a sales document with a due date and optional delivery details.
 */
using System;

namespace Alrato.Ff.App.Api
{
    public interface IInvoice : ISalesDocument
    {
        DateTime DateDue { get; }
        DateTime? DeliveryDate { get; }
        IAddress DeliveryAddress { get; }
    }
}
