/*
 * Backs the view for adding one attachment to a document; Document must be set before
 * AddAttachment or IsAttachmentValid is used, since both work on its Attachments collection.
 */
namespace Alrato.Ff.App.Logic.Documents {

	using System;
	using System.Runtime.CompilerServices;

	using Alrato.Data.Exceptions;
	using Alrato.Ff.App.Logic.Documents.Helpers;
	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Localization;

	public class CreateDocumentAttachmentController : ControlControllerBase {
		
		#region Fields

		private Document document;

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CreateDocumentAttachmentController(ICreateDocumentAttachmentView view)
			: base(view) {
		}

		#endregion

		#region Properties

		public ICreateDocumentAttachmentView View {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (ICreateDocumentAttachmentView)base.View; }
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DocumentAttachment AddAttachment(string filepath, string title) {
			TrackerbirdHelper.FeatureTrack("DocumentAttachment", "AddAttachment");
			try {
				// Any failure, including an invalid or duplicate file, goes to the bootstrapper's
				// exception handler, and the method then returns null instead of throwing.
				var da = DocumentAttachmentHelper.CreateAttachment(Create, Document.Attachments, filepath, title);
				da.SaveToOnlineStorage = UserSettings.Default.StoreAttachmentsOnline;
				return da;
			} catch (Exception e) {
				ShellController.BootStrapper.HandleException(this, new ExceptionEventArgs(e));
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsAttachmentValid(string file) {
			// Non-strict check: the file must exist, be at most 20 MB and not already be attached,
			// and any extension is accepted.
			return DocumentAttachmentHelper.IsAttachmentValid(file, false, Document.Attachments);
		}

		#endregion

		#region Properties

		public Document Document {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return document; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { document = value; }
		}

		#endregion

	}

}
