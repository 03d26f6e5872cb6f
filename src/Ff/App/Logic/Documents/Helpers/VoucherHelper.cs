/*
 * Builds a file name for a voucher from the user's file-name pattern. Slot 0 gets the voucher's
 * name, slot 1 its number and slot 2 the customer's name. Invalid file-name characters are then
 * replaced with underscores. A voucher without a customer returns its Name unchanged.
 */
using System.IO;
using Alrato.Ff.Core.Entities;
using System;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Documents.Helpers
{
	public static class VoucherHelper
	{
		public static string SuggestedFilename(this Voucher v)
		{
			return SuggestedFilename(v, false);
		}

		public static string SuggestedFilename(this Voucher v, bool isCopy)
		{
			if (v.Customer == null)
			{
				return v.Name;
			}

		    var pattern = UserSettings.Default.DocumentFileNamePattern;
            if(isCopy)
            {
                // For copies the {0} slot is replaced by the localized copy text before
                // formatting, so the voucher name slot shows that text instead.
                pattern = pattern.Replace("{0}", Strings.CopyOfDocument);
            }
            
			return SuggestedFilename(v, pattern);
		}

		private static string SuggestedFilename(this Voucher v, string pattern, params object[] args)
		{
			// Any extra arguments are shifted to start at index 3, after the three fixed slots.
			var arguments = new object[args.Length + 3];
			Array.Copy(args, 0, arguments, 3, args.Length);
			arguments[0] = v.GetVoucherName(NounOptions.Plural | NounOptions.InSentence | NounOptions.Specific);
			arguments[1] = v.Number;
			if (v.Customer != null)
				arguments[2] = v.Customer.Name;
			var result = string.Format(pattern, arguments);
			foreach ( char c in Path.GetInvalidFileNameChars() )
				result = result.Replace( c, '_' );
			return result;
		}
	}
}
