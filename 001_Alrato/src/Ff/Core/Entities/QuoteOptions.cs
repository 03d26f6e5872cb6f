/*
 * Holds quote settings for a company profile, which is declared as its parent property, and
 * exposes them in both raw and resolved form. DaysValid is the stored nullable value.
 * DaysValidResolved, and any other value read through Resolve, is produced by handing this
 * instance and a property selector to FallbackHelper.Get.
 */
using System;

namespace Alrato.Ff.Core.Entities {
	[Serializable]
	[DataObjects.NET.Attributes.Namespace]
	[DataObjects.NET.Attributes.HierarchyRoot(typeof(DataObjects.NET.Multiple), InheritanceSchema = DataObjects.NET.InheritanceSchema.ClassTable)]
	[DataObjects.NET.Attributes.DisplayNamePlural("QuoteOptions", "HL_Core_Entities2_QuoteOptions")]
	[DataObjects.NET.Attributes.ParentProperty("CompanyProfile")]
	public abstract class QuoteOptions : DocumentOptionsBase {
		
		/// <summary>
		/// This is only the value stored on this options object and may be null; callers wanting
		/// the effective value read DaysValidResolved.
		/// </summary>
		[DataObjects.NET.Attributes.Field()]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract int? DaysValid { get; set; }
		
		[DataObjects.NET.Attributes.NotPersistent()]
		[System.Diagnostics.DebuggerNonUserCode()]
		public virtual int? DaysValidResolved {
			[System.Diagnostics.DebuggerStepThrough()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.Resolve( ( o) => o.DaysValid);
			}
		}
		
		/// <summary>
		/// Generic method for accessing resolved values via "propertyHandler".
		/// </summary>
		/// <param name="propertyHandler">The property handler.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual T Resolve<T>(DataObjects.NET.GetTypeMemberValueHandler<T, Alrato.Ff.Core.Entities.QuoteOptions> propertyHandler)
		{
			// Generic over the result type, so any property of this class can be resolved with one
			// selector, for example Resolve(o => o.DaysValid).
			return FallbackHelper.Get<T, QuoteOptions>(this, propertyHandler);
		}
		
		/// <summary>
		/// Default constructor. No initialization is done and this constructor should not be called by user code.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected QuoteOptions()
		{
		}
	}
}
