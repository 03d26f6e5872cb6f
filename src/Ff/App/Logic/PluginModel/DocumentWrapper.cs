/*
 * Wraps voucher entities for plugins in two layers: VoucherWrapper covers what all vouchers share,
 * deriving a VoucherType from the entity's runtime class and mapping the related company and
 * customer to and from wrappers through the context, and DocumentWrapper adds the editable message
 * and reference texts plus the address and status of documents. Setters write straight into the
 * entity.
 */
using System;

using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel {

    public class VoucherWrapper : EntityWrapper, IVoucher {
        public VoucherWrapper(EntityWrapperContext context, EntityBase source) : base(context, source) {
        }

        protected Voucher Source {
            get { return (Voucher) base.Source; }
        }

        public VoucherType VoucherType {
            get {
                // The checks run in this order and the first match wins, so if one of these entity
                // classes derives from another, the earlier test decides the result; any class not
                // listed here throws.
                if (Source is Alrato.Ff.Core.Entities.CashDiscount) {
                    return VoucherType.CashDiscount;
                }
                else if (Source is Alrato.Ff.Core.Entities.Correction) {
                    return VoucherType.Correction;
                }
                else if (Source is Alrato.Ff.Core.Entities.CreditNote) {
                    return VoucherType.CreditNote;
                }
                else if (Source is Alrato.Ff.Core.Entities.DeliveryNote) {
                    return VoucherType.DeliveryNote;
                }
                else if (Source is Alrato.Ff.Core.Entities.Invoice) {
                    return VoucherType.Invoice;
                }
                else if (Source is Alrato.Ff.Core.Entities.Payment) {
                    return VoucherType.Payment;
                }
                else if (Source is Alrato.Ff.Core.Entities.Quote) {
                    return VoucherType.Quote;
                }
                else if (Source is Alrato.Ff.Core.Entities.Reminder) {
                    return VoucherType.Reminder;
                }
                else if (Source is Alrato.Ff.Core.Entities.SalesOrder) {
                    return VoucherType.SalesOrder;
                }
                else {
                    throw new NotImplementedException("Type " + Source.GetType().FullName + " is not implemented for API.");
                }
            }
        }

        public int Number {
            get { return Source.Number; }
        }

        public ICompany Company {
            get { return Context.Get<CompanyWrapper>(Source.CompanyProfile); }
        }

        public ICustomer Customer {
            get { return Context.Get<CustomerWrapper>(Source.Customer); }

            // Resolve maps the plugin's wrapper back to its Customer entity before storing it, the
            // reverse of what the getter does.
            set { Source.Customer = Context.Resolve<Alrato.Ff.Core.Entities.Customer>(value); }
        }

        public DateTime Date {
            get { return Source.Date; }

            set { Source.Date = value; }
        }

        public bool IsLocked {
            get { return Source.IsLocked; }
        }

        public string Name {
            get { return Source.Name; }
        }
    }

    public class DocumentWrapper : VoucherWrapper, IDocument {
        public DocumentWrapper(EntityWrapperContext context, EntityBase source) : base(context, source) {
        }

        /// <summary>
        /// Hides VoucherWrapper's Source with a cast to Document, so the base members still work on
        /// the same entity through their Voucher view.
        /// </summary>
        protected Document Source {
            get { return (Document) base.Source; }
        }

        public string Message1 {
            get { return Source.Message1; }

            set { Source.Message1 = value; }
        }

        public string Message2 {
            get { return Source.Message2; }

            set { Source.Message2 = value; }
        }

        public string Message3 {
            get { return Source.Message3; }

            set { Source.Message3 = value; }
        }

        public string CustomerReference {
            get { return Source.CustomerReference; }

            set { Source.CustomerReference = value; }
        }

        public IAddress Address {
            // Read-only through the API, unlike the messages and customer reference; it comes back
            // as a wrapper from the shared context.
            get { return Context.Get<AddressWrapper>(Source.Address); }
        }

        public DocumentStatus Status {
            get { return Source.Status; }
        }
    }
}
