/*
 * Receipt document built around a Payment. At creation it takes its number, number series and
 * company profile from the payment; afterwards it reads its name, status and amounts from it, with
 * the account and outstanding amounts negated. ClosingEntry and AccountEntryTransfers return null
 * when reading from the payment throws NullReferenceException, as it does when Payment is unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrato.Ff.Core.Entities
{
    public abstract class PaymentReceipt : Document
    {
        public abstract Payment Payment { get; set; }

        public IAccountEntry ClosingEntry
        {
            get
            {
                try
                {
                    return Payment.ClosingEntry;
                }
                catch(NullReferenceException)
                {
                    return null;
                }
            }
        }

        public override string DateStr
        {
            get
            {
                return Date.ToString();
            }
        }

        public virtual List<AccountEntryTransfer> AccountEntryTransfers
        {
            get
            {
                try
                {
                    // Builds a new list on every read, so changes made to the returned list do not
                    // reach the payment.
                    var trans = Payment.AccountEntryTransfers.ToList();
                    return trans;
                }
                catch (NullReferenceException)
                {
                    return null;
                }
            }
        }

        public virtual decimal SumOfAccountEntryTransfers
        {
            get
            {
                // Equals the payment amount plus the payment's own outstanding amount, since
                // OutstandingAmount negates it; for example, amount 100 and payment outstanding
                // -30 give 100 - 30 = 70.
                return Payment.Amount - this.OutstandingAmount;
            }
        }

        public override string Name
        {
            get
            {
                return Payment.Name;
            }
        }

        public virtual AccountEntryStatus AccountStatus
        {
            get
            {
                return Payment.AccountStatus;
            }
        }

        public virtual decimal AccountAmount
        {
            get
            {
                // Sign is flipped relative to the payment, as OutstandingAmount below also does.
                return -Payment.AccountAmount;
            }
        }

        public virtual decimal OutstandingAmount
        {
            get
            {
                return -Payment.OutstandingAmount;
            }
        }

        protected override string GetDefaultMessage1(Customer customer)
        {
            return ResolvePaymentSetting(customer, o => o.Message1);
        }

        protected override string GetDefaultMessage2(Customer customer)
        {
            return ResolvePaymentSetting(customer, o => o.Message2);
        }

        protected override string GetDefaultMessage3(Customer customer)
        {
            return ResolvePaymentSetting(customer, o => o.Message3);
        }

        public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
        {
            return ResolvePaymentSetting(customer, o => o.Layout);
        }

        public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
        {
            return ResolvePaymentSetting(customer, o => o.EmailTemplate);
        }

        /// <summary>
        /// Copies the payment's company profile, number series and number, so the receipt carries
        /// the payment's number, and stamps the creation time; then it fills layout, language and
        /// messages from the payment settings for the customer.
        /// </summary>
        protected virtual void OnCreate(Payment payment)
        {
            Payment = payment;
            SetProtectedProperty("CompanyProfile", payment.CompanyProfile);
            SetProtectedProperty("DateCreated", DateTime.Now);
            SetProtectedProperty("NumberSeries", payment.NumberSeries);
            SetProtectedProperty("Number", payment.Number);

            // Defaults are resolved only after the payment and company profile are set.
            DocumentLayout = GetDefaultDocumentLayout(Customer);
            Language = GetDefaultLanguage(Customer);
            // Missing messages are stored as empty strings, never null.
            Message1 = GetDefaultMessage1(Customer) ?? string.Empty;
            Message2 = GetDefaultMessage2(Customer) ?? string.Empty;
            Message3 = GetDefaultMessage3(Customer) ?? string.Empty;
        }

        protected PaymentReceipt()
            : base()
        {
        }
    }
}
