using System.Runtime.CompilerServices;

using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Entities {


    /// <summary>
    /// Defines concrete implementation of <see cref="DocumentOptionsBase"/> for the <see cref="Invoice"/>. 
    /// </summary>
    public abstract class InvoiceOptions : DocumentOptionsBase {
        #region Object Properties

        /// <summary>
        /// Payment terms to be used for this document.
        /// </summary>
        /// <value>Payment terms.</value>
        [Nullable(true)]
        [BlockDeletion]
        public abstract PaymentTerms PaymentTerms { get; set; }

        /// <summary>
        /// Gets or sets a value whether the add document > copy menu item should be visible for this layout.
        /// </summary>
        [Nullable(true)]
        public abstract bool? ShowCopyMenu { get; set; }

        [Nullable(true)]
        public abstract bool? HideFinalizeMenuOnCopy { get; set; }

        #endregion

        #region Reslved Properties
        
        /// <summary>
        /// Payment terms to be used for this document. <see cref="PaymentTerms"/>
        /// </summary>
        /// <value>Payment terms.</value>
        [NotPersistent]
        public virtual PaymentTerms PaymentTermsResolved {
            // Can still return null when neither this document nor its layout defines payment
            // terms.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resolve(
                delegate(InvoiceOptions o) { return o.PaymentTerms; }); }
        }
        
        /// <summary>
        /// Gets or sets a value whether the add document > copy menu item should be visible for this layout.
        /// </summary>
        [NotPersistent]
        public virtual bool ShowCopyMenuResolved {
            // Unresolved means false, so the copy menu item stays hidden unless set somewhere.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resolve(
                delegate(InvoiceOptions o) { return o.ShowCopyMenu; }).GetValueOrDefault(); }
        }

        [NotPersistent]
        public virtual bool HideFinalizeMenuOnCopyResolved {
            // Unresolved means false, so the finalize menu is not hidden by default.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return Resolve(
                    delegate(InvoiceOptions o) {
                        return o.HideFinalizeMenuOnCopy;
                    }).GetValueOrDefault();
            }
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual T Resolve<T>(
            GetTypeMemberValueHandler<T, InvoiceOptions> propertyHandler) {
            // All resolved invoice properties share this one fallback path.
            return FallbackHelper.Get(this, propertyHandler); }
        

        #endregion

    } // InvoiceOptions{}

} // namespace Alrato.Ff.Core.Entities{}
