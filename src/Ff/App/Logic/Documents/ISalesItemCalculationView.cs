/*
 * Holds an item's cost, markup as percent and amount, and sales price, both as totals and per unit
 * with two quantities. SetEnabled toggles editing, and SetCurrencyFormat sets the display
 * patterns.
 */
using Alrato.Ff.App.Logic;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface ISalesItemCalculationView : IView, IControlView
  {
    SalesItemCalculationController Controller { get; }
    decimal? Cost { get; set; }
    decimal? MarkupPercent { get; set; }
    decimal? MarkupAmount { get; set; }
    decimal? SalesPrice { get; set;  }
    /// <summary>
    /// Unlike Cost through SalesPrice above, the caption and the per-unit and quantity properties
    /// are hidden from designer serialization, so their run-time values stay out of designer code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] string Caption { get; set; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] decimal? UnitSalesPrice { get; set; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] decimal? UnitCost { get; set; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] decimal? UnitMarkupAmount { get; set; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] decimal? Quantity { get; set; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] decimal? Quantity2 { get; set; }
    void SetEnabled(bool enabled);
    /// <summary>
    /// Takes a detailed edit mask alongside the normal one.
    /// </summary>
    void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed);
  }
}
