/*
 * Drives the shared behaviour of document editing screens: loading a document into its view,
 * handling toolbar commands for print, preview, PDF export, e-mail, copy, finalise, related
 * documents and plugin actions, and changing document status. Most output paths follow one order:
 * an optional finalised warning for invoices and credit notes, then SetStatusToSent, then work
 * only if the document is Sent afterwards. Rendering goes through the session's ReportingService,
 * and PrintRelatedCancellationNotes can replace the single rendered report with merged PDF bytes
 * of an invoice and its cancellation notes. User settings decide whether attachments are appended
 * into the PDF or copied beside it, and whether PDFs are archived. State is shared through
 * SelectedObject, which the commands read when they run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using DataObjects.NET.Exceptions;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Data.Exceptions;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.App.Logic.PluginModel;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Sql;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Alrato.Ff.App.Logic.Documents;

using Strings = Alrato.Ff.Localization.Strings;
using Errors = Alrato.Ff.Localization.Errors;
using Dialogs = Alrato.Ff.Localization.Dialogs;
using PerpetuumSoft.Reporting.Export.Pdf;
using iTextSharp.text.pdf;
using Trackerbird;
using DataObject = DataObjects.NET.DataObject;
using Utils = Alrato.Data.Utils;

namespace Alrato.Ff.App.Logic.Documents {
	/// <summary>
	/// Base for controllers whose selected object is a Document; derived classes supply the
	/// new-object caption, number series kind and plugin context that creation, copying and plugin
	/// actions use.
	/// </summary>
	public abstract class DocumentController : VoucherController {
		/// <summary>
		/// Narrows the base view with a cast, so the view given to the constructor must implement
		/// IDocumentView.
		/// </summary>
		public new IDocumentView View {
			get { return (IDocumentView) base.View; }
		}

		/// <summary>
		/// Both accessors go through the base property; the getter casts, so a selected object that
		/// is not a Document throws InvalidCastException.
		/// </summary>
		public new Document SelectedObject {
			get => (Document) base.SelectedObject;
			set => base.SelectedObject = value;
		}

		public abstract String NewObjectCaption {
			get;
		}

		public abstract NumberSeriesType NumberSeriesUsage {
			get;
		}

		/// <summary>
		/// Matched bitwise against each plugin action's SupportedContext when actions are
		/// registered, and handed to actions when they run.
		/// </summary>
		protected abstract Alrato.Ff.App.Api.ApplicationContext CurrentApplicationContext {
			get;
		}

		[SuppressMessage( "Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures" )]
		protected DocumentController(IDocumentView view)
			: base(view) {
		}

		/// <summary>
		/// Fills the address chooser from the current document's customer; with no document the
		/// chooser gets null addresses and a null current address. UseAddress is passed as the
		/// callback that receives the user's pick.
		/// </summary>
		private void LoadAddress() {
			Address documentAddress = SelectedObject?.Address;

			if(SelectedObject != null) {
				View.AddressChooser.SetCustomer(SelectedObject.Customer);
			}

			View.AddressChooser.Load(SelectedObject?.Customer?.Addresses, documentAddress, UseAddress);
		}

		/// <summary>
		/// Stores a snapshot of the chosen address on the document, so later edits to the
		/// customer's address do not change it; a null choice clears it. A customer without a
		/// billing address gets the chosen live address as its billing address.
		/// </summary>
		private void UseAddress(Address address) {
			// Als het in SelectedObject is gewijzigd, moet het wel opgeslagen worden!
			if(SelectedObject != null) {
				SelectedObject.Address = address?.GetSnapshot();
				if(SelectedObject.Customer != null && SelectedObject.Customer.BillingAddress == null) {
					SelectedObject.Customer.BillingAddress = address;
				}
			}
		}

		/// <summary>
		/// A null object shows Draft, no number and a locked view; the address chooser and the
		/// send-provider menu are refreshed for every loaded object, null included.
		/// </summary>
		protected override void OnLoadObject(DataObject obj) {
			base.OnLoadObject(obj);
			Document document = (Document)obj;
			View.Messages.LoadDocument(document);
			View.SetStatus(obj == null ? DocumentStatus.Draft : document.Status);
			View.SetNumber(obj == null ? (int?)null : document.Number);
			View.SetLocked(document == null || document.IsLocked);
			LoadAddress();
			View.UpdateSendProvidersMenuActions(document);
		}

		/// <summary>
		/// Tracking and the base handling run first, then the document commands below, then the
		/// prefixed keys. Plugin action keys are tracked under one generic name instead of their
		/// own key.
		/// </summary>
		public override void OnToolClick( string key ) {
			if(!key.StartsWith("Action_")) {
				TrackerbirdHelper.FeatureTrack("DocumentTool", key.Clone().ToString());
			}
			else {
				TrackerbirdHelper.FeatureTrack("DocumentTool", "CustomAction");
			}

			base.OnToolClick(key);
			bool flag;
			switch(key) {
				case "PrintPreview":
					ShowPrintPreview();
					break;
				case "Print":
				case "PrintCopy":
					TrackValues(SelectedObject);
					TrackerbirdHelper.FeatureTrack("DocC", "Print");
					// For invoices and credit notes a non-copy print needs the finalised warning
					// confirmed first; copies and other document types print directly. The
					// cancellation-note question is asked before Print opens its print dialog,
					// because it is evaluated as an argument.
					flag = key == "PrintCopy";
					if (!flag && (SelectedObject is Invoice || SelectedObject is CreditNote)) {
						if (!ShellController.ShowFinalisedWarningMessage(SelectedObject.Status, true)) break;
						Print(flag, ShowCancellationNoteWarningMessage());
						break;
					}
					Print(flag, ShowCancellationNoteWarningMessage());
					break;

				case "ExportToPdf":
				case "ExportCopyToPdf":
				{
					TrackValues(SelectedObject);
					TrackerbirdHelper.FeatureTrack("DocC", "ExpPdf");
					flag = key == "ExportCopyToPdf";
					// Export goes ahead for copies, for documents other than invoices and credit
					// notes, or after the finalised warning is confirmed; the cancellation-note
					// question comes before the save dialog.
					if(flag || !(SelectedObject is Invoice || SelectedObject is CreditNote) ||
						ShellController.ShowFinalisedWarningMessage(SelectedObject.Status, true)) {
						bool printCancellationNote = ShowCancellationNoteWarningMessage();
						string suggestion = VoucherHelper.SuggestedFilename(SelectedObject, flag);
						if (View.ExportPdf(suggestion, out string savename)) {
							var settings = new ReportProperties(RenderTarget.Pdf, isCopy: flag, consistent: UserSettings.Default.ConsistentReportQuantity);
							// Captured before the status change, so only documents exported from
							// Draft are archived afterwards.
							bool wasDraft = SelectedObject.Status == DocumentStatus.Draft;
							SetStatusToSent(SelectedObject);

							// If the status is set to sent, it can mean two things:
							// 1. Status is automatically set to sent when the Document had no status
							// 2. The Document was in Draft and the normal procedure for the document (Confirmation or Confirmed) result in a normal “Sent” document.
							// In both cases, we can create the PDF
							if (SelectedObject.Status == DocumentStatus.Sent) {
								// Merge related cancellation note(s) to the original invoice
								List<byte[]> mergedDocument = PrintRelatedCancellationNotes(printCancellationNote, settings);

								// Save the export
								PerpetuumSoft.Reporting.DOM.Document document = null;
								// Rendered even when a merged result exists; in that case the
								// merged bytes are what gets written.
								document = Session.GetService<ReportingService>().RenderDocument(SelectedObject, settings);

								#region Tracking code
								TrackerbirdHelper.FeatureTrack("Layout", SelectedObject.DocumentLayout.TemplateResolved);
								#endregion

								// With the setting on, attachments are appended into the saved
								// PDF; otherwise the PDF is written first and each attachment is
								// copied beside it and opened.
								if (UserSettings.Default.PrintAttachmentsWithDocument) {
									// Append the attachments to the saved PDF
									DocumentAttachmentHelper.AppendAttachmentsToFile(Context, SelectedObject,
										mergedDocument != null ? ReportingUtils.MergePDFs(mergedDocument) : ReportingUtils.GetPdf(document), savename);
								}
								else {
									File.WriteAllBytes(savename, mergedDocument != null ? ReportingUtils.MergePDFs(mergedDocument) : ReportingUtils.GetPdf(document));
									foreach (var attachment in SelectedObject.Attachments) {
										// A missing attachment stops the loop with
										// FileNotFoundException; the main PDF has already been
										// written at that point.
										var attachmentFile = DocumentAttachmentHelper.GetAttachment(Context, attachment.Guid, true);
										if (attachmentFile == null) {
											throw new FileNotFoundException(string.Format(Strings.AttachmentNotFound, attachment.Title));
										}
										try {
											var msaSavename = Path.Combine(Path.GetDirectoryName(savename), attachment.Filename);

											// When a file of that name exists, the user picks
											// another name, suggested with a " (2)" suffix;
											// cancelling that dialog skips only this attachment.
											if (File.Exists(msaSavename)) {
												if (!View.ExportPdf(Path.GetFileNameWithoutExtension(msaSavename) + " (2)", out msaSavename))
													continue;
											}

											File.Copy(attachmentFile, msaSavename, true);

											// Opens the copy through the shell association; a
											// Win32Exception, such as when no program is
											// registered for the file type, is ignored so the
											// export still completes.
											try {
												var psi = new ProcessStartInfo(msaSavename) { UseShellExecute = true };
												Process.Start(psi);
											}
											catch (Win32Exception) { }
										}
										catch (IOException ex) {
											// Copy failures become FileInUseException, which also
											// ends the loop for the remaining attachments.
											throw new FileInUseException(ex);
										}
									}
								}

								// The main PDF is opened the same way, after all attachments are
								// handled.
								try {
									var psi = new ProcessStartInfo(savename) { UseShellExecute = true };
									Process.Start(psi);
								}
								catch (Win32Exception) { }

								if (wasDraft) {
									PdfArchivingHelper.BackupPdfIfEnabled(SelectedObject, savename);
								}
							}
						}
					}
					break;
				}

				case "SendPdfEmail":
				case "SendPdfCopyEmail":
					TrackValues(SelectedObject);
					flag = key == "SendPdfCopyEmail";
					TrackerbirdHelper.FeatureTrack("DocC", "SendPdf");
					SendEmail(flag, true);
					break;

				case "CopyDocument":
					TrackerbirdHelper.FeatureTrack("DocC", "CopyDoc");

					// The user chooses the series first; null means the choice was cancelled and
					// nothing is copied. Returning here also skips the prefixed-key handling,
					// which cannot match this key.
					NumberSeries numberSeries = GetNumberSeries(NumberSeriesUsage, NewObjectCaption);
					if(numberSeries == null) {
						return;
					}

					Document original = SelectedObject;
					// The selection is cleared before copying; the original stays reachable
					// through the local.
					SelectedObject = null;

					var newDocument = original.Copy(numberSeries, false, false, true);
					// Only invoices get their attachment files cloned to the copy; the copy is
					// then opened as its own voucher.
					if (newDocument is Invoice) { DocumentAttachmentHelper.CloneAttachments(Context, original, newDocument); }
					ShellController.OpenVoucher(newDocument);
					break;

				case "FinalizeDocument":
					TrackerbirdHelper.FeatureTrack("DocC", "FinalizeDoc");
					TrackValues(SelectedObject);
					
					// Invoices and credit notes are finalised only after the warning is confirmed;
					// other types go straight to SetStatusToSent, which changes only a document
					// whose status value is 0.
					if((SelectedObject is Invoice || SelectedObject is CreditNote)) {
						if (ShellController.ShowFinalisedWarningMessage(SelectedObject.Status, true)) {
							SetStatusToSent(SelectedObject);
						}
					} else {
						SetStatusToSent(SelectedObject);
					}
					break;
			}

			// Individual document tasks for layout simplicity
			if(key.StartsWith("RelatedDocument_")) {
				// The text after the first underscore is a voucher ID; for "RelatedDocument_42"
				// the object with ID 42 is fetched from the session and opened.
				ShellController.OpenVoucher((Voucher)Session[long.Parse(key.Split('_')[1])]);
			} else if(key.StartsWith( "Action_" ) ) {

				// The text after the first underscore must parse as a Guid, otherwise the Guid
				// constructor throws FormatException. Inactive plugins are searched too; an
				// unknown ID does nothing.
				Guid actionId = new Guid(key.Split('_')[1]);
				var pluginBridge = this.ShellController.BootStrapper.PluginBridge;
				if(pluginBridge.Actions.TryGet(actionId, out var iAction, includeInactivePlugins: true)) {
					// The document, and for item documents the selected item, are wrapped for the
					// plugin; a controller without items passes a null item.
					var wrapperContext = pluginBridge.CreateEntityWrapperContext();
					IDocument wrappedDocument = wrapperContext.Get<IDocument>(this.SelectedObject);
					IItem wrappedItem = null;

					if(this is ItemsDocumentController itemsDocumentController) {
						wrappedItem = wrapperContext.Get<IItem>(itemsDocumentController.View.Items.View.SelectedItem);
					}

					iAction.Run( new DefaultActionRunArguments( this.CurrentApplicationContext, new[] { wrappedDocument }, wrappedItem ) );
				}
			}
		}

		/// <summary>
		/// Track actions for generic reconstruction of usage patterns.
		/// </summary>
		/// <param name="doc"></param>
		private void TrackValues(Document doc) {
			// Only invoices are tracked; totals are sent cast to double, and a zero VAT total also
			// records NoVat.
			if(doc is Invoice) {
				Invoice inv = (Invoice) doc;
				TrackerbirdHelper.FeatureTrack("InvoiceStat", "GrossTotal", (double) inv.GrossTotal);
				TrackerbirdHelper.FeatureTrack("InvoiceStat", "NetTotal", (double) inv.NetTotal);
				TrackerbirdHelper.FeatureTrack("InvoiceStat", "VatTotal", (double) inv.VatTotal);

				if(inv.VatTotal == 0) {
					TrackerbirdHelper.FeatureTrack("InvoiceStat", "NoVat");
				}
			}
		}

		/// <summary>
		/// Physical attachment copies are deleted only for invoices and only after the base
		/// confirmation succeeds; the method returns the base result.
		/// </summary>
		protected override bool ConfirmRemove(DataObject obj) {
			if (base.ConfirmRemove(obj)) {
				if (obj is Invoice invoice) {
					// When a file is deleted from the database, we also delete physical copies of it.
					foreach (var attachment in invoice.Attachments) {
						DocumentAttachmentHelper.DeleteFromAttachmentsFolder(attachment);
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Uses the system mail client when the MAPI setting is on, otherwise the server-based send
		/// dialog. Both paths keep the same order: finalised warning for invoices and credit notes,
		/// SetStatusToSent, send only if now Sent, and undo on failure.
		/// </summary>
		private void SendEmail(bool isCopy, bool showFinalise) {
			if(UserSettings.Default.UseMapiClientForEmails) {
				TrackerbirdHelper.FeatureTrack("DocC", "MailMapi");

				try {
					var prevStatus = SelectedObject.Status;
					bool executed = true;
					if (SelectedObject is Invoice || SelectedObject is CreditNote) {
						executed = ShellController.ShowFinalisedWarningMessage(SelectedObject.Status, showFinalise);
					}
					if (executed) {
						SetStatusToSent(SelectedObject);

						if (SelectedObject.Status == DocumentStatus.Sent) {
							if (SendEmailController.ShowDefaultEmailClient(SelectedObject, Context, isCopy, ShowCancellationNoteWarningMessage())) {
								MessageBox.Show(View, Strings.SendEmailSuccess, ShellController.View.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else {
								// On failure, an invoice that was Draft loses its account entry
								// transfers and goes back to Draft; RevertStatus leaves documents
								// with any other previous status as they are.
								ShellController.BootStrapper.ShowDismissableDialog(DismissableMessageHelper.Keys.EmailNotSent, string.Format(Errors.GenericEmailError, SelectedObject.Name),
									Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
								if (SelectedObject is Invoice && prevStatus == DocumentStatus.Draft) {
									Invoice tempInvoice = (Invoice)SelectedObject;
									AccountService.DeleteAccountEntryTransfers(tempInvoice);
								}
								RevertStatus(SelectedObject, prevStatus);
							}
						}
					}
				}
				catch (CustomerIsNotSetException ex) {
					// The exception's own message is preferred; an empty one falls back to the
					// localized default.
					string customMessage = ex.Message;
					string defaultMessage = Strings.CustomerIsNotSetException;
					string message = (string.IsNullOrEmpty(customMessage)) ? defaultMessage : customMessage;
					MessageBox.Show(message, Strings.CustomerIsNotSetExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				catch (FileNotFoundException iofex) {
					BootStrapper.LogError(iofex, false);
					MessageBox.Show(iofex.Message, iofex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				catch (Exception ex) {
					// Any other failure is logged and treated as an unavailable mail client;
					// choosing Yes retries through the server dialog, which runs its own finalised
					// warning and status change.
					BootStrapper.LogError(ex, false);
					DialogResult doAlternative = MessageBox.Show(Strings.MapiClientNotFoundMessage, Strings.MapiClientNotFoundTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if(doAlternative == DialogResult.Yes) {
						TrackerbirdHelper.FeatureTrack("DocC", "MailFS2");
						SendEmailUsingGalsarixServer(isCopy, showFinalise);
					}
				}
			}
			else {
				TrackerbirdHelper.FeatureTrack("DocC", "MailFS");
				SendEmailUsingGalsarixServer(isCopy, showFinalise);
			}
		}

		/// <summary>
		/// The send dialog is created and given the document ID and copy flag before the status
		/// change; it is shown only if the document ends up Sent, and OK counts as a successful
		/// send.
		/// </summary>
		private void SendEmailUsingGalsarixServer(bool isCopy, bool showFinalise) {
			ISendEmailView iSendEmailView;
			IControlFormView iFormView = ShellController.BootStrapper.CreateViewInWindow<ISendEmailView>(out iSendEmailView);

			iSendEmailView.DocumentIsCopy = isCopy;
			iSendEmailView.Controller.DocumentId = SelectedObject.ID;

			var prevStatus = SelectedObject.Status;
			bool executed = true;
			if (SelectedObject is Invoice || SelectedObject is CreditNote) {
				executed = ShellController.ShowFinalisedWarningMessage(SelectedObject.Status, showFinalise);
			}
			if (executed) {
				SetStatusToSent(SelectedObject);

				if (SelectedObject.Status == DocumentStatus.Sent) {
					iSendEmailView.ShowCheckCancellation(UserSettings.Default.EnableCancellationNotes);
					if (iFormView.ShowDialog(View) == DialogResult.OK) {
						MessageBox.Show(View, Strings.SendEmailSuccess, ShellController.View.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else {
						ShellController.BootStrapper.ShowDismissableDialog(DismissableMessageHelper.Keys.EmailNotSent, string.Format(Errors.GenericEmailError, SelectedObject.Name),
							Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
						if (SelectedObject is Invoice && prevStatus == DocumentStatus.Draft) {
							Invoice tempInvoice = (Invoice)SelectedObject;
							AccountService.DeleteAccountEntryTransfers(tempInvoice);
						}
						RevertStatus(SelectedObject, prevStatus);
					}
				}
			}
		}

		public void Print(bool isCopy, bool printCancellationNotes) {
			PrinterSettings printerSettings;
			// Returns early when the print dialog is cancelled, before any other question or
			// change.
			if(!ShellController.ShowPrintDialog(out printerSettings)) return;

			Document document = SelectedObject;
			var printProperties = new ReportProperties(RenderTarget.Printer, isCopy: isCopy, consistent: UserSettings.Default.ConsistentReportQuantity);

			// Merge related cancellation note(s) to the original invoice
			List<byte[]> mergedDocument = PrintRelatedCancellationNotes(printCancellationNotes, printProperties);

			// Attachments print when the setting is on; otherwise, only if the document has
			// attachments, the user is asked, with No as default and Cancel aborting before the
			// status changes.
			bool printAttachment = UserSettings.Default.PrintAttachmentsWithDocument;
			if(!printAttachment && document.Attachments.Any()) {
				var result = MessageBox.Show(Strings.AskUserToIncludeAttachmentsText, Strings.AskUserToIncludeAttachmentsTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if(result == DialogResult.Cancel) return;
				printAttachment = result == DialogResult.Yes;
			}

			// The status change runs in a transaction; nothing is printed unless the document is
			// Sent afterwards.
			ExecTransactionally(delegate { SetStatusToSent(document); });

			if(SelectedObject.Status == DocumentStatus.Sent) {
				PerpetuumSoft.Reporting.DOM.Document generatedReport = null;

				// Only print to printer when not merging with cancellation note(s)
				if (mergedDocument == null) {
					// With merged cancellation notes, no report is rendered or sent to the printer
					// here and generatedReport stays null; the merged bytes feed the autosave
					// below.
					generatedReport = Session.GetService<ReportingService>().RenderDocument(document, printProperties);
					ReportingUtils.PrintDocument(generatedReport, printerSettings);
				}

				if (printAttachment) {
					PrintAttachments(document);
				}

				#region Tracking code
				TrackerbirdHelper.FeatureTrack("Layout", document.DocumentLayout.TemplateResolved);
				#endregion

				#region PDF auto saving (when enabled)
				if (document.Status == DocumentStatus.Sent && UserSettings.Default.SavePDFs) { // Only save PDF's if the Document is really set to Sent.
					// The suggested filename plus ".pdf" is mapped to the backup location, whose
					// folder is created when missing.
					string autosaveFilename = VoucherHelper.SuggestedFilename(document, isCopy);
					autosaveFilename = PdfArchivingHelper.GetActualPdfBackupFilePath(autosaveFilename + ".pdf");

					#region Directory for saving PDFs doesn't exist creation code
					if (!Directory.Exists(Directory.GetParent(autosaveFilename).FullName)) {
						Directory.CreateDirectory(Directory.GetParent(autosaveFilename).FullName);
					}
					#endregion

					// Appending follows the user setting, not the answer given to the attachment
					// question above.
					if (UserSettings.Default.PrintAttachmentsWithDocument) {
						DocumentAttachmentHelper.AppendAttachmentsToFile(Context,
							document,
							mergedDocument != null ? ReportingUtils.MergePDFs(mergedDocument) : ReportingUtils.GetPdf(generatedReport),
							autosaveFilename);
					}
					else {
						File.WriteAllBytes(autosaveFilename, mergedDocument != null ? ReportingUtils.MergePDFs(mergedDocument) : ReportingUtils.GetPdf(generatedReport));
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Prints the attachments of a document.
		/// </summary>
		/// <param name="document"></param>
		private void PrintAttachments(Document document) {
			// Each attachment is printed from a temporary file; attachments whose file cannot be
			// resolved are skipped.
			foreach(DocumentAttachment attachment in document.Attachments) {
				var attachmentFilePath = DocumentAttachmentHelper.GetTempAttachmentFile(Context, attachment, false);
				if (attachmentFilePath != null) { ReportingUtils.PrintFile(attachmentFilePath); }
			}
		}

		public virtual void ShowPrintPreview() {
			var reportingService = Session.GetService<ReportingService>();
			var document = SelectedObject;

			// The preview renders on demand for whichever render target it asks for, never as a
			// copy.
			var controller = ShellController.ShowPrintPreview((t) => reportingService.RenderDocument(document, new ReportProperties(t, isCopy: false, consistent: UserSettings.Default.ConsistentReportQuantity)),
					VoucherHelper.SuggestedFilename(document));
			// Captured when the preview opens and read by both handlers below.
			bool doBackup = document.Status == DocumentStatus.Draft;

			// On print, a Draft document gets a freshly rendered PDF archived, and the user is
			// asked about attachments whenever there are any; only Yes prints them, regardless of
			// the attachment setting.
			controller.Printed += (sender, e) => {
				if(doBackup) {
					PdfArchivingHelper.BackupPdfIfEnabled(document, ReportingUtils.GetPdf(reportingService.RenderDocument(document, new ReportProperties(RenderTarget.Pdf, isCopy: false, consistent: UserSettings.Default.ConsistentReportQuantity))));
				}

				if(document.Attachments.Any()) {
					var result = MessageBox.Show(Strings.AskUserToIncludeAttachmentsText, Strings.AskUserToIncludeAttachmentsTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					if(result == DialogResult.Yes) {
						PrintAttachments(document);
					}
				}
			};

			controller.Exported += (sender, e) => {
				var filename = ((PrintPreviewController.ExportedEventArgs)e).Filename;

				if (UserSettings.Default.PrintAttachmentsWithDocument) {
					string tempFilePath;
					// The exported file is copied to a temporary file first, because it serves as
					// both the source and the destination of the append.
					try {
						tempFilePath = Path.GetTempFileName();
						File.Copy(filename, tempFilePath, true);
					}
					catch (IOException ex) {
						throw new FileInUseException(ex);
					}

					// Append the attachments to the saved PDF
					DocumentAttachmentHelper.AppendAttachmentsToFile(Context, SelectedObject, tempFilePath, filename);

					// Remove the temporary file
					try {
						// Cleanup failures are ignored; the export has already been written.
						if (File.Exists(tempFilePath)) { File.Delete(tempFilePath); }
					}
					catch { }
				}
				else {
					// Same beside-the-file copying as the PDF export command, with the preview's
					// own save dialog used for renaming.
					foreach (var attachment in document.Attachments) {
						var attachmentFile = DocumentAttachmentHelper.GetAttachment(Context, attachment.Guid, true);
						if (attachmentFile == null) {
							throw new FileNotFoundException(string.Format(Strings.AttachmentNotFound, attachment.Title));
						}
						try {
							var savename = Path.Combine(Path.GetDirectoryName(filename), attachment.Filename);

							if (File.Exists(savename)) {
								if (!controller.View.Export(Path.GetFileNameWithoutExtension(savename) + " (2)", out savename))
									continue;
							}

							File.Copy(attachmentFile, savename, true);

							try {
								var psi = new ProcessStartInfo(savename) { UseShellExecute = true };
								Process.Start(psi);
							}
							catch (Win32Exception) { }
						}
						catch (IOException ex) {
							throw new FileInUseException(ex);
						}
					}
				}

				if (doBackup) {
					PdfArchivingHelper.BackupPdfIfEnabled(document, filename);
				}
			};
		}

		#region static

		/// <summary>
		/// Throws when the company profile has no current license. Only a status whose numeric
		/// value is 0 becomes Sent; any other status is left alone, so callers check for Sent
		/// afterwards.
		/// </summary>
		protected static void SetStatusToSent(Document document) {
			// Make sure that it's possible to check for a valid license.
			if(document.CompanyProfile.CurrentLicense == null)
				throw new ValidLicenseNotFoundException(document.CompanyProfile);

			if(document.Status == 0) {
				document.SetStatus(DocumentStatus.Sent);
			}
		}

		/// <summary>
		/// Null is a no-op. Only a previous Draft status is restored; for any other previous status
		/// the document keeps its current one, after the same license check as SetStatusToSent.
		/// </summary>
		protected static void RevertStatus(Document document, DocumentStatus previousStatus) {
			if(document == null) return;

			// Make sure that it's possible to check for a valid license.
			if(document.CompanyProfile.CurrentLicense == null)
				throw new ValidLicenseNotFoundException(document.CompanyProfile);

			if (previousStatus == DocumentStatus.Draft) {
				document.SetStatus(DocumentStatus.Draft);
			}
		}

		#endregion

		/// <summary>
		/// Customer and reference are copied only when the customer actually changes, so
		/// reselecting the same customer keeps the current reference; the address chooser reloads
		/// in every case.
		/// </summary>
		protected override void OnCustomerSet(Customer customer) {
			base.OnCustomerSet(customer);

			Document document = SelectedObject;
			if (document != null) {
				if (document.Customer != customer) {
					document.Customer = customer;
					document.CustomerReference = customer.CustomerReference;
				}
			}

			LoadAddress();
		}

		/// <summary>
		/// Does nothing with no document or an unchanged status. Any answer other than Yes, a
		/// failed transaction or a locked object puts the view back to the document's real status.
		/// </summary>
		public void SetStatus(DocumentStatus status) {
			Document document = SelectedObject;
			if(document != null && status != document.Status) {
				string message = Strings.SetStatusWarningText;
				// Moving an invoice from Sent back to Draft gets its own warning text.
				if (document is Invoice && status == DocumentStatus.Draft && document.Status == DocumentStatus.Sent) {
					message = Strings.SetInvoiceStatusWarningText;
				}
				DialogResult dlgResult = MessageBox.Show(View, message, Strings.SetStatusWarningTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				try {
					if(dlgResult != DialogResult.Yes || !TryExecTransactionally(delegate { document.SetStatus(status, UserSettings.Default.AllowReopeningOfClosedDocuments); }, true)) {
						// Show the status the document actually has.
						View.SetStatus(document.Status);
					}
				}
				catch (ObjectIsLockedException) {
					View.SetStatus(document.Status);
				}
				// Checks the status after the attempt, not the requested one, and archives a newly
				// rendered PDF when it is Sent and saving is enabled.
				if (document.Status == DocumentStatus.Sent && UserSettings.Default.SavePDFs) {
					ReportingService reportingService = Session.GetService<ReportingService>();
					PdfArchivingHelper.BackupPdfIfEnabled(document, ReportingUtils.GetPdf(reportingService.RenderDocument(
						document, new ReportProperties(RenderTarget.Pdf, isCopy: false, consistent: UserSettings.Default.ConsistentReportQuantity))));
				}
			}
		}

		protected override string VoucherLockedInfoBarContent() {
			// A closing entry takes precedence; quotes report their quote status against the quote
			// Draft value, other documents their document status against Draft.
			IAccountEntry entry = SelectedObject as IAccountEntry;
			if(entry != null && entry.ClosingEntry != null) {
				return string.Format(Strings.DocumentLockedBecauseOfClosingEntry, SelectedObject, entry.ClosingEntry);
			}
			if(SelectedObject is Quote)
				return string.Format(Strings.DocumentLockedBecauseOfStatus, SelectedObject, ((Quote)SelectedObject).QuoteStatus.GetEnumAlias(), QuotesStatus.Draft.GetEnumAlias());
			return string.Format(Strings.DocumentLockedBecauseOfStatus, SelectedObject, SelectedObject.Status.GetEnumAlias(), DocumentStatus.Draft.GetEnumAlias());
		}

		public void GotoNumber(int number) {
			Type queryType = ObjectType;
			// Invoices and cancellation notes are looked up through CancellableDocument, so the
			// lookup covers both types; no match leaves the selection as it was.
			if(ObjectType == typeof(Invoice) || ObjectType == typeof(CancellationNote)) {
				queryType = typeof(CancellableDocument);
			}
			Document result = Lookup.Document(Context.CompanyProfile, queryType, number);

			if(result != null) {
				SelectedObject = result;
			}
		}

		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile) {
			// Country and company lists are loaded into the view before the base handler runs.
			View.LoadCountryRelatedLists(companyProfile.Country);
			View.LoadCompanyProfileRelatedLists(companyProfile);
			View.UpdateSendProviders();
			base.OnLoadCompanyProfile(companyProfile);
		}

		public override DataObject CreateObject() {
			// Returns null when the user cancels the number series choice; otherwise the object is
			// created with the company profile and the chosen series.
			NumberSeries numberSeries = GetNumberSeries(NumberSeriesUsage, NewObjectCaption);

			if(numberSeries != null) {
				return Session.CreateObject(ObjectType, Context.CompanyProfile, numberSeries);
			}
			return null;
		}

		protected NumberSeries GetNumberSeries(NumberSeriesType usage, string caption) {
			INewDocumentView view;
			IControlFormView formView = ShellController.BootStrapper.CreateViewInWindow(out view);
			view.Controller.Load(usage, caption);

			// The automatic series is used without any dialog; otherwise the Ok handler, attached
			// before the modal dialog, captures the choice, and closing without Ok leaves null.
			NumberSeries numberSeries = view.AutomaticNumberSeries;
			if(numberSeries == null) {
				view.Controller.Ok += serie => numberSeries = serie;
				formView.ShowDialog(ShellController.View);
			}
			return numberSeries;
		}

		public override void OnVisibleChanged(EventArgs e) {
			// When the view becomes visible on a SQL connection, the navigator query is rerun
			// before the base handling.
			if(View.Visible && DataContext.DataConnection is SqlDataConnection) {
				Navigator.RunQuery();
			}

			base.OnVisibleChanged(e);
		}

		public override void OnFirstTimeVisible() {
			foreach(IAction action in this.ShellController.BootStrapper.PluginBridge.Actions.All) {
				// Registers each plugin action whose SupportedContext flags share at least one bit
				// with this controller's context, before the base handler runs.
				if((action.SupportedContext & this.CurrentApplicationContext) != 0) {
					this.View.RegisterAction(action);
				}
			}

			base.OnFirstTimeVisible();
		}
		#region Utilities 

		// Helper method for SetStatus(). Not catching an exception would be the easiest, but it might result
		// in a rollback in the database level.
		public override bool TryExecTransactionally(Session.TransactionalOperation handler, bool showExceptionMessage, bool mayHaveRollback) {
			try {
				// Runs in FailIfExists mode. With mayHaveRollback, a
				// TransactionIsFinishedException returns false silently; other failures are
				// reported only when showExceptionMessage is set and return false in both cases.
				Utils.ExecTransactionally(Context.Session, TransactionMode.FailIfExists, handler);
				return true;
			}
			catch(ObjectIsLockedException) {
				// Not wrapping it in ObjectController.StatusChangeFailedException, because
				// it's in the ExecTransactionally method and SetStatus is overridden there.
				// Also not catching this in the ExecTransactionally method, because that method
				// is also used to save.
				throw;
			}
			catch(Exception ex) {
				if(mayHaveRollback && ex is TransactionIsFinishedException) {
					return false;
				}
				if(showExceptionMessage) ShellController.BootStrapper.HandleException(this, new ExceptionEventArgs(ex));
				return false;
			}
		}
		#endregion

		#region Cancellation Notes 

		/// <summary>
		/// Asks whether to include cancellation notes: for an invoice only when it has related
		/// cancellation notes, for a cancellation note every time; other documents get false
		/// without a dialog.
		/// </summary>
		public bool ShowCancellationNoteWarningMessage() {
			if(this.SelectedObject is Invoice) {
				IEnumerable<Document> relatedCancellationNotes = this.SelectedObject.RelatedDocuments.Select(i => i).Where(i => i is CancellationNote);
				if(relatedCancellationNotes.Any()) {
					var result = ShellController.BootStrapper.ShowRememberableDialog(RememberableMessageHelper.Keys.PrintCancellationNotes, Dialogs.InvoiceCancellationNoteWarningMessage, Dialogs.OriginalInvoiceWarningCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
					if(result == DialogResult.Yes) return true;
					return false;
				}
				return false;
			}
			else if(this.SelectedObject is CancellationNote) {
				var result = ShellController.BootStrapper.ShowRememberableDialog(RememberableMessageHelper.Keys.PrintCancellationNotes, Dialogs.CancellationNoteWarningMessage, Dialogs.CancellationNoteWarningCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
				if(result == DialogResult.Yes) return true;
				return false;
			}
			return false;
		}

		/// <summary>
		/// Prints and merges related cancellation notes if any are present
		/// </summary>
		/// <param name="printCancellationNotes">Print cancellationnote(s) in a merged PDF?</param>
		public List<byte[]> PrintRelatedCancellationNotes(bool printCancellationNotes, ReportProperties settings) {
			// Returns null when the flag is off or nothing was merged, and callers then use the
			// single rendered document. A cancellation note is merged with its original invoice,
			// note first; an invoice comes first, followed by its cancellation notes.
			var reporting = Session.GetService<ReportingService>();
			List<byte[]> mergedDocument = null;
			if (printCancellationNotes) {
				#region Check for related documents from a cancellation note to an invoice and merge them together in a cancellation note
				if (this.SelectedObject is CancellationNote) {
					var cancellationNote = (CancellationNote)this.SelectedObject;
					var originalInvoice = cancellationNote.OriginalInvoice;

					ExecTransactionally(delegate {
						List<PerpetuumSoft.Reporting.DOM.Document> selection = new List<PerpetuumSoft.Reporting.DOM.Document>();

						// Order here is the page order of the merged PDF: the note, then the
						// invoice it cancels.
						foreach(var doc in new List<Document>() { cancellationNote, originalInvoice }) {
							selection.Add(reporting.RenderDocument(doc, settings));
						}

						mergedDocument = ReportingUtils.GetPdfs(selection);
					});
				}

				// When printing / creating a PDF from an invoice, check if the cancellationNote printout setting is set and forward it.
				if(this.SelectedObject is Invoice) {
					// The filter is lazy, so the related documents are enumerated again inside the
					// transaction.
					var relatedCancellationNotes = this.SelectedObject.RelatedDocuments.Select(i => i).Where(i => i is CancellationNote);
					if(relatedCancellationNotes.Any()) {
						ExecTransactionally(delegate {
							List<PerpetuumSoft.Reporting.DOM.Document> selection = new List<PerpetuumSoft.Reporting.DOM.Document>();
							selection.Add(reporting.RenderDocument(this.SelectedObject, settings));

							foreach(var doc in relatedCancellationNotes) {
								selection.Add(reporting.RenderDocument(doc, settings));
							}

							mergedDocument = ReportingUtils.GetPdfs(selection);
						});
					}
				}

				#endregion
			}

			return mergedDocument;
		}
		#endregion
	}
}
