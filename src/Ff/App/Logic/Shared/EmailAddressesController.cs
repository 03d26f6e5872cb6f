namespace Alrato.Ff.App.Logic.Shared
{
	using System.Collections.Generic;

	using Alrato.Data.Entities;
	using Alrato.Ff.Core.Entities;

	/// <summary>
	/// Controller for the email address list.
	/// </summary>
	public class EmailAddressesController : ControlControllerBase
	{
		/// <summary>
		/// Holds the list that New and Delete work on; it stays null until one of the
		/// LoadEmailAddresses overloads has run, so call one of them before CreateNew or
		/// DeleteSelectedEmail.
		/// </summary>
		private DataObjectCollection<EmailAddress> currentList;

		private EmailAddress selectedEmailAddress;

		/// <summary>
		/// Initializes a new instance of the <see cref="EmailAddressesController"/> class.
		/// </summary>
		/// <param name="view">The view.</param>
		public EmailAddressesController(IEmailAddressesView view) : base(view)
		{
		}

		/// <summary>
		/// Gets the view as IEmailAddressesView .
		/// </summary>
		/// <value>The view, as a IEmailAddressesView.</value>
		public IEmailAddressesView View
		{
			get { return (IEmailAddressesView)base.View; }
		}

		/// <summary>
		/// Loads the email addresses.
		/// </summary>
		/// <param name="collection">The collection.</param>
		public void LoadEmailAddresses(DataObjectCollection<EmailAddress> collection)
		{
			this.currentList = collection;
			this.View.LoadEmailAddresses(this.currentList);
		}

		/// <summary>
		/// Loads the email addresses.
		/// </summary>
		public void LoadEmailAddresses()
		{
			this.currentList = this.Context.CompanyProfile.EmailAddresses;
			this.View.LoadEmailAddresses(this.currentList);
		}

		/// <summary>
		/// Creates the new email address.
		/// </summary>
		/// <returns>A modified EmailAddress.</returns>
		public EmailAddress CreateNew()
		{
			// The new address starts with empty strings and goes into currentList, not straight
			// into the company profile, so it lands in whatever collection was loaded last.
			return Create.EmailAddress(this.currentList, string.Empty, string.Empty);
		}

		/// <summary>
		/// Deletes the selected email.
		/// </summary>
		/// <returns>true if the removal has completed successfully.</returns>
		public bool DeleteSelectedEmail()
		{
			// With nothing selected there is nothing to remove, but the method still returns true,
			// so the caller reloads the list and clears the selection anyway.
			if (this.SelectedEmailAddress == null)
			{
				return true;
			}

			// The removal runs inside a transaction through the base class; the method returns
			// true whatever happens in there.
			this.ExecTransactionally(() => this.currentList.Remove(this.SelectedEmailAddress));

			return true;
		}

		/// <summary>
		/// Called when a tool is clicked.
		/// </summary>
		/// <param name="key">The tool's key.</param>
		public void OnToolClick(string key)
		{
			EmailAddress newEmailAddress;

			switch (key)
			{
				case "New":
					newEmailAddress = this.CreateNew();
					// The list is reloaded before the new item is selected, because the view can
					// only select a row that is already in its list.
					this.LoadEmailAddresses(this.currentList);
					this.SelectedEmailAddress = newEmailAddress;

					break;
				case "Delete":
					if (this.DeleteSelectedEmail())
					{
						this.LoadEmailAddresses(this.currentList);
						this.SelectedEmailAddress = null;
					}

					break;
			}
		}

		/// <summary>
		/// Gets or sets the selected email address.
		/// </summary>
		/// <value>The selected email address.</value>
		public EmailAddress SelectedEmailAddress
		{
			get
			{
				return this.selectedEmailAddress;
			}

			set
			{
				this.selectedEmailAddress = value;
				// Setting the property also pushes the selection to the view, so setting it to
				// null clears the view's selection as well.
				this.View.SelectEmailAddress(value);
			}
		}
	}
}
