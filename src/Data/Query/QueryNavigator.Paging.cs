using System.Runtime.CompilerServices;

namespace Alrato.Data.Query {
	public partial class QueryNavigator {
		/// <summary>
		/// Goes to the first page of the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FirstPage() {
			CurrentPageIndex = 0;
		}
	}
}
