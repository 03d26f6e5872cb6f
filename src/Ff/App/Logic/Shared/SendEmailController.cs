/*
 * Drives a dialog that emails a document as a PDF. Setting DocumentId checks that the document has
 * a customer, fills the sender and recipient lists and resolves the default template into subject
 * and body. OnOk builds an HTML message and passes it to a BackgroundWorker. The worker renders
 * the PDF in a new data session, adds attachments and sends the message through the online
 * service. On completion the view is re-enabled and the form either archives the PDF and closes or
 * forwards the error. The static ShowDefaultEmailClient runs the same render steps but sends
 * through the local mail client using temp files, and both paths share
 * PrintRelatedCancellationNotes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;
using Infragistics.Win.SpellChecker;
using System.Windows.Forms;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Shared
{
    /// <summary>
    /// Controls <c>SendEmailController</c>.
    /// </summary>
    public class SendEmailController : ControlControllerBase
    {
        /// <summary>
        /// Backgroundworker het mail versturen op de achtergrond laat doen.
        /// </summary>
        private readonly BackgroundWorker bwSendEmail;

        #region Document

        /// <summary>
        /// Backing id of the document being sent, read by LoadTemplate and by the worker thread to
        /// look the document up again by id.
        /// </summary>
        private long documentId;
        /// <summary>
        /// Wordt gezet van buitenaf.
        /// </summary>
        public long DocumentId
        {
            get
            {
                return documentId;
            }
            set
            {
                documentId = value;
                // The id must name a Document in the controller's session, or this cast fails.
                Document document = (Document) Session[value];

                // If no customer is set, it means that we cannot send any email message.
                if (document.Customer == null)
                {
                    // Thrown before any view list is filled, so the dialog stays empty for a
                    // document without a customer.
                    throw new CustomerIsNotSetException();
                }

                // Sender choices come from the company profile and recipient choices from the
                // customer, so both lists are refilled each time the id is set.
                View.LoadSenderAddresses(Context.CompanyProfile.EmailAddresses);
                View.LoadReceipientAddresses(document.Customer.EmailAddresses);

                // This must run after documentId is assigned above, because LoadTemplate looks the
                // document up through DocumentId rather than taking it as an argument.
                LoadTemplate(document.GetDefaultEmailTemplate(document.Customer));
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public SendEmailController(ISendEmailView view)
            : base(view)
        {
            // One worker per controller, wired here once, so OnOk must not start it again while it
            // is still busy.
            bwSendEmail = new BackgroundWorker();
            bwSendEmail.DoWork += new DoWorkEventHandler(bwSendEmail_DoWork);
            bwSendEmail.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwSendEmail_RunWorkerCompleted);
        }
        #endregion

        #region View

        ///<summary>
        /// <value>Typed reference of <see cref="ControlControllerBase.View"/>.</value>
        /// </summary>
        public ISendEmailView View
        {
            get
            {
                return (ISendEmailView) base.View;
            }
        }
        #endregion

        #region LoadTemplate
        /// <summary>
        /// Laad template
        /// </summary>
        private void LoadTemplate(EmailTemplate template)
        {
            string subject = template.Subject;
            string body = template.Body;

            // For a copy, the placeholder is wrapped in the CopyOfDocument format while keeping
            // "[Document Name]" inside it, so the Resolve step below still replaces it with the
            // real name.
            if (View.DocumentIsCopy)
            {
                subject = subject.Replace("[Document Name]", string.Format(Strings.CopyOfDocument, "[Document Name]"));
                body = body.Replace("[Document Name]", string.Format(Strings.CopyOfDocument, "[Document Name]"));
            }

            // Subject and body are resolved with a delegate bound to the same document, which
            // fills the template's placeholders from that document's data.
            View.Subject = ReportingUtils.Resolve(subject, GetResolveMethod((Document) Session[DocumentId]));
            View.Body = ReportingUtils.Resolve(body, GetResolveMethod((Document) Session[DocumentId]));
        }
        #endregion

        #region GetResolveMethod

        /// <summary>
        /// Returns chosen resolve method.
        /// </summary>
        private static ReportingUtils.ResolveFunctionHandler GetResolveMethod(Document document)
        {
            // The delegate captures the document, passes the matched function name from
            // group.Value to ResolveDocumentFunctions, and returns value as that call leaves it
            // through ref, which is unchanged if the call does not assign it.
            return delegate(Group group, Group indexGroup, Group formattingGroup, string value)
                   {
                       DocumentReportContext.ResolveDocumentFunctions(document,
                                                                      group.Value, indexGroup, formattingGroup, ref value);
                       return value;
                   };
        }
        #endregion

        #region OnOk
        /// <summary>
        /// Controleer ingevoerde gegevens.
        /// Verstuur email.
        /// </summary>
        public void OnOk()
        {
            // Set up new email message
            string sender = View.Sender;
            // The sender is shown as "Name <address>" using the company name. The body is placed
            // inside an HTML page with a fixed font style, with braces doubled so string.Format
            // keeps them. View.Body is inserted as it stands.
            EmailMessage email = new EmailMessage
                                 {
                                     Sender = Context.CompanyProfile.Name + " <" + sender + ">", 
                                     Subject = View.Subject, 
                                     Recipients = View.Recipient, 
                                     Body = string.Format(@"<html>
<head>
<style type=""text/css"">
body {{
    font-family: Arial, sans-serif;
    font-size: 10pt
}}
</style>
</head>
<body>
{0}
</body>
</html>", View.Body), 
                                     Html = true, 
                                     RequestReadReceipt = View.RequestReadReceipt, 
                                     RequestDeliveryNotifications = View.RequestDeliveryNotifications
                                 };
            // Should sender get blind copy to check that everything is alright?
            if (View.SendBlindCopyToSender)
            {
                // The blind copy goes to the bare sender address, without the company name.
                email.BlindCopyTo = sender;
            }
            
            // Send email
            View.UseWaitCursor = true;
            // Disabling the view blocks a second OnOk while the worker is busy. The completion
            // handler re-enables it whether or not sending succeeds.
            View.Enabled = false;

            // The same message object travels to DoWork, which adds the attachments and hands it
            // back as the result.
            bwSendEmail.RunWorkerAsync(email);
        }

        /// <summary>
        /// Send email online
        /// </summary>
        private void bwSendEmail_DoWork(object sender, DoWorkEventArgs e)
        {
            EmailMessage email = (EmailMessage) e.Argument;

            // Create a new session
            using (DataObjects.NET.Session session = DataContext.GetNewSession())
            {
                // The worker opens its own session and reloads the document by id from it, rather
                // than reading the document through the controller's Session.
                Document document = (Document) session[DocumentId];
                ReportProperties settings = new ReportProperties(RenderTarget.Pdf, null, View.DocumentIsCopy, false);
                // A null result means no cancellation notes apply, so only the document itself is
                // rendered below.
                PerpetuumSoft.Reporting.DOM.Document doc = PrintRelatedCancellationNotes(Context, document, View.CheckCancellationNotes, settings);
                PerpetuumSoft.Reporting.DOM.Document rp = null;
                if (doc == null)
                {
                    rp = Session.GetService<ReportingService>().RenderDocument(document, settings);
                }
                else
                {
                    rp = doc;
                }
                TrackerbirdHelper.FeatureTrack("Layout", document.DocumentLayout.TemplateResolved);
                if (UserSettings.Default.PrintAttachmentsWithDocument)
                {
                    // With PrintAttachmentsWithDocument, the rendered PDF and the attachments are
                    // combined into one temp file. That file is read back as the single attachment
                    // and then deleted, and a failed delete is ignored.
                    string temppdf = Path.GetTempFileName();
                    DocumentAttachmentHelper.AppendAttachmentsToFile(Context, document, ReportingUtils.GetPdf(rp), temppdf);
                    email.Attachments = new EmailAttachment[] {
                        new EmailAttachment {
                            Data = File.ReadAllBytes(temppdf),
                            FileName = VoucherHelper.SuggestedFilename(document, View.DocumentIsCopy) + ".pdf",
                            ContentType = "application/pdf"
                        }
                    };
                    try
                    {
                        File.Delete(temppdf);
                    }
                    catch { }
                }
                else {
                    // Slot 0 holds the rendered PDF, and the document's attachments fill slots 1
                    // to Count in their order. With two attachments the array has three entries.
                    email.Attachments = new EmailAttachment[document.Attachments.Count + 1];
                    email.Attachments[0] = new EmailAttachment
                                          {
                                              Data = ReportingUtils.GetPdf(rp),
                                              FileName = VoucherHelper.SuggestedFilename(document, View.DocumentIsCopy) + ".pdf",
                                              ContentType = "application/pdf"
                                          };
                    int i = 1;
                    foreach (DocumentAttachment attachment in document.Attachments)
                    {
                        string attachmentFile = DocumentAttachmentHelper.GetAttachment(Context, attachment.Guid, true);
                        if (attachmentFile == null)
                        {
                            // A missing attachment aborts the worker. The exception then arrives
                            // as e.Error in the completion handler, and the message is not sent.
                            throw new FileNotFoundException(string.Format(Strings.AttachmentNotFound, attachment.Title));
                        }
                    
                        email.Attachments[i++] = new EmailAttachment
                        {
                            Data = File.ReadAllBytes(attachmentFile), 
                            FileName = attachment.Filename, 
                            ContentType = "application/pdf"
                        };
                    }
                }

                // Send email
                OnlineService.Server.SendEmail(document.CompanyProfile.FsAccount.GetCredentials(), email);
                // The result is read back in the completion handler to archive the first
                // attachment.
                e.Result = email;
            }
        }

        /// <summary>
        /// Sluit form zelfstandig af
        /// </summary>
        private void bwSendEmail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises this event on the thread that started it, so the view can be
            // changed here directly.
            View.UseWaitCursor = false;
            View.Enabled = true;

            if (e.Error == null)
            {
                if (UserSettings.Default.SavePDFs)
                {
                    EmailMessage email = (EmailMessage)e.Result;
                    if (email != null)
                    {
                        // Attachment 0 is the rendered PDF, or the combined PDF when attachments
                        // were merged into it. It is archived under its suggested file name, the
                        // parent folder is created if it is missing, and an existing file is
                        // overwritten.
                        string path = PdfArchivingHelper.GetActualPdfBackupFilePath(email.Attachments[0].FileName);
                        if (!Directory.Exists(Directory.GetParent(path).FullName))
                        {
                            Directory.CreateDirectory(Directory.GetParent(path).FullName);
                        }

                        File.WriteAllBytes(path, email.Attachments[0].Data);
                    }
                }

                // Only a successful send closes the dialog with OK; on error it stays open.
                FormController.View.DialogResult = DialogResult.OK;
                CloseForm();
            }
            else
            {
                // Raise exception for parent bootstrapper to handle
                ShellController.BootStrapper.HandleException(this, new Data.Exceptions.ExceptionEventArgs(OnlineService.ConvertException(e.Error)));
            }
        }
        #endregion

        #region OnCancel
        /// <summary>
        /// Sluit form zelfstandig af
        /// </summary>
        public void OnCancel()
        {
            // Closes without sending, reporting Cancel to the hosting form.
            FormController.View.DialogResult = DialogResult.Cancel;
            CloseForm();
        }
        #endregion

        #region ShowDefaultEmailClient
        /// <summary>
        /// Send email with default e-mail client
        /// </summary>
        public static bool ShowDefaultEmailClient(Document document, ContextService context, bool isCopy, bool printCancellationNotes)
        {
            // If no customer is set, it means that we cannot send any email message.
            if (document.Customer == null)
            {
                // Same precondition as DocumentId: without a customer there are no recipients to
                // address.
                throw new CustomerIsNotSetException();
            }
            
            MailMessage email = new MailMessage();

            //send email: to
            foreach (EmailAddress address in document.Customer.EmailAddresses)
            {
                // The address is preferred and the name is used when the address is empty. An
                // entry whose chosen text is null, empty or only spaces is not added.
                string name = address.Address;

                if (string.IsNullOrEmpty(name))
                {
                    name = address.Name;
                }

                // When no recipient is specified, it is likely that a message does not reach its destination.
                if (name != null && !String.IsNullOrEmpty(name.Trim()))
                {
                    email.AddRecipient(name, null, RecipientMode.Normal);
                }
            }

            //send email details
            string subj = document.GetDefaultEmailTemplate(document.Customer).Subject;
            // Voeg kopie header toe
            if (isCopy)
            {
                // Same copy wrapping as LoadTemplate, so Resolve still finds the placeholder
                // inside the copy text.
                subj = subj.Replace("[Document Name]", string.Format(Strings.CopyOfDocument, "[Document Name]"));
            }

            string resolvedSubject = ReportingUtils.Resolve(subj, GetResolveMethod(document));
            // Every '&' that is not already the start of "&amp;" is escaped, so "A & B" becomes "A
            // &amp; B", and an existing "&amp;" is left as it is.
            int ampIdx = resolvedSubject.IndexOf("&");
            while (ampIdx > -1)
            {
                if (resolvedSubject.IndexOf("&amp;", ampIdx) != ampIdx)
                {
                    resolvedSubject = resolvedSubject.Insert(ampIdx + 1, "amp;");
                }
                // The search restarts one past the current '&'. The "amp;" just inserted contains
                // no '&', so it is never escaped twice.
                ampIdx = resolvedSubject.IndexOf("&", ampIdx + 1);
            }
            // '<' is escaped after the ampersand pass, so the '&' in "&lt;" is not turned into
            // "&amp;lt;".
            resolvedSubject = resolvedSubject.Replace("<", "&lt;");
            email.Subject = ReportingUtils.ConvertToPlainText(resolvedSubject);

            string bdy = document.GetDefaultEmailTemplate(document.Customer).Body;
            // Voeg kopie header toe
            if (isCopy)
            {
                bdy = bdy.Replace("[Document Name]", string.Format(Strings.CopyOfDocument, "[Document Name]"));
            }

            // The body is resolved and converted to plain text without the escaping applied to the
            // subject.
            email.Body = ReportingUtils.ConvertToPlainText(ReportingUtils.Resolve(bdy, GetResolveMethod(document)));

            //email factuur als pdf
            string fileTemp = Path.Combine(
                   Path.GetTempPath(), VoucherHelper.SuggestedFilename(document, isCopy) + ".pdf");

            // The temp PDF takes the document's suggested file name, so the attachment the mail
            // client shows carries that name.
            ReportProperties settings = new ReportProperties(RenderTarget.Pdf, null, isCopy, false);
            PerpetuumSoft.Reporting.DOM.Document doc = PrintRelatedCancellationNotes(context, document, printCancellationNotes, settings);
            PerpetuumSoft.Reporting.DOM.Document rp = null;
            if (doc == null)
            {
                rp = context.Session.GetService<ReportingService>().RenderDocument(document, settings);
            }
            else
            {
                rp = doc;
            }
            TrackerbirdHelper.FeatureTrack("Layout", document.DocumentLayout.TemplateResolved);

            // Tracks whether Send reported success, so the finally block archives the PDF only
            // after a sent message.
            bool emailSend = false;

            try
            {
                if (UserSettings.Default.PrintAttachmentsWithDocument)
                {
                    // The combined PDF of document and attachments is written to fileTemp and
                    // attached as one file.
                    DocumentAttachmentHelper.AppendAttachmentsToFile(context, document, ReportingUtils.GetPdf(rp), fileTemp);
                    email.Attach(fileTemp);
                }
                else
                {
                    File.WriteAllBytes(fileTemp, ReportingUtils.GetPdf(rp));
                    email.Attach(fileTemp);

                    foreach (DocumentAttachment attachment in document.Attachments)
                    {
                        // copy attachment to temp file and give it back
                        string attachmentFile = DocumentAttachmentHelper.GetTempAttachmentFile(context, attachment, true);
                        // In this path an attachment that cannot be fetched is skipped, whereas
                        // the background path throws for it.
                        if (attachmentFile != null)
                        {
                            email.Attach(attachmentFile);
                        }
                    }
                }

                // The bool returned by Send is also this method's result.
                emailSend = email.Send();

                return emailSend;
            }
            finally
            {
                // Cleanup errors are swallowed, so they cannot replace the return value or an
                // exception from the try block.
                try
                {
                    if (File.Exists(fileTemp))
                    {
                        if (emailSend)
                        {
                            // Store PDF locally:
                            if (UserSettings.Default.SavePDFs)
                            {
                                // The archive name is built without the copy flag, unlike the temp
                                // file name, and the file is copied with overwrite before the temp
                                // file is deleted.
                                string path = PdfArchivingHelper.GetActualPdfBackupFilePath(VoucherHelper.SuggestedFilename(document) + ".pdf");
                                if (!Directory.Exists(Directory.GetParent(path).FullName))
                                {
                                    Directory.CreateDirectory(Directory.GetParent(path).FullName);
                                }

                                File.Copy(fileTemp, path, true);
                            }
                        }
                        File.Delete(fileTemp);
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region SendEmailMessageWithDefaultClient
        /// <summary>
        /// Sends a message with the default e-mail client.
        /// </summary>
        public static bool SendEmailMessageWithDefaultClient(string subject, string message)
        {
        // If no message is set exception is thrown.
            if (string.IsNullOrEmpty(message))
            {
                // A null or empty message is rejected before any mail window opens. The subject
                // may be null.
                throw new NullReferenceException();
            }
            
            MailMessage email = new MailMessage();
            email.Subject = subject;
            email.Body = message;

            bool emailSend = false;

            try
            {
                // The message has no recipients or attachments, so the recipients are left to the
                // user in the mail client.
                emailSend = email.Send();

                return emailSend;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Returns one merged report of a document and its related cancellation paperwork, or null
        /// when nothing applies. Both send paths treat null as "render the document alone".
        /// </summary>
        public static PerpetuumSoft.Reporting.DOM.Document PrintRelatedCancellationNotes(ContextService context, Document selectedObject, bool printCancellationNotes, ReportProperties settings)
        {
            ReportingService reportingService = context.Session.GetService<ReportingService>();
            PerpetuumSoft.Reporting.DOM.Document resultingDocument = null;

            // With the flag off, nothing is merged and null is returned.
            if (printCancellationNotes)
            {
                if (selectedObject is CancellationNote)
                {
                    CancellationNote note = (CancellationNote)selectedObject;
                    // A cancellation note is rendered first and its original invoice second, then
                    // the two are merged into one report.
                    Invoice invoice = note.OriginalInvoice;

                    List<PerpetuumSoft.Reporting.DOM.Document> docs = new List<PerpetuumSoft.Reporting.DOM.Document>();

                    List<Document> tempDocs = new List<Document>();
                    tempDocs.Add(note);
                    tempDocs.Add(invoice);

                    foreach (Document doc in tempDocs)
                    {
                        docs.Add(reportingService.RenderDocument(doc, settings));
                    }

                    resultingDocument = ReportingUtils.MergeDocuments(docs);
                }
                if (selectedObject is Invoice)
                {
                    // For an invoice, only related documents that are cancellation notes count.
                    // With none, the result stays null.
                    IEnumerable<Document> relatedNotes = selectedObject.RelatedDocuments.Select(i => i).Where(i => i is CancellationNote);
                    if (relatedNotes.Any())
                    {
                        List<PerpetuumSoft.Reporting.DOM.Document> docs = new List<PerpetuumSoft.Reporting.DOM.Document>();
                        // The invoice leads, followed by each related note in the order
                        // RelatedDocuments yields them.
                        docs.Add(reportingService.RenderDocument(selectedObject, settings));
                        foreach (Document doc in relatedNotes)
                        {
                            docs.Add(reportingService.RenderDocument(doc, settings));
                        }

                        resultingDocument = ReportingUtils.MergeDocuments(docs);
                    }
                }
            }
            
            return resultingDocument;
        }
    }
}
