/*
 * Shows the company name and address in editors that are read-only until the controller calls
 * SetEditing(true). The controller reads and writes the fields through the string properties. Both
 * buttons only report clicks to the controller.
 */
using System;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Shows the company name and address. Change makes them editable; pressing it again sends
	/// the change through the controller, Cancel drops it.
	/// </summary>
	public partial class NameAndAddressControl : ControlBase, INameAndAddressView
	{
		public NameAndAddressControl()
		{
			InitializeComponent();
			// Starts in view mode, with the fields read-only and Cancel hidden until the
			// controller turns editing on.
			SetEditing(false);
		}

		protected override ControlControllerBase CreateController()
		{
			return new NameAndAddressController(this);
		}

		public new NameAndAddressController Controller
		{
			get { return (NameAndAddressController) base.Controller; }
		}

		public string Company
		{
			get { return txtCompany.Text; }
			set { txtCompany.Text = value; }
		}

		public string Address1
		{
			get { return txtAddress1.Text; }
			set { txtAddress1.Text = value; }
		}

		public string Address2
		{
			get { return txtAddress2.Text; }
			set { txtAddress2.Text = value; }
		}

		public string PostalCode
		{
			get { return txtPostalCode.Text; }
			set { txtPostalCode.Text = value; }
		}

		public string City
		{
			get { return txtCity.Text; }
			set { txtCity.Text = value; }
		}

		public string Country
		{
			get { return txtCountry.Text; }
			set { txtCountry.Text = value; }
		}

		/// <summary>
		/// Country is left out because the designer makes it read-only in both modes. While
		/// editing, the Change button reads OK, so the single click handler serves both meanings.
		/// </summary>
		public void SetEditing(bool isEditing)
		{
			txtCompany.ReadOnly = !isEditing;
			txtAddress1.ReadOnly = !isEditing;
			txtAddress2.ReadOnly = !isEditing;
			txtPostalCode.ReadOnly = !isEditing;
			txtCity.ReadOnly = !isEditing;
			btnChange.Text = isEditing ? Dialogs.OkButton : Dialogs.Change;
			btnCancel.Visible = isEditing;
		}

		private void btnChange_Click(object sender, EventArgs e)
		{
			Controller.OnChange();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Controller.OnCancel();
		}
	}
}
