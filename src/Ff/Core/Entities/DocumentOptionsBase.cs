using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DataObjects.NET.Attributes;
using DataObjects.NET;

namespace Alrato.Ff.Core.Entities {
  /// <summary>
  /// Defines basic options used by documents.
  /// </summary>
  [Abstract]
  public abstract class DocumentOptionsBase : OwnedEntity, IBasedOnSupport {

    /// <summary>
    /// Gets parent options.
    /// </summary>
    [Nullable]
    [BlockDeletion]
    public abstract DocumentOptionsBase BasedOn { get; }

    /// <summary>
    /// Explicit interface implementation exposing the typed parent as IBasedOnSupport, which gives
    /// generic fallback code a parent link to follow.
    /// </summary>
    IBasedOnSupport IBasedOnSupport.BasedOn { get { return BasedOn; } }

    /// <summary>
    /// Gets or sets default Email Template.
    /// </summary>
    [Nullable(true)]
    [BlockDeletion]
    public abstract EmailTemplate EmailTemplate { get; set; }

    #region Nullable/inheritable

    /// <summary>
    /// Gets or sets a value indicating whether message lines should be copied to base documents.
    /// </summary>
    [Nullable(true)]
    public abstract bool? CopyMessages { get; set; }

    /// <summary>
    /// Gets or sets default message 1.
    /// </summary>
    [Nullable(true)]
    [SqlType(SqlType.NVarChar)]
    public abstract string Message1 { get; set; }

    /// <summary>
    /// Gets or sets default message 2.
    /// </summary>
    [Nullable(true)]
    [SqlType(SqlType.NVarChar)]
    public abstract string Message2 { get; set; }

    /// <summary>
    /// Gets or sets default message 3.
    /// </summary>
    [Nullable(true)]
    [SqlType(SqlType.NVarChar)]
    public abstract string Message3 { get; set; }

    /// <summary>
    /// Gets or sets default lay-out.
    /// </summary>
    [Nullable(true)]
    [BlockDeletion]
    public abstract DocumentLayout Layout { get; set; }

    /// <summary>
    /// Gets or sets default NumberSeries.
    /// </summary>
    [Nullable(true)]
    [BlockDeletion]
    public abstract NumberSeries NumberSeries { get; set; }

    /// <summary>
    /// Gets EmailTemplate (resolved from inheritance hierarchy).
    /// </summary>
    [NotPersistent]
    public virtual EmailTemplate EmailTemplateResolved {
      // Returns the template reference as resolved with no default substituted, so callers must
      // handle null when no level in the chain sets one.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve(o => o.EmailTemplate); }
    }

    /// <summary>
    /// Gets Lay-out (resolved from inheritance hierarchy).
    /// </summary>
    [NotPersistent]
    public virtual DocumentLayout LayoutResolved {
      // Null when neither these options nor any parent set a layout; no default layout is
      // supplied.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve(o => o.Layout); }
    }

    /// <summary>
    /// Gets NumberSeries (resolved from inheritance hierarchy).
    /// </summary>
    [NotPersistent]
    public virtual NumberSeries NumberSeriesResolved {
      // Null when no level in the chain assigns a number series; callers must handle that case.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve(o => o.NumberSeries); }
    }

    /// <summary>
    /// Gets Message 1 (resolved from inheritance hierarchy).
    /// </summary>
    [NotPersistent]
    public virtual string Message1Resolved {
      // The string passes through without a default, so an unset chain yields null rather than an
      // empty string.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve(o => o.Message1); }
    }

    /// <summary>
    /// Gets Message 2 (resolved from inheritance hierarchy).
    /// </summary>
    [NotPersistent]
    public virtual string Message2Resolved {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve(o => o.Message2); }
    }

    /// <summary>
    /// Gets Message 3 (resolved from inheritance hierarchy).
    /// </summary>
    [NotPersistent]
    public virtual string Message3Resolved {
      // Like the other messages, no fallback value is applied once the chain is exhausted.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve(o => o.Message3); }
    }

    /// <summary>
    /// Gets a value indicating whether message lines should be copied to base documents.
    /// </summary>
    [NotPersistent]
    public virtual bool CopyMessagesResolved {
      // Copying is opt-in: "== true" maps a chain where CopyMessages is null at every level to
      // false.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Resolve(o => o.CopyMessages) == true; }
    }

    #endregion

    /// <summary>
    /// Called when the options are being created.
    /// </summary>
    /// <param name="owner">The owner of the options.</param>
    /// <param name="basedOn">The parent options of these options.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(DataObject owner, DocumentOptionsBase basedOn) {
      // Base owner setup runs first, then the parent link is set; BasedOn has no public setter, so
      // this is where it gets its value.
      OnCreate(owner);
      // A null basedOn makes these options a root with no parent to inherit from.
      SetProtectedProperty("BasedOn", basedOn);
    }

    #region Manual resolution

    /// <summary>
    /// Resolves member value with optional callbacks to parent entities.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    /// <param name="propertyHandler">Returns the value of specified property for the specified instance.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual T Resolve<T>(GetTypeMemberValueHandler<T, DocumentOptionsBase> propertyHandler) {
      // Virtual so derived options can take part in resolution; the handler receives whichever
      // instance in the chain is being read.
      return FallbackHelper.Get(this, propertyHandler);
    }
    #endregion
  }
}
