namespace Alrato.Ff.Core.Entities {
	using System;
	using System.Runtime.CompilerServices;
	using DataObjects.NET.Attributes;
	using Alrato.Data.Entities;
	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Core;
	using Alrato.Ff.Core.Exceptions;
	using Alrato.Ff.Localization;
	using Alrato.Ff.Core.Reporting;



	/// <summary>
	/// Bank details owned by another entity through a collection; ToString formats them for printed
	/// reports.
	/// </summary>
	public abstract class BankAccount : OwnedEntity
	{

		#region Fields

		/// <summary>
		/// Gets the editable bank code.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		[Length(15)]
		public abstract string BankCode { get; set; }

		/// <summary>
		/// Gets the editable bank name.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		[Length(50)]
		public abstract string BankName { get; set; }

		/// <summary>
		/// Gets the editable bank holder name.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		[Length(50)]
		public abstract string AccountHolder { get; set; }

		/// <summary>
		/// Gets the editable bank account number.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		[Length(50)]
		public abstract string AccountNumber { get; set; }

		/// <summary>
		/// Gets the editable bank BIC.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		[Length(50)]
		public abstract string BIC { get; set; }

		/// <summary>
		/// Gets the editable bank IBAN.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		[Length(50)]
		public abstract string IBAN { get; set; }

		#endregion




		#region Constructor and annex methods

		/// <summary>
		/// Constructs a new bank account.
		/// </summary>
		/// <param name="collection">The collection containing this <see cref="BankAccount"/>.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(DataObjectCollection<BankAccount> collection)
		{
			// Owner is taken from the collection, so a null collection would leave the account
			// without an owner.
			if (collection == null)
				throw new ArgumentNullException(nameof(collection));
			// The owner is set before Add so the collection receives a fully initialised entity.
			base.OnCreate(collection.Owner);

			collection.Add(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected BankAccount() { }
		#endregion

		#region Reporting

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string bankDetails = String.Empty;
			// When no report label delegate is set, the localized Strings values are used as
			// labels.
			GetReportLabel getReportLabel = ReportContext.GetReportLabel;

			// Order of these lines is the printed order; empty values are skipped entirely.
			bankDetails += AddBankDetail(getReportLabel, "BankAccountNumber", Strings.BankAccountNumber, AccountNumber);
			bankDetails += AddBankDetail(getReportLabel, "BankAccountOwner", Strings.BankAccountOwner, AccountHolder);
			bankDetails += AddBankDetail(getReportLabel, "BankAccountBankName", Strings.BankName, BankName);
			bankDetails += AddBankDetail(getReportLabel, "BankAccountIBAN", Strings.IBAN, IBAN);
			bankDetails += AddBankDetail(getReportLabel, "BankAccountBIC", Strings.BIC, BIC);

			// Every added detail ends with a newline; the last one is cut off. For example "IBAN:
			// X\r\n" becomes "IBAN: X". If all values are empty the result is the empty string.
			if (bankDetails.Length > 0)
				bankDetails = bankDetails.Substring(0, bankDetails.Length - Environment.NewLine.Length);

			return bankDetails;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string AddBankDetail(GetReportLabel getReportLabel, string labelName, string alternateLabel, string value)
		{
			if (String.IsNullOrEmpty(value))
				return string.Empty;

			// The trailing newline here is what ToString removes from the final detail.
			string labelPattern = "{0}: {1}" + Environment.NewLine;
			if (getReportLabel != null)
				return string.Format(labelPattern, getReportLabel(labelName), value);

			return string.Format(labelPattern, alternateLabel, value);
		}

		#endregion
	}
}
