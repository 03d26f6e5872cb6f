/*
 * Provides the settings view for payment options, built on the shared DocumentOptionsBaseControl.
 * Its constructor turns on the inherited binding manager. CreateController pairs the view with a
 * PaymentOptionsController, which the typed Controller property then exposes. The IControlView and
 * IView flags forward to the control's own Enabled, Visible and UseWaitCursor properties. Each
 * member carries NoInlining, so the JIT compiles it as a separate call.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Settings
{
    public class PaymentOptionsControl : DocumentOptionsBaseControl, IPaymentOptionsView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PaymentOptionsControl()
        {
            EnableBindingManager = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ControlControllerBase CreateController()
        {
            return new PaymentOptionsController(this);
        }

        /// <summary>
        /// The cast relies on CreateController having returned a PaymentOptionsController.
        /// </summary>
        public new PaymentOptionsController Controller
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (PaymentOptionsController)base.Controller; }
        }

        #region IControlView Members

        /// <summary>
        /// Setting this through the interface changes the real Enabled state of the control and its
        /// child controls.
        /// </summary>
        bool IControlView.Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Enabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Enabled = value;
            }
        }

        bool IView.Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Visible = value;
            }
        }

        bool IView.UseWaitCursor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return UseWaitCursor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                UseWaitCursor = value;
            }
        }
        #endregion
    }
}
