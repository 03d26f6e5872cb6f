using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.Localization;
using Alrato.WinForms.Data;

namespace Alrato.Ff.App.UI.Documents
{
	/// <summary>
	/// The items of a delivery note: quantity, unit, article number, description and date, with
	/// no prices. Adding, moving and removing rows is done by <see cref="ItemsControlBase"/>.
	/// </summary>
	public partial class DeliveryNoteItemsControl : ItemsControlBase, IDeliveryNoteItemsView
	{
		public DeliveryNoteItemsControl()
		{
			InitializeComponent();

			var columns = grid.DisplayLayout.Bands[0].Columns;
			columns["Quantity"].Header.Caption = Dialogs.GridQuantity;
			columns["UnitCode"].Header.Caption = Dialogs.GridUnit;
			columns["ProductCode"].Header.Caption = Dialogs.GridArticleNo;
			columns["Description"].Header.Caption = Dialogs.GridDescription;
			columns["Date"].Header.Caption = Dialogs.Date;
		}

		protected override ControlControllerBase CreateController()
		{
			return new DeliveryNoteItemsController(this);
		}

		public new DeliveryNoteItemsController Controller
		{
			get { return (DeliveryNoteItemsController) base.Controller; }
		}

		protected override DataGrid Grid
		{
			get { return grid; }
		}

		protected override WinfraDataSource ItemsDataSource
		{
			get { return items; }
		}
	}
}
