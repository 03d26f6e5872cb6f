/*
 * Copies every non-null per-culture DeliveryTerms value in ffPaymentTerms into one text file per
 * row and culture inside the upgrade folder. Before it reads a culture, it checks the Firebird
 * system catalog and skips any culture whose column is absent. It also builds Firebird UPDATE
 * statements that set a culture's DeliveryTerms column and clear FastLoadData.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DataObjects.NET;

using FirebirdSql.Data.FirebirdClient;


namespace Alrato.Ff.Firebird
{
	public class UpgradeHelper : Core.UpgradeHelperBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpgradeHelper(FirebirdDataConnection dataConnectionBase)
			: base(dataConnectionBase)
		{ }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SaveToFiles_PaymentTerms_DeliveryTerms(Domain domain)
		{
			string upgradeFolder = GetUpgradeFolder(true);
			// Becomes true once any row is read; if none is, the folder is deleted when empty
			// after the connection is closed.
			bool downgraded = false;

			using (FbConnection conn = new FbConnection(DataConnection.ConnectionString))
			{
				conn.Open();

				FbTransaction tran = conn.BeginTransaction();
				try
				{
					foreach (Culture culture in domain.Cultures)
					{
						// Selecting a missing column would throw, which would roll back and abort
						// the whole copy.
						if (ColumnCultureExists(conn, tran, culture))
						{
							string columnName = "\"DeliveryTerms-" + culture.Name + "\"";

							FbCommand cmd = conn.CreateCommand();
							cmd.Transaction = tran;
							cmd.CommandText = string.Format("SELECT a.ID, a.\"Name\", a.{0} FROM \"ffPaymentTerms\" a WHERE a.{0} is not null", columnName);

							using (FbDataReader dr = cmd.ExecuteReader())
							{
								while (dr.Read())
								{
									downgraded = true;

									long id = Convert.ToInt64(dr[0]);
									string name = Convert.ToString(dr[1]);
									string text = Convert.ToString(dr[2]);

									// With id 12 and culture "en", the file is
									// DeliveryTerms_12_en.txt in the upgrade folder; an existing
									// file of that name is overwritten.
									string fileName = Path.Combine(upgradeFolder, string.Format("DeliveryTerms_{0}_{1}.txt", id, culture.Name));

									using (StreamWriter sw = new StreamWriter(fileName))
									{
										// The file holds the name, two empty lines, and then the
										// text with no trailing newline.
										sw.WriteLine(name);
										sw.WriteLine();
										sw.WriteLine();
										sw.Write(text);
										sw.Close();
									}
								}
							}
						}
					}

					tran.Commit();
				}
				catch (Exception)
				{
					// Files already written stay on disk after the rollback.
					tran.Rollback();
					throw;
				}
				finally
				{
					conn.Close();
				}
			}

			if (!downgraded)
				DeleteFolderIfEmpty(upgradeFolder);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static bool ColumnCultureExists(FbConnection conn, FbTransaction tran, Culture culture)
		{
			FbCommand cmd = conn.CreateCommand();
			cmd.Transaction = tran;
			// A returned row means the column exists; the field name is matched with plain
			// equality.
			cmd.CommandText = "SELECT RDB$RELATION_FIELDS.RDB$FIELD_NAME FROM RDB$RELATION_FIELDS WHERE      RDB$RELATION_FIELDS.RDB$RELATION_NAME = 'ffPaymentTerms' AND RDB$RELATION_FIELDS.RDB$FIELD_NAME = @fieldName";
			cmd.Parameters.AddWithValue("@fieldName", "DeliveryTerms-" + culture.Name);

			using (FbDataReader dr = cmd.ExecuteReader())
			{
				if (dr.Read())
				{
					return true;
				}
			}

			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetPaymentTermsTableUpdateForDeliveryTermsSql(Session session, long id, string cultureName, string text)
		{
			// Only the text goes through QuoteString, while cultureName and id are spliced into
			// the SQL as they are.
			return
				"UPDATE \"ffPaymentTerms\" a" +
				" SET a.\"DeliveryTerms-" + cultureName + "\" = " + session.Utils.QuoteString(text) +
				" WHERE a.ID = " + id;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDataObject_FastLoadData_ResetUpdateSql(long id)
		{
			return
				"UPDATE \"ffDataObject\" b" +
				" SET b.\"FastLoadData\" = null" +
				" WHERE b.ID = " + id;
		}
	}
}
