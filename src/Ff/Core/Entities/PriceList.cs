using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using DataObjects.NET;
using DataObjects.NET.Attributes;

using Alrato.Common;
using Alrato.Common.Exceptions;
using Alrato.Data.Entities;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// A price list holds per-product prices and can fall back to the list it is based on, and then
    /// to a markup over product cost.
    /// </summary>
    public abstract class PriceList : OwnedEntity
    {
        /// <summary>
        /// Backs fastloadedProductPrices. It is filled on first export lookup and never cleared
        /// here, so later price changes are not seen by the export path on this instance.
        /// </summary>
        private Dictionary<long, ProductPrice> productPricesCache;

        [LengthAttribute(64)]
        public abstract string Name
        {
            get; set;
        }

        /// <summary>
        /// The markup over product cost. If a single unit product has a cost of of 5, a markup of 10 will
        /// give a price of 5 (1+10) = 55.
        /// </summary>
        public abstract decimal? Markup
        {
            get; set;
        }

        [Nullable]
        public abstract PriceList BasedOn
        {
            get; set;
        }

        /// <summary>
        /// Markup is stored as a fraction. A markup of 0.25 shows as 25 percent, and setting 25
        /// stores 0.25.
        /// </summary>
        [NotPersistent()]
        public virtual decimal? MarkupPercent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (Markup == null) return null;
                return Markup.Value * 100M;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Markup = (value.HasValue ? (decimal?)(value.Value / 100M) : null);
            }
        }

        /// <summary>
        /// Zero stands for "no base list". Setting an id goes through Session, so an id that is not
        /// a PriceList clears BasedOn.
        /// </summary>
        [NotPersistent()]
        public virtual long BasedOnId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (BasedOn == null ? 0L : BasedOn.ID); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { BasedOn = Session[value] as PriceList; }
        }
        #region Prices
        [PairTo(typeof(ProductPrice), "PriceList")]
        [Contained()]
        public abstract DataObjectCollection<ProductPrice> Prices
        {
            get;
        }
        #endregion

        /// <summary>
        /// The owner is taken from the collection before the list is added to it. A null collection
        /// is rejected first because its Owner is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(DataObjectCollection<PriceList> collection, String name)
        {
            if (collection == null) throw new ArgumentNullException("collection");
            base.OnCreate(collection.Owner);
            this.Name = name;
            collection.Add(this);
        }

        #region Price evaluation
        /// <summary>
        /// Tries to get the price for the given product
        /// </summary>
        /// <param name="product"></param>
        /// <param name="allowInherit"></param>
        /// <param name="productPrice"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool TryGetPrice(Product product, bool allowInherit, out ProductPrice productPrice)
        {
            // Only one row is fetched. The (PriceList, Product) index and GetOrCreatePrice keep
            // one price per product per list.
            QueryResult result = Prices.CreateQuery("Select ProductPrice Where {Product} = " + product.ID).Execute(1L);
            if (result.Count > 0)
            {
                productPrice = (ProductPrice) result[0];
                return true;
            }
            // The parent is asked with inheritance on, so the whole BasedOn chain is walked.
            // OnSetProperty prevents cycles.
            if ((allowInherit) && (BasedOn != null))
            {
                return BasedOn.TryGetPrice(product, true, out productPrice);
            }
            productPrice = null;
            return false;
        }

        /// <summary>
        /// Resolves the product price, taking into account the inheritance system. This method
        /// gives the price for the provided product in the current price list. 
        /// </summary>
        /// <param name="product">The product for which the price is requested</param>
        /// <param name="unitPrice"></param>
        /// <param name="unitPriceIsGross"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">The product must be provided</exception>
        /// <remarks>
        /// This method first checks if the product has a price in this price list. If that's not the case,
        /// an attempt to obtain one from the underlying price list is made. If that yields no price
        /// either, we check if we can calculate a price using the markup. If this all yields nothing,
        /// this method will return 'false' with a unit price of zero.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ResolvePrice(Product product, out decimal unitPrice, out bool unitPriceIsGross)
        {
            if (product == null) throw new ArgumentNullException("product");

            //Tries to get a price for the product
            ProductPrice tempPrice;
            // Explicit prices anywhere in the chain win over this list's markup. Only this list's
            // Markup is used, never a parent's.
            if (TryGetPrice(product, true, out tempPrice))
            {
                unitPrice = tempPrice.UnitPrice;
                unitPriceIsGross = tempPrice.UnitPriceIsGross;
                return true;
            }
            if ((product.UnitCost != null) && (Markup != null))
            {
                // Example: a cost of 5 with a Markup of 0.1 gives 5.5. The price keeps the cost's
                // net/gross flag.
                unitPrice = product.UnitCost.Value * (1M + Markup.Value);
                unitPriceIsGross = product.UnitCostIsGross;
                return true;
            }
            unitPrice = 0M;
            unitPriceIsGross = false;
            return false;
        }
        #endregion

        #region FastLoading Prices
        [NotPersistent()]
        private Dictionary<long, ProductPrice> fastloadedProductPrices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return productPricesCache; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { productPricesCache = value; }
        }

        /// <summary>
        /// Rebuilds the export cache from this list's own prices only. Add throws if two prices
        /// share a product.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Dictionary<long, ProductPrice> GetAllProductPricesPerProduct()
        {
            fastloadedProductPrices = new Dictionary<long, ProductPrice>();
            QueryResult result = Prices.CreateQuery("Select ProductPrice").Execute(QueryOptions.FetchCollectionsAndRefsImmediatly);

            foreach (ProductPrice pp in result)
            {
                fastloadedProductPrices.Add(pp.Product.ID, pp);
            }
            return fastloadedProductPrices;
        }

        /// <summary>
        /// Tries to get the price for the given product
        /// </summary>
        /// <param name="product"></param>
        /// <param name="productPrice"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool TryGetPriceForExport(Product product, out ProductPrice productPrice)
        {
            // The first call loads every price of this list in one query, and later calls use the
            // dictionary.
            if (fastloadedProductPrices == null)
            {
                GetAllProductPricesPerProduct();
            }

            if (fastloadedProductPrices.ContainsKey(product.ID))
            {
                productPrice = fastloadedProductPrices[product.ID];
                return true;
            }

            // Each list in the chain fills its own cache on first use.
            if (BasedOn != null)
            {
                return BasedOn.TryGetPriceForExport(product, out productPrice);
            }
            productPrice = null;
            return false;
        }

        /// <summary>
        /// Resolves the product price, taking into account the inheritance system. This method
        /// gives the price for the provided product in the current price list. 
        /// </summary>
        /// <param name="product">The product for which the price is requested</param>
        /// <param name="unitPrice"></param>
        /// <param name="unitPriceIsGross"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">The product must be provided</exception>
        /// <remarks>
        /// This method first checks if the product has a price in this price list. If that's not the case,
        /// an attempt to obtain one from the underlying price list is made. If that yields no price
        /// either, we check if we can calculate a price using the markup. If this all yields nothing,
        /// this method will return 'false' with a unit price of zero.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ResolvePriceForExport(Product product, out decimal unitPrice, out bool unitPriceIsGross)
        {
            if (product == null) throw new ArgumentNullException("product");

            //Tries to get a price for the product
            ProductPrice tempPrice;
            if (TryGetPriceForExport(product, out tempPrice))
            {
                unitPrice = tempPrice.UnitPrice;
                unitPriceIsGross = tempPrice.UnitPriceIsGross;
                return true;
            }
            if ((product.UnitCost != null) && (Markup != null))
            {
                unitPrice = product.UnitCost.Value * (1M + Markup.Value);
                unitPriceIsGross = product.UnitCostIsGross;
                return true;
            }
            unitPrice = 0M;
            unitPriceIsGross = false;
            return false;
        }
        #endregion

        #region Recalculate Standard

        /// <summary>
        /// Unlike ResolvePrice, this ignores the list's own prices. This list's markup comes first,
        /// and only then the base chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ResolveInheritedPrice(Product product, out decimal unitPrice, out bool unitPriceIsGross)
        {
            if (product == null) throw new ArgumentNullException("product");

            //Tries to get a price for the product
            ProductPrice tempPrice;
            if ((product.UnitCost != null) && (Markup != null))
            {
                unitPrice = product.UnitCost.Value * (1M + Markup.Value);
                unitPriceIsGross = product.UnitCostIsGross;
                return true;
            }
            // Only the base list is searched, never this list's own prices.
            if (BasedOn != null)
            {
                if (BasedOn.TryGetPrice(product, true, out tempPrice))
                {
                    unitPrice = tempPrice.UnitPrice;
                    unitPriceIsGross = tempPrice.UnitPriceIsGross;
                    return true;
                }
            }

            unitPrice = 0M;
            unitPriceIsGross = false;
            return false;
        }
        #endregion

        #region Semi-generated methods

        /// <summary>
        /// Inheritance is off, so an inherited price never counts here and a new price is created
        /// in this list instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ProductPrice GetOrCreatePrice(Product product)
        {
            ProductPrice returnValue;
            if (this.TryGetPrice(product, false, out returnValue)) return returnValue;
            return Session.CreateObject<ProductPrice>(this, product);
        }

        #endregion

        #region Overriden methods
        /// <summary>
        /// Walks the new base's chain before storing it. Finding this list anywhere means a cycle,
        /// which would make the recursive lookups loop forever.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSetProperty(String name, Culture culture, object value)
        {
            //Checks if we're trying to create a circular BasedOn relation
            if ((name == "BasedOn") && (value != null))
            {
                // The walk starts at the new base itself, so setting a list as its own BasedOn
                // is caught by this loop too.
                PriceList basedOn = (PriceList)value;
                while (basedOn != null)
                {
                    if (basedOn == this) throw new CircularBasedOnException();
                    basedOn = basedOn.BasedOn;
                }
            }
            base.OnSetProperty(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            return this.Name;
        }
        #endregion
    }
}
