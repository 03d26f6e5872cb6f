/*
 * Runs a dialog for picking the number series of a new document. Load fills the view with the
 * company profile's series for the given usage and preselects the default series configured for
 * that document type. OnOk raises Ok with the chosen series and then closes the form, while
 * OnCancel only closes it.
 */
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
    public class NewDocumentController : ControlControllerBase
    {
        public delegate void OkHandler(Ff.Core.Entities.NumberSeries numberSeries);

        public NewDocumentController(INewDocumentView view) : base(view)
        {
        }
        public new INewDocumentView View
        {
            get { return (INewDocumentView)base.View; }
        }

        public void Load(NumberSeriesType usage, string caption)
        {
            var profile = Context.CompanyProfile;
            View.LoadNumberSeries(profile.NumberSeries, usage);
            // Usages without a case here leave the preselection to the view.
            switch (usage)
            {
                case NumberSeriesType.Invoice:
                    View.SetNumberSeries(profile.InvoiceOptions.NumberSeries);
                    break;
                case NumberSeriesType.CreditNote:
                    View.SetNumberSeries(profile.CreditNoteOptions.NumberSeries);
                    break;
                case NumberSeriesType.SalesOrder:
                    View.SetNumberSeries(profile.SalesOrderOptions.NumberSeries);
                    break;
                case NumberSeriesType.Quote:
                    View.SetNumberSeries(profile.QuoteOptions.NumberSeries);
                    break;
                case NumberSeriesType.Reminder:
                    // Reminders take their default from the reminder terms rather than from an
                    // options object like the other types.
                    View.SetNumberSeries(profile.DefaultReminderTerms.NumberSeries);
                    break;
                case NumberSeriesType.DeliveryNote:
                    View.SetNumberSeries(profile.DeliveryNoteOptions.NumberSeries);
                    break;
            }
            View.SetCaption(caption);
        }

        public event OkHandler Ok;

        public void OnOk(Ff.Core.Entities.NumberSeries numberSeries)
        {
            // Handlers run before the form closes, and the form closes even when nobody
            // subscribed.
            if (Ok != null)
            {
                Ok(numberSeries);
            }
            CloseForm();
        }

        public void OnCancel()
        {
            CloseForm();
        }
    }
}
