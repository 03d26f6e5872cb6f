using System;

using DataObjects.NET;
using DataObjects.NET.Attributes;

using Alrato.Common.Exceptions;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Indexed on (PriceList, Product) to support the one-price-per-product lookup.
    /// </summary>
    [Index("PriceList,Product")]
    public abstract class ProductPrice : EntityBase
    {
        #region Class implementation details
        public abstract Product Product
        {
            get;
        }

        public abstract PriceList PriceList
        {
            get;
        }
        #endregion

        #region Properties
        public abstract bool UnitPriceIsGross
        {
            get; set;
        }

        public abstract decimal UnitPrice
        {
            get; set;
        }
        #endregion

        #region Methods
        /// <summary>
        /// This method will only throw an exception when called. This is an effort to force
        /// people to use the provided overload.
        /// </summary>
        /// <exception cref="UseOfInvalidConstructorException">Thrown whenever this method gets called</exception>
        protected override void OnCreate()
        {
            // Forces callers to use the overload that sets PriceList and Product, which have no
            // public setters.
            throw new UseOfInvalidConstructorException(this.Type.SourceType);
        }

        /// <summary>
        /// This protected constructor is the constructor to call for subclasses
        /// </summary>
        protected virtual void OnCreate(PriceList priceList, Product product)
        {
            // The base setup runs before the protected references are assigned.
            base.OnCreate();
            SetProtectedProperty("PriceList", priceList);
            SetProtectedProperty("Product", product);
        }

        /// <summary>
        /// Converts the price to its gross value using the given zone, using the current datetime
        /// as date for determining taxpercentage
        /// </summary>
        /// <param name="zone"></param>
        /// <overloads>
        /// Use this method to convert an unitprice in this product price to its gross value.
        /// </overloads>
        public virtual void ConvertToGrossPrice(VatZone zone)
        {
            ConvertToGrossPrice(zone, DateTime.Today);
        }

        /// <summary>
        /// Converts the price to its net value using the given zone, using the current datetime
        /// as date for determining taxpercentage.
        /// </summary>
        /// <param name="zone"></param>
        public virtual void ConvertToNetPrice(VatZone zone)
        {
            ConvertToNetPrice(zone, DateTime.Today);
        }

        /// <summary>
        /// Converts the price to its gross value using the given zone, using a datetime for determining
        /// taxpercentage.
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="dateTime"></param>
        public virtual void ConvertToGrossPrice(VatZone zone, DateTime dateTime)
        {
            //We just set the new price, and change the UnitPriceIsGross flag
            UnitPrice = GetGrossPrice(zone, dateTime);
            // The flag is set only after UnitPrice holds the converted value. A gross price is
            // returned unchanged, so converting twice does nothing.
            SetProtectedProperty("UnitPriceIsGross", true);
        }

        /// <summary>
        /// Converts the price to its net value using the given zone, using a datetime for determining
        /// taxpercentage.
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="dateTime"></param>
        public virtual void ConvertToNetPrice(VatZone zone, DateTime dateTime)
        {
            //We just set the new price, and change the UnitPriceIsGross flag
            UnitPrice = GetNetPrice(zone, dateTime);
            SetProtectedProperty("UnitPriceIsGross", false);
        }

        /// <summary>
        /// Gets the grossprice, using the current date to calculate taxes. Requires the Product to
        /// have a VatGroup.
        /// </summary>
        /// <param name="zone"></param>
        /// <overloads>
        /// This method resolves the grossprice of this Product in the given currency and material use scheme, using the VAT code
        /// defined at construction time. You should use this method <em>instead</em> of accessing the UnitPrice public
        /// property, since this method takes into account all kinds of VAT vectors. The overload that does not take a dateTime
        /// parameter determines which tax percentage to use by simply using the current datetime - which generally does what you
        /// expect it to.
        /// </overloads>
        public virtual decimal GetGrossPrice(VatZone zone)
        {
            return GetGrossPrice(zone, DateTime.Today);
        }

        /// <summary>
        /// Gets the gross price, using a provided date to calculate taxes. Requires the Product to
        /// have a VatGroup.
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="dateTime"></param>
        /// <overloads>
        /// This method resolves the grossprice of this Product in the given currency and material use scheme, using the VAT code
        /// defined at construction time. You should use this method <em>instead</em> of accessing the UnitPrice public
        /// property, since this method takes into account all kinds of VAT vectors. The overload that takes a dateTime
        /// determines which tax percentage to use by simply using the provided date.
        /// </overloads>
        public virtual decimal GetGrossPrice(VatZone zone, DateTime dateTime)
        {
            // Both checks run before the early return, so even a price that is already gross needs
            // a zone and a VatGroup.
            if (zone == null) throw new ArgumentNullException("zone");
            if (Product.VatGroup == null) throw new NoVatGroupDefinedException(this);

            //If we're already gross, just return that
            if (UnitPriceIsGross) return UnitPrice;

            //Get the vatcode
            VatCode code = VatService.GetCode(zone, Product.VatGroup, dateTime, false);

            return code.NetToGross(UnitPrice);
        }

        /// <summary>
        /// Gets the net price, using the current date to calculate taxes. Requires the Product to
        /// have a VatGroup.
        /// </summary>
        /// <param name="zone"></param>
        /// <overloads>
        /// This method resolves the net price of this Product in the given currency and vat scheme, using the VAT code
        /// defined at construction time. You should use this method <em>instead</em> of accessing the UnitPrice public
        /// property, since this method takes into account all kinds of VAT vectors. The overload that does not take a dateTime
        /// parameter determines which tax percentage to use by simply using the current datetime - which generally does what you
        /// expect it to.
        /// </overloads>
        public virtual decimal GetNetPrice(VatZone zone)
        {
            return GetNetPrice(zone, DateTime.Today);
        }

        /// <summary>
        /// Gets the net price, using a given date to calculate taxes. Requires the Product to
        /// have a VatGroup.
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="dateTime"></param>
        /// <overloads>
        /// This method resolves the net price of this Product in the given currency and vat scheme, using the VAT code
        /// defined at construction time. You should use this method <em>instead</em> of accessing the UnitPrice public
        /// property, since this method takes into account all kinds of VAT vectors. The overload that takes a dateTime
        /// parameter determines which tax percentage to use by simply using the provided date.
        /// </overloads>
        public virtual decimal GetNetPrice(VatZone zone, DateTime dateTime)
        {
            // Same preconditions as GetGrossPrice, checked even when the price is already net.
            if (zone == null) throw new ArgumentNullException("zone");
            if (Product.VatGroup == null) throw new NoVatGroupDefinedException(this);

            //If we're already net, just return that
            if (!UnitPriceIsGross) return UnitPrice;

            //Get the vatcode
            VatCode code = VatService.GetCode(zone, Product.VatGroup, dateTime, false);

            return code.GrossToNet(UnitPrice);
        }
        #endregion
    }
}
