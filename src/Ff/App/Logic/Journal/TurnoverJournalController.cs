/*
 * Lists ITurnoverEntry records for the journal, filters them by free text, and prints or exports
 * them to Excel. GetQueryString builds the journal query from the current company profile, the
 * optional customer, the status and the date filter. It also adds an ID restriction, which Filter
 * fills by searching invoices, credit notes and cash discounts. RunQuery and the Excel export both
 * execute that query, so a text filter carries into the export. The printed report instead uses
 * the rows the view already holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using Infragistics.Documents.Excel;
using DataObjects.NET;

namespace Alrato.Ff.App.Logic.Journal
{
	public class TurnoverJournalController : DocumentsJournalController
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TurnoverJournalController(ITurnoverJournalView view)
		 : base(view)
		{
		}
		
		public ITurnoverJournalView View
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return (ITurnoverJournalView)base.View;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetQueryString()
		{
			CompanyProfile companyProfile = this.Context.CompanyProfile;
			string query;
			string ids;
			string[] parts = new string[6];
			
			// Example: company 5, customer 12 and no status give "Select ITurnoverEntry Where
			// {CompanyProfile} = 5 And {Customer} = 12 And {Status} >= 0", followed by the date
			// filter text.
			parts[0] = "Select ITurnoverEntry Where {CompanyProfile} = ";
			// With no company profile, -1 is used as the ID.
			parts[1] = companyProfile != null ? companyProfile.ID.ToString() : "-1";
			parts[2] = this.customer == null ? string.Empty : " And {Customer} = " + this.customer.ID;
			parts[3] = " And {Status} ";
			parts[4] = this.DocumentStatus.HasValue ? "= " + (int)this.DocumentStatus.Value : ">= 0";
			parts[5] = this.GetDateFilter();
			query = string.Concat(parts);
			// A null filteredIDs means no text filter is active. A non-null array, even an empty
			// one, restricts the result to those IDs.
			if (this.filteredIDs != null)
			{
				ids = string.Join(",", this.filteredIDs.Select(id => id.ToString()).ToArray<string>());
				// An empty ID set becomes "ID in (0)", so the IN list always has at least one
				// value.
				if (string.IsNullOrEmpty(ids))
				{
					ids = "0";
				}
				query += " AND ID in (" + ids + ")";
			}
			return query;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void Filter(string text)
		{
			TrackerbirdHelper.FeatureTrack("TurnoverJournal", "Filter");
			if (string.IsNullOrEmpty(text))
			{
				this.filteredIDs = null;
			}
			else
			{
				// Lowercasing matches the Lower() applied to each field, which makes the search
				// case-insensitive. Doubling single quotes keeps the user's text inside the quoted
				// like literal; for example, O'Neil becomes o''neil.
				text = text.ToLower();
				text = text.Replace("'", "''");
				DataObjects.NET.Session.TransactionalOperation operation = new DataObjects.NET.Session.TransactionalOperation(delegate()
				                                       {
				                                       	// Matches invoices whose item descriptions, three
				                                       	// message fields, customer name or customer
				                                       	// reference contain the text anywhere.
				                                       	string query = string.Format("Select Invoice Where  Exists{{Items[Lower({{Description}}) like {0}]}} OR Lower({{Message1}}) like {0} or Lower({{Message2}}) like {0} or Lower({{Message3}}) like {0} OR Lower({{Customer.Name}}) like {0} or Lower({{CustomerReference}}) like {0}", "'%" + text + "%'");
				                                       	QueryResult result = this.Session.CreateQuery(query).Execute();
				                                       	IEnumerable<long> ids = result.GetIDs().AsEnumerable<long>();
				                                       	// Reuses the same conditions for credit notes by
				                                       	// swapping only the type name.
				                                       	query = query.Replace("Select Invoice", "Select CreditNote");
				                                       	result = this.Session.CreateQuery(query).Execute();
				                                       	// Union drops any ID found by more than one query.
				                                       	ids = ids.Union(result.GetIDs());
				                                       	// Cash discounts are matched on customer name only.
				                                       	query = "Select CashDiscount Where Lower({Customer.Name}) like '%" + text + "%'";
				                                       	result = this.Session.CreateQuery(query).Execute();
				                                       	ids = ids.Union(result.GetIDs());
				                                       	// At most 1500 IDs are kept. They are taken before
				                                       	// GetQueryString adds the company, customer, status
				                                       	// and date conditions, so the journal can show fewer
				                                       	// rows than the search matched.
				                                       	this.filteredIDs = ids.Take(1500).ToArray<long>();
				                                       }
				                         );
				this.ExecTransactionally(operation);
			}
			// Runs in both branches, so clearing the text restores the unfiltered list.
			this.RunQuery();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override PerpetuumSoft.Reporting.DOM.Document RenderReport()
		{
			TrackerbirdHelper.FeatureTrack("TurnoverJournal", "RenderReport");
			// Uses the rows the view holds rather than querying again.
			IEnumerable<ITurnoverEntry> items = Alrato.Data.Utils.CastEnumerable<ITurnoverEntry>(this.View.AllItems);
			List<ITurnoverEntry> entries = new List<ITurnoverEntry>(items);
			ReportingService reportingService = this.Session.GetService<ReportingService>();
			ReportProperties properties = new ReportProperties();
			PerpetuumSoft.Reporting.DOM.PageOrientation orientation;
			// Landscape is used only when the stored setting equals the enum name "Landscape"; any
			// other value gives portrait.
			if (!(UserSettings.Default.TurnoverJournalOrientation == PerpetuumSoft.Reporting.DOM.PageOrientation.Landscape.ToString()))
			{
				orientation = PerpetuumSoft.Reporting.DOM.PageOrientation.Portrait;
			}
			else
			{
				orientation = PerpetuumSoft.Reporting.DOM.PageOrientation.Landscape;
			}
			properties.Orientation = orientation;
			return reportingService.RenderTurnoverReport(entries, properties);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ExportToExcel()
		{
			TrackerbirdHelper.FeatureTrack("TurnoverJournal", "ExportToExcel");
			this.ExportToExcel(delegate (Worksheet sheet, int sheetIndex)
			                   {
			                   	int rowIndex = 0;
			                   	int column = 0;
			                   	sheet.DefaultColumnWidth = 3840;
			                   	WorksheetRow row = sheet.Rows[rowIndex];
			                   	row.Cells[column++].Value = Strings.ExportJournalDate;
			                   	row.Cells[column++].Value = Strings.ExportJournalDocumenType;
			                   	row.Cells[column++].Value = Strings.ExportJournalDocumentNumber;
			                   	row.Cells[column++].Value = Strings.ExportJournalStatus;
			                   	row.Cells[column++].Value = Strings.ExportJournalCustomerNumber;
			                   	// Set while column is 5, which is the customer name column after
			                   	// date, type, number, status and customer number.
			                   	sheet.Columns[column].Width = 8960;
			                   	row.Cells[column++].Value = Strings.ExportJournalCustomerName;
			                   	row.Cells[column++].Value = Strings.ExportJournalNetTotal;
			                   	row.Cells[column++].Value = Strings.ExportJournalVatTotal;
			                   	row.Cells[column++].Value = Strings.ExportJournalGrossTotal;
			                   	row.Cells[column++].Value = Strings.ExportJournalRoundingAmount;
			                   	row.Cells[column++].Value = Strings.ExportJournalSentTo;
			                   	sheet.Rows[0].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
			                   	// Executes the journal query again, so the export follows the
			                   	// current company, customer, status, date and text filters rather
			                   	// than the rows loaded in the view.
			                   	foreach (ITurnoverEntry entry in this.Session.CreateQuery(this.GetQueryString()).Execute((QueryOptions)1048576))
			                   	{
			                   		column = 0;
			                   		// The pre-increment leaves row 0 for the headers, so the first
			                   		// entry goes to row 1.
			                   		row = sheet.Rows[++rowIndex];
			                   		row.Cells[column++].Value = entry.Date;
			                   		row.Cells[column++].Value = entry.VoucherType;
			                   		row.Cells[column++].Value = entry.Number;
			                   		row.Cells[column++].Value = Alrato.Data.Settings.GetEnumAlias(entry.Status);
			                   		Customer customer = entry.Customer;
			                   		// Entries without a customer leave both customer cells empty.
			                   		row.Cells[column++].Value = (customer == null) ? (object)null : customer.Number;
			                   		row.Cells[column++].Value = (customer == null) ? (object)null : customer.Name;
			                   		row.Cells[column].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
			                   		row.Cells[column++].Value = JournalController.PreventNegative0(entry.TurnoverNet);
			                   		row.Cells[column].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
			                   		row.Cells[column++].Value = JournalController.PreventNegative0(entry.TurnoverVat);
			                   		row.Cells[column].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
			                   		row.Cells[column++].Value = JournalController.PreventNegative0(entry.TurnoverGross);
			                   		row.Cells[column].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
			                   		// Only an ITurnoverDocument fills the rounding cell. The
			                   		// column still advances for every entry, so Sent To stays
			                   		// under its header.
			                   		if (entry is ITurnoverDocument)
			                   		{
			                   			row.Cells[column].Value = JournalController.PreventNegative0(((ITurnoverDocument)entry).TurnoverRoundingAmount);
			                   		}
			                   		++column;
			                   		if (entry is Document)
			                   		{
			                   			row.Cells[column].Value = ((Document)entry).SendProviderActionsNames;
			                   		}
			                   		++column;
			                   	}
			                   }
			                   , new string[] { Dialogs.TabTurnover.Replace("&", string.Empty) }
			                  );
		}
	}
}
