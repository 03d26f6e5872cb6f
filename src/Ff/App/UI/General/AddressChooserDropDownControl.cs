/*
 * Drop-down panel that lists a customer's known addresses and edits the fields of one address.
 * SetAddressList fills the list while the loading flag mutes the list's selection handler. After
 * that, picking an entry passes that address to the chooser's controller. The New and Change
 * buttons send the edited fields to the same controller, and Cancel asks the chooser to hide the
 * edit part. Chooser has to be set before any of these events fire, because every handler goes
 * through it.
 */
using System;

using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;

using DataObjects.NET;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// The drop-down part of <see cref="AddressChooserControl"/>: a list of the known addresses
	/// to pick from and the fields of one address, which can be saved as a new address or as a
	/// change of the selected one. Choices go to the controller of <see cref="Chooser"/>.
	/// </summary>
	public partial class AddressChooserDropDownControl : ControlBase
	{
		private AddressChooserControl chooser;
		private Customer customer;
		/// <summary>
		/// True only while SetAddressList refills the list, so selection changes caused by the
		/// refill are not taken as the user's pick.
		/// </summary>
		private bool loading;

		public AddressChooserDropDownControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The chooser this drop-down belongs to.
		/// </summary>
		public AddressChooserControl Chooser
		{
			get { return chooser; }
			set { chooser = value; }
		}

		/// <summary>
		/// The customer whose addresses are chosen from.
		/// </summary>
		public Customer Customer
		{
			get { return customer; }
		}

		/// <summary>
		/// Shows or hides the Attn row; while it is hidden, New and Change pass null instead of the
		/// Attn text.
		/// </summary>
		public bool AttnVisible
		{
			get { return txtAttn.Visible; }
			set
			{
				txtAttn.Visible = value;
				lblAttn.Visible = value;
			}
		}

		public void UpdateVatLabels(Country country)
		{
			lblVatZone.Text = VatService.GetProperTaxName(country, Dialogs.VatZone) + ":";
		}

		public void FocusAddress1()
		{
			txtAddress1.Focus();
		}

		public void SetAddressList(QueryResult addresses)
		{
			// The finally block resets the flag even if filling fails, so later user picks still
			// reach the controller.
			loading = true;
			try
			{
				lstAddresses.Items.Clear();
				if (addresses != null)
				{
					foreach (Address address in addresses)
						lstAddresses.Items.Add(address);
				}
			}
			finally
			{
				loading = false;
			}
		}

		public void ShowEdit(Address address)
		{
			if (address != null)
				LoadAddress(address);
			else
				Clear();
			// With no address the fields are cleared and Change stays disabled, since there is no
			// selected address to change.
			btnChange.Enabled = address != null;
		}

		public void LoadVatZones(Country country)
		{
			cmbVatZone.Country = country;
			cmbVatZone.Reload();
		}

		public void Clear()
		{
			txtAddress1.Text = string.Empty;
			txtAddress2.Text = string.Empty;
			txtAddress3.Text = string.Empty;
			txtPostalCode.Text = string.Empty;
			txtCity.Text = string.Empty;
			txtCountry.Text = string.Empty;
			txtAttn.Text = string.Empty;
			cmbVatZone.Value = null;
		}

		public void LoadAddress(Address address)
		{
			txtAddress1.Text = address.Address1;
			txtAddress2.Text = address.Address2;
			txtAddress3.Text = address.Address3;
			txtPostalCode.Text = address.PostalCode;
			txtCity.Text = address.City;
			txtCountry.Text = address.Country;
			txtAttn.Text = address.Attn;
			cmbVatZone.Value = address.VatZone;
		}

		public void SetCustomer(Customer customer)
		{
			this.customer = customer;
		}

		private void lstAddresses_SelectedIndexChanged(object sender, EventArgs e)
		{
			Address address = lstAddresses.SelectedItem as Address;
			// Skips selections raised by SetAddressList, and the null SelectedItem that follows a
			// cleared list or selection.
			if (loading || address == null)
				return;

			chooser.Controller.Use(address);
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			// A null Attn argument here means the Attn row was hidden, not that the field was left
			// empty.
			chooser.Controller.CreateNew(txtAddress1.Text, txtAddress2.Text, txtAddress3.Text, txtPostalCode.Text,
				txtCity.Text, txtCountry.Text, cmbVatZone.Value, AttnVisible ? txtAttn.Text : null);
		}

		private void btnChange_Click(object sender, EventArgs e)
		{
			chooser.Controller.ChangeTo(txtAddress1.Text, txtAddress2.Text, txtAddress3.Text, txtPostalCode.Text,
				txtCity.Text, txtCountry.Text, cmbVatZone.Value, AttnVisible ? txtAttn.Text : null);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			chooser.HideEdit();
		}
	}
}
