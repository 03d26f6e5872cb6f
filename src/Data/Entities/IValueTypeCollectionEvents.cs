using DataObjects.NET;

namespace Alrato.Data.Entities
{
	/// <summary>
	/// Implemented by owners that want to hear about changes of their value-type collections.
	/// </summary>
	public interface IValueTypeCollectionEvents
	{
		void OnValueTypeCollectionChanged(ValueTypeCollection collection);
	}
}
