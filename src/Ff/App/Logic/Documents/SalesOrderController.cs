/*
 * Drives the sales order editing screen on top of the shared sales-document controller. Whenever
 * an order loads or its customer changes, it rebuilds the delivery-address chooser from that
 * customer's addresses. Addresses and payment terms the user picks are stored on the order as
 * snapshots. Tool clicks are recorded for usage tracking. Two keys create an invoice or a delivery
 * note from the order and open it through the shell, with no status check afterwards, and every
 * key is then passed to the base controller.
 */
using System;
using Alrato.Ff.Core.Entities;
using Alrato.Data.Entities;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic.Shared;
using DataObject = DataObjects.NET.DataObject;

namespace Alrato.Ff.App.Logic.Documents
{
    public class SalesOrderController : SalesDocumentController
    {
        public SalesOrderController(ISalesOrderView view)
            : base(view)
        {
            // Selects the sales order layout set on the view when the controller is constructed.
            view.SetDocumentLayoutType(DocumentLayoutTypes.SalesOrderLayouts);
        }
        public new ISalesOrderView View { get { return (ISalesOrderView)base.View; } }
        /// <summary>
        /// Reports SalesOrder as the entity type this controller edits, so the SelectedObject casts
        /// below expect a SalesOrder.
        /// </summary>
        public override Type ObjectType
        {
            get
            {
                return typeof(SalesOrder);
            }
        }


        /// <summary>
        /// With no order selected, SetCustomer is skipped and the chooser gets null for both the
        /// address list and the current address. An order without a customer gets a null list but
        /// keeps its current address. The handler sends the user's pick to UseDeliveryAddress.
        /// </summary>
        private void LoadDeliveryAddress()
        {
            SalesOrder order = (SalesOrder)SelectedObject;
            Address deliveryAddress = order != null ? order.DeliveryAddress : null;
            if (order != null)
            {
                View.DeliveryAddressChooser.SetCustomer(order.Customer);
            }
            View.DeliveryAddressChooser.Load(order != null && order.Customer != null ? order.Customer.Addresses : null, deliveryAddress, new AddressChooserController.UseAddressHandler(UseDeliveryAddress));
        }

        /// <summary>
        /// Saves the GetSnapshot result rather than the chosen address itself. A null address
        /// clears the order's delivery address, and the call does nothing without a selected order.
        /// </summary>
        private void UseDeliveryAddress(Address address)
        {
            SalesOrder order = (SalesOrder)SelectedObject;
            if (order != null)
            {
                order.DeliveryAddress = address != null ? address.GetSnapshot() : null;
            }
        }

        /// <summary>
        /// The chooser is refreshed after base loading on every object load.
        /// </summary>
        protected override void OnLoadObject(DataObject obj)
        {
            base.OnLoadObject(obj);
            LoadDeliveryAddress();
        }

        /// <summary>
        /// Refreshing after the base call lets the chooser list the new customer's addresses.
        /// </summary>
        protected override void OnCustomerSet(Customer customer)
        {
            base.OnCustomerSet(customer);
            LoadDeliveryAddress();
        }

        public override string NewObjectCaption
        {
            get { return Strings.NewSalesOrderText; }
        }

        public override NumberSeriesType NumberSeriesUsage
        {
            get { return NumberSeriesType.SalesOrder; }
        }

        protected override Alrato.Ff.App.Api.ApplicationContext CurrentApplicationContext
        {
            get { return Alrato.Ff.App.Api.ApplicationContext.SalesOrder; }
        } 

        /// <summary>
        /// Both the terms and a selected order are required; otherwise the call is ignored.
        /// </summary>
        public void PaymentTermsSelected(PaymentTerms paymentTerms)
        {
            if (paymentTerms != null && SelectedObject != null)
                ((SalesOrder)SelectedObject).PaymentTerms = paymentTerms.GetSnapshot();
        }


        /// <summary>
        /// Keys starting with "Action_" share one tracking name, and other keys are tracked by
        /// their own value. All keys reach base.OnToolClick after the switch.
        /// </summary>
        public override void OnToolClick(string key)
        {
            // Tracking:
            if (key.StartsWith("Action_"))
                TrackerbirdHelper.FeatureTrack("SalesOrderTool", "CustomAction");
            else
                TrackerbirdHelper.FeatureTrack("SalesOrderTool", key.Clone().ToString());

            switch (key)
            {
                case "CreateInvoice":
                    // When GetNumberSeries returns null, no invoice is created or opened.
                    NumberSeries numberSeries = GetNumberSeries(NumberSeriesType.Invoice, Strings.NewInvoiceText);
                    if (numberSeries != null)
                    {
                        SalesOrder order = (SalesOrder)SelectedDocument;
                        ShellController.OpenVoucher(order.CreateInvoice(numberSeries));
                    }
                    break;

                case "CreateDeliveryNote":
                    NumberSeries deliveryNoteNumberSeries = GetNumberSeries(NumberSeriesType.DeliveryNote, Strings.NewDeliveryNoteText);
                    if (deliveryNoteNumberSeries != null)
                    {
                        SalesOrder order = (SalesOrder)SelectedDocument;
                        ShellController.OpenVoucher(order.CreateDeliveryNote(deliveryNoteNumberSeries));
                    }
                    break;
            }
            base.OnToolClick(key);
        }
    }
}
