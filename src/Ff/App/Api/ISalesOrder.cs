/*
 * A sales order: a sales document with an optional delivery date and address.
 */
using System;

namespace Alrato.Ff.App.Api
{
    public interface ISalesOrder : ISalesDocument
    {
        DateTime? DeliveryDate { get; }
        IAddress DeliveryAddress { get; }
    }
}
