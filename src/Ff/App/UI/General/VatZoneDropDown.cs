namespace Alrato.Ff.App.UI.General
{
  using System.Collections.Generic;
  using System.ComponentModel;
  using Core.Entities;

  using DataObjects.NET;
  using Alrato.Ff.App.Logic;

  /// <summary>
  /// Drop-down of the VAT zones belonging to Country.
  /// </summary>
  public class VatZoneDropDown : EntityDropDownBase<VatZone>
  {
    /// <summary>
    /// Gets or sets the country for which to display VAT zones.
    /// </summary>
    /// <value>The country.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Country Country { get; set; }


    /// <summary>
    /// Extracts the caption text from a given list item.
    /// </summary>
    /// <param name="item">The item from which to extract the caption text.</param>
    /// <returns>The caption text.</returns>
    protected override string ResolveItemCaption(VatZone item)
    {
      return item.Name;
    }

    /// <summary>
    /// Enumerates the items that should be shown in the list.
    /// </summary>
    /// <returns>The collection of items to show in the list.</returns>
    protected override IEnumerable<VatZone> EnumerateItems()
    {
      // With no country chosen the iterator yields nothing, so the list shows empty rather than
      // every VAT zone.
      if (this.Country != null)
      {
        // The query runs over this country's own VatZones collection, so only its zones appear;
        // ordering by Name keeps the list alphabetical.
        QueryResult items = this.Country.VatZones.CreateQuery(
          "Select VatZone Order By {Name}").Execute();

        foreach (VatZone item in items)
          yield return item;
      }
    }
  }
}
