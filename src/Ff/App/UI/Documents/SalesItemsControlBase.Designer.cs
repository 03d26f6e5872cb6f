namespace Alrato.Ff.App.UI.Documents
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using DataGrid = Alrato.Ff.App.UI.DataGrid;
    using Core.Entities;
    using Infragistics.Win;
    using Infragistics.Win.FormattedLinkLabel;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinMaskedEdit;
    using Infragistics.Win.UltraWinSpellChecker;
    using Localization;
    using Logic;
    using Logic.Documents;
    using WinForms.Data;
    using Control = System.Windows.Forms.Control;
    using KeysConverter = System.Windows.Forms.KeysConverter;

    public class SalesItemsControlBase : ItemsControlBase, IControlView, ISalesItemsView
    {
        private IContainer components;
        private WinfraDataSource items;
        private DataGrid grid;
        private UltraSpellChecker spellChecker;

        public SalesItemsControlBase()
        {
            this.InitializeComponent();
            this.spellChecker.Dictionary = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nl.dict");

            UltraGridColumn quantityColumn = this.grid.DisplayLayout.Bands[0].Columns["Quantity"];
            quantityColumn.Header.Caption = Dialogs.GridQuantity;

            UltraGridColumn articleNr = this.grid.DisplayLayout.Bands[0].Columns["ProductCode"];
            articleNr.Header.Caption = Dialogs.GridArticleNo;

            UltraGridColumn units = this.grid.DisplayLayout.Bands[0].Columns["UnitCode"];
            units.Header.Caption = Dialogs.GridUnit;

            UltraGridColumn description = this.grid.DisplayLayout.Bands[0].Columns["Description"];
            description.Header.Caption = Dialogs.GridDescription;

            UltraGridColumn discount = this.grid.DisplayLayout.Bands[0].Columns["DiscountPercent"];
            discount.Header.Caption = Dialogs.Discount;

            UltraGridColumn netTotal = this.grid.DisplayLayout.Bands[0].Columns["NetTotal"];
            netTotal.Header.Caption = Dialogs.GridTotal;

            UltraGridColumn grossTotal = this.grid.DisplayLayout.Bands[0].Columns["GrossTotal"];
            grossTotal.Header.Caption = Dialogs.GridTotal;

            UltraGridColumn unitPriceNet = this.grid.DisplayLayout.Bands[0].Columns["UnitPriceNet"];
            unitPriceNet.Header.Caption = Dialogs.GridUnitPrice;

            UltraGridColumn unitPriceGross = this.grid.DisplayLayout.Bands[0].Columns["UnitPriceGross"];
            unitPriceGross.Header.Caption = Dialogs.GridUnitPrice;

            UltraGridColumn vat = this.grid.DisplayLayout.Bands[0].Columns["VatGroupId"];
            vat.Header.Caption = this.GetTaxName();

            UltraGridColumn possiblyRequired = this.grid.DisplayLayout.Bands[0].Columns["PossiblyRequired"];
            possiblyRequired.Header.Caption = Dialogs.GridPossiblyRequired;

            UltraGridColumn from = this.grid.DisplayLayout.Bands[0].Columns["ProductDate"];
            from.Header.Caption = Dialogs.Date;
            
            this.SetItalicsAndBoldKeyMappings();
        }

        protected void SetItemsDataType(Type type)
        {
            this.ItemsDataSource.WinfraBand.ObjectType = type;

            if (type.GetProperty("PossiblyRequired") == null)
            {
                this.Grid.DisplayLayout.Bands[0].Columns["PossiblyRequired"].Hidden = true;
            }
        }

        public SalesItemsController Controller
        {       
            get
            {
                return (SalesItemsController)base.Controller;
            }
        }

        protected override DataGrid Grid
        {
            get { return this.grid; }
        }

        protected override WinfraDataSource ItemsDataSource
        {
            get { return this.items; }
        }

        public void SetVatMode(VatMode mode)    
        {
            bool show = mode != VatMode.Net;

            ColumnsCollection columns = this.grid.DisplayLayout.Bands[0].Columns;

            columns["NetTotal"].Hidden = show;
            columns["UnitPriceNet"].Hidden = show;

            columns["GrossTotal"].Hidden = !show;
            columns["UnitPriceGross"].Hidden = !show;

            columns["VatGroupId"].Hidden = mode == VatMode.NoVat;
        }

        public void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed)
        {
            ColumnsCollection columns = this.grid.DisplayLayout.Bands[0].Columns;
            columns["NetTotal"].MaskInput = editMask;
            columns["GrossTotal"].MaskInput = editMask;

            columns["UnitPriceNet"].MaskInput = editMaskDetailed;
            columns["UnitPriceNet"].Format = formatString;

            columns["UnitPriceGross"].MaskInput = editMaskDetailed;
            columns["UnitPriceGross"].Format = formatString;
        }

        private void SetItalicsAndBoldKeyMappings()
        {
            var keysConverter = new KeysConverter();

            foreach (KeyActionMapping mapping in ((FormattedLinkEditor)this.Grid.DisplayLayout.Bands[0].Columns["Description"].Editor).KeyActionMappings)
            {
                FormattedLinkEditorAction action = mapping.ActionCode;
                switch (action)
                {
                    case FormattedLinkEditorAction.ToggleBold:
                        mapping.KeyCode = (Keys)keysConverter.ConvertFrom(Dialogs.ShortcutKeysBold);
                        break;
                    case FormattedLinkEditorAction.ToggleItalics:
                        mapping.KeyCode = (Keys)keysConverter.ConvertFrom(Dialogs.ShortcutKeysItalics);
                        break;
                }
            }
        }

        public bool DateColumnVisible
        {
            get { return !this.grid.DisplayLayout.Bands[0].Columns["ProductDate"].Hidden; }
            set { this.grid.DisplayLayout.Bands[0].Columns["ProductDate"].Hidden = !value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2123")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SalesItem", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Quantity");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Index", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DiscountPercent");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NetTotal");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UnitPriceNet");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UnitPriceGross");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GrossTotal");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VatGroupId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UnitCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PossiblyRequired");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductDate");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(711);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(711);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn27 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn32 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Quantity");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn29 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ProductCode");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn34 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Description");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn14 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Index");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn35 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("DiscountPercent");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn18 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("NetTotal");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn16 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("UnitPriceNet");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn31 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("UnitPriceGross");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn20 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("GrossTotal");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn21 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("VatGroupId");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn36 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("UnitCode");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn23 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("PossiblyRequired");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn22 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ProductDate");
            this.spellChecker = new Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker(this.components);
            this.grid = new DataGrid();
            this.items = new Alrato.WinForms.Data.WinfraDataSource();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spellChecker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.items)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.bm.SetBindingExpression(this.splitContainer1, null);
            this.splitContainer1.Location = new System.Drawing.Point(0, 35);
            this.splitContainer1.Size = new System.Drawing.Size(711, 326);
            // 
            // splitContainer1.Panel1
            // 
            this.bm.SetBindingExpression(this.splitContainer1.Panel1, null);
            // 
            // splitContainer1.Panel2
            // 
            this.bm.SetBindingExpression(this.splitContainer1.Panel2, null);
            this.splitContainer1.Panel2.Controls.Add(this.grid);
            // 
            // spellChecker
            // 
            this.spellChecker.ContainingControl = this;
            this.spellChecker.Mode = Infragistics.Win.UltraWinSpellChecker.SpellCheckingMode.AsYouType;
            this.spellChecker.SpellOptions.CheckCompoundWords = true;
            this.spellChecker.SpellOptions.CheckHyphenatedText = true;
            this.spellChecker.SpellOptions.LanguageParser = Infragistics.Win.UltraWinSpellChecker.LanguageType.English;
            // 
            // grid
            // 
            this.bm.SetBindingExpression(this.grid, null);
            this.grid.DataSource = this.items;
            this.grid.DefaultCell = "Description";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grid.EnableDirtyDetection = false;
            this.grid.EnableDirtyDetectionForChildren = false;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(711, 326);
            this.grid.StyleSetName = "ItemsGrid";
            this.grid.TabIndex = 3;
            this.grid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;
            // 
            // items
            // 
            this.items.Grid = this.grid;
            this.items.IgnoreAutoEvents = false;
            this.items.SelectCommand = null;
        
            // 
            // ultraGridBand1
            // 
            ultraGridColumn15.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn15.Header.VisiblePosition = 0;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn15.Width = 135;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance29.TextHAlignAsString = "Right";
            ultraGridColumn10.CellAppearance = appearance29;
            ultraGridColumn10.Format = "#,###,##0.####";
            appearance32.TextHAlignAsString = "Right";
            ultraGridColumn10.Header.Appearance = appearance32;
            ultraGridColumn10.Header.VisiblePosition = 2;
            ultraGridColumn10.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn10.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn10.MaskInput = "{LOC}-nnn,nnn,nnn.nnnn";
            ultraGridColumn10.PromptChar = ' ';
            ultraGridColumn10.Width = 44;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.Caption = "Article no.";
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
            ultraGridColumn5.Width = 107;
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn12.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn12.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn12.Header.VisiblePosition = 6;
            ultraGridColumn12.SpellChecker = this.spellChecker;
            ultraGridColumn12.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.FormattedText;
            ultraGridColumn12.Width = 203;
            ultraGridColumn14.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn14.Header.VisiblePosition = 1;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn14.Width = 41;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance31.TextHAlignAsString = "Right";
            ultraGridColumn2.CellAppearance = appearance31;
            ultraGridColumn2.Format = "";
            appearance34.TextHAlignAsString = "Right";
            ultraGridColumn2.Header.Appearance = appearance34;
            ultraGridColumn2.Header.Caption = "Discount";
            ultraGridColumn2.Header.VisiblePosition = 11;
            ultraGridColumn2.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn2.MaskInput = "nnn.nn %";
            ultraGridColumn2.MaxValue = ((decimal)(100));
            ultraGridColumn2.MinValue = ((decimal)(0));
            ultraGridColumn2.PromptChar = ' ';
            ultraGridColumn2.Width = 46;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance28.TextHAlignAsString = "Right";
            ultraGridColumn8.CellAppearance = appearance28;
            appearance33.TextHAlignAsString = "Right";
            ultraGridColumn8.Header.Appearance = appearance33;
            ultraGridColumn8.Header.Caption = "Total";
            ultraGridColumn8.Header.VisiblePosition = 12;
            ultraGridColumn8.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn8.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn8.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            ultraGridColumn8.PromptChar = ' ';
            ultraGridColumn8.Width = 73;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance27.TextHAlignAsString = "Right";
            ultraGridColumn1.CellAppearance = appearance27;
            ultraGridColumn1.Format = "#,###,##0.00##";
            appearance35.TextHAlignAsString = "Right";
            ultraGridColumn1.Header.Appearance = appearance35;
            ultraGridColumn1.Header.Caption = "Unit price";
            ultraGridColumn1.Header.VisiblePosition = 7;
            ultraGridColumn1.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn1.MaskInput = "{LOC}-nnn,nnn,nnn.nnnn";
            ultraGridColumn1.PromptChar = ' ';
            ultraGridColumn1.Width = 80;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance30.TextHAlignAsString = "Right";
            ultraGridColumn11.CellAppearance = appearance30;
            ultraGridColumn11.Format = "#,###,##0.00##";
            appearance36.TextHAlignAsString = "Right";
            ultraGridColumn11.Header.Appearance = appearance36;
            ultraGridColumn11.Header.Caption = "Unit price";
            ultraGridColumn11.Header.VisiblePosition = 8;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn11.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn11.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn11.MaskInput = "{LOC}-nnn,nnn,nnn.nnnn";
            ultraGridColumn11.PromptChar = ' ';
            ultraGridColumn11.Width = 75;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance26.TextHAlignAsString = "Right";
            ultraGridColumn7.CellAppearance = appearance26;
            appearance25.TextHAlignAsString = "Right";
            ultraGridColumn7.Header.Appearance = appearance25;
            ultraGridColumn7.Header.Caption = "Total";
            ultraGridColumn7.Header.VisiblePosition = 13;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn7.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn7.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            ultraGridColumn7.PromptChar = ' ';
            ultraGridColumn7.Width = 75;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn9.Header.Caption = "VAT";
            ultraGridColumn9.Header.VisiblePosition = 10;
            ultraGridColumn9.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
            ultraGridColumn9.Width = 103;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.Caption = "Unit";
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
            ultraGridColumn4.Width = 55;
            ultraGridColumn13.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance24.TextHAlignAsString = "Center";
            ultraGridColumn13.Header.Appearance = appearance24;
            ultraGridColumn13.Header.Caption = "EP";
            ultraGridColumn13.Header.VisiblePosition = 9;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn13.Width = 37;
            ultraGridColumn3.Header.VisiblePosition = 5;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.Width = 73;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn15,
            ultraGridColumn10,
            ultraGridColumn5,
            ultraGridColumn12,
            ultraGridColumn14,
            ultraGridColumn2,
            ultraGridColumn8,
            ultraGridColumn1,
            ultraGridColumn11,
            ultraGridColumn7,
            ultraGridColumn9,
            ultraGridColumn4,
            ultraGridColumn13,
            ultraGridColumn3});
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grid.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            this.grid.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            this.grid.DisplayLayout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
            this.grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            this.grid.DisplayLayout.Override.RowSizingArea = Infragistics.Win.UltraWinGrid.RowSizingArea.RowBordersOnly;
            this.grid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            // 
            // items.Band
            // 
            ultraDataColumn27.DataType = typeof(long);
            ultraDataColumn27.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn27.Tag = "ID";
            ultraDataColumn32.DataType = typeof(decimal);
            ultraDataColumn32.DefaultValue = ((decimal)(1));
            ultraDataColumn32.Tag = "Quantity";
            ultraDataColumn29.Tag = "ProductCode";
            ultraDataColumn34.Tag = "Description";
            ultraDataColumn14.DataType = typeof(int);
            ultraDataColumn14.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn14.Tag = "Index";
            ultraDataColumn35.DataType = typeof(decimal);
            ultraDataColumn35.Tag = "DiscountPercent";
            ultraDataColumn18.DataType = typeof(decimal);
            ultraDataColumn18.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn18.Tag = "NetTotal";
            ultraDataColumn16.DataType = typeof(decimal);
            ultraDataColumn16.Tag = "UnitPriceNet";
            ultraDataColumn31.DataType = typeof(decimal);
            ultraDataColumn31.Tag = "UnitPriceGross";
            ultraDataColumn20.DataType = typeof(decimal);
            ultraDataColumn20.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn20.Tag = "GrossTotal";
            ultraDataColumn21.DataType = typeof(long);
            ultraDataColumn21.Tag = "VatGroupId";
            ultraDataColumn36.Tag = "UnitCode";
            ultraDataColumn23.DataType = typeof(bool);
            ultraDataColumn23.Tag = "System.Boolean:PossiblyRequired";
            ultraDataColumn22.DataType = typeof(System.DateTime);
            ultraDataColumn22.Tag = "ProductDate";
            this.items.Band.Columns.AddRange(new object[] {
            ultraDataColumn27,
            ultraDataColumn32,
            ultraDataColumn29,
            ultraDataColumn34,
            ultraDataColumn14,
            ultraDataColumn35,
            ultraDataColumn18,
            ultraDataColumn16,
            ultraDataColumn31,
            ultraDataColumn20,
            ultraDataColumn21,
            ultraDataColumn36,
            ultraDataColumn23,
            ultraDataColumn22});
            this.items.Band.Key = "SalesItem";
      
            this.items.WinfraBand.DataSource = this.items;
            this.items.WinfraBand.Fields.Add("ID");
            this.items.WinfraBand.Fields.Add("Index");
            this.items.WinfraBand.Fields.Add("Quantity");
            this.items.WinfraBand.Fields.Add("ProductCode");
            this.items.WinfraBand.Fields.Add("Description");
            this.items.WinfraBand.Fields.Add("UnitCode");
            this.items.WinfraBand.Fields.Add("UnitPriceNet");
            this.items.WinfraBand.Fields.Add("UnitPriceGross");
            this.items.WinfraBand.Fields.Add("System.Boolean:PossiblyRequired");
            this.items.WinfraBand.Fields.Add("VatGroupId");
            this.items.WinfraBand.Fields.Add("DiscountPercent");
            this.items.WinfraBand.Fields.Add("NetTotal");
            this.items.WinfraBand.Fields.Add("GrossTotal");
            this.items.WinfraBand.Fields.Add("ProductDate");
            this.items.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.SalesItem);
            this.items.WinfraBand.ParentField = null;
            this.items.WinfraBand.UltraDataBand = this.items.Band;
            // 
            // SalesItemsControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Name = "SalesItemsControlBase";
            this.Size = new System.Drawing.Size(711, 361);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spellChecker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.items)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #region Implementation of IControlView

        /// <summary>
        ///   Gets or sets a value indicating whether the control is enabled.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion

        #region Implementation of IView

        /// <summary>
        ///   Gets or sets a value indicating whether the object is visible.
        /// </summary>
        bool IView.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether the control should display the wait cursor.
        /// </summary>
        bool IView.UseWaitCursor
        {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }

        #endregion
    }
}
