/*
 * Checks that LicenseKey.ResolveKey rejects malformed and non-matching keys, where the boolean
 * argument chooses between returning false and throwing, and how NormalizeCompanyName reduces a
 * company name.
 */
using System;
using Alrato.Common;
using Alrato.Common.CommonService;
using Alrato.Common.Exceptions;
using Xunit;

namespace Alrato.Tests.Common
{
	public class LicenseKeyTests
	{
		[Fact]
		public void MalformedKeyIsRejected()
		{
			FsProduct product; bool trial, requesting; int number; DateTime from, to;
			// A key of only two groups is rejected with false when throwing is off.
			Assert.False(LicenseKey.ResolveKey("LR7B-P2TM", "1234|acme", false, out product, out trial, out requesting, out number, out from, out to));
			// With throwing on, the same malformed shape raises ArgumentOutOfRangeException.
			Assert.Throws<ArgumentOutOfRangeException>(() =>
				LicenseKey.ResolveKey("LR7B-P2TM-3F9W", "1234|acme", true, out product, out trial, out requesting, out number, out from, out to));
		}

		[Fact]
		public void KeyThatDoesNotMatchTheCompanyIsRejected()
		{
			FsProduct product; bool trial, requesting; int number; DateTime from, to;
			Assert.False(LicenseKey.ResolveKey("LR7B-P2TM-3F9W-HSC5", "1234|acme", false, out product, out trial, out requesting, out number, out from, out to));
			// On rejection the product out value is left as Undefined.
			Assert.Equal(FsProduct.Undefined, product);
			Assert.Throws<InvalidLicenseKeyException>(() =>
				LicenseKey.ResolveKey("LR7B-P2TM-3F9W-HSC5", "1234|acme", true, out product, out trial, out requesting, out number, out from, out to));
		}

		[Fact]
		public void CompanyNameIsNormalizedToLowerLettersAndDigits()
		{
			// Upper case becomes lower, and spaces, dots and parentheses are dropped: "ACME B.V.
			// (2)" becomes "acmebv2".
			Assert.Equal("acmebv2", LicenseKey.NormalizeCompanyName("ACME B.V. (2)"));
		}
	}
}
