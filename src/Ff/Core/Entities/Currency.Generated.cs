/*
 * Stores a currency's code, name, sign and decimal counts, and derives from them a display format
 * string and two edit masks. Creation sets the fields and calls Update directly, because
 * property-change tracking skips rebuilding while the object is still being created. After
 * creation, any persistent change other than to the three derived strings calls Update again, so
 * the derived strings follow their inputs without a manual call.
 */
namespace Alrato.Ff.Core.Entities {
	using System;
	using System.ComponentModel;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using Alrato.Ff.Core;
	using Alrato.Data;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using Alrato.Ff.Core.Services;
	using Alrato.Ff.Core.Entities;
	using Alrato.Data.Entities;
	
	/// <summary>Doc comment for <see cref="Currency"/></summary>
	public abstract class Currency : EntityBase {
		#region Type fields

		#endregion



		#region Constructors
		// Generator:SpecialMembers

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(string isoCode, string name, string sign, bool beforeNumber) {
			// Add your custom code here
			IsoCode = isoCode;
			// These assignments happen while IsCreating is true, so none of them triggers Update
			// on its own.
			Name = name;
			Sign = sign;
			SignBeforeNumber = beforeNumber;
			// Default precision: 2 decimals for normal display, with up to 4 shown in detailed
			// form.
			DecimalsDetailed = 4;
			DecimalsNormal = 2;
			// Needed here because OnPropertyChanged does not rebuild during creation; without it
			// the derived strings would stay unset.
			Update();
		}

		/// <summary>Tracks changes of persistent properties</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, Culture culture, object value) {
			// Once the object exists, every persistent change rebuilds the format strings,
			// except changes to the format strings themselves, which Update makes.
			if (!IsCreating && name != "FormatString" && name != "EditMask" && name != "EditMaskDetailed") {
				Update();
			}
			base.OnPropertyChanged(name, culture, value);
		}
		#endregion




		#region Methods

		/// <summary>
		/// Example: Sign "$", SignBeforeNumber true, 2 normal and 4 detailed decimals gives
		/// FormatString "\$ #,###,##0.00##", EditMask "{LOC}\$ -nnn,nnn,nnn.nn" and
		/// EditMaskDetailed "{LOC}\$ -nnn,nnn,nnn.nnnn". DecimalsDetailed below DecimalsNormal
		/// makes the '#' run negative, so new string throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Update() {
			string sign = string.Empty;
			// When the sign is hidden, sign stays empty, but the separating space is still added
			// on the chosen side.
			if (!HideCurrencySign) {
				if (!UseCodeInsteadOfSign) {
					// Only the symbol is escaped; the ISO code below goes into the strings as it
					// is.
					sign = GetEscapedSign(Sign);
				} else {
					sign = IsoCode;
				}
			}
			// Zeros force the normal decimals to show; the '#' run shows extra detailed digits
			// only when they are nonzero.
			FormatString = (SignBeforeNumber ? sign + " " : string.Empty) + "#,###,##0." + new string('0', DecimalsNormal) + new string('#', DecimalsDetailed - DecimalsNormal) + (!SignBeforeNumber ? " " + sign : string.Empty);
			EditMask = "{LOC}" + (SignBeforeNumber ? sign + " " : string.Empty) + "-nnn,nnn,nnn." + new string('n', DecimalsNormal) + (!SignBeforeNumber ? " " + sign : string.Empty);
			EditMaskDetailed = "{LOC}" + (SignBeforeNumber ? sign + " " : string.Empty) + "-nnn,nnn,nnn." + new string('n', DecimalsDetailed) + (!SignBeforeNumber ? " " + sign : string.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetEscapedSign(string sign) {
			string result = string.Empty;
			foreach (char curChar in sign) {
				result += "\\" + curChar;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString() {
			// The ISO code is the unique key (see its index), so it identifies the currency in
			// text.
			return IsoCode;
		}

		#endregion

		#region Object properties

		/// <summary>
		/// Unique across currencies, at most 10 characters.
		/// </summary>
		[Length(10)]
		[Indexed(Unique = true)]
		public abstract string IsoCode {
			get; set;
		}

		[Length(50)]
		public abstract string Name {
			get; set;
		}

		[Length(10)]
		public abstract string Sign {
			get; set;
		}

		public abstract bool SignBeforeNumber {
			get; set;
		}

		public abstract int DecimalsNormal {
			get; set;
		}

		public abstract int DecimalsDetailed {
			get; set;
		}

		[Length(100)]
		public abstract string FormatString {
			get; set;
		}

		[Length(100)]
		public abstract string EditMask {
			get; set;
		}

		[Length(100)]
		public abstract string EditMaskDetailed {
			get; set;
		}

		public abstract bool UseCodeInsteadOfSign {
			get; set;
		}

		public abstract bool HideCurrencySign {
			get; set;
		}

		/// <summary>
		/// Resolves the container under security disabling, so the lookup is not blocked by the
		/// current user's permissions; the disabler is disposed as soon as the value is returned.
		/// </summary>
		public override DataObject SecurityParent {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				using (CreateSecurityDisabler()) {
					return Session.GetService<SecurityService>().CurrencyContainer;
				}
			}
		}

		#endregion		
	}
}
