/*
 * Persistent navigator entity that stores a query and its paging and display settings, and does
 * the actual paging and selection through an in-memory Alrato.Data.Query.QueryNavigator. Each
 * IQueryNavigator member goes through the Navigator property, which creates the in-memory
 * navigator on first use and copies the stored settings into it on every access. OnCreate must run
 * with a non-null query before Navigator is used, because the in-memory navigator is built from
 * StoredQuery. A change of AutoRefresh is passed to QueryNavigatorManager.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Query;

namespace Alrato.Data.Entities
{
	/// <summary>
	/// A stored query navigator: its stored query and its settings are persistent; paging and
	/// selection run through an in-memory <see cref="Alrato.Data.Query.QueryNavigator"/> over the
	/// stored query.
	/// </summary>
	public abstract class QueryNavigator : DataObject, IQueryNavigator
	{
		/// <summary>
		/// Not stored, so each loaded instance of this object builds its own in-memory navigator on
		/// first access.
		/// </summary>
		[NotPersistent]
		private Alrato.Data.Query.QueryNavigator navigator;

		#region Persistent properties

		[Length(100), Nullable]
		public abstract string Name { get; set; }

		/// <summary>
		/// Required: OnCreate rejects null, and Navigator builds on this value.
		/// </summary>
		[Nullable(false)]
		public abstract Query StoredQuery { get; set; }

		public abstract bool PagingEnabled { get; set; }

		public abstract int PageSize { get; set; }

		public abstract bool AutoRunQuery { get; set; }

		public abstract bool AutoRefresh { get; set; }

		[Length(100), Nullable]
		public abstract string GroupBy { get; set; }

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(Query query)
		{
			if (query == null)
				throw new ArgumentNullException("query");
			StoredQuery = query;
		}

		/// <summary>
		/// The in-memory navigator, brought in line with the stored settings on every use.
		/// </summary>
		[NotPersistent]
		protected Alrato.Data.Query.QueryNavigator Navigator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Built once per instance from the query stored at that moment. Later changes to
				// StoredQuery do not rebuild it.
				if (navigator == null)
					navigator = new Alrato.Data.Query.QueryNavigator(StoredQuery);
				// A setting is written only when it differs, so the in-memory setters run only on
				// a real change. For example, PageSize 20 stored and 20 in memory leaves the
				// navigator untouched.
				if (navigator.PagingEnabled != PagingEnabled) navigator.PagingEnabled = PagingEnabled;
				if (navigator.PageSize != PageSize) navigator.PageSize = PageSize;
				if (navigator.AutoRunQuery != AutoRunQuery) navigator.AutoRunQuery = AutoRunQuery;
				if (navigator.GroupBy != GroupBy) navigator.GroupBy = GroupBy;
				// Name is copied on every access, without a comparison.
				navigator.Name = Name;
				return navigator;
			}
		}

		protected override void OnPropertyChanged(string name, Culture culture, object value)
		{
			// The base handling runs first. Only a change of AutoRefresh then calls
			// QueryNavigatorManager with this object.
			base.OnPropertyChanged(name, culture, value);
			if (name == "AutoRefresh")
				QueryNavigatorManager.UpdateAutoRefreshObjectIds(this);
		}

		#region IQueryNavigator Members

		IQuery IQueryNavigator.Query { get { return StoredQuery; } }
		/// <summary>
		/// This member and those below forward to Navigator, so each call first brings the stored
		/// settings into the in-memory navigator.
		/// </summary>
		public bool IsDirty { get { return Navigator.IsDirty; } }
		public bool AutoRunQueryOnce { get { return Navigator.AutoRunQueryOnce; } set { Navigator.AutoRunQueryOnce = value; } }
		public bool HasResult { get { return Navigator.HasResult; } }
		public bool RunQuery() { return Navigator.RunQuery(); }
		public bool HasGroupBy { get { return Navigator.HasGroupBy; } }
		public IList<string> VisibleColumns { get { return Navigator.VisibleColumns; } }
		public IList<SortedColumn> SortedColumns { get { return Navigator.SortedColumns; } }
		public void SortByColumns(IEnumerable<SortedColumn> columns) { Navigator.SortByColumns(columns); }
		public void SortByColumns(params SortedColumn[] columns) { Navigator.SortByColumns(columns); }
		public int CurrentPageIndex { get { return Navigator.CurrentPageIndex; } set { Navigator.CurrentPageIndex = value; } }
		public int SelectedObjectIndex { get { return Navigator.SelectedObjectIndex; } set { Navigator.SelectedObjectIndex = value; } }
		public DataObject SelectedObject { get { return Navigator.SelectedObject; } set { Navigator.SelectedObject = value; } }
		public int PageCount { get { return Navigator.PageCount; } }
		public int Count { get { return Navigator.Count; } }
		public void ClearResults() { Navigator.ClearResults(); }
		public IList<DataObject> GetCurrentPage() { return Navigator.GetCurrentPage(); }
		public QueryResult GetCurrentPageAsQueryResult() { return Navigator.GetCurrentPageAsQueryResult(); }
		public int FirstVisibleIndex { get { return Navigator.FirstVisibleIndex; } }
		public int LastVisibleIndex { get { return Navigator.LastVisibleIndex; } }
		public DataObject SelectFirstObject() { return Navigator.SelectFirstObject(); }
		public DataObject SelectPreviousObject() { return Navigator.SelectPreviousObject(); }
		public DataObject SelectNextObject() { return Navigator.SelectNextObject(); }
		public DataObject SelectLastObject() { return Navigator.SelectLastObject(); }
		public DataObject this[int index] { get { return Navigator[index]; } }
		public QueryResult QueryResult { get { return Navigator.QueryResult; } set { Navigator.QueryResult = value; } }

		/// <summary>
		/// Handlers attach to the in-memory navigator of this instance. They are not stored with
		/// the entity.
		/// </summary>
		public event EventHandler<QueryNavigatorEventArgs> SelectedObjectChanged { add { Navigator.SelectedObjectChanged += value; } remove { Navigator.SelectedObjectChanged -= value; } }
		public event EventHandler<QueryNavigatorEventArgs> CurrentPageIndexChanged { add { Navigator.CurrentPageIndexChanged += value; } remove { Navigator.CurrentPageIndexChanged -= value; } }
		public event EventHandler<QueryNavigatorEventArgs> QueryResultChanged { add { Navigator.QueryResultChanged += value; } remove { Navigator.QueryResultChanged -= value; } }
		public event EventHandler<QueryNavigatorEventArgs> SelectedObjectChangedAfterCommit { add { Navigator.SelectedObjectChangedAfterCommit += value; } remove { Navigator.SelectedObjectChangedAfterCommit -= value; } }
		public event EventHandler<QueryNavigatorEventArgs> CurrentPageIndexChangedAfterCommit { add { Navigator.CurrentPageIndexChangedAfterCommit += value; } remove { Navigator.CurrentPageIndexChangedAfterCommit -= value; } }
		public event EventHandler<QueryNavigatorEventArgs> QueryResultChangedAfterCommit { add { Navigator.QueryResultChangedAfterCommit += value; } remove { Navigator.QueryResultChangedAfterCommit -= value; } }

		#endregion
	}
}
