using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using DataObjects.NET;
using System.Runtime.CompilerServices;

namespace Alrato.Data
{
	/// <summary>
	/// Static helpers for joining text, running transactions and combining sequences. None of them
	/// hold any state.
	/// </summary>
	public class Utils
	{
		/// <summary>
		/// Joins <see cref="List"/> of objects using speciefic separators at each position.
		/// </summary>
		/// <param name="objects">The coolection of objects.</param>
		/// <param name="sep">The sperator.</param>
		/// <param name="nullval">The null value.</param>
		/// <returns>Joined string.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string JoinObject(IEnumerable objects, string sep, string nullval)
		{
			// Every non-null item is written with the separator in front of it, and the one
			// leading separator is cut off at the end.
			StringBuilder sb = new StringBuilder();

			// Null items are skipped completely, so they never leave doubled separators behind.
			// For example, with sep ", ", the items a, null and b give "a, b".
			foreach (object obj in objects)
				if (obj != null)
					sb.Append(sep + obj);

			string joined = sb.ToString();

			// An empty result means there were no non-null items, or that all of them wrote empty
			// text, and in that case nullval is returned. Substring removes exactly one leading
			// separator, which assumes that sep is not null.
			return joined.Length > 0 ? joined.Substring(sep.Length) : nullval;
		}

		/// <summary>
		/// Joins <see cref="IList"/> of objects using speciefic separators at each position.
		/// </summary>
		/// <param name="objects">The colection of objects.</param>
		/// <param name="sep">The sperator.</param>
		/// <param name="lastSep">The last separator.</param>
		/// <param name="nullval">The null value.</param>
		/// <returns>Joined string.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string JoinObject(IList objects, string sep, string lastSep, string nullval)
		{
			StringBuilder sb = new StringBuilder();

			// The last pair of items is joined with lastSep and every earlier pair with sep. For
			// example, a, b and c with ", " and " and " give "a, b and c", while two items give "a
			// and b".
			for (int i = 0; i < objects.Count; i++) {
				if (i > 0) {
					if (i < objects.Count-1)
						sb.Append(sep);
					else
						sb.Append(lastSep);
				}
				// Null items are not skipped here. Append(null) writes nothing, but the separators
				// around the null item are still written.
				sb.Append(objects[i]);
			}

			// nullval is returned only when nothing at all was written, for example when the list
			// is empty.
			return sb.Length>0?sb.ToString():nullval;
		}
		
		/// <summary>
		/// Executes a delegate in a transactional way or witout transaction.
		/// </summary>
		/// <param name="session">The Object/Relational session.</param>
		/// <param name="handler">The delegate to execute transactionally.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ExecTransactionally(Session session, Session.TransactionalOperation handler)
		{
			if (session == null) {
				// With no session the handler is called directly through DynamicInvoke, outside
				// any transaction. An exception thrown by the handler arrives wrapped in a
				// TargetInvocationException.
				handler.DynamicInvoke();
			}
			else {
				// This overload always uses TransactionMode.Default.
				session.ExecTransactionally(TransactionMode.Default, handler);
			}
		}

		/// <summary>
		/// Executes a delegate in a transactional way or witout transaction.
		/// </summary>
		/// <param name="session">The Object/Relational session.</param>
		/// <param name="mode">The transaction mode. This parameter is ignored if session is set to NULL.</param>
		/// <param name="handler">The delegate to execute transactionally.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ExecTransactionally(Session session, TransactionMode mode, Session.TransactionalOperation handler)
		{
			if (session == null) {
				// Without a session the mode argument is ignored and the handler runs with no
				// transaction.
				handler.DynamicInvoke();
			}
			else {
				session.ExecTransactionally(mode, handler);
			}
		}

		/// <summary>
		/// Enumerates values from <see cref="IEnumerable"/> typed collections.
		/// </summary>
		/// <param name="enumerators">The list of <see cref="IEnumerable"/> collections.</param>
		/// <typeparam name="T">The type of the objects collection to enumerate.</typeparam>
		/// <returns>An <see cref="IEnumerable"/> interface to walk through final set of object.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<T> EnumerateEnumerators<T>(params IEnumerable<T>[] enumerators)
		{
			// The sequences are read lazily and one after another in the order given. Nothing is
			// enumerated until the caller starts iterating.
			foreach (IEnumerable<T> enumerator in enumerators)
				foreach (T item in enumerator)
					yield return item;
		}

		/// <summary>
		/// Casts a non-generic <see cref="IEnumerable"/> collection to a generic <see cref="IEnumerable"/>.
		/// </summary>
		/// <typeparam name="T">The type to cast items to.</typeparam>
		/// <param name="enumerable">A non-generic <see cref="IEnumerable"/> collection to cast from.</param>
		/// <returns>An <see cref="IEnumerable{T}"/> typed collection.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<T> CastEnumerable<T>(System.Collections.IEnumerable enumerable)
		{
			// Each item is cast to T as it is read, so an item of the wrong type throws
			// InvalidCastException during iteration rather than when this method is called.
			foreach (T obj in enumerable)
				yield return obj;
		}
	}
}
