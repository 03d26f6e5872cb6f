using System.Windows.Forms;

using Alrato.Ff.Localization;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Alrato.Ff.App.UI
{
	partial class JournalDateFilterControl
	{
		private FlowLayoutPanel panel;
		public UltraLabel fromLabel;
		public UltraDateTimeEditor dtFrom;
		public UltraLabel toLabel;
		public UltraDateTimeEditor dtTo;

		private void InitializeComponent()
		{
			this.panel = new FlowLayoutPanel();
			this.fromLabel = new UltraLabel();
			this.dtFrom = new UltraDateTimeEditor();
			this.toLabel = new UltraLabel();
			this.dtTo = new UltraDateTimeEditor();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.AutoSize = true;
			this.panel.Controls.Add(this.fromLabel);
			this.panel.Controls.Add(this.dtFrom);
			this.panel.Controls.Add(this.toLabel);
			this.panel.Controls.Add(this.dtTo);
			this.panel.Dock = DockStyle.Fill;
			this.panel.Name = "panel";
			this.panel.WrapContents = false;
			// 
			// fromLabel
			// 
			this.fromLabel.AutoSize = true;
			this.fromLabel.Margin = new Padding(3, 6, 3, 3);
			this.fromLabel.Name = "fromLabel";
			this.fromLabel.Text = Dialogs.FromDate + ":";
			// 
			// dtFrom
			// 
			this.dtFrom.Name = "dtFrom";
			this.dtFrom.Size = new System.Drawing.Size(100, 21);
			this.dtFrom.TabIndex = 0;
			this.dtFrom.Value = null;
			this.dtFrom.ValueChanged += new System.EventHandler(this.dtFrom_ValueChanged);
			// 
			// toLabel
			// 
			this.toLabel.AutoSize = true;
			this.toLabel.Margin = new Padding(3, 6, 3, 3);
			this.toLabel.Name = "toLabel";
			this.toLabel.Text = Dialogs.ToDate + ":";
			// 
			// dtTo
			// 
			this.dtTo.Name = "dtTo";
			this.dtTo.Size = new System.Drawing.Size(100, 21);
			this.dtTo.TabIndex = 1;
			this.dtTo.Value = null;
			this.dtTo.ValueChanged += new System.EventHandler(this.dtTo_ValueChanged);
			// 
			// JournalDateFilterControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel);
			this.Name = "JournalDateFilterControl";
			this.Size = new System.Drawing.Size(330, 27);
			this.panel.ResumeLayout(false);
			this.panel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
