/*
 * Keeps a linked sales order line's outstanding figure and the product's stock in step with this
 * invoice line. OnSetProperty records the old Source, and OnPropertyChanged then recounts both the
 * order line it left and the one now linked. Sending the invoice subtracts Quantity from stock,
 * and returning it adds Quantity back.
 */
using Alrato.Ff.Core.Services;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
  public abstract class InvoiceItem : SalesItem
  {
    /// <summary>
    /// Holds the replaced order line only between OnSetProperty and OnPropertyChanged for a Source
    /// change.
    /// </summary>
    private SalesOrderItem previousSource;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnSetProperty(string name, Culture culture, object value)
    {
      if (name == "Source") {
        previousSource = Source as SalesOrderItem;
      }
      base.OnSetProperty(name, culture, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPropertyChanged(string name, Culture culture, object value)
    {
      // Changing quantity or source recalculates what remains outstanding on the linked order
      // line; a changed source recounts the order line it left as well.
      if (name == "Source" && previousSource != null) {
        // When Source is unchanged, the check below recounts that same line, so it is skipped
        // here.
        if (previousSource != Source) {
          previousSource.UpdateOutstanding();
        }
        previousSource = null;
      }
      if (Source is SalesOrderItem) {
        if (name == "Quantity" || name == "Source") {
          ((SalesOrderItem)Source).UpdateOutstanding();
        }
      }
      base.OnPropertyChanged(name, culture, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal override void OnDocumentSent()
    {
      var product = Product;
      if (product != null) {
        var val = product.InStock;
        // A product with a null InStock is not tracked; for example, InStock 10 with Quantity 3
        // becomes 7.
        if (val.HasValue) {
          product.InStock = val.Value - Quantity;
        }
      }
      base.OnDocumentSent();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal override void OnDocumentReturned()
    {
      var product = Product;
      if (product != null) {
        var val = product.InStock;
        if (val.HasValue) {
          product.InStock = val.Value + Quantity;
        }
      }
      base.OnDocumentReturned();
    }
  }
}
