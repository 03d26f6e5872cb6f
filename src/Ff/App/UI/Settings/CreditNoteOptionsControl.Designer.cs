namespace Alrato.Ff.App.UI.Settings
{
	public partial class CreditNoteOptionsControl : DocumentOptionsBaseControl, Logic.Settings.ICreditNoteOptionsView
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.bm.SetBindingExpression(this.panelTop, null);
			this.bm.SetBindingExpression(this.panelBottom, null);
			// 
			// CreditNoteOptionsControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "CreditNoteOptionsControl";
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
