/*
 * Event data that pairs a DataObject with a flag telling whether it passed validation; the
 * constructor sets both values, and both properties can still be set afterward.
 */
using System;
using DataObjects.NET;
using System.Runtime.CompilerServices;

namespace Alrato.Data.Query
{
	public class ValidateObjectArgs : EventArgs
	{
        private bool isValid;

        private DataObject obj;

		[MethodImpl (MethodImplOptions.NoInlining)]
		public ValidateObjectArgs(DataObject _object, bool isValid)
		{ 
			Object = _object; 
			IsValid = isValid;
		}

		public bool IsValid
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get { return isValid; }
			[MethodImpl (MethodImplOptions.NoInlining)]
			set { isValid = value; }
		}

		public DataObject Object
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get { return obj; }
			[MethodImpl (MethodImplOptions.NoInlining)]
			set { obj = value; }
		}
	}
}
