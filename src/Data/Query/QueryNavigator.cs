using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using Alrato.Data.Services;

namespace Alrato.Data.Query {
// ReSharper disable once PartialTypeWithSinglePart
	public partial class QueryNavigator : IQueryNavigator, IDisposable {
		private readonly IQuery query;
		private bool autoRefresh;
		private bool autoRunQuery;
		private bool autoRunQueryOnce;
		private int currentPageIndex;
		private bool eventsRegistered;
		private string groupBy;
		private bool isDirty;
		private bool isRunningQuery;
		private int pageCount;
		private int pageSize;
		private bool pagingEnabled;
		private QueryResult queryResult;
		private DataObject selectedObject;
		private string se;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryNavigator(Session session, Type objectType)
			: this(new Query(session, objectType)) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryNavigator(IQuery query)
			: this(query, false) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryNavigator(IQuery query, bool useAsTemplate) {
			if (query == null)
				throw new ArgumentNullException("query");
			// As a template, the query is copied, so later changes here leave the caller's query
			// untouched.
			this.query = useAsTemplate ? new Query(query) : query;
			RegisterEvents();
		}

		readonly List<SortedColumn> sortedColumns = new List<SortedColumn>();
		readonly Dictionary<int, int> startIndexForPageOnGrouping_Cache = new Dictionary<int, int>();
		readonly List<string> visibleColumns = new List<string>();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryNavigator(IQueryNavigator template)
			: this(template, template.Query) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryNavigator(IQueryNavigator template, IQuery query)
			: this(query) {
			// Copies settings by value. With a result, the IDs are reloaded into this query's
			// session before the page index and selection are restored; the selection is kept only
			// if it is in those IDs.
			SortByColumns(template.SortedColumns);
			groupBy = template.GroupBy;
			visibleColumns.Clear();
			foreach (string columnName in template.VisibleColumns)
				visibleColumns.Add(columnName);
			pagingEnabled = template.PagingEnabled;
			pageSize = template.PageSize;
			if (template.HasResult) {
				QueryResult = new QueryResult(query.Session, template.QueryResult.GetIDs());
				CurrentPageIndex = template.CurrentPageIndex;
				SelectedObject = template.SelectedObject;
			}
			autoRunQuery = template.AutoRunQuery;
		}

		EventService EventService {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return query.Session.GetService<EventService>(); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// Turned off before the manager update, so this navigator's IDs are removed from
			// auto-refresh tracking.
			autoRefresh = false;
			QueryNavigatorManager.UpdateAutoRefreshObjectIds(this);
		}

		#region Public Properties
		/// <summary>
		/// Gets the internal query object.
		/// </summary>
		public IQuery Query {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return query; }
		}

		///<summary>
		/// Gets or sets a value that indicates the name of the Query object (similar to the name of an EntityContainer).
		///</summary>
		public string Name {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return se; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { se = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether paging is enabled.
		/// </summary>
		public bool PagingEnabled {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return pagingEnabled; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				pagingEnabled = value;
				// Turning paging on or off changes the page count and may leave the page index out
				// of range, so both are reset.
				pageCount = -1;
				CurrentPageIndex = 0;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates the number of results on each page. This is only valid when <c>PagingEnabled</c> is set to true.
		/// </summary>
		public int PageSize {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return pageSize; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				pageSize = value;
				// Group page starts depend on PageSize, so cached starts are discarded.
				startIndexForPageOnGrouping_Cache.Clear();
				pageCount = -1;
				CurrentPageIndex = 0;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates the current page that is displayed (starts with 0).
		/// </summary>
		public int CurrentPageIndex {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return currentPageIndex; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				currentPageIndex = value;
				EventService.RaiseEvent(GetEventName("CurrentPageIndexChanged"), this, new QueryNavigatorEventArgs());
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the QueryResult is dirty and should be updated.
		/// </summary>
		/// <remarks>
		/// <para>Run queries usually already set IsDirty to false. 
		/// This should only be changed if you have changed the query or SortedColumns and you do not use AutoRefresh.</para>
		/// <para>Setting <c>IsDirty</c> to true doesn't immediately run the query. It is run when some value that is bound to <c>IsDirty</c> 
		/// is requested (such as <c>Count</c>).</para>
		/// </remarks>
		public bool IsDirty {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return isDirty; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { isDirty = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the query is automatically run once. This is set to false after the query has been run once.
		/// </summary>
		public bool AutoRunQueryOnce {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return autoRunQueryOnce; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { autoRunQueryOnce = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the query is automatically run whenever the query or results are needed.
		/// </summary>
		public bool AutoRunQuery {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return autoRunQuery; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { autoRunQuery = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the query has result.
		/// </summary>
		public bool HasResult {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return queryResult != null; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to automatically refresh the query whenever a data object is saved.
		/// </summary>
		public bool AutoRefresh {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return autoRefresh; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				autoRefresh = value;
				RegisterEvents();
			}
		}

		/// <summary>
		/// Runs the query.
		/// </summary>
		/// <returns>True if the query was run.</returns>
		/// <remarks>
		/// Usually there is no need to call this method as its always called by whatever property that needs it
		/// (e.g. <c>QueryResult</c>, <c>Count</c>, etc.).</remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RunQuery() {
			return RunQuery(true);
		}
		#endregion Public Properties

		#region Sorting
		/// <summary>
		/// Gets or sets a value indicating an additional sorting criteria on the query.
		/// </summary>
		public string GroupBy {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return groupBy; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				groupBy = value;
				// Changing the grouping changes the sort order, so the result must be re-run.
				IsDirty = true;
				pageCount = -1;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether the <c>GroupBy</c> property is set.
		/// </summary>
		public bool HasGroupBy {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return !string.IsNullOrEmpty(GroupBy); }
		}

		/// <summary>
		/// Gets a value that indicates the columns to display in a list.
		/// </summary>
		public IList<string> VisibleColumns {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return visibleColumns; }
		}

		/// <summary>
		/// Gets a value that indicates the additional sorting criteria to pass to the query (overriding the default query sorting).
		/// </summary>
		public IList<SortedColumn> SortedColumns {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return sortedColumns.AsReadOnly(); }
		}

		/// <summary>
		/// Sorts the results by columns.
		/// </summary>
		/// <param name="columns">The columns to sort by.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SortByColumns(IEnumerable<SortedColumn> columns) {
			sortedColumns.Clear();
			foreach (SortedColumn column in columns)
				sortedColumns.Add(column);
			IsDirty = true;
		}

		/// <summary>
		/// Sorts the results by columns.
		/// </summary>
		/// <param name="columns">The columns to sort by.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SortByColumns(params SortedColumn[] columns) {
			sortedColumns.Clear();
			foreach (SortedColumn column in columns)
				sortedColumns.Add(column);
			IsDirty = true;
		}
		#endregion
	
		#region Query Results
		/// <summary>
		/// Gets or sets a value that indicates the index of the currently selected object.
		/// </summary>
		public int SelectedObjectIndex {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// The selection index is -1 when nothing is selected or there is no result.
				if (selectedObject == null || !RunQuery(false))
					return -1;
				return queryResult.IndexOf(selectedObject);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { SelectedObject = this[value]; }
		}

		/// <summary>
		/// Gets or sets a value that indicates the currently selected object.
		/// </summary>
		public DataObject SelectedObject {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return selectedObject; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (SelectedObject != value) {
					// A non-null object is accepted only if the query has a result containing it;
					// otherwise the assignment is silently ignored and no event is raised.
					if ((value == null) || (RunQuery(false) && queryResult.Contains(value))) {
						selectedObject = value;
						EventService.RaiseEvent(GetEventName("SelectedObjectChanged"), this, new QueryNavigatorEventArgs());
					}
				}
			}
		}

		/// <summary>
		/// Gets a value that indicates the number of pages of results.
		/// </summary>
		/// <returns>The number of pages of results.</returns>
		public virtual int PageCount {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// -1 means "not computed". Every setter that changes results, paging or grouping
				// resets it to -1.
				if (pageCount >= 0)
					return pageCount;
				int pc;
				if (!RunQuery(false))
					pc = -1;
				else if (PagingEnabled) {
					// Example: 25 results with PageSize 10 give ceiling(2.5) = 3 pages. The
					// decimal cast keeps the division from truncating. With grouping, this
					// row-based figure is only the page to walk to, and the walk's page count
					// replaces it.
					int pageCount = (int)Math.Ceiling((decimal)queryResult.Count / PageSize);
					if (HasGroupBy)
						GetStartIndexForPageOnGrouping(pageCount, out pageCount);
					pc = pageCount;
				} else
					pc = 1;
				// A result of -1 (query not run) is also stored, so PageCount keeps returning -1
				// until something resets the cache.
				pageCount = pc;
				return pc;
			}
		}

		/// <summary>
		/// Gets the number of items in the results.
		/// </summary>
		public virtual int Count {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return RunQuery(false) ? queryResult.Count : -1;
			}
		}

		/// <summary>
		/// Clears the results.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ClearResults() {
			SelectedObject = null;
			CurrentPageIndex = 0;
			QueryResult = null;
		}

		/// <summary>
		/// Gets the visible results on the current page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IList<DataObject> GetCurrentPage() {
			List<DataObject> res = new List<DataObject>();
			// When there is no result, the loop is skipped and an empty read-only list is
			// returned.
			if (RunQuery(false))
				for (int index = FirstVisibleIndex; index >= 0 && index <= LastVisibleIndex; index++)
					res.Add(queryResult[index]);
			return res.AsReadOnly();
		}

		/// <summary>
		/// Gets the visible results on the current page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual QueryResult GetCurrentPageAsQueryResult() {
			QueryResult res = query.Session.CreateQueryResult();
			if (RunQuery(false)) {
				int firstVisibleIndex = FirstVisibleIndex, lastVisibleIndex = LastVisibleIndex;
				// An empty or unrun result gives an empty QueryResult in this session, not null.
				if (firstVisibleIndex >= 0 && lastVisibleIndex >= firstVisibleIndex)
					res.SetIDs(queryResult.GetIDs(firstVisibleIndex, lastVisibleIndex - firstVisibleIndex + 1));
			}
			return res;
		}

		/// <summary>
		/// Gets the index of the first visible result on the current page.
		/// </summary>
		public virtual int FirstVisibleIndex {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				if (!PagingEnabled)
					return Count > 0 ? 0 : -1;
				if (HasGroupBy)
					return GetStartIndexForPageOnGrouping(CurrentPageIndex);
				return CurrentPageIndex*PageSize;
			}
		}

		/// <summary>
		/// Gets the index of the last visible result on the current page.
		/// </summary>
		public virtual int LastVisibleIndex {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				int count = Count;
				if (!PagingEnabled)
					return count < 0 ? -1 : count - 1;
				if (!HasGroupBy) {
					// Plain paging. Example: page 2 with PageSize 10 covers 20..29, clipped to
					// count-1 for a short last page.
					int lastVisibleIndex = FirstVisibleIndex + PageSize - 1;
					return lastVisibleIndex < count ? lastVisibleIndex : count - 1;
				} else {
					int nextPageStart = GetStartIndexForPageOnGrouping(CurrentPageIndex + 1);
					// The start of the next group page minus one is the end of this page. When the
					// walk stopped on the final row, that row itself belongs to this page and is
					// returned as is.
					return nextPageStart + 1 == count ? nextPageStart : nextPageStart - 1;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		DataObject Navigate(System.Threading.ThreadStart action) {
			TransactionController tc = query.Session.CreateTransactionController(TransactionMode.NewTransactionRequired);
			try {
				action();
				DataObject result = SelectedObject;
				tc.Commit();
				return result;
			} catch (Exception e) {
				tc.Rollback(e);
				throw;
			}
		}

		/// <summary>
		/// Changes the current selection to the first instance in the results.
		/// </summary>
		/// <returns>The selected instance.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DataObject SelectFirstObject() {
			return Navigate(sf);
		}

		/// <summary>
		/// Changes the current selection to the previous instance in the results.
		/// </summary>
		/// <returns>The selected instance.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DataObject SelectPreviousObject() {
			return Navigate(sg);
		}

		/// <summary>
		/// Changes the current selection to the next instance in the results.
		/// </summary>
		/// <returns>The selected instance.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DataObject SelectNextObject() {
			return Navigate(sh);
		}

		/// <summary>
		/// Changes the current selection to the last instance in the results.
		/// </summary>
		/// <returns>The selected instance.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DataObject SelectLastObject() {
			return Navigate(si);
		}

		/// <summary>
		/// Gets the subject instance at the specified index (0 based).
		/// </summary>
		/// <param name="index">The index of the item.</param>
		/// <returns>The item at the specified index.</returns>
		public virtual DataObject this[int index] {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RunQuery(false) && (queryResult.Count > index) && (index >= 0) ? queryResult[index] : null; }
		}

		/// <summary>
		/// Gets or sets a value that indicates the DataObject query result.
		/// </summary>
		public QueryResult QueryResult {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				RunQuery(false);
				return queryResult;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Results from another session are rebuilt from their IDs in this navigator's
				// session, so items and Contains checks use one session.
				if (value != null && value.Session != query.Session)
					value = new QueryResult(query.Session, value.GetIDs());
				queryResult = value;
				startIndexForPageOnGrouping_Cache.Clear();
				pageCount = -1;
				// Drops a selection that is no longer in the results, so SelectedObject always
				// stays null or a member of queryResult.
				if (SelectedObject != null && (queryResult == null || !queryResult.Contains(selectedObject))) {
					SelectedObject = null;
				}
				EventService.RaiseEvent(GetEventName("QueryResultChanged"), this, new QueryNavigatorEventArgs());
			}
		}
		#endregion Query Results

		#region Public Events
		/// <summary>
		/// Occurs when the selected object state is changed.
		/// </summary>
		public event EventHandler<QueryNavigatorEventArgs> SelectedObjectChanged {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { EventService.RegisterEventListener(GetEventName("SelectedObjectChanged"), value, false); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { EventService.UnregisterEventListener(GetEventName("SelectedObjectChanged"), value, false); }
		}

		/// <summary>
		/// Occurs when the current page index is changed.
		/// </summary>
		public event EventHandler<QueryNavigatorEventArgs> CurrentPageIndexChanged {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { EventService.RegisterEventListener(GetEventName("CurrentPageIndexChanged"), value, false); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { EventService.UnregisterEventListener(GetEventName("CurrentPageIndexChanged"), value, false); }
		}

		/// <summary>
		/// Occurs when the query's results have changed.
		/// </summary>
		public event EventHandler<QueryNavigatorEventArgs> QueryResultChanged {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { EventService.RegisterEventListener(GetEventName("QueryResultChanged"), value, false); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { EventService.UnregisterEventListener(GetEventName("QueryResultChanged"), value, false); }
		}

		/// <summary>
		/// 	Occurs when selected object is changed after commit post-operation has been executed.
		/// </summary>
		public event EventHandler<QueryNavigatorEventArgs> SelectedObjectChangedAfterCommit {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { EventService.RegisterEventListener(GetEventName("SelectedObjectChanged"), value, true); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { EventService.UnregisterEventListener(GetEventName("SelectedObjectChanged"), value, true); }
		}

		/// <summary>
		/// 	Occurs when current page index is changed after commit post-operation has been executed.
		/// </summary>
		public event EventHandler<QueryNavigatorEventArgs> CurrentPageIndexChangedAfterCommit {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { EventService.RegisterEventListener(GetEventName("CurrentPageIndexChanged"), value, true); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { EventService.UnregisterEventListener(GetEventName("CurrentPageIndexChanged"), value, true); }
		}

		/// <summary>
		/// 	Occurs when query result is changed after commit post-operation has been executed.
		/// </summary>
		public event EventHandler<QueryNavigatorEventArgs> QueryResultChangedAfterCommit {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { EventService.RegisterEventListener(GetEventName("QueryResultChanged"), value, true); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { EventService.UnregisterEventListener(GetEventName("QueryResultChanged"), value, true); }
		}
		#endregion Public Events

		#region Private & Protected Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		void RegisterEvents() {
			// Always refreshes the manager's auto-refresh tracking. The QueryChanged handler is
			// attached only once however often AutoRefresh is set.
			QueryNavigatorManager.UpdateAutoRefreshObjectIds(this);
			if (!eventsRegistered) {
				Query.QueryChanged += Query_QueryChanged;
				eventsRegistered = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void Query_QueryChanged(object sender, QueryChangedArgs e) {
			// Only marks the result stale. The query re-runs lazily on the next access when
			// auto-run is on.
			IsDirty = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool RunQuery(bool force) {
			if (!isRunningQuery)
				if (force || ((autoRunQuery || autoRunQueryOnce) && (isDirty || queryResult == null))) {
					isRunningQuery = true;
					try {
						// Cleared before executing, so the one-shot flag is spent even if Execute
						// throws.
						AutoRunQueryOnce = false;
						string orderBy = "";
						// The group column always sorts first, ascending, so rows of a group sit
						// together for the paging walk. The user's sorted columns follow it.
						if (!string.IsNullOrEmpty(groupBy))
							QueryNavigatorManager.AddSortColumn(ref orderBy, new SortedColumn(groupBy, SortDirection.Ascending), null, null, query.Session.Types, query.ObjectType.SourceType);
						foreach (SortedColumn sortedColumn in sortedColumns)
							QueryNavigatorManager.AddSortColumn(ref orderBy, sortedColumn, null, null, query.Session.Types, query.ObjectType.SourceType);
						// AddSortColumn leaves a leading separator; dropping ",".Length characters
						// removes it.
						if (!string.IsNullOrEmpty(orderBy))
							orderBy = orderBy.Substring(",".Length);
						query.OrderBy = orderBy;
						// The setter resets caches, drops a selection missing from the new result
						// and raises QueryResultChanged. isDirty is cleared only after this
						// succeeds.
						QueryResult = query.Execute();
						FirstPage();
						isDirty = false;
					} finally {
						isRunningQuery = false;
					}
				}
			return (queryResult != null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		string GetEventName(string name) {
			// Event names include the runtime type and this instance's hash code, so each
			// navigator gets its own channel on the session-wide EventService. The name is
			// recomputed on every call, so add and remove only match while GetHashCode stays
			// stable for this instance.
			return GetType().FullName + "_" + GetHashCode() + "_" + name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		int GetStartIndexForPageOnGrouping(int requestedPage) {
			int pageCount;
			return GetStartIndexForPageOnGrouping(requestedPage, out pageCount);
		}

		/// <summary>
		/// Walks the results in order and starts a new "group" each time the GroupBy property value
		/// changes. A page holds PageSize groups, not PageSize rows. Example: with PageSize 2 and
		/// group values A,A,B,C,C,D, page 1 starts at index 3, where C begins. Start indexes are
		/// cached by page number; the out value is the number of pages found, counting the one the
		/// walk stopped in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		int GetStartIndexForPageOnGrouping(int requestedPage, out int pageCount) {
			pageCount = 0;
			int lastIndex = Count - 1;
			// With zero or one result there is nothing to split. The result is returned as the
			// start index: -1 when empty (or when the query did not run), 0 for a single row.
			if (lastIndex == 0)
				pageCount = 1;
			if (lastIndex <= 0)
				return lastIndex;
			int index = 0;
			int counter = -1;
			object value = null;
			bool defaults = true;
			// GetProperty returns null when GroupBy is not a public property of the source type.
			// Every item then reads as null, so only the first row starts a group.
			PropertyInfo pi_getValueOf_GroupByColumn = Query.ObjectType.SourceType.GetProperty(GroupBy);

			while (pageCount < requestedPage) {
				// The first pass reads index 0. Every later pass moves one row forward before
				// looking at it.
				if (!defaults) index++;

				if (startIndexForPageOnGrouping_Cache.ContainsKey(pageCount)) {
					index = startIndexForPageOnGrouping_Cache[pageCount];
					// A cached start jumps straight to that index. The page count is not advanced
					// once the start is the last row, so it matches the uncached path.
					if (index < lastIndex) pageCount++;
				} else {
					object item = pi_getValueOf_GroupByColumn != null ? pi_getValueOf_GroupByColumn.GetValue(this[index], null) : null;
					if (defaults || !Equals(value, item)) {
						defaults = false;
						value = item;
						// The first row counts as group 0. When the counter reaches PageSize, this
						// row opens the next page and its index is cached as that page's start.
						if (++counter == PageSize) {
							startIndexForPageOnGrouping_Cache.Add(pageCount, index);
							counter = 0;
							if (index < lastIndex)
								pageCount++;
						}
					}
				}

				// Stops at the last row even if the requested page is not reached. Callers then
				// get lastIndex as the start of a page beyond the end.
				if (index >= lastIndex)
					break;
			}

			// Turns the zero-based index of the page in progress into a count of pages.
			pageCount++;
			return index;
		}
		#endregion

		#region Private and protected methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		void sf() {
			SelectedObjectIndex = FirstVisibleIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void sg() {
			SelectedObjectIndex--;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void sh() {
			SelectedObjectIndex++;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void si() {
			SelectedObjectIndex = LastVisibleIndex;
		}
		#endregion Private and protected methods
	}
}
