/*
 * Contract for a products screen, so its presenter can fill the unit, supplier, category, price
 * list and VAT group lists, read and set the selection, toggle the delete and notes commands, and
 * set the price format. Through IView it also carries the control members such as Invoke and Save.
 */
using System;
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Products
{
	public interface IProductsView : IView
	{
		ProductsController Controller { get; }

		Product SelectedProduct { get; set; }
		/// <summary>
		/// A list, so more than one product can be selected at a time, unlike the single
		/// SelectedProduct.
		/// </summary>
		List<Product> SelectedItems { get; }

		void LoadUnits(IEnumerable<Unit> units);
		void LoadSuppliersAndCategories(IEnumerable<ProductSupplier> suppliers, IEnumerable<ProductCategory> categories);

		bool DeleteEnabled { get; set; }
		bool NotesEnabled { get; set; }

		void SelectPriceList(PriceList priceList);

		void LoadPriceLists(CompanyProfile companyProfile);
		void LoadProductCategories(CompanyProfile companyProfile);
		void LoadProductSuppliers(CompanyProfile companyProfile);
		void SetQueryString(string query);
		void LoadVatGroups(IEnumerable<VatGroup> vatGroups, VatZone vatZone);
		void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed);

		bool ConfirmRemoveSelectedItems();
		bool DeleteSelectedItems();

		#region Event handlers
		void ViewSettingsChanged(object sender, EventArgs ea);
		#endregion

	}
}
