/*
 * Checks that an already loaded list keeps its row objects on reload and takes in invoices
 * committed later without another reload, for both the data source and the drop-down. Invoices are
 * committed through Create on the session from DataTestBase.
 */
using System.Collections.Generic;
using DataObjects.NET;
using Alrato.Ff.App.Logic;
using Alrato.WinForms.Data;
using Xunit;

namespace Alrato.Tests.Data
{
	[Collection("DataLayer")]
	public class ListReloadTests : DataTestBase
	{
		/// <summary>
		/// Commits in its own transaction so the invoice is persisted before the lists are read;
		/// the amount reaches TestInvoice.OnCreate.
		/// </summary>
		private TestInvoice Create(decimal amount)
		{
			using (var tc = Session.CreateTransactionController())
			{
				var invoice = Session.CreateObject<TestInvoice>(amount);
				tc.Commit();
				return invoice;
			}
		}

		[Fact]
		public void DataSourceKeepsRowsOnReloadAndShowsCreatedObjects()
		{
			Create(100m);
			Create(250m);
			var ds = new WinfraDataSource { Session = Session };
			ds.WinfraBand.ObjectType = typeof(TestInvoice);
			ds.SelectCommand = "Select TestInvoice Order By {{Amount}}";
			// Ordered by Amount, the rows are 100 then 250, so index 1 is the 250 invoice; after
			// 175 is added it moves to index 2.
			var second = ds.Rows[1];
			ds.Reload();
			Assert.Same(second, ds.Rows[1]);
			Create(175m);
			Assert.Equal(3, ds.Rows.Count);
			Assert.Same(second, ds.Rows[2]);
		}

		private class InvoiceDropDown : EntityDropDownBase<TestInvoice>
		{
			public Session Session;

			protected override IEnumerable<TestInvoice> EnumerateItems()
			{
				foreach (TestInvoice invoice in Session.CreateQuery("Select TestInvoice").Execute())
					yield return invoice;
			}
		}

		[Fact]
		public void DropDownTakesInCreatedObjects()
		{
			Create(100m);
			using (var dropDown = new InvoiceDropDown { Session = Session })
			{
				dropDown.Reload();
				Create(250m);
				Assert.Equal(2, dropDown.Items.Count);
			}
		}
	}
}
