using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities {
  /// <summary>
  /// Options for credit note.
  /// </summary>
  public abstract class CreditNoteOptions : DocumentOptionsBase {

    #region Manual resolution

    /// <summary>
    /// Resolves member value with optional callbacks to parent entities.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    /// <param name="propertyHandler">Returns the value of specified property for the specified instance.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual T Resolve<T>(GetTypeMemberValueHandler<T, CreditNoteOptions> propertyHandler) {
      // Overload typed to CreditNoteOptions, so the handler can read credit-note members while
      // resolving along the same parent chain.
      return FallbackHelper.Get(this, propertyHandler);
    }
    #endregion

  }
}
