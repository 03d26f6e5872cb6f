using DataObjects.NET.Security;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Data.Entities;
using DataObjects.NET;
using System.Collections.Generic;

namespace Alrato.Ff.Core.Entities
	{
	/// <summary>
	/// A turnover document such as an invoice or credit note, with items and totals.
	/// </summary>
	public interface ITurnoverDocument : IAccountEntry, ITurnoverEntry, IDataObject, ISecureObject
		{
		#region Turnover Properties

		decimal NetTotalBeforeDiscount
			{
			get;
			}

		decimal NetTotal
			{
			get;
			}

		decimal VatTotal
			{
			get;
			}

		decimal GrossTotalBeforeDiscount
			{
			get;
			}

		decimal GrossTotal
			{
			get;
			}

		/// <summary>
		/// Discount is the gap between the before-discount totals and the final totals.
		/// </summary>
		decimal Discount
			{
			get;
			}
		#endregion Turnover Properties


		[NotPersistent]
		PriceList PriceList
			{
			get;
			}

		DataObjectCollection<Item> Items
			{
			get;
			}

		[NotPersistent]
		IList<Item> SortedItems
			{
			get;
			}

		/// <summary>
		/// The documents this one was created from.
		/// </summary>
		DataObjectCollection<Document> Sources
			{
			get;
			}


		DataObjectCollection<Document> RelatedDocuments
			{
			get;
			}

		#region Messages

		string Message1
			{
			get;
			}

		string Message2
			{
			get;
			}

		string Message3
			{
			get;
			}

		#endregion Messages

		#region Misc.

		[NotPersistent]
		bool IsLocked
			{
			get;
			} 

		#endregion Misc.

		#region References

		/// <summary>
		/// Gets the customer reference.
		/// </summary>
		[Length(70)]
		string CustomerReference
			{
			get;
			}

		#endregion References

		/// <summary>
		/// Gets the address of the buyer.
		/// </summary>
		Address Address
			{
			get;
			}

		/// <summary>
		/// Gets the currently set number series.
		/// </summary>
		[Nullable(false)]
		NumberSeries NumberSeries
			{
			get;
			}

		/// <summary>
		/// Determins if the instance is allowed to be deleted.
		/// </summary>
		[NotPersistent]
		bool AllowDelete
			{
			get;
			}

		#region General Voucher Methods

		/// <summary>
		/// canReopenAccounts controls whether a status change may reopen account entries that are
		/// already settled.
		/// </summary>
		void SetStatus(DocumentStatus status, bool canReopenAccounts);

		/// <summary>
		/// Gets all related documents.
		/// </summary>
		/// <returns>List of Voucher</returns>
		List<Voucher> GetAllRelatedDocuments();

		/// <summary>
		/// Determines whether the voucher has related documents.
		/// </summary>
		bool HasRelatedDocuments();

		#endregion General Voucher Methods

		/// <summary>
		/// negatives requests negated amounts on the copy; a null copyMessages leaves the choice of
		/// copying messages open.
		/// </summary>
		Document Copy(NumberSeries numberSeries, bool keepRelation, bool negatives, bool? copyMessages);

		/// <summary>
		/// Returns the display name of this voucher type, shaped by the noun options.
		/// </summary>
		string GetVoucherName(NounOptions options);
		}
	}
