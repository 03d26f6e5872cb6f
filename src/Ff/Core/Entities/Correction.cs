using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Eenvoudige creditfactuur zonder besprekingsfunctionaliteit, voor alle andere creditboekingen dan kasvoordeel.
	/// </summary>
	public abstract class Correction : SimpleAccountEntry
	{
		public abstract decimal Amount { get; }

		#region Methods

		protected virtual void OnCreate(Customer customer, decimal amount)
		{
			// customer is used before OnCreate_Common's null check, so a null customer throws
			// NullReferenceException instead of ArgumentNullException.
			OnCreate_Common(customer, customer.CompanyProfile.CorrectionNumberSeries);

			SetProtectedProperty("Amount", amount);
			// A positive correction amount lowers the account balance, e.g. 50 gives -50.
			SetProtectedProperty("AccountAmount", -amount);
		}

		#endregion
	}
}
