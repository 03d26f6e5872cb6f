/*
 * Handles online messages and warning text for the shell. Customer and product messages are pulled
 * from OnlineService.Server and each is shown in its own non-modal window, and unpaid invoices are
 * shown as one merged print preview. The flags HasUnpaidInvoices, HasOpenOrders and
 * CanOrderLicense live on the ShellController. UpdateWarnings(CompanyProfile) refreshes them on a
 * pool thread and then calls the parameterless UpdateWarnings on the view's thread to render the
 * warning line. ShowMessage moves itself onto the view's thread when it is called from another
 * thread.
 */
using System;
using System.Collections.Generic;
using Alrato.Data;
using DataObjects.NET;
using DataObjects.NET.Security;
using Alrato.Data.Entities;
using Alrato.Ff.Localization;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Services;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic.Shared;
using System.Windows.Forms;
using System.Threading;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Entities;
using System.Xml;
using PerpetuumSoft.Reporting.DOM;
using System.Runtime.CompilerServices;
using LinkClickedEventArgs = Alrato.Ff.App.Logic.Shared.LinkClickedEventArgs;

namespace Alrato.Ff.App.Logic {
  internal class ApplicationMessageLogic {
    private readonly ShellController shell;
    private readonly IBootStrapper bootStrapper;
    private readonly IShellView view;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ApplicationMessageLogic(ShellController shell) {
      this.shell = shell;
      this.bootStrapper = shell.BootStrapper;
      this.view = shell.View;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowCustomerMessages(Session session) {
      // Each account fetches only the messages after its own LastMessageReceived marker.
      foreach (FsAccount account in session.GetService<OnlineService>().GetFsAccounts()) {
        Alrato.Common.CommonService.Common common = OnlineService.Server;

        CustomerMessageData[] messageData = common.GetCustomerMessages(
            account.GetCredentials(), account.LastMessageReceived);

        OnlineService.LinkWrappers(messageData);

        foreach (CustomerMessageData msg in messageData) {

          // This callback runs when the window closes, after the loop has moved on. Unless the
          // message was snoozed, it moves the account's marker forward to the message date, never
          // backward.
          ShowMessage(msg.Message, delegate(bool snoozed) {
            if (!snoozed && msg.MessageDate > account.LastMessageReceived)
              account.LastMessageReceived = msg.MessageDate;
          });
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateWarnings(CompanyProfile companyProfile) {
      if (companyProfile == null)
        return;

      Credentials credentials = companyProfile.FsAccount.GetCredentials();
      int cpNumber = companyProfile.Number;

      // The flags are reset at once to a state with no warnings, and the worker thread overwrites
      // them when the server answers.
      shell.HasUnpaidInvoices = false;
      shell.HasOpenOrders = false;
      shell.CanOrderLicense = true;

      ThreadPool.QueueUserWorkItem(delegate(object param0) {
        try {
          Alrato.Common.CommonService.Common server = OnlineService.Server;

          shell.HasUnpaidInvoices = server.HasInvoices(credentials, cpNumber, true);
          shell.HasOpenOrders = server.HasOrders(credentials, cpNumber, true);
          // Ordering a license requires no open orders, no unpaid invoices and at least one
          // template. Because of short-circuiting, templates are requested only when the first two
          // flags are false.
          shell.CanOrderLicense = !(shell.HasOpenOrders || shell.HasUnpaidInvoices) &&
            server.GetAvailableLicenseTemplates(credentials, cpNumber, FsProduct.GalsarixFaktura_Dutch).Length > 0;
        } catch { }

        // A server failure leaves whatever flag values were set before it. The view is refreshed
        // through Invoke either way, because this block sits outside the first try.
        try {
          view.Invoke(new VoidDelegate(UpdateWarnings));
        }
        catch (InvalidOperationException) {
          // A failed Invoke, for example when the view's handle is gone, is swallowed.
        }
      });
    }

    private delegate void OnFormClosedHandler(bool snoozed);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowMessage(ApplicationMessage message, OnFormClosedHandler onFormClosed) {
      if (view.InvokeRequired) {
        this.view.Invoke(new ShowMessageHandler(this.ShowMessage), message, onFormClosed);
        return;
      }

      IApplicationMessageView messageView;
      IControlFormView formView = this.bootStrapper.CreateViewInWindow<IApplicationMessageView>(out messageView);
      ApplicationMessageController ctl = messageView.Controller;
      ctl.LoadMessage(message);
      formView.Text = message.Subject;

      bool snoozed = false;

      // A Snooze link marks the message as snoozed and closes the window, so the close handler
      // reports true.
      ctl.LinkClicked += delegate(object sender, LinkClickedEventArgs e) {
        if (e.LinkRef == "Snooze") {
          snoozed = true;
          ctl.OnClose();
        }
      };
      ctl.Close += delegate {
        if (onFormClosed != null) onFormClosed(snoozed);
      };
      formView.StartPosition = FormStartPosition.CenterScreen;
      // Show is non-modal and uses the shell view as owner, so this returns before the user closes
      // the window and onFormClosed runs later.
      formView.Show(this.shell.View);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowProductMessages() {
      Version version = DataConnectionBase.CurrentVersion;
      // Product messages use the shared credentials and the four parts of the current version.
      // They are filtered by the single user-wide marker in UserSettings.
      ProductMessageData[] messageData =
        OnlineService.Server.GetProductMessages(
        OnlineService.SharedCredentials,
        version.Major, version.Minor, version.Build, version.Revision, UserSettings.Default.LastMessageReceived);

      OnlineService.LinkWrappers(messageData);

      foreach (ProductMessageData message in messageData) {
        ShowMessage(message.Message, delegate(bool snoozed) {
          if (!snoozed && message.MessageDate > UserSettings.Default.LastMessageReceived)
            UserSettings.Default.LastMessageReceived = message.MessageDate;
        });
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowUnpaidInvoices() {
      CompanyProfile cprofile = this.shell.Context.CompanyProfile;
      FsAccount account = cprofile.FsAccount;
      InvoiceData[] invoiceData = OnlineService.Server
        .GetInvoices(account.GetCredentials(), cprofile.Number, true);

      // With no invoices nothing is shown. Otherwise each invoice report is loaded and all of them
      // are merged into one document for a single preview.
      if (invoiceData.Length > 0) {
        List<PerpetuumSoft.Reporting.DOM.Document> reportDocuments = new List<PerpetuumSoft.Reporting.DOM.Document>();
        foreach (InvoiceData data in invoiceData)
          reportDocuments.Add(ReportingUtils.LoadFromString(data.Report));

        PerpetuumSoft.Reporting.DOM.Document mergedDocument = ReportingUtils.MergeDocuments(reportDocuments);

        // The render callback ignores the target and always returns the same merged document.
        this.shell.ShowPrintPreview(delegate(RenderTarget target) {
          return mergedDocument;
        }, null);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateWarnings() {
      this.shell.TryExecTransactionally(delegate() {
        string warningMessage = null;

        CompanyProfile cprofile = this.shell.Context.CompanyProfile;
        // With no company, only the company-not-chosen text is produced. License warnings are
        // checked only while CanOrderLicense is true, so open orders or unpaid invoices suppress
        // them.
        if (cprofile == null) {
          warningMessage = Strings.WarningMessageCompanyNotChosen;
        } else if (this.shell.CanOrderLicense) {
          License license = cprofile.CurrentLicense;
          Exception parseException = null;
          // The company name is parsed as formatted text and reduced to its plain text.
          Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedFormattedTextValue2 = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(cprofile.Name, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Text, ref parseException);
          string companyName = parsedFormattedTextValue2.GetText(false);
          if (license == null) {
            warningMessage = String.Format(Strings.WarningMessageNoValidLicense, companyName);
          } else if (license.Trial) {
            warningMessage = String.Format(Strings.WarningMessageTrialLicenseWillExpire, companyName, (cprofile.LicenseExpires.Subtract(DateTime.Today)).Days);
          } else if (license.ValidTo < DateTime.Today.AddDays(45)) {
            warningMessage = (!license.Requesting) ?
              String.Format(Strings.WarningMessageLicenseForCompanyExpires, companyName, (license.ValidTo.Subtract(DateTime.Today)).Days) :
              String.Format(Strings.WarningMessageLicenseNotYetRegistered, companyName, (cprofile.LicenseExpires.Subtract(DateTime.Today)).Days);
          }
        }

        // Appending to a null message yields just the new text, and a newline is inserted only
        // when text already exists.
        if (this.shell.HasUnpaidInvoices)
          warningMessage +=
            ((!String.IsNullOrEmpty(warningMessage)) ? "\n" : String.Empty) +
            Strings.WarningMessageUnpaidInvoices;

        if (this.shell.HasOpenOrders && cprofile != null) {
          // A missing UniqueId is logged as informational, but the open-orders text is still
          // appended.
          if (String.IsNullOrEmpty(cprofile.UniqueId))
            BootStrapper.LogError(new Alrato.Data.Exceptions.InformationalException("Missing uniqueId when showing: Strings.WarningMessageOpenOrders"), true);
          warningMessage +=
            ((!String.IsNullOrEmpty(warningMessage)) ? "\n" : String.Empty) +
            String.Format(Strings.WarningMessageOpenOrders, cprofile.UniqueId);
        }

        // Non-empty text gets the [WarningIcon] prefix, while null or empty text is passed on
        // unchanged.
        this.view.SetWarningMessage((!String.IsNullOrEmpty(warningMessage)) ? String.Concat("[WarningIcon] ", warningMessage) : warningMessage);
      }, true);
    }

    /// <summary>
    /// Matches ShowMessage's signature so that ShowMessage can be passed to Invoke.
    /// </summary>
    private delegate void ShowMessageHandler(ApplicationMessage message, OnFormClosedHandler onFormClosed);
    private delegate void VoidDelegate();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDoBackroundOnlineChecks(Session session) {
      // Each check has its own try, so a failed customer-message fetch does not stop the product
      // messages. All exceptions are discarded.
      try {
        ShowCustomerMessages(session);
      } catch { }
      
      try {
        ShowProductMessages();
      } catch { }
    }
  }
}
