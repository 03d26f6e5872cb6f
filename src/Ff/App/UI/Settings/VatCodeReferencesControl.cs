/*
 * Shows VAT code references in a grid bound to a data source, with a bottom panel of zone, group
 * and code dropdowns and from/until date editors for adding a new reference. The control creates
 * its own controller, which drives it through the view interface by passing a query to load and a
 * country that the dropdowns must follow. Toolbar clicks and the Add button go back to that
 * controller. Activating a row decides whether its dates can be edited and whether the toolbar is
 * enabled. The constructor changes captions after InitializeComponent has built the columns and
 * labels it looks up by key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	///		Summary description for VATCodeReferences.
	/// </summary>
	public class VatCodeReferencesControl : Alrato.Ff.App.UI.ControlBase, Alrato.Ff.App.Logic.Settings.IVatCodeReferencesView
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Alrato.Ff.App.UI.DataGrid grid;
		/// <summary>
		/// The grid is bound to this source. LoadVatCodeReferences sets its SelectCommand, and its
		/// band maps the listed fields onto VatCodeReference properties.
		/// </summary>
		private Alrato.WinForms.Data.WinfraDataSource ds;
		/// <summary>
		/// Holds the Delete tool. grid_AfterRowActivate switches the whole manager on or off.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.Panel panel1;
		private Alrato.Ff.App.UI.General.VatGroupDropDown vatGroupDropDown1;
		private Alrato.Ff.App.UI.General.VatZoneDropDown vatZoneDropDown1;
		private Infragistics.Win.Misc.UltraButton btnAdd;
		private Alrato.Ff.App.UI.General.VatCodeDropDown vatCodeDropDown1;
		private Infragistics.Win.Misc.UltraLabel codeLabel;
		private Infragistics.Win.Misc.UltraLabel groupLabel;
		private Infragistics.Win.Misc.UltraLabel zoneLabel;
		private Infragistics.Win.Misc.UltraLabel activeUntilLabel;
		private Infragistics.Win.Misc.UltraLabel activeFromLabel;
		private Alrato.WinForms.Editors.WinfraDateTimeEditor activeUntilDropDown1;
		private Alrato.WinForms.Editors.WinfraDateTimeEditor activeFromDropDown1;

		/// <summary>
		///		Create controller for this view.
		/// </summary>
		/// <returns></returns>
		protected override Alrato.Ff.App.Logic.ControlControllerBase CreateController()
		{
			return new Alrato.Ff.App.Logic.Settings.VatCodeReferencesController(this);
		}

		/// <summary>
		///		Gets the view's controller.
		/// </summary>
		public Alrato.Ff.App.Logic.Settings.VatCodeReferencesController Controller
		{
			// The cast throws if base.Controller is not a VatCodeReferencesController.
			// CreateController supplies that type.
			get { return (Alrato.Ff.App.Logic.Settings.VatCodeReferencesController)base.Controller; }
		}

		/// <summary>
		///		Gets the selected <see cref="Fs.Ff.Core.Entities.VatCodeReference" /> or
		///		null when none selected.
		/// </summary>
		public Alrato.Ff.Core.Entities.VatCodeReference SelectedVatCodeReference
		{
			// "as" gives null when no row is selected or the selected object is not a
			// VatCodeReference, so callers must check for null.
			get { return grid.SelectedObject as Alrato.Ff.Core.Entities.VatCodeReference; }
		}

		/// <summary>
		///		Is called when the view must load and show a query of
		///		VatCodeReferences.
		/// </summary>
		/// <param name="query"></param>
		public void LoadVatCodeReferences(string query)
		{
			// Only hands the query text to the data source. Nothing else in this control is reset
			// here.
			ds.SelectCommand = query;
		}

		/// <summary>
		///		Load the extra settings required depending on the selected
		///		country.
		/// </summary>
		/// <param name="country"></param>
		public void LoadCountrySettings(Alrato.Ff.Core.Entities.Country country)
		{
			// The country is set on all three dropdowns before any Reload, so each one reloads
			// against the new country.
			vatZoneDropDown1.Country = country;
			vatGroupDropDown1.Country = country;
			vatCodeDropDown1.Country = country;

			vatZoneDropDown1.Reload();
			vatGroupDropDown1.Reload();
			vatCodeDropDown1.Reload();

			// After reloading, a dropdown with no selection is set to its first entry. This gives
			// btnAdd_Click a value to pass on.
			if (vatZoneDropDown1.SelectedIndex == -1)
				vatZoneDropDown1.SelectedIndex = 0;
			if (vatGroupDropDown1.SelectedIndex == -1)
				vatGroupDropDown1.SelectedIndex = 0;
			if (vatCodeDropDown1.SelectedIndex == -1)
				vatCodeDropDown1.SelectedIndex = 0;
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public VatCodeReferencesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Localisation
			utm.Tools["Delete"].SharedProps.Caption = Dialogs.ToolbarDelete;
			// These keys must match the columns created in InitializeComponent, which is why
			// localisation runs after that call.
			ColumnsCollection cols = grid.DisplayLayout.Bands[0].Columns;
			cols["Zone.Name"].Header.Caption = GetProperTaxName(Dialogs.VatZone);
			cols["Group.Name"].Header.Caption = GetProperTaxName(Dialogs.VatGroup);
			cols["Code.Name"].Header.Caption = GetProperTaxName(Dialogs.VatCode);
			cols["Code.RatePercent"].Header.Caption = Dialogs.Rate;
			cols["ActiveFrom"].Header.Caption = Dialogs.ActiveFrom;
			cols["ActiveUntilDisplayValue"].Header.Caption = Dialogs.ActiveUntil;
			cols["SalesAccount"].Header.Caption = Dialogs.SalesAccount;
			cols["Comment"].Header.Caption = Dialogs.Comment;

			zoneLabel.Text = GetProperTaxName(Dialogs.VatZone) + ":";
			groupLabel.Text = GetProperTaxName(Dialogs.VatGroup) + ":";
			codeLabel.Text = GetProperTaxName(Dialogs.VatCode) + ":";
			activeFromLabel.Text = Dialogs.ActiveFrom + ":";
			activeUntilLabel.Text = Dialogs.ActiveUntil + ":";
			btnAdd.Text = Dialogs.AddButton;

		}

		private void grid_AfterRowActivate(object sender, System.EventArgs e)
		{
			// Enable/disable fields.
			Alrato.Ff.Core.Entities.VatCodeReference vatCodeReference = SelectedVatCodeReference;
			bool customVatCodeReference = vatCodeReference == null || vatCodeReference.IsCustom;

			ColumnsCollection cols = grid.DisplayLayout.Bands[0].Columns;
			Activation activation = customVatCodeReference ? Activation.AllowEdit : Activation.Disabled;
			cols["ActiveFrom"].CellActivation = activation;
			cols["ActiveUntilDisplayValue"].CellActivation = activation;

			utm.Enabled = vatCodeReference != null && customVatCodeReference;
		}

		private void utm_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Passes only the tool's key, such as "Delete", and leaves the action to the
			// controller.
			Controller.OnToolClick(e.Tool.Key);
		}


		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Both editors start with a null Value. An empty editor therefore yields a null date,
			// and a filled one is cast to DateTime.
			DateTime? activeFrom = null;
			if (activeFromDropDown1.Value != null)
				activeFrom = (DateTime)activeFromDropDown1.Value;
			DateTime? activeUntil = null;
			if (activeUntilDropDown1.Value != null)
				activeUntil = (DateTime)activeUntilDropDown1.Value;
			// The three dropdown values are passed on as they stand, alongside the optional dates.
			Controller.CreateNew(vatZoneDropDown1.Value, vatGroupDropDown1.Value,
				vatCodeDropDown1.Value, activeFrom, activeUntil);
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// utm is the only component built with components, so disposing the container disposes
			// the toolbar manager. base.Dispose runs whether disposing is true or false.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("VatCodeReference", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Zone.Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Group.Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Code.Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Code.RatePercent");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ActiveFrom");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ActiveUntilDisplayValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Comment");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SalesAccount");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Zone.Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Group.Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Code.Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn11 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Code.RatePercent");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn12 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ActiveFrom");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn13 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ActiveUntilDisplayValue");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn14 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Comment");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn15 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SalesAccount");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ReminderTerms");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            this.grid = new Alrato.Ff.App.UI.DataGrid();
            this.ds = new Alrato.WinForms.Data.WinfraDataSource();
            this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.panel1 = new System.Windows.Forms.Panel();
            this.activeUntilLabel = new Infragistics.Win.Misc.UltraLabel();
            this.activeFromLabel = new Infragistics.Win.Misc.UltraLabel();
            this.activeUntilDropDown1 = new Alrato.WinForms.Editors.WinfraDateTimeEditor();
            this.activeFromDropDown1 = new Alrato.WinForms.Editors.WinfraDateTimeEditor();
            this.codeLabel = new Infragistics.Win.Misc.UltraLabel();
            this.groupLabel = new Infragistics.Win.Misc.UltraLabel();
            this.zoneLabel = new Infragistics.Win.Misc.UltraLabel();
            this.btnAdd = new Infragistics.Win.Misc.UltraButton();
            this.vatCodeDropDown1 = new Alrato.Ff.App.UI.General.VatCodeDropDown();
            this.vatGroupDropDown1 = new Alrato.Ff.App.UI.General.VatGroupDropDown();
            this.vatZoneDropDown1 = new Alrato.Ff.App.UI.General.VatZoneDropDown();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activeUntilDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeFromDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatCodeDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatGroupDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatZoneDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.bm.SetBindingExpression(this.grid, null);
            this.grid.DataSource = this.ds;
            this.grid.DefaultCell = null;
            this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.Width = 114;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn2.Header.Caption = "Zone";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 83;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn3.Header.Caption = "Group";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 105;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn4.Header.Caption = "Code";
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 102;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance1.TextHAlignAsString = "Right";
            ultraGridColumn5.CellAppearance = appearance1;
            appearance2.TextHAlignAsString = "Right";
            ultraGridColumn5.Header.Appearance = appearance2;
            ultraGridColumn5.Header.Caption = "Rate";
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn5.MaskDataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn5.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn5.MaskInput = "nn.nn %";
            ultraGridColumn5.PromptChar = ' ';
            ultraGridColumn5.Width = 54;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn6.Header.Caption = "Active from";
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.Width = 100;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn7.Header.Caption = "Active until";
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Width = 103;
            ultraGridColumn8.Header.VisiblePosition = 8;
            ultraGridColumn8.Width = 211;
            ultraGridColumn9.Header.VisiblePosition = 7;
            ultraGridColumn9.Width = 90;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9});
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.MaximumSize = new System.Drawing.Size(850, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(850, 325);
            this.grid.TabIndex = 2;
            this.grid.AfterRowActivate += new System.EventHandler(this.grid_AfterRowActivate);
            // 
            // ds
            // 
            ultraDataColumn7.DataType = typeof(long);
            ultraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn7.Tag = "ID";
            ultraDataColumn8.Tag = "Zone.Name";
            ultraDataColumn9.Tag = "Group.Name";
            ultraDataColumn10.Tag = "Code.Name";
            ultraDataColumn11.DataType = typeof(decimal);
            ultraDataColumn11.Tag = "Code.RatePercent";
            ultraDataColumn12.DataType = typeof(System.Nullable<System.DateTime>);
            ultraDataColumn12.Tag = "ActiveFrom";
            ultraDataColumn13.DataType = typeof(System.Nullable<System.DateTime>);
            ultraDataColumn13.Tag = "ActiveUntilDisplayValue";
            ultraDataColumn14.Tag = "Comment";
            ultraDataColumn15.Tag = "SalesAccount";
            this.ds.Band.Columns.AddRange(new object[] {
            ultraDataColumn7,
            ultraDataColumn8,
            ultraDataColumn9,
            ultraDataColumn10,
            ultraDataColumn11,
            ultraDataColumn12,
            ultraDataColumn13,
            ultraDataColumn14,
            ultraDataColumn15});
            this.ds.Band.Key = "VatCodeReference";
            this.ds.Grid = this.grid;
            this.ds.IgnoreAutoEvents = false;
            this.ds.SelectCommand = null;
            this.ds.WinfraBand.DataSource = this.ds;
            this.ds.WinfraBand.Fields.Add("ID");
            this.ds.WinfraBand.Fields.Add("Zone.Name");
            this.ds.WinfraBand.Fields.Add("Group.Name");
            this.ds.WinfraBand.Fields.Add("Code.Name");
            this.ds.WinfraBand.Fields.Add("Code.RatePercent");
            this.ds.WinfraBand.Fields.Add("ActiveFrom");
            this.ds.WinfraBand.Fields.Add("ActiveUntilDisplayValue");
            this.ds.WinfraBand.Fields.Add("SalesAccount");
            this.ds.WinfraBand.Fields.Add("Comment");
            this.ds.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.VatCodeReference);
            this.ds.WinfraBand.ParentField = null;
            this.ds.WinfraBand.UltraDataBand = this.ds.Band;
            // 
            // utm
            // 
            this.utm.DesignerFlags = 1;
            this.utm.DockWithinContainer = this;
            this.utm.LockToolbars = true;
            this.utm.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1});
            ultraToolbar1.Text = "ReminderTerms";
            this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            this.utm.ToolbarSettings.ToolSpacing = 3;
            appearance15.Image = global::Alrato.Ff.App.Properties.Resources.document_add_16;
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            buttonTool2.SharedPropsInternal.Caption = "New";
            appearance16.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_16;
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            buttonTool4.SharedPropsInternal.Caption = "Delete";
            this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2,
            buttonTool4});
            this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
            // 
            // _ControlBase_Toolbars_Dock_Area_Left
            // 
            this._ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Left, null);
            this._ControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 25);
            this._ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
            this._ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 383);
            this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Right
            // 
            this._ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Right, null);
            this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(893, 25);
            this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
            this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 383);
            this._ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Top
            // 
            this._ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Top, null);
            this._ControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
            this._ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(893, 25);
            this._ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Bottom
            // 
            this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Bottom, null);
            this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 408);
            this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
            this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(893, 0);
            this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
            // 
            // panel1
            // 
            this.bm.SetBindingExpression(this.panel1, null);
            this.panel1.Controls.Add(this.activeUntilLabel);
            this.panel1.Controls.Add(this.activeFromLabel);
            this.panel1.Controls.Add(this.activeUntilDropDown1);
            this.panel1.Controls.Add(this.activeFromDropDown1);
            this.panel1.Controls.Add(this.codeLabel);
            this.panel1.Controls.Add(this.groupLabel);
            this.panel1.Controls.Add(this.zoneLabel);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.vatCodeDropDown1);
            this.panel1.Controls.Add(this.vatGroupDropDown1);
            this.panel1.Controls.Add(this.vatZoneDropDown1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 350);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(893, 58);
            this.panel1.TabIndex = 7;
            // 
            // activeUntilLabel
            // 
            this.bm.SetBindingExpression(this.activeUntilLabel, null);
            this.activeUntilLabel.Location = new System.Drawing.Point(556, 11);
            this.activeUntilLabel.Name = "activeUntilLabel";
            this.activeUntilLabel.Size = new System.Drawing.Size(112, 17);
            this.activeUntilLabel.TabIndex = 10;
            this.activeUntilLabel.Text = "Active Until:";
            // 
            // activeFromLabel
            // 
            this.bm.SetBindingExpression(this.activeFromLabel, null);
            this.activeFromLabel.Location = new System.Drawing.Point(438, 11);
            this.activeFromLabel.Name = "activeFromLabel";
            this.activeFromLabel.Size = new System.Drawing.Size(112, 17);
            this.activeFromLabel.TabIndex = 9;
            this.activeFromLabel.Text = "Active From:";
            // 
            // activeUntilDropDown1
            // 
            this.activeUntilDropDown1.AutoShowTime = false;
            this.bm.SetBindingExpression(this.activeUntilDropDown1, null);
            this.activeUntilDropDown1.DataReadOnly = false;
            this.activeUntilDropDown1.DateTime = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.activeUntilDropDown1.Location = new System.Drawing.Point(556, 29);
            this.activeUntilDropDown1.MaskInput = "";
            this.activeUntilDropDown1.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.activeUntilDropDown1.Name = "activeUntilDropDown1";
            this.activeUntilDropDown1.Size = new System.Drawing.Size(112, 21);
            this.activeUntilDropDown1.TabIndex = 4;
            this.activeUntilDropDown1.Value = null;
            // 
            // activeFromDropDown1
            // 
            this.activeFromDropDown1.AutoShowTime = false;
            this.bm.SetBindingExpression(this.activeFromDropDown1, null);
            this.activeFromDropDown1.DataReadOnly = false;
            this.activeFromDropDown1.DateTime = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.activeFromDropDown1.Location = new System.Drawing.Point(438, 29);
            this.activeFromDropDown1.MaskInput = "";
            this.activeFromDropDown1.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.activeFromDropDown1.Name = "activeFromDropDown1";
            this.activeFromDropDown1.Size = new System.Drawing.Size(112, 21);
            this.activeFromDropDown1.TabIndex = 3;
            this.activeFromDropDown1.Value = null;
            // 
            // codeLabel
            // 
            this.bm.SetBindingExpression(this.codeLabel, null);
            this.codeLabel.Location = new System.Drawing.Point(306, 11);
            this.codeLabel.Name = "codeLabel";
            this.codeLabel.Size = new System.Drawing.Size(132, 17);
            this.codeLabel.TabIndex = 6;
            this.codeLabel.Text = "Code:";
            // 
            // groupLabel
            // 
            this.bm.SetBindingExpression(this.groupLabel, null);
            this.groupLabel.Location = new System.Drawing.Point(155, 11);
            this.groupLabel.Name = "groupLabel";
            this.groupLabel.Size = new System.Drawing.Size(132, 17);
            this.groupLabel.TabIndex = 5;
            this.groupLabel.Text = "Group:";
            // 
            // zoneLabel
            // 
            this.bm.SetBindingExpression(this.zoneLabel, null);
            this.zoneLabel.Location = new System.Drawing.Point(4, 11);
            this.zoneLabel.Name = "zoneLabel";
            this.zoneLabel.Size = new System.Drawing.Size(132, 17);
            this.zoneLabel.TabIndex = 4;
            this.zoneLabel.Text = "Zone:";
            // 
            // btnAdd
            // 
            this.btnAdd.AutoSize = true;
            this.bm.SetBindingExpression(this.btnAdd, null);
            this.btnAdd.Location = new System.Drawing.Point(674, 28);
            this.btnAdd.MinimumSize = new System.Drawing.Size(62, 23);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(62, 24);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // vatCodeDropDown1
            // 
            this.bm.SetBindingExpression(this.vatCodeDropDown1, null);
            this.vatCodeDropDown1.DataEnabled = true;
            this.vatCodeDropDown1.Location = new System.Drawing.Point(306, 29);
            this.vatCodeDropDown1.Name = "vatCodeDropDown1";
            this.vatCodeDropDown1.NoneSelectedText = null;
            this.vatCodeDropDown1.Size = new System.Drawing.Size(126, 21);
            this.vatCodeDropDown1.TabIndex = 2;
            // 
            // vatGroupDropDown1
            // 
            this.bm.SetBindingExpression(this.vatGroupDropDown1, null);
            this.vatGroupDropDown1.DataEnabled = true;
            this.vatGroupDropDown1.Location = new System.Drawing.Point(155, 29);
            this.vatGroupDropDown1.Name = "vatGroupDropDown1";
            this.vatGroupDropDown1.NoneSelectedText = null;
            this.vatGroupDropDown1.Size = new System.Drawing.Size(144, 21);
            this.vatGroupDropDown1.TabIndex = 1;
            // 
            // vatZoneDropDown1
            // 
            this.bm.SetBindingExpression(this.vatZoneDropDown1, null);
            this.vatZoneDropDown1.DataEnabled = true;
            this.vatZoneDropDown1.Location = new System.Drawing.Point(4, 29);
            this.vatZoneDropDown1.Name = "vatZoneDropDown1";
            this.vatZoneDropDown1.NoneSelectedText = null;
            this.vatZoneDropDown1.Size = new System.Drawing.Size(145, 21);
            this.vatZoneDropDown1.TabIndex = 0;
            // 
            // VatCodeReferencesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Top);
            this.Name = "VatCodeReferencesControl";
            this.Size = new System.Drawing.Size(893, 408);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activeUntilDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeFromDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatCodeDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatGroupDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatZoneDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Explicit interface members forward to the control's own Enabled, Visible and
        /// UseWaitCursor. This lets the controller switch them through the view interfaces alone.
        /// </summary>
        bool Alrato.Ff.App.Logic.IControlView.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        /// <summary>
        /// Gives the controller the control's own Visible through the view interface.
        /// </summary>
        bool Alrato.Ff.App.Logic.IView.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        /// <summary>
        /// Gives the controller the control's own UseWaitCursor through the view interface.
        /// </summary>
        bool Alrato.Ff.App.Logic.IView.UseWaitCursor
        {
            get
            {
                return this.UseWaitCursor;
            }
            set
            {
                this.UseWaitCursor = value;
            }
        }
    }
}
