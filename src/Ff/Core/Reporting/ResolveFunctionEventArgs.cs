using System;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Reporting
{
	/// <summary>
	/// Resolve report function event arguments.
	/// </summary>
	public class ResolveFunctionEventArgs : EventArgs
	{
		/// <summary>
		/// Gets report context. 
		/// </summary>
		public DocumentReportContext Context { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

		/// <summary>
		/// Gets name of function to resolve.
		/// </summary>
		public string FunctionName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

		/// <summary>
		/// Gets or sets value of function.
		/// </summary>
		public string Value { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// Creates instance of ResolveFunctionEventArgs.
		/// </summary>
		/// <param name="context">Current report context.</param>
		/// <param name="functionName">Function to resolve.</param>
		/// <param name="value">Value.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResolveFunctionEventArgs(DocumentReportContext context, string functionName, string value)
		{
			// Context and function name are fixed at creation; only Value can be changed by a
			// handler.
			Context = context;
			FunctionName = functionName;
			// Holds the initial value; a handler replaces it to supply the resolved function
			// result.
			Value = value;
		}
	}
}
