/*
 * Controller for a customer-defaults control that hands the selected customer to each of its
 * option sub-views.
 */
using System.Windows.Forms;
using Alrato.Common;
using Alrato.Data;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic.Customers
{
	public class CustomerDefaultsController : ControlControllerBase
	{
		private Customer customer;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomerDefaultsController(ICustomerDefaultsView view) : base(view)
		{
		}

		public ICustomerDefaultsView View
		{
			// Hides the base View with a cast to ICustomerDefaultsView, so the option sub-views
			// can be reached.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (ICustomerDefaultsView)base.View; }
		}

		public Customer Customer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return customer; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Every assignment, including null or the same customer again, calls FeatureTrack
				// and pushes the value to all nine option views.
				TrackerbirdHelper.FeatureTrack("CustomerDefaults", "CustomerDefaultsLoaded");
				
				customer = value;
				View.CreditNoteOptions.Customer = customer;
				View.DeliveryNoteOptions.Customer = customer;
				View.DocumentPriceOptions.Customer = customer;
				View.DocumentVatOptions.Customer = customer;
				View.InvoiceOptions.Customer = customer;
				View.CancellationNoteOptions.Customer = customer;
				View.QuoteOptions.Customer = customer;
				View.SalesOrderOptions.Customer = customer;
			  View.DocumentLanguageOptions.Customer = customer;
			}
		}
	}
}
