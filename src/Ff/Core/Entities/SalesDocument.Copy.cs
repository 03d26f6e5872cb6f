using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
	public abstract partial class SalesDocument
	{
		/// <summary>
		/// Copies the document into the given number series as a new, unrelated document of the
		/// same type with the same signs; the messages are copied too (a null copyMessages
		/// behaves like true).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual SalesDocument Copy(NumberSeries numberSeries)
		{
			return (SalesDocument)Copy(numberSeries, false, false, null);
		}
	}
}
