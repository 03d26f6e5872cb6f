using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Services;
using Alrato.Common.Exceptions;
using Alrato.Common.Threading;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents a <see cref="ReminderTerms"/> entity.
	/// </summary>
	[Serializable]
	public abstract class ReminderTerms : SnapshotBase
	{
		#region Properties

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		[Length(50)]
		public abstract string Name { [CoverMethod] get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the translatable title.
		/// </summary>
		/// <value>The title.</value>
		[Translatable, Nullable, Length(50)]
		public virtual string Title
		{
			[CoverMethod]
			get { return GetTranslatableProperty("Title"); }
			[CoverMethod]
			set { SetProperty("Title", value); }
		}

		/// <summary>
		/// Gets or sets the number series.
		/// </summary>
		/// <value>The number series.</value>
		[BlockDeletion, Nullable(false)]
		public abstract NumberSeries NumberSeries { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the fee 
		/// </summary>
		/// <value>The fee</value>
		public abstract decimal Fee { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the interest rate.
		/// </summary>
		/// <value>The interest rate.</value>
		public abstract decimal InterestRate { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the interest rate in %.
		/// </summary>
		/// <value>The interest rate in %.</value>
		[NotPersistent]
		public virtual decimal InterestRatePercent
		{
			[CoverMethod]
			get { return InterestRate * 100M; }
			[CoverMethod]
			set { InterestRate = value / 100M; }
		}

		/// <summary>
		/// Gets or sets the optional maximum credit days, e.g. altogether 14 days after invoice date. 
		/// </summary>
		/// <value>The maximum credit days.</value>
		public abstract int? DaysCredit { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the message.
		/// The message to show to customers on the reminder document. Mostly used with <see cref="ReminderProcessType.AccountStatement"/>.
		/// </summary>
		/// <value>The message.</value>
		[SqlType(SqlType.Text)]
		public abstract string Message1 { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the message.
		/// The message to show to customers on the reminder document. Mostly used with <see cref="ReminderProcessType.AccountStatement"/>.
		/// </summary>
		/// <value>The message.</value>
		[SqlType(SqlType.Text)]
		public abstract string Message2 { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the message.
		/// The message to show to customers on the reminder document. Mostly used with <see cref="ReminderProcessType.AccountStatement"/>.
		/// </summary>
		/// <value>The message.</value>
		[SqlType(SqlType.Text)]
		public abstract string Message3 { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the layout.
		/// </summary>
		/// <value>The layout.</value>
		[BlockDeletion, Nullable(false)]
		public abstract ReminderLayout Layout { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the Email template.
		/// </summary>
		/// <value>The Email template.</value>
		[BlockDeletion, Nullable(false)]
		public abstract EmailTemplate EmailTemplate { get; [CoverMethod] set; }

		#endregion

		#region DataObject methods

		/// <summary>
		/// Called when creating a new <see cref="ReminderTerms"/>.
		/// </summary>
		/// <param name="collection">The collection.</param>
		/// <param name="name">The name of the reminder terms.</param>
		/// <exception cref="ArgumentNullException"><c>collection</c> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentException"><c>collection.Owner</c> is no <see cref="CompanyProfile"/>.</exception>
		[CoverMethod]
		protected virtual void OnCreate(DataObjectCollection<ReminderTerms> collection, string name)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}

			// The owner must be a company profile because the default layout, e-mail template and
			// reminder number series are all taken from it.
			var company = collection.Owner as CompanyProfile;
			if (company == null)
			{
				throw new ArgumentException("collection.Owner is no CompanyProfile", "collection");
			}

			OnCreate(company);

			Name = name;
			Title = name;
			// Takes the first layout and e-mail template of the company; an empty list here fails
			// the creation, since both references are non-nullable.
			Layout = company.ReminderLayouts[0];
			EmailTemplate = company.EmailTemplates[0];

			NumberSeries = Lookup.NumberSeries(company, NumberSeriesType.Reminder);
			// Null means no maximum credit days; the limit is optional.
			DaysCredit = null;

			// The object is added to the collection only after all required references are set.
			collection.Add(this);
		}

		/// <summary>
		/// Called before setting the value for a property.
		/// </summary>
		/// <param name="name">Name of the property.</param>
		/// <param name="culture">The property culture.</param>
		/// <param name="value">The value being set.</param>
		[CoverMethod]
		protected override void OnPropertyChanged(string name, Culture culture, object value)
		{
			// Recalculation only runs on snapshots that are neither being created nor removed, so
			// initial values set during creation and teardown do not touch reminders.
			if (IsSnapshot && !IsCreating && !IsRemoving)
			{
				// Only Fee and InterestRate feed into reminder amounts; other property changes
				// leave referencing reminders as they are.
				if (name == "Fee" || name == "InterestRate")
				{
					// recalculate amounts for all referencing reminders
					foreach (Reminder reminder in Session.GetService<ReferenceSearchService>().FindReferers(typeof(Reminder), this))
					{
						// Every reminder referencing these terms is recalculated before the base
						// handler runs, so reminders reflect the new fee or rate.
						reminder.Recalculate();
					}
				}
			}

			base.OnPropertyChanged(name, culture, value);
		}

		#endregion

		#region Snapshot methods

		/// <summary>
		/// Creates a read-only snapshot of the whole aggregate or only of this object.
		/// </summary>
		/// <returns><see cref="DataObject"/>[*] containing a snapshot or snapshots.</returns>
		[CoverMethod, Transactional(TransactionMode.Mandatory)]
		public new ReminderTerms GetSnapshot()
		{
			// The cast holds because the base snapshot of a ReminderTerms is of the same type.
			return (ReminderTerms)base.GetSnapshot();
		}

		/// <summary>
		/// Creates a private writable snapshot of this instance and all owned objects or only this instance.
		/// </summary>
		/// <returns>A <see cref="DataObject"/> containing a snapshot.</returns>
		[CoverMethod, Transactional(TransactionMode.Mandatory)]
		public new ReminderTerms CreatePrivateSnapshot()
		{
			return (ReminderTerms)base.CreatePrivateSnapshot();
		}

		#endregion
	}
}
