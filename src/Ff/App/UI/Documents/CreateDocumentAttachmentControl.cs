/*
 * Lets the user pick a PDF file and a title for it, then passes both to
 * CreateDocumentAttachmentController; a non-null result from AddAttachment closes the hosting form
 * with OK.
 */
using System.IO;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Documents
{
	public partial class CreateDocumentAttachmentControl : ControlBase, ICreateDocumentAttachmentView
	{
		public CreateDocumentAttachmentControl()
		{
			InitializeComponent();

			btnAddAttachment.Text = Dialogs.AddAttachmentButton;
			btnBrowse.Text = Dialogs.BrowseButton;
			fileTitleLabel.Text = Dialogs.AttachmentTitle + ":";
		}

		protected override ControlControllerBase CreateController()
		{
			return new CreateDocumentAttachmentController(this);
		}

		public new CreateDocumentAttachmentController Controller
		{
			// The cast holds because CreateController supplies this controller type.
			get { return (CreateDocumentAttachmentController) base.Controller; }
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			var fd = new OpenFileDialog();
			fd.Filter = "PDF|*.pdf";
			if (fd.ShowDialog() == DialogResult.OK)
			{
				tbAttachmentPath.Text = fd.FileName;
				// The title defaults to the file name without its extension, so Invoice 12.pdf
				// gives Invoice 12.
				tbFileTitle.Text = Path.GetFileNameWithoutExtension(fd.FileName);
			}
		}

		private void btnAddAttachment_Click(object sender, System.EventArgs e)
		{
			var attachment = Controller.AddAttachment(tbAttachmentPath.Text, tbFileTitle.Text);
			// A null result keeps the form open; otherwise the form's result is set to OK before
			// it closes.
			if (attachment != null)
			{
				FormController.View.DialogResult = DialogResult.OK;
				Controller.CloseForm();
			}
		}

		private void tbAttachmentPath_ValueChanged(object sender, System.EventArgs e)
		{
			// The add button stays disabled until a path is entered, matching its disabled state
			// in the designer.
			btnAddAttachment.Enabled = tbAttachmentPath.Text.Length > 0;
		}

		#region Overrides.

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Overrides.
	}
}
