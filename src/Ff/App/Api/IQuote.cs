/*
 * A quote: a sales document whose delivery date may be null.
 */
using System;

namespace Alrato.Ff.App.Api
{
    public interface IQuote : ISalesDocument
    {
        DateTime? DeliveryDate { get; }
        IAddress DeliveryAddress { get; }
    }
}
