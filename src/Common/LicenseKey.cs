/*
 * Checks and unpacks license keys bound to an identifier string. ResolveKey strips dashes, uses
 * LK_Decode to turn the 16 characters into 10 bytes, and compares the last two bytes with an MD5
 * hash of the identifier plus the first eight bytes. It then unscrambles the first seven bytes
 * with Decrypt and splits them into product, company profile number, validity days and flags. Each
 * failure goes through Error, which either throws or returns false.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Alrato.Common.CommonService;
using Alrato.Common.Exceptions;

namespace Alrato.Common
{
	public sealed class LicenseKey
	{
		private static readonly Regex regexAtoZ = new Regex("[a-z0-9]{1,}", RegexOptions.Compiled);
		private static readonly byte[] roll_values = {139, 89, 17, 182, 37, 3, 199, 237};
		private static DateTime baseDate = new DateTime(2006, 1, 1);

		public static DateTime BaseDate
		{
			get { return baseDate; }
		}

		public static string LkChars
		{
			get { return "LR7BP2TM3F9WHSC5JGQ6EAVZUKY8N14D"; }
		}

		public static byte[] Roll_values
		{
			get { return roll_values; }
		}

		/// <summary>
		/// Keeps only runs of lowercase ASCII letters and digits, so "Acme A/S" becomes "acmeas".
		/// Other letters are dropped, and a null name throws.
		/// </summary>
		public static String NormalizeCompanyName(String name)
		{
			var normalized = new StringBuilder();

			foreach (Match match in regexAtoZ.Matches(name.ToLower()))
				normalized.Append(match.Value);

			return normalized.ToString();
		}

		public static bool ResolveKey(string key, string uniqueIdentifier, bool throwException, out FsProduct product, out bool trial, out bool requesting,
		                              out int companyProfileNumber, out DateTime validFrom, out DateTime validTo)
		{
			//Siden vi viser nøklene med bindestreker, må vi fjerne de først
			key = key.Replace("-", string.Empty).ToUpper();

			// The out values are set before any check, so a false return leaves product Undefined,
			// both flags false, the number 0 and both dates MinValue.
			product = FsProduct.Undefined;
			trial = false;
			requesting = false;

			companyProfileNumber = 0;
			validFrom = DateTime.MinValue;
			validTo = DateTime.MinValue;

			if (key.Length != 16)
			{
				return Error(new ArgumentOutOfRangeException("key", "The key should be 20 characters (withouth dashes)"), throwException);
			}

			var IV = LK_Decode(key);
			// Encoding.Unicode gives UTF-16 little-endian bytes, two per character, and the hash
			// depends on this exact encoding.
			var UID = Encoding.Unicode.GetBytes(uniqueIdentifier);

			var MAC_Inp = new byte[UID.Length + 8];
			Array.Copy(UID, MAC_Inp, UID.Length);
			Array.Copy(IV, 0, MAC_Inp, UID.Length, 8);

			var Hash = new MD5CryptoServiceProvider().ComputeHash(MAC_Inp);

			// Only the first two hash bytes are compared with the two trailing key bytes.
			if (!(Hash[0] == IV[8] && Hash[1] == IV[9]))
			{
				return Error(new InvalidLicenseKeyException(), throwException);
			}

			// Shifting the seed back left gives IV[7] with its two low bits cleared. Those bits
			// hold the trial flag (bit 0) and the requesting flag (bit 1).
			var seed = (byte)(IV[7] >> 2);
			// All ten bytes are decrypted, but only the first seven are copied back, so IV[7]
			// keeps its flag bits.
			Array.Copy(Decrypt(IV, (byte)(seed << 2)), IV, 7);

			trial = (IV[7] & 1) == 1;
			requesting = (IV[7] & 2) == 2;

			// The 32 bits are laid out as 4 bits of product, then 14 bits of validFrom days, then
			// 14 bits of validTo days, each counted from BaseDate and so at most 16383. For
			// example, 0x30004005 gives product 3, validFrom BaseDate plus 1 day and validTo
			// BaseDate plus 5 days.
			var productInformation = ((uint)IV[3] << 24) + ((uint)IV[4] << 16) + ((uint)IV[5] << 8) + (uint)IV[6];
			companyProfileNumber = (IV[0] << 16) + (IV[1] << 8) + (IV[2]);
			product = (FsProduct)(int)(productInformation >> 28);
			validFrom = baseDate.AddDays((productInformation >> 14) & 0x3FFF);
			validTo = baseDate.AddDays(productInformation & 0x3FFF);
			return true;
		}

		static byte[] LK_Decode(string code)
		{
			//convert the licensekey-text to a char-array with byte values
			if (code.Length % 8 != 0)
				throw new Exception("code.Length % 8 != 0!!!");

			int i, j = 0;
			// Each group of 8 characters packs eight 5-bit indexes into the alphabet into 40 bits
			// and emits them as 5 bytes, most significant first, so 16 characters give 10 bytes.
			var arr = new byte[((code.Length / 8) * 5)];
			for (i = 0; i < code.Length; i = i + 8)
			{
				ulong ui;

				ui = ((ulong)LkChars.IndexOf(code[i]) << 35) +
				     ((ulong)LkChars.IndexOf(code[i + 1]) << 30) +
				     ((ulong)LkChars.IndexOf(code[i + 2]) << 25) +
				     ((ulong)LkChars.IndexOf(code[i + 3]) << 20) +
				     ((ulong)LkChars.IndexOf(code[i + 4]) << 15) +
				     ((ulong)LkChars.IndexOf(code[i + 5]) << 10) +
				     ((ulong)LkChars.IndexOf(code[i + 6]) << 5) +
				     ((ulong)LkChars.IndexOf(code[i + 7]));

				arr[j] = (byte)((ui >> 32) & 0xFF);
				arr[j + 1] = (byte)((ui >> 24) & 0xFF);
				arr[j + 2] = (byte)((ui >> 16) & 0xFF);
				arr[j + 3] = (byte)((ui >> 8) & 0xFF);
				arr[j + 4] = (byte)(ui & 0xFF);

				j = j + 5;
			}
			return arr;
		}

		static bool Error(Exception ex, bool throwException)
		{
			// Lets ResolveKey either throw or return false through a single return statement.
			if (throwException)
				throw ex;
			return false;
		}

		static byte[] Decrypt(byte[] value, byte seed)
		{
			var returnvalue = new byte[value.Length];

			for (var i = 0; i < value.Length; i++)
			{
				var shiftvalue = roll_values[i % 8];
				// Subtracts the rolling byte and the seed, and the loops below wrap the result
				// into 0..255. For example, 10 minus a total of 30 gives -20, which wraps to 236.
				var decr = (value[i] - shiftvalue) - (byte)seed;

				// VB har ingen Mod funksjon!
				while (decr < 0)
					decr += 256;

				while (decr > 255)
					decr -= 256;

				returnvalue[i] = (byte)decr;
			}
			return returnvalue;
		}
	}
}
