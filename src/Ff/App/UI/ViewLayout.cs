using System.Drawing;
using System.Windows.Forms;

using Alrato.WinForms.Data;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace Alrato.Ff.App.UI
{
	/// <summary>
	/// Layout used by the plain edit views: a two-column table with a caption in the first column
	/// and its editor in the second, and a row of buttons aligned to the right.
	/// </summary>
	internal static class ViewLayout
	{
		/// <summary>
		/// Creates a table of caption/editor rows docked to the top of <paramref name="parent"/>.
		/// </summary>
		public static TableLayoutPanel CreateTable(Control parent)
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.AutoSize = true;
			table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 150F));
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 100F));
			table.Dock = DockStyle.Top;
			table.Padding = new Padding(3);
			parent.Controls.Add(table);
			// Docking runs from the back of the z-order, so the table goes to the back to take its
			// place before a control that fills the rest (which callers bring to the front).
			table.SendToBack();
			return table;
		}

		/// <summary>
		/// Adds a row with a caption label and <paramref name="editor"/>; a null caption lets the
		/// editor span both columns.
		/// </summary>
		public static UltraLabel AddRow(TableLayoutPanel table, string caption, Control editor)
		{
			int row = table.RowCount;
			table.RowCount = row + 1;
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			// An auto-sized row shrinks an auto-sized editor to its preferred size, which for a view
			// that docks its contents is nothing; a view keeps the size it was given.
			if (editor is UserControl)
				editor.AutoSize = false;

			UltraLabel label = null;
			if (caption != null)
			{
				label = new UltraLabel();
				label.Text = caption;
				label.AutoSize = true;
				label.Anchor = AnchorStyles.Left;
				label.Margin = new Padding(3, 6, 3, 3);
				table.Controls.Add(label, 0, row);
				table.Controls.Add(editor, 1, row);
			}
			else
			{
				table.Controls.Add(editor, 0, row);
				table.SetColumnSpan(editor, 2);
			}
			editor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			return label;
		}

		/// <summary>
		/// Creates a panel docked to the bottom of <paramref name="parent"/> that holds the
		/// buttons right-aligned, the first button right-most.
		/// </summary>
		public static FlowLayoutPanel CreateButtonPanel(Control parent, params Button[] buttons)
		{
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.FlowDirection = FlowDirection.RightToLeft;
			panel.AutoSize = true;
			panel.Dock = DockStyle.Bottom;
			panel.Padding = new Padding(3);
			foreach (Button button in buttons)
			{
				button.Size = new Size(86, 23);
				panel.Controls.Add(button);
			}
			parent.Controls.Add(panel);
			panel.SendToBack();
			return panel;
		}
	
		/// <summary>
		/// Sets up a read-only list: <paramref name="source"/> gets a band of
		/// <paramref name="objectType"/> with the hidden ID and the given fields, and
		/// <paramref name="grid"/> shows them as columns, one row selected at a time.
		/// </summary>
		public static void SetupList(DataGrid grid, WinfraDataSource source, System.Type objectType, params string[] fields)
		{
			string key = objectType.Name;
			UltraGridBand gridBand = new UltraGridBand(key, -1);
			object[] gridColumns = new object[fields.Length + 1];
			object[] dataColumns = new object[fields.Length + 1];

			UltraGridColumn idColumn = new UltraGridColumn("ID");
			idColumn.Hidden = true;
			gridColumns[0] = idColumn;
			UltraDataColumn idDataColumn = new UltraDataColumn("ID");
			idDataColumn.DataType = typeof(long);
			idDataColumn.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			idDataColumn.Tag = "ID";
			dataColumns[0] = idDataColumn;
			source.WinfraBand.Fields.Add("ID");

			for (int i = 0; i < fields.Length; i++)
			{
				gridColumns[i + 1] = new UltraGridColumn(fields[i]);
				UltraDataColumn dataColumn = new UltraDataColumn(fields[i]);
				dataColumn.Tag = fields[i];
				dataColumns[i + 1] = dataColumn;
				source.WinfraBand.Fields.Add(fields[i]);
			}
			gridBand.Columns.AddRange(gridColumns);
			source.Band.Columns.AddRange(dataColumns);

			source.Band.Key = key;
			source.AllowAdd = false;
			source.AllowDelete = false;
			source.ReadOnly = true;
			source.Grid = grid;
			source.IgnoreAutoEvents = false;
			source.SelectCommand = null;
			source.WinfraBand.DataSource = source;
			source.WinfraBand.ObjectType = objectType;
			source.WinfraBand.ParentField = null;
			source.WinfraBand.UltraDataBand = source.Band;

			grid.DataSource = source;
			grid.DefaultCell = null;
			grid.DisplayLayout.BandsSerializer.Add(gridBand);
			grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
			grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
			grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			grid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
			grid.Dock = DockStyle.Fill;
		}
	}
}
