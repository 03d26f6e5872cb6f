/*
 * Logo placement options: Hide is zero, then Left, Center and Right.
 */
using DataObjects.NET;

namespace Alrato.Ff.Core.Entities
	{
	public enum LogoAlignment
		{
		Hide = 0,

		Left = 1,

		Center = 2,

		Right = 3
		}
	}
