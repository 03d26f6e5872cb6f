namespace Alrato.Ff.App.UI.Settings
{
	public partial class CancellationNoteOptionsControl : DocumentOptionsBaseControl, Logic.Settings.ICancellationNoteOptionsView
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cancellationNoteTitleLbl = new Infragistics.Win.Misc.UltraLabel();
			this.cancellationNoteTitle = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
			((System.ComponentModel.ISupportInitialize)(this.cancellationNoteTitle)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.ultraPanel1.ClientArea.SuspendLayout();
			this.ultraPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.bm.SetBindingExpression(this.panelTop, null);
			this.panelTop.Location = new System.Drawing.Point(0, 622);
			this.panelTop.Margin = new System.Windows.Forms.Padding(11, 11, 11, 11);
			this.panelTop.Size = new System.Drawing.Size(1019, 0);
			this.bm.SetBindingExpression(this.panelBottom, null);
			this.panelBottom.Size = new System.Drawing.Size(1019, 0);
			// 
			// cancellationNoteTitleLbl
			// 
			this.bm.SetBindingExpression(this.cancellationNoteTitleLbl, null);
			this.cancellationNoteTitleLbl.Location = new System.Drawing.Point(6, 6);
			this.cancellationNoteTitleLbl.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.cancellationNoteTitleLbl.Name = "cancellationNoteTitleLbl";
			this.cancellationNoteTitleLbl.Size = new System.Drawing.Size(263, 42);
			this.cancellationNoteTitleLbl.TabIndex = 0;
			this.cancellationNoteTitleLbl.Text = "Title:";
			// 
			// cancellationNoteTitle
			// 
			this.bm.SetBindingExpression(this.cancellationNoteTitle, "EditingObject.CancellationNoteTitle");
			this.cancellationNoteTitle.Location = new System.Drawing.Point(281, 6);
			this.cancellationNoteTitle.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.cancellationNoteTitle.Name = "cancellationNoteTitle";
			this.cancellationNoteTitle.Size = new System.Drawing.Size(358, 31);
			this.cancellationNoteTitle.TabIndex = 7;
			//
			// tableLayoutPanel1
			//
			this.bm.SetBindingExpression(this.tableLayoutPanel1, null);
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 275F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 367F));
			this.tableLayoutPanel1.Controls.Add(this.cancellationNoteTitleLbl, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cancellationNoteTitle, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1019, 100);
			this.tableLayoutPanel1.TabIndex = 8;
			//
			// ultraPanel1
			//
			this.bm.SetBindingExpression(this.ultraPanel1, null);
			this.bm.SetBindingExpression(this.ultraPanel1.ClientArea, null);
			this.ultraPanel1.ClientArea.Controls.Add(this.tableLayoutPanel1);
			this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ultraPanel1.Location = new System.Drawing.Point(0, 622);
			this.ultraPanel1.Name = "ultraPanel1";
			this.ultraPanel1.Size = new System.Drawing.Size(1019, 100);
			this.ultraPanel1.TabIndex = 9;
			//
			// CancellationNoteOptionsControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.ultraPanel1);
			this.Margin = new System.Windows.Forms.Padding(11, 11, 11, 11);
			this.Name = "CancellationNoteOptionsControl";
			this.Size = new System.Drawing.Size(1019, 831);
			this.Controls.SetChildIndex(this.panelTop, 0);
			this.Controls.SetChildIndex(this.panelBottom, 0);
			this.Controls.SetChildIndex(this.ultraPanel1, 0);
			((System.ComponentModel.ISupportInitialize)(this.cancellationNoteTitle)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ultraPanel1.ClientArea.ResumeLayout(false);
			this.ultraPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Infragistics.Win.Misc.UltraLabel cancellationNoteTitleLbl;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Infragistics.Win.Misc.UltraPanel ultraPanel1;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cancellationNoteTitle;
	}
}
