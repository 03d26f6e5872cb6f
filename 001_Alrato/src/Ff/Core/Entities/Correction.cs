namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Class <c>Correction</c> describes a manual correction of a customer's account
	/// </summary>
	public abstract class Correction : SimpleAccountEntry
	{
		#region Properties

		/// <summary>
		/// Gets the amount.
		/// </summary>
		/// <value>The amount.</value>
		public abstract decimal Amount { get; }

		#endregion

		#region Methods

		/// <summary>
		/// OnCreate.
		/// </summary>
		/// <param name="customer">The customer.</param>
		/// <param name="amount">The amount.</param>
		protected virtual void OnCreate(Customer customer, decimal amount)
		{
			// Throws a null reference on a null customer before OnCreate_Common can check it.
			OnCreate_Common(customer, customer.CompanyProfile.CorrectionNumberSeries);
			SetProtectedProperty("Amount", amount);
			// The account amount has the opposite sign: a positive correction of 50 books -50.
			SetProtectedProperty("AccountAmount", -amount);
		}
		#endregion
	}
}
