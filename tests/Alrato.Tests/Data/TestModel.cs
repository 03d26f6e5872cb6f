using DataObjects.NET;

namespace Alrato.Tests.Data
{
	// Small persistent type that the query tests search (declared the way the program declares
	// its entities: an abstract class with abstract persistent properties).

	public abstract class TestInvoice : DataObject
	{
		public abstract decimal Amount { get; set; }

		protected virtual void OnCreate(decimal amount)
		{
			Amount = amount;
		}
	}
}
