/*
 * Shows VAT zones in an editable grid and hands the logic to a VatZonesController. The controller
 * supplies the query through LoadVatZones, which becomes the data source's select command. A row
 * typed into the template add row becomes a VatZone via the controller's CreateNew. Activating a
 * row switches editing and the toolbar on or off, and toolbar clicks go back to the controller by
 * tool key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Properties;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms.Data;

namespace Alrato.Ff.App.UI.Settings
{
    public partial class VatZonesControl: ControlBase, IVatZonesView
    {
        /// <summary>
        /// These explicit view-interface members pass straight through to the base Control, so the
        /// controller drives the real control state.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        bool IView.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set { base.UseWaitCursor = value; }
        }

        #region Begin/End Init

        public VatZonesControl()
        {
            InitializeComponent();

            utm.Tools["Delete"].SharedProps.Caption = Dialogs.ToolbarDelete;
            grid.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = Dialogs.GeneralName;
            // Paints a hint in the Name cell of the empty add row, drawn gray by the next line.
            grid.DrawFilter = new AddRowTemplateHintDrawFilter("Name");
            grid.DisplayLayout.Override.TemplateAddRowAppearance.ForeColor = Color.Gray;
        }

        #endregion //Begin/End Init

        #region Controller

        protected override ControlControllerBase CreateController()
        {
            return new VatZonesController(this);
        }

        public new VatZonesController Controller
        {
            // The cast holds because CreateController returns a VatZonesController.
            get { return (VatZonesController) base.Controller; }
        }

        #endregion //Controller

        public VatZone SelectedVatZone
        {
            // Null when nothing is selected or the selection is not a VatZone.
            get { return grid.SelectedObject as VatZone; }
        }

        public void LoadVatZones(string query)
        {
            ds.SelectCommand = query;
        }


        #region Event handlers

        private void ds_CreateDataObject(object sender, CreateDataObjectArgs e)
        {
            UltraDataRow row = e.DataRow;
            object value;
            // A Name cell that is not a string, such as an empty cell, is passed as an empty
            // string.
            e.DataObject = Controller.CreateNew(((value = row["Name"]) is string) ? (string)value : string.Empty);
        }

        #endregion //Event handlers

        private void grid_AfterRowActivate(object sender, EventArgs e)
        {
            VatZone vatzone = SelectedVatZone;
            // With no active row, editing stays allowed so the add row works. Non-custom zones are
            // read-only, and the toolbar is enabled only for an active custom zone.
            bool allowChanges = vatzone == null || vatzone.IsCustom;

            grid.DisplayLayout.Bands[0].Override.AllowUpdate = (allowChanges ? DefaultableBoolean.True : DefaultableBoolean.False);
            utm.Enabled = (vatzone != null && allowChanges);
        }

        private void utm_ToolClick(object sender, ToolClickEventArgs e)
        {
            Controller.OnToolClick(e.Tool.Key);
        }
    }
}
