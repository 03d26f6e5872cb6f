using System.Windows.Forms;

using Infragistics.Win.FormattedLinkLabel;

namespace Alrato.Ff.App.UI.General
{
	partial class ProgressControl
	{
		protected UltraFormattedLinkLabel body;
		protected CheckBox checkBox1;
		protected Label txtCheckbox;
		protected Panel pnlProgress;
		protected ProgressBar progressBar;
		protected Panel pnlButtons;
		protected Button btnOK;
		protected Button btnClose;

		private void InitializeComponent()
		{
			this.body = new UltraFormattedLinkLabel();
			this.checkBox1 = new CheckBox();
			this.txtCheckbox = new Label();
			this.pnlProgress = new Panel();
			this.progressBar = new ProgressBar();
			this.pnlButtons = new Panel();
			this.btnOK = new Button();
			this.btnClose = new Button();
			this.pnlProgress.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// body
			// 
			this.bm.SetBindingExpression(this.body, null);
			this.body.Dock = DockStyle.Top;
			this.body.Location = new System.Drawing.Point(20, 10);
			this.body.Name = "body";
			this.body.Size = new System.Drawing.Size(319, 40);
			this.body.TabIndex = 0;
			// 
			// checkBox1
			// 
			this.bm.SetBindingExpression(this.checkBox1, null);
			this.checkBox1.Location = new System.Drawing.Point(20, 52);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(20, 17);
			this.checkBox1.TabIndex = 1;
			this.checkBox1.Visible = false;
			// 
			// txtCheckbox
			// 
			this.bm.SetBindingExpression(this.txtCheckbox, null);
			this.txtCheckbox.Location = new System.Drawing.Point(40, 52);
			this.txtCheckbox.Name = "txtCheckbox";
			this.txtCheckbox.Size = new System.Drawing.Size(299, 17);
			this.txtCheckbox.TabIndex = 2;
			this.txtCheckbox.Visible = false;
			this.txtCheckbox.Click += new System.EventHandler(this.txtCheckbox_Click);
			// 
			// pnlProgress
			// 
			this.bm.SetBindingExpression(this.pnlProgress, null);
			this.pnlProgress.Controls.Add(this.progressBar);
			this.pnlProgress.Dock = DockStyle.Bottom;
			this.pnlProgress.Location = new System.Drawing.Point(20, 73);
			this.pnlProgress.Name = "pnlProgress";
			this.pnlProgress.Padding = new Padding(0, 8, 0, 8);
			this.pnlProgress.Size = new System.Drawing.Size(319, 37);
			this.pnlProgress.TabIndex = 3;
			this.pnlProgress.Visible = false;
			// 
			// progressBar
			// 
			this.bm.SetBindingExpression(this.progressBar, null);
			this.progressBar.Dock = DockStyle.Fill;
			this.progressBar.Name = "progressBar";
			// 
			// pnlButtons
			// 
			this.bm.SetBindingExpression(this.pnlButtons, null);
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(20, 110);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(319, 44);
			this.pnlButtons.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.bm.SetBindingExpression(this.btnOK, null);
			this.btnOK.Location = new System.Drawing.Point(139, 11);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(86, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.bm.SetBindingExpression(this.btnClose, null);
			this.btnClose.Location = new System.Drawing.Point(231, 11);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(86, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ProgressControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.body);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.txtCheckbox);
			this.Controls.Add(this.pnlProgress);
			this.Controls.Add(this.pnlButtons);
			this.Name = "ProgressControl";
			this.Padding = new Padding(20, 10, 20, 0);
			this.Size = new System.Drawing.Size(359, 154);
			this.pnlProgress.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
