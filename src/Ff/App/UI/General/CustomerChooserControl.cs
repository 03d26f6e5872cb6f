/*
 * Lets the user pick a customer, either from a search list or by creating a new one. The name box
 * and the two buttons only forward clicks to a CustomerChooserController. The controller then
 * calls back through the view methods to open one of the two popups, write the chosen customer
 * with LoadCustomer, or close both popups with EndEdit. ReadOnly disables both buttons and stops a
 * click in the name box from opening the search list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using Infragistics.Win.Misc;
using Alrato.Ff.Core.Entities;
using Infragistics.Win.UltraWinListView;

namespace Alrato.Ff.App.UI.General
{
    public partial class CustomerChooserControl : ControlBase, ICustomerChooserView
    {

        #region Constructors

        public CustomerChooserControl()
        {
            InitializeComponent();
            // Replaces the designer's placeholder text with the localized one shown when the name
            // box is empty.
            customerName.NullText = Dialogs.CustomerNotSelected;
        }

        #endregion

        #region Overrides

        protected override ControlControllerBase CreateController()
        {
            return new CustomerChooserController( this );
        }

        #endregion

        #region ICustomerChooserView Members

        public CustomerChooserController Controller
        {
            get { return (CustomerChooserController)base.Controller; }
        }

        public CustomerSearchListController SearchList
        {
            get { return searchList.Controller; }
        }

        public CreateCustomerController CreateCustomer
        {
            get { return createCustomer.Controller; }
        }

        public void EndEdit()
        {
            popupSearchList.Close();
            popupCreateCustomer.Close();
        }

        public void ShowCreateCustomer()
        {
            // The popup spans from the name box's left edge to the add button's right edge, but is
            // never narrower than 400; with the designer layout, 361 - 0 gives 361, raised to 400.
            int size = addCustomer.Right - customerName.Left;
            if (size < 400) size = 400;
            createCustomerPanel.Width = size;
            // Opens 5 pixels below the name box, in screen coordinates.
            popupCreateCustomer.Show(this, PointToScreen(new Point(customerName.Left, customerName.Bottom + 5)));
            createCustomer.FocusName();
        }

        public void ShowSearchList()
        {
            // Spans the name box and the drop-down button, at least 300 wide; with the designer
            // layout this is 332 - 0 = 332.
            int size = selectCustomer.Right - customerName.Left;
            if (size < 300) size = 300;
            searchList.Width = size;
            popupSearchList.Show(this, PointToScreen(new Point(customerName.Left, customerName.Bottom)));
            searchList.FocusSearch();
        }

        #endregion

        #region ICustomerChooserView Members

        public void LoadCustomer(Customer customer)
        {
            // Shows e.g. "Name (Number)"; a null customer clears the text so the localized
            // placeholder appears.
            customerName.Text = (customer == null) ? null : customer.Name + " (" + customer.Number + ")";
        }

        #endregion

        #region Event handlers

        private void addCustomer_Click(object sender, EventArgs e)
        {
            Controller.AddCustomer();
        }

        private void selectCustomer_Click(object sender, EventArgs e)
        {
            Controller.SelectCustomer();
        }

        /// <summary>
        /// Typing is never allowed: focus moves to the drop-down button and edit mode is cancelled.
        /// Unless read-only, the search list then opens as if the button were clicked.
        /// </summary>
        void customerName_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            selectCustomer.Focus();
            e.Cancel = true;
            if (!readOnly) selectCustomer_Click(selectCustomer, EventArgs.Empty);
        }

        #endregion

        #region Processing special keys

        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                // Tab with Shift; from the drop-down button, focus moves back to the previous tab
                // stop in the parent without wrapping.
                case (Keys.LButton | Keys.Back | Keys.Shift) :
                    if (selectCustomer.Focused)
                    {
                        Parent.SelectNextControl(this, false, true, true, false);
                        return true;
                    }
                    break;
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region Read only logic

        private bool readOnly;
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            // Both buttons follow this flag, so a read-only chooser cannot open either popup.
            set
            {
                readOnly = value;
                selectCustomer.Enabled = addCustomer.Enabled = !readOnly;
            }
        }
        #endregion

    }
}
