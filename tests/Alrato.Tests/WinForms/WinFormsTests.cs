using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Alrato.Tests.Data;
using Alrato.WinForms.Data;
using Alrato.WinForms.Editors;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Alrato.Tests.WinForms
{
	// Run under xvfb-run: the controls are shown on a form.
	[Collection("WinForms")]
	public class WinFormsTests : DataTestBase
	{
		private static UltraDataColumn Column(string key, Type type)
		{
			return new UltraDataColumn(key) { Tag = key, DataType = type };
		}

		[Fact]
		public void Grid_on_a_WinfraDataSource_shows_the_objects_and_an_edited_cell_reaches_the_entity()
		{
			TestCompany acme, bolt;
			using (var tc = Session.CreateTransactionController())
			{
				acme = Session.CreateObject<TestCompany>("Acme", 10);
				bolt = Session.CreateObject<TestCompany>("Bolt", 20);
				tc.Commit();
			}
			Alrato.WinForms.Settings.Session = Session;

			using (var form = new Form())
			{
				var grid = new WinfraGrid { Dock = DockStyle.Fill };
				var ds = new WinfraDataSource();
				((ISupportInitialize)grid).BeginInit();
				((ISupportInitialize)ds).BeginInit();
				ds.Band.Columns.AddRange(new object[] { Column("ID", typeof(long)), Column("Name", typeof(string)), Column("Number", typeof(int)) });
				ds.WinfraBand.ObjectType = typeof(TestCompany);
				ds.WinfraBand.Fields.AddRange(new[] { "ID", "Name", "Number" });
				grid.DataSource = ds;
				grid.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
				((ISupportInitialize)ds).EndInit();
				((ISupportInitialize)grid).EndInit();
				form.Controls.Add(grid);
				form.Show();

				ds.DataObjects = Session.CreateQuery("Select TestCompany").Execute();
				Application.DoEvents();

				Assert.Equal(2, grid.Rows.Count);
				var names = grid.Rows.Cast<UltraGridRow>().Select(r => (string)r.Cells["Name"].Value).OrderBy(n => n).ToArray();
				Assert.Equal(new[] { "Acme", "Bolt" }, names);
				var acmeRow = grid.Rows.Cast<UltraGridRow>().Single(r => (long)r.Cells["ID"].Value == acme.ID);
				Assert.Equal(10, acmeRow.Cells["Number"].Value);

				// type a new name into the cell editor, as a user would
				var view = (DataGridView)grid;
				grid.ActiveCell = acmeRow.Cells["Name"];
				Assert.True(grid.PerformAction(UltraGridAction.EnterEditMode));
				Assert.NotNull(view.EditingControl);
				view.EditingControl.Text = "Acme BV";
				view.NotifyCurrentCellDirty(true);
				grid.PerformAction(UltraGridAction.ExitEditMode);
				Application.DoEvents();

				Assert.Equal("Acme BV", acme.Name);
				Assert.Equal("Bolt", bolt.Name);
				Assert.Equal("Acme BV", acmeRow.Cells["Name"].Value);
				Assert.Same(acme, grid.SelectedObject);

				// a value set through the grid's cell reaches the entity as well
				var boltRow = grid.Rows.Cast<UltraGridRow>().Single(r => (long)r.Cells["ID"].Value == bolt.ID);
				boltRow.Cells["Number"].Value = 21;
				Assert.Equal(21, bolt.Number);

				// a change made elsewhere shows in the grid once committed
				using (var tc = Session.CreateTransactionController())
				{
					bolt.Name = "Bolt NV";
					tc.Commit();
				}
				Application.DoEvents();
				Assert.Equal("Bolt NV", boltRow.Cells["Name"].Value);
				Assert.Equal("Bolt NV", view.Rows[boltRow.Index].Cells["Name"].Value);

				// a row added in the grid gets its object from CreateDataObject and takes the edits
				TestCompany created = null;
				ds.CreateDataObject += (sender, e) =>
				{
					using (var tc = Session.CreateTransactionController())
					{
						e.DataObject = created = Session.CreateObject<TestCompany>("", 0);
						tc.Commit();
					}
				};
				var added = grid.DisplayLayout.Bands[0].AddNew();
				Assert.NotNull(created);
				Assert.Equal(3, grid.Rows.Count);
				added.Cells["Name"].Value = "Cobalt";
				Assert.Equal("Cobalt", created.Name);
				Assert.Equal(3, ds.DataObjects.Count);
			}
		}

		[Fact]
		public void Editor_values_round_trip()
		{
			using (var form = new Form())
			{
				var number = new WinfraNumericEditor { NumericType = NumericType.Decimal, Nullable = true };
				var text = new WinfraTextEditor();
				var date = new WinfraDateTimeEditor();
				var combo = new WinfraComboEditor();
				var check = new WinfraCheckEditor();
				form.Controls.AddRange(new Control[] { number, text, date, combo, check });
				form.Show();

				number.Value = 12.5m;
				Assert.Equal(12.5m, number.Value);
				Assert.Equal(12.5m, number.DBValue);

				text.Text = "Hoofdstraat 1";
				Assert.Equal("Hoofdstraat 1", text.DBValue);

				var day = new DateTime(2024, 3, 5);
				date.Value = day;
				Assert.Equal(day, date.Value);
				Assert.Equal(day, date.DateTime);
				date.Value = DateTime.MinValue;
				Assert.Null(date.Value);

				combo.Items.Add(1L, "One");
				combo.Items.Add(2L, "Two");
				combo.Value = 2L;
				Assert.Equal(2L, combo.Value);
				Assert.Equal("Two", combo.Text);

				check.Checked = true;
				Assert.True(check.Checked);
			}
		}
	}
}
