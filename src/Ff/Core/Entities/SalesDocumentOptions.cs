using System.Runtime.CompilerServices;

using DataObjects.NET;
using DataObjects.NET.Attributes;


namespace Alrato.Ff.Core.Entities {

    /// <summary>
    /// Options of a sales document.
	/// </summary>
	public abstract class SalesDocumentOptions : OwnedEntity, IBasedOnSupport
    {
        #region Constructors

        /// <summary>
        /// The owner is set first through the base creation; BasedOn is then fixed and cannot be
        /// changed afterwards through a public setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(DataObject owner, SalesDocumentOptions basedOn)
        {
            OnCreate((IDataObject)owner);
            SetProtectedProperty("BasedOn", basedOn);
        } // OnCreate()

        #endregion

        #region Object Properites

        /// <summary>
        /// The object this object is based on.
        /// </summary>
        /// <value>The object this object is based on.</value>
        /// <remarks>Type: System.Nullable&lt;Alrato.Ff.Core.Entities.SalesDocumentOptions&gt;</remarks>
        /// <remarks>Continue reading for <a href="532471a2-5e49-4858-9d0a-03beff74cb66.htm">Detailed Description</a></remarks>
        [BlockDeletion]
        [Nullable]
        public abstract SalesDocumentOptions BasedOn { get; }

        /// <remarks>Type: System.Nullable&lt;Alrato.Ff.Core.Entities.Currency&gt;</remarks>
        /// <remarks>Continue reading for <a href="13966d31-5444-4fbd-bad2-8a3b44cacb26.htm">Detailed Description</a></remarks>
        [Nullable(true)]
        public abstract Currency Currency { get; set; }

        /// <remarks>Type: System.Nullable&lt;Alrato.Ff.Core.Entities.VatMode&gt;</remarks>
        /// <remarks>Continue reading for <a href="419708d3-c3a7-40af-9ede-47ee2ca232ee.htm">Detailed Description</a></remarks>
        [Nullable(true)]
        public abstract VatMode? VatMode { get; set; }

        /// <remarks>Type: System.Nullable&lt;Alrato.Ff.Core.Entities.VatGroup&gt;</remarks>
        /// <remarks>Continue reading for <a href="93553e79-fa8e-4ff0-babb-ea536aec6f2c.htm">Detailed Description</a> <br></br><br><a href="44f6b4c3-81f0-42f9-8e68-075dc9682f22.htm">ReminderItem</a> <a href="35dfa002-9de9-4740-bda3-fbc6a5be3e2d.htm">QuoteItem</a> </br>
		/// </remarks>
        [Nullable(true)]
        public abstract VatGroup VatGroup { get; set; }

        /// <remarks>Type: System.Nullable&lt;Alrato.Ff.Core.Entities.VatZone&gt;</remarks>
        /// <remarks>Continue reading for <a href="bb20218f-0be1-407c-a7ae-7e18db3eeaf3.htm">Detailed Description</a></remarks>
        [Nullable(true)]
        public abstract VatZone VatZone { get; set; }

        /// <remarks>Type: System.Nullable&lt;Alrato.Ff.Core.Entities.PriceList&gt;</remarks>
        /// <remarks>Continue reading for <a href="e12437a9-b29d-4509-8d95-44312e72c21a.htm">Detailed Description</a></remarks>
        [Nullable(true)]
        public abstract PriceList PriceList { get; set; }

        /// <remarks>Type: System.Nullable&lt;System.Decimal&gt;</remarks>
        [Nullable(true)]
        public abstract decimal? Discount { get; set; }

        /// <remarks>Type: System.Nullable&lt;Alrato.Ff.Core.Entities.RoundingMode&gt;</remarks>
        /// <remarks>Continue reading for <a href="626ef330-527f-496d-9c5e-0289ce5a2483.htm">Detailed Description</a></remarks>
        [Nullable(true)]
        public abstract RoundingMode? RoundingMode { get; set; }

        /// <remarks>Type: System.Nullable&lt;System.Boolean&gt;</remarks>
        /// <remarks>Continue reading for <a href="b3ae95be-c17d-4b5e-ba87-2403c2d2c54e.htm">Detailed Description</a></remarks>
        [Nullable(true)]
        public abstract bool ShowAdvancedSettingsInProductPriceList { get; set; }

        /// <summary>
        /// Discount is stored as a fraction and shown here as a percent: 0.15 stored reads as 15,
        /// and setting 15 stores 0.15; null passes through both ways.
        /// </summary>
        [NotPersistent]
        public virtual decimal? DiscountPercent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Discount == null ? (decimal?)null : Discount.GetValueOrDefault() * 100; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Discount = value == null ? (decimal?)null : value.GetValueOrDefault() / 100; }
        }

        #endregion

        #region Reslved Properties

        /// <summary>
        /// Currency property of this object. Resolved to the Currency from the layout, if not defined for this instance
        /// </summary>
        /// <value>The currency wanted by Resolving</value>
        /// <remarks>Type: System.Nullable&lt;Alrato.Ff.Core.Entities.Currency&gt;</remarks>
        [NotPersistent]
        public virtual Currency CurrencyResolved {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resolve<Currency>(
                delegate(SalesDocumentOptions o) { return o.Currency; }); } }

        /// <summary>
        /// RoundingMode property of this object. Resolved to the RoundingMode
        /// from the layout, if not defined for this instance
        /// </summary>
        [NotPersistent]
        public virtual RoundingMode RoundingModeResolved {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { RoundingMode? mode = 
                Resolve<RoundingMode?>(
                delegate(SalesDocumentOptions o) { return o.RoundingMode; });
                
                // When neither this object nor the layout defines a mode, None is used.
                return mode.GetValueOrDefault(Entities.RoundingMode.None);
            }
        }

        /// <summary>
        /// VatModel property of this object. Resolved to the VatModel
        /// from the layout, if not defined for this instance
        /// </summary>
        [NotPersistent]
        public virtual VatMode VatModeResolved {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { VatMode? mode =
                Resolve<VatMode?>(
                delegate(SalesDocumentOptions o) { return o.VatMode; });

                // When unresolved, VAT mode defaults to Net.
                return mode.GetValueOrDefault(Entities.VatMode.Net);
            }
        }

        /// <summary>
        /// Vat group property of this object. Resolved to the VatGroup
        /// from the layout, if not defined for this instance.
        /// </summary>
        [NotPersistent]
        public virtual VatGroup VatGroupResolved {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resolve<VatGroup>(
                delegate(SalesDocumentOptions o) { return o.VatGroup; }); }
        }

        /// <summary>
        /// Vat zone property of this object. Resolved to the VatZone
        /// from the layout, if not defined for this instance.
        /// </summary>
        [NotPersistent]
        public virtual VatZone VatZoneResolved {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resolve<VatZone>(
                delegate(SalesDocumentOptions o) { return o.VatZone; }); }
        }

        /// <summary>
        /// Pricelist property of this object. Resolved to the Pricelist
        /// from the layout, if not defined for this instance.
        /// </summary>
        [NotPersistent]
        public virtual PriceList PriceListResolved {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resolve<PriceList>(
                delegate(SalesDocumentOptions o) { return o.PriceList; }); }
        }

        /// <summary>
        /// DocumentDiscount resolved (property).
        /// </summary>
        /// <value>The discount value resolved from this object or the layout.</value>
        [NotPersistent]
        public virtual decimal DiscountResolved {
            // An unresolved discount counts as zero.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resolve(delegate(SalesDocumentOptions o) { 
                return o.Discount; }).GetValueOrDefault(); }
        }

        [NotPersistent]
        public virtual decimal DiscountPercentResolved {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Same resolution as DiscountResolved, scaled to a percent: a resolved 0.2 returns
                // 20, none returns 0.
                return Resolve(delegate(SalesDocumentOptions o) {
                    return o.Discount; }).GetValueOrDefault() * 100; }
        }

        /// <summary>
        /// Gets a value whether the PriceListSettings should be shown in the PricelistGrid or not.
        /// </summary>
        [NotPersistent]
        public virtual bool ShowAdvancedSettingsInProductPriceListResolved {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resolve(
                delegate(SalesDocumentOptions o) {
                            return o.ShowAdvancedSettingsInProductPriceList; }); }
        }

        /// <summary>
        /// The delegate selects the property; FallbackHelper chooses between this instance and the
        /// layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual T Resolve<T>(
            GetTypeMemberValueHandler<T, SalesDocumentOptions> propertyHandler) {
            return FallbackHelper.Get(this, propertyHandler); }

        #endregion

        #region Explicit Interface Implementations

        /// <summary>
        /// Exposes BasedOn through the interface so generic code can walk the chain of options.
        /// </summary>
        IBasedOnSupport IBasedOnSupport.BasedOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return BasedOn; }
        }

        #endregion
    }
} // namespace Alrato.Ff.Core.Entities{}
