namespace Alrato.Ff.App.Logic.Shared
{
	using Alrato.Data.Entities;
	using Alrato.Ff.Core.Entities;

	/// <summary>
	/// Controller for the phone number list.
	/// </summary>
	public class PhoneNumbersController : ControlControllerBase
	{
		/// <summary>
		/// The collection that New and Delete operate on; it is null until LoadPhoneNumbers has
		/// been called.
		/// </summary>
		private DataObjectCollection<PhoneNumber> current;

		private PhoneNumber selectedPhoneNumber;

		/// <summary>
		/// Initializes a new instance of the <see cref="PhoneNumbersController"/> class.
		/// </summary>
		/// <param name="view">The view.</param>
		public PhoneNumbersController(IPhoneNumbersView view) : base(view)
		{
		}

		/// <summary>
		/// Gets the view as PhoneNumbersView .
		/// </summary>
		/// <value>The view, as a PhoneNumbersView.</value>
		public IPhoneNumbersView View
		{
			get { return (IPhoneNumbersView)base.View; }
		}

		/// <summary>
		/// Loads the phone numbers.
		/// </summary>
		/// <param name="collection">The collection.</param>
		public void LoadPhoneNumbers(DataObjectCollection<PhoneNumber> collection)
		{
			this.current = collection;
			this.View.LoadPhoneNumbers(this.current);
		}

		/// <summary>
		/// Loads the phone numbers.
		/// </summary>
		public void LoadPhoneNumbers()
		{
			// This loads the company profile's phone numbers through the overload that takes a
			// collection, so current is set in the same way.
			this.LoadPhoneNumbers(this.Context.CompanyProfile.PhoneNumbers);
		}

		/// <summary>
		/// Creates the new phone number.
		/// </summary>
		/// <returns>A reference to the created PhoneNumber.</returns>
		public PhoneNumber CreateNew()
		{
			// The new number is created with empty values in the collection that was loaded last.
			return Create.PhoneNumber(this.current, string.Empty, string.Empty);
		}

		/// <summary>
		/// Deletes the selected phone number.
		/// </summary>
		/// <returns>true if the deletion has completed correctly.</returns>
		public bool DeleteSelectedPhone()
		{
			if (this.SelectedPhoneNumber == null)
			{
				// With no selection this still counts as success, so OnToolClick reloads the list
				// and clears the selection.
				return true;
			}

			this.ExecTransactionally(() => this.current.Remove(this.SelectedPhoneNumber));

			return true;

		}

		/// <summary>
		/// Called when a tool is clicked, the key is extracted from the tool and passed as a variable.
		/// </summary>
		/// <param name="key">The unique key of the tool.</param>
		public void OnToolClick(string key)
		{
			PhoneNumber newNumber;

			switch (key)
			{
				case "New":
					newNumber = this.CreateNew();

					// The list is reloaded first so that the new number is present in the view
					// before it gets selected.
					this.LoadPhoneNumbers(this.current);
					this.SelectedPhoneNumber = newNumber;
					break;

				case "Delete":
					if (this.DeleteSelectedPhone())
					{
						this.LoadPhoneNumbers(this.current);
						this.SelectedPhoneNumber = null;
					}

					break;
			}
		}

		/// <summary>
		/// Gets or sets the selected phone number.
		/// </summary>
		/// <value>The selected phone number.</value>
		public PhoneNumber SelectedPhoneNumber
		{
			get
			{
				return this.selectedPhoneNumber;
			}

			set
			{
				this.selectedPhoneNumber = value;
				// Every assignment, including null, is passed on to the view.
				this.View.SelectPhoneNumber(value);
			}
		}

	}
}
