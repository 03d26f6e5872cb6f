/*
 * Shows and saves two user settings: whether PDFs are saved, and the folder path. Load fills the
 * texts and values first and subscribes the change handlers afterwards, so that filling them saves
 * nothing. Each later change writes the setting and saves at once.
 */
using System;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Edits the user settings for keeping a PDF copy of every sent document: whether to save
	/// them and in which folder. Each change is saved at once.
	/// </summary>
	public partial class EditPdfBackupSettingsControl : UserControl
	{
		public EditPdfBackupSettingsControl()
		{
			InitializeComponent();
		}

		private void EditPdfBackupSettingsControl_Load(object sender, EventArgs e)
		{
			chkSavePdfs.Text = Dialogs.PdfBackupSettings;
			lblPdfPath.Text = Dialogs.PdfPath + ":";
			btnChangePdfPath.Text = Dialogs.Change;

			chkSavePdfs.Checked = UserSettings.Default.SavePDFs;
			txtPdfPath.Text = UserSettings.Default.PdfBackupDirectory;

			// Subscribed only after the initial values are set, so loading them does not trigger a
			// save.
			chkSavePdfs.CheckedChanged += chkSavePdfs_CheckedChanged;
			txtPdfPath.ValueChanged += txtPdfPath_ValueChanged;
		}

		private void chkSavePdfs_CheckedChanged(object sender, EventArgs e)
		{
			UserSettings.Default.SavePDFs = chkSavePdfs.Checked;
			UserSettings.Default.Save();
		}

		private void txtPdfPath_ValueChanged(object sender, EventArgs e)
		{
			UserSettings.Default.PdfBackupDirectory = txtPdfPath.Text;
			UserSettings.Default.Save();
		}

		private void btnChangePdfPath_Click(object sender, EventArgs e)
		{
			var fb = new FolderBrowserDialog {
				Description = Dialogs.PdfDirectoryChooser,
				SelectedPath = PdfArchivingHelper.PdfBackupDirectory
			};
			if (fb.ShowDialog() != DialogResult.OK)
				return;

			// Setting the text raises ValueChanged, which stores and saves the chosen folder.
			txtPdfPath.Text = fb.SelectedPath;
		}
	}
}
