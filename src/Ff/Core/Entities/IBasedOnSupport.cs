/*
 * Lets an object expose the object it was based on.
 */
namespace Alrato.Ff.Core.Entities
	{
	public interface IBasedOnSupport
		{
		IBasedOnSupport BasedOn
			{
			get;
			}
		}
	}
