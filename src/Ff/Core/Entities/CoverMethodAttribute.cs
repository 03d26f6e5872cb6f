using System;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Marks a constructor, method or accessor of an entity whose code is covered by the
	/// persistent class built at run time, so the body written here runs for the persistent
	/// object as well. With Inline the body is meant to run in place of a separate call.
	/// </summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class CoverMethodAttribute : Attribute
	{
		/// <summary>
		/// True when the covered body is run inline.
		/// </summary>
		public bool Inline { get; set; }
	}
}
