using System.Windows.Forms;

using Alrato.Ff.App.UI.General;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.Settings
{
	partial class EditEmailTemplateControl
	{
		private TableLayoutPanel table;
		private WinfraTextEditor nameEditor;
		private WinfraTextEditor subjectEditor;
		private FormattedTextEditor bodyEditor;

		private void InitializeComponent()
		{
			this.nameEditor = new WinfraTextEditor();
			this.subjectEditor = new WinfraTextEditor();
			this.bodyEditor = new FormattedTextEditor();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.bm.SetBindingExpression(this.nameEditor, "EditingObject.Name");
			this.nameEditor.Name = "nameEditor";
			this.bm.SetBindingExpression(this.subjectEditor, "EditingObject.Subject");
			this.subjectEditor.Name = "subjectEditor";
			this.bm.SetBindingExpression(this.bodyEditor, "EditingObject.Body");
			this.bodyEditor.Name = "bodyEditor";
			this.bodyEditor.Height = 200;
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.GeneralName + ":", this.nameEditor);
			ViewLayout.AddRow(this.table, Dialogs.EmailSubject + ":", this.subjectEditor);
			ViewLayout.AddRow(this.table, Dialogs.Text + ":", this.bodyEditor);
			// 
			// EditEmailTemplateControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "EditEmailTemplateControl";
			this.Size = new System.Drawing.Size(450, 280);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
