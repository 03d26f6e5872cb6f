using System;
using System.Linq;
using System.Runtime.CompilerServices;

using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Entities {
    /// <summary>
    /// Defines concrete implementation of <see cref="DocumentOptionsBase"/> for the <see cref="Quote"/>. 
    /// </summary>
    public abstract class QuoteOptions : DocumentOptionsBase {
        /// <summary>
        /// Validity of quote for the current job.
        /// </summary>
        /// <value>Days the quote is valid for (int?)
        /// as <see langword="null"/> or with the actual int value</value>
        /// <remarks>Type: <see cref="Int32">int?</see></remarks>
        public abstract int? DaysValid { get; set; }

        #region Resolved Properties

        /// <summary>
        /// Days valid resolved.
        /// </summary>
        /// <value>Number of days</value>
        /// <remarks>Type: <see cref="Int32">int</see></remarks>
        /// <remarks><para> Use this property if you need you TRY to resolve
        /// the value of <see cref="DaysValid">this</see> property from the
        /// layout, BEFORE using it's value</para>
        /// </remarks>
        [NotPersistent]
        public virtual int? DaysValidResolved {
            // The delegate only names which property to read; FallbackHelper decides whether this
            // instance or the layout supplies the value, so a null here means neither defined it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resolve<int?>(
                delegate(QuoteOptions o) { return o.DaysValid; } ); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual T Resolve<T>(
            GetTypeMemberValueHandler<T, QuoteOptions> propertyHandler) {
            // Every resolved property funnels through this call, so changing the fallback rule
            // here changes all of them at once.
            return FallbackHelper.Get(this, propertyHandler); }
        #endregion


    } // QuoteOptions{}

} // namespace Alrato.Ff.Core.Entities{}
