using System.ComponentModel;

namespace Alrato.Ff.App.UI.Settings
{
	partial class EditEmailSettingsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbDefaultEmailClient = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			((System.ComponentModel.ISupportInitialize)(this.cbDefaultEmailClient)).BeginInit();
			this.SuspendLayout();
			// 
			// cbDefaultEmailClient
			// 
			this.cbDefaultEmailClient.AutoSize = true;
			this.cbDefaultEmailClient.Location = new System.Drawing.Point(14, 13);
			this.cbDefaultEmailClient.Name = "cbDefaultEmailClient";
			this.cbDefaultEmailClient.Size = new System.Drawing.Size(356, 17);
			this.cbDefaultEmailClient.TabIndex = 0;
			this.cbDefaultEmailClient.Text = "Please select this option if you want to use your default email client";
			this.cbDefaultEmailClient.CheckedChanged += new System.EventHandler(this.cbDefaultEmailClient_CheckedChanged);
			// 
			// EditEmailSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cbDefaultEmailClient);
			this.Name = "EditEmailSettingsControl";
			this.Size = new System.Drawing.Size(485, 150);
			this.Load += new System.EventHandler(this.EditEmailSettingsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.cbDefaultEmailClient)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbDefaultEmailClient;

	}
}
