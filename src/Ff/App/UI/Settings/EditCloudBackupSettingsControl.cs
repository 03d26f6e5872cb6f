using System;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Edits the user setting that makes every database backup go online as well. The change is
	/// saved at once.
	/// </summary>
	public partial class EditCloudBackupSettingsControl : UserControl
	{
		public EditCloudBackupSettingsControl()
		{
			InitializeComponent();
		}

		private void EditCloudBackupSettingsControl_Load(object sender, EventArgs e)
		{
			chkOnlineBackup.Text = Dialogs.CloudBackup;
			chkOnlineBackup.Checked = UserSettings.Default.OnlineBackup;
			chkOnlineBackup.CheckedChanged += chkOnlineBackup_CheckedChanged;
		}

		private void chkOnlineBackup_CheckedChanged(object sender, EventArgs e)
		{
			UserSettings.Default.OnlineBackup = chkOnlineBackup.Checked;
			UserSettings.Default.Save();
		}
	}
}
