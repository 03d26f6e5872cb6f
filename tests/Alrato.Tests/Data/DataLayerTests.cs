/*
 * Tests of the query, navigator and change-event layer over TestInvoice objects. Each test first
 * calls Fill, which commits three invoices of 100, 250 and 75 and keeps the first two in fields.
 * Session and Reopen come from DataTestBase.
 */
using System.Collections.Generic;
using DataObjects.NET;
using Alrato.Data;
using Alrato.Data.Query;
using Alrato.Data.Services;
using Xunit;

namespace Alrato.Tests.Data
{
	[Collection("DataLayer")]
	public class DataLayerTests : DataTestBase
	{
		/// <summary>
		/// i1 holds 100 and i2 holds 250. The 75 invoice is not kept and serves as the row that
		/// filters drop.
		/// </summary>
		private TestInvoice i1, i2;

		private void Fill()
		{
			// Committed so that queries over stored data see all three invoices.
			using (var tc = Session.CreateTransactionController())
			{
				i1 = Session.CreateObject<TestInvoice>(100m);
				i2 = Session.CreateObject<TestInvoice>(250m);
				Session.CreateObject<TestInvoice>(75m);
				tc.Commit();
			}
		}

		[Fact]
		public void AlratoQueryRunsThroughQueryService()
		{
			Fill();
			var query = new Alrato.Data.Query.Query(Session, typeof(TestInvoice));
			// A filter of 100 or more keeps 100 and 250 and drops 75. Ascending order gives i1 and
			// then i2.
			query.AddCondition<IQueryFieldCondition>("Amount", Operator.GreaterThanOrEqual, 100m);
			query.OrderBy = "{Amount}";
			Assert.Equal(new[] { i1.ID, i2.ID }, query.Execute().GetIDs());

			var navigator = new QueryNavigator(query);
			navigator.PagingEnabled = true;
			navigator.PageSize = 1;
			// With a page size of 1, the two matches make two pages. Count is the total of 2,
			// while the current page holds only i1.
			Assert.True(navigator.RunQuery());
			Assert.Equal(2, navigator.Count);
			Assert.Equal(new[] { i1.ID }, navigator.GetCurrentPageAsQueryResult().GetIDs());
		}

		[Fact]
		public void StoredQuerySurvivesReopenAndRuns()
		{
			Fill();
			long queryId;
			using (var tc = Session.CreateTransactionController())
			{
				var stored = Session.CreateObject<Alrato.Data.Entities.Query>(typeof(TestInvoice));
				stored.Name = "Large invoices";
				stored.OrderBy = "{Amount} DESC";
				// Greater than 80 matches 100 and 250, and DESC order gives i2 and then i1.
				Session.CreateObject<Alrato.Data.Entities.QueryFieldCondition>(stored, "Amount", Operator.GreaterThan, 80m);
				queryId = stored.ID;
				tc.Commit();
			}
			// Everything below is read back through a fresh session by ID. This checks that name,
			// object type, conditions and their owner are restored.
			Reopen();
			var query = (Alrato.Data.Entities.Query)Session[queryId];
			Assert.Equal("Large invoices", query.Name);
			Assert.Same(Session.Types[typeof(TestInvoice)], query.ObjectType);
			Assert.Single(query.Conditions);
			Assert.Same(query, query.Conditions[0].Owner);
			Assert.Equal(new[] { i2.ID, i1.ID }, query.Execute().GetIDs());
		}

		private class OfflineInvoice : DataObjects.NET.Offline.DataObject
		{
		}

		[Fact]
		public void ConditionValueOfAnOfflineObjectIsTheOnlineObject()
		{
			Fill();
			var stored = Session.CreateObject<Alrato.Data.Entities.Query>(typeof(TestInvoice));
			// The offline object carries only i2's ID, yet the condition's value resolves to the
			// very same online i2 instance.
			var condition = Session.CreateObject<Alrato.Data.Entities.QueryFieldCondition>(stored, "Amount", Operator.Equal, new OfflineInvoice { ID = i2.ID });
			Assert.Same(i2, condition.Value);
		}

		[Fact]
		public void NavigatorOnEmptyAndSingleRowResults()
		{
			Fill();
			var none = new Alrato.Data.Query.Query(Session, typeof(TestInvoice));
			// Nothing exceeds 1000, yet RunQuery still returns true and the current page is empty.
			none.AddCondition<IQueryFieldCondition>("Amount", Operator.GreaterThan, 1000m);
			var navigator = new QueryNavigator(none);
			Assert.True(navigator.RunQuery());
			Assert.Empty(navigator.GetCurrentPage());

			var one = new Alrato.Data.Query.Query(Session, typeof(TestInvoice));
			one.AddCondition<IQueryFieldCondition>("Amount", Operator.Equal, 250m);
			navigator = new QueryNavigator(one);
			navigator.PagingEnabled = true;
			navigator.PageSize = 10;
			// A single match stays one page, even with grouping on.
			navigator.GroupBy = "Amount";
			Assert.True(navigator.RunQuery());
			Assert.Equal(1, navigator.PageCount);
		}

		[Fact]
		public void SearchFilterWithOrAndPageBeyondTheEnd()
		{
			Fill();
			var query = new Alrato.Data.Query.Query(Session, typeof(TestInvoice));
			query.AddCondition<IQueryFieldCondition>("Amount", Operator.GreaterThanOrEqual, 100m);
			var service = Session.GetService<QueryService>();
			// The search text is combined with the query's own condition. The base keeps 100 and
			// 250, the text keeps 75 or 250, and only 250 (i2) meets both.
			Assert.Equal(new[] { i2.ID }, service.ExecuteSearch(query, "{Amount} = 75 Or {Amount} = 250").GetIDs());
			int count;
			// Rows asked for past the two matches come back as an empty list.
			Assert.Equal(0, query.Execute(5, 1, false, out count).Count);
		}

		[Fact]
		public void DeletingAnEarlierRowKeepsTheSelection()
		{
			Fill();
			var navigator = new QueryNavigator(Session, typeof(TestInvoice));
			// The static switch is saved here and restored in finally, so other tests are not left
			// with auto refresh on.
			bool allow = QueryNavigatorManager.AllowAutoRefresh;
			QueryNavigatorManager.AllowAutoRefresh = true;
			navigator.AutoRefresh = true;
			try
			{
				Assert.True(navigator.RunQuery());
				navigator.SelectedObject = i2;
				using (var tc = Session.CreateTransactionController())
				{
					// Removing i1, which sorts before i2, shifts the rows. After the refresh, the
					// selection must still be i2.
					i1.Remove();
					tc.Commit();
				}
				Assert.Same(i2, navigator.SelectedObject);
			}
			finally
			{
				navigator.AutoRefresh = false;
				QueryNavigatorManager.AllowAutoRefresh = allow;
			}
		}

		[Fact]
		public void ChangeOfAnObjectRemovedInTheSameTransactionIsNotDelivered()
		{
			Fill();
			long id = i1.ID;
			var seen = new List<ChangeType>();
			// Records only the changes that concern i1.
			BatchEventsHandler handler = e =>
			{
				foreach (ChangeEventArgs change in e.Events)
					if (change.DataObjectID == id) seen.Add(change.ChangeType);
			};
			// A static event, removed in finally so that later tests do not feed this list.
			EventService.AfterChanges += handler;
			try
			{
				using (var tc = Session.CreateTransactionController())
				{
					// A change and a removal in one transaction. Only the Delete is delivered, as
					// a single entry.
					i1.Amount = 110m;
					i1.Remove();
					tc.Commit();
				}
			}
			finally
			{
				EventService.AfterChanges -= handler;
			}
			Assert.Equal(ChangeType.Delete, Assert.Single(seen));
		}
	}
}
