using System.Windows.Forms;

using Alrato.Ff.Localization;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.Journal
{
	partial class RegisterPaymentAssignDifferenceControl
	{
		private System.ComponentModel.IContainer components;
		private DataGridView grid;
		private BindingSource invoicesSource;
		private TableLayoutPanel table;
		private UltraLabel lblCorrectionAmount;
		private CheckBox chkCreateCorrectionEntry;
		private UltraButton btnOK;
		private UltraButton btnCancel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grid = new DataGridView();
			this.invoicesSource = new BindingSource(this.components);
			this.lblCorrectionAmount = new UltraLabel();
			this.chkCreateCorrectionEntry = new CheckBox();
			this.btnOK = new UltraButton();
			this.btnCancel = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.invoicesSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// grid: one row per invoice, discount editable
			// 
			this.bm.SetBindingExpression(this.grid, null);
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AutoGenerateColumns = false;
			this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.grid.Columns.Add(CreateColumn("Name", Dialogs.GridDescription, true, null));
			this.grid.Columns.Add(CreateColumn("Amount", Dialogs.Amount, true, "N2"));
			this.grid.Columns.Add(CreateColumn("DiscountPercent", Dialogs.Discount + " %", false, "N2"));
			this.grid.Columns.Add(CreateColumn("DiscountAmount", Dialogs.Discount, false, "N2"));
			this.grid.Columns.Add(CreateColumn("NetAmount", Dialogs.GridTotal, true, "N2"));
			this.grid.DataSource = this.invoicesSource;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.RowHeadersVisible = false;
			this.grid.CellValueChanged += new DataGridViewCellEventHandler(this.grid_CellValueChanged);
			// 
			// correction
			// 
			this.lblCorrectionAmount.AutoSize = true;
			this.lblCorrectionAmount.Name = "lblCorrectionAmount";
			this.chkCreateCorrectionEntry.AutoSize = true;
			this.chkCreateCorrectionEntry.Name = "chkCreateCorrectionEntry";
			this.chkCreateCorrectionEntry.Text = Dialogs.RegisterPaymentCreateCorrectionEntry;
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = Dialogs.OkButton;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Dialogs.CancelButton;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// RegisterPaymentAssignDifferenceControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.grid);
			this.table = ViewLayout.CreateTable(this);
			this.table.Dock = DockStyle.Bottom;
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Strings.Correction + ":", this.lblCorrectionAmount);
			ViewLayout.AddRow(this.table, "", this.chkCreateCorrectionEntry);
			ViewLayout.CreateButtonPanel(this, this.btnCancel, this.btnOK);
			this.grid.BringToFront();
			this.Name = "RegisterPaymentAssignDifferenceControl";
			this.Size = new System.Drawing.Size(560, 320);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.invoicesSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private static DataGridViewTextBoxColumn CreateColumn(string property, string caption, bool readOnly, string format)
		{
			DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = property;
			column.HeaderText = caption;
			column.Name = property;
			column.ReadOnly = readOnly;
			if (format != null)
			{
				column.DefaultCellStyle.Format = format;
				column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			}
			return column;
		}
	}
}
