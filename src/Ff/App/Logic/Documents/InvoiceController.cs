/*
 * Drives the invoice editing screen: it picks the starting invoice from the remembered selection,
 * and keeps the delivery-address chooser and payment terms in step with the loaded document and
 * its customer. It also handles the invoice toolbar actions. Every tool key is first reported to
 * usage tracking, and a "SendProvider_" key runs the send-to-provider flow inside an atomic
 * session transaction. A fixed set of keys then creates follow-up documents or opens payment,
 * deposit and reminder dialogs. Every key is finally passed to the base controller, after which
 * new or copied invoices may be back-dated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Localization;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.App.Api;
using ApplicationContext = Alrato.Ff.App.Api.ApplicationContext;
using Address = Alrato.Ff.Core.Entities.Address;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.Core.TOs;
using DataObject = DataObjects.NET.DataObject;

namespace Alrato.Ff.App.Logic.Documents
{
  public class InvoiceController : SalesDocumentController
  {
    public InvoiceController( IInvoiceView view )
      : base( view )
    {
      // Tells the view to offer invoice layouts rather than another document type's layouts.
      view.SetDocumentLayoutType( DocumentLayoutTypes.InvoiceLayouts );
    }

    public new IInvoiceView View
    {
      get { return (IInvoiceView) base.View; }
    }

    protected override Document GetDefaultDocument()
    {
      // The remembered ID is looked up in the session, and the 'as' cast yields null when the ID
      // resolves to something that is not a Document.
      Document invoice = Session[UserSettings.Default.SelectedInvoiceId] as Document;

      // If the invoice is not in the same company profile, use none
      if ( invoice != null && invoice.CompanyProfile != Context.CompanyProfile )
      {
        invoice = null;
      }

      return invoice;
    }

    protected override void OnSelectedObjectChanged()
    {
      if ( SelectedObject != null )
      {
        // Stored before the base handler runs so that GetDefaultDocument can reopen this invoice
        // next time; a null selection leaves the remembered ID unchanged.
        UserSettings.Default.SelectedInvoiceId = SelectedObject.ID;
      }

      base.OnSelectedObjectChanged();
    }

    public override Type ObjectType
    {
      get { return typeof( Invoice ); }
    }

    /// <summary>
    /// Fills the delivery-address chooser from the selected document's customer. When nothing is
    /// selected, the chooser still loads with a null address list and no selection.
    /// UseDeliveryAddress is handed over as the callback that writes the user's choice back.
    /// </summary>
    private void LoadDeliveryAddress()
    {
      if ( SelectedObject is CancellationNote )
      {
        CancellationNote cancellationNote = (CancellationNote)SelectedObject;
        Address selectedAddress = cancellationNote == null ? null : cancellationNote.DeliveryAddress;

        if ( cancellationNote != null )
        {
          View.DeliveryAddressChooser.SetCustomer( cancellationNote.Customer );
        }

        // The customer's addresses are the choices, the document's current delivery address is
        // preselected, and UseDeliveryAddress receives later choices.
        View.DeliveryAddressChooser.Load(
          cancellationNote != null && cancellationNote.Customer != null ? cancellationNote.Customer.Addresses : null,
          selectedAddress,
          UseDeliveryAddress
        );
      }
      else
      {
        Invoice invoice = (Invoice)SelectedObject;
        Address selectedAddress = invoice == null ? null : invoice.DeliveryAddress;

        if ( invoice != null )
        {
          View.DeliveryAddressChooser.SetCustomer( invoice.Customer );
        }

        View.DeliveryAddressChooser.Load(
          invoice != null && invoice.Customer != null ? invoice.Customer.Addresses : null,
          selectedAddress,
          UseDeliveryAddress
        );
      }
    }

    /// <summary>
    /// Stores a snapshot of the chosen address rather than the address itself, and clears the
    /// delivery address when the chooser passes null.
    /// </summary>
    private void UseDeliveryAddress( Address address )
    {
      Invoice invoice = (Invoice)SelectedObject;

      if ( invoice != null )
      {
        invoice.DeliveryAddress = address == null ? null : address.GetSnapshot();
      }
    }

    protected override void OnLoadObject( DataObject obj )
    {
      base.OnLoadObject( obj );

      // Runs after the base load so SelectedObject already refers to the newly loaded document.
      LoadDeliveryAddress();
    }

    protected override void OnCustomerSet( Customer customer )
    {
      base.OnCustomerSet( customer );

      // A customer change changes the set of valid addresses, so the chooser is reloaded, and the
      // view is then told that payment terms may have changed.
      LoadDeliveryAddress();
      LoadPaymentTerms( customer );
    }

    /// <summary>
    /// The view is notified only when a customer with invoice options is set; the customer is used
    /// for that check only.
    /// </summary>
    private void LoadPaymentTerms( Customer customer )
    {
      if ( customer == null || customer.InvoiceOptions == null )
      {
        return;
      }
      View.PaymentTermsChanged();
    }

    public override string NewObjectCaption
    {
      get { return Strings.NewInvoiceText; }
    }

    public override NumberSeriesType NumberSeriesUsage
    {
      get { return NumberSeriesType.Invoice; }
    }

    protected override ApplicationContext CurrentApplicationContext
    {
      get { return ApplicationContext.Invoice; }
    }

    public override void OnToolClick( string key )
    {
      // Custom action keys are grouped under one tracking name, while all other keys are tracked
      // under their own key text.
      if ( !key.StartsWith( "Action_" ) )
      {
        TrackerbirdHelper.FeatureTrack( "InvoiceTool", key.Clone().ToString() );
      }
      else
      {
        TrackerbirdHelper.FeatureTrack( "InvoiceTool", "CustomAction" );
      }

      // A send key has the form "SendProvider_<name>", and the text after the first underscore
      // names the provider; for example "SendProvider_Mail" selects "Mail".
      if ( key.StartsWith( "SendProvider_" ) )
      {
        TrackerbirdHelper.FeatureTrack( "InvoiceTool", "Send invoice" );

        TrackerbirdHelper.FeatureTrack( "InvoiceStat", "GrossTotal", (double) SelectedDocument.GrossTotal );
        TrackerbirdHelper.FeatureTrack( "InvoiceStat", "NetTotal", (double) SelectedDocument.NetTotal );
        TrackerbirdHelper.FeatureTrack( "InvoiceStat", "VatTotal", (double) SelectedDocument.VatTotal );
        if ( SelectedDocument.VatTotal == 0 )
        {
          TrackerbirdHelper.FeatureTrack( "InvoiceStat", "NoVat" );
        }

        SendProvider sendProvider = Context.CompanyProfile.GetSendProvider( key.Split( '_' )[1] );
        // This check comes after the totals are tracked, so a send without a customer is still
        // counted before the exception stops it.
        if( SelectedDocument.Customer == null )
          throw new CustomerIsNotSetException();

        // Nothing happens when the provider's options do not validate for this document. Otherwise
        // a progress dialog opens, and the work runs in its OnOK handler.
        if ( SendProviderHelper.ValidateOptions( sendProvider, SelectedDocument ) )
        {
          IProgressView progressView = GetProgressView( sendProvider );
          progressView.OnOK += ( s, e ) =>
          {
            // The invoice and cancellation-note branches below follow the same steps and differ
            // only in the DTO type and the overload used to send. Each step runs in one atomic
            // transaction, and on the success path it increments the progress five times.
            if ( SelectedDocument is Invoice )
            {
              Session.ExecTransactionally( TransactionMode.Atomic, () =>
              {
                var invoiceList = new List<InvoiceInfo>( 1 )
                {
                  InvoiceTO.MapToDTO( SelectedDocument as Invoice )
                };

                progressView.Increment( 1 );
                var previousStatus = SelectedDocument.Status;

                // Setting the status may leave it unchanged, so the rest of the send runs only if
                // the document actually ended up as Sent.
                DocumentController.SetStatusToSent( SelectedDocument );

                if ( SelectedObject.Status == DocumentStatus.Sent )
                {
                  // The PDF is rendered after the status change, so the printed document reflects
                  // the sent state.
                  invoiceList[0].PrintedDocument = SendProviderHelper.GetPdf( Session, SelectedDocument );
                  progressView.Increment( 1 );

                  invoiceList[0].Attachments = SendProviderHelper.GetOfflineAttachments( Context, SelectedDocument );
                  invoiceList[0].OnlineAttachments = SendProviderHelper.GetOnlineAttachments( SelectedDocument );
                  progressView.Increment( 1 );

                  progressView.Increment( 1 );
                  // The same key split is used as when the provider was looked up, so both refer
                  // to the same provider name.
                  if ( SendBatchWithRetry( key.Split( '_' )[1], invoiceList ) )
                  {
                    // The PDF is archived only on the first send, when the document moves out of
                    // Draft; a re-send of an already sent document does not archive again.
                    if ( previousStatus == DocumentStatus.Draft )
                    {
                      PdfArchivingHelper.BackupPdfIfEnabled( SelectedDocument, invoiceList[0].PrintedDocument.Data );
                    }
                    SendProviderHelper.LogSendProviderAction( Create, SelectedDocument, sendProvider );
                    progressView.Increment( 1 );

                    MessageBox.Show(Strings.DocumentsSentToProvider,
                      Dialogs.Successful,
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Asterisk);
                  }
                  else
                  {
                    // When sending fails, the transaction is rolled back, the progress form is
                    // closed, and the previous status is restored explicitly.
                    Session.Transaction.Rollback();
                    progressView.Controller.CloseForm();

                    DocumentController.RevertStatus( SelectedDocument, previousStatus );
                  }
                  TrackerbirdHelper.FeatureTrack( "Send", "Invoice" );
                }
              } );
            }

            if ( SelectedDocument is CancellationNote )
            {
              Session.ExecTransactionally( TransactionMode.Atomic, () =>
              {
                var cancellationNotesList = new List<CancellationNoteInfo>( 1 )
                {
                  CancellationNoteTo.MapToDTO( SelectedDocument as CancellationNote )
                };
                progressView.Increment( 1 );
                var previousStatus = SelectedDocument.Status;

                DocumentController.SetStatusToSent( SelectedDocument );

                if ( SelectedObject.Status == DocumentStatus.Sent )
                {
                  cancellationNotesList[0].PrintedDocument = SendProviderHelper.GetPdf( Session, SelectedDocument );
                  progressView.Increment( 1 );

                  cancellationNotesList[0].Attachments = SendProviderHelper.GetOfflineAttachments( Context, SelectedDocument );
                  cancellationNotesList[0].OnlineAttachments = SendProviderHelper.GetOnlineAttachments( SelectedDocument );
                  progressView.Increment( 1 );

                  progressView.Increment( 1 );
                  if ( SendBatchWithRetry( key.Split( '_' )[1], cancellationNotesList ) )
                  {
                    if ( previousStatus == DocumentStatus.Draft )
                    {
                      PdfArchivingHelper.BackupPdfIfEnabled( SelectedDocument, cancellationNotesList[0].PrintedDocument.Data );
                    }
                    SendProviderHelper.LogSendProviderAction( Create, SelectedDocument, sendProvider );
                    progressView.Increment( 1 );

                    MessageBox.Show( Strings.DocumentsSentToProvider,
                      Dialogs.Successful,
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Asterisk );
                  }
                  else
                  {
                    Session.Transaction.Rollback();
                    progressView.Controller.CloseForm();

                    DocumentController.RevertStatus( SelectedDocument, previousStatus );
                  }
                  TrackerbirdHelper.FeatureTrack( "Send", "Cancellation Note" );
                }
              } );
            }
          };

          // Opens the progress dialog; the second argument matches the five increments made on a
          // successful send.
          progressView.ShowDialog(1, 5);
        }
      }
      // After a send, this switch still runs with the same key but matches none of its cases, so
      // control goes on to the base handler.
      switch ( key )
      {
        #region SPECIALS

        case "CreateCreditNote":
          // The credit note is created only if a number series comes back, but usage is tracked
          // either way.
          NumberSeries ns = GetNumberSeries( NumberSeriesType.CreditNote, Strings.NewCreditNoteText );
          if ( ns != null )
          {
            Invoice invoice = (Invoice)SelectedDocument;
            ShellController.OpenVoucher( invoice.CreateCreditNote( ns ) );
          }
          TrackerbirdHelper.FeatureTrack( "New", "InvCredNote" );
          break;

        case "CreateDeliveryNote":
          ns = GetNumberSeries( NumberSeriesType.DeliveryNote, Strings.NewDeliveryNoteText );
          if ( ns != null )
          {
            Invoice invoice = (Invoice)SelectedDocument;
            ShellController.OpenVoucher( invoice.CreateDeliveryNote( ns ) );
          }
          TrackerbirdHelper.FeatureTrack( "New", "InvDlvryNote" );
          break;

        case "CreateContinuingInvoice":
          Invoice inv = (Invoice)SelectedDocument;
          ShellController.OpenVoucher( inv.CreateContinuingInvoice() );
          TrackerbirdHelper.FeatureTrack( "New", "ContInvoice" );
          break;

        case "CreateReminders":
          // Reminders, payments and deposits are allowed only while the invoice's account entry is
          // still open.
          if ( ( (Invoice)SelectedDocument ).AccountStatus != AccountEntryStatus.Open )
          {
            throw new AccountStatusIsNotOpenException();
          }
          CreateReminders();
          TrackerbirdHelper.FeatureTrack( "New", "InvCreateReminder" );
          break;

        case "RegisterPayment":
          if ( ( (Invoice)SelectedDocument ).AccountStatus != AccountEntryStatus.Open )
          {
            throw new AccountStatusIsNotOpenException();
          }
          RegisterPayment();
          TrackerbirdHelper.FeatureTrack( "New", "InvRegisterPayment" );
          break;

        case "RegisterDeposit":
          if ( ( (Invoice)SelectedDocument ).AccountStatus != AccountEntryStatus.Open )
          {
            throw new AccountStatusIsNotOpenException();
          }
          RegisterDeposit();
          TrackerbirdHelper.FeatureTrack( "New", "InvRegisterDeposit" );
          break;

        case "CopyToCustomers":
          IMultiCustomerChooserView multiCustomerChooserView;
          // The chooser dialog is created along with its view, which is returned through the out
          // parameter so that the chosen customers can be read once the dialog closes.
          IControlFormView form = ShellController.BootStrapper.CreateViewInWindow<IMultiCustomerChooserView>(out multiCustomerChooserView);
          form.Text = Dialogs.ChooseMultiCustomers;

          if ( form.ShowDialog( View ) == DialogResult.Cancel )
          {
            break;
          }

          var customers = multiCustomerChooserView.ChosenCustomers;
          // The invoice's own customer is removed from the chosen set, so it never receives a
          // duplicate copy.
          customers.Remove( SelectedDocument.Customer );

          var newDocument = SelectedDocument;
          // Each remaining customer gets its own copy in the same number series, but only the last
          // copy is opened. If no customers remain, the loop never runs and the original invoice
          // is reopened. The tracked count is the number of customers left after the removal.
          foreach ( var customer in customers )
          {
            newDocument = SelectedDocument.Copy( SelectedDocument.NumberSeries );
            newDocument.Customer = customer;
          }

          ShellController.OpenVoucher( newDocument );
          TrackerbirdHelper.FeatureTrack( "New", "MultiCustomerInvoice", customers.Count );
          break;

        case "CancelObject":
          {
            var cancelNs = SelectedDocument.NumberSeries;
            // With no number series on the invoice, no cancellation note is offered and only the
            // tracking call runs.
            if ( cancelNs != null )
            {
              var query = from i in SelectedDocument.RelatedDocuments
                          where i is CancellationNote
                          select (CancellationNote) i;

              if ( query.Any() )
              {
                var res =
                  MessageBox.Show(
                    Dialogs.CancellationNoteExists,
                    Dialogs.PleaseNote,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Exclamation );

                // Yes opens the most recent existing cancellation note, No may create a further
                // one, and Cancel does nothing.
                if ( res == DialogResult.Yes )
                {
                  ShellController.OpenVoucher( query.Last() );
                }
                else if ( res == DialogResult.No )
                {
                  var totalGrossTurnover = query.Sum( i => i.TurnoverGross );
                  // A further note is created only if the invoice is not yet fully offset. For
                  // example, a 100 gross invoice with one note of -100 sums to 0 and shows the
                  // "already cancelled" message, while a note of -40 leaves 60 and allows another
                  // note.
                  if ( totalGrossTurnover + SelectedDocument.GrossTotal != 0 )
                  {
                    var invoice = (Invoice)SelectedDocument;
                    var anCancellationNote = invoice.CreateCancellationNote( cancelNs );
                    anCancellationNote.OriginalInvoiceNumber = SelectedDocument.Number;
                    anCancellationNote.OriginalInvoice = (Invoice)SelectedDocument;
                    anCancellationNote.OriginalInvoiceDate = invoice.Date;
                    ShellController.OpenVoucher( anCancellationNote );
                  }
                  else
                  {
                    MessageBox.Show(
                      Dialogs.InvoiceAlreadyCancelled,
                      Dialogs.PleaseNote,
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Exclamation );
                  }
                }
              }
              else
              {
                //we have to clean the selected invoice
                //otherwise we have two actual result: the invoice and the cancelation note
                //the voie of the reolad function would overwrite it

                var invoice = (Invoice) SelectedDocument;

                // Cleared before the note is created and opened, for the reason given in the
                // comment above.
                ClearSelectedObject();
                var anCancellationNote = invoice.CreateCancellationNote( cancelNs );
                ShellController.OpenVoucher( anCancellationNote );
                anCancellationNote.OriginalInvoiceNumber = invoice.Number;
                anCancellationNote.OriginalInvoiceDate = invoice.Date;
                anCancellationNote.OriginalInvoice = invoice;
                // The customer's configured cancellation-note title is used when set; otherwise
                // the note keeps the title it was created with.
                anCancellationNote.CancellationNoteTitle = invoice.Customer.CancellationNoteOptions.CancellationNoteTitle ?? anCancellationNote.CancellationNoteTitle;
              }
            }
            TrackerbirdHelper.FeatureTrack( "New", "InvCancNote" );
          }
          break;
        #endregion
      }

      // Every key, including the send and special keys handled above, also goes to the base
      // controller, which handles actions such as NewObject and CopyDocument.
      base.OnToolClick( key );

      if ( key == "NewObject" || key == "CopyDocument" )
      {
        if ( key == "NewObject" )
        {
          TrackerbirdHelper.FeatureTrack( "InvoiceTool", "NewObject" );
        }
        else
        {
          TrackerbirdHelper.FeatureTrack( "InvoiceTool", "CopyDocument" );
        }
        // Back-dating runs after the base has created or copied the document. When the document's
        // day of the month is at or below the BackDatingDays setting, the date moves to the last
        // day of the previous month. For example, with a setting of 5, 3 March becomes the last
        // day of February. A setting of 0 never matches, because days start at 1.
        if ( SelectedObject.Date.Day <= UserSettings.Default.BackDatingDays )
        {
          SelectedObject.Date = new DateTime( SelectedObject.Date.Year, SelectedObject.Date.Month, 1 ).AddDays( -1 );
        }
      }
    }

    /// <summary>
    /// Both overloads call the same helper and differ only in the argument slot that carries the
    /// list; the other document lists are passed as null.
    /// </summary>
    private bool SendBatchWithRetry( string key, List<InvoiceInfo> invoices )
    {
      return SendProviderHelper.SendBatchWithRetry( Session, key, Context.CompanyProfile, invoices, null, null, null );
    }

    private bool SendBatchWithRetry( string key, List<CancellationNoteInfo> cancellationNotes )
    {
      return SendProviderHelper.SendBatchWithRetry( Session, key, Context.CompanyProfile, null, null, cancellationNotes, null );
    }

    public void CreateReminders()
    {
      // Reminders require a current license on the document's company profile and fail before any
      // dialog opens.
      if ( SelectedObject.CompanyProfile.CurrentLicense == null )
      {
        throw new ValidLicenseNotFoundException( SelectedObject.CompanyProfile );
      }

      ICreateRemindersView remindersView;
      var form = ShellController.BootStrapper.CreateViewInWindow<ICreateRemindersView>( out remindersView );

      CreateRemindersController controller = remindersView.Controller;
      // The reminder dialog is prepared with just this invoice as its single account entry.
      controller.Prepare( new IAccountEntry[] { (Invoice)SelectedDocument } );

      form.ShowDialog( View );
      List<Reminder> reminders = controller.CreatedReminders;

      // After the dialog closes, the first created reminder is opened. The print preview merges a
      // rendering of every created reminder, and that rendering runs inside the delegate whenever
      // the preview asks for a render target.
      if ( reminders.Count >= 1 )
      {
        ShellController.OpenVoucher( reminders[0] );
        ReportingService reporting = Session.GetService<ReportingService>();
        ShellController.ShowPrintPreview( delegate( RenderTarget target )
        {
          var rendered = reminders.Select( r => reporting.RenderDocument( r, target ) );
          return ReportingUtils.MergeDocuments( rendered.ToList() );
        }, null );
      }
    }

    public void RegisterPayment()
    {
      IRegisterPaymentView view;
      IControlFormView form = ShellController.BootStrapper.CreateViewInWindow<IRegisterPaymentView>(out view);
      var items = new List<IAccountEntry>();
      items.Add((Invoice) SelectedDocument);

      // The list always holds the one selected invoice, so the customer is that invoice's
      // customer.
      Customer customer = items.Any() ? items[0].Customer : null;
      view.CustomerChooser.SetCustomer( customer );

      // Register the outstanding amount of the invoice
      decimal displayed = 0;
      // Only entries of the chosen customer are summed; with a single invoice the preset amount is
      // simply its outstanding amount.
      foreach ( var item in items )
      {
        if ( item.Customer == customer )
        {
          displayed += item.OutstandingAmount;
        }
      }

      view.Amount = displayed;

      // The invoice is selected in the entries list from the dialog's Shown event, so this runs
      // after the dialog is displayed rather than before.
      form.Shown += ( s, e ) =>
      {
        view.AccountEntries.View.SelectItems( items.ConvertAll( i => (Voucher) i ) );
      };

      form.ShowDialog( View );
    }

    public void RegisterDeposit()
    {
      IRegisterDepositView view;
      IControlFormView form = ShellController.BootStrapper.CreateViewInWindow<IRegisterDepositView>(out view);

      view.SelectedInvoice = SelectedDocument;
      view.SelectedCustomer = SelectedDocument.Customer;

      form.Shown += ( s, e ) =>
      {
        // The invoice's already registered deposits are preselected once the deposit dialog has
        // been shown.
        view.AccountEntries.View.SelectItems( SelectedDocument.RegisteredDeposits.ToList() );
      };

      form.ShowDialog( View );
    }

    /// <summary>
    /// Both the document and the object selection are cleared, so neither one still refers to the
    /// previous invoice.
    /// </summary>
    public void ClearSelectedObject()
    {
      SelectedDocument = null;
      SelectedObject = null;
    }

    /// <summary>
    /// Stores a snapshot of the chosen terms on the invoice; a null choice, or no selected object,
    /// leaves the invoice unchanged.
    /// </summary>
    public void PaymentTermsSelected( PaymentTerms paymentTerms )
    {
      if ( paymentTerms != null && SelectedObject != null )
      {
        ( (Invoice)SelectedObject ).PaymentTerms = paymentTerms.GetSnapshot();
      }
    }
  }
}
