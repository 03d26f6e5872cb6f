/*
 * Holds optional per-document settings: an email template, layout, number series, three messages
 * and a copy-messages flag. It also holds a BasedOn link to another options object, which is fixed
 * at creation. Any stored setting may be null. Each Resolved property passes a selector to
 * Resolve, which hands it with this object to FallbackHelper.Get. The class offers its parent
 * through IBasedOnSupport to code that works with that interface.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Util;
using Alrato.Ff.Web.Core;
using Alrato.Ff.Core.Services.Jobs;

namespace Alrato.Ff.Core.Entities
{
	[Abstract]
	public abstract class DocumentOptionsBase : OwnedEntity, IBasedOnSupport
	{
		[Nullable]
		[BlockDeletion]
		public abstract DocumentOptionsBase BasedOn { get; }

		[Nullable(true)]
		[BlockDeletion]
		public abstract EmailTemplate EmailTemplate { get; set; }

		[Nullable(true)]
		public abstract bool? CopyMessages { get; set; }

		[Nullable(true)]
		[BlockDeletion]
		public abstract DocumentLayout Layout { get; set; }

		[Nullable(true)]
		[BlockDeletion]
		public abstract NumberSeries NumberSeries { get; set; }

		[Nullable(true)]
		[SqlType(DataObjects.NET.SqlType.VarCharMax)]
		public abstract string Message1 { get; set; }

		[Nullable(true)]
		[SqlType(DataObjects.NET.SqlType.VarCharMax)]
		public abstract string Message2 { get; set; }

		[Nullable(true)]
		[SqlType(DataObjects.NET.SqlType.VarCharMax)]
		public abstract string Message3 { get; set; }

		/// <summary>
		/// This explicit implementation returns the same stored parent as the typed property, or
		/// null when there is none.
		/// </summary>
		IBasedOnSupport IBasedOnSupport.BasedOn
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return BasedOn; }
		}

		[NotPersistent]
		public virtual EmailTemplate EmailTemplateResolved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Resolve(o => o.EmailTemplate); }
		}

		[NotPersistent]
		public virtual DocumentLayout LayoutResolved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Resolve(o => o.Layout); }
		}

		[NotPersistent]
		public virtual NumberSeries NumberSeriesResolved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Resolve(o => o.NumberSeries); }
		}

		[NotPersistent]
		public virtual string Message1Resolved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Resolve(o => o.Message1); }
		}

		[NotPersistent]
		public virtual string Message2Resolved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Resolve(o => o.Message2); }
		}

		[NotPersistent]
		public virtual string Message3Resolved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Resolve(o => o.Message3); }
		}

		[NotPersistent]
		public virtual bool CopyMessagesResolved
		{
			// A null result from the lookup is read as false, so an unset flag means messages are
			// not copied.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Resolve(o => o.CopyMessages).GetValueOrDefault(false); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(DataObjects.NET.DataObject owner, DocumentOptionsBase basedOn)
		{
			// BasedOn has no public setter, so this is the only place the parent is assigned; the
			// base creation step sets the owner first.
			OnCreate(owner);
			SetProtectedProperty("BasedOn", basedOn);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual T Resolve<T>(GetTypeMemberValueHandler<T, DocumentOptionsBase> propertyHandler)
		{
			return FallbackHelper.Get<T, DocumentOptionsBase>(this, propertyHandler);
		}

	}

}
