/*
 * Holds what one report rendering needs: session, template, ReportManager, render site, format
 * settings and page counters. Each constructor validates its arguments, creates a new
 * ReportManager and registers the instance as this thread's value behind Current. It also hooks
 * subreport resolution to GetReportTemplate. RenderDocument renders the main template through the
 * shared render site. RenderSubTemplate adds an inline slot for a nested template and renders it
 * with the same site. Dispose releases the thread registration and then the ReportManager.
 */
using System;
using Alrato.Common;
using PerpetuumSoft.Framework.Text;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Rendering;
using DataObjects.NET;
using PerpetuumSoft.Reporting.Export.Pdf;
using System.Runtime.CompilerServices;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Document = PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.Core.Reporting
{
  public class ReportContext : IDisposable
  {
    /// <summary>
    /// Per-thread holder behind Current; each constructor sets it through Use.
    /// </summary>
    private static readonly ThreadVariable<ReportContext> current = new ThreadVariable<ReportContext>();
    private readonly Session _session;
    /// <summary>
    /// Token from current.Use(this); disposing it ends this context's registration on the thread.
    /// </summary>
    private readonly IDisposable useThis;

    public static GetReportLabel GetReportLabel;

    public static ReportContext Current {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return current.CurrentOrDefault; }
    }

    private readonly ReportRenderSite renderSite;

    private Document _template;

    public Document Template {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _template; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set { _template = value; }
    }

    private TextFormat _currencyFormat;

    public TextFormat CurrencyFormat {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _currencyFormat; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _currencyFormat = value; }
    }

    private RenderTarget _target;

    public RenderTarget Target {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _target; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set { _target = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ReportContext(Session session, Document template, Currency currency, RenderTarget target, string taxName)
    {
      if (session == null) {
        throw new ArgumentNullException("session");
      }

      if (template == null) {
        throw new ArgumentNullException("template");
      }

      if (currency == null) {
        throw new ArgumentNullException("currency");
      }

      ReportManager = new ReportManager();
      Template = template;
      // The currency's format string becomes the mask for currency text; AllowForLongPriceText
      // copies the currency's code-instead-of-sign flag.
      CurrencyFormat = new TextFormat { FormatStyle = TextFormatStyle.Currency, FormatMask = currency.FormatString };
      AllowForLongPriceText = currency.UseCodeInsteadOfSign;
      TaxName = taxName;
      Target = target;
      // From here on, Current on this thread returns this instance until Dispose.
      useThis = current.Use(this);
      renderSite = new ReportRenderSite(session);
      _session = session;
      // Template names the ReportManager cannot resolve are answered by OnResolveSubReport.
      ReportManager.ResolveSubReport += OnResolveSubReport;
    }

    /// <summary>
    /// Same setup without a currency: CurrencyFormat stays null and AllowForLongPriceText stays
    /// false unless set later.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ReportContext(Session session, Document template, RenderTarget target, string taxName)
    {
      if (session == null) {
        throw new ArgumentNullException("session");
      }

      if (template == null) {
        throw new ArgumentNullException("template");
      }

      ReportManager = new ReportManager();
      Template = template;
      TaxName = taxName;
      Target = target;
      useThis = current.Use(this);
      renderSite = new ReportRenderSite(session);
      _session = session;
      ReportManager.ResolveSubReport += OnResolveSubReport;
    }

    private string _taxName;

    public string TaxName {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _taxName; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _taxName = value; }
    }

    private bool _allowForLongPriceText;

    public bool AllowForLongPriceText {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _allowForLongPriceText; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _allowForLongPriceText = value; }
    }

    private ReportManager _reportManager;

    public ReportManager ReportManager {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _reportManager; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set { _reportManager = value; }
    }

    public Session Session {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _session; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
      // The thread registration is released before the ReportManager it was rendering with.
      useThis.Dispose();
      ReportManager.Dispose();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Document RenderDocument()
    {
      // Gets the report slot for Template and its ReportManager, then renders it with this
      // context's render site.
      return ReportingUtils.GetReportSlot(Template, ReportManager).RenderDocument(renderSite);
    }

    /// <summary>
    /// PageCount and PageNumber are plain settable values that this class never changes itself.
    /// </summary>
    private int _pageCount;

    public int PageCount {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _pageCount; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _pageCount = value; }
    }

    private int _pageNumber;

    public int PageNumber {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _pageNumber; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _pageNumber = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnResolveSubReport(object sender, ResolveSubReportEventArgs args)
    {
      // Routing through the virtual GetReportTemplate means an override changes subreports and
      // RenderSubTemplate(string) alike.
      args.Template = GetReportTemplate(args.TemplateName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Document RenderSubTemplate(Document subTemplate)
    {
      // Each call adds another slot to ReportManager.Reports; none is removed here.
      var slot = new InlineReportSlot();
      slot.SaveReport(subTemplate);
      ReportManager.Reports.Add(slot);
      return slot.RenderDocument(renderSite);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Document RenderSubTemplate(string templateName)
    {
      return RenderSubTemplate(GetReportTemplate(templateName));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Document GetReportTemplate(string templateName)
    {
      // The default lookup asks ReportingService.TemplateSource by name, passing null as the first
      // argument.
      return ReportingService.TemplateSource.GetReportDocument(null, templateName);
    }
  }
}
