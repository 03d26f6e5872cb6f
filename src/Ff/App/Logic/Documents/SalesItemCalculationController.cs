/*
 * Drives a sales-item calculation view by copying the selected item's unit cost, unit price,
 * quantity and net total into the view and deriving cost, markup amounts and markup percent from
 * them. The handlers in the event region write each field the user edits back to the item as
 * UnitCostDefault, UnitPriceDefault or Quantity. Reload runs after an object loads, through
 * ReloadIfVisible and the _reload flag; OnVisibleChanged runs any pending reload. OnLoad
 * subscribes to AfterChanges and registers the matching unsubscribe with Disposer.
 */
namespace Alrato.Ff.App.Logic.Documents {
	using System;
	using System.Collections.Generic;

	using Infragistics.Win.FormattedLinkLabel;
	
	using Alrato.Data;
	using Alrato.Data.Services;
	using Alrato.Ff.App.Logic;
	
	using Alrato.Ff.Core.Entities;
	
	using Alrato.Ff.App.Api;

	public class SalesItemCalculationController : ObjectController {
		/// <summary>
		/// Pending-reload flag passed by reference to ReloadIfVisible; OnVisibleChanged runs Reload
		/// when it is set and clears it each time the view becomes visible.
		/// </summary>
		private bool _reload;

		public new ISalesItemCalculationView View {
			get { return (ISalesItemCalculationView)base.View; }
		}

		public new SalesItem SelectedObject {
			get { return (SalesItem)base.SelectedObject; }
			set { base.SelectedObject = value; }
		}

		public override Type ObjectType {
			get { return typeof(SalesItem); }
		}

		public SalesItemCalculationController(ISalesItemCalculationView view)
			: base(view) {			
		}

		public void LoadSalesItem(SalesItem item) {
			this.SelectedObject = item;
		}

		public override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			EventService.AfterChanges += EventService_OnAfterChanges;
			// Registering the unsubscribe ties the AfterChanges subscription to the controller's
			// disposal, so the handler does not keep firing after the controller is gone.
			Disposer.Register(UnsubscribeEvents);
		}

		protected override void OnLoadObject(DataObjects.NET.DataObject obj) {
			base.OnLoadObject(obj);
			ReloadIfVisible(Reload, ref _reload);
		}
		
		private void Reload() {
			TrackerbirdHelper.FeatureTrack("SalesItemCalculation", "SalesItemCalculationReloaded");

			var item = SelectedObject;
			if (item == null) return;

			View.UnitCost = item.UnitCostDefault;
			View.UnitSalesPrice = item.UnitPriceDefault;
			// Both quantity fields show the same item quantity, and each has its own change
			// handler.
			View.Quantity = View.Quantity2 = item.Quantity;
			// Cost is unit cost times quantity, for example 4 × 3 = 12, and stays null when there
			// is no unit cost.
			View.Cost = View.UnitCost != null ? CalculateCost(View.UnitCost,
			                                                       new decimal?(item.Quantity))
			            	: null;
			View.SalesPrice = item.NetTotal;
			// A null UnitCost passes the != 0 test, because null never equals 0, and the
			// calculation then returns null.
			View.UnitMarkupAmount = View.UnitCost != 0 ? CalculateUnitMarkupAmount(View.UnitSalesPrice, View.UnitCost) : null;
			View.MarkupAmount = View.Cost != 0 ? CalculateMarkupAmount(View.SalesPrice, View.Cost) : null;
			// Skipping a zero Cost avoids a decimal divide-by-zero in CalculateMarkupPercent. For
			// example, SalesPrice 15 and Cost 12 give a markup of 3 and a percent of 3 / 12 × 100
			// = 25.
			View.MarkupPercent = View.Cost != 0 ? CalculateMarkupPercent(View.Cost, View.MarkupAmount) : null;
			View.Caption = ParsedFormattedTextValue.Parse(item.Description, ParsedFormattedTextValue.ValueType.Unparsed).GetText(true);
			View.SetEnabled(!SelectedObject.Document.IsLocked);
			
			// The cast requires the item's document to be a SalesDocument; any other type throws
			// InvalidCastException.
			var currency = ((SalesDocument)item.Document).Currency;

			View.SetCurrencyFormat(currency.FormatString,
			                        currency.EditMask,
			                        currency.EditMaskDetailed);
		}

		private bool DropUpdate() {
			// A zero quantity is rejected because the handlers divide by Quantity. Updates are
			// also skipped while an object is loading, so values pushed into the view by Reload
			// are not written back.
			return SelectedObject == null || SelectedObject.Quantity == 0 || IsLoadingObject;
		}

		public static decimal CalculateUnitPriceFromMarkupPercent(decimal cost, decimal markupPercent, decimal discount, decimal quantity) {
			// Discount is a fraction. For example, cost 100, markup 25%, discount 0.2 and quantity
			// 5 give 125 / 0.8 / 5 = 31.25 per unit; a discount of 1 divides by zero.
			return ((cost * (1 + (markupPercent / 100)) / (1 - discount)) / quantity);
		}

		public static decimal CalculateUnitPriceFromMarkupAmount(decimal cost, decimal markupAmount, decimal discount, decimal quantity) {
			// Cost 100, markup 25, discount 0.2 and quantity 5 give 125 / 0.8 / 5 = 31.25 per
			// unit.
			return ((cost + markupAmount) / (1 - discount) / quantity);
		}

		public static decimal? CalculateMarkupPercent(decimal? cost, decimal? markupAmount) {
			// The lifted division yields null if either value is null, but a zero cost throws.
			var res = markupAmount / cost;
			return res != null ? res * 100 : null;
		}

		public static decimal? CalculateMarkupAmount(decimal? salesPrice, decimal? cost) {
			return salesPrice != null && cost != null ? salesPrice - cost : null;
		}

		public static decimal? CalculateUnitMarkupAmount(decimal? unitSalesPrice, decimal? cost) {
			return unitSalesPrice != null && cost != null ? unitSalesPrice - cost : null;
		}

		public static decimal? CalculateCost(decimal? unitCost, decimal? quantity) {
			return unitCost != null && quantity != null ? unitCost * quantity : null;
		}

		#region OnXXX events
		public override void OnVisibleChanged(EventArgs e) {
			if(View.Visible) {
				if (_reload) {
					Reload();
				}
				_reload = false;
			}
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Kun kustannus muuttuu, päivitetään yksikkökustannus.
		/// </summary>
		public void OnCostChanged() {
			if (DropUpdate()) 
				return;

			// A Cost of 12 over a quantity of 3 gives a unit cost of 4; a null Cost stores null.
			SelectedObject.UnitCostDefault = View.Cost / SelectedObject.Quantity;
		}

		/// <summary>
		/// Kun katepsrosentin muuttuu muutetaan hintaa sen perusteella...
		/// </summary>
		public void OnMarkupPercentChanged() {
			if (DropUpdate() || View.MarkupPercent == null || View.Cost == null) return;

			SelectedObject.UnitPriceDefault = CalculateUnitPriceFromMarkupPercent(View.Cost.Value, View.MarkupPercent.Value, SelectedObject.Discount,
			                                                  SelectedObject.Quantity);
		}

		/// <summary>
		/// Kun kateen määrä muuttuu, muutetaan hintaa sen perusteella...
		/// </summary>
		public void OnMarkupAmountChanged() {
			if (DropUpdate() || View.MarkupAmount == null || View.Cost == null) 
				return;

			SelectedObject.UnitPriceDefault = CalculateUnitPriceFromMarkupAmount(View.Cost.Value, View.MarkupAmount.Value, SelectedObject.Discount,
			                                                  SelectedObject.Quantity);
		}

		/// <summary>
		/// Myyntihinta muuttuu ja sitten päivitetään yksikköhinta alennus ja määrä huomioiden.
		/// </summary>
		public void OnSalesPriceChanged() {
			if (DropUpdate() || View.SalesPrice == null) 
				return;
			// The discount is undone before dividing by quantity, so a sales price of 150 with a
			// 0.25 discount and a quantity of 4 gives 150 / 0.75 / 4 = 50.
			SelectedObject.UnitPriceDefault = View.SalesPrice.Value / (1 - SelectedObject.Discount) / SelectedObject.Quantity;
		}

		public void OnUnitSalesPriceChanged() {
			if(DropUpdate() || View.UnitSalesPrice == null)
				return;
			SelectedObject.UnitPriceDefault = View.UnitSalesPrice.Value;
		}

		public void OnUnitMarkupAmountChanged() {
			if (DropUpdate() || View.UnitMarkupAmount == null || View.UnitCost == null) 
				return;

			SelectedObject.UnitPriceDefault = View.UnitCost.Value + View.UnitMarkupAmount.Value;
		}

		public void OnUnitCostChanged() {
			if (DropUpdate()) return;
			SelectedObject.UnitCostDefault = View.UnitCost;
		}

		public void OnQuantityChanged() {
			if (SelectedObject == null)
				return;
			if(IsLoadingObject)
				return;
			// This handler does not use DropUpdate, so a zero quantity can be stored, and an empty
			// field is stored as 0.
			SelectedObject.Quantity = View.Quantity.GetValueOrDefault();
		}

		public void OnQuantity2Changed() {
			if(SelectedObject == null)
				return;
			if(IsLoadingObject)
				return;
			SelectedObject.Quantity = View.Quantity2.GetValueOrDefault();
		}

		#endregion

		void UnsubscribeEvents() {
			EventService.AfterChanges -= EventService_OnAfterChanges;
		}
	}
}
