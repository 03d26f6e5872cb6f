/*
 * Binds one checkbox to UserSettings.Default.UseMapiClientForEmails. The value and text are set
 * both in the constructor and on Load, and every change is saved immediately.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
	public partial class EditEmailSettingsControl : UserControl
	{
		public EditEmailSettingsControl()
		{
			InitializeComponent();
			cbDefaultEmailClient.Checked = UserSettings.Default.UseMapiClientForEmails;
			cbDefaultEmailClient.Text = Dialogs.AskForDefaultEmailClient;
		}

		private void EditEmailSettingsControl_Load(object sender, EventArgs e)
		{
			cbDefaultEmailClient.Checked = UserSettings.Default.UseMapiClientForEmails;
			cbDefaultEmailClient.Text = Dialogs.AskForDefaultEmailClient;
		}

		private void cbDefaultEmailClient_CheckedChanged(object sender, EventArgs e)
		{
			// Setting Checked during construction or Load can raise this handler, which saves the
			// same value back.
			UserSettings.Default.UseMapiClientForEmails = cbDefaultEmailClient.Checked;
			UserSettings.Default.Save();
		}
	}
}
