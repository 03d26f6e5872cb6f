using System.Windows.Forms;

using Alrato.Ff.App.UI.General;

namespace Alrato.Ff.App.UI.Settings
{
	partial class PaymentTermsControl
	{
		private SplitContainer splitContainer;
		private PaymentTermsListControl list;
		private EditPaymentTermsControl editor;

		private void InitializeComponent()
		{
			this.splitContainer = new SplitContainer();
			this.list = new PaymentTermsListControl();
			this.editor = new EditPaymentTermsControl();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.list)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.bm.SetBindingExpression(this.splitContainer, null);
			this.bm.SetBindingExpression(this.splitContainer.Panel1, null);
			this.bm.SetBindingExpression(this.splitContainer.Panel2, null);
			this.splitContainer.Dock = DockStyle.Fill;
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.list);
			this.splitContainer.Panel2.Controls.Add(this.editor);
			this.splitContainer.Size = new System.Drawing.Size(700, 450);
			this.splitContainer.SplitterDistance = 230;
			// 
			// list
			// 
			this.bm.SetBindingExpression(this.list, null);
			this.list.Dock = DockStyle.Fill;
			this.list.Name = "list";
			// 
			// editor
			// 
			this.bm.SetBindingExpression(this.editor, null);
			this.editor.AutoScroll = true;
			this.editor.Dock = DockStyle.Fill;
			this.editor.Name = "editor";
			// 
			// PaymentTermsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.splitContainer);
			this.Name = "PaymentTermsControl";
			this.Size = new System.Drawing.Size(700, 450);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.list)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
