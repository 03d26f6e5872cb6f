/*
 * Controller for the sales order item list; it only narrows the shared sales-items view type to
 * ISalesOrderItemsView.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Documents
{
    public class SalesOrderItemsController : SalesItemsController
    {
        public SalesOrderItemsController(ISalesOrderItemsView view) : base(view) { }

        public new ISalesOrderItemsView View { get { return (ISalesOrderItemsView)base.View; } }
    }
}
