/*
 * Keeps a product search list in step with the current company, the search text and the price
 * context, and turns grid actions into events. A static hook on the data event service relays
 * product changes to every live controller. Each controller re-sends its query string to the view
 * on each relay, profile load, price-context change or search edit. Typed search text can be
 * debounced through a one-shot timer whose callback is moved back onto the UI thread. GetPrice
 * converts a product's price-list price into the VAT component that matches the current VAT mode.
 */
using System;
using System.Threading;
using Alrato.Data;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Alrato.Data.Services;
using Timer = System.Threading.Timer;



namespace Alrato.Ff.App.Logic.Products
{
	public class ProductSearchListController : ControlControllerBase
	{
		#region Events

		/// <summary>
		/// Static, so a single subscription to the event service serves every instance. Each
		/// instance adds itself in its constructor and is removed by its dispose registration.
		/// </summary>
		private static event EventHandler ProductChanged;
		public event EventHandler DoubleClickRow = delegate { };
		public event EventHandler ProductActivate = delegate { };
		public event EventHandler<KeyEventArgs> KeyPressed = delegate { };

		#endregion

		/// <summary>
		/// Registers the event handler to refresh products
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        static ProductSearchListController()
		{
			EventService.AfterChanges += EventService_OnAfterChanges;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EventService_OnAfterChanges(BatchEventsArgs e)
		{
			// With no live controllers there is nothing to notify, so the batch is not scanned.
			if (ProductChanged == null)
				return;
			foreach (ChangeEventArgs x in e.Events)
			{
				// Fires once for each matching change, not once per batch, so a batch that touches
				// three products raises ProductChanged three times.
				if (x.DataObjectType.SourceType == typeof(Product))
				{
					ProductChanged(null, EventArgs.Empty);
				}
			}
		}

		#region Construction

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductSearchListController(IProductSearchListView view)
			: base(view)
		{
			DisposingHelper.DisposeHandler disposeRegistration = null;

			// Created without a due time, so it stays idle until OnSearchChanged arms it.
			delayedReloadTimer = new Timer(DelayedReloadCallback);
			ProductChanged += OnProductChanged;
			// Unsubscribing on dispose matters because the static event would otherwise hold a
			// reference to this controller and keep calling it.
			Disposer.Register(disposeRegistration ?? (disposeRegistration = delegate
                 {
                                       ProductChanged -= OnProductChanged;
                 }));
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
	    private void OnProductChanged(object sender, EventArgs e)
        {
            // Passes needsReload by reference so ReloadIfVisible can record a pending reload;
            // OnVisibleChanged later acts on that flag.
            ReloadIfVisible(UpdateQueryString, ref needsReload);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnVisibleChanged(EventArgs e)
		{
			// A reload deferred while the list was hidden is run once when it becomes visible,
			// then the flag is cleared.
			if (View.Visible)
			{
				if (needsReload)
					UpdateQueryString();
				needsReload = false;
			}
			base.OnVisibleChanged(e);
		}
        #endregion

		#region Properties


		public Product SelectedProduct
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedProduct;
			}
		}

		public Boolean GridHasFocus
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return gridHasFocus;
			}
		}

		public new IProductSearchListView View
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (IProductSearchListView)base.View;
			}
		}
		#endregion

		#region Helpers

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
			base.OnLoadCompanyProfile(companyProfile);

			UpdateQueryString();

			var bc = companyProfile.BaseCurrency;
			View.SetCurrencyFormat(bc.FormatString, bc.EditMask, bc.EditMaskDetailed);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateQueryString()
        {
            View.SetQueryString(GetQueryString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetQueryString()
        {
            // Example: with profile ID 7 and search "ab", the result is "Select Product Where
            // {CompanyProfile} = 7 And ({Description} X or {Code} X)", where X is the
            // containing-match SQL the data connection builds for "ab".
            string queryString = "Select Product Where {CompanyProfile} = " + Context.CompanyProfile.ID;

            if (!string.IsNullOrEmpty(search))
            {
                queryString += " And ({Description} " + DataContext.DataConnection.GetContainingSql(search) + " or {Code} "
                               + DataContext.DataConnection.GetContainingSql(search) + ")";
            }

            return queryString;
        }

        #endregion

		#region UI Event Handlers

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void OnSearchChanged(string text, bool delayed)
		{

			TrackerbirdHelper.FeatureTrack("ProductControl", "ProductSearch");

			search = text;

			// Change(500, -1) restarts a one-shot 500 ms countdown. Each keystroke within that
			// window resets it, so only the last edit triggers a reload.
			if (delayed)
				delayedReloadTimer.Change(500, -1);
			else
				UpdateQueryString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void DelayedReloadCallback(Object state)
		{
			// The timer fires on a thread-pool thread, so the view update is posted to the UI
			// thread when required.
			if (View.InvokeRequired)
				View.BeginInvoke(new ThreadStart(UpdateQueryString));
			else
				UpdateQueryString();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDoubleClick()
		{
			DoubleClickRow(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CtrlPressed(KeyEventArgs e)
		{
			KeyPressed(this, e);
		}
        #endregion

		#region Helpers

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void SelectProduct(Product product)
		{
			View.SelectedProduct = product;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void OnProductActivate(Product product)
		{
			// Only activation sets SelectedProduct; SelectProduct changes the view's selection but
			// not this field.
			selectedProduct = product;
			ProductActivate(this, EventArgs.Empty);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void OnGridHasFocusChanged(Boolean hasFocus)
		{
			gridHasFocus = hasFocus;
		}
        #endregion

		#region Item Handling

		[MethodImpl(MethodImplOptions.NoInlining)]
        public decimal? GetPrice(Product product)
		{
			decimal price;
			Boolean gross;
			VatCode code;
			// Returns null if the product, price list or VAT zone is missing, or if the price list
			// cannot resolve a price.
			if (product != null && currentPriceList != null && currentVatZone != null && currentPriceList.ResolvePrice(product, out price, out gross))
			{
				// The VAT code is looked up for the product's VAT group as of the current time.
				// With no code, the method falls through to null.
				code = currentVatZone.GetCode(product.VatGroup, System.DateTime.Now, true);
				if (code != null)
					return Calc.DoVatConversion(price, gross, currentVatMode != VatMode.Gross ? VatComponent.Net : VatComponent.Gross, code, currentVatMode);
			}

            return null;
		}
		#endregion

        #region Private Fields
		private String search;
		private Product selectedProduct;
		private Boolean gridHasFocus;
		private Boolean needsReload;
        private PriceList currentPriceList;
        private VatMode currentVatMode;
        private VatZone currentVatZone;
        private readonly Timer delayedReloadTimer;
        #endregion

        #region Item Handling

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FocusSearch()
		{
			View.FocusSearch();
		}
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPriceContext(PriceList priceList, VatMode vatMode, VatZone vatZone)
		{
			currentPriceList = priceList;
			currentVatMode = vatMode;
			currentVatZone = vatZone;
			// Re-sends the query to the view after the price context changes.
			UpdateQueryString();
		}

		#region Create items
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void IncreaseQuantityByOne(Object sender, EventArgs e)
		{
		}

    }
    #endregion
}
