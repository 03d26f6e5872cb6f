/*
 * Hosts seven expandable sections (name and address, legal, phone numbers, e-mail addresses, bank
 * account, license and additional information), each wrapping one child editor control, and
 * exposes each child's controller to the outside. CompanyInfoController is created with this
 * control as its view, and the toolbar and submit button forward to its methods. GetGroupBox maps
 * a child view to its section, so Activate, IsVisible, SetVisible and ActiveWorkspaceChanged all
 * work in terms of views rather than group boxes. Expanding the phone, e-mail, bank, legal or
 * license section routes through CollapseOtherGroups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.MarketResearch;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.App.UI.General;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Alrato.Ff.App.UI.MarketResearch;
using Infragistics.Win;

namespace Alrato.Ff.App.UI.Settings
{
    public class CompanyInfoControl : ControlBase, ICompanyInfoView
    {
        /// <summary>
        /// Captions are overwritten with localized text after InitializeComponent, because the
        /// group boxes and the toolbar tool do not exist before it runs. Tools[0] is the root
        /// "NewCompany" button tool, the only tool the designer registers with the manager.
        /// </summary>
        public CompanyInfoControl()
        {
            InitializeComponent();
            groupNameAndAddress.Text = Localization.Dialogs.NameAndAddress;
            groupLegalInformation.Text = Localization.Dialogs.LegalInformation;
            groupPhoneNumbers.Text = Localization.Dialogs.PhoneNumbers;
            groupEmailAddresses.Text = Localization.Dialogs.EmailAddresses;
            groupBankAccounts.Text = Localization.Dialogs.BankAccount;
            groupLicenseInformation.Text = Localization.Dialogs.LicenseInformation;
            groupAdditionalInformation.Text = Localization.Dialogs.AdditionalInformation;
            this.ultraToolbarsManager1.Tools[0].SharedProps.Caption = Localization.Dialogs.RegisterNewCompanyButton;
            submitMarketChanges.Text = Localization.Dialogs.SubmitChanges;
        }

        #region ControlBase implementation

        protected override ControlControllerBase CreateController()
        {
            // Passes this control as the view, so the controller can reach the sections through
            // ICompanyInfoView.
            return new CompanyInfoController(this);
        }

        /// <summary>
        /// Hides the base property with a typed version; the cast holds because CreateController
        /// always returns a CompanyInfoController.
        /// </summary>
        public new CompanyInfoController Controller
        {
            get
            {
                return (CompanyInfoController) base.Controller;
            }
        }

        #endregion

        /// <summary>
        /// Each of these properties returns the controller of the child editor in the matching
        /// section, read from the designer-created child control.
        /// </summary>
        public PhoneNumbersController PhoneNumbers
        {
            get { return phoneNumbersControl1.Controller; }
        }

        public NameAndAddressController NameAndAddress
        {
            get { return nameAndAddressControl1.Controller; }
        }

        public EmailAddressesController EmailAddresses
        {
            get { return emailAddressesControl1.Controller; }
        }

        public Logic.Shared.BankAccountController BankAccounts
        {
            get { return bankAccountControl1.Controller; }
        }

        public LegalCompanyInformationController LegalCompanyInformation
        {
            get { return legalCompanyInformationControl1.Controller; }
        }

        public LicenseInformationController LicenseInformation
        {
            get { return licenseInformationControl1.Controller; }
        }

        public MarketResearchRegistrationController MarketResearch
        {
            get { return marketResearchRegistrationControl1.Controller; }
        }

        #region Impleman GroupBox expanded/collapse

        private void group_ExpandedStateChanging(object sender, CancelEventArgs e)
        {
            // Wired only to the five sections listed here; the name-and-address and
            // additional-information sections do not subscribe to this event.
            CollapseOtherGroups(
                sender, e, 
                groupPhoneNumbers,
                groupEmailAddresses,
                groupBankAccounts,
                groupLegalInformation,
                groupLicenseInformation);
        }

        public void Activate(IControlView view)
        {
            // An unknown view makes GetGroupBox throw ArgumentException before anything is
            // expanded.
            UltraExpandableGroupBox group = GetGroupBox(view);
            group.Expanded = true;
        }

        /// <summary>
        /// Matches by reference against the seven hosted child controls; for example,
        /// emailAddressesControl1 yields groupEmailAddresses. Any other view throws.
        /// </summary>
        UltraExpandableGroupBox GetGroupBox(IControlView view)
        {
            if (view == phoneNumbersControl1)
                return groupPhoneNumbers;
            if (view == emailAddressesControl1)
                return groupEmailAddresses;
            if (view == bankAccountControl1)
                return groupBankAccounts;
            if (view == legalCompanyInformationControl1)
                return groupLegalInformation;
            if (view == nameAndAddressControl1)
                return groupNameAndAddress;
            if (view == licenseInformationControl1)
                return groupLicenseInformation;
            if (view == marketResearchRegistrationControl1)
                return groupAdditionalInformation;

            throw new ArgumentException("Not a valid view", "view");
        }

        public bool IsVisible(IControlView view)
        {
            // Reports and sets visibility of the whole section, header included, not just the
            // child editor.
            return GetGroupBox(view).Visible;
        }

        public void SetVisible(IControlView view, bool visible)
        {
            GetGroupBox(view).Visible = visible;
        }

        /// <summary>
        /// Collapses the expanded sections.
        /// </summary>
        public void RemoveActivePresenter()
        {
            // Covers all seven sections, including the two that are not wired to
            // group_ExpandedStateChanging.
            foreach (UltraExpandableGroupBox group in new[] { groupNameAndAddress, groupPhoneNumbers, groupEmailAddresses,
                groupBankAccounts, groupLegalInformation, groupLicenseInformation, groupAdditionalInformation })
            {
                group.Expanded = false;
            }
        }

        /// <summary>
        /// Expands the section of the workspace's view.
        /// </summary>
        public void ActiveWorkspaceChanged(Workspace workspace)
        {
            // workspace.View must be one of the seven hosted child views, or Activate throws.
            Activate(workspace.View);
        }

        #endregion

        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // The key must match the ButtonTool key set in InitializeComponent; renaming it there
            // silently disables this branch.
            if (e.Tool.Key == "NewCompany")
            {
                Controller.ShowNewCompanyWizard();
            }
        }

        private void submitMarketChanges_Click(object sender, EventArgs e)
        {
            Controller.UpdateAdditionalCompanyInfo();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the toolbars manager, which was constructed with it, so disposing it
            // releases the toolbar.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Sections and 9-pixel spacer panels are docked Top in the fill panel, and WinForms docks
        /// the last-added control first, so the visual order is the reverse of the Controls.Add
        /// calls. For example, panel0 is added last and sits at Y 0, groupNameAndAddress at Y 9,
        /// panel1 at Y 432, and groupAdditionalInformation, added first, lands at Y 637.
        /// buttonTool1 on the toolbar and buttonTool2 in the manager's Tools collection share the
        /// "NewCompany" key.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("cit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewCompany");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewCompany");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.nameAndAddressControl1 = new NameAndAddressControl();
            this.groupNameAndAddress = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.groupPhoneNumbers = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.phoneNumbersControl1 = new Alrato.Ff.App.UI.General.PhoneNumbersControl();
            this.groupEmailAddresses = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanelMarketResearch = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.emailAddressesControl1 = new Alrato.Ff.App.UI.General.EmailAddressesControl();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.groupBankAccounts = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.bankAccountControl1 = new Alrato.Ff.App.UI.General.BankAccountControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupLegalInformation = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel6 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.legalCompanyInformationControl1 = new LegalCompanyInformationControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ControlBase_Fill_Panel = new System.Windows.Forms.Panel();
            this.groupAdditionalInformation = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel8 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.submitMarketChanges = new Infragistics.Win.Misc.UltraButton();
            this.marketResearchRegistrationControl1 = new Alrato.Ff.App.UI.MarketResearch.MarketResearchRegistrationControl();
            this.panelMarketResearch = new System.Windows.Forms.Panel();
            this.groupLicenseInformation = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel7 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.licenseInformationControl1 = new LicenseInformationControl();
            this.panel0 = new System.Windows.Forms.Panel();
            this._ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.nameAndAddressControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupNameAndAddress)).BeginInit();
            this.groupNameAndAddress.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupPhoneNumbers)).BeginInit();
            this.groupPhoneNumbers.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneNumbersControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupEmailAddresses)).BeginInit();
            this.groupEmailAddresses.SuspendLayout();
            this.ultraExpandableGroupBoxPanelMarketResearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressesControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBankAccounts)).BeginInit();
            this.groupBankAccounts.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bankAccountControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLegalInformation)).BeginInit();
            this.groupLegalInformation.SuspendLayout();
            this.ultraExpandableGroupBoxPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.legalCompanyInformationControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.ControlBase_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupAdditionalInformation)).BeginInit();
            this.groupAdditionalInformation.SuspendLayout();
            this.ultraExpandableGroupBoxPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marketResearchRegistrationControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLicenseInformation)).BeginInit();
            this.groupLicenseInformation.SuspendLayout();
            this.ultraExpandableGroupBoxPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.licenseInformationControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // nameAndAddressControl1
            // 
            this.nameAndAddressControl1.Address1 = "";
            this.nameAndAddressControl1.Address2 = "";
            this.nameAndAddressControl1.AutoSize = true;
            this.nameAndAddressControl1.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this.nameAndAddressControl1, null);
            this.nameAndAddressControl1.City = "";
            this.nameAndAddressControl1.Company = "";
            this.nameAndAddressControl1.Country = "";
            this.nameAndAddressControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.nameAndAddressControl1.Dirty = false;
            this.nameAndAddressControl1.DisableSaveOnNoAccess = true;
            this.nameAndAddressControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameAndAddressControl1.Location = new System.Drawing.Point(0, 0);
            this.nameAndAddressControl1.Margin = new System.Windows.Forms.Padding(7);
            this.nameAndAddressControl1.MaximumSize = new System.Drawing.Size(1375, 0);
            this.nameAndAddressControl1.Name = "nameAndAddressControl1";
            this.nameAndAddressControl1.PostalCode = "";
            this.nameAndAddressControl1.Size = new System.Drawing.Size(982, 394);
            this.nameAndAddressControl1.TabIndex = 0;
            // 
            // groupNameAndAddress
            // 
            this.bm.SetBindingExpression(this.groupNameAndAddress, null);
            this.groupNameAndAddress.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.groupNameAndAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupNameAndAddress.ExpandedSize = new System.Drawing.Size(988, 423);
            this.groupNameAndAddress.Location = new System.Drawing.Point(0, 9);
            this.groupNameAndAddress.Margin = new System.Windows.Forms.Padding(6);
            this.groupNameAndAddress.Name = "groupNameAndAddress";
            this.groupNameAndAddress.Size = new System.Drawing.Size(988, 423);
            this.groupNameAndAddress.TabIndex = 1;
            this.groupNameAndAddress.Text = "Name and address";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel1, null);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.nameAndAddressControl1);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 26);
            this.ultraExpandableGroupBoxPanel1.Margin = new System.Windows.Forms.Padding(6);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(982, 394);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // groupPhoneNumbers
            // 
            this.bm.SetBindingExpression(this.groupPhoneNumbers, null);
            this.groupPhoneNumbers.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.groupPhoneNumbers.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPhoneNumbers.Expanded = false;
            this.groupPhoneNumbers.ExpandedSize = new System.Drawing.Size(988, 163);
            this.groupPhoneNumbers.Location = new System.Drawing.Point(0, 489);
            this.groupPhoneNumbers.Margin = new System.Windows.Forms.Padding(6);
            this.groupPhoneNumbers.Name = "groupPhoneNumbers";
            this.groupPhoneNumbers.Size = new System.Drawing.Size(988, 28);
            this.groupPhoneNumbers.TabIndex = 2;
            this.groupPhoneNumbers.Text = "Phone numbers";
            this.groupPhoneNumbers.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel2, null);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.phoneNumbersControl1);
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel2.Margin = new System.Windows.Forms.Padding(6);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(975, 260);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // phoneNumbersControl1
            // 
            this.phoneNumbersControl1.AutoSize = true;
            this.phoneNumbersControl1.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this.phoneNumbersControl1, null);
            this.phoneNumbersControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.phoneNumbersControl1.Dirty = false;
            this.phoneNumbersControl1.DisableSaveOnNoAccess = true;
            this.phoneNumbersControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.phoneNumbersControl1.Location = new System.Drawing.Point(0, 0);
            this.phoneNumbersControl1.Margin = new System.Windows.Forms.Padding(7);
            this.phoneNumbersControl1.MaximumSize = new System.Drawing.Size(770, 0);
            this.phoneNumbersControl1.Name = "phoneNumbersControl1";
            this.phoneNumbersControl1.Size = new System.Drawing.Size(770, 260);
            this.phoneNumbersControl1.TabIndex = 0;
            // 
            // groupEmailAddresses
            // 
            this.bm.SetBindingExpression(this.groupEmailAddresses, null);
            this.groupEmailAddresses.Controls.Add(this.ultraExpandableGroupBoxPanelMarketResearch);
            this.groupEmailAddresses.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupEmailAddresses.Expanded = false;
            this.groupEmailAddresses.ExpandedSize = new System.Drawing.Size(988, 161);
            this.groupEmailAddresses.Location = new System.Drawing.Point(0, 526);
            this.groupEmailAddresses.Margin = new System.Windows.Forms.Padding(6);
            this.groupEmailAddresses.Name = "groupEmailAddresses";
            this.groupEmailAddresses.Size = new System.Drawing.Size(988, 28);
            this.groupEmailAddresses.TabIndex = 3;
            this.groupEmailAddresses.Text = "E-mail addresses";
            this.groupEmailAddresses.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanelMarketResearch
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanelMarketResearch, null);
            this.ultraExpandableGroupBoxPanelMarketResearch.Controls.Add(this.emailAddressesControl1);
            this.ultraExpandableGroupBoxPanelMarketResearch.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanelMarketResearch.Margin = new System.Windows.Forms.Padding(6);
            this.ultraExpandableGroupBoxPanelMarketResearch.Name = "ultraExpandableGroupBoxPanelMarketResearch";
            this.ultraExpandableGroupBoxPanelMarketResearch.Size = new System.Drawing.Size(1007, 209);
            this.ultraExpandableGroupBoxPanelMarketResearch.TabIndex = 0;
            this.ultraExpandableGroupBoxPanelMarketResearch.Visible = false;
            // 
            // emailAddressesControl1
            // 
            this.emailAddressesControl1.AutoSize = true;
            this.emailAddressesControl1.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this.emailAddressesControl1, null);
            this.emailAddressesControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.emailAddressesControl1.Dirty = false;
            this.emailAddressesControl1.DisableSaveOnNoAccess = true;
            this.emailAddressesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emailAddressesControl1.Location = new System.Drawing.Point(0, 0);
            this.emailAddressesControl1.Margin = new System.Windows.Forms.Padding(7);
            this.emailAddressesControl1.MaximumSize = new System.Drawing.Size(770, 0);
            this.emailAddressesControl1.Name = "emailAddressesControl1";
            this.emailAddressesControl1.Size = new System.Drawing.Size(770, 209);
            this.emailAddressesControl1.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel4, null);
            this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            this.ultraExpandableGroupBoxPanel4.Size = new System.Drawing.Size(200, 100);
            this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel4.Visible = false;
            // 
            // groupBankAccounts
            // 
            this.bm.SetBindingExpression(this.groupBankAccounts, null);
            this.groupBankAccounts.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            this.groupBankAccounts.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBankAccounts.Expanded = false;
            this.groupBankAccounts.ExpandedSize = new System.Drawing.Size(988, 211);
            this.groupBankAccounts.Location = new System.Drawing.Point(0, 563);
            this.groupBankAccounts.Margin = new System.Windows.Forms.Padding(6);
            this.groupBankAccounts.Name = "groupBankAccounts";
            this.groupBankAccounts.Size = new System.Drawing.Size(988, 28);
            this.groupBankAccounts.TabIndex = 4;
            this.groupBankAccounts.Text = "Bank account";
            this.groupBankAccounts.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel5, null);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.bankAccountControl1);
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel5.Margin = new System.Windows.Forms.Padding(6);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.Size = new System.Drawing.Size(975, 349);
            this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel5.Visible = false;
            // 
            // bankAccountControl1
            // 
            this.bankAccountControl1.AutoSize = true;
            this.bankAccountControl1.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this.bankAccountControl1, null);
            this.bankAccountControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.bankAccountControl1.Dirty = false;
            this.bankAccountControl1.DisableSaveOnNoAccess = true;
            this.bankAccountControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bankAccountControl1.Location = new System.Drawing.Point(0, 0);
            this.bankAccountControl1.Margin = new System.Windows.Forms.Padding(7);
            this.bankAccountControl1.MaximumSize = new System.Drawing.Size(770, 0);
            this.bankAccountControl1.Name = "bankAccountControl1";
            this.bankAccountControl1.Size = new System.Drawing.Size(770, 349);
            this.bankAccountControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.bm.SetBindingExpression(this.panel1, null);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 432);
            this.panel1.Margin = new System.Windows.Forms.Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(988, 9);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.bm.SetBindingExpression(this.panel2, null);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 554);
            this.panel2.Margin = new System.Windows.Forms.Padding(6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(988, 9);
            this.panel2.TabIndex = 6;
            // 
            // panel4
            // 
            this.bm.SetBindingExpression(this.panel4, null);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 517);
            this.panel4.Margin = new System.Windows.Forms.Padding(6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(988, 9);
            this.panel4.TabIndex = 8;
            // 
            // groupLegalInformation
            // 
            this.bm.SetBindingExpression(this.groupLegalInformation, null);
            this.groupLegalInformation.Controls.Add(this.ultraExpandableGroupBoxPanel6);
            this.groupLegalInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupLegalInformation.ExpandedSize = new System.Drawing.Size(988, 39);
            this.groupLegalInformation.Location = new System.Drawing.Point(0, 441);
            this.groupLegalInformation.Margin = new System.Windows.Forms.Padding(6);
            this.groupLegalInformation.Name = "groupLegalInformation";
            this.groupLegalInformation.Size = new System.Drawing.Size(988, 39);
            this.groupLegalInformation.TabIndex = 9;
            this.groupLegalInformation.Text = "Legal information";
            this.groupLegalInformation.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel6, null);
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.legalCompanyInformationControl1);
            this.ultraExpandableGroupBoxPanel6.Location = new System.Drawing.Point(-18333, -18462);
            this.ultraExpandableGroupBoxPanel6.Margin = new System.Windows.Forms.Padding(6);
            this.ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            this.ultraExpandableGroupBoxPanel6.Size = new System.Drawing.Size(1007, 316);
            this.ultraExpandableGroupBoxPanel6.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel6.Visible = false;
            // 
            // legalCompanyInformationControl1
            // 
            this.legalCompanyInformationControl1.AutoSize = true;
            this.legalCompanyInformationControl1.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this.legalCompanyInformationControl1, null);
            this.legalCompanyInformationControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.legalCompanyInformationControl1.Dirty = false;
            this.legalCompanyInformationControl1.DisableSaveOnNoAccess = true;
            this.legalCompanyInformationControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legalCompanyInformationControl1.Location = new System.Drawing.Point(0, 0);
            this.legalCompanyInformationControl1.Margin = new System.Windows.Forms.Padding(7);
            this.legalCompanyInformationControl1.MaximumSize = new System.Drawing.Size(770, 0);
            this.legalCompanyInformationControl1.Name = "legalCompanyInformationControl1";
            this.legalCompanyInformationControl1.Size = new System.Drawing.Size(770, 316);
            this.legalCompanyInformationControl1.TabIndex = 0;
            // 
            // panel5
            // 
            this.bm.SetBindingExpression(this.panel5, null);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 480);
            this.panel5.Margin = new System.Windows.Forms.Padding(6);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(988, 9);
            this.panel5.TabIndex = 10;
            // 
            // panel6
            // 
            this.bm.SetBindingExpression(this.panel6, null);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 591);
            this.panel6.Margin = new System.Windows.Forms.Padding(6);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(988, 9);
            this.panel6.TabIndex = 11;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Text = "cit";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = Alrato.Ff.App.Properties.Resources.company__add_24;
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            buttonTool2.SharedPropsInternal.Caption = "Register New Company";
            buttonTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // ControlBase_Fill_Panel
            // 
            this.ControlBase_Fill_Panel.AutoScroll = true;
            this.bm.SetBindingExpression(this.ControlBase_Fill_Panel, null);
            this.ControlBase_Fill_Panel.Controls.Add(this.groupAdditionalInformation);
            this.ControlBase_Fill_Panel.Controls.Add(this.panelMarketResearch);
            this.ControlBase_Fill_Panel.Controls.Add(this.groupLicenseInformation);
            this.ControlBase_Fill_Panel.Controls.Add(this.panel6);
            this.ControlBase_Fill_Panel.Controls.Add(this.groupBankAccounts);
            this.ControlBase_Fill_Panel.Controls.Add(this.panel2);
            this.ControlBase_Fill_Panel.Controls.Add(this.groupEmailAddresses);
            this.ControlBase_Fill_Panel.Controls.Add(this.panel4);
            this.ControlBase_Fill_Panel.Controls.Add(this.groupPhoneNumbers);
            this.ControlBase_Fill_Panel.Controls.Add(this.panel5);
            this.ControlBase_Fill_Panel.Controls.Add(this.groupLegalInformation);
            this.ControlBase_Fill_Panel.Controls.Add(this.panel1);
            this.ControlBase_Fill_Panel.Controls.Add(this.groupNameAndAddress);
            this.ControlBase_Fill_Panel.Controls.Add(this.panel0);
            this.ControlBase_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ControlBase_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlBase_Fill_Panel.Location = new System.Drawing.Point(0, 38);
            this.ControlBase_Fill_Panel.Margin = new System.Windows.Forms.Padding(6);
            this.ControlBase_Fill_Panel.Name = "ControlBase_Fill_Panel";
            this.ControlBase_Fill_Panel.Size = new System.Drawing.Size(1018, 1158);
            this.ControlBase_Fill_Panel.TabIndex = 0;
            // 
            // groupAdditionalInformation
            // 
            this.bm.SetBindingExpression(this.groupAdditionalInformation, null);
            this.groupAdditionalInformation.Controls.Add(this.ultraExpandableGroupBoxPanel8);
            this.groupAdditionalInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupAdditionalInformation.ExpandedSize = new System.Drawing.Size(988, 569);
            this.groupAdditionalInformation.Location = new System.Drawing.Point(0, 637);
            this.groupAdditionalInformation.Margin = new System.Windows.Forms.Padding(6);
            this.groupAdditionalInformation.Name = "groupAdditionalInformation";
            this.groupAdditionalInformation.Size = new System.Drawing.Size(988, 569);
            this.groupAdditionalInformation.TabIndex = 15;
            this.groupAdditionalInformation.Text = "Additional information";
            // 
            // ultraExpandableGroupBoxPanel8
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel8, null);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.submitMarketChanges);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.marketResearchRegistrationControl1);
            this.ultraExpandableGroupBoxPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel8.Location = new System.Drawing.Point(3, 26);
            this.ultraExpandableGroupBoxPanel8.Margin = new System.Windows.Forms.Padding(6);
            this.ultraExpandableGroupBoxPanel8.Name = "ultraExpandableGroupBoxPanel8";
            this.ultraExpandableGroupBoxPanel8.Size = new System.Drawing.Size(982, 540);
            this.ultraExpandableGroupBoxPanel8.TabIndex = 0;
            // 
            // submitMarketChanges
            // 
            this.bm.SetBindingExpression(this.submitMarketChanges, null);
            this.submitMarketChanges.Location = new System.Drawing.Point(737, 465);
            this.submitMarketChanges.Margin = new System.Windows.Forms.Padding(6);
            this.submitMarketChanges.Name = "submitMarketChanges";
            this.submitMarketChanges.Size = new System.Drawing.Size(191, 42);
            this.submitMarketChanges.TabIndex = 16;
            this.submitMarketChanges.Text = "Submit Changes";
            this.submitMarketChanges.Click += new System.EventHandler(this.submitMarketChanges_Click);
            // 
            // marketResearchRegistrationControl1
            // 
            this.marketResearchRegistrationControl1.AutoSize = true;
            this.marketResearchRegistrationControl1.BackColor = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this.marketResearchRegistrationControl1, null);
            this.marketResearchRegistrationControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.marketResearchRegistrationControl1.Dirty = false;
            this.marketResearchRegistrationControl1.DisableSaveOnNoAccess = true;
            this.marketResearchRegistrationControl1.Location = new System.Drawing.Point(2, 7);
            this.marketResearchRegistrationControl1.Margin = new System.Windows.Forms.Padding(0);
            this.marketResearchRegistrationControl1.Name = "marketResearchRegistrationControl1";
            this.marketResearchRegistrationControl1.Size = new System.Drawing.Size(1006, 508);
            this.marketResearchRegistrationControl1.TabIndex = 17;
            // 
            // panelMarketResearch
            // 
            this.bm.SetBindingExpression(this.panelMarketResearch, null);
            this.panelMarketResearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMarketResearch.Location = new System.Drawing.Point(0, 628);
            this.panelMarketResearch.Margin = new System.Windows.Forms.Padding(6);
            this.panelMarketResearch.Name = "panelMarketResearch";
            this.panelMarketResearch.Size = new System.Drawing.Size(988, 9);
            this.panelMarketResearch.TabIndex = 14;
            // 
            // groupLicenseInformation
            // 
            this.bm.SetBindingExpression(this.groupLicenseInformation, null);
            this.groupLicenseInformation.Controls.Add(this.ultraExpandableGroupBoxPanel7);
            this.groupLicenseInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupLicenseInformation.Expanded = false;
            this.groupLicenseInformation.ExpandedSize = new System.Drawing.Size(988, 144);
            this.groupLicenseInformation.Location = new System.Drawing.Point(0, 600);
            this.groupLicenseInformation.Margin = new System.Windows.Forms.Padding(6);
            this.groupLicenseInformation.Name = "groupLicenseInformation";
            this.groupLicenseInformation.Size = new System.Drawing.Size(988, 28);
            this.groupLicenseInformation.TabIndex = 12;
            this.groupLicenseInformation.Text = "License Information";
            this.groupLicenseInformation.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel7
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel7, null);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.licenseInformationControl1);
            this.ultraExpandableGroupBoxPanel7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel7.Margin = new System.Windows.Forms.Padding(6);
            this.ultraExpandableGroupBoxPanel7.Name = "ultraExpandableGroupBoxPanel7";
            this.ultraExpandableGroupBoxPanel7.Size = new System.Drawing.Size(975, 332);
            this.ultraExpandableGroupBoxPanel7.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel7.Visible = false;
            // 
            // licenseInformationControl1
            // 
            this.licenseInformationControl1.AutoSize = true;
            this.licenseInformationControl1.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this.licenseInformationControl1, null);
            this.licenseInformationControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.licenseInformationControl1.Dirty = false;
            this.licenseInformationControl1.DisableSaveOnNoAccess = true;
            this.licenseInformationControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.licenseInformationControl1.Location = new System.Drawing.Point(0, 0);
            this.licenseInformationControl1.Margin = new System.Windows.Forms.Padding(7);
            this.licenseInformationControl1.MaximumSize = new System.Drawing.Size(770, 0);
            this.licenseInformationControl1.Name = "licenseInformationControl1";
            this.licenseInformationControl1.Size = new System.Drawing.Size(770, 332);
            this.licenseInformationControl1.TabIndex = 0;
            // 
            // panel0
            // 
            this.bm.SetBindingExpression(this.panel0, null);
            this.panel0.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel0.Location = new System.Drawing.Point(0, 0);
            this.panel0.Margin = new System.Windows.Forms.Padding(6);
            this.panel0.Name = "panel0";
            this.panel0.Size = new System.Drawing.Size(988, 9);
            this.panel0.TabIndex = 13;
            // 
            // _ControlBase_Toolbars_Dock_Area_Left
            // 
            this._ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Left, null);
            this._ControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 38);
            this._ControlBase_Toolbars_Dock_Area_Left.Margin = new System.Windows.Forms.Padding(6);
            this._ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
            this._ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 1158);
            this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ControlBase_Toolbars_Dock_Area_Right
            // 
            this._ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Right, null);
            this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1018, 38);
            this._ControlBase_Toolbars_Dock_Area_Right.Margin = new System.Windows.Forms.Padding(6);
            this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
            this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 1158);
            this._ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ControlBase_Toolbars_Dock_Area_Top
            // 
            this._ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Top, null);
            this._ControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ControlBase_Toolbars_Dock_Area_Top.Margin = new System.Windows.Forms.Padding(6);
            this._ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
            this._ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1018, 38);
            this._ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ControlBase_Toolbars_Dock_Area_Bottom
            // 
            this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Bottom, null);
            this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 1196);
            this._ControlBase_Toolbars_Dock_Area_Bottom.Margin = new System.Windows.Forms.Padding(6);
            this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
            this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1018, 0);
            this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // CompanyInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.ControlBase_Fill_Panel);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Top);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "CompanyInfoControl";
            this.Size = new System.Drawing.Size(1018, 1196);
            ((System.ComponentModel.ISupportInitialize)(this.nameAndAddressControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupNameAndAddress)).EndInit();
            this.groupNameAndAddress.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupPhoneNumbers)).EndInit();
            this.groupPhoneNumbers.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneNumbersControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupEmailAddresses)).EndInit();
            this.groupEmailAddresses.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanelMarketResearch.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanelMarketResearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressesControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBankAccounts)).EndInit();
            this.groupBankAccounts.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bankAccountControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLegalInformation)).EndInit();
            this.groupLegalInformation.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel6.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.legalCompanyInformationControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ControlBase_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupAdditionalInformation)).EndInit();
            this.groupAdditionalInformation.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel8.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marketResearchRegistrationControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLicenseInformation)).EndInit();
            this.groupLicenseInformation.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel7.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.licenseInformationControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private NameAndAddressControl nameAndAddressControl1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupNameAndAddress;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupPhoneNumbers;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupEmailAddresses;
        /// <summary>
        /// Despite its name, this panel hosts emailAddressesControl1 inside groupEmailAddresses.
        /// </summary>
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanelMarketResearch;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupBankAccounts;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private Alrato.Ff.App.UI.General.PhoneNumbersControl phoneNumbersControl1;
        private Alrato.Ff.App.UI.General.EmailAddressesControl emailAddressesControl1;
        /// <summary>
        /// panel0 to panel6, together with panelMarketResearch, are the spacer strips between
        /// stacked sections.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private Alrato.Ff.App.UI.General.BankAccountControl bankAccountControl1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupLegalInformation;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
        private System.Windows.Forms.Panel panel5;
        private LegalCompanyInformationControl legalCompanyInformationControl1;
        private System.Windows.Forms.Panel panel6;
        private LicenseInformationControl licenseInformationControl1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        /// <summary>
        /// AutoScroll is on, so the stacked sections scroll when their total height exceeds the
        /// control.
        /// </summary>
        private System.Windows.Forms.Panel ControlBase_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupLicenseInformation;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel7;
        private System.Windows.Forms.Panel panel0;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupAdditionalInformation;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel8;
        private System.Windows.Forms.Panel panelMarketResearch;
        /// <summary>
        /// Placed inside the additional-information panel next to the market research editor;
        /// clicking it calls UpdateAdditionalCompanyInfo on the controller.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton submitMarketChanges;
        private Alrato.Ff.App.UI.MarketResearch.MarketResearchRegistrationControl marketResearchRegistrationControl1;
    }
}
