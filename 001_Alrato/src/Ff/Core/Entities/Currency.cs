/*
 * Stores a currency and derives three display strings from its sign, placement and decimal counts:
 * a .NET numeric format string and two edit masks. OnCreate sets defaults and then calls Update
 * once. After creation, OnPropertyChanged calls Update on each edit to any other property, so the
 * derived strings follow the source fields.
 */
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Ff.Web.Core;
using Alrato.Ff.Core.Properties;
using Alrato.Util;
using Alrato.Data.Entities;
using Alrato.Util.Csv;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
	public abstract class Currency : EntityBase
	{
		[Length(10)]
		[Indexed(Unique = true)]
		public abstract string IsoCode { get; set; }

		[Length(50)]
		public abstract string Name { get; set; }

		[Length(10)]
		public abstract string Sign { get; set; }

		public abstract bool SignBeforeNumber { get; set; }

		public abstract int DecimalsNormal { get; set; }

		public abstract int DecimalsDetailed { get; set; }

		[Length(100)]
		public abstract string FormatString { get; set; }

		[Length(100)]
		public abstract string EditMask { get; set; }

		[Length(100)]
		public abstract string EditMaskDetailed { get; set; }

		public abstract bool UseCodeInsteadOfSign { get; set; }

		public abstract bool HideCurrencySign { get; set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate( string isoCode, string name, string sign, bool beforeNumber)
		{
			IsoCode = isoCode;
			Name = name;
			Sign = sign;
			SignBeforeNumber = beforeNumber;
			DecimalsDetailed = 4;
			DecimalsNormal = 2;
			Update();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, DataObjects.NET.Culture culture, object value)
		{
			// Update writes exactly these three names, so without the check each assignment inside
			// Update would call Update again without end. The creation phase is skipped because
			// OnCreate calls Update itself.
			if (!IsCreating && name != "FormatString" && name != "EditMask" && name != "EditMaskDetailed") 
				Update();
			base.OnPropertyChanged(name, culture, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Update()
		{
			string cSign = string.Empty;
			if (!HideCurrencySign)
			{
				if (!UseCodeInsteadOfSign)
					cSign = GetEscapedSign(Sign);
				else
					cSign = IsoCode;
			}

			// With sign "$" before the number, 2 normal and 4 detailed decimals, this gives "\$
			// #,###,##0.00##", and the normal mask becomes "{LOC}\$ -nnn,nnn,nnn.nn". If
			// DecimalsDetailed is below DecimalsNormal, the count passed to the string constructor
			// is negative and it throws.
			FormatString = (SignBeforeNumber ? cSign + " " : string.Empty) + 
				"#,###,##0." + new string( '0', DecimalsNormal ) + new string( '#', DecimalsDetailed - DecimalsNormal) + 
				(SignBeforeNumber ? string.Empty : " " + cSign);

			EditMask = "{LOC}" + (SignBeforeNumber ? cSign + " " : string.Empty) +
				"-nnn,nnn,nnn." + new string('n', DecimalsNormal) + 
				(SignBeforeNumber ? string.Empty : " " + cSign);

			EditMaskDetailed = "{LOC}" + (SignBeforeNumber ? cSign + " " : string.Empty) +
				"-nnn,nnn,nnn." + new string('n', DecimalsDetailed) +
				(SignBeforeNumber ? string.Empty : " " + cSign);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetEscapedSign(string sign)
		{
			string signResult = string.Empty;
			// Prefixes each character with a backslash so a .NET format string prints it
			// literally, e.g. "kr" becomes "\k\r". An empty sign gives an empty result.
			foreach (char c in sign)
				signResult += @"\" + c;
			return signResult;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return IsoCode;
		}

		public override DataObjects.NET.DataObject SecurityParent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Security checks are off only while the container is fetched, and the disabler is
				// disposed before the value is returned.
				using (CreateSecurityDisabler())
					return Session.GetService<SecurityService>().CurrencyContainer;
			}
		}
	}
}
