using System;
using System.Collections.Generic;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor DocumentLayout
  /// </summary>
  public class DocumentLayoutController : ControlControllerBase 
  {

    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="DocumentLayoutController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de DocumentLayoutController instantie wordt gemaakt.</param>
    public DocumentLayoutController(IDocumentLayoutView view) : base( view ) {}
    
    /// <summary>
    /// Geeft of stelt de view voor deze DocumentLayoutController instantie in.
    /// </summary>
    /// <value>De view voor deze DocumentLayoutController instantie.</value>
    public new IDocumentLayoutView View 
    {
      // Safe to cast because the constructor only accepts an IDocumentLayoutView.
      get { return (IDocumentLayoutView) base.View; }
    }

    /// <summary>
    /// Wordt aangeroepen wanneer Control is geladen, doet alles wat extra gedaan moet worden na het laden van Control in deze instantie
    /// </summary>
    /// <param name="e">Parameters voor event (ongebruikt)</param>
    public override void OnLoad(EventArgs e) 
    {
      // Subscribe before base.OnLoad so that activations raised while the base load runs already
      // reach the editor.
      View.List.DocumentLayoutActivate +=new LayoutListController.SelectDocumentLayoutHandler(List_OnDocumentLayoutActivate);
      base.OnLoad(e);
    }

    /// <summary>
    /// Shows the layout that was activated in the list inside the editor.
    /// </summary>
    private void List_OnDocumentLayoutActivate(DocumentLayout layout)
    {
      View.Editor.LoadLayout(layout);
    }

		/// <summary>
		/// Start een bepaalde aktie wanneer er op een bepaald item geklikt wordt
		/// </summary>
		/// <param name="key">Sleutelwaarde van het item waarop werd geklikt</param>
		/// <param name="title">Titel die gegeven moet worden aan de aangemaakte factuur indien van toepassing</param>
		public void OnToolClick(string key, string title)
    {
        DocumentLayout newLayout = null;
        // Each "New...Layout" key creates a layout in the matching collection, using the resolved
        // default for that document type as its template. The title only affects these keys.
        switch (key)
        {
            case "NewInvoiceLayout":
                newLayout = Create.InvoiceLayout(Context.CompanyProfile.InvoiceLayouts, Context.CompanyProfile.InvoiceOptions.LayoutResolved, title);
                break;
            case "NewCancellationNoteLayout":
                newLayout = Create.CancellationNoteLayout(Context.CompanyProfile.CancellationNoteLayouts, Context.CompanyProfile.CancellationNoteOptions.LayoutResolved, title);
                break;
            case "NewPaymentLayout":
                newLayout = Create.PaymentLayout(Context.CompanyProfile.PaymentLayouts, Context.CompanyProfile.PaymentOptions.LayoutResolved, title);
                break;
            case "NewCreditNoteLayout":
                newLayout = Create.CreditNoteLayout(Context.CompanyProfile.CreditNoteLayouts, Context.CompanyProfile.CreditNoteOptions.LayoutResolved, title);
                break;
            case "NewQuoteLayout":
                newLayout = Create.QuoteLayout(Context.CompanyProfile.QuoteLayouts, Context.CompanyProfile.QuoteOptions.LayoutResolved, title);
                break;
            case "NewSalesOrderLayout":
                newLayout = Create.SalesOrderLayout(Context.CompanyProfile.SalesOrderLayouts, Context.CompanyProfile.SalesOrderOptions.LayoutResolved, title);
                break;
            case "NewDeliveryNoteLayout":
                newLayout = Create.DeliveryNoteLayout(Context.CompanyProfile.DeliveryNoteLayouts, Context.CompanyProfile.DeliveryNoteOptions.LayoutResolved, title);
                break;
            case "NewReminderLayout":
                // Reminder layouts have no options object, so the first layout in the collection
                // is used as the template. This requires at least one reminder layout to exist.
                newLayout = Create.ReminderLayout(Context.CompanyProfile.ReminderLayouts, Context.CompanyProfile.ReminderLayouts[0], title);
                break;
            case "NewSalesDocumentLayout":
                // The first general document layout serves as the template, so the collection must
                // not be empty.
                newLayout = Create.SalesDocumentLayout(Context.CompanyProfile.DocumentLayouts, Context.CompanyProfile.DocumentLayouts[0], title);
                break;
            case "Delete":
                DocumentLayout selected = View.List.Selected;
                if (selected != null)
                {
                    // A layout with more than one referer counts as in use and raises
                    // ObjectIsInUseException. Nothing has been removed or reselected at that
                    // point.
                    if (selected.Referers > 1) throw new ObjectIsInUseException(selected);
                    // Move the selection to another general layout, if there is one, before
                    // removing the selected one, so the list does not point at a removed object.
                    DocumentLayout other = null;
                    foreach (DocumentLayout candidate in Context.CompanyProfile.DocumentLayouts)
                    {
                        if (candidate != selected) { other = candidate; break; }
                    }
                    if (other != null) View.List.View.SelectLayout(other);
                    selected.Remove();
                }
                break;
        }

        // Always reload, so that both new and removed layouts appear in the list. An unknown key
        // only triggers this reload.
        View.List.ReloadList();
        // Select the new layout after the reload, because it is not in the list until then.
        if (newLayout != null) View.List.View.SelectLayout(newLayout);
    }
  }
}
