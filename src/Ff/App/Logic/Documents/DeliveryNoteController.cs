/*
 * Drives the delivery note editor on top of the generic items-document controller. The constructor
 * selects delivery-note print layouts, and the overrides give the object type, caption, number
 * series and application context. Toolbar clicks are tracked, and "CreateInvoice" is handled here
 * before the base handling runs. Each time a note is loaded or its customer changes, the billing
 * address chooser is refilled from the customer's addresses. Choosing an address in the chooser
 * writes a snapshot of it back to the note.
 */
using System;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.Logic.Documents
{
    public class DeliveryNoteController : ItemsDocumentController
    {
        public new IDeliveryNoteView View
        {
            get { return (IDeliveryNoteView)base.View; }
        }

        public DeliveryNoteController(IDeliveryNoteView view)
            : base(view)
        {
            view.SetDocumentLayoutType(DocumentLayoutTypes.DeliveryNoteLayouts);
        }

        public override Type ObjectType
        {
            get { return typeof (DeliveryNote); }
        }

        public override string NewObjectCaption
        {
            get { return Strings.NewDeliveryNoteText; }
        }

        public override NumberSeriesType NumberSeriesUsage
        {
            get { return NumberSeriesType.DeliveryNote; }
        }

        protected override ApplicationContext CurrentApplicationContext
        {
            get { return ApplicationContext.DeliveryNoteContext; }
        }

        public override void OnToolClick(string key)
        {
            // Keys with the "Action_" prefix are all tracked under one "CustomAction" label, so
            // individual custom actions are not told apart.
            if (!key.StartsWith("Action_"))
                TrackerbirdHelper.FeatureTrack("DeliveryNoteTool", string.Copy(key));
            else
                TrackerbirdHelper.FeatureTrack("DeliveryNoteTool", "CustomAction");
            NumberSeries numberSeries;
            DeliveryNote deliveryNote;
            switch (key)
            {
                case "CreateInvoice":
                    // A null number series skips invoice creation entirely. The base handler below
                    // still runs for this key.
                    numberSeries = GetNumberSeries(NumberSeriesType.Invoice, Strings.NewInvoiceText);
                    if (numberSeries != null)
                    {
                        deliveryNote = (DeliveryNote)SelectedDocument;
                        ShellController.OpenVoucher(deliveryNote.CreateInvoice(numberSeries));
                    }
                    break;
            }
            base.OnToolClick(key);
        }

        /// <summary>
        /// The chooser gets the customer's address list, the note's current billing address and
        /// UseBillingAddress as the callback for the user's choice. With no note or no customer,
        /// the list is null.
        /// </summary>
        private void LoadBillingAddress()
        {
            DeliveryNote deliveryNote = (DeliveryNote)SelectedObject;
            Address billingAddress = deliveryNote == null ? null : deliveryNote.BillingAddress;

            if (deliveryNote != null)
                View.BillingAddressChooser.SetCustomer(deliveryNote.Customer);

            View.BillingAddressChooser.Load(deliveryNote == null || deliveryNote.Customer == null ? null : deliveryNote.Customer.Addresses, billingAddress, UseBillingAddress);
        }

        private void UseBillingAddress(Address address)
        {
            DeliveryNote deliveryNote = (DeliveryNote) SelectedObject;
            if (deliveryNote != null)
                deliveryNote.BillingAddress = address == null ? null : address.GetSnapshot();
        }

        protected override void OnLoadObject(DataObjects.NET.DataObject obj)
        {
            TrackerbirdHelper.FeatureTrack("DeliveryNote", "DeliverNoteLoaded");
            // The base load runs first so the chooser is refilled for the object just loaded.
            base.OnLoadObject(obj);
            LoadBillingAddress();
        }

        protected override void OnCustomerSet(Customer customer)
        {
            TrackerbirdHelper.FeatureTrack("DeliveryNote", "CustomerSet");
            // Refilling after the base call makes the chooser offer the new customer's addresses.
            base.OnCustomerSet(customer);
            LoadBillingAddress();
        }
    }
}
