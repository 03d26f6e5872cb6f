/*
 * Runs the credit note document screen on top of the sales and items document controllers. The
 * constructor selects credit note layouts, and the property overrides give the base its entity
 * type, caption, number series and application context. OnToolClick adds send-provider and cancel
 * handling, then passes every key to the base. A send-provider key checks the customer and the
 * provider options and opens a progress dialog. That dialog's OK handler maps the note to a
 * transfer object, attaches its PDF, marks it sent in a transaction and submits it, rolling the
 * transaction back if the send fails.
 */
namespace Alrato.Ff.App.Logic.Documents
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DataObjects.NET;
    using Alrato.Common.CommonService;
    using Alrato.Ff.App.Api;
    using Alrato.Ff.App.Logic.Documents.Helpers;
    using Alrato.Ff.App.Logic.Shared;
    using Alrato.Ff.Core.Entities;
    using Alrato.Ff.Core.Exceptions;
    using Alrato.Ff.Core.TOs;
    using Alrato.Ff.Localization;

    public class CreditNoteController : SalesDocumentController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreditNoteController"/> class.
        /// </summary>
        /// <param name="view">View.</param>
        public CreditNoteController(ICreditNoteView view)
            : base(view)
        {
            // The view is set to credit note layouts during construction, before any document is
            // loaded.
            view.SetDocumentLayoutType(DocumentLayoutTypes.CreditNoteLayouts);
        }

        #region Controller overrides

        /// <summary>
        /// Returns the entity type of this controller.
        /// </summary>
        public override Type ObjectType
        {
            get { return typeof(CreditNote); }
        }

        /// <summary>
        /// Caption when creating a new object
        /// </summary>
        public override string NewObjectCaption
        {
            get { return Strings.NewCreditNoteText; }
        }

        public override NumberSeriesType NumberSeriesUsage
        {
            get { return NumberSeriesType.CreditNote; }
        }

        protected override Alrato.Ff.App.Api.ApplicationContext CurrentApplicationContext
        {
            get { return Alrato.Ff.App.Api.ApplicationContext.CreditNote; }
        }

        #endregion

        #region DataController overrides

        /// <summary>
        /// Called when a tool is clicked on the view.
        /// </summary>
        public override void OnToolClick(string key)
        {
            // Every key beginning with Action_ is tracked under the single name CustomAction,
            // while any other key is tracked under its own text.
            if (key.StartsWith("Action_"))
            {
                TrackerbirdHelper.FeatureTrack("CreditNoteTool", "CustomAction");
            }
            else
            {
                TrackerbirdHelper.FeatureTrack("CreditNoteTool", key.Clone().ToString());
            }

            if (key.StartsWith("SendProvider_"))
            {
                // The provider identifier is the second underscore-separated segment, so
                // "SendProvider_X" gives "X", and "SendProvider_X_Y" also gives only "X".
                SendProvider sendProvider = Context.CompanyProfile.GetSendProvider(key.Split('_')[1]);
                // A missing customer throws before any dialog opens. When ValidateOptions returns
                // false, this method sends nothing.
                if (this.SelectedDocument.Customer == null) throw new CustomerIsNotSetException();
                if (SendProviderHelper.ValidateOptions(sendProvider, this.SelectedDocument))
                {
                    IProgressView progressView = GetProgressView(sendProvider);

                    // The sending work runs only after the user confirms the dialog. Its four
                    // Increment(1) calls advance the progress display once per stage.
                    progressView.OnOK += (s, e) =>
                    {
                        // The send helper takes a batch, so the single selected note is wrapped in
                        // a one-element list.
                        var creditNotes = new List<CreditNoteInfo>(1);
                        creditNotes.Add(CreditNoteTO.MapToDTO(this.SelectedDocument as CreditNote));

                        progressView.Increment(1);

                        // The PDF is produced before the transaction opens, so it is already
                        // attached when the status changes and the send happens.
                        creditNotes[0].PrintedDocument = SendProviderHelper.GetPdf(Session, this.SelectedDocument);

                        progressView.Increment(1);
                        Session.ExecTransactionally(TransactionMode.TransactionRequired, () =>
                        {
                            // Draft status is read before SetStatusToSent changes it. Only a note
                            // that was a draft has its PDF backed up after a successful send.
                            bool mustBackupPdf = SelectedDocument.Status == DocumentStatus.Draft;
                            SetStatusToSent(SelectedDocument);

                            progressView.Increment(1);
                            // The status is set to sent before the send runs, so a failed send can
                            // undo it by rolling back the enclosing transaction.
                            if (SendBatchWithRetry(key.Split('_')[1], creditNotes))
                            {
                                if (mustBackupPdf)
                                {
                                    PdfArchivingHelper.BackupPdfIfEnabled(this.SelectedDocument, creditNotes[0].PrintedDocument.Data);
                                }

                                SendProviderHelper.LogSendProviderAction(Create, SelectedDocument, sendProvider);

                                progressView.Increment(1);
                                MessageBox.Show(Strings.DocumentsSentToProvider, Dialogs.Successful, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // The rollback restores the earlier status. The dialog then closes
                                // without the success message.
                                Session.Transaction.Rollback();
                                progressView.Controller.CloseForm();
                            }
                        });
                    };

                    progressView.ShowDialog(1, 4);
                }
            }

            // Cancel sets the status to Cancelled. Like the send-provider keys, this key still
            // reaches base.OnToolClick afterwards.
            if (key == "CancelObject")
            {
                this.SetStatus(DocumentStatus.Cancelled);
            }
            base.OnToolClick(key);
        }
        #endregion

        /// <summary>
        /// Passes only the session, provider key, company profile and credit notes to the helper.
        /// Every other batch argument is null.
        /// </summary>
        private bool SendBatchWithRetry(string key, List<CreditNoteInfo> creditNotes)
        {
            return SendProviderHelper.SendBatchWithRetry(
                this.Session,
                key,
                this.Context.CompanyProfile,
                null,
                creditNotes,
                null,
                null,
                null);
        }
    }
}
