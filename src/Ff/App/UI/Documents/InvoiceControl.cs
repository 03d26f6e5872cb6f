/*
 * Declares the view interfaces InvoiceControl serves and meets the Enabled, Visible and
 * UseWaitCursor members of the logic-layer view interfaces by passing each straight through to the
 * inherited control property.
 */
namespace Alrato.Ff.App.UI.Documents
{
    public partial class InvoiceControl : DocumentControlBase,
        Logic.Documents.IDocumentView,
        Logic.Documents.IVoucherView,
        Logic.Documents.IItemsDocumentView,
        Logic.Documents.IInvoiceView,
        Logic.Documents.ISalesDocumentView,
        Logic.IControlView,
        Logic.IView
    {
        #region Logic.IView Members

        /// <summary>
        /// Explicit implementation, reachable only through a Logic.IControlView reference; it adds
        /// no logic of its own.
        /// </summary>
        bool Logic.IControlView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        bool Logic.IView.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        bool Logic.IView.UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set { base.UseWaitCursor = value; }
        }

        #endregion
    }
}
