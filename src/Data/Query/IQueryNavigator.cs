/*
 * Contract for running a query and moving through its result. It pages the result when
 * PagingEnabled is set, using PageSize and CurrentPageIndex, and keeps one selected object by
 * index or by reference. Results can be cleared, read as the current page or by index, and grouped
 * or sorted by columns. Change events for the selection, page index and result come in two kinds:
 * plain and after commit. The query runs on demand through RunQuery or automatically through the
 * AutoRunQuery flags.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;

namespace Alrato.Data.Query
{
	/// <summary>
	/// Runs a query and pages through its result, keeping one selected object.
	/// </summary>
	public interface IQueryNavigator
	{
		IQuery Query { get; }

		string Name { get; set; }

		bool PagingEnabled { get; set; }

		int PageSize { get; set; }

		int CurrentPageIndex { get; set; }

		bool IsDirty { get; }

		bool AutoRunQueryOnce { get; set; }

		bool AutoRunQuery { get; set; }

		bool HasResult { get; }

		bool AutoRefresh { get; set; }

		bool RunQuery();

		string GroupBy { get; set; }

		bool HasGroupBy { get; }

		IList<string> VisibleColumns { get; }

		IList<SortedColumn> SortedColumns { get; }

		void SortByColumns(IEnumerable<SortedColumn> columns);

		void SortByColumns(params SortedColumn[] columns);

		int SelectedObjectIndex { get; set; }

		DataObject SelectedObject { get; set; }

		int PageCount { get; }

		int Count { get; }

		void ClearResults();

		IList<DataObject> GetCurrentPage();

		QueryResult GetCurrentPageAsQueryResult();

		int FirstVisibleIndex { get; }

		int LastVisibleIndex { get; }

		DataObject SelectFirstObject();

		DataObject SelectPreviousObject();

		DataObject SelectNextObject();

		DataObject SelectLastObject();

		DataObject this[int index] { get; }

		QueryResult QueryResult { get; set; }

		event EventHandler<QueryNavigatorEventArgs> SelectedObjectChanged;

		event EventHandler<QueryNavigatorEventArgs> CurrentPageIndexChanged;

		event EventHandler<QueryNavigatorEventArgs> QueryResultChanged;

		event EventHandler<QueryNavigatorEventArgs> SelectedObjectChangedAfterCommit;

		event EventHandler<QueryNavigatorEventArgs> CurrentPageIndexChangedAfterCommit;

		event EventHandler<QueryNavigatorEventArgs> QueryResultChangedAfterCommit;
	}
}
