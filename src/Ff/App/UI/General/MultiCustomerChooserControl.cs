/*
 * Shows each customer of the current company profile, ordered by name, as an unticked entry. The
 * OK and Cancel handlers set the hosting form's DialogResult and close it; ChosenCustomers then
 * returns the ticked entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// A checked list of the customers of the company profile; OK closes the window with the
	/// ticked ones in <see cref="ChosenCustomers"/>.
	/// </summary>
	public partial class MultiCustomerChooserControl : ControlBase, IMultiCustomerChooserView
	{
		public MultiCustomerChooserControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds a new list on each read from the ticked entries, in list order. The list is empty
		/// when nothing is ticked.
		/// </summary>
		public List<Customer> ChosenCustomers
		{
			get
			{
				List<Customer> customers = new List<Customer>();
				foreach (Customer customer in lstCustomers.CheckedItems)
					customers.Add(customer);
				return customers;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			CompanyProfile companyProfile = Controller.Context.CompanyProfile;
			// Without a company profile the list stays empty.
			if (companyProfile == null)
				return;

			foreach (Customer customer in companyProfile.Customers.CreateQuery("Select Customer Order By {Name}").Execute())
				lstCustomers.Items.Add(customer, false);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			FormController.View.DialogResult = DialogResult.OK;
			FormController.View.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			FormController.View.DialogResult = DialogResult.Cancel;
			FormController.View.Close();
		}
	}
}
