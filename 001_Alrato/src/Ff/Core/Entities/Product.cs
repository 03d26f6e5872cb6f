/*
 * Defines a persisted product that belongs to one company profile. The product has a code that is
 * unique per product type within that company, optional references to a unit, supplier and
 * category, and a contained collection of prices. Non-persistent properties map between those
 * references and plain IDs, codes or names, resolving them through the session or Lookup against
 * the product's own CompanyProfile. Creation must go through an OnCreate overload that takes a
 * company profile, because the parameterless one throws. The code duplicate check in OnSetProperty
 * reads CompanyProfile, so the profile is set before the code during creation.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Security;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Entities
{
	[DataObjects.NET.Attributes.DataObjectClass]
	[Faktus(typeof(Entities.Strings), "Product"), NamespaceFaktus]
	public abstract class Product : EntityBase
	{
        /// <summary>
        /// CompanyProfile has only a getter and is publicly read-only. OnCreate assigns it once
        /// through SetProtectedProperty, and every Lookup call and the code uniqueness query scope
        /// themselves by it.
        /// </summary>
        [DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_CompanyProfile)]
        [DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_CompanyProfile, DataObjects.NET.Attributes.AccessLevel.PublicRead)]
        [DataObjects.NET.Attributes.Field]
        [Faktus(typeof(Entities.Strings), "OwnedEntity_CompanyProfile")]
		public abstract CompanyProfile CompanyProfile { 
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_CompanyProfile)]
			get;
		}

		/// <summary>
		/// Code is indexed and capped at 50 characters. Any non-empty value passes through the
		/// duplicate check in OnSetProperty before it is stored.
		/// </summary>
		[DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_Code)]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_Code, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
		[DataObjects.NET.Attributes.Field]
		[DataObjects.NET.Attributes.LengthAttribute(50)]
		[DataObjects.NET.Attributes.IndexedAttribute]
        [Faktus(typeof(Entities.Strings), "Product_Code")]
        public abstract string Code
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Code)]
            get;
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Code)]
			set;
		}

		/// <summary>
		/// Description holds up to 2048 characters, much longer than the 50-character Code or the
		/// 512-character Notes.
		/// </summary>
		[DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_Description)]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_Description, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
		[DataObjects.NET.Attributes.Field]
		[DataObjects.NET.Attributes.LengthAttribute(2048)]
        [Faktus(typeof(Entities.Strings), "Product_Description")]
        public abstract string Description
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Description)]
            get;
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Description)]
			set;
		}

		/// <summary>
		/// VatGroup is set from the company's sales document options during OnCreate. Unlike Unit,
		/// Supplier and Category, it carries no Nullable attribute.
		/// </summary>
		[DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_VatGroup)]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_VatGroup, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
		[DataObjects.NET.Attributes.Field]
		[BlockDeletion]
        [Faktus(typeof(Entities.Strings), "Product_VatGroup")]
        public abstract VatGroup VatGroup
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_VatGroup)]
            get;
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_VatGroup)]
			set;
		}

		/// <summary>
		/// Unit is one of three optional references, together with Supplier and Category. Each can
		/// also be set by code or name through the matching non-persistent property further down.
		/// </summary>
		[DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_Unit)]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_Unit, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
		[DataObjects.NET.Attributes.Field]
		[DataObjects.NET.Attributes.NullableAttribute]
		[BlockDeletion]
        [Faktus(typeof(Entities.Strings), "Product_Unit")]
        public abstract Unit Unit
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Unit)]
            get;
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Unit)]
			set;
		}
        
        [DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_Supplier)]
        [DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_Supplier, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
        [DataObjects.NET.Attributes.Field]
        [DataObjects.NET.Attributes.NullableAttribute]
        [BlockDeletion]
        [Faktus(typeof(Entities.Strings), "Product_Supplier")]
        public abstract ProductSupplier Supplier
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Supplier)]
            get;
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Supplier)]
            set;
        }

		[DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_Category)]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_Category, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
		[DataObjects.NET.Attributes.Field]
		[DataObjects.NET.Attributes.NullableAttribute]
		[BlockDeletion]
        [Faktus(typeof(Entities.Strings), "Product_Category")]
        public abstract ProductCategory Category
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Category)]
            get;
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Category)]
			set; 
		}

        /// <summary>
        /// The nullable type allows stock to be unknown, which is different from a stock of zero.
        /// </summary>
        [DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_InStock)]
        [DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_InStock)]
        [DataObjects.NET.Attributes.Field]
        [Faktus(typeof(Entities.Strings), "Product_InStock")]
        public abstract decimal? InStock
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_InStock)]
            get;
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_InStock)]
            set;
        }  

        /// <summary>
        /// UnitCost is nullable, so a cost can be unknown; UnitCostIsGross, just below, records how
        /// the stored amount should be read.
        /// </summary>
        [DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_UnitCost)]
        [DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_UnitCost)]
        [DataObjects.NET.Attributes.Field]
        [Faktus(typeof(Entities.Strings), "Product_UnitCost")]
        public abstract decimal? UnitCost
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_UnitCost)]
            get;
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_UnitCost)]
            set;
        }

        /// <summary>
        /// UnitCostIsGross is a plain bool, so it defaults to false for a new product.
        /// </summary>
        [DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_UnitCostIsGross)]
        [DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_UnitCostIsGross)]
        [DataObjects.NET.Attributes.Field]
        [Faktus(typeof(Entities.Strings), "Product_UnitCostIsGross")]
        public abstract bool UnitCostIsGross
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_UnitCostIsGross)]
            get;
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_UnitCostIsGross)]
            set;
        }
        
		[DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Product_Notes)]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_Notes, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
		[DataObjects.NET.Attributes.Field]
		[DataObjects.NET.Attributes.LengthAttribute(512)]
        [Faktus(typeof(Entities.Strings), "Product_Notes")]
        public abstract string Notes
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Notes)]
            get;
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Product_Notes)]
			set;
		}
        
		/// <summary>
		/// Prices are contained in the product and paired to ProductPrice.Product. Each price's
		/// Product property and this collection describe the same link, seen from both ends.
		/// </summary>
		[DataObjects.NET.Attributes.ContainedAttribute]
		[DataObjects.NET.Attributes.PairToAttribute(typeof(ProductPrice), "Product")]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Product_Prices, DataObjects.NET.Attributes.AccessLevel.PublicRead)]
		[Faktus(typeof(Entities.Strings), "Product_Prices")]
		public abstract DataObjectCollection<ProductPrice> Prices
		{
			[DataObjects.NET.Attributes.CollectionAccessor(ContractConstants.Product_Prices)]
			get;
		}

		#region Not Persistent Properties

		/// <summary>
		/// VatGroupId exposes the VAT group as a plain ID. The getter returns 0 when no group is
		/// set.
		/// </summary>
		[DataObjects.NET.Attributes.NotPersistentAttribute]
        [Faktus(typeof(Entities.Strings), "Product_VatGroupId")]
        public virtual long VatGroupId
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				var vatGroup = VatGroup;
				return vatGroup != null ? vatGroup.ID : 0;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { VatGroup = Session[value] as VatGroup; }
		}

		/// <summary>
		/// UnitCode reads the referenced unit's code, or null when there is no unit, and resolves a
		/// written code within this product's company.
		/// </summary>
		[DataObjects.NET.Attributes.NotPersistentAttribute]
        [Faktus(typeof(Entities.Strings), "Product_UnitCode")]
        public virtual string UnitCode
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				var unit = Unit;
				return unit != null ? unit.Code : null;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { Unit = Lookup.Unit(CompanyProfile, value); }
		}

        /// <summary>
        /// SupplierName reads and writes the supplier by its name. Like UnitCode and CategoryTitle,
        /// the setter looks the name up only within this product's CompanyProfile.
        /// </summary>
        [DataObjects.NET.Attributes.NotPersistentAttribute]
        [Faktus(typeof(Entities.Strings), "Product_SupplierName")]
        public virtual string SupplierName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { 
                ProductSupplier supplier = Supplier;
                return supplier != null ? supplier.Name : null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { Supplier = Lookup.ProductSupplier(CompanyProfile, value); }
        }

		/// <summary>
		/// CategoryTitle is read from the category's Name property. Writing it resolves a category
		/// by that name in this product's company.
		/// </summary>
		[DataObjects.NET.Attributes.NotPersistentAttribute]
        [Faktus(typeof(Entities.Strings), "Product_CategoryTitle")]
        public virtual string CategoryTitle
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				var category = Category;
				return category != null ? category.Name : null;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { Category = Lookup.ProductCategory(CompanyProfile, value); }
		}

		#endregion

		/// <summary>
		/// The parameterless creation path is rejected outright, so every product is created with a
		/// company profile.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnCreate()
		{
			throw new Alrato.Common.Exceptions.UseOfInvalidConstructorException(Type.SourceType);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(CompanyProfile companyProfile)
		{
			// Delegates with an empty code. The empty code skips the duplicate check, and ToString
			// then shows the localised type name.
			OnCreate(companyProfile, string.Empty);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(CompanyProfile companyProfile, object productCode) {
			// Both arguments are checked before any property is set. A null profile or code
			// therefore leaves the object untouched.
			if (companyProfile == null) throw new ArgumentNullException("companyProfile");
			if (productCode == null) throw new ArgumentNullException("productCode");

			// CompanyProfile must be set before Code, because the duplicate query built in
			// OnSetProperty reads CompanyProfile.ID.
			SetProtectedProperty("CompanyProfile", companyProfile);
			// Any object is accepted as the code and stored as its ToString text. For example, the
			// int 1042 is stored as "1042" and checked as such.
			Code = productCode.ToString();
			VatGroup = companyProfile.SalesDocumentOptions.VatGroup;
		}

		/// <summary>
		/// Rejects a non-empty code already used by another product of the same type in the same
		/// company. The value is quoted by the session before it enters the query text.
		/// Re-assigning a product its own current code is not counted as a match.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnSetProperty(String name, Culture culture, Object value) {
			if (name == "Code") { 
                // Null and empty codes skip the query, so any number of products in a company can
                // have no code.
                if (!String.IsNullOrEmpty((String)value)) { 
                    // The query is limited to Type.Name, so two products of different concrete
                    // types may share a code. For a new product, @id is its own ID, which cannot
                    // match an existing row.
                    String queryText = "Select " + Type.Name + " Where {CompanyProfile} = " + CompanyProfile.ID + " and {Code} = " + Session.Utils.QuoteString((String)value) + " and {ID} <> @id"; 
                    Query query = Session.CreateQuery(queryText); 
                    query.Parameters.Add("@id", ID); 
                    // The check runs before base.OnSetProperty, so a duplicate throws while the
                    // previous code is still in place.
                    if (query.ExecuteCount() > 0) 
                        throw new NumberAlreadyInUseException(value); 
                } 
            } 
            base.OnSetProperty(name, culture, value); 
        } 

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string code = Code;
			// A product with no code, such as one created through the single-argument OnCreate,
			// displays the localised name of the Product type.
			return string.IsNullOrEmpty(code) ? Strings.Product : code;
		}
	}
}
