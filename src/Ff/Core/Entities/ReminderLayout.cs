using System.Runtime.CompilerServices;


using Alrato.Common;

namespace Alrato.Ff.Core.Entities {
    /// <summary>
    /// Defines concrete implementation of the <see cref="ReminderDocument">reminder</see> layout.
    /// </summary>
    public abstract class ReminderLayout : DocumentLayout {
        #region Constructors
        /// <summary>
        /// Protected so only derived or generated types create layouts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ReminderLayout() {} // ReminderLayout()
        #endregion


    } // ReminderLayout{}

} // namespace Alrato.Ff.Core.Entities{}
