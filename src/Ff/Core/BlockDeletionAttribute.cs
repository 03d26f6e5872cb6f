using System;

namespace Alrato.Ff.Core
{
	/// <summary>
	/// Marks a persistent reference whose target may not be deleted while this object still refers
	/// to it. BlockDeletionService reads the mark from the field when the reference is cleared by
	/// the removal of its target, and refuses that removal with ObjectIsInUseException.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public sealed class BlockDeletionAttribute : Attribute
	{
	}
}
