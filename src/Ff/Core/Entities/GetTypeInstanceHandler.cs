/*
 * Delegates that create an instance, or read a value from an instance.
 */
namespace Alrato.Ff.Core.Entities
	{
	public delegate TType GetTypeInstanceHandler<TType>();

	public delegate TValue GetTypeMemberValueHandler<TValue, TType>(TType options);
	}
