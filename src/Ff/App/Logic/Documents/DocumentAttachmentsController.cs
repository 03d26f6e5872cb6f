/*
 * Drives a list of attachments shown in a view. LoadAttachments stores the collection and hands it
 * to the view, and creating from the dialog, creating from a dropped file and deleting all work on
 * that stored collection, so it must be loaded first. IsChangingAttachments is raised around each
 * change and cleared in a finally, so it is false again even when a change fails. OnToolClick ties
 * the toolbar to these steps and refreshes the view after each one.
 */
namespace Alrato.Ff.App.Logic.Documents {
	using System.IO;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	using DataObjects.NET;

	using Alrato.Data.Entities;
	using Alrato.Ff.App.Logic.Documents.Helpers;
	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Localization;

	/// <remarks>State-ful controller.</remarks>
	public class DocumentAttachmentsController : ControlControllerBase {
		
		#region Fields

		private DataObjectCollection<DocumentAttachment> current;
		private DocumentAttachment selectedAttachment;
		private Document selectedDocument;
		private bool isChangingAttachments;

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DocumentAttachmentsController(IDocumentAttachmentsView view)
			: base(view) {
		}

		#endregion

		#region Properties

		public IDocumentAttachmentsView View {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (IDocumentAttachmentsView)base.View; }
		}

		public Document SelectedDocument {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return selectedDocument; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { selectedDocument = value; }
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadAttachments(DataObjectCollection<DocumentAttachment> collection) {
			TrackerbirdHelper.FeatureTrack("DocumentAttachments", "LoadAttachments");
			current = collection;
			View.LoadAttachments(current);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DocumentAttachment CreateNew() {
			TrackerbirdHelper.FeatureTrack("DocumentAttachments", "CreateNewAttachment");
			try {
				IsChangingAttachments = true;
				ICreateDocumentAttachmentView ctlView;
				IControlFormView windowView = ShellController.BootStrapper.CreateViewInWindow<ICreateDocumentAttachmentView>(
					out ctlView);
				ctlView.Controller.Document = SelectedDocument;
				windowView.Text = Dialogs.CreateAttachmentCaption;
				if (windowView.ShowDialog(View) == DialogResult.OK)
					return current.Last();
				return null;
			} finally {
				IsChangingAttachments = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CreateNewFromDragAndDrop(string filepath) {
			TrackerbirdHelper.FeatureTrack("DocumentAttachments", "CreateNewFromDragDrop");
			// A dropped file must be an existing PDF of at most 20 MB, and the helper then also
			// rejects a path already in the collection. Failures are dropped silently. The title
			// is the file name, so C:\Scans\invoice.pdf gives invoice.pdf.
			if (DocumentAttachmentHelper.IsAttachmentValid(filepath, true)) {
				try {
					IsChangingAttachments = true;
					DocumentAttachmentHelper.CreateAttachment(
						Create, current, filepath, Path.GetFileName(filepath));
				} catch { }
				finally {
					IsChangingAttachments = false;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DeleteSelectedAttachment() {
			TrackerbirdHelper.FeatureTrack("DocumentAttachments", "DeleteSelectedAttachment");
			if (SelectedAttachment == null) return true;
			// The cached file is deleted before the entity is removed; the helper only logs file
			// errors, so the removal goes ahead regardless.
			ExecTransactionally(() => {
				DocumentAttachmentHelper.DeleteFromAttachmentsFolder(SelectedAttachment);
				current.Remove(SelectedAttachment);
			});
			// Always reports success; having no selection counts as nothing to delete.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnToolClick(string key) {
			switch (key) {
				case "New":
					var attachment = CreateNew();
					LoadAttachments(current);
					SelectedAttachment = attachment;
					break;
				case "Delete":
					try {
						// DeleteSelectedAttachment does not set the flag itself, so the toolbar
						// path sets it here.
						IsChangingAttachments = true;
						if (DeleteSelectedAttachment()) {
							LoadAttachments(current);
							SelectedAttachment = null;
						}
					} finally {
						IsChangingAttachments = false;
					}
					break;
			}
		}

		#endregion

		#region Properties

		public bool IsChangingAttachments {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return isChangingAttachments; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { isChangingAttachments = value; }
		}

		public DocumentAttachment SelectedAttachment {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return selectedAttachment; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				selectedAttachment = value;
				View.SelectAttachment(value);
			}
		}

		#endregion

	}

}
