/*
 * Provides the shared editing screen for a document, with customer and address choosers, dates,
 * status, number navigation, a messages and summary area, and an Infragistics toolbar whose clicks
 * go to a DocumentController by string key. OnLoad builds the toolbar through CreateToolbars and
 * then FillToolbars, then enables the object-dependent tools according to whether an EditingObject
 * is bound. SetDataBinding and OnVisibleChanged run the same refresh again, and that refresh
 * rebuilds the related-documents menu each time. Extra actions are attached under "Action_" keys
 * through RegisterAction, and send provider items are switched per document on the UI thread.
 * Layout and language are copied by hand in FillControls and UpdateControls instead of through
 * binding expressions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.App.Properties;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Documents
{
    /// <summary>
    /// Both view interfaces are implemented explicitly further down over the same Controller, so
    /// callers can use this control as a voucher view or as a document view.
    /// </summary>
    public class DocumentControlBase : ControlBase, Alrato.Ff.App.Logic.Documents.IVoucherView, Alrato.Ff.App.Logic.Documents.IDocumentView
    {
        /// <summary>
        /// The tool fields below are assigned by FillToolbars during OnLoad and are null before
        /// then, so SetLocked and UpdateObjectDependentTools are only valid after load;
        /// UpdateSendProviders and OnVisibleChanged check for null themselves.
        /// </summary>
        protected Infragistics.Win.UltraWinToolbars.ButtonTool newObjectTool;
        protected Infragistics.Win.UltraWinToolbars.ButtonTool deleteObjectTool;
        protected Infragistics.Win.UltraWinToolbars.ButtonTool printPreviewTool;
        protected Infragistics.Win.UltraWinToolbars.ButtonTool printTool;
        /// <summary>
        /// Popup that holds Print, Export to PDF, Send by email and Finalize document;
        /// UpdateSendProvidersMenuActions also looks up "SendProvider_" items inside it.
        /// </summary>
        protected Infragistics.Win.UltraWinToolbars.PopupMenuTool finalizeTool;
        protected Infragistics.Win.UltraWinToolbars.PopupMenuTool proceedWorkTool;
        protected Infragistics.Win.UltraWinToolbars.PopupMenuTool relatedTool;
        protected Infragistics.Win.UltraWinToolbars.PopupMenuTool exportTool;
        protected Infragistics.Win.UltraWinToolbars.UltraToolbar standardToolbar;
        protected Infragistics.Win.UltraWinToolbars.ButtonTool pdfExportTool;
        protected Infragistics.Win.UltraWinToolbars.ButtonTool sendPdfEmailTool;
        /// <summary>
        /// Holds the copy variants of print, PDF and email, and is hidden by FillToolbars until a
        /// subclass shows it; send provider items are also looked up here by key.
        /// </summary>
        protected Infragistics.Win.UltraWinToolbars.PopupMenuTool copyTool;

        protected Infragistics.Win.UltraWinToolbars.ButtonTool finalizeDocumentTool;

        private bool isSettingDeliveryDate = false;
        private bool isSettingCancellationDate = false;

        /// <summary>
        /// Runs InitializeComponent first so every designer control exists before the localized
        /// texts, address defaults and date formats are applied to it.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public DocumentControlBase()
        {
            InitializeComponent();

            // Collapses the left panel that holds the register payment and deposit buttons;
            // subclasses can expand it through the protected internal splitContainer2.
            splitContainer2.Panel1Collapsed = true;

            // These are the defaults only; subclasses call SetAddressLabels again with their own
            // captions.
            SetAddressLabels(Localization.Dialogs.BillingAddress + ":", Localization.Dialogs.DeliveryAddress + ":");
            // By default the attention line appears only in the second address chooser.
            SetAttnToVisibility(false, true);

            documentDateLabel.Text = Localization.Dialogs.Date + ":";
            deliveryDateLabel.Text = Localization.Dialogs.DeliveryDate + ":";
            customerRefLabel.Text = Localization.Dialogs.CustomerReference + ":";
            statusLabel.Text = Localization.Dialogs.DocumentStatus + ":";


            btnShowMoreOptions.Text = Localization.Dialogs.MoreOptions;
            layoutLabel.Text = Localization.Dialogs.Layout + ":";
            languageLabel.Text = Localization.Dialogs.Language + ":";

            this.btnRegisterPayment.Text = Localization.Dialogs.RegisterPayment;
            this.btnRegisterDeposit.Text = Localization.Dialogs.RegisterDeposit;

            ultraToolTipManager1.SetUltraToolTip(navigatorControl, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = Localization.Dialogs.NavigateInDocuments });

            EnableBindingManager = true;
            ControlBase.SetDateFormat(dtDateCreated);
            ControlBase.SetDateFormat(dtDeliveryDate);
        }

        /// <summary>
        /// Puts the given control in the status combo's parent with the same location, size and
        /// anchor, then hides the combo. The combo stays in the control tree with its ValueChanged
        /// handler attached, but the user can no longer reach it.
        /// </summary>
        protected void ReplaceStatusDropDown(Control control)
        {
            this.cmbStatus.Parent.Controls.Add(control);
            control.Location = this.cmbStatus.Location;
            control.Size = this.cmbStatus.Size;
            control.Anchor = this.cmbStatus.Anchor;
            this.cmbStatus.Visible = false;
        }

        /// <summary>
        /// Swaps the editable combo for the bold read-only label, and SetStatus fills that label
        /// with localized text.
        /// </summary>
        protected void DisableStatusDropdown()
        {
            this.cmbStatus.Enabled = false;
            this.cmbStatus.Visible = false;
            this.documentStatusLabel.Visible = true;
        }

        /// <summary>
        /// The getter reports the chooser's own Visible, which WinForms also reports as false while
        /// any parent is hidden, so it can read false before the control is shown.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowSecondAddress
        {
            get { return this.secondAddressChooser.Visible; }
            set
            {
                // The label and the chooser are always toggled together.
                bool visible = (this.lblSecondAddressLabel.Visible = this.secondAddressChooser.Visible = value);
                // When true the first chooser spans one of the two 50% columns; when false it
                // spans both, filling the room the hidden second chooser leaves.
                this.customerDataTable.SetColumnSpan(this.addressChooser, value ? 1 : 2);
            }
        }

        /// <summary>
        /// The designer leaves the delivery date editor with a null expression, so the editor is
        /// linked to EditingObject.DeliveryDate only when this is set to true, and setting false
        /// replaces that with an empty expression.
        /// </summary>
        public bool ShowDeliveryDate
        {
            get { return this.dtDeliveryDate.Visible; }
            set
            {
                this.bm.SetBindingExpression(this.dtDeliveryDate, value ? "EditingObject.DeliveryDate" : String.Empty);
                bool visible = (this.deliveryDateLabel.Visible = this.dtDeliveryDate.Visible = value);
            }
        }

        [DefaultValue(true)]
        public bool ShowSummary
        {
            get { return this.summary.Visible; }
            set { this.summary.Visible = value; }
        }

        #region Functionality

        /// <summary>
        /// FillToolbars must run before the Proceed visibility check because overrides add their
        /// items to that menu; the Proceed menu stays hidden when no subclass added any.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            CreateToolbars();
            FillToolbars();
            proceedWorkTool.SharedProps.Visible = proceedWorkTool.Tools.Count > 0;

            // Tools start disabled until an object is bound, and SetDataBinding repeats this call
            // later.
            UpdateObjectDependentTools(EditingObject != null);
            base.OnLoad(e);
        }

        /// <summary>
        /// Creates the single "Standard" toolbar that FillToolbars fills, so it has to run first;
        /// users cannot hide it.
        /// </summary>
        protected virtual void CreateToolbars()
        {
            standardToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Standard");
            this.utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.utm.Toolbars.Add(standardToolbar);
        }

        /// <summary>
        /// The order of the Add calls sets the button order, and IsFirstInGroup starts a new
        /// separated group. Each key is the string that utm_ToolClick later hands to
        /// DocumentController.OnToolClick. Overrides are expected to call this first so the fields
        /// exist before they add to them.
        /// </summary>
        public virtual void FillToolbars()
        {
            newObjectTool = AddTool(standardToolbar.Tools, "NewObject", Localization.Dialogs.ToolbarNewObject, Resources.invoice_add_24);
            proceedWorkTool = AddToolMenu(standardToolbar.Tools, "Proceed", Localization.Dialogs.ToolbarProceedMenu, Resources.invoice_next_24);

            deleteObjectTool = AddTool(standardToolbar.Tools, "DeleteObject", Localization.Dialogs.ToolbarDelete, Resources.invoice_delete_24);
            deleteObjectTool.InstanceProps.IsFirstInGroup = true;

            printPreviewTool = AddTool(standardToolbar.Tools, "PrintPreview", Localization.Dialogs.ToolbarPrintPreview, Resources.invoice_zoom_24);
            printPreviewTool.InstanceProps.IsFirstInGroup = true;

            finalizeTool = AddToolMenu(standardToolbar.Tools, "Finalize", Localization.Dialogs.ToolbarFinalize, Resources.invoice_ok_24);
            printTool = AddTool(finalizeTool.Tools, "Print", Localization.Dialogs.ToolbarPrint, Resources.printer_24);
            pdfExportTool = AddTool(finalizeTool.Tools, "ExportToPdf", Localization.Dialogs.ToolbarExportToPdf, Resources.Adobe_Reader_32);
            sendPdfEmailTool = AddTool(finalizeTool.Tools, "SendPdfEmail", Localization.Dialogs.ToolbarSendPdfEmail, Resources.mail_next_24);
            finalizeDocumentTool = AddTool(finalizeTool.Tools, "FinalizeDocument", Localization.Dialogs.ToolbarFinalizeDocument, Resources.invoice_ok_24);

            // The three copy items are not kept in fields; they are reached through copyTool.Tools
            // by key.
            copyTool = AddToolMenu(standardToolbar.Tools, "Copy", Localization.Dialogs.ToolbarDocumentCopy, Resources.invoice_ok_24);
            AddTool(copyTool.Tools, "PrintCopy", Localization.Dialogs.ToolbarPrintCopy, Resources.printer_24);
            AddTool(copyTool.Tools, "ExportCopyToPdf", Localization.Dialogs.ToolbarExportCopyToPdf, Resources.Adobe_Reader_32);
            AddTool(copyTool.Tools, "SendPdfCopyEmail", Localization.Dialogs.ToolbarSendCopyPdfEmail, Resources.mail_next_24);
            copyTool.SharedProps.Visible = false;

            relatedTool = AddToolMenu(standardToolbar.Tools, "RelatedDocuments", Localization.Dialogs.ToolbarRelatedMenu, Resources.invoice_next_24);
            relatedTool.InstanceProps.IsFirstInGroup = true;

            // The export and import menus use the same "Action_" + id key form that RegisterAction
            // looks up as a parent, and they stay hidden until a child action is registered under
            // them.
            exportTool = AddToolMenu(standardToolbar.Tools, "Action_" + WellknownActionIds.ExportMenu, Localization.Dialogs.ToolbarExportMenu, Resources.invoice_next_24);
            exportTool.InstanceProps.IsFirstInGroup = true;
            exportTool.SharedProps.Visible = false;

            var importTool = AddToolMenu(standardToolbar.Tools, "Action_" + WellknownActionIds.ImportMenu, Localization.Dialogs.ToolbarImportMenu, Resources.invoice_add_24);
            importTool.SharedProps.Visible = false;
        }

        private delegate void UpdateSendProvidersCallback();

        /// <summary>
        /// Can be called from any thread: off the UI thread it re-posts itself with BeginInvoke and
        /// returns at once, so the menu change happens later. It does nothing before the toolbar
        /// exists or when no company profile is set.
        /// </summary>
        public void UpdateSendProviders()
        {
            if (this.InvokeRequired)
            {
                UpdateSendProvidersCallback d = new UpdateSendProvidersCallback(UpdateSendProviders);
                this.BeginInvoke(d, new object[] {});
                return;
            }

            if (this.finalizeTool == null)
                return;

            if (Controller.Context.CompanyProfile != null)
            {
                this.UpdateSendProviders(Controller.Context.CompanyProfile.SendProviders, this.finalizeTool.Tools, this.utm.Tools);
            }
        }

        private delegate void UpdateSendProvidersMenuActionsCallback(Document document);


        /// <summary>
        /// Off the UI thread it re-posts itself asynchronously with the same document. On the UI
        /// thread it gives each provider's item in both the finalize and copy menus the same
        /// enabled state from IsSendProviderEnabled.
        /// </summary>
        public void UpdateSendProvidersMenuActions(Document document)
        {
            if (this.InvokeRequired)
            {
                UpdateSendProvidersMenuActionsCallback d = new UpdateSendProvidersMenuActionsCallback(UpdateSendProvidersMenuActions);
                this.BeginInvoke(d, new object[] {document});
                return;
            }

            foreach (SendProvider sendProvider in Controller.Context.CompanyProfile.SendProviders)
            {
                // Each provider's item is found in both menus under this key form.
                string actionName = "SendProvider_" + sendProvider.Key;
                var enabled = IsSendProviderEnabled(sendProvider, document);

                // When the lookup throws ArgumentException, the error is logged and the loop goes
                // on, so a provider missing from one menu does not stop the others.
                try
                {
                    this.finalizeTool.Tools[actionName].SharedProps.Enabled = enabled;
                }
                catch (ArgumentException ex)
                {
                    BootStrapper.LogError(ex);
                }

                try
                {
                    this.copyTool.Tools[actionName].SharedProps.Enabled = enabled;
                }
                catch (ArgumentException ex)
                {
                    BootStrapper.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Disabled for no document or a cancelled one. A draft passes only when the provider's
        /// DocumentState flags include Original, so a provider whose flags lack Original is off for
        /// drafts. For every other case the helper decides whether the provider applies to this
        /// document.
        /// </summary>
        protected internal virtual bool IsSendProviderEnabled(SendProvider sendProvider, Document document)
        {
            if (document == null)
                return false;

            if (document.Status == DocumentStatus.Cancelled)
                return false;

            // concept, enkel versturen in concept indien mogelijk
            if (document.Status == DocumentStatus.Draft && (sendProvider.DocumentState & DocumentState.Original) != DocumentState.Original)
                return false;

            if (SendProviderHelper.SendProviderAppliesToDocument(sendProvider, document))
                return true;

            return false;
        }

        /// <summary>
        /// Sets the main tools on or off together, rebuilds the related-documents menu from
        /// scratch, and points the attachments controller at the current document, which is null
        /// when EditingObject is not a Document.
        /// </summary>
        protected virtual void UpdateObjectDependentTools(bool enabled)
        {
            proceedWorkTool.SharedProps.Enabled = enabled;
            deleteObjectTool.SharedProps.Enabled = enabled;
            printPreviewTool.SharedProps.Enabled = enabled;
            finalizeTool.SharedProps.Enabled = enabled;
            exportTool.SharedProps.Enabled = enabled;

            // Iterates over a copy because removing tools from the live collection while
            // enumerating it would break the enumeration.
            foreach (ToolBase tool in new List<ToolBase>(relatedTool.Tools.Cast<ToolBase>()))
            {
                // AddTool also registered each tool in the manager's root collection, where keys
                // must be unique, so both places are cleared before the same "RelatedDocument_"
                // keys are added again.
                this.utm.Tools.Remove(tool);
                this.relatedTool.Tools.Remove(tool);
            }

            Document document = this.EditingObject as Document;
            if (document != null)
            {
                foreach (Voucher relatedDocument in document.GetAllRelatedDocuments())
                {
                    // Each item gets no image, and clicking it sends its "RelatedDocument_" + ID
                    // key to the controller through utm_ToolClick.
                    this.AddTool(this.relatedTool.Tools, "RelatedDocument_" + relatedDocument.ID, relatedDocument.ToString(), null);
                }
            }

            // With no related documents the whole menu is hidden, not left empty.
            relatedTool.SharedProps.Visible = relatedTool.Tools.Count > 0;

            DocumentAttachmentsController.SelectedDocument = this.EditingObject as Document;
        }

        /// <summary>
        /// Registers the menu in the manager's root tools and then places it in the parent. Adding
        /// to a toolbar or menu collection creates an instance tool, and that placed instance is
        /// what comes back, so InstanceProps changes by the caller affect only this placement while
        /// SharedProps are common to every placement.
        /// </summary>
        protected virtual Infragistics.Win.UltraWinToolbars.PopupMenuTool AddToolMenu(Infragistics.Win.UltraWinToolbars.ToolsCollectionBase parent, string key, string caption, System.Drawing.Image image)
        {
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(key);
            tool.SharedProps.Caption = caption;
            tool.SharedProps.AppearancesSmall.Appearance.Image = image;
            this.utm.Tools.Add(tool);
            return (Infragistics.Win.UltraWinToolbars.PopupMenuTool)(parent[parent.Add(tool)]);
        }

        /// <summary>
        /// The base call supplies the button object. This override then registers it with the
        /// manager and places it in the parent, holding a lock on utm.Tools so that callers of this
        /// method cannot interleave the add and the index lookup.
        /// </summary>
        protected override Infragistics.Win.UltraWinToolbars.ButtonTool AddTool(Infragistics.Win.UltraWinToolbars.ToolsCollectionBase parent, string key, string caption, System.Drawing.Image image)
        {
            var tool = base.AddTool(parent, key, caption, image);

            lock (this.utm.Tools)
            {
                this.utm.Tools.Add(tool);
                int index = parent.Add(tool);
                return (Infragistics.Win.UltraWinToolbars.ButtonTool)(parent[index]);
            }
        }

        #endregion Functionality

        #region Page controls

        /// <summary>
        /// Only the fill panel is disabled; the toolbar sits in separate dock areas and stays
        /// usable.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            this.DocumentControlBase_Fill_Panel.Enabled = enabled;
        }

        public DocumentMessagesController Messages { get { return this.documentMessagesControl1.Controller; } }

        public CustomerChooserController CustomerChooser
        {
            get { return this.customerChooser.Controller; }
        }

        public AddressChooserController AddressChooser
        {
            get { return this.addressChooser.Controller; }
        }

        public AddressChooserController SecondAddressChooser
        {
            get { return this.secondAddressChooser.Controller; }
        }

        /// <summary>
        /// The condition both assigns the label's visibility and tests it. Passing null or "" hides
        /// the label and the whole strip, and that strip also holds the register payment and
        /// deposit buttons.
        /// </summary>
        public virtual void SetInfoBar(string infoMessage)
        {
            if (this.infoLabel.Visible = !string.IsNullOrEmpty(infoMessage))
            {
                this.infoLabel.Value = infoMessage;
                this.splitContainer2.Show();
            }
            else
            {
                this.splitContainer2.Hide();
            }
        }

        /// <summary>
        /// The combo's ValueChanged handler forwards changes of this value to
        /// DocumentController.SetStatus. A status other than the three listed leaves the label's
        /// previous text in place.
        /// </summary>
        public void SetStatus(DocumentStatus status)
        {
            this.cmbStatus.Value = status;
            switch (status)
            {
                
                case DocumentStatus.Cancelled:
                    this.documentStatusLabel.Text = Localization.Strings.AccountEntryStatus_Cancelled;
                    break;
                case DocumentStatus.Draft:
                    this.documentStatusLabel.Text = Localization.Strings.AccountEntryStatus_Draft;
                    break;
                case DocumentStatus.Sent:
                    this.documentStatusLabel.Text = Localization.Strings.DocumentStatus_Sent;
                    break;
            }
        }

        /// <summary>
        /// A null number clears the editor, and numNumber_ValueChanged ignores null, so clearing
        /// does not navigate.
        /// </summary>
        public void SetNumber(int? number)
        {
            this.numNumber.Value = number;
        }

        /// <summary>
        /// Delete stays enabled only if it already was and the document is not locked, so unlocking
        /// never turns delete back on; that happens only in UpdateObjectDependentTools. The status
        /// combo and number editor are not affected by this.
        /// </summary>
        public virtual void SetLocked(bool isLocked)
        {
            deleteObjectTool.SharedProps.Enabled = deleteObjectTool.SharedProps.Enabled && !isLocked;
            addressChooser.ReadOnly = secondAddressChooser.ReadOnly = customerChooser.ReadOnly = isLocked;
            dtDateCreated.ReadOnly = dtDeliveryDate.ReadOnly = tbCustomerReference.ReadOnly = isLocked;
            this.documentLayout.ReadOnly = languageDropDown1.ReadOnly = isLocked;
            this.documentMessagesControl1.ReadOnly = isLocked;
        }


        /// <summary>
        /// Reloads the language list only.
        /// </summary>
        public virtual void LoadCountryRelatedLists(Alrato.Ff.Core.Entities.Country country)
        {
            this.languageDropDown1.Reload();
        }

        /// <summary>
        /// The layout dropdown needs its company profile set before Reload so it loads that
        /// profile's layouts.
        /// </summary>
        public virtual void LoadCompanyProfileRelatedLists(CompanyProfile companyProfile)
        {
            this.documentLayout.CompanyProfile = companyProfile;
            this.documentLayout.Reload();
        }

        public SalesDocumentSummaryController Summary
        {
            get { return summary.Controller; }
        }

        /// <summary>
        /// Method to set the specific navigator used to examine the relevant document set
        /// </summary>
        /// <param name="navigator"></param>
        public void SetNavigator(Alrato.Data.Query.IQueryNavigator navigator)
        {
            this.navigatorControl.QueryNavigator = navigator;
        }

        /// <summary>
        /// Binds first so UpdateObjectDependentTools can read the new EditingObject when it
        /// rebuilds the related menu.
        /// </summary>
        public void SetDataBinding(Voucher voucher)
        {
            EditingObject = voucher;
            UpdateObjectDependentTools(voucher != null);
        }

        #endregion Page controls

        #region Event handling

        Alrato.Ff.App.Logic.Documents.DocumentController IDocumentView.Controller
        {
            // The cast goes through object so the compiler allows it between unrelated static
            // types; if Controller is of another type it throws InvalidCastException.
            get { return (Alrato.Ff.App.Logic.Documents.DocumentController)(object)Controller; }
        }

        Alrato.Ff.App.Logic.Documents.VoucherController IVoucherView.Controller
        {
            get { return (Alrato.Ff.App.Logic.Documents.VoucherController)(object)Controller; }
        }

        /// <summary>
        /// Focus is requested on the number label to take it off the active editor before the
        /// clicked tool's key is forwarded. Without a DocumentController nothing happens.
        /// </summary>
        private void utm_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            var vc = this.Controller as DocumentController;
            if (vc != null)
            {
                this.lblDocumentNumber.Focus();
                vc.OnToolClick(((Infragistics.Shared.KeyedSubObjectBase)(e.Tool)).Key);
            }
        }

        /// <summary>
        /// A suggested name gets ".pdf" added, for example "Invoice 12" becomes "Invoice 12.pdf".
        /// With a null or empty suggestion the dialog keeps its previous file name. The file name
        /// is returned even when the user cancels, so callers must check the result first.
        /// </summary>
        public bool ExportPdf(string suggestedFileName, out string fileName)
        {
            if (!string.IsNullOrEmpty(suggestedFileName))
                exportPdfDialog.FileName = suggestedFileName + ".pdf";

            bool result = exportPdfDialog.ShowDialog(this) == DialogResult.OK;
            fileName = exportPdfDialog.FileName;
            return result;
        }

        /// <summary>
        /// The combo's value is passed to the controller every time it changes, including changes
        /// made through SetStatus.
        /// </summary>
        private void cmbStatus_ValueChanged(object sender, EventArgs e)
        {
            var vc = this.Controller as DocumentController;
            if (vc != null)
            {
                vc.SetStatus(this.cmbStatus.Value.Value);
            }
        }

        /// <summary>
        /// Every non-null value typed or set asks the controller to jump to that number; null is
        /// ignored.
        /// </summary>
        private void numNumber_ValueChanged(object sender, EventArgs e)
        {
            var number = (int?) this.numNumber.Value;
            if (number != null)
            {
                var vc = this.Controller as DocumentController;
                if (vc != null)
                {
                    vc.GotoNumber(number.Value);
                }
            }
        }

        /// <summary>
        /// On leaving the editor, the bound document's own number is put back so a typed number
        /// that led nowhere does not stay on screen.
        /// </summary>
        private void numNumber_Leave(object sender, EventArgs e)
        {
            Document document = this.EditingObject as Document;
            if (document != null)
            {
                this.numNumber.Value = document.Number;
            }
        }

        protected void SetDocumentNumberLabel(string label)
        {
            this.lblDocumentNumber.Text = label;
        }
        protected void SetDocumentNumber2Label(string label)
        {
            this.lblDocumentNumber2.Text = label;
        }
        protected void SetDocumentNumber3Label(string label)
        {
            this.lblDocumentNumber3.Text = label;
        }
        protected void SetDocumentNumber4Label(string label)
        {
            this.lblDocumentNumber4.Text = label;
        }

        /// <summary>
        /// Hides all five number labels, which share almost the same spot in the navigation panel,
        /// and shows exactly one: 'a' the first, 'b' the second, 'c' the third, 'd'
        /// lblDocumentNumber4, 'e' lblDocumentNum4. Any other character leaves all five hidden.
        /// </summary>
        protected void SwapDocumentNumberLabels(char option)
        {
            this.lblDocumentNumber.Visible = false;
            this.lblDocumentNumber2.Visible = false;
            this.lblDocumentNumber3.Visible = false;
            this.lblDocumentNumber4.Visible = false;
            this.lblDocumentNum4.Visible = false;
            
            if (option == 'a')
            {
                this.lblDocumentNumber.Visible = true;
            }
            else if (option == 'b')
            {
                this.lblDocumentNumber2.Visible = true;
            }
                else if (option == 'c')
                {
                    this.lblDocumentNumber3.Visible = true;
                }
                else if (option == 'd')
                {
                    this.lblDocumentNumber4.Visible = true;
                }
                    else if (option == 'e')
                    {
                        this.lblDocumentNum4.Visible = true;
                    }
        }

        protected void SetAddressLabels(string addressLabel, string secondAddressLabel)
        {
            this.lblAddressLabel.Text = addressLabel;
            this.lblSecondAddressLabel.Text = secondAddressLabel;
        }

        protected void SetAttnToVisibility(bool visibleInFirstAddress, bool visibleInSecondAddress)
        {
            this.addressChooser.AttnVisible = visibleInFirstAddress;
            this.secondAddressChooser.AttnVisible = visibleInSecondAddress;
        }

        #endregion Event handling

        #region Additional objects

        /// <summary>
        /// Calculation controller
        /// </summary>
        public SalesItemCalculationController SalesItemsCalculation
        {
            // Forwarded from the messages control, which owns the calculation view.
            get { return documentMessagesControl1.SalesItemsCalculation; }
        }

        public DocumentCostSummaryController DocumentCostSummaryController
        {
            get { return documentMessagesControl1.DocumentCostSummaryController; }
        }

        public DocumentAttachmentsController DocumentAttachmentsController
        {
            get { return documentMessagesControl1.DocumentAttachmentsController; }
        }

        public bool ShowSalesItemCalculation
        {
            get { return this.documentMessagesControl1.ShowCalculation; }
            set { this.documentMessagesControl1.ShowCalculation = value; }
        }

        public bool ShowDocumentAttachmentsTab
        {
            get { return this.documentMessagesControl1.ShowAttachments; }
            set { this.documentMessagesControl1.ShowAttachments = value; }
        }

        /// <summary>
        /// Places the popup so its right edge lines up with the button's right edge, just below it.
        /// Example with designer sizes: the button's Right is 117 + 106 = 223, Bottom 92 + 24 =
        /// 116, and the panel width is 226, giving (-3, 116) in the outer panel's coordinates
        /// before conversion to screen.
        /// </summary>
        private void btnShowMoreOptions_Click(object sender, EventArgs e)
        {
            Point loc = new Point(btnShowMoreOptions.Right - this.moreOptionsPanel.Width, btnShowMoreOptions.Bottom);
            moreOptionsPopupContainer.Show(this, documentInfoPanelOldOuter.PointToScreen(loc));
        }

        /// <summary>
        /// Moves the same padding panel between two parents. When shown, the options sit in the
        /// popup opened by the button with 5 pixels of padding. When hidden, they sit inline in the
        /// placeholder without padding. The early return keeps an unchanged value from reparenting.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowMoreOptions
        {
            get { return btnShowMoreOptions.Visible; }
            set
            {
                if (btnShowMoreOptions.Visible == value)
                    return;

                btnShowMoreOptions.Visible = value;
                if (value)
                {
                    moreOptionsPanel.ClientArea.Controls.Add(this.moreOptionsPaddingPanel);
                    moreOptionsPaddingPanel.Padding = new Padding(5);
                }
                else
                {
                    this.moreOptionsPlaceholder.Controls.Add(this.moreOptionsPaddingPanel);
                    moreOptionsPaddingPanel.Padding = Padding.Empty;
                }
            }
        }

        public void SetDocumentLayoutType(DocumentLayoutTypes types)
        {
            this.documentLayout.IncludeTypes = types;
            this.documentLayout.Reload();
        }

        /// <summary>
        /// Registers an action (menu tool) with this document control 
        /// </summary>
        /// <param name="action">action to register</param>
        public void RegisterAction(IAction action)
        {
            // Actions go on the standard toolbar unless their parent's "Action_" menu already
            // exists, so a parent must be registered before its children. The toolbar must already
            // exist, so this is only valid after OnLoad.
            var toolsCollection = this.standardToolbar.Tools;
            var parent = action.Parent;
            if (parent != null)
            {
                PopupMenuTool parentTool = this.utm.Tools.Exists("Action_" + parent.Id) ? this.utm.Tools["Action_" + parent.Id] as PopupMenuTool : null;
                if (parentTool != null)
                {
                    toolsCollection = parentTool.Tools;

                    // A parent menu becomes visible only once something is registered under it.
                    parentTool.SharedProps.Visible = true;
                }
            }

            if (action.ActionType == ActionType.ActionThatExecutes)
            {
                AddTool(toolsCollection, "Action_" + action.Id, action.Caption, action.Icon);
            }
            else if (action.ActionType == ActionType.Menu)
            {
                // The import and export menus are not created again because FillToolbars already
                // made them; only their children are added.
                if (action.Id != WellknownActionIds.ImportMenu && action.Id != WellknownActionIds.ExportMenu)
                {
                    var tool = AddToolMenu(toolsCollection, "Action_" + action.Id, action.Caption, action.Icon);
                    // New menus start hidden and are shown when a child registers with them as
                    // parent.
                    tool.SharedProps.Visible = false;
                    tool.InstanceProps.IsFirstInGroup = true;
                }

                // Children are registered depth-first. For example an export child X finds
                // "Action_" + ExportMenu, shows it and adds "Action_" + X.Id beneath it.
                foreach (var child in action.Children.All)
                {
                    this.RegisterAction(child);
                }
            }
        }

        /// <summary>
        /// Layout and language have no binding expression, so they are copied from the document
        /// here after the base fills the bound controls.
        /// </summary>
        protected override void FillControls()
        {
            base.FillControls();

            Document document = this.EditingObject as Document;
            if (document != null)
            {
                this.documentLayout.Value = document.DocumentLayout;
                this.languageDropDown1.Value = document.Language;

                // The date label warns when the document date is before its creation date,
                // backdating is allowed and the date is under 31 days old. For example, a date 9
                // days before creation and 11 days before today is marked; the same document 45
                // days later is shown normally.
                if (document.Date.Date < document.DateCreated.Date && Alrato.Ff.App.Logic.UserSettings.Default.BackDatingDays > 0)
                {
                    if (DateTime.Today.Subtract(document.Date.Date).TotalDays < 31)
                    {
                        this.documentDateLabel.Text = Localization.Dialogs.Date + " (!):";
                        // New fonts are built from the delivery date label's font, so repeated
                        // loads do not add styles on top of earlier ones.
                        this.documentDateLabel.Font = new Font(deliveryDateLabel.Font, FontStyle.Bold | FontStyle.Italic);
                    }
                    else
                    {
                        this.documentDateLabel.Text = Localization.Dialogs.Date + ":";
                        this.documentDateLabel.Font = new Font(deliveryDateLabel.Font, FontStyle.Regular);
                    }
                }
                else
                {
                    this.documentDateLabel.Text = Localization.Dialogs.Date + ":";
                    this.documentDateLabel.Font = new Font(deliveryDateLabel.Font, FontStyle.Regular);
                }
            }
        }

        /// <summary>
        /// After the base has handled the bound controls, changes in the layout and language
        /// dropdowns are written back to the document by hand, mirroring FillControls.
        /// </summary>
        protected override void UpdateControls(DataObjects.NET.UI.BindingManager bindingManager, Control control)
        {
            base.UpdateControls(bindingManager, control);

            if (control == this.documentLayout)
            {
                Document document = this.EditingObject as Document;
                if (document != null)
                {
                    document.DocumentLayout = this.documentLayout.Value;
                }
            }

            if (control == this.languageDropDown1)
            {
                Document document = this.EditingObject as Document;
                if (document != null)
                {
                    document.Language = this.languageDropDown1.Value;
                }
            }
        }

        /// <summary>
        /// Adds the two dropdowns whose designer binding expressions are null to the controls the
        /// base treats as bound, so their changes reach UpdateControls.
        /// </summary>
        protected override bool EnableBindingForControl(Control c)
        {
            return base.EnableBindingForControl(c)
                   || c == documentLayout
                   || c == languageDropDown1;
        }

        #endregion Additional objects

        /// <summary>
        /// Uses the same focus-then-forward path as the toolbar, sending the fixed
        /// "RegisterPayment" key.
        /// </summary>
        private void btnRegisterPayment_Click(object sender, EventArgs e)
        {
            var documentController = this.Controller as DocumentController;
            if (documentController != null)
            {
                this.lblDocumentNumber.Focus();
                documentController.OnToolClick("RegisterPayment");
            }
        }
        /// <summary>
        /// Same path as the payment button, with the "RegisterDeposit" key.
        /// </summary>
        private void btnRegisterDeposit_Click(object sender, EventArgs e)
        {
            var documentController = this.Controller as DocumentController;
            if (documentController != null)
            {
                this.lblDocumentNumber.Focus();
                documentController.OnToolClick("RegisterDeposit");
            }
        }



        /// <summary>
        /// The relatedTool check keeps this from running before OnLoad has built the toolbar;
        /// afterwards each visibility change refreshes the tools and the related menu.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (relatedTool != null)
            {
                UpdateObjectDependentTools(EditingObject != null);
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Sets the minimum height of the lower split panel that holds the messages and summary,
        /// whose designer default is 150.
        /// </summary>
        public void ExtendSummaryControlForDeposits(int height)
        {
            if (this.Summary.AreDepositsShowing())
                this.splitContainer1.Panel2MinSize = height;
            else
                this.splitContainer1.Panel2MinSize = height;
            
        }

        #region Dispose

        /// <summary>
        /// Disposing the container also disposes the toolbar manager, popup container, styler and
        /// tooltip manager, all created with it; the runtime toolbar is disposed separately.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                if (standardToolbar != null)
                {
                    standardToolbar.Dispose();
                    standardToolbar = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated code

        /// <summary>
        /// Container passed to the toolbar manager, popup container, styler and tooltip manager, so
        /// Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel DocumentControlBase_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DocumentControlBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DocumentControlBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DocumentControlBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DocumentControlBase_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Panel BottomPanel;
        private DocumentMessagesControl documentMessagesControl1;
        private SalesDocumentSummaryControl summary;
        private Alrato.Ff.App.UI.General.CustomerChooserControl customerChooser;
        private System.Windows.Forms.TableLayoutPanel documentInfoTableLayoutPanel;
        private Alrato.WinForms.Editors.WinfraTextEditor tbCustomerReference;
        private Alrato.WinForms.Editors.WinfraDateTimeEditor dtDateCreated;
        private Alrato.WinForms.Editors.WinfraLabel customerRefLabel;
        private Alrato.WinForms.Editors.WinfraLabel documentDateLabel;
        private Alrato.WinForms.Editors.WinfraLabel deliveryDateLabel;
        private Alrato.WinForms.Editors.WinfraDateTimeEditor dtDeliveryDate;
        private System.Windows.Forms.TableLayoutPanel customerDataTable;
        private System.Windows.Forms.Panel navigationPanel;
        private Alrato.WinForms.Editors.WinfraLabel lblAddressLabel;
        private Alrato.Ff.App.UI.General.AddressChooserControl addressChooser;
        private Alrato.WinForms.Editors.WinfraLabel winfraLabel3;
        /// <summary>
        /// Its ToolClick event is wired to utm_ToolClick; toolbars are locked and cannot be
        /// customized at run time.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
        private System.Windows.Forms.Panel documentInfoPanelOldOuter;
        /// <summary>
        /// Nullable, at least 1 and limited by the mask to nine digits; changes navigate through
        /// numNumber_ValueChanged.
        /// </summary>
        private Alrato.WinForms.Editors.WinfraNumericEditor numNumber;
        private Alrato.WinForms.Editors.WinfraLabel lblDocumentNumber;
        private Alrato.WinForms.Editors.WinfraQueryNavigator navigatorControl;
        private Alrato.Ff.App.UI.General.DocumentStatusDropDown cmbStatus;
        private Alrato.WinForms.Editors.WinfraLabel statusLabel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel TopPanel;
        /// <summary>
        /// Area above the messages and summary, left empty here for subclasses to fill.
        /// </summary>
        protected System.Windows.Forms.Panel mainPanel;
        protected System.Windows.Forms.Panel summaryPanel;
        private System.Windows.Forms.SaveFileDialog exportPdfDialog;
        private Infragistics.Win.Misc.UltraButton btnShowMoreOptions;
        private System.Windows.Forms.Panel moreOptionsPlaceholder;
        private Infragistics.Win.Misc.UltraPopupControlContainer moreOptionsPopupContainer;
        private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
        private System.Windows.Forms.TableLayoutPanel moreOptionsTableLayoutPanel;
        private Alrato.WinForms.Editors.WinfraLabel layoutLabel;
        private Alrato.Ff.App.UI.General.DocumentLayoutDropDown documentLayout;
        /// <summary>
        /// The top and bottom option panels are protected so subclasses can add rows above and
        /// below layout and language in either options location.
        /// </summary>
        protected System.Windows.Forms.Panel moreOptionsTopPanel;
        protected System.Windows.Forms.Panel moreOptionsBottomPanel;
        private Infragistics.Win.Misc.UltraPanel moreOptionsPanel;
        private System.Windows.Forms.Panel moreOptionsPaddingPanel;
        private Alrato.WinForms.Editors.WinfraLabel languageLabel;
        private Alrato.Ff.App.UI.General.LanguageDropDown languageDropDown1;
        protected System.Windows.Forms.Panel moreOptionsPanel2;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private System.Windows.Forms.TableLayoutPanel TopPanelTableLayout;
        /// <summary>
        /// Holds the register buttons on the left and the info bar on the right; SetInfoBar shows
        /// or hides all of it.
        /// </summary>
        protected internal System.Windows.Forms.SplitContainer splitContainer2;
        protected internal Infragistics.Win.Misc.UltraButton btnRegisterPayment;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel infoLabel;
        protected internal Infragistics.Win.Misc.UltraButton btnRegisterDeposit;
        private Infragistics.Win.Misc.UltraLabel documentStatusLabel;
        private Alrato.WinForms.Editors.WinfraLabel lblDocumentNumber2;
        private Alrato.WinForms.Editors.WinfraLabel lblDocumentNumber3;
        private Alrato.WinForms.Editors.WinfraLabel lblDocumentNumber4;
        private Alrato.Ff.App.UI.General.AddressChooserControl secondAddressChooser;
        private Alrato.WinForms.Editors.WinfraLabel lblSecondAddressLabel;
        private Alrato.WinForms.Editors.WinfraLabel lblDocumentNum4;

        /// <summary>
        /// Builds the layout: a top strip of three columns (customer data 55%, document info fixed
        /// at 232, navigation 45%), and a horizontal split between the main panel and the messages
        /// and summary area below. Only the date and customer reference editors get binding
        /// expressions here. The more-options panel is added hidden and serves as the popup
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.moreOptionsBottomPanel = new System.Windows.Forms.Panel();
            this.moreOptionsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.documentLayout = new Alrato.Ff.App.UI.General.DocumentLayoutDropDown();
            this.layoutLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.languageLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.languageDropDown1 = new Alrato.Ff.App.UI.General.LanguageDropDown();
            this.moreOptionsTopPanel = new System.Windows.Forms.Panel();
            this.DocumentControlBase_Fill_Panel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.btnRegisterDeposit = new Infragistics.Win.Misc.UltraButton();
            this.btnRegisterPayment = new Infragistics.Win.Misc.UltraButton();
            this.infoLabel = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.documentMessagesControl1 = new Alrato.Ff.App.UI.Documents.DocumentMessagesControl();
            this.summaryPanel = new System.Windows.Forms.Panel();
            this.summary = new Alrato.Ff.App.UI.Documents.SalesDocumentSummaryControl();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.TopPanelTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.customerDataTable = new System.Windows.Forms.TableLayoutPanel();
            this.secondAddressChooser = new Alrato.Ff.App.UI.General.AddressChooserControl();
            this.customerChooser = new Alrato.Ff.App.UI.General.CustomerChooserControl();
            this.lblSecondAddressLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.lblAddressLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.addressChooser = new Alrato.Ff.App.UI.General.AddressChooserControl();
            this.documentInfoPanelOldOuter = new System.Windows.Forms.Panel();
            this.moreOptionsPanel2 = new System.Windows.Forms.Panel();
            this.btnShowMoreOptions = new Infragistics.Win.Misc.UltraButton();
            this.moreOptionsPlaceholder = new System.Windows.Forms.Panel();
            this.documentInfoTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.dtDateCreated = new Alrato.WinForms.Editors.WinfraDateTimeEditor();
            this.documentDateLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.deliveryDateLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.dtDeliveryDate = new Alrato.WinForms.Editors.WinfraDateTimeEditor();
            this.navigationPanel = new System.Windows.Forms.Panel();
            this.lblDocumentNum4 = new Alrato.WinForms.Editors.WinfraLabel();
            this.tbCustomerReference = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.customerRefLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.numNumber = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.navigatorControl = new Alrato.WinForms.Editors.WinfraQueryNavigator();
            this.documentStatusLabel = new Infragistics.Win.Misc.UltraLabel();
            this.cmbStatus = new Alrato.Ff.App.UI.General.DocumentStatusDropDown();
            this.lblDocumentNumber = new Alrato.WinForms.Editors.WinfraLabel();
            this.lblDocumentNumber2 = new Alrato.WinForms.Editors.WinfraLabel();
            this.lblDocumentNumber3 = new Alrato.WinForms.Editors.WinfraLabel();
            this.lblDocumentNumber4 = new Alrato.WinForms.Editors.WinfraLabel();
            this.statusLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this._DocumentControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._DocumentControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DocumentControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DocumentControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.winfraLabel3 = new Alrato.WinForms.Editors.WinfraLabel();
            this.exportPdfDialog = new System.Windows.Forms.SaveFileDialog();
            this.moreOptionsPopupContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.moreOptionsPanel = new Infragistics.Win.Misc.UltraPanel();
            this.moreOptionsPaddingPanel = new System.Windows.Forms.Panel();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.moreOptionsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageDropDown1)).BeginInit();
            this.DocumentControlBase_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.BottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentMessagesControl1)).BeginInit();
            this.summaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summary)).BeginInit();
            this.TopPanel.SuspendLayout();
            this.TopPanelTableLayout.SuspendLayout();
            this.customerDataTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondAddressChooser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerChooser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressChooser)).BeginInit();
            this.documentInfoPanelOldOuter.SuspendLayout();
            this.documentInfoTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateCreated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDeliveryDate)).BeginInit();
            this.navigationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCustomerReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
            this.moreOptionsPanel.ClientArea.SuspendLayout();
            this.moreOptionsPanel.SuspendLayout();
            this.moreOptionsPaddingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // moreOptionsBottomPanel
            // 
            this.moreOptionsBottomPanel.AutoSize = true;
            this.bm.SetBindingExpression(this.moreOptionsBottomPanel, ((string)(null)));
            this.moreOptionsBottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.moreOptionsBottomPanel.Location = new System.Drawing.Point(5, 59);
            this.moreOptionsBottomPanel.Name = "moreOptionsBottomPanel";
            this.moreOptionsBottomPanel.Size = new System.Drawing.Size(216, 0);
            this.inboxControlStyler1.SetStyleSettings(this.moreOptionsBottomPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.moreOptionsBottomPanel.TabIndex = 3;
            // 
            // moreOptionsTableLayoutPanel
            // 
            this.moreOptionsTableLayoutPanel.AutoSize = true;
            this.bm.SetBindingExpression(this.moreOptionsTableLayoutPanel, ((string)(null)));
            this.moreOptionsTableLayoutPanel.ColumnCount = 2;
            this.moreOptionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.moreOptionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.moreOptionsTableLayoutPanel.Controls.Add(this.documentLayout, 1, 0);
            this.moreOptionsTableLayoutPanel.Controls.Add(this.layoutLabel, 0, 0);
            this.moreOptionsTableLayoutPanel.Controls.Add(this.languageLabel, 0, 2);
            this.moreOptionsTableLayoutPanel.Controls.Add(this.languageDropDown1, 1, 2);
            this.moreOptionsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.moreOptionsTableLayoutPanel.Location = new System.Drawing.Point(5, 5);
            this.moreOptionsTableLayoutPanel.Name = "moreOptionsTableLayoutPanel";
            this.moreOptionsTableLayoutPanel.RowCount = 3;
            this.moreOptionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.moreOptionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.moreOptionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.moreOptionsTableLayoutPanel.Size = new System.Drawing.Size(216, 54);
            this.inboxControlStyler1.SetStyleSettings(this.moreOptionsTableLayoutPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.moreOptionsTableLayoutPanel.TabIndex = 1;
            // 
            // documentLayout
            // 
            this.documentLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.documentLayout, ((string)(null)));
            this.documentLayout.DataEnabled = true;
            this.documentLayout.IgnoreRoot = null;
            this.documentLayout.Location = new System.Drawing.Point(132, 3);
            this.documentLayout.Name = "documentLayout";
            this.documentLayout.NoneSelectedText = null;
            this.documentLayout.Size = new System.Drawing.Size(81, 21);
            this.documentLayout.TabIndex = 0;
            // 
            // layoutLabel
            // 
            this.layoutLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.layoutLabel, ((string)(null)));
            this.layoutLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.layoutLabel.Location = new System.Drawing.Point(3, 3);
            this.layoutLabel.Name = "layoutLabel";
            this.layoutLabel.Size = new System.Drawing.Size(123, 21);
            this.layoutLabel.TabIndex = 0;
            this.layoutLabel.Text = "Layout:";
            // 
            // languageLabel
            // 
            this.languageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.languageLabel, ((string)(null)));
            this.languageLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.languageLabel.Location = new System.Drawing.Point(3, 30);
            this.languageLabel.Name = "languageLabel";
            this.languageLabel.Size = new System.Drawing.Size(123, 21);
            this.languageLabel.TabIndex = 0;
            this.languageLabel.Text = "Language:";
            // 
            // languageDropDown1
            // 
            this.bm.SetBindingExpression(this.languageDropDown1, ((string)(null)));
            this.languageDropDown1.DataEnabled = true;
            this.languageDropDown1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.languageDropDown1.Location = new System.Drawing.Point(132, 30);
            this.languageDropDown1.Name = "languageDropDown1";
            this.languageDropDown1.NoneSelectedText = null;
            this.languageDropDown1.Size = new System.Drawing.Size(81, 21);
            this.languageDropDown1.TabIndex = 1;
            // 
            // moreOptionsTopPanel
            // 
            this.moreOptionsTopPanel.AutoSize = true;
            this.bm.SetBindingExpression(this.moreOptionsTopPanel, ((string)(null)));
            this.moreOptionsTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.moreOptionsTopPanel.Location = new System.Drawing.Point(5, 5);
            this.moreOptionsTopPanel.Name = "moreOptionsTopPanel";
            this.moreOptionsTopPanel.Size = new System.Drawing.Size(216, 0);
            this.inboxControlStyler1.SetStyleSettings(this.moreOptionsTopPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.moreOptionsTopPanel.TabIndex = 0;
            // 
            // DocumentControlBase_Fill_Panel
            // 
            this.bm.SetBindingExpression(this.DocumentControlBase_Fill_Panel, ((string)(null)));
            this.DocumentControlBase_Fill_Panel.Controls.Add(this.splitContainer1);
            this.DocumentControlBase_Fill_Panel.Controls.Add(this.TopPanel);
            this.DocumentControlBase_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.DocumentControlBase_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DocumentControlBase_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.DocumentControlBase_Fill_Panel.Name = "DocumentControlBase_Fill_Panel";
            this.DocumentControlBase_Fill_Panel.Size = new System.Drawing.Size(851, 477);
            this.inboxControlStyler1.SetStyleSettings(this.DocumentControlBase_Fill_Panel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.DocumentControlBase_Fill_Panel.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.bm.SetBindingExpression(this.splitContainer1, ((string)(null)));
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 122);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mainPanel);
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.inboxControlStyler1.SetStyleSettings(this.splitContainer1.Panel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.BottomPanel);
            this.inboxControlStyler1.SetStyleSettings(this.splitContainer1.Panel2, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.splitContainer1.Panel2MinSize = 150;
            this.splitContainer1.Size = new System.Drawing.Size(851, 355);
            this.splitContainer1.SplitterDistance = 199;
            this.inboxControlStyler1.SetStyleSettings(this.splitContainer1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.splitContainer1.TabIndex = 1;
            // 
            // mainPanel
            // 
            this.bm.SetBindingExpression(this.mainPanel, ((string)(null)));
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 35);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(851, 164);
            this.inboxControlStyler1.SetStyleSettings(this.mainPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.mainPanel.TabIndex = 7;
            // 
            // splitContainer2
            // 
            this.bm.SetBindingExpression(this.splitContainer2, ((string)(null)));
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.btnRegisterDeposit);
            this.splitContainer2.Panel1.Controls.Add(this.btnRegisterPayment);
            this.inboxControlStyler1.SetStyleSettings(this.splitContainer2.Panel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.splitContainer2.Panel1MinSize = 125;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.infoLabel);
            this.inboxControlStyler1.SetStyleSettings(this.splitContainer2.Panel2, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.splitContainer2.Size = new System.Drawing.Size(851, 35);
            this.splitContainer2.SplitterDistance = 175;
            this.inboxControlStyler1.SetStyleSettings(this.splitContainer2, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.splitContainer2.TabIndex = 8;
            // 
            // btnRegisterDeposit
            // 
            this.btnRegisterDeposit.AutoSize = true;
            this.bm.SetBindingExpression(this.btnRegisterDeposit, ((string)(null)));
            this.btnRegisterDeposit.ImageSize = new System.Drawing.Size(11, 6);
            this.btnRegisterDeposit.Location = new System.Drawing.Point(8, 6);
            this.btnRegisterDeposit.MinimumSize = new System.Drawing.Size(106, 23);
            this.btnRegisterDeposit.Name = "btnRegisterDeposit";
            this.btnRegisterDeposit.Padding = new System.Drawing.Size(3, 0);
            this.btnRegisterDeposit.Size = new System.Drawing.Size(106, 24);
            this.btnRegisterDeposit.TabIndex = 2;
            this.btnRegisterDeposit.Text = "Register Deposit";
            this.btnRegisterDeposit.Click += new System.EventHandler(this.btnRegisterDeposit_Click);
            // 
            // btnRegisterPayment
            // 
            this.btnRegisterPayment.AutoSize = true;
            this.bm.SetBindingExpression(this.btnRegisterPayment, ((string)(null)));
            this.btnRegisterPayment.ImageSize = new System.Drawing.Size(11, 6);
            this.btnRegisterPayment.Location = new System.Drawing.Point(6, 6);
            this.btnRegisterPayment.MinimumSize = new System.Drawing.Size(106, 23);
            this.btnRegisterPayment.Name = "btnRegisterPayment";
            this.btnRegisterPayment.Padding = new System.Drawing.Size(3, 0);
            this.btnRegisterPayment.Size = new System.Drawing.Size(110, 24);
            this.btnRegisterPayment.TabIndex = 1;
            this.btnRegisterPayment.Text = "Register Payment";
            this.btnRegisterPayment.Click += new System.EventHandler(this.btnRegisterPayment_Click);
            // 
            // infoLabel
            // 
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.infoLabel.Appearance = appearance1;
            this.infoLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.infoLabel, ((string)(null)));
            this.infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoLabel.Location = new System.Drawing.Point(0, 0);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Padding = new System.Drawing.Size(4, 2);
            this.infoLabel.Size = new System.Drawing.Size(672, 35);
            this.infoLabel.StyleSetName = "DocumentInfoLabel";
            this.infoLabel.TabIndex = 7;
            this.infoLabel.TabStop = true;
            this.infoLabel.Value = "";
            this.infoLabel.Visible = false;
            // 
            // BottomPanel
            // 
            this.bm.SetBindingExpression(this.BottomPanel, ((string)(null)));
            this.BottomPanel.Controls.Add(this.documentMessagesControl1);
            this.BottomPanel.Controls.Add(this.summaryPanel);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BottomPanel.Location = new System.Drawing.Point(0, 0);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(851, 152);
            this.inboxControlStyler1.SetStyleSettings(this.BottomPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.BottomPanel.TabIndex = 5;
            // 
            // documentMessagesControl1
            // 
            this.documentMessagesControl1.AutoSize = true;
            this.bm.SetBindingExpression(this.documentMessagesControl1, ((string)(null)));
            this.documentMessagesControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.documentMessagesControl1.Dirty = false;
            this.documentMessagesControl1.DisableSaveOnNoAccess = true;
            this.documentMessagesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentMessagesControl1.Location = new System.Drawing.Point(0, 0);
            this.documentMessagesControl1.Name = "documentMessagesControl1";
            this.documentMessagesControl1.ReadOnly = false;
            this.documentMessagesControl1.ShowAttachments = true;
            this.documentMessagesControl1.ShowCalculation = true;
            this.documentMessagesControl1.Size = new System.Drawing.Size(597, 152);
            this.documentMessagesControl1.TabIndex = 0;
            // 
            // summaryPanel
            // 
            this.bm.SetBindingExpression(this.summaryPanel, ((string)(null)));
            this.summaryPanel.Controls.Add(this.summary);
            this.summaryPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.summaryPanel.Location = new System.Drawing.Point(597, 0);
            this.summaryPanel.Name = "summaryPanel";
            this.summaryPanel.Size = new System.Drawing.Size(254, 152);
            this.inboxControlStyler1.SetStyleSettings(this.summaryPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.summaryPanel.TabIndex = 2;
            // 
            // summary
            // 
            this.summary.AutoSize = true;
            this.summary.BackColor = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this.summary, ((string)(null)));
            this.summary.Cursor = System.Windows.Forms.Cursors.Default;
            this.summary.Dirty = false;
            this.summary.DisableSaveOnNoAccess = true;
            this.summary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summary.Location = new System.Drawing.Point(0, 0);
            this.summary.Name = "summary";
            this.summary.Size = new System.Drawing.Size(254, 152);
            this.summary.TabIndex = 1;
            // 
            // TopPanel
            // 
            this.bm.SetBindingExpression(this.TopPanel, ((string)(null)));
            this.TopPanel.Controls.Add(this.TopPanelTableLayout);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.MaximumSize = new System.Drawing.Size(900, 1000);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(851, 122);
            this.inboxControlStyler1.SetStyleSettings(this.TopPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.TopPanel.TabIndex = 0;
            // 
            // TopPanelTableLayout
            // 
            this.bm.SetBindingExpression(this.TopPanelTableLayout, ((string)(null)));
            this.TopPanelTableLayout.ColumnCount = 3;
            this.TopPanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.TopPanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 232F));
            this.TopPanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.TopPanelTableLayout.Controls.Add(this.customerDataTable, 0, 0);
            this.TopPanelTableLayout.Controls.Add(this.documentInfoPanelOldOuter, 1, 0);
            this.TopPanelTableLayout.Controls.Add(this.navigationPanel, 2, 0);
            this.TopPanelTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TopPanelTableLayout.Location = new System.Drawing.Point(0, 0);
            this.TopPanelTableLayout.Name = "TopPanelTableLayout";
            this.TopPanelTableLayout.RowCount = 1;
            this.TopPanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TopPanelTableLayout.Size = new System.Drawing.Size(851, 122);
            this.inboxControlStyler1.SetStyleSettings(this.TopPanelTableLayout, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.TopPanelTableLayout.TabIndex = 0;
            // 
            // customerDataTable
            // 
            this.bm.SetBindingExpression(this.customerDataTable, ((string)(null)));
            this.customerDataTable.ColumnCount = 2;
            this.customerDataTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.customerDataTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.customerDataTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.customerDataTable.Controls.Add(this.secondAddressChooser, 1, 2);
            this.customerDataTable.Controls.Add(this.customerChooser, 0, 0);
            this.customerDataTable.Controls.Add(this.lblSecondAddressLabel, 1, 1);
            this.customerDataTable.Controls.Add(this.lblAddressLabel, 0, 1);
            this.customerDataTable.Controls.Add(this.addressChooser, 0, 2);
            this.customerDataTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customerDataTable.Location = new System.Drawing.Point(3, 3);
            this.customerDataTable.MaximumSize = new System.Drawing.Size(397, 122);
            this.customerDataTable.Name = "customerDataTable";
            this.customerDataTable.RowCount = 3;
            this.customerDataTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.customerDataTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.customerDataTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.customerDataTable.Size = new System.Drawing.Size(334, 122);
            this.inboxControlStyler1.SetStyleSettings(this.customerDataTable, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.customerDataTable.TabIndex = 2;
            // 
            // secondAddressChooser
            // 
            this.secondAddressChooser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.secondAddressChooser.AutoSize = true;
            this.bm.SetBindingExpression(this.secondAddressChooser, ((string)(null)));
            this.secondAddressChooser.Cursor = System.Windows.Forms.Cursors.Default;
            this.secondAddressChooser.Dirty = false;
            this.secondAddressChooser.DisableSaveOnNoAccess = true;
            this.secondAddressChooser.Location = new System.Drawing.Point(170, 54);
            this.secondAddressChooser.Name = "secondAddressChooser";
            this.secondAddressChooser.Size = new System.Drawing.Size(161, 61);
            this.secondAddressChooser.TabIndex = 4;
            // 
            // customerChooser
            // 
            this.customerChooser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customerChooser.AutoSize = true;
            this.customerChooser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.customerChooser, ((string)(null)));
            this.customerDataTable.SetColumnSpan(this.customerChooser, 2);
            this.customerChooser.Cursor = System.Windows.Forms.Cursors.Default;
            this.customerChooser.Dirty = false;
            this.customerChooser.DisableSaveOnNoAccess = true;
            this.customerChooser.Location = new System.Drawing.Point(3, 3);
            this.customerChooser.Name = "customerChooser";
            this.customerChooser.Size = new System.Drawing.Size(328, 24);
            this.customerChooser.TabIndex = 0;
            // 
            // lblSecondAddressLabel
            // 
            this.lblSecondAddressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.lblSecondAddressLabel, ((string)(null)));
            this.lblSecondAddressLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSecondAddressLabel.Location = new System.Drawing.Point(170, 33);
            this.lblSecondAddressLabel.Name = "lblSecondAddressLabel";
            this.lblSecondAddressLabel.Size = new System.Drawing.Size(161, 15);
            this.lblSecondAddressLabel.TabIndex = 3;
            this.lblSecondAddressLabel.Text = "Delivery address:";
            // 
            // lblAddressLabel
            // 
            this.lblAddressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.lblAddressLabel, ((string)(null)));
            this.lblAddressLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAddressLabel.Location = new System.Drawing.Point(3, 33);
            this.lblAddressLabel.Name = "lblAddressLabel";
            this.lblAddressLabel.Size = new System.Drawing.Size(161, 15);
            this.lblAddressLabel.TabIndex = 1;
            this.lblAddressLabel.Text = "Billing address:";
            // 
            // addressChooser
            // 
            this.addressChooser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addressChooser.AutoSize = true;
            this.bm.SetBindingExpression(this.addressChooser, ((string)(null)));
            this.addressChooser.Cursor = System.Windows.Forms.Cursors.Default;
            this.addressChooser.Dirty = false;
            this.addressChooser.DisableSaveOnNoAccess = true;
            this.addressChooser.Location = new System.Drawing.Point(3, 54);
            this.addressChooser.Name = "addressChooser";
            this.addressChooser.Size = new System.Drawing.Size(161, 61);
            this.addressChooser.TabIndex = 2;
            this.numNumber.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // documentInfoPanelOldOuter
            // 
            this.bm.SetBindingExpression(this.documentInfoPanelOldOuter, ((string)(null)));
            this.documentInfoPanelOldOuter.Controls.Add(this.moreOptionsPanel2);
            this.documentInfoPanelOldOuter.Controls.Add(this.btnShowMoreOptions);
            this.documentInfoPanelOldOuter.Controls.Add(this.moreOptionsPlaceholder);
            this.documentInfoPanelOldOuter.Controls.Add(this.documentInfoTableLayoutPanel);
            this.documentInfoPanelOldOuter.Location = new System.Drawing.Point(343, 3);
            this.documentInfoPanelOldOuter.Name = "documentInfoPanelOldOuter";
            this.documentInfoPanelOldOuter.Size = new System.Drawing.Size(226, 122);
            this.inboxControlStyler1.SetStyleSettings(this.documentInfoPanelOldOuter, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.documentInfoPanelOldOuter.TabIndex = 0;
            // 
            // moreOptionsPanel2
            // 
            this.moreOptionsPanel2.AutoSize = true;
            this.bm.SetBindingExpression(this.moreOptionsPanel2, ((string)(null)));
            this.moreOptionsPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.moreOptionsPanel2.Location = new System.Drawing.Point(0, 54);
            this.moreOptionsPanel2.Name = "moreOptionsPanel2";
            this.moreOptionsPanel2.Size = new System.Drawing.Size(226, 0);
            this.inboxControlStyler1.SetStyleSettings(this.moreOptionsPanel2, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.moreOptionsPanel2.TabIndex = 2;
            // 
            // btnShowMoreOptions
            // 
            this.btnShowMoreOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowMoreOptions.AutoSize = true;
            this.bm.SetBindingExpression(this.btnShowMoreOptions, ((string)(null)));
            this.btnShowMoreOptions.ImageSize = new System.Drawing.Size(11, 6);
            this.btnShowMoreOptions.Location = new System.Drawing.Point(117, 92);
            this.btnShowMoreOptions.MinimumSize = new System.Drawing.Size(106, 23);
            this.btnShowMoreOptions.Name = "btnShowMoreOptions";
            this.btnShowMoreOptions.Padding = new System.Drawing.Size(3, 0);
            this.btnShowMoreOptions.Size = new System.Drawing.Size(106, 24);
            this.btnShowMoreOptions.TabIndex = 0;
            this.btnShowMoreOptions.Text = "More Options";
            this.btnShowMoreOptions.Click += new System.EventHandler(this.btnShowMoreOptions_Click);
            // 
            // moreOptionsPlaceholder
            // 
            this.moreOptionsPlaceholder.AutoSize = true;
            this.bm.SetBindingExpression(this.moreOptionsPlaceholder, ((string)(null)));
            this.moreOptionsPlaceholder.Dock = System.Windows.Forms.DockStyle.Top;
            this.moreOptionsPlaceholder.Location = new System.Drawing.Point(0, 54);
            this.moreOptionsPlaceholder.Name = "moreOptionsPlaceholder";
            this.moreOptionsPlaceholder.Size = new System.Drawing.Size(226, 0);
            this.inboxControlStyler1.SetStyleSettings(this.moreOptionsPlaceholder, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.moreOptionsPlaceholder.TabIndex = 1;
            // 
            // documentInfoTableLayoutPanel
            // 
            this.documentInfoTableLayoutPanel.AutoSize = true;
            this.documentInfoTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bm.SetBindingExpression(this.documentInfoTableLayoutPanel, ((string)(null)));
            this.documentInfoTableLayoutPanel.ColumnCount = 2;
            this.documentInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.documentInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.documentInfoTableLayoutPanel.Controls.Add(this.dtDateCreated, 1, 0);
            this.documentInfoTableLayoutPanel.Controls.Add(this.documentDateLabel, 0, 0);
            this.documentInfoTableLayoutPanel.Controls.Add(this.deliveryDateLabel, 0, 1);
            this.documentInfoTableLayoutPanel.Controls.Add(this.dtDeliveryDate, 1, 1);
            this.documentInfoTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.documentInfoTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.documentInfoTableLayoutPanel.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.documentInfoTableLayoutPanel.Name = "documentInfoTableLayoutPanel";
            this.documentInfoTableLayoutPanel.RowCount = 4;
            this.documentInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.documentInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.documentInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.documentInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.documentInfoTableLayoutPanel.Size = new System.Drawing.Size(226, 54);
            this.inboxControlStyler1.SetStyleSettings(this.documentInfoTableLayoutPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.documentInfoTableLayoutPanel.TabIndex = 0;
            // 
            // dtDateCreated
            // 
            this.dtDateCreated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtDateCreated.AutoShowTime = false;
            this.bm.SetBindingExpression(this.dtDateCreated, "EditingObject.Date");
            this.dtDateCreated.DataReadOnly = false;
            this.dtDateCreated.DateTime = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateCreated.Location = new System.Drawing.Point(138, 3);
            this.dtDateCreated.MaskInput = "";
            this.dtDateCreated.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateCreated.Name = "dtDateCreated";
            this.dtDateCreated.Size = new System.Drawing.Size(85, 21);
            this.dtDateCreated.TabIndex = 0;
            this.dtDateCreated.Value = null;
            // 
            // documentDateLabel
            // 
            this.documentDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.documentDateLabel, ((string)(null)));
            this.documentDateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.documentDateLabel.Location = new System.Drawing.Point(3, 3);
            this.documentDateLabel.Name = "documentDateLabel";
            this.documentDateLabel.Size = new System.Drawing.Size(129, 21);
            this.documentDateLabel.TabIndex = 0;
            this.documentDateLabel.Text = "Date:";
            // 
            // deliveryDateLabel
            // 
            this.deliveryDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.deliveryDateLabel, ((string)(null)));
            this.deliveryDateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deliveryDateLabel.Location = new System.Drawing.Point(3, 30);
            this.deliveryDateLabel.Name = "deliveryDateLabel";
            this.deliveryDateLabel.Size = new System.Drawing.Size(129, 21);
            this.deliveryDateLabel.TabIndex = 2;
            this.deliveryDateLabel.Text = "Delivery date:";
            this.deliveryDateLabel.Visible = false;
            // 
            // dtDeliveryDate
            // 
            this.dtDeliveryDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtDeliveryDate.AutoShowTime = false;
            this.bm.SetBindingExpression(this.dtDeliveryDate, ((string)(null)));
            this.dtDeliveryDate.DataReadOnly = false;
            this.dtDeliveryDate.DateTime = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDeliveryDate.Location = new System.Drawing.Point(138, 30);
            this.dtDeliveryDate.MaskInput = "";
            this.dtDeliveryDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDeliveryDate.Name = "dtDeliveryDate";
            this.dtDeliveryDate.Size = new System.Drawing.Size(85, 21);
            this.dtDeliveryDate.TabIndex = 1;
            this.dtDeliveryDate.Value = null;
            this.dtDeliveryDate.Visible = false;
            // 
            // navigationPanel
            // 
            this.bm.SetBindingExpression(this.navigationPanel, ((string)(null)));
            this.navigationPanel.Controls.Add(this.lblDocumentNum4);
            this.navigationPanel.Controls.Add(this.tbCustomerReference);
            this.navigationPanel.Controls.Add(this.customerRefLabel);
            this.navigationPanel.Controls.Add(this.numNumber);
            this.navigationPanel.Controls.Add(this.navigatorControl);
            this.navigationPanel.Controls.Add(this.documentStatusLabel);
            this.navigationPanel.Controls.Add(this.cmbStatus);
            this.navigationPanel.Controls.Add(this.lblDocumentNumber);
            this.navigationPanel.Controls.Add(this.lblDocumentNumber2);
            this.navigationPanel.Controls.Add(this.lblDocumentNumber3);
            this.navigationPanel.Controls.Add(this.lblDocumentNumber4);
            this.navigationPanel.Controls.Add(this.statusLabel);
            this.navigationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigationPanel.Location = new System.Drawing.Point(575, 3);
            this.navigationPanel.Name = "navigationPanel";
            this.navigationPanel.Size = new System.Drawing.Size(273, 122);
            this.inboxControlStyler1.SetStyleSettings(this.navigationPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.navigationPanel.TabIndex = 1;
            // 
            // lblDocumentNum4
            // 
            this.lblDocumentNum4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocumentNum4.AutoSize = true;
            this.bm.SetBindingExpression(this.lblDocumentNum4, ((string)(null)));
            this.lblDocumentNum4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDocumentNum4.Location = new System.Drawing.Point(62, 63);
            this.lblDocumentNum4.MinimumSize = new System.Drawing.Size(108, 25);
            this.lblDocumentNum4.Name = "lblDocumentNum4";
            this.lblDocumentNum4.Size = new System.Drawing.Size(108, 25);
            this.lblDocumentNum4.StyleSetName = "DocumentNumber";
            this.lblDocumentNum4.TabIndex = 9;
            this.lblDocumentNum4.Text = "Cancellation Note";
            this.lblDocumentNum4.Visible = false;
            // 
            // tbCustomerReference
            // 
            this.tbCustomerReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.tbCustomerReference, "EditingObject.CustomerReference");
            this.tbCustomerReference.DataReadOnly = false;
            this.tbCustomerReference.Location = new System.Drawing.Point(170, 33);
            this.tbCustomerReference.Name = "tbCustomerReference";
            this.tbCustomerReference.Size = new System.Drawing.Size(101, 21);
            this.tbCustomerReference.TabIndex = 1;
            // 
            // customerRefLabel
            // 
            this.customerRefLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.customerRefLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.customerRefLabel, ((string)(null)));
            this.customerRefLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.customerRefLabel.Location = new System.Drawing.Point(63, 33);
            this.customerRefLabel.MinimumSize = new System.Drawing.Size(108, 21);
            this.customerRefLabel.Name = "customerRefLabel";
            this.customerRefLabel.Size = new System.Drawing.Size(108, 21);
            this.customerRefLabel.TabIndex = 4;
            this.customerRefLabel.Text = "Customer ref.:";
            // 
            // numNumber
            // 
            this.numNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numNumber.AutoSize = false;
            this.bm.SetBindingExpression(this.numNumber, ((string)(null)));
            this.numNumber.FormatString = "";
            this.numNumber.Location = new System.Drawing.Point(170, 63);
            this.numNumber.MaskInput = "nnnnnnnnn";
            this.numNumber.MinValue = 1;
            this.numNumber.Name = "numNumber";
            this.numNumber.Nullable = true;
            this.numNumber.PromptChar = ' ';
            this.numNumber.Size = new System.Drawing.Size(101, 25);
            this.numNumber.StyleSetName = "DocumentNumber";
            this.numNumber.TabIndex = 2;
            this.numNumber.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            this.numNumber.ValueChanged += new System.EventHandler(this.numNumber_ValueChanged);
            this.numNumber.Leave += new System.EventHandler(this.numNumber_Leave);
            // 
            // navigatorControl
            // 
            this.navigatorControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.navigatorControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.navigatorControl, ((string)(null)));
            this.navigatorControl.Location = new System.Drawing.Point(42, 92);
            this.navigatorControl.Name = "navigatorControl";
            this.navigatorControl.Size = new System.Drawing.Size(229, 23);
            this.navigatorControl.TabIndex = 3;
            // 
            // documentStatusLabel
            // 
            this.documentStatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.documentStatusLabel, ((string)(null)));
            this.documentStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.documentStatusLabel.Location = new System.Drawing.Point(170, 4);
            this.documentStatusLabel.Name = "documentStatusLabel";
            this.documentStatusLabel.Size = new System.Drawing.Size(101, 21);
            this.documentStatusLabel.TabIndex = 7;
            this.documentStatusLabel.Visible = false;
            // 
            // cmbStatus
            // 
            this.cmbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.cmbStatus, ((string)(null)));
            this.cmbStatus.DataEnabled = true;
            this.cmbStatus.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbStatus.LimitToList = true;
            this.cmbStatus.Location = new System.Drawing.Point(170, 4);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.NoneSelectedText = null;
            this.cmbStatus.Size = new System.Drawing.Size(101, 21);
            this.cmbStatus.TabIndex = 0;
            this.cmbStatus.Text = "Draft";
            this.cmbStatus.ValueChanged += new System.EventHandler(this.cmbStatus_ValueChanged);
            // 
            // lblDocumentNumber
            // 
            this.lblDocumentNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocumentNumber.AutoSize = true;
            this.bm.SetBindingExpression(this.lblDocumentNumber, ((string)(null)));
            this.lblDocumentNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDocumentNumber.Location = new System.Drawing.Point(62, 63);
            this.lblDocumentNumber.MinimumSize = new System.Drawing.Size(108, 25);
            this.lblDocumentNumber.Name = "lblDocumentNumber";
            this.lblDocumentNumber.Size = new System.Drawing.Size(108, 25);
            this.lblDocumentNumber.StyleSetName = "DocumentNumber";
            this.lblDocumentNumber.TabIndex = 0;
            this.lblDocumentNumber.Text = "Number";
            // 
            // lblDocumentNumber2
            // 
            this.lblDocumentNumber2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocumentNumber2.AutoSize = true;
            this.bm.SetBindingExpression(this.lblDocumentNumber2, ((string)(null)));
            this.lblDocumentNumber2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDocumentNumber2.Location = new System.Drawing.Point(62, 62);
            this.lblDocumentNumber2.MinimumSize = new System.Drawing.Size(108, 25);
            this.lblDocumentNumber2.Name = "lblDocumentNumber2";
            this.lblDocumentNumber2.Size = new System.Drawing.Size(108, 25);
            this.lblDocumentNumber2.StyleSetName = "DocumentNumber";
            this.lblDocumentNumber2.TabIndex = 8;
            this.lblDocumentNumber2.Text = "Number";
            this.lblDocumentNumber2.Visible = false;
            // 
            // lblDocumentNumber3
            // 
            this.lblDocumentNumber3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocumentNumber3.AutoSize = true;
            this.bm.SetBindingExpression(this.lblDocumentNumber3, ((string)(null)));
            this.lblDocumentNumber3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDocumentNumber3.Location = new System.Drawing.Point(62, 62);
            this.lblDocumentNumber3.MinimumSize = new System.Drawing.Size(108, 25);
            this.lblDocumentNumber3.Name = "lblDocumentNumber3";
            this.lblDocumentNumber3.Size = new System.Drawing.Size(108, 25);
            this.lblDocumentNumber3.StyleSetName = "DocumentNumber";
            this.lblDocumentNumber3.TabIndex = 8;
            this.lblDocumentNumber3.Text = "Number";
            this.lblDocumentNumber3.Visible = false;
            // 
            // lblDocumentNumber4
            // 
            this.lblDocumentNumber4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocumentNumber4.AutoSize = true;
            this.bm.SetBindingExpression(this.lblDocumentNumber4, ((string)(null)));
            this.lblDocumentNumber4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDocumentNumber4.Location = new System.Drawing.Point(62, 62);
            this.lblDocumentNumber4.MinimumSize = new System.Drawing.Size(108, 25);
            this.lblDocumentNumber4.Name = "lblDocumentNumber4";
            this.lblDocumentNumber4.Size = new System.Drawing.Size(108, 25);
            this.lblDocumentNumber4.StyleSetName = "DocumentNumber";
            this.lblDocumentNumber4.TabIndex = 8;
            this.lblDocumentNumber4.Text = "Number";
            this.lblDocumentNumber4.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.statusLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.statusLabel, ((string)(null)));
            this.statusLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.statusLabel.Location = new System.Drawing.Point(63, 4);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.statusLabel.MinimumSize = new System.Drawing.Size(108, 21);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(108, 21);
            this.statusLabel.TabIndex = 6;
            this.statusLabel.Text = "Status:";
            // 
            // _DocumentControlBase_Toolbars_Dock_Area_Left
            // 
            this._DocumentControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DocumentControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._DocumentControlBase_Toolbars_Dock_Area_Left, ((string)(null)));
            this._DocumentControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._DocumentControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DocumentControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._DocumentControlBase_Toolbars_Dock_Area_Left.Name = "_DocumentControlBase_Toolbars_Dock_Area_Left";
            this._DocumentControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 477);
            this._DocumentControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
            // 
            // utm
            // 
            this.utm.DesignerFlags = 1;
            this.utm.DockWithinContainer = this;
            this.utm.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.utm.LockToolbars = true;
            this.utm.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.utm.ShowFullMenusDelay = 500;
            this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.utm.ToolbarSettings.ToolSpacing = 5;
            this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
            // 
            // _DocumentControlBase_Toolbars_Dock_Area_Right
            // 
            this._DocumentControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DocumentControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._DocumentControlBase_Toolbars_Dock_Area_Right, ((string)(null)));
            this._DocumentControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._DocumentControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DocumentControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(851, 0);
            this._DocumentControlBase_Toolbars_Dock_Area_Right.Name = "_DocumentControlBase_Toolbars_Dock_Area_Right";
            this._DocumentControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 477);
            this._DocumentControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
            // 
            // _DocumentControlBase_Toolbars_Dock_Area_Top
            // 
            this._DocumentControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DocumentControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._DocumentControlBase_Toolbars_Dock_Area_Top, ((string)(null)));
            this._DocumentControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._DocumentControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DocumentControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._DocumentControlBase_Toolbars_Dock_Area_Top.Name = "_DocumentControlBase_Toolbars_Dock_Area_Top";
            this._DocumentControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(851, 0);
            this._DocumentControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
            // 
            // _DocumentControlBase_Toolbars_Dock_Area_Bottom
            // 
            this._DocumentControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DocumentControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._DocumentControlBase_Toolbars_Dock_Area_Bottom, ((string)(null)));
            this._DocumentControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._DocumentControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DocumentControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 477);
            this._DocumentControlBase_Toolbars_Dock_Area_Bottom.Name = "_DocumentControlBase_Toolbars_Dock_Area_Bottom";
            this._DocumentControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(851, 0);
            this._DocumentControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
            // 
            // winfraLabel3
            // 
            this.winfraLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.winfraLabel3, ((string)(null)));
            this.winfraLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.winfraLabel3.Location = new System.Drawing.Point(0, 33);
            this.winfraLabel3.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.winfraLabel3.Name = "winfraLabel3";
            this.winfraLabel3.Size = new System.Drawing.Size(186, 15);
            this.winfraLabel3.TabIndex = 12;
            this.winfraLabel3.Text = "Billing address:";
            // 
            // exportPdfDialog
            // 
            this.exportPdfDialog.Filter = "PDF Documents (*.pdf)|*.pdf";
            this.exportPdfDialog.Title = "Export PDF";
            // 
            // moreOptionsPopupContainer
            // 
            this.moreOptionsPopupContainer.PopupControl = this.moreOptionsPanel;
            // 
            // moreOptionsPanel
            // 
            this.moreOptionsPanel.AutoSize = true;
            this.bm.SetBindingExpression(this.moreOptionsPanel, ((string)(null)));
            // 
            // moreOptionsPanel.ClientArea
            // 
            this.bm.SetBindingExpression(this.moreOptionsPanel.ClientArea, ((string)(null)));
            this.moreOptionsPanel.ClientArea.Controls.Add(this.moreOptionsPaddingPanel);
            this.moreOptionsPanel.Location = new System.Drawing.Point(381, 161);
            this.moreOptionsPanel.Name = "moreOptionsPanel";
            this.moreOptionsPanel.Size = new System.Drawing.Size(226, 64);
            this.moreOptionsPanel.StyleSetName = "PopupPanel";
            this.moreOptionsPanel.TabIndex = 8;
            this.moreOptionsPanel.Visible = false;
            // 
            // moreOptionsPaddingPanel
            // 
            this.moreOptionsPaddingPanel.AutoSize = true;
            this.bm.SetBindingExpression(this.moreOptionsPaddingPanel, ((string)(null)));
            this.moreOptionsPaddingPanel.Controls.Add(this.moreOptionsBottomPanel);
            this.moreOptionsPaddingPanel.Controls.Add(this.moreOptionsTableLayoutPanel);
            this.moreOptionsPaddingPanel.Controls.Add(this.moreOptionsTopPanel);
            this.moreOptionsPaddingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moreOptionsPaddingPanel.Location = new System.Drawing.Point(0, 0);
            this.moreOptionsPaddingPanel.Name = "moreOptionsPaddingPanel";
            this.moreOptionsPaddingPanel.Padding = new System.Windows.Forms.Padding(5);
            this.moreOptionsPaddingPanel.Size = new System.Drawing.Size(226, 64);
            this.inboxControlStyler1.SetStyleSettings(this.moreOptionsPaddingPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.moreOptionsPaddingPanel.TabIndex = 0;
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // DocumentControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, ((string)(null)));
            this.Controls.Add(this.moreOptionsPanel);
            this.Controls.Add(this.DocumentControlBase_Fill_Panel);
            this.Controls.Add(this._DocumentControlBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._DocumentControlBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._DocumentControlBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._DocumentControlBase_Toolbars_Dock_Area_Top);
            this.Name = "DocumentControlBase";
            this.Size = new System.Drawing.Size(851, 477);
            this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.moreOptionsTableLayoutPanel.ResumeLayout(false);
            this.moreOptionsTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageDropDown1)).EndInit();
            this.DocumentControlBase_Fill_Panel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.BottomPanel.ResumeLayout(false);
            this.BottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentMessagesControl1)).EndInit();
            this.summaryPanel.ResumeLayout(false);
            this.summaryPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summary)).EndInit();
            this.TopPanel.ResumeLayout(false);
            this.TopPanelTableLayout.ResumeLayout(false);
            this.customerDataTable.ResumeLayout(false);
            this.customerDataTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondAddressChooser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerChooser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressChooser)).EndInit();
            this.documentInfoPanelOldOuter.ResumeLayout(false);
            this.documentInfoPanelOldOuter.PerformLayout();
            this.documentInfoTableLayoutPanel.ResumeLayout(false);
            this.documentInfoTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateCreated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDeliveryDate)).EndInit();
            this.navigationPanel.ResumeLayout(false);
            this.navigationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCustomerReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
            this.moreOptionsPanel.ClientArea.ResumeLayout(false);
            this.moreOptionsPanel.ClientArea.PerformLayout();
            this.moreOptionsPanel.ResumeLayout(false);
            this.moreOptionsPanel.PerformLayout();
            this.moreOptionsPaddingPanel.ResumeLayout(false);
            this.moreOptionsPaddingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Component Designer generated code

    }
}
