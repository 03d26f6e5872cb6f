/*
 * Fills a support panel with texts from the Dialogs localization resources and wires each link or
 * button to a help action: the FAQ web page, a mailto link, a program in the application folder,
 * or an emailed callback request. The callback path checks the phone field on the UI thread, then
 * sends the email on a BackgroundWorker. Any exception from that work is shown as an error message
 * when the worker completes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic.Shared;
using System.IO;
using System.Diagnostics;
using Alrato.Common.CommonService;
using static Alrato.Ff.Core.Services.OnlineService;

namespace Alrato.Ff.App.UI.General
{
	public partial class SupportDialogControl : ControlBase, ISupportDialogView
	{
		#region Constructor
		public SupportDialogControl() : base()
		{
			InitializeComponent();

			lblTitle.Text = Dialogs.SupportDialogTitle;
			lblFAQ.Text = Dialogs.FAQLabel;
			lnkFAQ.Text = Dialogs.FAQLinkText;
			// An empty support phone resource hides the whole call-support row, so its labels keep
			// their designer texts.
			if (Dialogs.SupportPhone.Length == 0)
			{
				pnlCallSupport.Hide();
			}
			else
			{
				lblCallSupport.Text = Dialogs.CallSupportLabel;
				lblPhoneNumber.Text = Dialogs.SupportPhone;
			}
			lblEmailSupport.Text = Dialogs.SupportDialog_Email_Label;
			lnkSupportEmail.Text = Dialogs.SupportEmail;

			lblCallback.Text = Dialogs.CallbackLabel;
			txtPhone.NullText = Dialogs.CallbackPhoneSuggestion;
			txtName.NullText = Dialogs.CallbackNameSuggestion;
			btnCallback.Text = Dialogs.SendButton;

			lblLaunchRemote.Text = Dialogs.LaunchRemoteLabel;
			lnkLaunchRemote.Text = Dialogs.LaunchRemoteLinkText;
		}
		#endregion

		#region Event handlers
		private void lnkFAQ_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			BootStrapper.TryOpenWeb(Link.Get(Links.Faqs));
		}

		private void btnCallback_Click(object sender, EventArgs e)
		{
			//check valid phone number length
			if (txtPhone.Text.Length < 6)
			{
				// Only length is checked: "12345" (five characters) is rejected and no email is
				// sent.
				Program.BootStrapper.ShowErrorMessage(Dialogs.SupportDialogInvalidPhoneErrorMessage, MessageBoxIcon.Error);

				return;
			}

			// The completed handler only reports errors, because bw_DoWork shows the success
			// message itself.
			System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
			bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bw_DoWork);
			bw.RunWorkerCompleted += (s, args) => { if (args.Error != null) Program.BootStrapper.ShowErrorMessage(args.Error.Message, MessageBoxIcon.Error); };
			bw.RunWorkerAsync();
		}

		private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			var companyProfile = Controller.Context.CompanyProfile;

			var message = new EmailMessage();
			message.Recipients = Dialogs.SupportEmail;
			message.Sender = companyProfile.FsAccount.Email;

			message.Subject = "Support call request";
			var body = string.Empty;
			// The contact-name line is added only for a non-empty name. The phone line always
			// follows, with a blank line after it.
			if (txtName.Text.Length > 0)
				body = "Contact name: " + txtName.Text + Environment.NewLine;
			body += "Phone: " + txtPhone.Text + Environment.NewLine + Environment.NewLine;
			body += "Company profile: " + companyProfile.Name + " (" + companyProfile.Number + ")" + Environment.NewLine;
			body += "Country: " + companyProfile.Country.Name;

			message.Body = body;

			// An exception here skips the confirmation below and reaches RunWorkerCompleted as
			// args.Error.
			Server.SendEmail(companyProfile.FsAccount.GetCredentials(), message);

			MessageBox.Show(Dialogs.SupportDialogCallbackRequestSent, Dialogs.SupportDialogCallbackRequestSentCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void lnkLaunchRemote_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			//start Teamviewer QS
			var tv = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TeamViewerQS_nl-idc78a4mrc.exe");
			// The path is built from the application base directory, not the current working
			// directory.
			Process.Start(tv);
		}

		private void lnkSupportEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			//open email from
			Process.Start("mailto:" + Dialogs.SupportEmail);
		}
		#endregion

	}
}
