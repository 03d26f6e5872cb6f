/*
 * Extends the grid so that a cell is edited only when editing is started on purpose: a click on
 * the already active editable cell or on a dropdown cell, F2, or typing a character, each of which
 * goes through BeginGridEdit and sets isInEditMode. Any edit mode the grid enters by itself is
 * closed again in AfterEnterEditMode, and activating another cell also closes the editor. The
 * mouse and key handlers share the isInEditMode and activateCellOnClick flags, so OnMouseDown must
 * set activateCellOnClick before its base call raises cell activation and the MouseDown event.
 * Checkbox cells toggle directly on a click or a space, and every exit from edit mode commits the
 * data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alrato.Ff.Localization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Alrato.WinForms.Editors;
using BeforeExitEditModeEventArgs = Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Alrato.Ff.App.UI
{
	public class DataGrid : WinfraGrid
	{
		/// <summary>
		/// Set in OnMouseDown before the base call; while it is true, AfterCellActivate leaves edit
		/// mode alone and the MouseDown handler starts editing and then clears it.
		/// </summary>
		private bool activateCellOnClick = false;

		public DataGrid()
		{
			KeyDown += GalsarixFakturaGrid_KeyDown;
			KeyPress += GalsarixFakturaGrid_KeyPress;
			AfterCellActivate += GalsarixFakturaGrid_AfterCellActivate;
			AfterEnterEditMode += GalsarixFakturaGrid_AfterEnterEditMode;
			MouseDown += GalsarixFakturaGrid_MouseDown;
			AfterSelectChange += GalsarixFakturaGrid_AfterSelectChange;
			CellDataError += OnCellDataError;
			// Writes into the grid library's shared resource customizer, so every new grid
			// overwrites the same global texts used by all grids.
			LocalizeInfragisticsMessages();
		}

		private void LocalizeInfragisticsMessages()
		{
			var customizer = Infragistics.Win.UltraWinGrid.Resources.Customizer;
			customizer.SetCustomizedString("DataErrorDeleteRowUnableToDelete", InfraGrid.DataErrorDeleteRowUnableToDelete);
			customizer.SetCustomizedString("DataErrorRowUpdateUnableToUpdateRow", InfraGrid.DataErrorRowUpdateUnableToUpdateRow);
			customizer.SetCustomizedString("DataErrorMessageTitle", InfraGrid.DataErrorMessageTitle);
			customizer.SetCustomizedString("DeleteMultipleRowsPrompt", InfraGrid.DeleteMultipleRowsPrompt);
			customizer.SetCustomizedString("DeleteRowsMessageTitle", InfraGrid.DeleteRowsMessageTitle);
			customizer.SetCustomizedString("Error_Cell_ReadOnly", InfraGrid.Error_Cell_ReadOnly);
		}

		private void OnCellDataError(object sender, CellDataErrorEventArgs cellDataErrorEventArgs)
		{
			// Silently reverts the cell to its original value and leaves edit mode instead of
			// showing the grid's error message.
			cellDataErrorEventArgs.RestoreOriginalValue = true;
			cellDataErrorEventArgs.RaiseErrorEvent = false;
			cellDataErrorEventArgs.StayInEditMode = false;
		}

		public string DefaultCell
		{
			get { return defaultCell; }
			set { defaultCell = value; }
		}

		/// <summary>
		/// Looks up each visible top-level data row's ID cell in Session; filtered-out rows and
		/// rows without an ID column are skipped, and an object that is not a T is added as null.
		/// </summary>
		public List<T> GetAllObjects<T>() where T : class
		{
			List<T> list = new List<T>(Rows.Count);
			foreach (UltraGridRow row in Rows)
			{
				if (row.IsDataRow && !row.IsFilteredOut && row.Cells.Exists("ID"))
				{
					list.Add(Session[(long)row.Cells["ID"].Value] as T);
				}
			}
			return list;
		}

		protected override void InitLayout()
		{
			DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;

			base.InitLayout();
		}

		private void GalsarixFakturaGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			// Reentry guard: clearing and adding selected rows and activating a cell below raise
			// this event again.
			if (isFixingSelection || string.IsNullOrEmpty(defaultCell)) return;

			// When a row is selected with no active cell, the selection is cut down to the active
			// row and that row's DefaultCell column is activated.
			if (ActiveCell == null && ActiveRow != null)
			{
				isFixingSelection = true;
				try
				{
					Selected.Rows.Clear();
					Selected.Rows.Add(ActiveRow);

					var cell = ActiveRow.Cells[defaultCell];
					cell.Activate();
				}
				finally
				{
					isFixingSelection = false;
				}
			}
		}

		void BeginGridEdit()
		{
			// Marks this edit mode as requested, so AfterEnterEditMode does not close it again.
			isInEditMode = true;
			PerformAction(UltraGridAction.EnterEditMode);
		}

		private bool isFixingSelection = false;
		private bool isInEditMode = false;
		private string defaultCell;
		private UltraGridCell editingCell;
		
		private void GalsarixFakturaGrid_AfterEnterEditMode(object sender, EventArgs e)
		{
			// Edit mode entered by the grid on its own, without BeginGridEdit, is closed
			// immediately.
			if (isInEditMode) return;
			PerformAction(UltraGridAction.ExitEditMode);
		}

		protected override void OnBeforeExitEditMode(BeforeExitEditModeEventArgs e)
		{
			// Cancels the exit while the mouse is over the cell being edited, so a click inside
			// that cell does not end editing.
			if (isInEditMode && ActiveCell != null)
			{
				var uiElement = ActiveCell.GetUIElement();
				if (uiElement != null)
				{
					if (uiElement.PointInElement(PointToClient(MousePosition)))
					{
						e.Cancel = true;
					}
				}
			}

			base.OnBeforeExitEditMode(e);
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			var cell = GetMouseEventArgs(e.Location, e).Cell;

			// True for a click on the already active editable cell, or on any DropDown or
			// DropDownValidate cell, so a first click on a plain cell only activates it.
			activateCellOnClick = (cell != null && ((cell == ActiveCell && IsEditable(cell)) || cell.StyleResolved == ColumnStyle.DropDownValidate || cell.StyleResolved == ColumnStyle.DropDown));
			
			if (cell != null && cell.StyleResolved == ColumnStyle.CheckBox && e.Button == MouseButtons.Left && IsEditable(cell))
			{
				// Clears the flag so the click does not also start editing; the toggle turns null
				// or a non-bool into true, true into false and false into true, and UpdateData
				// commits it at once.
				activateCellOnClick = false;
				cell.Value = !(cell.Value is bool) || !((bool)cell.Value);
				UpdateData();
			}

			try
			{
				// Raises the MouseDown event handled below; a NotSupportedException from the
				// grid's own click handling is ignored.
				base.OnMouseDown(e);
			}
			catch (NotSupportedException)
			{
			}
		}

		private static bool IsEditable(UltraGridCell cell)
		{
			// All three must hold: the cell can enter edit mode, its column is not read-only, and
			// its band does not explicitly forbid updates.
			return cell.CanEnterEditMode && !cell.Column.IsReadOnly && cell.Band.Override.AllowUpdate != DefaultableBoolean.False;
		}

		private void GalsarixFakturaGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a single left click that OnMouseDown marked starts editing; a double click,
			// with Clicks of 2, does not.
			if (e.Button == MouseButtons.Left && activateCellOnClick && e.Clicks < 2 && ActiveCell != null && ActiveCell.CanEnterEditMode)
			{
				BeginGridEdit();
				activateCellOnClick = false;
			}
		}

		private void GalsarixFakturaGrid_AfterCellActivate(object sender, EventArgs e)
		{
			// A pending click activation keeps edit mode, so the MouseDown handler can start
			// editing the newly clicked cell.
			if (activateCellOnClick)
			{
				return;
			}
			// make sure we are not in edit mode when changing activer cell
			isInEditMode = false;
			PerformAction(UltraGridAction.ExitEditMode);
		}

		private void GalsarixFakturaGrid_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' && isInEditMode && ActiveCell != null)
			{
				// Enter leaves edit mode and is swallowed, except in FormattedText columns, where
				// the editor stays open and the row grows by 17 for each Enter.
				if (ActiveCell.Column.Style != ColumnStyle.FormattedText)
				{
					isInEditMode = false;
					PerformAction(UltraGridAction.ExitEditMode);
					e.Handled = true;
				}
				else
				{
					var activeRow = ActiveCell.Row;
					activeRow.Height += 17;
				}
			}
			else if (e.KeyChar == ' ' && ActiveCell != null && ActiveCell.StyleResolved == ColumnStyle.CheckBox && IsEditable(ActiveCell))
			{
				ActiveCell.Value = !(ActiveCell.Value is bool) || !((bool)ActiveCell.Value);
				UpdateData();
			}
			else if (ActiveCell != null
					 && !ActiveCell.IsInEditMode
					 && e.KeyChar != '\t'
					 && e.KeyChar != 0x1B
					 && IsEditable(ActiveCell))
			{
				// Any other key except Tab and Escape starts editing an editable cell; Enter
				// outside edit mode also ends up here, because the first branch requires
				// isInEditMode.
				BeginGridEdit();
				// Calendar dropdown cells get the key unhandled.
				if (ActiveCell.StyleResolved != ColumnStyle.DropDownCalendar)
				{
					// A printable character (code above 31) replaces the editor's selection, so
					// the typed key becomes the first character of the new text, and Handled keeps
					// it from being processed again.
					if(ActiveCell.IsInEditMode 
						&& e.KeyChar > 31 
						&& ActiveCell.EditorResolved.SupportsSelectableText)
					{
						ActiveCell.EditorResolved.SelectedText = (""+e.KeyChar);
					}
					e.Handled = true;
				}
			}
		}

		private void GalsarixFakturaGrid_KeyDown(object sender, KeyEventArgs e)
		{
			if (ActiveCell != null)
			{
				if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Escape)
				{
					// Tab and Escape drop the requested-edit flag and are left to the grid to
					// handle.
					if (isInEditMode)
					{
						isInEditMode = false;
					}
				}
				else if (e.KeyCode == Keys.F2 && !isInEditMode && IsEditable(ActiveCell))
				{
					BeginGridEdit();
					e.Handled = true;
				}
				else if (!isInEditMode 
					&& e.KeyCode == Keys.Delete 
					&& DisplayLayout.Override.AllowDelete != DefaultableBoolean.False)
				{
					// YesNoCancel with Cancel as the default; any answer but Yes keeps the row,
					// otherwise Delete(false) removes the active row without the grid's own
					// prompt.
					if (DialogResult.Yes !=
						MessageBox.Show(Dialogs.ConfirmDelete, Dialogs.ConfirmDelete, MessageBoxButtons.YesNoCancel,
										MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
					{
						return;
					}

					ActiveRow.Delete(false);
					e.Handled = true;
				}
			}
		}

		protected override void OnAfterExitEditMode()
		{
			base.OnAfterExitEditMode();

			// Commits the edited value, then fits the active row's height to its content, for
			// example after Enter presses in a FormattedText cell made it taller.
			UpdateData();

			if (ActiveRow != null)
			{
				ActiveRow.PerformAutoSize();
			}
		}
	}
}
