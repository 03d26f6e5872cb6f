using System;
using System.Linq;
using System.Web;
using DataObjects.NET;
using DataObjects.NET.ObjectModel;
using Alrato.Common;
using Alrato.Common.Exceptions;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Collections;
using Alrato.Data;
using Alrato.Data.Entities;
using DataObjects.NET.Security;
using DataObjects.NET.Indexing;
using DataObjects.NET.Collection.Linq;
using DataObjects.NET.Attributes;
using DataObjects.NET.Collection;

namespace Alrato.Ff.Core.Entities
{
    using TransactionalAttribute = DataObjects.NET.Attributes.TransactionalAttribute;

    /// <summary>
    /// Credit Note
    /// </summary>
    public abstract class CreditNote : SalesDocument, IAccountEntry
    {
        [SelfReferenceAllowed]
        public abstract IAccountEntry ClosingEntry { get; }

        [PairTo(typeof(IAccountEntry), "ClosingEntry")]
        public abstract DataObjectCollection<IAccountEntry> ClosedEntries { get; }

        /// <summary>
        /// Gets the account status of this entry.
        /// </summary>
        public abstract AccountEntryStatus AccountStatus { get; }

        /// <summary>
        /// Gets the account amount of this entry.
        /// </summary>
        public abstract decimal AccountAmount { get; }

        /// <summary>
        /// Provides access to the reminders registered for the document.
        /// </summary>
        [PairTo(typeof(Reminder), "AccountEntries")]
        public abstract DataObjectCollection<Reminder> Reminders { get; }

        /// <summary>
        /// Provides access to the account entry transfers related to this account entry. 
        /// </summary>
        [ItemType(typeof(AccountEntryTransfer))]
        public abstract DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers { get; }

        protected override void OnCreate(CompanyProfile companyProfile)
        {
            // Creation uses the credit note number series from the company profile, so credit
            // notes are numbered apart from other sales documents.
            OnCreate(companyProfile, companyProfile.CreditNoteOptions.NumberSeries);
        }

        protected virtual void OnCreate(CompanyProfile companyProfile, int number)
        {
            OnCreate(companyProfile, companyProfile.CreditNoteOptions.NumberSeries, number);
        }

        protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
        {
            base.OnStatusChanged(newStatus, oldStatus);

            // Schedule Sent documents for sending
            if (newStatus == DocumentStatus.Sent)
            {
                Document.ScheduleDocumentForSending(this);
            }
            else
            {
                // Every status other than Sent removes any pending send, so moving a document back
                // out of Sent stops its delivery.
                Document.UnscheduleDocumentForSendProvidersOnExit(this);
            }

            // Transfers
            if (newStatus == DocumentStatus.Sent)
            {
                // Only the first related Invoice is offset; other related documents are ignored.
                // With no related invoice the status change only schedules sending.
                Invoice documentToClose = GetAllRelatedDocuments().OfType<Invoice>().FirstOrDefault();
                if (documentToClose != null)
                {
                    // Check if the related document's account status is open and that it has an outstanding amount
                    if (documentToClose.AccountStatus != AccountEntryStatus.Open || documentToClose.OutstandingAmount == 0)
                    {
                        // Related document is already closed
                        return;
                    }

                    // Perform the transfer(s)

                    if (documentToClose.OutstandingAmount >= -AccountAmount)
                    {
                        // Transfer amounts to each other
                        AddTransfer(this, documentToClose, AccountAmount);
                        // The same transfer is recorded in both entries' collections, so each
                        // side's outstanding amount reflects it before the zero checks below.
                        documentToClose.AddTransfer(this, documentToClose, AccountAmount);

                        // Each side is linked as the closing entry only when its outstanding
                        // amount reaches exactly zero after the transfers; a partly used entry
                        // keeps no closing entry.
                        if (OutstandingAmount == 0)
                        {
                            SetClosingItem(documentToClose);
                        }
                        if (documentToClose.OutstandingAmount == 0)
                        {
                            documentToClose.SetClosingItem(this);
                        }
                    }
                    else
                    {
                        // Transfer amounts to each other
                        AddTransfer(documentToClose, this, documentToClose.OutstandingAmount);
                        // The invoice owes less than the credit, so only its outstanding amount is
                        // moved and the credit note stays partly open. Example: credit -150
                        // against 100 owing moves 100 and leaves 50 on the credit note.
                        documentToClose.AddTransfer(documentToClose, this, documentToClose.OutstandingAmount);

                        if (OutstandingAmount == 0)
                        {
                            SetClosingItem(documentToClose);
                        }
                        if (documentToClose.OutstandingAmount == 0)
                        {
                            documentToClose.SetClosingItem(this);
                        }
                    }
                }
            }

        }

        protected override string GetDefaultMessage1(Customer customer)
        {
            Customer customerToSearch = customer;
            // Messages, layout and email template are resolved from the credit note settings for
            // the given customer.
            return ResolveCreditNoteSetting<string>(customerToSearch, o => o.Message1);
        }

        protected override string GetDefaultMessage2(Customer customer)
        {
            Customer customerToSearch = customer;
            return ResolveCreditNoteSetting<string>(customerToSearch, o => o.Message2);
        }

        protected override string GetDefaultMessage3(Customer customer)
        {
            Customer customerToSearch = customer;
            return ResolveCreditNoteSetting<string>(customerToSearch, o => o.Message3);
        }

        /// <summary>
        /// Generates and returns a string with the names of the entities that have had their 
        /// amounts transferred to this account entry.
        /// </summary>
        [NotPersistent]
        public virtual string ClosingEntriesNames
        {
            get
            {
                return Session.GetService<AccountService>().GetClosingEntriesNames(this);
            }
        }

        /// <summary>
        /// Gets the negative turnover of <see cref="SalesDocument.NetTotal"/>.
        /// </summary>
        [NotPersistent]
        public virtual decimal TurnoverNet
        {
            get
            {
                // Credit notes always report turnover as zero or negative, whatever the sign of
                // the stored total. Example: a NetTotal of 80 gives -80.
                return -Math.Abs(NetTotal);
            }
        }

        /// <summary>
        /// Gets the negative turnover of <see cref="SalesDocument.VatTotal"/>.
        /// </summary>
        [NotPersistent]
        public virtual decimal TurnoverVat
        {
            get
            {
                return -Math.Abs(VatTotal);
            }
        }

        /// <summary>
        /// Gets the negative turnover of <see cref="SalesDocument.GrossTotal"/>.
        /// </summary>
        [NotPersistent]
        public virtual decimal TurnoverGross
        {
            get
            {
                return -Math.Abs(GrossTotal);
            }
        }

        /// <summary>
        /// Gets the negative turnover of <see cref="SalesDocument.RoundingAmount"/>.
        /// </summary>
        [NotPersistent]
        public virtual decimal TurnoverRoundingAmount
        {
            get
            {
                return -Math.Abs(RoundingAmount);
            }
        }

        /// <summary>
        /// Returns the reminder with the highest level registered for this entity.
        /// </summary>
        [NotPersistent]
        public virtual Reminder LastReminder
        {
            get
            {
                return Session.GetService<AccountService>().GetLastReminder(this);
            }
        }


        /// <summary>
        /// Sets the item that this document is closed with.
        /// </summary>
        /// <param name="closingEntry">The closing item.</param>
        public virtual void SetClosingItem(IAccountEntry closingEntry)
        {
            SetProtectedProperty("ClosingEntry", closingEntry);
        }

        /// <summary>
        /// Gets the amount that remains to close this entity.
        /// </summary>
        [NotPersistent]
        public virtual decimal OutstandingAmount
        {
            get { return AccountService.GetOutstandingAmount(this); }
        }

        /// <summary>
        /// Adds a transfer of amounts between two entities.
        /// </summary>
        public virtual void AddTransfer(IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
        {
            Create.AccountEntryTransfer(AccountEntryTransfers, fromEntry, toEntry, amount);
        }

        protected override Item CreateItem()
        {
            // Items cannot be added without a current license on the company profile.
            if (this.CompanyProfile.CurrentLicense == null)
                throw new ValidLicenseNotFoundException(this.CompanyProfile);

            // Items are always created as CreditNoteItem and passed this document, which runs the
            // Item OnCreate(ItemsDocument) path.
            return (Item)Session.CreateObject(typeof(CreditNoteItem), this);
        }

        public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
        {
            Customer customerToSearch = customer; ;
            return ResolveCreditNoteSetting<DocumentLayout>(customerToSearch, o => o.Layout);
        }

        public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
        {
            Customer customerToSearch = customer;
            return ResolveCreditNoteSetting<EmailTemplate>(customerToSearch, o => o.EmailTemplate);
        }

        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            // AccountAmount follows GrossTotal as its negated absolute value. Example: a
            // GrossTotal of 250 or -250 both give an AccountAmount of -250, so the sign entered on
            // the lines does not matter.
            if (name == "GrossTotal")
                SetProtectedProperty("AccountAmount", TurnoverGross);

            base.OnPropertyChanged(name, culture, value);
        }
    }


    public abstract class Item : EntityBase
    {
        /// <summary>
        /// Gets the parent document in which the item is located.
        /// </summary>
        public abstract ItemsDocument Document { get; }

        /// <summary>
        /// Gets the reference to this item's source (the item from which it originated), if it exists.
        /// </summary>
        [Nullable]
        public abstract Item Source { get; }

        /// <summary>
        /// Provides access to the items that have been related to this item.
        /// </summary>
        [PairTo(typeof(Item), "Source")]
        public abstract DataObjectCollection<Item> RelatedItems { get; }

        /// <summary>
        /// Gets the zero-based index of this item in the parent collection.
        /// </summary>
        [Indexed]
        public abstract int Index { get; }

        /// <summary>
        /// Gets or sets the product entity this item references.
        /// </summary>
        [Nullable]
        public abstract Product Product { get; set; }

        /// <summary>
        /// Gets the product code of this item.
        /// </summary>
        [Nullable]
        public virtual string ProductCode
        {
            get
            {
                // A code stored on the item wins. With no stored code the product's code is
                // returned, and with no product an empty string.
                var code = (string)GetProperty("ProductCode");
                if (code == null)
                {
                    if (Product != null) return Product.Code;
                    code = string.Empty;
                }
                return code;
            }
            set
            {
                SetProperty("ProductCode", value);
            }
        }

        /// <summary>
        /// Gets or sets the unit of measurement of the item.
        /// </summary>
        [BlockDeletion]
        [Nullable]
        public abstract Unit Unit { get; set; }

        /// <summary>
        /// Gets the unit code of this item.
        /// </summary>
        [NotPersistent]
        public virtual string UnitCode
        {
            get
            {
                return Unit == null ? null : Unit.Code;
            }
            set
            {
                // An assigned unit code is looked up in the document's company profile, so the
                // item must already belong to a document.
                Unit = Lookup.Unit(Document.CompanyProfile, value);
            }
        }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        public abstract decimal Quantity { get; set; }

        /// <summary>
        /// Gets or sets the maximum quantity.
        /// </summary>
        public abstract decimal MaximumQuantity { get; set; }

        /// <summary>
        /// Gets or sets the description of the item.
        /// </summary>
        [Length(2048)]
        public abstract string Description { get; set; }

        private bool _isBeingCopied;

        protected override void OnCreate()
        {
            // Items must be created with their parent document; the parameterless path always
            // throws.
            throw new UseOfInvalidConstructorException(Type.SourceType);
        }

        protected virtual void OnCreate(ItemsDocument document)
        {
            if(document == null) throw new ArgumentNullException("document");

            // New items are appended: the index equals the item count before insertion, so indexes
            // stay 0..Count-1. This must be set before the item joins the collection.
            SetProtectedProperty("Index", document.Items.Count);
            SetProtectedProperty("Document", document);

            // A MaximumQuantity of 0 means no upper limit on Quantity.
            Quantity = 1;
            MaximumQuantity = 0;
        }

        protected override void OnRemove()
        {
            // Quantity is zeroed before removal so that anything derived from it sees no
            // contribution from this item. Items after this one then move up one place to close
            // the gap in the indexes.
            Quantity = 0;

            foreach (var i in Document.Items)
            {
                if (i.Index > Index)
                    i.SkewIndex(-1);
            }
            base.OnRemove();
        }

        [NotPersistent]
        protected virtual bool IsBeingCopied
        {
            get { return _isBeingCopied; }
        }

        /// <summary>
        /// <para>
        /// Creates and returns a copy of this entity that is owned by the specified parent document.
        /// Any copied fields (<see cref="CopyField"/>) that are also matching fields in the target item - 
        /// by field name - will be copied to the target item.
        /// </para>
        /// <para>
        /// This method automatically copies fields if the field name match, except:
        /// </para>
        /// <para>
        /// <list type="BULLET">
        ///      <item>
        ///          The <c>Source</c> field.
        /// </item>
        ///      <item>
        ///          The <c>Index</c> field. When copying the item is appended to the target document and gets the index assigned.
        ///  </item>
        /// </list>
        /// </para>
        /// <para>
        /// Override this method to intervene in the operation or to copy source-bound fields.
        /// </para>
        /// </summary>
        public virtual Item CopyTo(ItemsDocument targetParent, bool negatives)
        {
            // Create the copy
            var copy = targetParent.AppendNewItem();
            // The copy keeps a link to this item as its source; Source itself is excluded from the
            // field copy.
            copy.SetProtectedProperty("Source", this);

            // The flag stops a copied Product value from reloading code, unit and description from
            // the product, which would overwrite the copied values. It is reset in finally so an
            // exception does not leave the copy stuck in copy mode.
            copy._isBeingCopied = true;
            try
            {
                foreach (Field f in Type.Fields)
                {
                    if (copy.Type.Fields[f.Name] != null && CopyField(f))
                    {
                        // With negatives set, only a decimal Quantity is negated. Example: a
                        // quantity of 3 becomes -3; all other fields are copied unchanged.
                        if (negatives) //when copying you want negative qty
                        {
                            if (f.Name == "Quantity" && GetProperty(f.Name) is decimal)
                                copy.SetProperty(f.Name, -(decimal)GetProperty(f.Name));
                            else
                                copy.SetProperty(f.Name, GetProperty(f.Name));
                        }
                        else
                        {
                            copy.SetProperty(f.Name, GetProperty(f.Name));
                        }
                    }
                }

                return copy;
            }
            finally
            {
                copy._isBeingCopied = false;
            }
        }

        /// <summary>
        /// Override this method to change the definition of copyable fields in the item.
        /// </summary>
        /// <remarks>
        /// This method determines which fields are copied in <see cref="CopyTo"/> handles.
        /// </remarks>
        [Transactional(TransactionMode.Disabled)]
        protected virtual bool CopyField(Field f)
        {
            // Fields are excluded when they belong to the DataObject base, are paired with another
            // field, are read-only, or are Source or Index.
            return
                !Domain.Types[typeof(DataObject)].Fields.Contains(f) &&
                Type.GetPairTo(f) == null &&
                f.PropertyInfo.CanWrite && f.Name != "Source" && f.Name != "Index";
        }

        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            // An item that already has a document cannot be moved to another parent.
            if (name == "Parent" && this.Document != null && value != null)
            {
                throw new InvalidOperationException("Item - Parent cannot be changed");
            }
            // On a locked document every field except Product is read-only, and any other change
            // throws.
            if(IsFieldLocked(name))
                throw new ObjectIsLockedException(Document);
            base.OnSetProperty(name, culture, value);
        }

        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            if (name == "Product" && value != null && !_isBeingCopied)
                LoadFromProduct((Product)value);

            // Setting a product code looks up the matching product and relinks it when it differs,
            // which may set Product to null. Setting Product calls LoadFromProduct, which sets
            // ProductCode again; the product != Product check stops that round trip from looping.
            if (name == "ProductCode" && (!ProductCode.Equals(value) || (Product != null && Product.Code != ProductCode)  || Product == null))
            {
                var product = Lookup.Product(Document.CompanyProfile, (string)value);
                if (product != Product)
                    Product = product;
            }

            // Quantities above a nonzero maximum are clamped. Example: with a maximum of 5,
            // setting 8 stores 5. Negative quantities are never clamped.
            if (name == "Quantity" && MaximumQuantity != 0 && (decimal)value > MaximumQuantity)
                Quantity = MaximumQuantity;



            base.OnPropertyChanged(name, culture, value);
        }

        /// <summary>
        /// Determines whether the specified field is locked.
        /// </summary>
        protected virtual bool IsFieldLocked(string name)
        {
            var doc = Document;
            return doc != null && doc.IsLocked && name != "Product";
        }

        protected virtual void LoadFromProduct(Product product)
        {
            if (product == null) throw new ArgumentNullException("product");

            ProductCode = product.Code;
            Unit = product.Unit;
            Description = product.Description;
        }

        private void SkewIndex(int delta)
        {
            SetProtectedProperty("Index", Index + delta);
        }

        public virtual void SetIndex(int newIndex)
        {
            int oldIndex = Index;
            int delta;
            string where;

            if (newIndex > oldIndex)
            {
                // Moving an item later shifts the items between the old and new positions back by
                // one. Example: moving 1 to 3 changes items 2 and 3 into 1 and 2.
                delta = -1;
                where = "{Index} > " + oldIndex + " and {Index} <= " + newIndex;
            }
            else
            {
                // Moving an item earlier shifts the items from the new position up to the old one
                // forward by one.
                delta = 1;
                where = "{Index} < " + oldIndex + " and {Index} >= " + newIndex;
            }

            foreach (Item i in Document.Items.CreateQuery("Select Item Where " + where).Execute())
                i.SkewIndex(delta);

            // The moved item's own index is set last, after the others have shifted; the queries
            // exclude its old index.
            SetProtectedProperty("Index", newIndex);
        }

        public virtual void MoveDown()
        {
            var dindex = Index + 1;
            // Moving past the last item or before the first is ignored.
            if (dindex < Document.Items.Count)
                SetIndex(dindex);
        }

        public virtual void MoveUp()
        {
            var dindex = Index - 1;
            if (dindex >= 0)
                SetIndex(dindex);
        }

        protected internal virtual void OnDocumentSent()
        {
        }

        protected internal virtual void OnDocumentReturned()
        {
        }

        public virtual Product CreateProduct()
        {
            // The new product takes this item's code, unit and description in the document's
            // company profile.
            var product = Create.Product(Document.CompanyProfile, ProductCode);
            product.Unit = Unit;
            product.Description = Description;

            return product;
        }

    }
}
