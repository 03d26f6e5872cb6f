using System;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.Ff.Core.Exceptions;
using Alrato.Common.Exceptions;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
  /// <summary>
  /// Represents a product.
  /// </summary>
  /// <remarks><para>
  /// Complete.
  /// Secured through a target <see cref="Type"/>.</para>
  /// </remarks>
  public abstract class Product : EntityBase, Alrato.Data.Services.ITypeBasedSecurity
  {
    #region Product.CompanyProfile

    /// <summary>
    /// The company profile.
    /// </summary>
    public abstract CompanyProfile CompanyProfile { get; }
    #endregion

    #region Product.Code

    /// <summary>
    /// Product code.
    /// </summary>
    [Indexed]
    [Length(50)]
    public abstract string Code { get; set; }
    #endregion

    #region Product.Description

    /// <summary>
    /// Product description.
    /// </summary>
    [Length(2048)]
    public abstract string Description { get; set; }
    #endregion

    #region Product.VatGroup

    /// <summary>
    /// Product VAT group.
    /// </summary>
    [BlockDeletion]
    public abstract VatGroup VatGroup { get; set; }

    #endregion

    #region Product.VatGroupId
    /// <summary>
    /// Corresponds to <see cref="VatGroup"/> reference value.
    /// Not persistent.
    /// </summary>
    [NotPersistent]
    public virtual long VatGroupId
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // A missing VAT group reads as 0, which is the value the setter takes to clear it.
        return VatGroup != null ? VatGroup.ID : 0;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Id 0, or an id that does not resolve to a VatGroup, gives a null VatGroup.
        VatGroup = Session[value] as VatGroup;
      }
    }
    #endregion

    #region Product.Unit

    /// <summary>
    /// Product unit.
    /// </summary>
    [Nullable]
    [BlockDeletion]
    public abstract Unit Unit { get; set; }
    #endregion

    #region Product.UnitCode

    /// <summary>
    /// Corresponds to <see cref="Unit"/> reference code.
    /// </summary>
    [NotPersistent]
    public virtual string UnitCode
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Unit != null ? Unit.Code : null; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // The unit is looked up by code within this product's company profile.
        Unit = Lookup.Unit(CompanyProfile, value);
      }
    }
    #endregion

    #region Product.Supplier

    /// <summary>
    /// Product supplier.
    /// </summary>
    [Nullable]
    [BlockDeletion]
    public abstract ProductSupplier Supplier { get; set; }
    #endregion

    #region Product.ProductSupplierName

    /// <summary>
    /// Corresponds to <see cref="Supplier"/> reference name.
    /// </summary>
    /// <remarks>
    /// Not persistent.
    /// </remarks>
    [NotPersistent]
    public virtual string SupplierName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get 
      {
        var productSupplier = this.Supplier;

        return productSupplier != null ? productSupplier.Name : null;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        Supplier = Lookup.ProductSupplier(CompanyProfile, value);
      }
    }
    #endregion

    #region Product.Category

    /// <summary>
    /// Product category.
    /// </summary>
    [Nullable]
    [BlockDeletion]
    public abstract ProductCategory Category { get; set; }
    #endregion

    #region Product.CategoryTitle
    
    /// <summary>
    /// Corresponds to <see cref="Category"/> reference title.
    /// </summary>
    /// <remarks>
    /// Not persistent.
    /// </remarks>
    [NotPersistent]
    public virtual string CategoryTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get 
      {
        var productCategory = Category;

        return productCategory != null? productCategory.Name : null; 
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { Category = Lookup.ProductCategory(CompanyProfile, value); }
    }
    #endregion

    #region Product.InStock

    /// <summary>
    /// Quantity in stock.
    /// </summary>
    public abstract decimal? InStock { get; set; }
    #endregion

    #region Product.UnitCost

    /// <summary>
    /// Product's unit cost.
    /// </summary>
    public abstract decimal? UnitCost { get; set; }
    #endregion

    #region Product.UnitCostIsGross

    /// <summary>
    /// Gets or sets the flag indicating if the
    /// <see cref="UnitCost" /> value is gross (with VAT) or net (VAT-free).
    /// </summary>
    /// <remarks><para>
    /// If <b>True</b> then <see cref="UnitCost" /> value is gross.
    /// If <b>False</b> then <see cref="UnitCost" /> value is net.</para>
    /// </remarks>
    public abstract bool UnitCostIsGross { get; set; }
    #endregion

    #region Product.Notes

    /// <summary>
    /// Notes, summary.
    /// </summary>
    [Length(512)]
    public abstract string Notes { get; set; }
    #endregion

    #region Product.Prices

    /// <summary>
    /// Prices,
    /// </summary>
    [Contained]
    [PairTo(typeof(ProductPrice), "Product")]
    public abstract DataObjectCollection<ProductPrice> Prices { get; }
    #endregion

    #region Product methods

    /// <inheritdoc/>
    /// <exception cref="UseOfInvalidConstructorException">This method should not be invoked because of wrong constructor.</exception>
    /// <remarks>
    /// Use one parameter constructor instead.
    /// </remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnCreate()
    {
      // The parameterless creation path always throws, so every product must be tied to a company
      // profile.
      throw new UseOfInvalidConstructorException(Type.SourceType);
    }

    /// <param name="companyProfile">The company profile which is a container for a product.</param>
    /// <exception cref="ArgumentNullException">Parameter <paramref name="companyProfile"/> is <b>null</b>.</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(CompanyProfile companyProfile)
    {
      // The code defaults to an empty string. The uniqueness check skips empty codes, so any
      // number of products may have no code.
      OnCreate(companyProfile, string.Empty);
    }

    /// <summary>
    /// Creates a product object with custom initialization.
    /// </summary>
    /// <param name="companyProfile">The company profile which is a container for a product.</param>
    /// <param name="productCode">Product code.</param>
    /// <exception cref="ArgumentNullException">Some of the parameters are a null reference.</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(CompanyProfile companyProfile, object productCode)
    {
      if (companyProfile == null)
      {
        throw new ArgumentNullException("companyProfile");
      }
      if (productCode == null)
      {
        throw new ArgumentNullException("productCode");
      }
      // CompanyProfile has only a getter, so it is set here through the protected setter. It must
      // be set before Code, because the uniqueness query reads CompanyProfile.ID.
      SetProtectedProperty("CompanyProfile", companyProfile);
      Code = productCode.ToString();
      // A new product starts with the company's default sales VAT group.
      VatGroup = companyProfile.SalesDocumentOptions.VatGroup;
    }

    /// <summary>
    /// Prevents having <see cref="Code" /> of products with equal <see cref="CompanyProfile" />.
    /// </summary>
    /// <param name="name">A name of the property.</param>
    /// <param name="culture">A culture the value was specified for.</param>
    /// <param name="value">An invariant value to set.</param>
    /// <exception cref="NumberAlreadyInUseException">
    /// There are products with the same <see cref="Code" />.
    /// The value is not changed in current <see cref="Session" /> in such case.
    /// </exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnSetProperty(string name, Culture culture, object value)
    {
      // Codes are unique within a company profile. Null and empty codes are not checked. The check
      // runs before the value is stored, so a duplicate leaves the old value in place.
      if (name == "Code" && !String.IsNullOrEmpty((string)value))
      {
        // The value is quoted through the session's QuoteString. The query counts existing
        // products of this type in the same company, other than this one, that already have this
        // code.
        var query = Session.CreateQuery("Select " + Type.Name +
          " Where {CompanyProfile} = " + CompanyProfile.ID + " and {Code} = " + Session.Utils.QuoteString((string)value) + " and {ID} <> @id");
        query.Parameters.Add("@id", ID);
        if (query.ExecuteCount() > 0)
        {
          throw new NumberAlreadyInUseException(value);
        }
      }
      base.OnSetProperty(name, culture, value);
    }

    /// <inheritdoc/>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      string result = Code;
      // A product with a null or empty code is displayed with the generic product string.
      return !String.IsNullOrEmpty(result) ? result : Strings.Product;
    }
    #endregion

    #region Product Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Product"/> class. 
    /// </summary>
    /// <remarks>
    /// The constructor is present only for derived classes that also have protected constructors,
    /// hence nobody can actually call it.
    /// </remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected Product()
    {
    }
    #endregion
  }
}
