using System;
using System.Collections;

namespace Alrato.Data.Query
{
	/// <summary>
	/// A list of <see cref="IQueryCondition"/> objects.
	/// </summary>
	[Serializable]
	public class IQueryConditionList : ArrayList
	{
		/// <summary>
		/// Conditions added to this list get this owner; removing one clears its owner and notifies
		/// the old owner.
		/// </summary>
		private readonly IQueryConditionOwner owner;
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner"></param>
		public IQueryConditionList(IQueryConditionOwner owner) : base()
		{
			this.owner = owner;
		}

		/// <summary>
		/// Retrieves/sets the object at a given index.
		/// </summary>
		public new IQueryCondition this[int index] 
		{
			get { return (IQueryCondition)base[index]; }

			// A replaced item keeps its owner; only the new value is assigned to this list's
			// owner.
			set { base[index] = value; value.Owner = owner; }
		}

		/// <summary>
		/// Adds without setting Owner and without the duplicate check that Add does.
		/// </summary>
		internal void AddWithNoRegistering(IQueryCondition value)
		{
			base.Add (value);
		}

		/// <summary>
		/// Adds a new item to the list.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public override int Add(object value)
		{
			return Add ((IQueryCondition)value);
		}

		/// <summary>
		/// Adds a new condition to the list.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add(IQueryCondition value)
		{
			// Owner is set even when the condition is already in the list, so a duplicate add just
			// returns its current index.
			value.Owner = owner;
			if ( Contains(value) )
			{
				return IndexOf (value);
			}
			else
			{
				return base.Add (value);
			}
		}

		/// <summary>
		/// Adds a range of <see cref="IQueryCondition"/> objects
		/// to the list.
		/// </summary>
		/// <param name="values"></param>
		public override void AddRange(ICollection values)
		{
			foreach (IQueryCondition value in values)
			{
				this.Add(value);
			}
		}

		/// <summary>
		/// Removes the argument from the list.
		/// </summary>
		/// <param name="value"></param>
		public override void Remove(object value)
		{
			// Notification happens only if this list still owns the condition, and before it is
			// taken out of the list.
			if ( ((IQueryCondition)value).Owner == owner )
			{
				((IQueryCondition)value).Owner = null;
				owner.OnQueryChanged(value,new QueryChangedArgs((IQueryCondition)value));
			}
			if ( Contains(value) )
			{
				base.RemoveAt(IndexOf(value));
			}
		}

		/// <summary>
		/// Removes an item from the list at aiven index.
		/// </summary>
		/// <param name="index"></param>
		public override void RemoveAt(int index)
		{
			Remove(this[index]);
		}

		/// <summary>
		/// Removes all items from the list.
		/// </summary>
		public override void Clear()
		{
			while ( Count > 0 )
			{
				// Each removal goes through Remove, so the owner is notified once per condition.
				RemoveAt(0);
			}
		}
	}
}
