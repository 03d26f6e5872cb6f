/*
 * Carries a request to resolve a named function within a document report context. Value is the
 * only settable member, so a handler can replace the initial value it was given.
 */
using System;
using PerpetuumSoft.Reporting.Rendering;

namespace Alrato.Ff.Core.Reporting
{
    public class ResolveFunctionEventArgs : EventArgs
    {
        public DocumentReportContext Context { get; private set; }

        public string FunctionName { get; private set; }

        public string Value { get; set; }

        public ResolveFunctionEventArgs(DocumentReportContext context, string functionName, string value)  
            
        {
            Context = context;
            FunctionName = functionName;
            Value = value;
        }

    }
}
