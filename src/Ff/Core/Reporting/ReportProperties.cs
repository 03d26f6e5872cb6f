/*
 * Carries the options for producing one report: render target, optional template, copy flag,
 * quantity-consistency flag, report name and page orientation. QuantityTextFormat is derived from
 * ConsistentQuantity rather than stored. It gives a currency-style format held by this instance
 * when quantities are inconsistent, and null when they are consistent.
 */
using System.Runtime.CompilerServices;
using PerpetuumSoft.Framework.Text;
using PerpetuumSoft.Reporting.DOM;
using Alrato.Ff.Core.Entities;
using Document = PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.Core.Reporting
{
  public class ReportProperties
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReportProperties()
    {
      // Only this constructor sets Orientation explicitly; the other leaves it at the enum's
      // default value.
      Orientation = PageOrientation.Vertical;
      // ReportName starts empty rather than null in both constructors.
      ReportName = "";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReportProperties(RenderTarget target, Document template = null, bool isCopy = false, bool consistent = false)
    {
      Target = target;
      Template = template;
      IsCopy = isCopy;
      ConsistentQuantity = consistent;
      ReportName = "";
    }

    private RenderTarget _target;

    public RenderTarget Target {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _target; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _target = value; }
    }

    private Document _template;

    public Document Template {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _template; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _template = value; }
    }

    private bool _isCopy;

    public bool IsCopy {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isCopy; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isCopy = value; }
    }

    private bool _consistentQuantity;

    public bool ConsistentQuantity {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _consistentQuantity; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _consistentQuantity = value; }
    }

    private string _reportName;

    public string ReportName {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _reportName; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _reportName = value; }
    }

    /// <summary>
    /// The mask keeps at least one integer digit, group separators and up to four optional
    /// decimals, so a quantity such as 2.125 is not cut to a fixed precision.
    /// </summary>
    private readonly TextFormat InconsistentTextFormat = new TextFormat {
      FormatMask = "###,###,##0.####",
      UseCultureSettings = true,
      FormatStyle = TextFormatStyle.Currency,
      UseGroupSeparator = true
    };

    public TextFormat QuantityTextFormat {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return !ConsistentQuantity ? InconsistentTextFormat : null; }
    }

    private PageOrientation _orientation;

    public PageOrientation Orientation {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _orientation; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _orientation = value; }
    }
  }
}
