/*
 * Shows and edits the backup mode, the backup folder and the number of backups to keep, all stored
 * in UserSettings.Default. Load fills the controls first and only then attaches the ValueChanged
 * handlers. Each handler writes one setting and saves at once, so there is no separate apply step.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using static Alrato.Ff.App.Logic.DataContext;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
	public partial class EditBackupSettingsControl : UserControl
	{
		public EditBackupSettingsControl()
		{
			InitializeComponent();
		}

		private void EditBackupSettingsControl_Load(object sender, EventArgs e)
		{
			lblBackupMode.Text = Strings.BackupMode + ":";
			// The dropdown's index is stored directly as the mode number, so the item order in
			// BackupModeDropdown must match the stored values.
			ddlBackupMode.SelectedIndex = UserSettings.Default.BackupMode;
			lblBackupPath.Text = Strings.BackupPath + ":";
			txtBackupPath.Text = UserSettings.Default.BackupDirectory;
			lblBackupsToKeep.Text = Strings.BackupsToKeep + ":";
			txtNumberOfBackups.Value = UserSettings.Default.BackupVersionsToKeep;
			btnChangeBackupPath.Text = Dialogs.Change;

			// Subscribing after the controls are filled keeps the initial values from being
			// written back and saved.
			ddlBackupMode.ValueChanged += ddlBackupMode_ValueChanged;
			txtBackupPath.ValueChanged += txtBackupPath_ValueChanged;
			txtNumberOfBackups.ValueChanged += txtNumberOfBackups_ValueChanged;
		}

		private void txtNumberOfBackups_ValueChanged(object sender, EventArgs e)
		{
			UserSettings.Default.BackupVersionsToKeep = Convert.ToInt32(txtNumberOfBackups.Value);
			UserSettings.Default.Save();
		}

		private void btnChangeBackupPath_Click(object sender, EventArgs e)
		{
			var fb = new FolderBrowserDialog {
				Description = Strings.BackupDirectoryChooser,
				SelectedPath = DataConnection.GetBackupFolderFullPath(UserSettings.Default.BackupDirectory)
			};
			if (fb.ShowDialog() != DialogResult.OK)
				return;

			// The chosen folder is only put into the text box, and saving happens through
			// txtBackupPath_ValueChanged.
			txtBackupPath.Text = fb.SelectedPath;
		}

		private void ddlBackupMode_ValueChanged(object sender, EventArgs e)
		{
			UserSettings.Default.BackupMode = Convert.ToInt32(ddlBackupMode.SelectedIndex);
			UserSettings.Default.Save();
		}

		private void txtBackupPath_ValueChanged(object sender, EventArgs e)
		{
			UserSettings.Default.BackupDirectory = txtBackupPath.Text;
			UserSettings.Default.Save();
		}
	}
}
