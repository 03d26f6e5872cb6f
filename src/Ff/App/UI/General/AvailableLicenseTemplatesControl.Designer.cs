using System.Windows.Forms;

namespace Alrato.Ff.App.UI.General
{
	partial class AvailableLicenseTemplatesControl
	{
		private ListBox list;

		private void InitializeComponent()
		{
			this.list = new ListBox();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// list
			// 
			this.bm.SetBindingExpression(this.list, null);
			this.list.DisplayMember = "Name";
			this.list.Dock = DockStyle.Fill;
			this.list.IntegralHeight = false;
			this.list.Name = "list";
			this.list.TabIndex = 0;
			// 
			// AvailableLicenseTemplatesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.list);
			this.Name = "AvailableLicenseTemplatesControl";
			this.Size = new System.Drawing.Size(400, 200);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
