using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Entities {
  /// <summary>
  /// Lay-out for documents that describe items.
  /// </summary>
  public abstract class ItemsDocumentLayout : DocumentLayout {

    /// <summary>
    /// Gets or sets a value indicating whether product code should be printed.
    /// </summary>
    [Nullable]
    public abstract bool? PrintProductCode { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether product position should be printed.
    /// </summary>
    [Nullable]
    public abstract bool? PrintProductPosition { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether product quantity should be printed.
    /// </summary>
    [Nullable]
    public abstract bool? PrintProductQuantity { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether product unit should be printed.
    /// </summary>
    [Nullable]
    public abstract bool? PrintProductUnit { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether total should be printed.
    /// </summary>
    [Nullable]
    public abstract bool? PrintTotal { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether VAT should be handled in documents generated from template.
    /// </summary>
    [Nullable]
    public abstract bool? HandleVat { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether VAT should be printed.
    /// </summary>
    [Nullable]
    public abstract bool? PrintVat { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether discount should be handled in documents generated from template.
    /// </summary>
    [Nullable]
    public abstract bool? HandleDiscount { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether discount should be printed.
    /// </summary>
    [Nullable]
    public abstract bool? PrintDiscount { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether unit should be handled in documents generated from template.
    /// </summary>
    [Nullable]
    public abstract bool? HandleUnit { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether date should be handled in documents generated from template.
    /// </summary>
    [Nullable]
    public abstract bool? HandleDate { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether date should be printed.
    /// </summary>
    [Nullable]
    public abstract bool? PrintDate { get; set; }

    #region Resolved

    /// <summary>
    /// Gets a value indicating whether product code should be printed.
    /// </summary>
    [NotPersistent]
    public virtual bool PrintProductCodeResolved {
      // Unset code falls back to false: the flag resolves to true only when this layout or an
      // ancestor explicitly holds true; null at every level prints no product code.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.PrintProductCode) == true; }
    }

    /// <summary>
    /// Gets a value indicating whether product position should be printed.
    /// </summary>
    [NotPersistent]
    public virtual bool PrintProductPositionResolved {
      // Position is opt-in like product code; "== true" turns a fully unset chain into false.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.PrintProductPosition) == true; }
    }

    /// <summary>
    /// Gets a value indicating whether product quantity should be printed.
    /// </summary>
    [NotPersistent]
    public virtual bool PrintProductQuantityResolved {
      // Quantity is opt-out: "!= false" makes a fully unset chain resolve to true, so only an
      // explicit false hides it.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.PrintProductQuantity) != false; }
    }

    /// <summary>
    /// Gets a value indicating whether product unit should be printed.
    /// </summary>
    [NotPersistent]
    public virtual bool PrintProductUnitResolved {
      // Unit printing is opt-in; null throughout the chain means the unit is not printed.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.PrintProductUnit) == true; }
    }

    /// <summary>
    /// Gets a value indicating whether total should be printed.
    /// </summary>
    [NotPersistent]
    public virtual bool PrintTotalResolved {
      // Total is printed unless some level explicitly stores false, because "!= false" treats an
      // unresolved null as true.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.PrintTotal) != false; }
    }

    /// <summary>
    /// Gets a value indicating whether VAT should be handled in documents generated from template.
    /// </summary>
    [NotPersistent]
    public virtual bool HandleVatResolved {
      // Handling defaults to on while printing defaults to off: with nothing set, VAT is handled
      // but PrintVatResolved is false.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.HandleVat) != false; }
    }

    /// <summary>
    /// Gets a value indicating whether VAT should be printed.
    /// </summary>
    [NotPersistent]
    public virtual bool PrintVatResolved {
      // Opt-in, so a layout that handles VAT still prints it only after true is set somewhere in
      // the chain.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.PrintVat) == true; }
    }

    /// <summary>
    /// Gets a value indicating whether discount should be handled in documents generated from template.
    /// </summary>
    [NotPersistent]
    public virtual bool HandleDiscountResolved {
      // Discount handling, like VAT handling, is on unless explicitly set to false.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.HandleDiscount) != false; }
    }

    /// <summary>
    /// Gets a value indicating whether discount should be printed.
    /// </summary>
    [NotPersistent]
    public virtual bool PrintDiscountResolved {
      // Opt-in; null throughout the chain means discount is not printed.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.PrintDiscount) == true; }
    }

    /// <summary>
    /// Gets a value indicating whether date should be handled in documents generated from template.
    /// </summary>
    [NotPersistent]
    public virtual bool HandleDateResolved {
      // Date handling defaults to true when neither this layout nor any ancestor sets HandleDate.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.HandleDate) != false; }
    }

    /// <summary>
    /// Gets a value indicating whether date should be printed.
    /// </summary>
    [NotPersistent]
    public virtual bool PrintDatetResolved {
      // Reads the same property with the same comparison as PrintDateResolved, so both always
      // return the same value.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.PrintDate) == true; }
    }

    /// <summary>
    /// Gets a value indicating whether unit should be handled in documents generated from template.
    /// </summary>
    [NotPersistent]
    public virtual bool HandleUnitResolved {
      // Unit handling defaults to true, while PrintProductUnitResolved defaults to false for the
      // same empty chain.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.HandleUnit) != false; }
    }

    /// <summary>
    /// Gets a value indicating whether date should be printed.
    /// </summary>
    [NotPersistent]
    public virtual bool PrintDateResolved {
      // Opt-in; with PrintDate null at every level the date is not printed.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve((ItemsDocumentLayout l) => l.PrintDate) == true; }
    }

    #endregion

    #region Manual resolution

    /// <summary>
    /// Resolves member value with optional callbacks to parent entities.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    /// <param name="propertyHandler">Returns the value of specified property for the specified instance.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private T Resolve<T>(GetTypeMemberValueHandler<T, ItemsDocumentLayout> propertyHandler) {
      // The delegate is typed against ItemsDocumentLayout, so it can read the layout flags from
      // this instance and from any parent the helper walks to.
      return FallbackHelper.Get(this, propertyHandler);
    }

    /// <summary>
    /// Resolves member value with optional callbacks to parent entities.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    /// <param name="propertyHandler">Returns the value of specified property for the specified instance.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T Resolve<T>(ItemsDocumentLayout obj, GetTypeMemberValueHandler<T, ItemsDocumentLayout> propertyHandler) {
      // Static form of the same lookup, for callers holding a layout reference; it passes obj
      // straight through without any null check of its own.
      return FallbackHelper.Get(obj, propertyHandler);
    }

    #endregion

  }
}
