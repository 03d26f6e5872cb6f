using System.Runtime.CompilerServices;

using PerpetuumSoft.Reporting.DOM;

using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Reporting
{
  /// <summary>
  /// Represents a report context that contains a chart image.
  /// </summary>
  /// <remarks>
  /// Intended as a simple data container for a <see cref="ChartReport"/>.
  /// </remarks>
  public class ChartReportContext : ReportContext
  {
    #region ChartReportContext.CompanyProfile

    private CompanyProfile companyProfile;

    /// <summary>
    /// Gets the company profile that is used to get appropriate chart design options.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// </remarks>
    public CompanyProfile CompanyProfile
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return companyProfile; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set { companyProfile = value; }
    }
    #endregion ChartReportContext.CompanyProfile

    #region ChartReportContext.Header

    private string header;

    /// <summary>
    /// Gets or sets the header of the chart.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// </remarks>
    public string Header
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return header; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { header = value; }
    }
    #endregion ChartReportContext.Header

    #region ChartReportContext.Body

    private string body;

    /// <summary>
    /// Gets or sets the body text of the report.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// </remarks>
    public string Body
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return body; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { body = value; }
    }
    #endregion ChartReportContext.Body

    #region ChartReportContext.Chart

    private System.Drawing.Image chart;

    /// <summary>
    /// Gets the chart image.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// </remarks>
    public System.Drawing.Image Chart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return chart; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set { chart = value; }
    }
    #endregion
    /// <summary>
    /// Initializes a new instance of the <see cref="ChartReportContext"/> class.
    /// </summary>
    /// <param name="template">The report template.</param>
    /// <param name="companyProfile">The company profile using which the report is generated.</param>
    /// <param name="header">The header of the report.</param>
    /// <param name="body">The body text of the report.</param>
    /// <param name="chart">The chart image.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ChartReportContext(PerpetuumSoft.Reporting.DOM.Document template, CompanyProfile companyProfile, string header, string body, System.Drawing.Image chart)
      : base(companyProfile.Session, template, companyProfile.BaseCurrency, RenderTarget.Unknown, companyProfile.Country.TaxName)
    {
      // CompanyProfile and Chart have private setters, so they are fixed at construction. Header
      // and Body can be changed later.
      CompanyProfile = companyProfile;
      Header = header;
      Body = body;
      Chart = chart;
    }
    /// <summary>
    /// Gets the current <see cref="ChartReport"/> context (casts from <see cref="ReportContext.Current"/>).
    /// </summary>
    /// <value>The current context, <b>null</b> if there is no current context or its type is incompatible.</value>
    /// <remarks> Complete.</remarks>
    public static ChartReportContext Current
    {
      // Returns null when there is no current report context or when it is not a chart context.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return ReportContext.Current as ChartReportContext; }
    }
  }
}
