/*
 * Event data that carries a list of function names: the constructor stores the caller's list
 * itself, and the private setter leaves construction as the only place it is set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Reporting
{
    public class ListFunctionsEventArgs : EventArgs
    {
        private List<string> _FunctionNames;
        public List<string> FunctionNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _FunctionNames; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _FunctionNames = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListFunctionsEventArgs(List<string> functionNames)
        {
            this.FunctionNames = functionNames;
        }
    }
}
