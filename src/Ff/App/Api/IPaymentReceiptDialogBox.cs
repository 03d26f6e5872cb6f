using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// Asks whether a receipt of a registered payment is printed or previewed; the dialog result of
    /// the window tells the choice.
    /// </summary>
    public interface IPaymentReceiptDialogBox : IView, IControlView
    {
        /// <summary>
        /// True when the user asked not to see the question again.
        /// </summary>
        bool DismissThisMessage { get; }
    }
}
