/*
 * Members shared by every document, on top of those of a voucher.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Api
{
    public interface IDocument : IVoucher
    {
        string Message1 { get; set; }
        string Message2 { get; set; }
        string Message3 { get; set; }
        string CustomerReference { get; set; }
        IAddress Address { get; }
        /// <summary>
        /// Status can only be read here; a plug-in cannot set it.
        /// </summary>
        DocumentStatus Status { get; }
    }
}
