using System;
using System.Linq;
using DataObjects.NET;
using Alrato.Data.Query;
using Alrato.Data.Services;
using Xunit;

namespace Alrato.Tests.Data
{
	[Collection("DataLayer")]
	public class DataLayerTests : DataTestBase
	{
		private TestCompany acme, bolt;
		private TestInvoice i1, i2, i3;
		private TestCreditNote cn;

		private void Fill()
		{
			using (var tc = Session.CreateTransactionController())
			{
				acme = Session.CreateObject<TestCompany>("Acme", 10);
				bolt = Session.CreateObject<TestCompany>("Bolt & Co", 20);
				bolt.Parent = acme;
				i1 = Session.CreateObject<TestInvoice>(acme, new DateTime(2024, 1, 5), 100m);
				i2 = Session.CreateObject<TestInvoice>(acme, new DateTime(2024, 2, 5), 250m);
				i3 = Session.CreateObject<TestInvoice>(bolt, new DateTime(2024, 3, 5), 75m);
				i2.Note = "Spare PARTS";
				i3.Paid = true;
				Session.CreateObject<TestLine>(i1, "Screws");
				Session.CreateObject<TestLine>(i2, "Bolts and nuts");
				cn = Session.CreateObject<TestCreditNote>(i2, 50m);
				acme.Tags.Add(Session.CreateObject<TestTag>("vip"));
				tc.Commit();
			}
		}

		private void Expect(long[] expected, string oql, params object[] parameters)
		{
			var actual = Ids(oql, parameters);
			Assert.True(expected.SequenceEqual(actual), oql + ": expected [" + string.Join(",", expected) + "] got [" + string.Join(",", actual) + "]");
		}

		private long[] Ids(string oql, params object[] parameters)
		{
			var q = Session.CreateQuery(oql);
			for (int i = 0; i < parameters.Length; i += 2)
				q.Parameters.Add((string)parameters[i], parameters[i + 1]);
			return q.Execute().GetIDs();
		}

		[Fact]
		public void EntitiesGetStorageHooksAndPairedCollections()
		{
			Fill();
			Assert.Equal(1, i1.CreateCalls);
			Assert.Equal("Acme", acme.Name);
			Assert.Same(acme, i1.Company);
			Assert.Equal(new[] { i1.ID, i2.ID, cn.ID }, acme.Invoices.GetIDs());
			Assert.Same(i1, i1.Lines[0].Invoice);
			// moving an invoice keeps both collections in step
			i1.Company = bolt;
			Assert.DoesNotContain(i1.ID, acme.Invoices.GetIDs());
			Assert.Contains(i1.ID, bolt.Invoices.GetIDs());
			Assert.NotEqual(i1.ID, i2.ID);
		}

		[Fact]
		public void OqlFormsSelectTheRightRows()
		{
			Fill();
			// type, base class and interface selection
			Assert.Equal(4, Ids("Select TestInvoice").Length);
			Expect(new[] { cn.ID }, "select TestCreditNote");
			Assert.Equal(4, Ids("SELECT ITestDocument WHERE {Date} >= @d", "@d", new DateTime(2024, 1, 1)).Length);
			// comparisons, parameters, references by ID and by path
			Expect(new[] { i2.ID }, "Select TestInvoice Where {Amount} > 100 and {Amount} < 300");
			Expect(new[] { i3.ID }, "Select TestInvoice Where {Company} = @c", "@c", bolt);
			Expect(new[] { i3.ID }, "Select TestInvoice Where {Company} = " + bolt.ID);
			Expect(new[] { i3.ID }, "Select TestInvoice Where {Company.Name} like 'Bolt%'");
			Expect(new[] { i1.ID, i2.ID, cn.ID }, "Select TestInvoice Where {Company.Number} <> 20");
			Expect(new[] { i3.ID }, "Select TestInvoice Where {Paid} = 1");
			Expect(new[] { acme.ID }, "Select TestCompany Where {Parent} = 0");
			Expect(new[] { acme.ID }, "Select TestCompany Where {Parent} is null");
			Expect(new[] { bolt.ID }, "Select TestCompany Where {Parent} is not null");
			// text functions
			Expect(new[] { i2.ID }, "Select TestInvoice Where Lower({Note}) like '%parts%'");
			Expect(new[] { i2.ID }, "Select TestInvoice Where {Note} containing 'spare'");
			Assert.Empty(Ids("Select TestInvoice Where {Note} like '%parts%'"));
			// Exists over a collection, ID in, and/or/not with parentheses
			Expect(new[] { i2.ID }, "Select TestInvoice Where Exists{Lines[Lower({Description}) like '%nuts%']}");
			Expect(new[] { i1.ID, i3.ID }, "Select TestInvoice Where ID in (" + i1.ID + ", " + i3.ID + ")");
			Expect(new[] { i1.ID, i3.ID }, "Select TestInvoice Where ({Amount} = 100 or {Paid} = 1) and not ({Amount} < 0)");
			// order, top, count, collection-scoped queries
			Expect(new[] { i2.ID, i1.ID, i3.ID, cn.ID }, "Select TestInvoice Order By {Amount} DESC");
			Expect(new[] { cn.ID }, "Select top 1 TestInvoice ORDER BY {ID} DESC");
			Assert.Equal(4L, Session.CreateQuery("Select TestInvoice").ExecuteCount());
			Assert.Equal(new[] { i2.ID }, acme.Invoices.CreateQuery("Select TestInvoice Where {Amount} > @a").With("@a", 100m).Execute().GetIDs());
			Assert.Equal(2, Session.CreateQuery("Select TestCompany").Execute().CastEnumerable<TestCompany>().Count());
		}

		[Fact]
		public void AlratoQueryRunsThroughQueryService()
		{
			Fill();
			var query = new Alrato.Data.Query.Query(Session, typeof(TestInvoice));
			query.AddCondition<IQueryFieldCondition>("Amount", Operator.GreaterThanOrEqual, 100m);
			query.OrderBy = "{Amount}";
			Assert.Equal(new[] { i1.ID, i2.ID }, query.Execute().GetIDs());

			var navigator = new QueryNavigator(query);
			navigator.PagingEnabled = true;
			navigator.PageSize = 1;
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
				Session.CreateObject<Alrato.Data.Entities.QueryFieldCondition>(stored, "Amount", Operator.GreaterThan, 80m);
				queryId = stored.ID;
				tc.Commit();
			}
			Reopen();
			var query = (Alrato.Data.Entities.Query)Session[queryId];
			Assert.Equal("Large invoices", query.Name);
			Assert.Same(Session.Types[typeof(TestInvoice)], query.ObjectType);
			Assert.Single(query.Conditions);
			Assert.Same(query, query.Conditions[0].Owner);
			Assert.Equal(new[] { i2.ID, i1.ID }, query.Execute().GetIDs());
		}

		[Fact]
		public void OtherSessionsTakeOverCommittedChanges()
		{
			Fill();
			using (var other = Domain.CreateSession())
			{
				var otherI1 = (TestInvoice)other[i1.ID];
				using (var tc = other.CreateTransactionController())
				{
					otherI1.Amount = 111m;
					otherI1.Company = (TestCompany)other[bolt.ID];
					other[i3.ID].Remove();
					tc.Commit();
				}
				// the first session has not written i1.Note, so its later save keeps the other session's Amount
				Assert.Equal(111m, i1.Amount);
				Assert.Same(bolt, i1.Company);
				Assert.Equal(new[] { i1.ID }, bolt.Invoices.GetIDs());
				Assert.Null(Session[i3.ID]);
				i1.Note = "seen";
			}
			Reopen();
			var again = (TestInvoice)Session[i1.ID];
			Assert.Equal(111m, again.Amount);
			Assert.Equal("seen", again.Note);
		}

		[Fact]
		public void LoginChecksStoredUsersAndRolesAndPermissions()
		{
			Fill();
			var anonymousUser = Session.SystemObjects.AnonymousUser;
			acme.Permissions.Deny(anonymousUser, DataObjects.NET.Security.Permissions.ChangePermission.Value);
			Reopen();
			using (var admin = Domain.CreateSession("Administrator", "secret"))
			{
				Assert.Equal("Administrator", admin.User.Name);
				Assert.Same(admin.User, admin.SystemObjects.AdministratorUser);
				Assert.True(admin.User.Roles.Contains(admin.SystemObjects.AdministratorsRole));
				Assert.True(admin.IsSecurityEnabled);
				Assert.True(admin.SystemObjects.SecurityRoot.Permissions.IsAllowed(admin.User, DataObjects.NET.Security.Permissions.AdministrationPermission.Value));
				Assert.True(admin[acme.ID].IsAllowed(DataObjects.NET.Security.Permissions.ChangePermission.Value));
			}
			Assert.ThrowsAny<Exception>(() => Domain.CreateSession("Administrator", "wrong"));
			using (var anonymous = Domain.CreateSession(Domain.SystemObjectNames.AnonymousUserName, ""))
			{
				Assert.False(anonymous.User.Roles.Contains(anonymous.SystemObjects.AdministratorsRole));
				// the deny stored before reopening still holds
				Assert.False(anonymous[acme.ID].IsAllowed(DataObjects.NET.Security.Permissions.ChangePermission.Value));
				Assert.True(anonymous[acme.ID].IsAllowed(DataObjects.NET.Security.Permissions.ReadPermission.Value));
			}
		}

		[Fact]
		public void RollbackUndoesChangesAndRemovalRulesApply()
		{
			Fill();
			using (var tc = Session.CreateTransactionController())
			{
				i1.Amount = 999m;
				Session.CreateObject<TestInvoice>(acme, DateTime.Today, 1m);
				i3.Remove();
				tc.Rollback();
			}
			Assert.Equal(100m, i1.Amount);
			Assert.Equal(4, Ids("Select TestInvoice").Length);
			Assert.Equal(DataObjectState.Persistent, i3.State);
			Assert.Contains(i3.ID, bolt.Invoices.GetIDs());

			// a [Transactional] method that throws leaves nothing behind
			Assert.Throws<ArgumentOutOfRangeException>(() => i1.ChangeAmount(-1m));
			Assert.Equal(100m, i1.Amount);
			i1.ChangeAmount(120m);
			Assert.Equal(120m, i1.Amount);

			// a credit note blocks removal of the invoice it corrects (OnRemoveAction.Deny)
			Assert.ThrowsAny<Exception>(() => i2.Remove());
			Assert.NotNull(Session[i2.ID]);
			// removing a company removes its contained invoices and their lines
			bolt.Remove();
			Assert.Null(Session[i3.ID]);
			Assert.Equal(DataObjectState.Removed, i3.State);
		}

		[Fact]
		public void ReopenedDatabaseHoldsWhatWasCommitted()
		{
			Fill();
			long acmeId = acme.ID, i2Id = i2.ID;
			using (var tc = Session.CreateTransactionController())
			{
				i2.Note = "rolled back";
				tc.Rollback();
			}
			Session.CreateObject<TestTag>("outside-transaction");
			Reopen();
			var a = (TestCompany)Session[acmeId];
			Assert.Equal("Acme", a.Name);
			Assert.Equal(new[] { "vip" }, a.Tags.Cast<TestTag>().Select(t => t.Code));
			var inv = (TestInvoice)Session[i2Id];
			Assert.Equal("Spare PARTS", inv.Note);
			Assert.Equal(250m, inv.Amount);
			Assert.Same(a, inv.Company);
			Assert.Equal("Bolts and nuts", inv.Lines[0].Description);
			Assert.Equal(3, a.Invoices.Count);
			Assert.Equal(1, Ids("Select TestTag Where {Code} = 'outside-transaction'").Length);
			// the tables follow the "ff" + class name layout
			using (var con = new FirebirdSql.Data.FirebirdClient.FbConnection(Alrato.Tests.Data.DataTestBase.ConnectionString(DatabasePath)))
			{
				con.Open();
				var cmd = con.CreateCommand();
				cmd.CommandText = "SELECT a.\"Name\", a.\"Number\" FROM \"ffTestCompany\" a WHERE a.ID = " + acmeId;
				using (var r = cmd.ExecuteReader())
				{
					Assert.True(r.Read());
					Assert.Equal("Acme", r.GetString(0));
					Assert.Equal(10, r.GetInt32(1));
				}
				cmd.CommandText = "SELECT COUNT(*) FROM \"ffTestCompany-Tags\" a WHERE a.\"ID-1\" = " + acmeId;
				Assert.Equal(1, Convert.ToInt32(cmd.ExecuteScalar()));
				// each class has a view over its own and inherited columns
				var creditNote = Session.Types[typeof(TestCreditNote)];
				cmd.CommandText = "SELECT " + ((DataObjects.NET.DatabaseModel.Column)creditNote.Fields["Amount"].RelatedViewColumns[0]).FullQuotedName
					+ " FROM " + creditNote.RelatedView.FullQuotedName;
				Assert.Equal(-50m, Convert.ToDecimal(cmd.ExecuteScalar()));
			}
		}
	}

	internal static class QueryExtensions
	{
		public static DataObjects.NET.Query With(this DataObjects.NET.Query q, string name, object value)
		{
			q.Parameters.Add(name, value);
			return q;
		}
	}
}
