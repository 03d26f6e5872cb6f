/*
 * Builds a ReminderInfo from a reminder by copying totals, dates, currency and an upper-cased
 * language code. When the reminder has items, it also adds a flat list of claim, fee and interest
 * lines, all of them free of VAT.
 */
namespace Alrato.Ff.Core.TOs
{
	using System;
	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Core.TOs;
	using Alrato.Common.CommonService;
	using System.Security.Cryptography;
	using System.Runtime.CompilerServices;

	public class ReminderTO
	{
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static ReminderInfo MapToDTO( Alrato.Ff.Core.Entities.Reminder reminder )
		{
			var ret = new ReminderInfo() ;


			ret.Address = AddressTO.MapToDTO(reminder.Customer.BillingAddress);
			ret.Amount = reminder.TotalClaim;
			ret.Date = reminder.Date;
			ret.Debtor = CustomerTO.MapToDTO(reminder.Customer);
			ret.DueDate = reminder.DateDue;
			// Fee combines fees and interest, so it is larger than TotalFees whenever interest
			// applies.
			ret.Fee = reminder.TotalFees + reminder.TotalInterest;
			ret.Name = reminder.Name;
			ret.Number = reminder.Number;
			ret.Currency = reminder.Currency.IsoCode;
			ret.LanguageCode = reminder.Language.Culture.Name.ToUpper();

			// When Items is null, Lines stays unset instead of becoming an empty array.
			if( reminder.Items != null )
			{
				// There are three summary lines, then a fee line and an interest line for each
				// item. For example, two items give 3 + 2*2 = 7 slots.
				ret.Lines = new SalesLineInfo[ 3 + reminder.Items.Count * 2];

				ret.Lines[ 0 ] = new SalesLineInfo{ Amount = reminder.Claim };
				// The fee summary is the account amount minus the interest shown on the next line.
				ret.Lines[ 1 ] = new SalesLineInfo{ Amount = reminder.AccountAmount - reminder.Interest, Text = Localization.Dialogs.Fee };
				ret.Lines[ 2 ] = new SalesLineInfo{ Amount = reminder.Interest, Text = Localization.Dialogs.Interest };

				int i = 3;

				foreach( ReminderItem item in reminder.Items )
				{
					ret.Lines[ i++ ] = new SalesLineInfo{ Amount = item.Fee, Text = Localization.Dialogs.Fee + " " + item.AccountEntry.Name, Date = reminder.Date };
					ret.Lines[ i++ ] = new SalesLineInfo{ Amount = item.Interest, Text = Localization.Dialogs.Interest + " " + item.AccountEntry.Name, Date = reminder.Date };
				}

				// Every line, summary or item, gets a net amount equal to its gross amount and
				// zero VAT.
				foreach( SalesLineInfo line in ret.Lines )
				{
					line.NetAmount = line.Amount ;
					line.VatAmount = 0M;
				}
			}

			return ret;
		}
	
	}
}
