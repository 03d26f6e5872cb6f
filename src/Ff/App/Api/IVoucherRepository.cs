using System.Collections.Generic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// The vouchers of one type of the current company profile, in number order.
    /// </summary>
    public interface IVoucherRepository<TVoucher> : IEnumerable<TVoucher>
        where TVoucher : class, IVoucher
    {
        /// <summary>
        /// Creates a new voucher in the current company profile.
        /// </summary>
        TVoucher Create();

        /// <summary>
        /// The voucher with the number, or null.
        /// </summary>
        TVoucher this[int number] { get; }

        IEnumerable<TVoucher> Lookup(VoucherLookupCriterias criterias);
    }

    public interface IInvoiceRepository : IVoucherRepository<IInvoice>
    {
    }

    public interface ICreditNoteRepository : IVoucherRepository<ICreditNote>
    {
    }

    public interface IQuoteRepository : IVoucherRepository<IQuote>
    {
    }

    public interface ISalesOrderRepository : IVoucherRepository<ISalesOrder>
    {
    }

    public interface IDeliveryNoteRepository : IVoucherRepository<IDeliveryNote>
    {
    }

    public interface IReminderRepository : IVoucherRepository<IReminder>
    {
    }
}
