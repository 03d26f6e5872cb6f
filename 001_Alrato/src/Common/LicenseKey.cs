/*
 * Validates a dashed license key against a caller-supplied identifier and unpacks the product,
 * trial and requesting flags, company profile number and validity range from it. ResolveKey
 * decodes the 16 key characters into 10 bytes with LK_Decode and checks the last two bytes against
 * an MD5 hash of the identifier plus the first eight bytes. It then unscrambles the first seven
 * bytes with Decrypt and splits them into bit fields. Failures go through Error, which either
 * throws or returns false depending on the caller's flag.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using Alrato.Common.Exceptions;
using System.Runtime.CompilerServices;
using Alrato.Common.CommonService;

namespace Alrato.Common
{
    public sealed class LicenseKey
    {
        #region Static fields

        /// <summary>
        /// Each match is a run of lowercase letters or digits, so everything else in the name is
        /// dropped.
        /// </summary>
        private static readonly Regex regexAtoZ = new Regex("[a-z0-9]{1,}", RegexOptions.Compiled);

        public static DateTime BaseDate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return baseDate; }
        }
        private static DateTime baseDate = new DateTime(2006, 1, 1); //>= 2006.01.01!!!

        public static string LkChars {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "LR7BP2TM3F9WHSC5JGQ6EAVZUKY8N14D"; }
        }

        private static readonly byte[] roll_values = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        public static byte[] Roll_values {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return roll_values; }
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NormalizeCompanyName(string name)
        {
            var sb = new StringBuilder();
            // The name is lowercased before matching, so "Acme, Inc." yields "acme" and "inc",
            // giving "acmeinc".
            foreach (Match match in regexAtoZ.Matches(name.ToLower()))
                sb.Append(match.Value);
            return sb.ToString();
        }

        /// <summary>
        /// throws Alrato.Common.Exceptions.InvalidLicenseKeyException
        /// throws ArgumentOutOfRangeException
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ResolveKey(string key, string uniqueIdentifier, bool throwException, out FsProduct product, out bool trial, out bool requesting, out int companyProfileNumber, out DateTime validFrom, out DateTime validTo)
        {
            product = FsProduct.Undefined;
            trial = false; requesting = false;
            companyProfileNumber = 0;
            validFrom = DateTime.MinValue; validTo = DateTime.MinValue;

            // Dashes are removed before the length check, so grouping in the key does not matter,
            // but the remaining 16 characters must decode to exactly 10 bytes.
            key = key.Replace("-", string.Empty).ToUpper();
            if (key.Length != 16)
                return Error(new ArgumentOutOfRangeException("key", "The key should be 20 characters (withouth dashes)"), throwException);

            var data = LK_Decode(key);

            var uf = Encoding.Unicode.GetBytes(uniqueIdentifier);

            // The buffer holds the UTF-16 identifier followed by the first eight decoded bytes. A
            // key therefore only passes for the identifier it was hashed with.
            var armilla = new byte[uf.Length + 8];
            Array.Copy(uf, armilla, uf.Length);
            Array.Copy(data , 0, armilla, uf.Length, 8);
            var xmd5 = new MD5CryptoServiceProvider().ComputeHash(armilla);

            if (xmd5[0] != data[8] || xmd5[1] != data[9])
                return Error(new InvalidLicenseKeyException(), throwException);

            // Shifting right then left clears the low two bits of byte 7, which are the trial and
            // requesting flags and not part of the seed.
            var seed = (byte)(data[7] >> 2);
            // Only the first seven bytes are copied back. Byte 7 stays raw so its flag bits can be
            // read next.
            Array.Copy(Decrypt(data, (byte)(seed << 2)), data, 7);

            trial = (data[7] & 1) == 1;
            requesting = (data[7] & 2) == 2;
            // Bytes 3 to 6 form a big-endian 32-bit value.
            var topic = (((uint)data[3]) << 24) +
                        (((uint)data[4]) << 16) +
                        (((uint)data[5]) << 8) +
                        ((uint)data[6]);

            
            // Bytes 0 to 2 form a 24-bit number.
            companyProfileNumber = (data[0] << 16) + (data[1] << 8) + data[2];
            // The top 4 bits hold the product. The next 14 bits and the low 14 bits are day
            // offsets from baseDate, each ranging from 0 to 16383. For example, topic 0x10004005
            // gives product 1, validFrom baseDate plus 1 day and validTo baseDate plus 5 days.
            product = (FsProduct)(int)(topic >> 28);
            validFrom = baseDate.AddDays((topic >> 14) & 0x3FFF);
            validTo = baseDate.AddDays(topic & 0x3FFF);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] LK_Decode(string code)
        {
            if (code.Length % 8 != 0)
                throw new Exception("code.Length % 8 != 0!!!");

            /*I. input: * A code string that represents an array of 5 element bytes (LK_Encode or other) */
            ulong val; //8 characters <=> 5 byte
            int i=0;
            var result = new byte[code.Length / 8 * 5];
            
            for(int j=0; j < code.Length; j+=8)
            {
                // Each character contributes its 5-bit index in LkChars, so 8 characters pack into
                // a 40-bit value.
                val =
                    /*high bytes*/ (((ulong)LkChars.IndexOf(code[j + 0])) << 35) +
                    (((ulong)LkChars.IndexOf(code[j + 1])) << 30) +
                    (((ulong)LkChars.IndexOf(code[j + 2])) << 25) +
                    (((ulong)LkChars.IndexOf(code[j + 3])) << 20) +
                    (((ulong)LkChars.IndexOf(code[j + 4])) << 15) +
                    (((ulong)LkChars.IndexOf(code[j + 5])) << 10) +
                    (((ulong)LkChars.IndexOf(code[j + 6])) <<  5) +
                    /*low byte*/ (((ulong)LkChars.IndexOf(code[j + 7])));

                // The low 8 bits of val >> 32 are bits 32 to 39, the top byte of the 40-bit value.
                result[i+0] = (byte)(val >> 32); //remove high 3 bits
                result[i+1] = (byte)(val >> 24);
                result[i+2] = (byte)(val >> 16);
                result[i+3] = (byte)(val >>  8);
                result[i+4] = (byte)(val >>  0);
                i += 5;
            }
            /*O. result: * raw data*/
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseKey()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Error(Exception ex, bool throwException)
        {
            // Callers use the returned false directly as ResolveKey's result.
            if (throwException)
                throw ex;
            else
                return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] Decrypt(byte[] value, byte seed)
        {
            byte rv;
            int d;
            byte[] result = new byte[value.Length];

            for (int i = 0; i < value.Length; i++)
            {
                rv = roll_values[i % 8];
                // The per-byte value and the shared seed are subtracted, and the loops wrap the
                // result into 0 to 255. For example, -5 becomes 251.
                d = value[i] - rv - seed;
                while (d < 0) d += 256;
                while (d > 255) d -= 256;
                result[i] = (byte)d;
            }
            return result;
        }
    }
}
