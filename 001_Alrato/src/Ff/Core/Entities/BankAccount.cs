/*
 * Stores a bank account's identifiers and holder as an entity owned by another entity, and renders
 * it as multi-line text for reports. Creating it through a collection sets the owner from that
 * collection and adds the account to it. ToString writes one "label: value" line per non-empty
 * field. Labels come from the report context's label delegate when one is set, else from localized
 * strings.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Localization;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
    public abstract class BankAccount : OwnedEntity
    {
        [Length(15)]
        public abstract string BankCode { get; set; }

        [Length(50)]
        public abstract string BankName { get; set; }

        [Length(50)]
        public abstract string AccountHolder { get; set; }

        [Length(50)]
        public abstract string AccountNumber { get; set; }

        [Length(50)]
        public abstract string BIC { get; set; }

        [Length(50)]
        public abstract string IBAN { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(DataObjectCollection<BankAccount> collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // OwnedEntity.OnCreate sets Owner first and throws if the collection has no owner, so
            // the account is added only once its owner is valid.
            OnCreate(collection.Owner);
            collection.Add(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            var result = string.Empty;
            // The delegate is read once, so every line in one call uses the same labelling source.
            var getReportLabel = ReportContext.GetReportLabel;

            result += AddBankDetail(getReportLabel, "BankAccountNumber", Strings.BankAccountNumber, AccountNumber);
            result += AddBankDetail(getReportLabel, "BankAccountOwner", Strings.BankAccountOwner, AccountHolder);
            result += AddBankDetail(getReportLabel, "BankAccountBankName", Strings.BankName, BankName);
            result += AddBankDetail(getReportLabel, "BankAccountIBAN", Strings.IBAN, IBAN);
            result += AddBankDetail(getReportLabel, "BankAccountBIC", Strings.BIC, BIC);

            // Each detail line ends with a newline, so the final one is cut off. With only IBAN
            // and BIC set, two lines remain and no trailing break. With no fields set the result
            // stays empty.
            if (result.Length > 0)
                result = result.Substring(0, result.Length - Environment.NewLine.Length);

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string AddBankDetail(GetReportLabel getReportLabel, string labelName, string alternateLabel, string value)
        {
            // Null or empty values yield no line at all, so no bare labels appear in the output.
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            var line = "{0}: {1}" + Environment.NewLine;

            if (getReportLabel != null)
                return string.Format(line, getReportLabel(labelName), value);
            else
                return string.Format(line, alternateLabel, value);
        }
    }
}
