/*
 * Keeps the result ID lists of auto-refreshing query navigators in step with data changes. Two
 * static lists hold persisted navigators by ID and in-memory navigators by reference;
 * UpdateAutoRefreshObjectIds maintains them from each navigator's AutoRefresh flag. Setting
 * AllowAutoRefresh to true subscribes to EventService's BeforeDeleted and AfterChanges events.
 * Each handler opens a required transaction, walks both lists, edits a copy of each navigator's
 * IDs, and replaces its QueryResult only when something changed; on failure it rolls back and
 * rethrows. AddSortColumn separately builds order-by text, following dotted property paths through
 * reference fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Alrato.Data.Entities;
using DataObjects.NET;
using System.Threading;
using DataObjects.NET.ObjectModel;

namespace Alrato.Data.Query
{
    public class QueryNavigatorManager
    {
        /// <summary>
        /// Static and shared by every session and thread with no locking; persisted navigators are
        /// reloaded through the event's session on each event.
        /// </summary>
        private static readonly List<long> autoRefreshObjectIds = new List<long>();
        private static readonly List<QueryNavigator> autoRefreshObjects = new List<QueryNavigator>();

        private static bool allowAutoRefresh;
        /// <summary>
        /// The setter acts only on a real change. It unsubscribes before flipping and subscribes
        /// after, so setting true twice attaches the handlers once.
        /// </summary>
        public static bool AllowAutoRefresh
        {
            get { return allowAutoRefresh; }
            set
            {
                if (allowAutoRefresh != value)
                {
                    if (allowAutoRefresh)
                    {
                        Services.EventService.AfterChanges -= new BatchEventsHandler(EventService_AfterChanges);
                        Services.EventService.BeforeDeleted -= new CancelableChangeEventHandler(EventService_BeforeDeleted);
                    }

                    allowAutoRefresh = value;

                    if (allowAutoRefresh)
                    {
                        Services.EventService.AfterChanges += new BatchEventsHandler(EventService_AfterChanges);
                        Services.EventService.BeforeDeleted += new CancelableChangeEventHandler(EventService_BeforeDeleted);
                    }
                }
            }
        }
        /// <summary>
        /// Read-only wrappers; callers change membership only through UpdateAutoRefreshObjectIds.
        /// </summary>
        public static IList<long> AutoRefreshObjectIds { get { return autoRefreshObjectIds.AsReadOnly(); } }
        public static IList<QueryNavigator> AutoRefreshObjects { get { return autoRefreshObjects.AsReadOnly(); } }

        private static void EventService_BeforeDeleted(CancelableAutoChangeEventArgs e)
        {
            TransactionController ctrl = e.Session.CreateTransactionController(TransactionMode.TransactionRequired);

            try
            {
                foreach (long id in autoRefreshObjectIds)
                    BeforeDeleted_CheckQueryNavigator(e, (Entities.QueryNavigator)e.Session[id]);

                foreach (QueryNavigator qn in autoRefreshObjects)
                    if (e.Session == qn.Query.Session)
                        BeforeDeleted_CheckQueryNavigator(e, qn);

                ctrl.Commit();
            }
            catch
            {
                ctrl.Rollback();
                throw;
            }
        }

        private static void BeforeDeleted_CheckQueryNavigator(CancelableAutoChangeEventArgs e, IQueryNavigator qn)
        {
            if (qn != null && qn.HasResult)
            {
                bool ResultModified = false;

                int Index = qn.SelectedObjectIndex;
                List<long> IDs = new List<long>(qn.QueryResult.GetIDs());
                // The navigator reacts only when the changed object's type equals or derives from
                // its query type.
                if (e.DataObjectType == qn.Query.ObjectType ||
                    e.DataObjectType.IsDescendantOf(qn.Query.ObjectType))
                {
                    // A persisted navigator ignores events about its own entity.
                    if (!(qn is Entities.QueryNavigator) || e.DataObjectID != ((Entities.QueryNavigator)qn).ID)
                    {
                        if (e.ChangeType == ChangeType.Delete && IDs.Contains(e.DataObjectID))
                        {
                            // Only when the deleted row is selected and is the last one does the
                            // index step back; e.g. 3 IDs with index 2 selected gives index 1.
                            // With a single row it becomes -1. A row deleted before the selected
                            // one also steps the index back, so the same object stays selected.
                            // Otherwise the same index now points at the next row.
                            if (Index > -1 && e.DataObjectID == IDs[Index] && Index >= IDs.Count - 1)
                                Index--;
                            else if (Index > -1 && IDs.IndexOf(e.DataObjectID) < Index)
                                Index--;

                            // Removal comes after the index adjustment because the checks use
                            // positions in the original list. Example: IDs [10,20,30] with index 2
                            // (30) selected; deleting 20 gives IndexOf = 1 < 2, so the index
                            // becomes 1 and still points at 30.
                            IDs.Remove(e.DataObjectID);
                            ResultModified = true;
                        }
                    }
                }
                if (ResultModified)
                {
                    // The index is set after the new result, so it refers to the trimmed list.
                    qn.QueryResult = e.Session.CreateQueryResult(IDs.ToArray());
                    qn.SelectedObjectIndex = Index;
                }
            }
        }

        private static void EventService_AfterChanges(BatchEventsArgs e)
        {
            // Batches built on a different thread are ignored entirely.
            if (e.Thread != Thread.CurrentThread)
                return;

            TransactionController ctrl = e.Session.CreateTransactionController(TransactionMode.TransactionRequired);

            try
            {
                //Controleer QueryNavigator entities op database
                foreach (long id in autoRefreshObjectIds)
                    AfterChanges_CheckQueryNavigator(e, (Entities.QueryNavigator)e.Session[id]);

                //Controleer in memory QueryNavigator classes
                foreach (QueryNavigator qn in autoRefreshObjects)
                    if (qn.Query.Session == e.Session)
                        AfterChanges_CheckQueryNavigator(e, qn);

                ctrl.Commit();
            }
            catch
            {
                ctrl.Rollback();
                throw;
            }
        }

        private static void AfterChanges_CheckQueryNavigator(BatchEventsArgs e, IQueryNavigator qn)
        {
            if (qn != null && qn.HasResult)
            {
                bool ResultModified = false;
                // Works on a copy, so QueryResult is replaced at most once per batch.
                List<long> IDs = new List<long>(qn.QueryResult.GetIDs());

                List<long> Processed = new List<long>();

                foreach (ChangeEventArgs Event in e.Events)
                {
                    if (Event.DataObjectType == qn.Query.ObjectType ||
                        Event.DataObjectType.IsDescendantOf(qn.Query.ObjectType))
                    {
                        // Only the first event per object in a batch is acted on; later events for
                        // the same ID are skipped, except deletes.
                        if (!(Processed.Contains(Event.DataObjectID)) || Event.ChangeType == ChangeType.Delete)
                        {
                            if (!(qn is Entities.QueryNavigator) || Event.DataObjectID != ((Entities.QueryNavigator)qn).ID)
                            {
                                // An ID is recorded only after the self check passes; a skipped
                                // self event does not mark it processed.
                                Processed.Add(Event.DataObjectID);
                                if (Event.ChangeType == ChangeType.Delete)
                                {
                                    bool IsInIDs = IDs.Contains(Event.DataObjectID);

                                    if (IsInIDs)
                                    {
                                        IDs.Remove(Event.DataObjectID);
                                        ResultModified = true;
                                    }
                                }
                                else
                                {
                                    // For non-delete events, Validates decides membership. A
                                    // matching object that is absent is appended to the end, not
                                    // in sort order; for example, [1,2] becomes [1,2,5]. A
                                    // non-matching object that is present is removed, and any
                                    // other case leaves the list unchanged.
                                    bool Validates = qn.Query.Validates(Event.DataObject);
                                    bool IsInIDs = IDs.Contains(Event.DataObjectID);

                                    if (Validates && !IsInIDs)
                                    {
                                        IDs.Add(Event.DataObjectID);
                                        ResultModified = true;
                                    }
                                    else if (!Validates && IsInIDs)
                                    {
                                        IDs.Remove(Event.DataObjectID);
                                        ResultModified = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Unlike the delete path, the selected index is not adjusted here.
                if (ResultModified)
                    qn.QueryResult = e.Session.CreateQueryResult(IDs.ToArray());
            }
        }

        /// <summary>
        /// An ID is added only if absent and removed only if present, so repeated calls never
        /// duplicate entries; navigators of other types are ignored.
        /// </summary>
        internal static void UpdateAutoRefreshObjectIds(IQueryNavigator navigator)
        {
            if (navigator is Entities.QueryNavigator)
            {
                Entities.QueryNavigator qn = (Entities.QueryNavigator)navigator;
                if (!autoRefreshObjectIds.Contains(qn.ID) && qn.AutoRefresh)
                    autoRefreshObjectIds.Add(qn.ID);
                else if (autoRefreshObjectIds.Contains(qn.ID) && !qn.AutoRefresh)
                    autoRefreshObjectIds.Remove(qn.ID);
            }
            else if (navigator is Alrato.Data.Query.QueryNavigator)
            {
                Alrato.Data.Query.QueryNavigator qn = (Alrato.Data.Query.QueryNavigator)navigator;
                if (!autoRefreshObjects.Contains(qn) && qn.AutoRefresh)
                    autoRefreshObjects.Add(qn);
                else if (autoRefreshObjects.Contains(qn) && !qn.AutoRefresh)
                    autoRefreshObjects.Remove(qn);
            }
        }

        /// <summary>
        /// Appends ",{path} asc" or ",{path} desc" terms to orderBy, which must not be null.
        /// Example: column "Customer.Name" on type Order, where Customer is a DataObject field,
        /// recurses with baseProps "Customer." and restProps "Name", and appends ",{Customer.Name}
        /// asc". When orderBy starts empty, the result begins with a comma.
        /// </summary>
        internal static void AddSortColumn(
            ref string orderBy,
            SortedColumn col,
            string baseProps,
            string restProps,
            TypeCollection types,
            System.Type type)
        {
            DataObjects.NET.ObjectModel.Type T = types[type];
            // A type unknown to the model leaves orderBy unchanged.
            if (T == null) return;
            // A null restProps marks the top-level call, so the path starts from the column name.
            if (restProps == null) restProps = col.Name;

            string[] Tokens = restProps.Split('.');
            if (Tokens.Length == 1)
            {
                string BaseColumn = baseProps + restProps;
                PropertyInfo PI = type.GetProperty(restProps);
                if (PI != null)
                {
                    // If the property carries OrderByFieldsAttribute, its listed fields replace
                    // the column, all in the column's direction, and the field check below is
                    // skipped. Only the first attribute is used.
                    OrderByFieldsAttribute[] attributes = (OrderByFieldsAttribute[])PI.GetCustomAttributes(typeof(OrderByFieldsAttribute), true);
                    if (attributes.Length > 0)
                    {
                        foreach (string Asc in attributes[0].Fields)
                        {
                            // The brace-wrapped text test skips fields already present in orderBy.
                            if (!orderBy.Contains("{" + baseProps + Asc + "}"))
                                orderBy += ",{" + baseProps + Asc + "} " + (col.Direction == SortDirection.Descending ? "desc" : "asc");
                        }
                        return;
                    }
                }

                // Without the attribute, a name is added only if it is a persisted field of the
                // type.
                if (T.Fields[restProps] != null)
                {
                    if (!orderBy.Contains("{" + BaseColumn + "}"))
                        orderBy += ",{" + BaseColumn + "} " + (col.Direction == SortDirection.Descending ? "desc" : "asc");
                }
            }
            else if (Tokens.Length >= 2)
            {
                // For a dotted path, the first segment must be a field whose source type is
                // DataObject or a subclass; otherwise nothing is added.
                DataObjects.NET.ObjectModel.Field Field = T.Fields[Tokens[0]];
                if (Field != null)
                {
                    if (Field.SourceType == typeof(DataObject) ||
                        Field.SourceType.IsSubclassOf(typeof(DataObject)))
                    {
                        // Recurses one segment deeper, extending the prefix and moving to the
                        // referenced type.
                        AddSortColumn(
                            ref orderBy,
                            col,
                            baseProps + Tokens[0] + ".",
                            string.Join(".", Tokens, 1, Tokens.Length - 1),
                            types,
                            Field.SourceType);
                    }
                }
            }
        }
    }
}
