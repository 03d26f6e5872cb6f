namespace Alrato.Ff.Core.Entities {
    using System.Resources;
    using System.Runtime.CompilerServices;
    using Alrato.Ff.Core;
    using Alrato.Data;
    using DataObjects.NET;
    using DataObjects.NET.Attributes;
    using Alrato.Ff.Core.Services;
    using Alrato.Ff.Core.Entities;
    using Alrato.Data.Entities;
    
    /// <summary>Doc comment for <see cref="PaymentOptions"/></summary>
    public abstract class PaymentOptions : DocumentOptionsBase {

        #region Constructors
        // Generator:SpecialMembers
        #endregion


        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual T Resolve<T>(GetTypeMemberValueHandler<T, PaymentOptions> propertyHandler) {
            // Every payment setting read goes through here; PaymentReceipt passes its reader
            // delegates via ResolvePaymentSetting.
            return FallbackHelper.Get(this, propertyHandler);
        }
        #endregion		
    }

}
