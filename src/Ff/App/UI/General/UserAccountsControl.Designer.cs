using Infragistics.Win.UltraWinGrid;
using Alrato.WinForms.Data;
using Infragistics.Win.UltraWinDataSource;
namespace Alrato.Ff.App.UI.General
{
    partial class UserAccountsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            UltraGridBand ultraGridBand1 = new UltraGridBand("FsAccount", -1);
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn("ID");
            UltraGridColumn ultraGridColumn2 = new UltraGridColumn("Email");
            UltraDataColumn ultraDataColumn1 = new UltraDataColumn("ID");
            UltraDataColumn ultraDataColumn2 = new UltraDataColumn("Email");
            grid = new DataGrid();
            accounts = new WinfraDataSource();
            ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(accounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // grid
            // 
            bm.SetBindingExpression(grid, null);
            grid.DataSource = accounts;
            grid.DefaultCell = null;
            grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn2.Header.Caption = "E-post / brukernavn";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 525;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            grid.DisplayLayout.MaxColScrollRegions = 1;
            grid.DisplayLayout.MaxRowScrollRegions = 1;
            grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.Location = new System.Drawing.Point(0, 0);
            grid.Name = "grid";
            grid.Size = new System.Drawing.Size(527, 205);
            grid.TabIndex = 0;
            // 
            // accounts
            // 
            accounts.AllowAdd = false;
            accounts.AllowDelete = false;
            ultraDataColumn1.DataType = typeof(long);
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn1.Tag = "ID";
            ultraDataColumn2.Tag = "Email";
            accounts.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            accounts.Band.Key = "FsAccount";
            accounts.Grid = grid;
            accounts.IgnoreAutoEvents = false;
            accounts.ReadOnly = true;
            accounts.SelectCommand = null;
            accounts.WinfraBand.DataSource = accounts;
            accounts.WinfraBand.Fields.Add("ID");
            accounts.WinfraBand.Fields.Add("Email");
            accounts.WinfraBand.ObjectType = typeof(Core.Entities.FsAccount);
            accounts.WinfraBand.ParentField = null;
            accounts.WinfraBand.UltraDataBand = accounts.Band;
            // 
            // UserAccountsControl
            // 
            bm.SetBindingExpression(this, null);
            Controls.Add(grid);
            Name = "UserAccountsControl";
            Size = new System.Drawing.Size(527, 205);
            ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(accounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private DataGrid grid;
        private WinfraDataSource accounts;
    }
}
