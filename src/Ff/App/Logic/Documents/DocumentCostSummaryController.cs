/*
 * Shows a cost and markup summary for a sales document, computed only from the items whose unit
 * cost is known. Loading an object defers the recalculation through the reload flag, and
 * OnVisibleChanged runs a pending recalculation once the view is visible. OnLoad subscribes to
 * change events and registers the unsubscribe with the disposer. A change counts as relevant when
 * it concerns the document itself or any item ID captured at the last recalculation.
 */
using System;
using Alrato.Data;
using Alrato.Data.Services;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using DisposingHelper=Alrato.Ff.App.Logic.DisposingHelper;

namespace Alrato.Ff.App.Logic.Documents
{
    public class DocumentCostSummaryController : ObjectController
    {
        private bool reload;
        /// <summary>
        /// Item IDs captured at the last Reload; until the first Reload only the document's own ID
        /// matches change events.
        /// </summary>
        private long[] itemIds = new long[0];

        public DocumentCostSummaryController(IDocumentCostSummaryView view)
            : base(view)
        {
        }

        public new IDocumentCostSummaryView View
        {
            get { return (IDocumentCostSummaryView)base.View; }
        }

        public override Type ObjectType
        {
            get { return typeof(SalesDocument); }
        }

        public new SalesDocument SelectedObject
        {
            get { return (SalesDocument)base.SelectedObject; }
            set { base.SelectedObject = value; }
        }

        public override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            EventService.AfterChanges += this.EventService_OnAfterChanges;
            Disposer.Register(delegate { EventService.AfterChanges -= this.EventService_OnAfterChanges; });
        }

        protected override bool ChangeEventAppliesToObject(ChangeEventArgs args)
        {
            // With no selected document no change applies; otherwise the change must hit the
            // document ID or one of the cached item IDs.
            return SelectedObject != null && (args.DataObjectID == SelectedObject.ID
                   || Array.IndexOf(itemIds, args.DataObjectID) >= 0);
        }

        public void LoadSalesDocument(SalesDocument document)
        {
            SelectedObject = document;
        }

        protected override void OnLoadObject(DataObjects.NET.DataObject obj)
        {
            TrackerbirdHelper.FeatureTrack("DocumentCost", "DocumentCostLoaded");
            base.OnLoadObject(obj);
            ReloadIfVisible(Reload, ref reload);
        }

        private void Reload()
        {
            TrackerbirdHelper.FeatureTrack("DocumentCost", "DocumentReloaded");
            var document = SelectedObject;
            if (document == null) return;
            // The ID cache is refreshed on every recalculation, so later edits to newly added
            // items are recognised as changes to this document.
            itemIds = SelectedObject.Items.GetIDs();
            var cost = 0m;
            var net = 0m;
            var costknown = 0;
            foreach (SalesItem item in document.Items)
            {
                // Items without a unit cost are left out of both cost and net, so the markup
                // compares only priced items.
                if (item.UnitCost.HasValue)
                {
                    cost += item.UnitCostDefault.Value*item.Quantity;
                    net += item.NetTotal;
                    costknown++;
                }
            }
            // Discount is applied as a fraction, e.g. net 200 with discount 0.1 gives 180.
            net = net*(1 - document.Discount);
            View.Caption = string.Format(Strings.DocumentCostSummaryCaption, costknown, document.Items.Count);
            View.Cost = cost;
            View.MarkupAmount = net - cost;
            // Example: cost 100 and net 180 give (180-100)/100*100 = 80; with zero cost the
            // percent is null instead of dividing by zero.
            View.MarkupPercent = cost != 0m ? (net - cost)/cost*100 : (decimal?)null;
            View.SalesPrice = net;
            View.SetCurrencyFormat(document.Currency.FormatString, document.Currency.EditMask);
        }

        public override void OnVisibleChanged(EventArgs e)
        {
            if (View.Visible)
            {
                if (reload)
                    Reload();
                // The flag is cleared whenever the view turns visible, whether or not a reload was
                // pending.
                reload = false;
            }
            base.OnVisibleChanged(e);
        }
    }
}
