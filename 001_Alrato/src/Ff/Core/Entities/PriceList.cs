using DataObjects.NET;
using System.Collections.Generic;
using System.Linq;
using Alrato.Data.Entities;
using DataObjects.NET.Attributes;
using DataObjects.NET.Modelling;
using Alrato.Ff.Core.Exceptions;
using System;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Product price list with prices for particular products.
	/// </summary>
	/// <remarks>
	/// <para>You use a price list when defining <see cref="Customer.PriceList"/>.</para>
	/// <para>Please note: Description below uses a <see cref="BasedOn"/> property. 
	/// In UI it is sometimes called as an "Inherited From" property.</para>
	/// <para>When price list is defined as a <see cref="BasedOn"/> another one, all prices of a
	/// <see cref="BasedOn"/> (and base for it if any) are considered as defaults as shown below:</para>
	/// <list type="table">
	///		<listheader>
	///			<term>Role</term>
	///			<description>Level</description>
	///		</listheader>
	///		<item>
	///			<term>Base</term>
	///			<description>First level.</description>
	///		</item>
	///		<item>
	///			<term>Inherited</term>
	///			<description>Level 2, 3, ...</description>
	///		</item>
	/// </list>
	/// </remarks>
	public abstract class PriceList : OwnedEntity
	{
		/// <summary>
		/// Gets or sets a price list name.
		/// </summary>
		[Length(64)]
		public abstract string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a markup that is used for calculating of a product unit price,
		/// considering cost price (i.e. <see cref="Markup"/> can be 0.0 or 0.2 or 0.35).
		/// </summary>
		public abstract decimal? Markup
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets an another price list that is taken as a base for the current one.
		/// </summary>
		/// <remarks>Please read <see cref="PriceList"/> description on issue of how-it-works.</remarks>
		[Nullable]
		public abstract PriceList BasedOn
		{
			get;
			set;
		}

		/// <summary>
		/// Gets all product prices that are defined for price list.
		/// </summary>
		/// <remarks>To set new price for a product, use <see cref="GetOrCreatePrice"/> method.</remarks>
		[PairTo (typeof (ProductPrice), "PriceList")]
		[Contained]
		public abstract DataObjectCollection<ProductPrice> Prices
		{
			get;
		}

		#region Callbacks

		protected virtual void OnCreate(DataObjectCollection<PriceList> collection, string name)
		{
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}
			// Unlike categories and suppliers, the name is neither checked nor protected; null or
			// empty is accepted here.
			OnCreate(collection.Owner);
			Name = name;
			collection.Add(this);
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Gets or sets a value of <see cref="Markup"/> property in percentages.
		/// </summary>
		[NotPersistent]
		public virtual decimal? MarkupPercent
		{
			get
			{
				// Markup is stored as a fraction: 0.2 reads back as 20.
				return Markup == null ? null : (decimal?) Markup * 100;
			}
			set
			{
				// Percent in, fraction stored: 35 becomes 0.35. Null clears the markup.
				Markup = value == null ? null : (decimal?) (value / 100m);
			}
		}

		/// <summary>
		/// Gets or sets an ID of the referenced <see cref="BasedOn"/> list.
		/// </summary>
		[NotPersistent]
		public virtual long BasedOnId
		{
			get
			{
				PriceList priceList = BasedOn;
				// Zero stands for no base list.
				return priceList == null ? 0 : priceList.ID;
			}
			set
			{
				// Any ID that does not resolve to a PriceList sets BasedOn to null; the circular
				// check in OnSetProperty still applies.
				BasedOn = Session[value] as PriceList;
			}
		}

		#endregion

		#region Resolving

		/// <summary>
		/// Tries to get a product price from price list.
		/// </summary>
		/// <param name="product">The product to get price of.</param>
		/// <param name="allowInherit">If <b>true</b> will try to get price from <see cref="BasedOn"/> too.</param>
		/// <param name="productPrice">Result of search.</param>
		/// <returns>True if the product has an explicit price otherwise false.</returns>
		public virtual bool TryGetPrice(Product product, bool allowInherit, out ProductPrice productPrice)
		{
			// Only the first match is fetched; the (PriceList, Product) index makes this lookup
			// cheap.
			QueryResult queryResult =
				Prices.CreateQuery("Select ProductPrice Where {Product} = " + product.ID).Execute(1);
			if (queryResult.Count > 0) {
				productPrice = (ProductPrice) queryResult[0];
				return true;
			}
			// Walks the BasedOn chain; the first list holding an explicit price wins. The circular
			// check on BasedOn keeps this recursion finite.
			if (allowInherit && BasedOn != null) {
				return BasedOn.TryGetPrice (product, true, out productPrice);
			}
			productPrice = null;
			return false;
		}		

		/// <summary>
		/// Gets the effective price of a product with fallbacks and markups applied.
		/// </summary>
		/// <param name="product">The product to get price of.</param>
		/// <param name="unitPrice">The calculated unit price.</param>
		/// <param name="unitPriceIsGross">Whether the unit price is considered gross price or not.</param>
		/// <returns><b>True</b> if the price is successfully calculated, <b>False</b> when the price and corresponding unit cost wasn't found.</returns>
		/// <remarks>Unlike <see cref="TryGetPrice"/> method, this method returns a synthesized result like this:
		/// <list type="number">
		///		<item>First search through <see cref="Prices"/> of this list and the lists it is based on and if not found, then</item>
		///		<item>Take product's <see cref="Product.UnitCost"/> with the <see cref="Markup"/> applied.</item>
		/// </list>
		/// </remarks>
		public virtual bool ResolvePrice(Product product, out decimal unitPrice, out bool unitPriceIsGross)
		{
			if (product == null) {
				throw new ArgumentNullException("product");
			}

			ProductPrice productPrice;
			// Explicit prices, including inherited ones, take precedence over markup.
			if (TryGetPrice(product, true, out productPrice)) {
				unitPrice = productPrice.UnitPrice;
				unitPriceIsGross = productPrice.UnitPriceIsGross;
				return true;
			} 
			
			else if (product.UnitCost != null && Markup != null) {
				// Markup applies to unit cost, e.g. cost 50 with markup 0.2 gives 60; the
				// gross/net flag follows the cost's flag.
				unitPrice = product.UnitCost.Value * (1 + Markup.Value);
				unitPriceIsGross = product.UnitCostIsGross;
				return true;
			}

			// Prices not found
			unitPrice = 0;
			unitPriceIsGross = false;
			return false;	
		}

        [NotPersistent]
        private System.Collections.Generic.Dictionary<long, ProductPrice> fastloadedProductPrices { get; set; }

        /// <summary>
        /// Gets all the <see cref="ProductPrice"/> for this <see cref="PriceList"/>
        /// NOTE: if this PriceList has <see cref="PriceList.BasedOn"/> this .BasedOn prices are NOT
        /// returned by this method. Only the prices in this PriceList are retrieved.
        /// The returned dictionary is indexed per Product ID AND saved in
        /// <see cref="PriceList.fastloadedProductPrices"/>
        /// </summary>
        /// <returns>An in-memory Dictionary containing all the <see cref="ProductPrice"/> records for the <see cref="PriceList" />.</returns>
        public virtual System.Collections.Generic.Dictionary<long, ProductPrice> GetAllProductPricesPerProduct()
            {
            // The cache is replaced on each call and never invalidated, so prices added or changed
            // later are not seen by TryGetPriceForExport until this is called again.
            this.fastloadedProductPrices = new Dictionary<long, ProductPrice>();
            var allPricesForThisList = this.Prices.CreateQuery("Select ProductPrice").Execute(Alrato.Ff.Core.QueryOptions.FetchAllResultsImmediately );  
            foreach (ProductPrice pPrice in allPricesForThisList ) {
                // Dictionary.Add throws if two prices in this list share a product.
                this.fastloadedProductPrices.Add(pPrice .Product.ID,pPrice );
                
                }
            
            return this.fastloadedProductPrices;
            }

        /// <summary>
        /// Tries to find the Product's price on this PriceList(PriceList).
        /// NOTE: fastloadedProductPrices Dictionary is used if present. It is loaded from
        /// the database by calling <see cref="PriceList.GetAllProductPricesPerProduct"/>
        /// </summary>
        /// <param name="product">The product to retrieve the price for.</param>
        /// <param name="productPrice">The productprice, if any, for this product on this price list</param>
        /// <returns>True if the product has a price on this list or the lists it is based on, otherwise false.</returns>
        public virtual bool TryGetPriceForExport(Product product, out ProductPrice productPrice)
        {

            /* All prices of the list are read from the database in one go
               instead of one query per product. */

            
            if (this.fastloadedProductPrices == null)
                {
                
                 // First call loads the whole list in one query; later calls reuse the dictionary.
                 this.GetAllProductPricesPerProduct();
                 
 
                }
            if (this.fastloadedProductPrices.ContainsKey(product.ID))
                {
               
                productPrice = this.fastloadedProductPrices[product.ID];
                return true;
                }
            else
            {
                if (this.BasedOn != null)
                {
                    // Each base list builds and keeps its own cache when first reached.
                    return BasedOn.TryGetPriceForExport(product, out productPrice);

                }
                productPrice = null;
                return false;
            }
        }



		/// <summary>
		/// Gets the effective price of a product with fallbacks and markups applied.
		/// </summary>
		/// <param name="product">The product to get price of.</param>
		/// <param name="unitPrice">The calculated unit price.</param>
		/// <param name="unitPriceIsGross">Whether the unit price is considered gross price or not.</param>
		/// <returns><b>True</b> if the price is successfully calculated, <b>False</b> when the price and corresponding unit cost wasn't found.</returns>
		/// <remarks>Unlike <see cref="TryGetPriceForExport"/> method, this method returns a synthesized result like this:
		/// <list type="number">
		///		<item>First search through <see cref="Prices"/> of this list and the lists it is based on and if not found, then</item>
		///		<item>Take product's <see cref="Product.UnitCost"/> with the <see cref="Markup"/> applied.</item>
		/// </list>
		/// </remarks>
		public virtual bool ResolvePriceForExport(Product product, out decimal unitPrice, out bool unitPriceIsGross)
		{
			if (product == null) {
				throw new ArgumentNullException("product");
			}

			ProductPrice productPrice;
			// Same precedence as ResolvePrice, but the explicit lookup goes through the per-list
			// caches.
			if (TryGetPriceForExport(product, out productPrice))
			{
				unitPrice = productPrice.UnitPrice;
				unitPriceIsGross = productPrice.UnitPriceIsGross;
				return true;
			} 
			
			else if (product.UnitCost != null && Markup != null) {
				unitPrice = product.UnitCost.Value * (1 + Markup.Value);
				unitPriceIsGross = product.UnitCostIsGross;
				return true;
			}

			// Prices not found
			unitPrice = 0;
			unitPriceIsGross = false;
			return false;	
		}





		/// <summary>
		/// Gets the inherited price of a product with fallbacks and markups applied.
		/// </summary>
		/// <param name="product">The product to get price of.</param>
		/// <param name="unitPrice">The calculated unit price.</param>
		/// <param name="unitPriceIsGross">Whether the unit price is considered gross price or not.</param>
		/// <returns><b>True</b> if the price is successfully calculated, <b>False</b> when the price and corresponding unit cost wasn't found.</returns>
		/// <remarks>Unlike <see cref="TryGetPrice"/> method, this method returns a synthesized result like this:
		/// <list type="number">
		///		<item>First take product's <see cref="Product.UnitCost"/> with the <see cref="Markup"/> applied and if not found, then</item>
		///		<item>Search the <see cref="BasedOn"/> list and the lists it is based on.</item>
		/// </list>
		/// </remarks>
		public virtual bool ResolveInheritedPrice(Product product, out decimal unitPrice, out bool unitPriceIsGross)
		{
			if (product == null) {
				throw new ArgumentNullException("product");
			}

			ProductPrice productPrice;
			
			 // Reverse order to ResolvePrice: this list's markup on cost wins, and this list's own
			 // Prices are never consulted, only those of BasedOn and further up.
			 if (product.UnitCost != null && Markup != null) {
				unitPrice = product.UnitCost.Value * (1 + Markup.Value);
				unitPriceIsGross = product.UnitCostIsGross;
				return true;
			} else if (BasedOn != null && BasedOn.TryGetPrice (product, true, out productPrice)) {
				unitPrice = productPrice.UnitPrice;
				unitPriceIsGross = productPrice.UnitPriceIsGross;
				return true;
			 }

			// Prices not found
			unitPrice = 0;
			unitPriceIsGross = false;
			return false;	
		}

		#endregion

		#region Changing data

		/// <summary>
		/// Gets or creates a <see cref="ProductPrice"/> object for the <paramref name="product"/>.
		/// </summary>
		/// <param name="product">A <see cref="Product"/> to get <see cref="ProductPrice"/> of.</param>
		/// <returns>An existing or a new instance of <see cref="ProductPrice"/>.</returns>
		public virtual ProductPrice GetOrCreatePrice(Product product)
		{   
			ProductPrice productPrice;
			// Only this list is searched, so a price inherited from a base list is never returned;
			// a new override is created instead.
			if (TryGetPrice(product, false, out productPrice)) {
				return productPrice;
			}
			return Session.CreateObject<ProductPrice> (this, product);
		}

		#endregion

		#region Callbacks

        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            // Checking circular reference
            if (name == "BasedOn" && value != null) {
                // Walks from the proposed base up its chain; reaching this list means the
                // assignment would form a loop, so it throws before the value is stored. Setting a
                // list as its own base is caught on the first step.
                for (PriceList current = (PriceList) value; current != null; current = current.BasedOn) {
                    if (current == this) {
                        throw new CircularBasedOnException();
                    }
                }
            }
            base.OnSetProperty(name, culture, value);
        }

		#endregion

		#region Formatting

		/// <summary>
		/// Returns a simple string representation of the price list.
		/// </summary>
		/// <returns>A string representation of the price list.</returns>
		public override string ToString()
		{
			return Name;
		}

		#endregion
	}
}
