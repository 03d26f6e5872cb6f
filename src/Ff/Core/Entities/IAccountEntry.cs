/*
 * Describes a stored, secured ledger entry that belongs to a customer under a company profile. It
 * covers the entry's number, dates, status and amount, the entry that closed it, the entries it
 * closed, its reminders and its transfers. SetClosingItem and AddTransfer are the only members
 * declared here that change an entry. Properties marked NotPersistent are not stored in the
 * database.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using Alrato.Data;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
	{
	public interface IAccountEntry : IDataObject, ISecureObject
		{
		CompanyProfile CompanyProfile
			{
			get;
			}

		Customer Customer
			{
			get;
			}

		/// <summary>
		/// Name is not stored, so this attribute makes ordering by Name use the Number field.
		/// </summary>
		[OrderByFields("Number")]
		[NotPersistent]
		string Name
			{
			get;
			}

		AccountEntryStatus AccountStatus
			{
			get;
			}

		IAccountEntry ClosingEntry
			{
			get;
			}

		[NotPersistent]
		string ClosingEntriesNames
			{
			get;
			}

		DataObjectCollection<IAccountEntry> ClosedEntries
			{
			get;
			}

		DateTime DateCreated
			{
			get;
			}

		DateTime Date
			{
			get;
			}

		decimal AccountAmount
			{
			get;
			}

		[NotPersistent]
		Reminder LastReminder
			{
			get;
			}

		[NotPersistent]
		string VoucherType
			{
			get;
			}

		[Indexed]
		int Number
			{
			get;
			}

		DataObjectCollection<Reminder> Reminders
			{
			get;
			}

		void SetClosingItem(IAccountEntry closingEntry);

		[NotPersistent]
		decimal OutstandingAmount
			{
			get;
			}

		[ItemType(typeof(AccountEntryTransfer))]
		DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers
			{
			get;
			}

		void AddTransfer(IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount);
		}
	}
