/*
 * Per-document options for cancellation notes: three nullable persisted settings, each with a
 * non-persisted Resolved property that passes it through Resolve, where an unresolved flag becomes
 * false.
 */
using DataObjects.NET;
using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Entities
{
	public abstract class CancellationNoteOptions : DocumentOptionsBase
	{
		[Nullable(true)]
		public abstract bool? ShowCopyMenu { get; set; }

		[Nullable(true)]
		public abstract string CancellationNoteTitle { get; set; }

		[Nullable(true)]
		public abstract bool? HideFinalizeMenuOnCopy { get; set; }

		[NotPersistent]
		public virtual bool ShowCopyMenuResolved
		{
			get
			{
				return Resolve(o => o.ShowCopyMenu) ?? false;
			}
		}

		[NotPersistent]
		public virtual string CancellationNoteTitleResolved
		{
			get
			{
				return Resolve(o => o.CancellationNoteTitle);
			}
		}

		[NotPersistent]
		public virtual bool HideFinalizeMenuOnCopyResolved
		{
			get
			{
				return Resolve(o => o.HideFinalizeMenuOnCopy) ?? false;
			}
		}
		/// <summary>
		/// Passes this options object and the property selector to FallbackHelper.Get and returns
		/// its result; the Resolved properties above all go through here.
		/// </summary>
		public virtual T Resolve<T>(GetTypeMemberValueHandler<T, CancellationNoteOptions> propertyHandler)
		{
			return FallbackHelper.Get(this, propertyHandler);
		}

		protected CancellationNoteOptions()
		{
		}
	}
}
