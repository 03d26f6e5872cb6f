using DataObjects.NET;

namespace Alrato.Data.Services
{
	/// <summary>
	/// Marks data objects whose permissions are checked per type (see TypeBasedSecurityService).
	/// </summary>
	public interface ITypeBasedSecurity
	{
		DataObjects.NET.ObjectModel.Type Type { get; }

		DataObject SecurityParent { get; }
	}
}
