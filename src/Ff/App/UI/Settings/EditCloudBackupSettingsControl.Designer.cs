using System.Windows.Forms;

using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.Settings
{
	partial class EditCloudBackupSettingsControl
	{
		private WinfraCheckEditor chkOnlineBackup;

		private void InitializeComponent()
		{
			this.chkOnlineBackup = new WinfraCheckEditor();
			this.SuspendLayout();
			// 
			// chkOnlineBackup
			// 
			this.chkOnlineBackup.Dock = DockStyle.Top;
			this.chkOnlineBackup.Name = "chkOnlineBackup";
			this.chkOnlineBackup.Size = new System.Drawing.Size(450, 22);
			this.chkOnlineBackup.TabIndex = 0;
			// 
			// EditCloudBackupSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.chkOnlineBackup);
			this.Name = "EditCloudBackupSettingsControl";
			this.Padding = new Padding(3);
			this.Size = new System.Drawing.Size(450, 30);
			this.Load += new System.EventHandler(this.EditCloudBackupSettingsControl_Load);
			this.ResumeLayout(false);
		}
	}
}
