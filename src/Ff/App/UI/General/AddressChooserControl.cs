/*
 * A WinForms user control that shows one address as multiline text, with a button that opens an
 * edit drop-down in a popup under it. A button click, or an attempt to edit the text, goes to the
 * AddressChooserController, which calls back through the IAddressChooserView methods to fill the
 * drop-down and to show or close the popup. Most of those methods simply forward to the embedded
 * drop-down control. Two read-only flags are combined, and either one disables the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Properties;
using Alrato.Ff.Core.Services;
using Resources = Alrato.Ff.App.Properties.Resources;

namespace Alrato.Ff.App.UI.General {
	public class AddressChooserControl : ControlBase, IAddressChooserView {

        public new AddressChooserController Controller {
			get {
				return ((AddressChooserController) base.Controller);
			}
		}

		/// <summary>
		/// True when the process name contains "devenv", so the constructor does not read the
		/// controller's context while the control runs in the Visual Studio designer.
		/// </summary>
		private static bool isDesign = !(System.Diagnostics.Process.GetCurrentProcess().ProcessName.IndexOf("devenv") == -1);

		public AddressChooserControl() {
			InitializeComponent();
			// Gives the drop-down a reference back to this chooser before it is first shown.
			dropDown.Chooser = this;
			if (!isDesign && Controller.Context.CompanyProfile != null)
				dropDown.UpdateVatLabels(Controller.Context.CompanyProfile.Country);
			// Replaces the designer's literal placeholder with the localized text.
			addressLabel.NullText = Dialogs.AddressNotSelected;
		}

		protected override Alrato.Ff.App.Logic.ControlControllerBase CreateController() {
			return new AddressChooserController(this);
		}

		private void showEditButton_Click(object sender, EventArgs e) {
			Controller.ShowEdit();
		}

		/// <summary>
		/// Widths of 450 or more pass through unchanged. Smaller widths are raised to at least 284,
		/// scaled by DpiX/96 and capped at 450. For example, 275 at 144 DPI becomes 284, then 426.
		/// </summary>
		private int SetWidthFromDpi(int width) {

			if (width >= 450) {
				return width;
			}

			width = Math.Max(284, width);

			int pxSpan = (int) CreateGraphics().DpiX;
            width = Convert.ToInt32(width * (pxSpan / 96.0));

			return Math.Min(width, 450);
		}

		private void DropDown() {
			// adjust dropdown size to address size
			var width = (showEditButton.Right - addressLabel.Left);

			dropDown.Width = SetWidthFromDpi(width);
			// Opens the popup just below the label's bottom-left corner, converted to screen
			// coordinates.
			popup.Show(this, PointToScreen(new Point(addressLabel.Left, addressLabel.Bottom)));
			dropDown.FocusAddress1();
		}

		public void SetAddressList(QueryResult addresses) {
			dropDown.SetAddressList(addresses);
		}

		public void LoadAddress(Alrato.Ff.Core.Entities.Address address) {
			addressLabel.Text = address?.ToString();
		}

		public void ShowEdit(Alrato.Ff.Core.Entities.Address address) {
			dropDown.ShowEdit(address);
			DropDown();
		}

		public void HideEdit() {
			popup.Close();
		}

		/// <summary>
		/// Always cancels edit mode so the text is never typed into directly. Focus moves to the
		/// button, and unless the control is read-only the edit drop-down is requested as a button
		/// click would.
		/// </summary>
		private void addressLabel_BeforeEnterEditMode(object sender, CancelEventArgs e) {

			showEditButton.Focus();
			e.Cancel = true;

			if (IsReadOnly())
				return;

			showEditButton_Click(showEditButton, EventArgs.Empty);

		}

		protected override bool ProcessDialogKey(Keys keyData) {
			if (keyData == (Keys.Shift | Keys.Tab) && showEditButton.Focused) {
				// allow shift-tab backwards from the button to the address itself
				Parent.SelectNextControl(this, false, true, true, false);
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
		
		/// <summary>
		/// Backs the ReadOnly property that is reachable only through IAddressChooserView.
		/// IsReadOnly ORs it with the public flag.
		/// </summary>
		private bool readOnly;
		[DefaultValue(false)]
		bool IAddressChooserView.ReadOnly {
			get {
				return readOnly;
			}
			set {
				readOnly = value;
				showEditButton.Enabled = !IsReadOnly();
			}
		}

		public void LoadVatZones(Country country) {
			dropDown.LoadVatZones(country);
		}

		public void ClearEditor() {
			dropDown.Clear();
		}

		public void LoadFromAddress(Alrato.Ff.Core.Entities.Address address) {
			dropDown.LoadAddress(address);
		}

		public void SetCustomer(Customer customer) {
			dropDown.SetCustomer(customer);
		}

        /// <summary>
        /// Backs the public ReadOnly property. Either setter recomputes the button's Enabled state
        /// from both flags.
        /// </summary>
        private bool readOnly2;
		[DefaultValue(false)]
		public bool ReadOnly {
			get {
				return readOnly2;
			}
			set {
                readOnly2 = value;
				showEditButton.Enabled = !IsReadOnly();
			}
		}

		private bool IsReadOnly() {
			return readOnly || readOnly2;
		}

		[DefaultValue(false)]
		public bool AttnVisible {
			get {
				return dropDown.AttnVisible;
			}
			set
            {
                // Returning early keeps the 41-pixel height change from being applied twice for
                // the same value.
                if (dropDown.AttnVisible == value) {
					return;
                }
                dropDown.AttnVisible = value;

				// Showing the attention row grows the drop-down by 41 pixels, for example from 277
				// to 318; hiding it shrinks it back.
				if (value) {
					dropDown.Size = new Size(dropDown.Size.Width, dropDown.Size.Height + 41);
				}
				else
                {
					dropDown.Size = new Size(dropDown.Size.Width, dropDown.Size.Height - 41);
                }
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor addressLabel;
		private Infragistics.Win.Misc.UltraButton showEditButton;
		private Infragistics.Win.Misc.UltraPopupControlContainer popup;
		private AddressChooserDropDownControl dropDown;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.addressLabel = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.showEditButton = new Infragistics.Win.Misc.UltraButton();
			this.dropDown = new Alrato.Ff.App.UI.General.AddressChooserDropDownControl();
			this.popup = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
			((System.ComponentModel.ISupportInitialize) (this.addressLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this)).BeginInit();
			this.SuspendLayout();
			// 
			// addressLabel
			// 
			this.addressLabel.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			            | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.bm.SetBindingExpression(this.addressLabel, null);
			this.addressLabel.Location = new System.Drawing.Point(0, 0);
			this.addressLabel.Multiline = true;
			this.addressLabel.Name = "addressLabel";
			this.addressLabel.NullText = "<address not selected>";
			appearance.ForeColor = Color.Gray;
			this.addressLabel.NullTextAppearance = appearance;
			this.addressLabel.Size = new System.Drawing.Size(275, 90);
			this.addressLabel.TabIndex = 0;
			this.addressLabel.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.addressLabel.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.addressLabel_BeforeEnterEditMode);
			// 
			// showEditButton
			// 
			this.showEditButton.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			            | System.Windows.Forms.AnchorStyles.Right)));
			appearance2.Image = Resources.down_arrow;
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			this.showEditButton.Appearance = appearance2;
			this.bm.SetBindingExpression(this.showEditButton, null);
			this.showEditButton.ImageSize = new System.Drawing.Size(11, 6);
			this.showEditButton.Location = new System.Drawing.Point(281, 0);
			this.showEditButton.Name = "showEditButton";
			this.showEditButton.Size = new System.Drawing.Size(25, 90);
			this.showEditButton.TabIndex = 1;
			this.showEditButton.Click += new System.EventHandler(this.showEditButton_Click);
			// 
			// dropDown
			// 
			this.dropDown.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.dropDown.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (233)))), ((int) (((byte) (241)))), ((int) (((byte) (251)))));
			this.bm.SetBindingExpression(this.dropDown, null);
			this.dropDown.Cursor = System.Windows.Forms.Cursors.Default;
			this.dropDown.Location = new System.Drawing.Point(0, 58);
			this.dropDown.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.dropDown.Name = "dropDown";
			this.dropDown.Size = new System.Drawing.Size(306, 277);
			this.dropDown.TabIndex = 2;
			this.dropDown.Visible = false;
			// 
			// popup
			// 
			this.popup.PopupControl = this.dropDown;
			// 
			// AddressChooserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.dropDown);
			this.Controls.Add(this.showEditButton);
			this.Controls.Add(this.addressLabel);
			this.Name = "AddressChooserControl";
			this.Size = new System.Drawing.Size(306, 90);
			((System.ComponentModel.ISupportInitialize) (this.addressLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// These explicit interface members forward to the control's own Enabled, Visible and
		/// UseWaitCursor properties.
		/// </summary>
		bool Alrato.Ff.App.Logic.IControlView.Enabled {
			get {
				return this.Enabled;
			}
			set {
				this.Enabled = value;
			}
		}
		bool Alrato.Ff.App.Logic.IView.Visible {
			get {
				return this.Visible;
			}
			set {
				this.Visible = value;
			}
		}
		bool Alrato.Ff.App.Logic.IView.UseWaitCursor {
			get {
				return this.UseWaitCursor;
			}
			set {
				this.UseWaitCursor = value;
			}
		}
	}

}
