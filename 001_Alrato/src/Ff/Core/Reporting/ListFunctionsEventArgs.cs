/*
 * Carries a list of function names as event data. The constructor stores the given list as is, and
 * only this class can reassign it.
 */
using System;
using System.Collections.Generic;

namespace Alrato.Ff.Core.Reporting
{
	public class ListFunctionsEventArgs: EventArgs
	{
		public List<string> FunctionNames { get; private set; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ListFunctionsEventArgs(List<string> functionNames)
		{
			FunctionNames = functionNames;
		}
	}
}
