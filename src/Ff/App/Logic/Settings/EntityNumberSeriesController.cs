using Alrato.Ff.Core.Entities;
using DataObjects.NET;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor EntityNumberSeries
  /// </summary>
  public class EntityNumberSeriesController : ControlControllerBase 
  {
    /// <summary>
    /// Stays None until it is set. While it is None, OnLoadCompanyProfile skips loading the number
    /// series.
    /// </summary>
    private NumberSeriesType numberSeriesUsage;

    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="EntityNumberSeriesController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de EntityNumberSeriesController instantie wordt gemaakt.</param>
    public EntityNumberSeriesController(IEntityNumberSeriesView view) : base( view ) {}
    
    /// <summary>
    /// Geeft of stelt de view voor deze EntityNumberSeriesController instantie in.
    /// </summary>
    /// <value>De view voor deze EntityNumberSeriesController instantie.</value>
    public new IEntityNumberSeriesView View 
    {
      get { return (IEntityNumberSeriesView) base.View; }
    }

    /// <summary>
    /// Geeft of stelt het gebruik van de nummerserie in.
    /// </summary>
    /// <value>Het gebruik van de nummerserie.</value>
    public NumberSeriesType NumberSeriesUsage
    {
      get { return numberSeriesUsage; }
      set 
      { 
        numberSeriesUsage = value; 
        // Setting the usage reloads immediately, so Context.CompanyProfile must already be loaded
        // when this is set.
        LoadNumberSeries(Context.CompanyProfile);
      }
      
    }

    /// <summary>
    /// Methode die het nummerseries aanmaakt<see cref="CreateNew"/>
    /// </summary>
    public NumberSeries CreateNew()
    {
      // The new series has an empty name and the current usage, and is created in the company's
      // collection.
      return Create.NumberSeries(Context.CompanyProfile.NumberSeries, string.Empty, NumberSeriesUsage);
    }

    /// <summary>
    /// Wordt aangeroepen wanneer Bedrijfsprofiel is geladen, doet alles wat extra gedaan moet worden na het laden van bedrijfsprofiel in deze instantie
    /// </summary>
    /// <param name="companyProfile">Het bedrijfsprofiel</param>
    protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
    {
      base.OnLoadCompanyProfile( companyProfile );

      // Nothing is loaded while no usage has been chosen. Setting the usage later triggers the
      // load.
      if (NumberSeriesUsage != NumberSeriesType.None)
      {
        LoadNumberSeries(companyProfile);
      }
    }

    private void LoadNumberSeries(CompanyProfile cp)
    {
      // Collects only the series that allow the current usage. Series for other document types are
      // left out of the view.
      QueryResult result = new QueryResult(Session);
      foreach (NumberSeries number in cp.NumberSeries)
      {
        if (number.AllowUsage(NumberSeriesUsage))
        {
          result.Add(number);
        }
      }

      // Load the list before setting the default, so the default series can be selected in it.
      View.LoadNumberSeries(result);
      View.SetNumberSeriesUsage(cp, NumberSeriesUsage);

      // Each usage maps to its own default series on the profile. For any usage not listed, no
      // default is set.
      switch (NumberSeriesUsage) 
      {
				case NumberSeriesType.CreditNote: View.SetDefaultNumberSeries(cp.CreditNoteOptions.NumberSeries); break;
				case NumberSeriesType.DeliveryNote: View.SetDefaultNumberSeries(cp.DeliveryNoteOptions.NumberSeries); break;
				case NumberSeriesType.Invoice: View.SetDefaultNumberSeries(cp.InvoiceOptions.NumberSeries); break;
				case NumberSeriesType.SalesOrder: View.SetDefaultNumberSeries(cp.SalesOrderOptions.NumberSeries); break;
				case NumberSeriesType.Quote: View.SetDefaultNumberSeries(cp.QuoteOptions.NumberSeries); break;
				// The reminder default lives on DefaultReminderTerms rather than on an options
				// object.
				case NumberSeriesType.Reminder: View.SetDefaultNumberSeries(cp.DefaultReminderTerms.NumberSeries); break;
        case NumberSeriesType.Customer: View.SetDefaultNumberSeries(cp.CustomerNumberSeries); break;
        case NumberSeriesType.Payment: View.SetDefaultNumberSeries(cp.PaymentNumberSeries); break;
        case NumberSeriesType.Correction: View.SetDefaultNumberSeries(cp.CorrectionNumberSeries); break;
			  case NumberSeriesType.CashDiscount: View.SetDefaultNumberSeries(cp.CashDiscountNumberSeries); break;
      }
    }
    /// <summary>
    /// Wanneer het standaard nummer wordt veranderd wordt deze functie aangeroepen.
    /// <see cref="OnChangeDefaultNumber"/>
    /// </summary>
    /// <param name="numberSeries">De nieuwe standaard nummerserie</param>
    public void OnChangeDefaultNumber(NumberSeries numberSeries)
    {
      // A null selection never clears the stored default. It is ignored.
      if (numberSeries == null) return;
      CompanyProfile cp = Context.CompanyProfile;
			// This write-back mirrors the read mapping in LoadNumberSeries, so any change there
			// must be made here as well.
			switch (NumberSeriesUsage)
			{
				case NumberSeriesType.CreditNote: cp.CreditNoteOptions.NumberSeries = numberSeries; break;
				case NumberSeriesType.DeliveryNote: cp.DeliveryNoteOptions.NumberSeries = numberSeries; break;
				case NumberSeriesType.Invoice: cp.InvoiceOptions.NumberSeries = numberSeries; break;
				case NumberSeriesType.SalesOrder: cp.SalesOrderOptions.NumberSeries = numberSeries; break;
				case NumberSeriesType.Quote: cp.QuoteOptions.NumberSeries = numberSeries; break;
				case NumberSeriesType.Reminder: cp.DefaultReminderTerms.NumberSeries = numberSeries; break;
        case NumberSeriesType.Customer: cp.CustomerNumberSeries = numberSeries; break;
        case NumberSeriesType.Payment: cp.PaymentNumberSeries = numberSeries; break;
        case NumberSeriesType.Correction: cp.CorrectionNumberSeries = numberSeries; break;
				case NumberSeriesType.CashDiscount: cp.CashDiscountNumberSeries = numberSeries; break;
      }
    }
  }
}
