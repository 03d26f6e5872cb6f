/*
 * Holds per-document settings for cancellation notes: a nullable copy-menu flag, a title and a
 * flag for hiding the finalize menu after copying. Each raw property is nullable, and a matching
 * "Resolved" property reads it through Resolve, which hands this instance and a reader delegate to
 * FallbackHelper.Get. The reader delegates are kept in static fields, so each one is built on
 * first use and reused by every instance afterwards.
 */
namespace Alrato.Ff.Core.Entities {
	using System;
	using System.Collections.Generic;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using Alrato.Ff.Core;
	using Alrato.Data;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using Alrato.Ff.Core.Services;
	using Alrato.Ff.Core.Entities;
	using Alrato.Data.Entities;

	/// <summary>Doc comment for <see cref="CancellationNoteOptions"/></summary>
	public abstract class CancellationNoteOptions : DocumentOptionsBase {
		/// <summary>
		/// Caches the reader delegate for ShowCopyMenu; it stays null until ShowCopyMenuResolved is
		/// first read.
		/// </summary>
		private static GetTypeMemberValueHandler<bool?, CancellationNoteOptions> sharedResolveCacheShowCopyMenuResolveHandler;
		private static GetTypeMemberValueHandler<string, CancellationNoteOptions> sharedResolveCacheCancellationNoteTitleResolveHandler;
		private static GetTypeMemberValueHandler<bool?, CancellationNoteOptions> sharedResolveCacheHideFinalizeMenuOnCopyResolveHandler;
		// Generator:SpecialMembers

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual T Resolve<T>(GetTypeMemberValueHandler<T, CancellationNoteOptions> propertyHandler) {
			// All Resolved getters in this class route through here, so changing how values are
			// looked up for cancellation notes only needs this one place.
			return FallbackHelper.Get(this, propertyHandler);
		}
		#endregion

		#region Object properties
		/// <summary>
		/// Null is a stored state here, separate from false; ShowCopyMenuResolved only turns it
		/// into false after resolving.
		/// </summary>
		[Nullable(true)]
		// Auto=ShowCopyMenu
		// Generator:IUseFieldGenerator
		public abstract bool? ShowCopyMenu {
			get; set;
		}

		/// <summary>
		/// May be null; CancellationNoteTitleResolved passes the resolved value on without
		/// supplying a default.
		/// </summary>
		[Nullable(true)]
		// Auto=CancellationNoteTitle
		// Generator:IUseFieldGenerator
		public abstract string CancellationNoteTitle {
			get; set;
		}

		/// <summary>
		/// Null is kept as a distinct state; the Resolved property maps a null result to false.
		/// </summary>
		[Nullable(true)]
		// Auto=HideFinalizeMenuOnCopy
		// Generator:IUseFieldGenerator
		public abstract bool? HideFinalizeMenuOnCopy {
			get; set;
		}

		/// <summary>
		/// Computed on each read and not stored, so it never goes stale against the raw property.
		/// </summary>
		[NotPersistent]
		public virtual bool ShowCopyMenuResolved {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// The null-coalescing assignment stores the delegate on the first read; a null
				// resolved value becomes false, so the result is always true or false.
				return Resolve(sharedResolveCacheShowCopyMenuResolveHandler ?? (sharedResolveCacheShowCopyMenuResolveHandler = delegate(CancellationNoteOptions o) { return o.ShowCopyMenu; })).GetValueOrDefault(false);
			}
		}

		[NotPersistent]
		public virtual string CancellationNoteTitleResolved {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Unlike the two flags there is no default, so callers must handle a null title.
				return (string)(Resolve(sharedResolveCacheCancellationNoteTitleResolveHandler ?? (sharedResolveCacheCancellationNoteTitleResolveHandler = delegate(CancellationNoteOptions o) { return o.CancellationNoteTitle; })));
			}
		}

		[NotPersistent]
		public virtual bool HideFinalizeMenuOnCopyResolved {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Same pattern as ShowCopyMenuResolved: a null result from Resolve yields false.
				return Resolve(sharedResolveCacheHideFinalizeMenuOnCopyResolveHandler ?? (sharedResolveCacheHideFinalizeMenuOnCopyResolveHandler = delegate(CancellationNoteOptions o) { return o.HideFinalizeMenuOnCopy; })).GetValueOrDefault(false);
			}
		}

		#endregion		
	}

}
