namespace Alrato.Ff.App.Logic.Shared
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.IO;

	using DataObjects.NET;
	using PerpetuumSoft.Reporting.DOM;

	using Alrato.Ff.Core.Exceptions;
	using Alrato.Ff.Core.Reporting;

	/// <summary>
	/// The print preview controller.
	/// </summary>
	public class PrintPreviewController : ControlControllerBase
	{
		/// <summary>
		/// Raised when printed.
		/// </summary>
		public event EventHandler Printed;

		/// <summary>
		/// Raised when exported.
		/// </summary>
		public event EventHandler Exported;

		private Document _currentPreviewDocument;
		private string _documentName;
		private RenderDocumentHandler _documentHandler;

		/// <summary>
		/// Initializes a new instance of the <see cref="PrintPreviewController"/> class.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		public PrintPreviewController(IPrintPreviewView view)
			: base(view)
		{
		}

		/// <summary>
		/// Gets the view.
		/// </summary>
		public IPrintPreviewView View
		{
			get { return (IPrintPreviewView)base.View; }
		}

		#region Methods

		/// <summary>
		/// Shows the document.
		/// </summary>
		/// <param name="documentHandler">
		/// The document handler.
		/// </param>
		/// <param name="documentName">
		/// The document name.
		/// </param>
		public void ShowDocument(RenderDocumentHandler documentHandler, string documentName)
		{
			if (documentHandler == null)
			{
				throw new ArgumentNullException("documentHandler");
			}

			this._documentHandler = documentHandler;

			// The preview is rendered at once, and the handler is kept so that printing and export
			// can render again for their own targets.
			this._currentPreviewDocument = documentHandler(RenderTarget.Preview);

			this._documentName = documentName;

			this.View.ShowDocument(this._currentPreviewDocument);
		}

		/// <summary>
		/// On tool click.
		/// </summary>
		/// <param name="key">
		/// The key.
		/// </param>
		public void OnToolClick(string key)
		{
			DataObjects.NET.Session.TransactionalOperation printDocument = null;
			DataObjects.NET.Session.TransactionalOperation exportDocument = null;

			switch (key)
			{
				case "Print":
					System.Drawing.Printing.PrinterSettings settings;

					if (this.View.Print(out settings))
					{
						// A new document is rendered for the printer rather than reusing the
						// preview instance.
						ReportingUtils.PrintDocument(this._documentHandler(RenderTarget.Printer), settings);

						if (this.Printed != null)
						{
							if (printDocument == null)
							{
								printDocument = delegate { this.Printed(this, EventArgs.Empty); };
							}

							// Printed handlers run inside a transaction, so any data they change
							// is part of it.
							this.ExecTransactionally(printDocument);
						}
					}

					break;

				case "Export":
					Document doc = this._documentHandler(RenderTarget.Pdf);

					string fileName;

					// Nothing happens if the PDF render returns null or the user cancels the file
					// dialog.
					if (doc != null && this.View.Export(this._documentName, out fileName))
					{
						try
						{
							File.WriteAllBytes(fileName, ReportingUtils.GetPdf(doc));
						}
						catch (IOException ex)
						{
							// An IOException while writing is rethrown as FileInUseException, for
							// example when the target file is open elsewhere; the Exported event
							// is then not raised.
							throw new FileInUseException(ex);
						}

						if (this.Exported != null)
						{
							if (exportDocument == null)
							{
								exportDocument =
									delegate
									{
										this.Exported(this, new ExportedEventArgs(fileName));
									};
							}

							this.ExecTransactionally(exportDocument);
						}

						try
						{
							var psi = new ProcessStartInfo(fileName) { UseShellExecute = true };

							// The exported file is opened with its shell association; if that
							// fails with Win32Exception, for example because no PDF viewer is
							// registered, the error is ignored, since the file has already been
							// written.
							Process.Start(psi);
						}
						catch (Win32Exception)
						{
						}
					}

					break;

				case "Close":
					this.CloseForm();
					break;

				default:
					// else do nothing
					break;
			}
		}

		#endregion

		/// <summary>
		/// Received when a document has been exported.
		/// </summary>
		public class ExportedEventArgs : EventArgs
		{
			/// <summary>
			/// The export filename.
			/// </summary>
			public string Filename { get; private set; }

			/// <summary>
			/// Initializes a new instance of the <see cref="PrintPreviewController.ExportedEventArgs"/> class.
			/// </summary>
			/// <param name="filename">The filename.</param>
			public ExportedEventArgs(string filename)
			{
				this.Filename = filename;
			}
		}
	}
}
