/*
 * Shows the price lists in an editable grid with a New/Delete toolbar and hands every user action
 * to a PriceListListController. The controller fills the grid through LoadPriceListList and the
 * "Based on" dropdown through LoadBasedOnList. Toolbar clicks, row activation and requests for new
 * row objects are passed back to the controller. The dropdown's value list is created in the
 * constructor, so it exists before LoadBasedOnList looks it up by its key.
 */
namespace Alrato.Ff.App.UI.General
{
	using System;
	using System.Collections.Generic;
	using Alrato.Data.Entities;
	using Alrato.Ff.App.Logic;
	using Alrato.Ff.App.Logic.Shared;
	using Alrato.Ff.App.Properties;
	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Localization;
	using Alrato.WinForms.Data;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinToolbars;

	/// <summary>
	/// Die Benutzeroberfläche zum Verwalten der Preislisten.
	/// </summary>
	public class PriceListListControl : ControlBase, IView, IControlView, IPriceListListView
	{
		#region Windows Form Designer generated code

		#region Private fields
		private System.ComponentModel.IContainer components;
		private Alrato.WinForms.Data.WinfraDataSource priceLists;
		#endregion

		#region Constructor
		public PriceListListControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			#region Grid Initialization
			Infragistics.Win.UltraWinGrid.ColumnsCollection columns = this.grid.DisplayLayout.Bands[0].Columns;

			// LoadBasedOnList finds this value list by the key "PriceLists", so both names must
			// match; binding it to BasedOnId makes that column a dropdown of price lists.
			Infragistics.Win.ValueList basedOnList = this.grid.DisplayLayout.ValueLists.Add("PriceLists");
			basedOnList.SortStyle = ValueListSortStyle.Ascending;
			columns["BasedOnId"].ValueList = basedOnList;
			#endregion

			#region Strings aus den Ressourcen laden
			// Initialize the string fields from the resource file
			columns["Name"].Header.Caption				= Dialogs.GeneralName;
			// These resource strings replace the designer's fixed captions, such as "Markup" and
			// "Based on".
			columns["MarkupPercent"].Header.Caption		= Dialogs.ProfitMargin;
			columns["BasedOnId"].Header.Caption			= Dialogs.BasedOn;

			// Tools are looked up by the keys "New" and "Delete", the same strings utm_ToolClick
			// passes on to the controller.
			this.utm.Tools["New"].SharedProps.Caption	= Dialogs.ToolbarNewObject;
			this.utm.Tools["Delete"].SharedProps.Caption = Dialogs.ToolbarDelete;
			#endregion

		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns utm, so disposing it also releases the toolbar manager.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Design
		DataGrid grid;
		Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("PriceList", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BasedOnId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MarkupPercent");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BasedOnId");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MarkupPercent");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.grid = new Alrato.Ff.App.UI.DataGrid();
			this.priceLists = new Alrato.WinForms.Data.WinfraDataSource();
			this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.priceLists)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.DataSource = this.priceLists;
			this.grid.DefaultCell = null;
			this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Width = 137;
			ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			ultraGridColumn3.Header.Caption = "Based on";
			ultraGridColumn3.Header.VisiblePosition = 3;
			ultraGridColumn3.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
			ultraGridColumn3.Width = 168;
			appearance1.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn4.CellAppearance = appearance1;
			appearance2.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn4.Header.Appearance = appearance2;
			ultraGridColumn4.Header.Caption = "Markup";
			ultraGridColumn4.Header.VisiblePosition = 2;
			ultraGridColumn4.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
			ultraGridColumn4.MaskDataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
			ultraGridColumn4.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth;
			ultraGridColumn4.MaskInput = "nnn.nn %";
			ultraGridColumn4.PromptChar = ' ';
			ultraGridColumn4.Width = 75;
			ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
			this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance3.TextHAlign = Infragistics.Win.HAlign.Left;
			this.grid.DisplayLayout.Override.HeaderAppearance = appearance3;
			this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.grid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.EnableDirtyDetectionForChildren = false;
			this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grid.Location = new System.Drawing.Point(0, 25);
			this.grid.MaximumSize = new System.Drawing.Size(420, 0);
			this.grid.Name = "grid";
			this.grid.RowUpdateCancelAction = RowUpdateCancelAction.RetainDataAndActivation;
			this.grid.Size = new System.Drawing.Size(382, 173);
			this.grid.TabIndex = 3;
			this.grid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnUpdate;
			this.grid.AfterRowActivate += new System.EventHandler(this.grid_AfterRowActivate);
			// 
			// priceLists
			// 
			ultraDataColumn1.DataType = typeof(long);
			ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn1.Tag = "ID";
			ultraDataColumn2.Tag = "Name";
			ultraDataColumn3.DataType = typeof(long);
			ultraDataColumn3.Tag = "BasedOnId";
			ultraDataColumn4.DataType = typeof(System.Nullable<decimal>);
			ultraDataColumn4.Tag = "MarkupPercent";
			this.priceLists.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4});
			this.priceLists.Band.Key = "PriceList";
			this.priceLists.Grid = this.grid;
			this.priceLists.IgnoreAutoEvents = false;
			this.priceLists.SelectCommand = null;
			this.priceLists.WinfraBand.DataSource = this.priceLists;
			this.priceLists.WinfraBand.Fields.Add("ID");
			this.priceLists.WinfraBand.Fields.Add("Name");
			this.priceLists.WinfraBand.Fields.Add("BasedOnId");
			this.priceLists.WinfraBand.Fields.Add("MarkupPercent");
			this.priceLists.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.PriceList);
			this.priceLists.WinfraBand.ParentField = null;
			this.priceLists.WinfraBand.UltraDataBand = this.priceLists.Band;
			this.priceLists.CreateDataObject += new Alrato.WinForms.Data.CreateDataObjectHandler(this.priceLists_CreateDataObject);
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
            buttonTool1,
            buttonTool2});
			ultraToolbar1.Text = "Main";
			this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
			this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			this.utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			this.utm.ToolbarSettings.ToolSpacing = 3;
			appearance4.Image = Alrato.Ff.App.Properties.Resources.document_remove_16;
			buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
			buttonTool3.SharedPropsInternal.Caption = "Delete";
			appearance5.Image = Alrato.Ff.App.Properties.Resources.document_add_16;
			buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
			buttonTool4.SharedPropsInternal.Caption = "New";
			this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
			this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
			// 
			// _ControlBase_Toolbars_Dock_Area_Left
			// 
			this._ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this._ControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 25);
			this._ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
			this._ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 173);
			this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
			// 
			// _ControlBase_Toolbars_Dock_Area_Right
			// 
			this._ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
			this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(382, 25);
			this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
			this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 173);
			this._ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
			// 
			// _ControlBase_Toolbars_Dock_Area_Top
			// 
			this._ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this._ControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
			this._ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(382, 25);
			this._ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
			// 
			// _ControlBase_Toolbars_Dock_Area_Bottom
			// 
			this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 198);
			this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
			this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(382, 0);
			this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
			// 
			// PriceListListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grid);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Bottom);
			this.Name = "PriceListListControl";
			this.Size = new System.Drawing.Size(382, 198);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.priceLists)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Properties
		/// <summary>
		/// Gibt den Controller zurück.
		/// </summary>
		public new PriceListListController Controller
		{
			// The cast holds because CreateController below is what creates the base controller.
			get { return (PriceListListController)base.Controller; }
		}
		#endregion

		#region CreateController
		protected override Alrato.Ff.App.Logic.ControlControllerBase CreateController()
		{
			return new PriceListListController( this );
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Fuellt die Liste mit den Objekten aus der Collection.
		/// </summary>
		public void LoadPriceListList( DataObjectCollection<PriceList> collection)
		{
			// Only the IDs of the collection are used; Session builds a fresh query result from
			// them, and that result becomes the grid's data objects.
			this.priceLists.DataObjects = Session.CreateQueryResult(
				collection.GetIDs() 
				);
		}

		/// <summary>
		/// Füllt die "Abhängig von" ComboBox mit den Daten aus der PriceList Collection.
		/// </summary>
		/// <param name="collection">Die Collection mit den Preislisten</param>
		public void LoadBasedOnList( DataObjectCollection<PriceList> collection)
		{
			Infragistics.Win.ValueListItemsCollection listItems = this.grid.DisplayLayout.ValueLists["PriceLists"].ValueListItems;
			// Clearing first lets repeated calls rebuild the list without duplicate entries.
			listItems.Clear();

			// Für nichts wählen
			listItems.Add( 0L, Alrato.Ff.Localization.Strings.ChoosePriceListNullText);

			// List mit Price Listen füllen
			foreach(PriceList priceList in collection)
				listItems.Add( priceList.ID, priceList.Name );
		}
		#endregion

		#region Public Properties
		public bool DeleteEnabled
		{
			// Reads and writes the shared properties, so the enabled state applies to every
			// instance of the Delete tool.
			get { return utm.Tools["Delete"].SharedProps.Enabled; }
			set { utm.Tools["Delete"].SharedProps.Enabled = value; }
		}
		#endregion

		#region grid and toolbar event handlers

		private void priceLists_CreateDataObject(object sender, Alrato.WinForms.Data.CreateDataObjectArgs e)
		{
			// The data source raises this when it needs a new row object; the controller supplies
			// the PriceList.
			e.DataObject = this.Controller.CreateNew();
		}

		private void utm_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// The tool key, "New" or "Delete", is forwarded unchanged to the controller.
			Controller.OnToolClick( e.Tool.Key );
		}

		private void grid_AfterRowActivate(object sender, System.EventArgs e)
		{
			// The cast relies on the data source binding PriceList objects to the grid.
			Controller.OnListActivated( (PriceList) this.grid.SelectedObject );
		}


		#endregion

		#region View interfaces
		/// <summary>
		/// The explicit interface members forward to the control's own Enabled, Visible and
		/// UseWaitCursor properties.
		/// </summary>
		bool IControlView.Enabled
		{
			get { return this.Enabled; }
			set { this.Enabled = value; }
		}

		bool IView.Visible
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}

		bool IView.UseWaitCursor
		{
			get { return this.UseWaitCursor; }
			set { this.UseWaitCursor = value; }
		}
		#endregion


	}
}
