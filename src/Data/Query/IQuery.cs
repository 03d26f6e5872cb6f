/*
 * Contract for a query over one object type, kept in memory or stored. It can execute fully, or
 * for a window given by startIndex and count, with the total in resultCount. It builds OQL text
 * and parameters for every condition or a single one, and looks conditions up by key. It checks
 * single objects with Validates, and offers hooks around execution and for cancelling it.
 * QueryChanged reports edits.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;

namespace Alrato.Data.Query
{
	/// <summary>
	/// A query over one type with its conditions and sort order, kept in memory or stored as an
	/// entity.
	/// </summary>
	public interface IQuery : IQueryConditionOwner
	{
		long ID { get; }

		Session Session { get; }

		DataObjects.NET.ObjectModel.Type ObjectType { get; }

		string OrderBy { get; set; }

		TimeSpan CacheTimeout { get; }

		QueryResult Execute();

		QueryResult Execute(int startIndex, int count, bool approxResultCount, out int resultCount);

		string GetOQLString(string filter);

		string GetOQLString(string filter, IQueryCondition singleCondition);

		List<QueryParameter> GetOQLParameters();

		List<QueryParameter> GetOQLParameters(IQueryCondition singleCondition);

		IQueryCondition GetConditionByKey(string key);

		T AddCondition<T>(params object[] conditionParameters) where T : class, IQueryCondition;

		bool Validates(DataObject o);

		void OnValidateObjectOnExecuteSearch(ValidateObjectArgs args);

		void OnBeforeExecute();

		void OnAfterExecute(Exception exception);

		void DoCancelCheck();

		void CancelExecute(string message);

		event EventHandler<QueryChangedArgs> QueryChanged;
	}
}
