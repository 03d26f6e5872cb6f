namespace Alrato.Ff.App.UI.Settings{
	partial class EditCurrencySettingsControl {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.ultraCurrencyEditor1 = new Infragistics.Win.UltraWinEditors.UltraCurrencyEditor();
            this.chkHideCurrencySymbol = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblCurrentFormat = new Infragistics.Win.Misc.UltraLabel();
            this.chkUseIsoCode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lnkHelp = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.chkShowSignBefore = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCurrencyEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHideCurrencySymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseIsoCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowSignBefore)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraCurrencyEditor1
            // 
            this.ultraCurrencyEditor1.Location = new System.Drawing.Point(3, 23);
            this.ultraCurrencyEditor1.Name = "ultraCurrencyEditor1";
            this.ultraCurrencyEditor1.ReadOnly = true;
            this.ultraCurrencyEditor1.Size = new System.Drawing.Size(127, 21);
            this.ultraCurrencyEditor1.TabIndex = 0;
            this.ultraCurrencyEditor1.Value = new decimal(new int[] {
            999999,
            0,
            0,
            131072});
            // 
            // chkHideCurrencySymbol
            // 
            this.chkHideCurrencySymbol.AutoSize = true;
            this.chkHideCurrencySymbol.Location = new System.Drawing.Point(3, 66);
            this.chkHideCurrencySymbol.Name = "chkHideCurrencySymbol";
            this.chkHideCurrencySymbol.Size = new System.Drawing.Size(134, 17);
            this.chkHideCurrencySymbol.TabIndex = 1;
            this.chkHideCurrencySymbol.Text = "Hide Currency Symbol";
            this.chkHideCurrencySymbol.CheckedChanged += new System.EventHandler(this.chkHideCurrencySymbol_CheckedChanged);
            // 
            // lblCurrentFormat
            // 
            this.lblCurrentFormat.AutoSize = true;
            this.lblCurrentFormat.Location = new System.Drawing.Point(0, 3);
            this.lblCurrentFormat.Name = "lblCurrentFormat";
            this.lblCurrentFormat.Size = new System.Drawing.Size(130, 14);
            this.lblCurrentFormat.TabIndex = 2;
            this.lblCurrentFormat.Text = "Current Currency Format";
            // 
            // chkUseIsoCode
            // 
            this.chkUseIsoCode.AutoSize = true;
            this.chkUseIsoCode.Location = new System.Drawing.Point(3, 89);
            this.chkUseIsoCode.Name = "chkUseIsoCode";
            this.chkUseIsoCode.Size = new System.Drawing.Size(185, 17);
            this.chkUseIsoCode.TabIndex = 3;
            this.chkUseIsoCode.Text = "Use ISO Code instead of symbol";
            this.chkUseIsoCode.CheckedChanged += new System.EventHandler(this.chkUseIsoCode_CheckedChanged);
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.Location = new System.Drawing.Point(3, 135);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(75, 13);
            this.lnkHelp.TabIndex = 4;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Value = "<a href=\"#\">Currency Help</a>";
            // 
            // chkShowSignBefore
            // 
            this.chkShowSignBefore.AutoSize = true;
            this.chkShowSignBefore.Checked = true;
            this.chkShowSignBefore.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowSignBefore.Location = new System.Drawing.Point(3, 112);
            this.chkShowSignBefore.Name = "chkShowSignBefore";
            this.chkShowSignBefore.Size = new System.Drawing.Size(167, 17);
            this.chkShowSignBefore.TabIndex = 5;
            this.chkShowSignBefore.Text = "Show Sign before number";
            this.chkShowSignBefore.CheckedChanged += new System.EventHandler(this.chkShowSignBefore_CheckedChanged);
            // 
            // EditCurrencySettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowSignBefore);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.chkUseIsoCode);
            this.Controls.Add(this.lblCurrentFormat);
            this.Controls.Add(this.chkHideCurrencySymbol);
            this.Controls.Add(this.ultraCurrencyEditor1);
            this.Name = "EditCurrencySettingsControl";
            this.Size = new System.Drawing.Size(229, 173);
            this.Load += new System.EventHandler(this.EditCurrencySettingsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraCurrencyEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHideCurrencySymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseIsoCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowSignBefore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private Infragistics.Win.UltraWinEditors.UltraCurrencyEditor ultraCurrencyEditor1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkHideCurrencySymbol;
        private Infragistics.Win.Misc.UltraLabel lblCurrentFormat;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkUseIsoCode;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel lnkHelp;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowSignBefore;
    }
}
