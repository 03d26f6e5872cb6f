namespace Alrato.Ff.App.Logic.Shared
{
	using System.Windows.Forms;

	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Localization;

	/// <summary>
	/// Controller for payment terms administration.
	/// </summary>
	public class PaymentTermsListController : ControlControllerBase
	{
		/// <summary>
		/// The PaymentTermsDoubleClick event handler.
		/// </summary>
		public delegate void SelectPaymentTermsHandler(PaymentTerms paymentTerms);
		/// <summary>
		/// The entry most recently activated in the list; it is null when nothing is selected, and
		/// Delete acts on it.
		/// </summary>
		private PaymentTerms current;

		/// <summary>
		/// Event fired when selecting a paymentterms from the list.
		/// </summary>
		public event SelectPaymentTermsHandler PaymentTermsDoubleClick;

		/// <summary>
		/// Event fired for datasource and list syncing.
		/// </summary>
		public event SelectPaymentTermsHandler PaymentTermsActivate;

		/// <summary>
		/// Initializes a new instance of the <see cref="PaymentTermsListController"/> class.
		/// </summary>
		/// <param name="view">The view.</param>
		public PaymentTermsListController(IPaymentTermsListView view)
			: base(view)
		{
		}

		/// <summary>
		/// Gets the view as IPaymentTermsListView .
		/// </summary>
		/// <value>The view, as a IPaymentTermsListView.</value>
		public IPaymentTermsListView View
		{
			get { return (IPaymentTermsListView)base.View; }
		}

		#region Overrides
		/// <summary>
		/// Called when [load company profile].
		/// </summary>
		/// <param name="companyProfile">The company profile.</param>
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
			base.OnLoadCompanyProfile(companyProfile);

			this.View.LoadList(companyProfile.PaymentTerms);
		}
		#endregion

		#region Events
		
		/// <summary>
		/// Called on mousedoubleclick.
		/// </summary>
		/// <param name="paymentTerms">The paymentterms item selected on the list.</param>
		public void OnDoubleClick(PaymentTerms paymentTerms)
		{
			if (this.PaymentTermsDoubleClick != null)
			{
				this.PaymentTermsDoubleClick(paymentTerms);
			}
		}

		/// <summary>
		/// Called on paymentterms select on the list.
		/// </summary>
		/// <param name="paymentTerms">The paymentterms item selected on the list.</param>
		public void OnActivate(PaymentTerms paymentTerms)
		{
			this.current = paymentTerms;
			// Deleting is enabled only while an entry is active.
			this.View.SetAllowDelete(this.current != null);
			
			if (this.PaymentTermsActivate != null)
			{
				this.PaymentTermsActivate(this.current);
			}
		}

		/// <summary>
		/// Called when  the ok button is clicked.
		/// </summary>
		/// <param name="key">The selected key on toolbar.</param>
		public void OnToolClick(string key)
		{
			// These are locals that start out null on every call, so the null checks below always
			// build a fresh delegate each time.
			DataObjects.NET.Session.TransactionalOperation CreateNewPaymentTerm = null, DeletePaymentTerm = null;
			switch (key)
			{
				case "New":
					if (CreateNewPaymentTerm == null)
					{
						CreateNewPaymentTerm =
							delegate
							{
								// The new entry gets the localized default name and is added to
								// the company profile's payment terms inside the transaction.
								PaymentTerms paymentTerm = Create.PaymentTerms(this.Context.CompanyProfile.PaymentTerms, Strings.NewPaymentTermsName);
                                this.View.LoadList(this.Context.CompanyProfile.PaymentTerms);
                                // The list is reloaded before the new entry is selected, so that
                                // the entry already has a row in the view.
                                this.View.SelectPaymentTerms(paymentTerm);
							};
					}
					this.ExecTransactionally(CreateNewPaymentTerm);
					break;
				case "Delete":
					if (DeletePaymentTerm == null)
					{
						DeletePaymentTerm =
							delegate
							{
								// The payment terms that the invoice options resolve to cannot be
								// removed; instead, a warning is shown inside the transaction.
								if (this.current != this.Context.CompanyProfile.InvoiceOptions.PaymentTermsResolved)
								{
									this.Context.CompanyProfile.PaymentTerms.Remove(this.current);
									this.View.LoadList(this.Context.CompanyProfile.PaymentTerms);
								}
								else
								{
									MessageBox.Show(Strings.DeletePaymentTermErrorText,
										Strings.DeletePaymentTermErrorHeader,
										MessageBoxButtons.OK,
										MessageBoxIcon.Exclamation);
								}
							};
					}
					this.ExecTransactionally(DeletePaymentTerm);
					break;
			}
		}
		#endregion
	}
}
