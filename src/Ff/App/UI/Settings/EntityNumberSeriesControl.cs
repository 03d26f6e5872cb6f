using System;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms.Data;

using DataObjects.NET;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// The number series that may number one kind of entity: which of them is the default, and
	/// the list of them, where a new series is added in the add row.
	/// </summary>
	public partial class EntityNumberSeriesControl : ControlBase, IEntityNumberSeriesView
	{
		private bool loading;

		public EntityNumberSeriesControl()
		{
			InitializeComponent();

			grid.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = Dialogs.GeneralName;
			grid.DisplayLayout.Bands[0].Columns["NextNumber"].Header.Caption = Dialogs.NextNumber;
		}

		protected override ControlControllerBase CreateController()
		{
			return new EntityNumberSeriesController(this);
		}

		public new EntityNumberSeriesController Controller
		{
			get { return (EntityNumberSeriesController) base.Controller; }
		}

		public void LoadNumberSeries(QueryResult numberSeries)
		{
			series.DataObjects = numberSeries;
		}

		public void SetNumberSeriesUsage(CompanyProfile companyProfile, NumberSeriesType numberSeriesType)
		{
			loading = true;
			try
			{
				defaultDropDown.NumberSeries = companyProfile.NumberSeries;
				defaultDropDown.Usage = numberSeriesType;
				defaultDropDown.Reload();
			}
			finally
			{
				loading = false;
			}
		}

		public void SetDefaultNumberSeries(NumberSeries numberSeries)
		{
			loading = true;
			try
			{
				defaultDropDown.Value = numberSeries;
			}
			finally
			{
				loading = false;
			}
		}

		private void defaultDropDown_ValueChanged(object sender, EventArgs e)
		{
			if (loading)
				return;

			NumberSeries numberSeries = defaultDropDown.Value;
			TryExecTransactionally(delegate { Controller.OnChangeDefaultNumber(numberSeries); });
		}

		private void grid_AfterRowUpdate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
		{
			// The default drop-down lists the series with their next numbers, so it follows the list.
			loading = true;
			try
			{
				defaultDropDown.Reload();
			}
			finally
			{
				loading = false;
			}
		}

		private void series_CreateDataObject(object sender, CreateDataObjectArgs e)
		{
			// A row typed in the add row becomes a series of the usage this control lists.
			e.DataObject = Controller.CreateNew();
		}
	}
}
