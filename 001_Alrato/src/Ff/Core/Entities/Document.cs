using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.ObjectModel;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Core.Exceptions;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Data.Services;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Base class for most financial type documents: <see cref="Invoice"/>, <see cref="CreditNote
	/// "/>, <see cref="CancellationNote"/>, <see cref="Quote"/>, <see cref="Order"/>.
	/// </summary>
	[Abstract]
	public abstract partial class Document : Voucher
	{
		// Clears CustomerRef if a new customer is set. Shall be done here and not in OnChangeCustomer so
		// it only happens when doc is copied
		private bool _clearCustomerRefOnCustomerChange;

		/// <summary>
		/// Gets the collection of source documents of this document.
		/// </summary>
		[ItemType(typeof(Document))]
		public abstract DataObjectCollection<Document> Sources { get; }

		/// <summary>
		/// Gets the collection of documents that refer to this document as source document.
		/// </summary>
		[PairTo(typeof(Document), "Sources")]
		public abstract DataObjectCollection<Document> RelatedDocuments { get; }

		/// <summary>
		/// Gets the collection of registered deposits. This collection is populated only if
		/// <b>CompanyProfile.Settings.Account.ShowRegisterDepositButton</b>.
		/// </summary>
		[ItemType(typeof(Voucher))]
		public abstract DataObjectCollection<Voucher> RegisteredDeposits { get; }

		/// <summary>
		/// Gets or sets language of the document. Language controls what texts and legal terms and conditions that
		/// appears, for example, on the invoice layout.
		/// </summary>
		public abstract Language Language { get; set; }

		/// <summary>
		/// Gets or sets miscellaneous message for the document.
		/// </summary>
		[SqlType(SqlType.NVarChar, DriverTypes = "MSSQL"),
		 SqlType(SqlType.VarChar, DriverTypes = "Firebird")]
		public abstract string Message1 { get; set; }

		/// <summary>
		/// Gets or sets miscellaneous message for the document.
		/// </summary>
		[SqlType(SqlType.NVarChar, DriverTypes = "MSSQL"),
		 SqlType(SqlType.VarChar, DriverTypes = "Firebird")]
		public abstract string Message2 { get; set; }

		/// <summary>
		/// Gets or sets miscellaneous message for the document.
		/// </summary>
		[SqlType(SqlType.NVarChar, DriverTypes = "MSSQL"),
		 SqlType(SqlType.VarChar, DriverTypes = "Firebird")]
		public abstract string Message3 { get; set; }

		/// <summary>
		/// Gets or sets customer reference (our contact person, for example).
		/// </summary>
		[Length(70)]
		public abstract string CustomerReference { get; set; }

		/// <summary>
		/// Gets timestamp of when the document was locked by the system.
		/// </summary>
		/// <remarks>
		/// A document may be locked by the system for various reasons. For example, a closed accounting period 
		/// will lock all documents registered within this period.
		/// </remarks>
		public abstract DateTime? DateLocked { get; set; }

		/// <summary>
		/// Gets or sets the billing address snapshot that the document is dispatched to.
		/// </summary>
		[BlockDeletion]
		public abstract Address Address { get; set; }

		/// <summary>
		/// Gets status of the entity <see cref="DocumentStatus"/>.
		/// </summary>
		public abstract DocumentStatus Status { get; }

		/// <summary>
		/// Gets the collection that logs all value added services that the document has been sent to.
		/// </summary>
		[ItemType(typeof(SendProviderAction))]
		public abstract DataObjectCollection<SendProviderAction> SendProviderActions { get; }

		/// <summary>
		/// Gets or sets document layout used when printing the document <see cref="DocumentLayout"/>.
		/// </summary>
		[BlockDeletion, Nullable(false)]
		public abstract DocumentLayout DocumentLayout { get; set; }


		/// <summary>
		/// Gets a collection of documents attached to the document.
		/// </summary>
		[ItemType(typeof(DocumentAttachment))]
		public abstract DataObjectCollection<DocumentAttachment> Attachments { get; }

		public abstract DocumentLayout GetDefaultDocumentLayout(Customer customer);

		public abstract EmailTemplate GetDefaultEmailTemplate(Customer customer);

		/// <summary>
		/// Returns a value indicating whether this Document can be modified by a user
		/// </summary>
		[NotPersistent]
		public override bool IsLocked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Any status other than Draft makes the whole document read-only for users.
				return Status != DocumentStatus.Draft;
			}
		}

		/// <summary>
		/// Gets a comma separated list of names of which value added services the document has been sent to.
		/// Returns an empty string if the document has not been sent.
		/// </summary>
		[NotPersistent]
		public virtual string SendProviderActionsNames
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				var result = string.Empty;

				// Actions whose ActionTime is MinValue are treated as not sent and are skipped.
				foreach (var action in SendProviderActions.Where(s => s.ActionTime != DateTime.MinValue))
				{
					var actionKey = action.SendProvider;

					if (!String.IsNullOrEmpty(actionKey))
					{
						var sendProvider = CompanyProfile.GetSendProvider(actionKey);

						if (result.Length > 0)
						{
							result += ", ";
						}

						result += sendProvider == null ? actionKey : sendProvider.ActionName;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Gets an image that can be displayed showing what value added services the document has been sent to.
		/// If the document has not been sent, or if none of the services has an icon, <b>null</b> is returned.
		/// </summary>
		[NotPersistent]
		public virtual Image SendProviderActionsImages
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// This text is built but never returned.
				var result = string.Empty;
				var numIcons = 1;
				Image image = null;
				var lastActionKey = string.Empty;

				// Sorting by provider lets lastActionKey skip repeated actions for the same
				// provider, so each icon is drawn only once.
				foreach (var action  in SendProviderActions.Where(s => s.ActionTime != DateTime.MinValue).OrderBy(s => s.SendProvider))
				{
					var actionKey = action.SendProvider;

					if (String.IsNullOrEmpty(actionKey) || actionKey == lastActionKey) continue;

					lastActionKey = actionKey;
					var sendProvider = CompanyProfile.GetSendProvider(actionKey);

					if (result.Length > 0)
					{
						result += ", ";
					}

					result += sendProvider == null ? actionKey : sendProvider.ActionName;

					// If even one provider has no icon, the whole image is dropped and the result
					// is null, not a partial strip.
					if (sendProvider == null || sendProvider.Icon == null)
					{
						return null;
					}

					if (image == null)
					{
						image = (Image) sendProvider.Icon.Clone();

						continue;
					}

					numIcons++;
					const int w = 19;
					// Icons are 19 px wide with a 2 px gap, so n icons need 21n-2 px. For example,
					// 3 icons make a strip 61 px wide. The existing strip is redrawn into the left
					// part and the new icon is drawn at the right end.
					var bmp = new Bitmap((w + 2) * numIcons - 2, 19);
					using(var g = Graphics.FromImage(bmp))
					{
						g.InterpolationMode = InterpolationMode.HighQualityBicubic;
						g.DrawImage(image, 0, 0, bmp.Width - w - 2, 19);
						g.DrawImage(sendProvider.Icon, bmp.Width - w, 0, w, 19);
						g.Save();

						image = bmp;
					}
				}

				return image;
			}
		}

		/// <summary>
		/// Gets the last send provider that the document has been sent to. 
		/// If the document has not been sent, null is returned.
		/// </summary>
		[NotPersistent]
		public virtual SendProviderAction LastSendProviderAction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (SendProviderActions == null || SendProviderActions.Count == 0)
				{
					return null;
				}

				// Only actions later than MinValue can be chosen, so the result is null when no
				// action has a set time. When two actions share a time, the first one found wins.
				var time = DateTime.MinValue;
				SendProviderAction latest = null;
				foreach (var action in SendProviderActions)
				{
					if (action.ActionTime > time)
					{
						time = action.ActionTime;
						latest = action;
					}
				}

				return latest;
			}
		}

		/// <summary>
		/// Determines whether a field is locked.
		/// </summary>
		/// <param name="name">Name of the field.</param>
		/// <returns><b>true</b> if object is locked; otherwise, <b>false</b>.</returns>
		/// <remarks>
		/// This method is overriden so that the Status field is always unlocked, and is therefor only locked
		/// by the code in SetStatus. This enables setting fields on a document e.g. immediately after is has been sent.
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool IsFieldLocked(string name)
		{
			// Status and Message3 stay writable even when the base type would lock them. This lets
			// the status and that message be changed after the document is sent.
			return base.IsFieldLocked(name) && name != "Status" && name != "Message3";
		}

		/// <summary>
		/// Changes customer.
		/// </summary>
		/// <param name="newCustomer">Customer that the document is dispatched to.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnChangeCustomer(Customer newCustomer)
		{
			// The address is replaced only when it does not already belong to the new customer. A
			// fresh snapshot is taken because OnSetProperty rejects any address that is not a
			// snapshot.
			if (Address == null || Address.Owner != newCustomer)
			{
				Address = newCustomer == null || newCustomer.BillingAddress == null
							  ? null : newCustomer.BillingAddress.GetSnapshot();
			}

			// A value is only replaced when it still equals the old customer's default, so
			// anything the user edited is kept. The messages are also replaced when they are
			// empty.
			if (GetDefaultLanguage(Customer) == Language)
			{
				Language = GetDefaultLanguage(newCustomer);
			}

			if (GetDefaultMessage1(Customer) == Message1 || String.IsNullOrEmpty(Message1))
			{
				Message1 = GetDefaultMessage1(newCustomer) ?? string.Empty;
			}

			if (GetDefaultMessage2(Customer) == Message2 || String.IsNullOrEmpty(Message2))
			{
				Message2 = GetDefaultMessage2(newCustomer) ?? string.Empty;
			}

			if (GetDefaultMessage3(Customer) == Message3 || String.IsNullOrEmpty(Message3))
			{
				Message3 = GetDefaultMessage3(newCustomer) ?? string.Empty;
			}

			if (GetDefaultDocumentLayout(Customer) == DocumentLayout)
			{
				DocumentLayout = GetDefaultDocumentLayout(newCustomer);
			}

			// This flag is only set by Copy, so the customer reference is cleared when the
			// customer of a copy changes, not on ordinary edits.
			if (_clearCustomerRefOnCustomerChange)
			{
				CustomerReference = String.Empty;
			}

			// The name is kept as a snapshot only while the document is a draft. After sending,
			// the names saved in SetStatus are left alone.
			if (Status == DocumentStatus.Draft && newCustomer != null)
			{
				// Save name when customer is set
				CustomerName = newCustomer.Name;
				CustomerNameWithSalutationBase = newCustomer.NameWithSalutation;
			}
		}

		/// <summary>
		/// Gets default language.
		/// </summary>
		/// <param name="customer">Customer that the document is dispatched to.</param>
		/// <returns>Default language for the document.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual Language GetDefaultLanguage(Customer customer)
		{
			var currentCustomer = customer;
			return ResolveDocumentSetting(currentCustomer, o => o.Language);
		}

		/// <summary>
		/// Gets default <see cref="Message1"/>.
		/// </summary>
		/// <param name="customer">Customer that the document is dispatched to.</param>
		/// <returns>Default <see cref="Message1"/> for the document.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetDefaultMessage1(Customer customer)
		{
			return String.Empty;
		}

		/// <summary>
		/// Gets default <see cref="Message2"/>.
		/// </summary>
		/// <param name="customer">Customer that the document is dispatched to.</param>
		/// <returns>Default <see cref="Message2"/> for the document.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetDefaultMessage2(Customer customer)
		{
			return String.Empty;
		}

		/// <summary>
		/// Gets default <see cref="Message3"/>.
		/// </summary>
		/// <param name="customer">Customer that the order is dispatched to.</param>
		/// <returns>Default <see cref="Message3"/> for the order.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetDefaultMessage3(Customer customer)
		{
			return String.Empty;
		}

		/// <summary>
		/// Sets status of the entity.
		/// </summary>
		/// <param name="status">Status to set, <see cref="DocumentStatus"/>.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetStatus(DocumentStatus status)
		{
			SetStatus(status, false);
		}

		/// <summary>
		/// Sets status of the entity.
		/// </summary>
		/// <param name="status">Status to set, <see cref="DocumentStatus"/>.</param>
		/// <param name="canReopenAccounts">Determines whether accounts shall be reopened when document is set to draft,
		/// even if the document was sent several days ago.</param>
		/// <remarks>
		/// This overload of SetStatus has an extra parameter that determines whether related accounts shall
		/// be reopened even a <see cref="Document"/> has been sent for several days ago. This behaviour
		/// is not used when accounts are reopened via GUI, since this reopening is not to be restricted.
		/// <para>
		/// In addition, this information will also be communicated to the servlet. This is so that the
		/// web interface can control if reopening shall be restricted or not.
		/// </para>
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetStatus(DocumentStatus status, bool canReopenAccounts)
		{
			var curStatus = Status;
			if (status == curStatus) return;

			if (status > DocumentStatus.Draft && Customer == null)
			{
				throw new CustomerIsNotSetException();
			}

			if (status == DocumentStatus.Sent)
			{
				//If the document is sent already (status is changed from draft to sent) we need to save the customer name
				//so that we can always use the name, even if the customer changes name later.
				CustomerName = Customer.Name;
				CustomerNameWithSalutationBase =  Customer.NameWithSalutation;
			}

			var accountEntry = this as IAccountEntry;
			// A document that has a reminder or any account transfer cannot go back to Draft. The
			// first transfer's other side is named in the exception so the user can see what is
			// blocking it.
			if (accountEntry != null && status <= DocumentStatus.Draft && accountEntry.LastReminder != null)
			{
				throw new ObjectIsLockedException(this, accountEntry.LastReminder.Name);
			}

			if (accountEntry != null && status <= DocumentStatus.Draft && accountEntry.AccountEntryTransfers.Count > 0)
			{
				throw new ObjectIsLockedException(this,
					(accountEntry.AccountEntryTransfers[0].ToEntry == accountEntry) ?
					 accountEntry.AccountEntryTransfers[0].FromEntry.Name : accountEntry.AccountEntryTransfers[0].ToEntry.Name);
			}

			// Once a document has been sent through a send provider, it can no longer leave the
			// Sent status. Moving into Sent is still allowed, so a cancelled invoice can be set
			// back to Sent.
			if (LastSendProviderAction != null && curStatus == DocumentStatus.Sent && status != DocumentStatus.Sent)
			{
				//the condition is that a status is different from 'Sent' because 'Cancel invoice and reopen all entries'
				//button in the Creditreform configuration is allowed to change the invoice status from the 'Cancelled' to 'Sent'.
				throw new ObjectIsLockedException(this, LastSendProviderAction);
			}

			//Check if an invoice that should be cancelled actually has a cancelledAmount <= the cancelled invoices OutstandingAmount.
			if (status == DocumentStatus.Sent && this is CancellationNote)
			{
				//In this case we need to check if the cancellednote amount plus
				//the amount of transfers we are about to do are less or equal than the outstadingAmount
				//of the cancelled invoice.
				var cancellationNote = (CancellationNote) this;
				// This is the original invoice's transfers plus this note's amount. Payment
				// transfers are subtracted next, because reopening those payments can free up room
				// for the cancellation.
				var cancelledAmount = cancellationNote.OriginalInvoice.AccountEntryTransfers.Sum(i => i.Amount) + cancellationNote.AccountAmount;
				var newlyCancelledandPaidPayments = cancellationNote.OriginalInvoice.AccountEntryTransfers.Where(i => i.FromEntry is Payment);
				var sumToBeTransfered = cancelledAmount - newlyCancelledandPaidPayments.Sum(i => i.Amount);

				// The note may go out only when the negated sum still to transfer does not exceed
				// the original invoice's account amount. Otherwise the exception reports the
				// outstanding amount plus this note's amount as the most that can be cancelled.
				if (-sumToBeTransfered <= cancellationNote.OriginalInvoice.AccountAmount)
				{
					// Each pass reopens the first payment transfer on the original invoice and
					// repeats until the invoice amount, its transfers and this note's amount no
					// longer sum below zero. For example, an invoice of 100 with transfers of -80
					// and a note of -50 sums to -30, so payments are reopened until that sum
					// reaches zero or more.
					while (cancellationNote.OriginalInvoice.AccountAmount + cancellationNote.OriginalInvoice.AccountEntryTransfers.Sum(i => i.Amount) + cancellationNote.AccountAmount < 0)
					{
						var payment = ((Payment) newlyCancelledandPaidPayments.First().FromEntry);
						Session.GetService<AccountService>().ReOpenAccountEntry(payment);
					}
				}
				else
				{
					throw new SumOfCancelledAmountException(Name, cancellationNote.OriginalInvoice.Name,
					                                        (cancellationNote.OriginalInvoice.OutstandingAmount + cancellationNote.AccountAmount).ToString());
				}
			}

			// This runs before Status changes, so OnSetStatus sees the old IsLocked value. That is
			// how DateLocked gets stamped only on the first move out of Draft.
			OnSetStatus(status, curStatus, canReopenAccounts);

			// Status has no public setter. It is written through the protected setter, and
			// IsFieldLocked leaves it writable even on a locked document.
			SetProtectedProperty("Status", status);

			// The account status follows the document status. Any non-draft status opens a draft
			// account, Draft returns it to draft, and Cancelled cancels it. The branches are
			// tested in that order, so Cancelled only reaches the third branch when the account is
			// already past draft.
			if (accountEntry != null)
			{
				AccountEntryStatus accountStatus = accountEntry.AccountStatus;
				if (status > DocumentStatus.Draft && accountStatus <= AccountEntryStatus.Draft)
				{
					SetProtectedProperty("AccountStatus", AccountEntryStatus.Open);
				}
				else if (status == DocumentStatus.Draft && accountStatus != AccountEntryStatus.Draft)
				{
					SetProtectedProperty("AccountStatus", AccountEntryStatus.Draft);
				}
				else if (status == DocumentStatus.Cancelled && accountStatus != AccountEntryStatus.Cancelled)
				{
					SetProtectedProperty("AccountStatus", AccountEntryStatus.Cancelled);
				}
			}

			OnStatusChanged(status, curStatus);
		}

		/// <summary>
		/// Event handler, fires directly before a document status is changed.
		/// </summary>
		/// <param name="newStatus">Status changed to <see cref="DocumentStatus"/>.</param>
		/// <param name="oldStatus">Status changed from <see cref="DocumentStatus"/>.</param>
		/// <param name="canReopenAccounts">Determines whether accounts shall be reopened when document is set to draft,
		/// even if the document was sent several days ago.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnSetStatus(DocumentStatus newStatus, DocumentStatus oldStatus, bool canReopenAccounts)
		{
			// DateLocked keeps the moment the document first left Draft. Later moves between
			// non-draft statuses leave it unchanged, because IsLocked is already true by then.
			if (newStatus != DocumentStatus.Draft && !IsLocked)
			{
				DateLocked = DateTime.Now;
			}

			if (this is ITurnoverDocument)
			{
				if (oldStatus == DocumentStatus.Cancelled || oldStatus == DocumentStatus.Sent)
				{
					if (newStatus == DocumentStatus.Draft)
					{
						// A sent or cancelled turnover document can go back to Draft only on the
						// same calendar day it was locked, unless canReopenAccounts is set.
						if (DateLocked != null && DateLocked.Value.Date != DateTime.Now.Date && !canReopenAccounts)
						{
							throw new ObjectIsLockedException(this, true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Event handler, fires directly after a document status has been changed.
		/// </summary>
		/// <param name="newStatus">Status changed to <see cref="DocumentStatus"/>.</param>
		/// <param name="oldStatus">Status changed from <see cref="DocumentStatus"/>.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
		{
			if (newStatus == DocumentStatus.Draft)
			{
				DateLocked = null;
			}

			// Closes the document together with the registered deposits.
			if (newStatus == DocumentStatus.Sent && RegisteredDeposits.Any())
			{
				//If the document is sent already (status is changed from draft to sent) we need to save the customer name
				//so that we can always use the name, even if the customer changes name later.
				CustomerName = Customer.Name;
				CustomerNameWithSalutationBase = Customer.NameWithSalutation;

				var accountService = Session.GetService<AccountService>();
				var accountEntries = new List<IAccountEntry> {this};
				accountEntries.AddRange(RegisteredDeposits.OfType<Payment>());
				accountService.ClosePartialEntries(accountEntries);
			}

			// Deposits are unlinked on cancel or reopen, so they are not closed against the
			// document again later.
			if (newStatus == DocumentStatus.Cancelled || newStatus == DocumentStatus.Draft)
			{
				RegisteredDeposits.Clear();
			}
		}

		/// <summary>
		/// Adds a document to CompanyProfile.ScheduledDocuments unless every send provider has mode Manual.
		/// </summary>
		/// <param name="document">Document that is to be scheduled for sending.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static void ScheduleDocumentForSending(Document document)
		{
			// When there are no send providers, All returns true, so the document is not
			// scheduled.
			if (document.CompanyProfile.SendProviders.All(sp => sp.SendMode == Common.CommonService.SendMode.Manual))
			{
				//If every send provider has mode Manual, the document should not be scheduled for sending.
				return;
			}

			// The Contains check keeps each document in the list no more than once.
			if (!document.CompanyProfile.ScheduledDocuments.Contains(document))
			{
				document.CompanyProfile.ScheduledDocuments.Add(document);
			}
		}

		/// <summary>
		/// Removes a document from CompanyProfile.ScheduledDocuments if it is present.
		/// </summary>
		/// <param name="document">Document that is to be removed from the ScheduledDocuments list.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static void UnscheduleDocumentForSendProvidersOnExit(Document document)
		{
			if (document.CompanyProfile.ScheduledDocuments.Contains(document))
			{
				document.CompanyProfile.ScheduledDocuments.Remove(document);
			}
		}

		/// <summary>
		/// Event handler, fires directly after the document is created.
		/// </summary>
		/// <param name="companyProfile">The current company profile.</param>
		/// <param name="numberSeries">Numbering series that the document should belong to.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries)
		{
			OnCreate(companyProfile, numberSeries, 0);
		}

		/// <summary>
		/// Event handler, fires directly after the document is created.
		/// </summary>
		/// <param name="companyProfile">The current company profile.</param>
		/// <param name="numberSeries">Numbering series that the document should belong to.</param>
		/// <param name="number">Requested document number</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries, int number)
		{
			base.OnCreate(companyProfile, numberSeries, number);

			// Message3 is not set on creation. It only gets its default through OnChangeCustomer.
			Language = GetDefaultLanguage(Customer);
			Message1 = GetDefaultMessage1(Customer) ?? string.Empty;
			Message2 = GetDefaultMessage2(Customer) ?? string.Empty;
			DocumentLayout = GetDefaultDocumentLayout(Customer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSetProperty(string name, Culture culture, object value)
		{
			// Only an address snapshot may be stored on a document, so later edits to the
			// customer's address do not change documents already issued. A null value is allowed.
			if (name == "Address" && value !=null && ((Address)value).IsSnapshot == false)
			{
				throw new InvalidOperationException("The address is not a snapshot");
			}
		
			base.OnSetProperty(name, culture, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, Culture culture, object value)
		{
			// If the customer reference is edited directly on a copy, that value is kept and no
			// longer cleared by the next customer change.
			if (name == "CustomerReference")
			{
				if (_clearCustomerRefOnCustomerChange)
				{
					_clearCustomerRefOnCustomerChange = false;
				}
			}

			base.OnPropertyChanged(name, culture, value);
		}

		/// <summary>
		/// Gets the collection of documents related to the document.
		/// </summary>
		/// <returns>List of related documents.</returns>
		/// <remarks>
		/// This method returns a list of all documents where the document is a source, and source documents of those documents.
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<Voucher> GetAllRelatedDocuments()
		{
			var relatedDocs = new List<Voucher>();
			// This is a breadth-first walk in both directions. The start document is excluded, and
			// the queue and visited checks stop cycles. Only the first-level entries can be
			// non-Document vouchers.
			var queue = new Queue<Voucher>(Utils.EnumerateEnumerators(Sources, RelatedDocuments));

			while (queue.Count > 0)
			{
				var doc = queue.Dequeue();

				if (doc == null) continue;

				relatedDocs.Add(doc);

				if (doc is Document)
				{
					var listDoc = (Document)doc;
					if (listDoc.Sources != null)
					{
						foreach (Document innerDoc in listDoc.Sources)
						{
							if (!relatedDocs.Contains(innerDoc) && !queue.Contains(innerDoc) && innerDoc != this)
							{
								queue.Enqueue(innerDoc);
							}
						}
					}

					if (listDoc.RelatedDocuments != null)
					{
						foreach (Document innerDoc in listDoc.RelatedDocuments)
						{
							if (!relatedDocs.Contains(innerDoc) && !queue.Contains(innerDoc) && innerDoc != this)
							{
								queue.Enqueue(innerDoc);
							}
						}
					}
				}
			}

			return relatedDocs;
		}

		/// <summary>
		/// Test if document has related documents, i.e. source documents or documents where document is source.
		/// </summary>
		/// <returns><b>true</b> if document is related to another document.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool HasRelatedDocuments()
		{
			return Sources.Count > 0 || RelatedDocuments.Count > 0;
		}

		/// <summary>
		/// Copies this entity into a new entity of the same type.
		/// </summary>
		/// <param name="numberSeries">Numbering series of the copy.</param>
		/// <param name="keepRelation">
		/// 	<b>true</b> to create a relation from the copy to the source.
		/// </param>
		/// <param name="negatives"><b>true</b> to negate quantities in the copy; otherwise, <b>false</b>.</param>
		/// <param name="copyMessages">If null, only Emplyee and Customer messages are copied. If true, all message fields are copied. If false, no message fields are copied.</param>
		/// <returns>Document that was copied.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Document Copy(NumberSeries numberSeries, bool keepRelation, bool negatives, bool? copyMessages)
		{
			var document = CreateEmptyCopy(numberSeries, Type.SourceType, keepRelation);

			CopyContent(document, negatives, copyMessages);

			// The flag is set after CopyContent, so customer changes made while copying do not
			// clear the copied reference. Only a later customer change will clear it.
			if (!String.IsNullOrEmpty(CustomerReference))
			{
				document._clearCustomerRefOnCustomerChange = true;
			}

			return document;
		}

		/// <summary>
		/// Copies field values, except for properties containing "Date".
		/// </summary>
		/// <param name="targetDocument">Document to copy values to.</param>
		/// <param name="negatives"><b>true</b> to negate quantities in the copy; otherwise, <b>false</b>.</param>
		/// <param name="copyMessages">If null, only Employee and Customer messages are copied. If true, all message fields are copied. If false, no message fields are copied.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void CopyFields(Document targetDocument, bool negatives, bool? copyMessages)
		{
			if (targetDocument == null)
			{
				throw new ArgumentNullException("targetDocument");
			}

			foreach (Field field in Type.Fields)
			{
				Field targetField = targetDocument.Type.Fields[field.Name];
				if (targetField == null || !CopyField(field, copyMessages))
				{
					continue;
				}

				// DocumentLayout is only copied between documents of the same type.
				if (field.Name == "DocumentLayout" && Type != targetDocument.Type)
				{
					continue;
				}
				// When negating, only decimal quantities are negated. Any other type is copied as
				// it is.
				if (field.Name == "Quantity" && negatives)
				{
					targetDocument.SetProperty(field.Name, GetProperty(field.Name) is decimal
					                                       ? -(decimal) GetProperty(field.Name)
					                                       : GetProperty(field.Name));
				}
				else
				{
					targetDocument.SetProperty(field.Name, (GetProperty(field.Name)));
				}
			}
		}

		/// <summary>
		/// Checks if a <see cref="Field"/> is to be copied or not. This is here so it is easy to override in children.
		/// </summary>
		/// <param name="f"><see cref="Field"/> that is checked.</param>
		///  <param name="copyMessages">To override, from a UI. If set to false, message fields are not copied.</param>
		/// <returns>Checks if field is to be copied.</returns>
		[MethodImpl(MethodImplOptions.NoInlining), Transactional(TransactionMode.Inherits)]
		protected virtual bool CopyField(Field f, bool? copyMessages)
		{
			// When copyMessages is false, the PairTo check is not applied, and Message1 to
			// Message3 are left out as well. Status, Sources, QuoteStatus, date fields and base
			// entity fields are always skipped.
			if (copyMessages == false)
			{
				return !Domain.Types[typeof(EntityBase)].Fields.Contains(f) && f.PropertyInfo.CanWrite
					   && f.Name != "Status" && !f.Name.Contains("Date") && f.Name != "Sources" && f.Name != "Message1"
					   && f.Name != "Message2" && f.Name != "Message3" && f.Name != "QuoteStatus";
			}

			return !Domain.Types[typeof(EntityBase)].Fields.Contains(f) && Type.GetPairTo(f) == null
				   && f.PropertyInfo.CanWrite
				   && f.Name != "Status" && !f.Name.Contains("Date") && f.Name != "Sources" && f.Name != "QuoteStatus";
		}

		/// <summary>
		/// Copies content from this document to another document.
		/// </summary>
		/// <param name="targetDocument">Document that is to copy all data to.</param>
		/// <param name="negatives"><b>true</b> to negate quantities in the copy; otherwise, <b>false</b>.</param>
		/// <param name="copyMessages">If null, only Employee and Customer messages are copied. If true, all message fields are copied. If false, no message fields are copied.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void CopyContent(Document targetDocument, bool negatives, bool? copyMessages)
		{
			CopyFields(targetDocument, negatives, copyMessages);
			// Attachments are recreated only when the target is an invoice. New attachment objects
			// are made that point to the same file path.
			if (targetDocument is Invoice)
			{
				foreach (DocumentAttachment a in Attachments)
				{
					Create.DocumentAttachment(targetDocument.Attachments, a.FilePath, a.Title);
				}
			}
		}

		/// <summary>
		/// Creates a copy of the document of the same type, without copying content.
		/// </summary>
		/// <param name="type">Type of created copy.</param>
		/// <param name="numberSeries">Numbering series of the copy.</param>
		/// <returns>Empty document of specified type.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual Document CreateEmptyCopy(NumberSeries numberSeries, System.Type type)
		{
			return CreateEmptyCopy(numberSeries, type, true);
		}

		/// <summary>
		/// Creates a copy of the document of the same type, without copying content. 
		/// Optionally preserving a relation to the original document.
		/// </summary>
		/// <param name="type">Type of created copy.</param>
		/// <param name="numberSeries">Numbering series of the copy.</param>
		/// <param name="keepRelation"><b>true</b> to create a relation from the copy to the source.</param>
		/// <returns>Empty document of specified type.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual Document CreateEmptyCopy(NumberSeries numberSeries, System.Type type, bool keepRelation)
		{
			var document = (Document)Session.CreateObject(type, CompanyProfile, numberSeries);

			if (keepRelation)
			{
				// Updates caches for containing accountentries.
				foreach (var doc in GetAllRelatedDocuments())
				{
					Session.GetService<EventService>().ChangedEvent(doc);
				}


				document.Sources.Add(this);
			}

			return document;
		}

		/// <summary>
		/// Checks if a SendProviderActions contains SendProvider with specified Key.
		/// </summary>
		/// <param name="sendProviderKey">SendProvider key to check.</param>
		/// <returns>True if SendProviderActions contains SendProvider identified by passed key.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool ContainsSendProviderAction(string sendProviderKey)
		{
			// This is an exact key match. A null key only matches actions that have no provider.
			return SendProviderActions.Any(a => a.SendProvider == sendProviderKey);
		}
	}
}
