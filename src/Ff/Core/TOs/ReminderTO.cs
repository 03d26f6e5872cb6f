/*
 * Maps a reminder to a reminder DTO with totals, debtor, currency and the upper-cased culture
 * name. When the item list exists, it builds a flat line array of three summary lines (claim, fee,
 * interest), followed by one fee line and one interest line per item. Every line gets a net amount
 * equal to its gross amount and zero VAT.
 */
using System;
using System.Web;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.Common.CommonService;
using Alrato.Common;

namespace Alrato.Ff.Core.TOs
{
	public class ReminderTO
	{
		public static ReminderInfo MapToDTO(Reminder reminder)
		{
			ReminderInfo dto = new ReminderInfo();

			dto.Address = AddressTO.MapToDTO(reminder.Customer.BillingAddress);
			dto.Amount = reminder.TotalClaim;
			dto.Date = reminder.Date;
			dto.Debtor = CustomerTO.MapToDTO(reminder.Customer);
			dto.DueDate = reminder.DateDue;
			// The single fee figure combines fees and interest.
			dto.Fee = reminder.TotalFees + reminder.TotalInterest;
			dto.Name = reminder.Name;
			dto.Number = reminder.Number;
			dto.Currency = reminder.Currency.IsoCode;
			dto.LanguageCode = reminder.Language.Culture.Name.ToUpper();

			if (reminder.Items != null)
			{
				// Three summary slots plus two per item, so 4 items give 3 + 8 = 11 lines, filled
				// in order by the index that starts at 3.
				dto.Lines = new SalesLineInfo[3 + reminder.Items.Count * 2];
				dto.Lines[0] = new SalesLineInfo() { Amount = reminder.Claim };
				// Fee is account amount minus interest, so this line and the next add back up to
				// the account amount.
				dto.Lines[1] = new SalesLineInfo() { Amount = reminder.AccountAmount - reminder.Interest, Text = Dialogs.Fee };
				dto.Lines[2] = new SalesLineInfo() { Amount = reminder.Interest, Text = Dialogs.Interest };
				int i = 3;
				foreach (ReminderItem reminderItem in reminder.Items)
				{
					dto.Lines[i++] = new SalesLineInfo() { Amount = reminderItem.Fee, Date = reminder.Date, Text = Dialogs.Fee + " " + reminderItem.AccountEntry.Name, };
					dto.Lines[i++] = new SalesLineInfo() { Amount = reminderItem.Interest, Date = reminder.Date, Text = Dialogs.Interest + " " + reminderItem.AccountEntry.Name, };
				}
				// This runs only after every slot is filled, since an empty slot would throw.
				foreach (SalesLineInfo line in dto.Lines)
				{
					line.NetAmount = line.Amount; // po legi nemamo DDV
					line.VatAmount = 0;
				}
			}
			return dto;
		}
	}
}
