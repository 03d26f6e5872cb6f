using System.Windows.Forms;

using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.Statistics
{
	partial class TurnoverControl
	{
		private FlowLayoutPanel toolPanel;
		private WinfraComboEditor cmbChartType;
		private UltraLabel lblFromYear;
		private WinfraComboEditor cmbFromYear;
		private UltraLabel lblToYear;
		private WinfraComboEditor cmbToYear;
		private WinfraCheckEditor chkIncludeDrafts;
		private UltraButton btnPrintPreview;
		private UltraButton btnPrint;
		private TurnoverChart chart;

		private void InitializeComponent()
		{
			this.toolPanel = new FlowLayoutPanel();
			this.cmbChartType = new WinfraComboEditor();
			this.lblFromYear = new UltraLabel();
			this.cmbFromYear = new WinfraComboEditor();
			this.lblToYear = new UltraLabel();
			this.cmbToYear = new WinfraComboEditor();
			this.chkIncludeDrafts = new WinfraCheckEditor();
			this.btnPrintPreview = new UltraButton();
			this.btnPrint = new UltraButton();
			this.chart = new TurnoverChart();
			this.toolPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// toolPanel: chart choice, years, drafts and printing
			// 
			this.bm.SetBindingExpression(this.toolPanel, null);
			this.toolPanel.AutoSize = true;
			this.toolPanel.Controls.Add(this.cmbChartType);
			this.toolPanel.Controls.Add(this.lblFromYear);
			this.toolPanel.Controls.Add(this.cmbFromYear);
			this.toolPanel.Controls.Add(this.lblToYear);
			this.toolPanel.Controls.Add(this.cmbToYear);
			this.toolPanel.Controls.Add(this.chkIncludeDrafts);
			this.toolPanel.Controls.Add(this.btnPrintPreview);
			this.toolPanel.Controls.Add(this.btnPrint);
			this.toolPanel.Dock = DockStyle.Top;
			this.toolPanel.Name = "toolPanel";
			this.bm.SetBindingExpression(this.cmbChartType, null);
			this.cmbChartType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cmbChartType.Name = "cmbChartType";
			this.cmbChartType.Width = 220;
			this.cmbChartType.ValueChanged += new System.EventHandler(this.cmbChartType_ValueChanged);
			this.bm.SetBindingExpression(this.lblFromYear, null);
			this.lblFromYear.AutoSize = true;
			this.lblFromYear.Margin = new Padding(3, 6, 3, 3);
			this.lblFromYear.Name = "lblFromYear";
			this.lblFromYear.Text = Dialogs.FromYear + ":";
			this.bm.SetBindingExpression(this.cmbFromYear, null);
			this.cmbFromYear.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cmbFromYear.Name = "cmbFromYear";
			this.cmbFromYear.Width = 70;
			this.cmbFromYear.ValueChanged += new System.EventHandler(this.cmbFromYear_ValueChanged);
			this.bm.SetBindingExpression(this.lblToYear, null);
			this.lblToYear.AutoSize = true;
			this.lblToYear.Margin = new Padding(3, 6, 3, 3);
			this.lblToYear.Name = "lblToYear";
			this.lblToYear.Text = Dialogs.ToYear + ":";
			this.bm.SetBindingExpression(this.cmbToYear, null);
			this.cmbToYear.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cmbToYear.Name = "cmbToYear";
			this.cmbToYear.Width = 70;
			this.cmbToYear.ValueChanged += new System.EventHandler(this.cmbToYear_ValueChanged);
			this.bm.SetBindingExpression(this.chkIncludeDrafts, null);
			this.chkIncludeDrafts.AutoSize = true;
			this.chkIncludeDrafts.Name = "chkIncludeDrafts";
			this.chkIncludeDrafts.Text = Dialogs.IncludeDrafts;
			this.chkIncludeDrafts.CheckedChanged += new System.EventHandler(this.chkIncludeDrafts_CheckedChanged);
			this.bm.SetBindingExpression(this.btnPrintPreview, null);
			this.btnPrintPreview.AutoSize = true;
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.Text = Dialogs.ToolbarPrintPreview;
			this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
			this.bm.SetBindingExpression(this.btnPrint, null);
			this.btnPrint.AutoSize = true;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Text = Dialogs.ToolbarPrint;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// chart
			// 
			this.bm.SetBindingExpression(this.chart, null);
			this.chart.Dock = DockStyle.Fill;
			this.chart.Name = "chart";
			// 
			// TurnoverControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.chart);
			this.Controls.Add(this.toolPanel);
			this.Name = "TurnoverControl";
			this.Size = new System.Drawing.Size(760, 480);
			this.toolPanel.ResumeLayout(false);
			this.toolPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
