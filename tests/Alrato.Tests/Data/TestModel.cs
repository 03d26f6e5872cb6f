using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Tests.Data
{
	// Small persistent model used by the data-layer tests (declared the way the program declares
	// its entities: abstract classes with abstract persistent properties).

	public interface ITestDocument : IDataObject
	{
		DateTime Date { get; }
		TestCompany Company { get; }
	}

	public abstract class TestCompany : DataObject
	{
		[Length(50)]
		public abstract string Name { get; set; }

		public abstract int Number { get; set; }

		[Nullable]
		public abstract TestCompany Parent { get; set; }

		[Contained]
		[ItemType(typeof(TestInvoice))]
		[PairTo(typeof(TestInvoice), "Company")]
		public abstract DataObjectCollection<TestInvoice> Invoices { get; }

		[ItemType(typeof(TestTag))]
		public abstract DataObjectCollection<TestTag> Tags { get; }

		protected virtual void OnCreate(string name, int number)
		{
			Name = name;
			Number = number;
		}
	}

	public abstract class TestTag : DataObject
	{
		[Length(20)]
		public abstract string Code { get; set; }

		protected virtual void OnCreate(string code) { Code = code; }
	}

	public abstract class TestInvoice : DataObject, ITestDocument
	{
		public abstract TestCompany Company { get; set; }

		public abstract DateTime Date { get; set; }

		public abstract decimal Amount { get; set; }

		public abstract bool Paid { get; set; }

		[Length(200), Nullable]
		public abstract string Note { get; set; }

		[Contained]
		[ItemType(typeof(TestLine))]
		[PairTo(typeof(TestLine), "Invoice")]
		public abstract DataObjectCollection<TestLine> Lines { get; }

		[NotPersistent]
		public int CreateCalls;

		/// <summary>Sets a new amount; a negative one fails after the change, which the transaction undoes.</summary>
		[Transactional(TransactionMode.Required)]
		public virtual void ChangeAmount(decimal amount)
		{
			Amount = amount;
			if (amount < 0)
				throw new ArgumentOutOfRangeException("amount");
		}

		protected virtual void OnCreate(TestCompany company, DateTime date, decimal amount)
		{
			CreateCalls++;
			Company = company;
			Date = date;
			Amount = amount;
		}
	}

	public abstract class TestCreditNote : TestInvoice
	{
		[NonIndexedReference(OnTargetRemove = OnRemoveAction.Deny)]
		public abstract TestInvoice Corrects { get; set; }

		protected virtual void OnCreate(TestInvoice corrects, decimal amount)
		{
			OnCreate(corrects.Company, corrects.Date, -amount);
			Corrects = corrects;
		}
	}

	public abstract class TestLine : DataObject
	{
		public abstract TestInvoice Invoice { get; set; }

		[Length(100)]
		public abstract string Description { get; set; }

		protected virtual void OnCreate(TestInvoice invoice, string description)
		{
			Description = description;
			invoice.Lines.Add(this);
		}
	}
}
