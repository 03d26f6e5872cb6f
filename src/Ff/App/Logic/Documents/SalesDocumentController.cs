/*
 * Base controller for sales documents. It adds the summary and cost-summary sub-views and a
 * builder for the send-provider confirmation dialog. OnLoad links the sales items controller to
 * the sales item calculation view. Each object load fills both summary sub-views before the
 * items-level loading in ItemsDocumentController runs. GetProgressView builds the send-provider
 * window from a provider and returns it as a progress view, which CreditNoteController uses.
 */
namespace Alrato.Ff.App.Logic.Documents
{
    using System;
    using System.Windows.Forms;
    using DataObjects.NET;
    using Alrato.Ff.Core.Entities;
    using Alrato.Ff.App.Logic.Shared;
    using DataObject = DataObjects.NET.DataObject;

    public abstract class SalesDocumentController : ItemsDocumentController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SalesDocumentController"/> class.
        /// </summary>
        /// <param name="view">View.</param>
        protected SalesDocumentController(IDocumentView view)
            : base(view)
        {
        }

        public new ISalesDocumentView View
        {
            get { return (ISalesDocumentView)(object)base.View; }
        }

        public new SalesDocument SelectedDocument
        {
            get { return (SalesDocument)(object)base.SelectedDocument; }
            set { base.SelectedDocument = value; }
        }

        #region Controller overrides
        /// <summary>
        /// Called when the controller is finished loading
        /// </summary>
        public override void OnLoad(EventArgs e)
        {
            // base.OnLoad runs first, then View.Items is cast to SalesItemsController. That cast
            // throws if the items view is of another type.
            base.OnLoad(e);
            ((SalesItemsController)View.Items).SetSalesItemCalculationController(View.SalesItemsCalculation);            
        }
        #endregion

        #region DataObjectController overrides

        /// <summary>
        /// Loads the given object.
        /// </summary>
        protected override void OnLoadObject(DataObject obj)
        {
            // LoadSubViews reads SelectedDocument rather than obj, so the summaries show whatever
            // object the controller currently holds as selected.
            this.LoadSubViews();
            base.OnLoadObject(obj);
        }
        #endregion

        private void LoadSubViews()
        {
            SalesDocument doc = this.SelectedDocument;
            this.View.Summary.LoadDocument(doc);
            this.View.DocumentCostSummaryController.LoadSalesDocument(doc);
        }

        protected internal IProgressView GetProgressView(SendProvider sendProvider)
        {
            IBootStrapper bootStrapper = ShellController.BootStrapper;
            ISendProviderActionView sendProviderView;
            // The provider is passed to the view on creation. The body, checkbox text and window
            // title are then copied from it, and the window is centred on screen.
            IControlFormView formSendProviderAction = bootStrapper.CreateViewInWindow<ISendProviderActionView>(out sendProviderView, new object[] { sendProvider });

            sendProviderView.Body = sendProvider.Description;
            sendProviderView.CheckboxText = sendProvider.MustAcceptCheckboxText;
            formSendProviderAction.Text = sendProvider.ActionName;
            formSendProviderAction.StartPosition = FormStartPosition.CenterScreen;

            // The same view both asks for confirmation and serves as the IProgressView that the
            // caller increments and closes.
            return sendProviderView;
        }
    }
}
