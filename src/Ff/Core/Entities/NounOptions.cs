/*
 * Combinable flags that set a noun's number, its place in a sentence and whether it is specific.
 */
using System;

namespace Alrato.Ff.Core.Entities
	{
	[Flags]
	public enum NounOptions
		{
		Single = 1,

		Plural = 2,


		InSentence = 4,

		BeginSentence = 8,


		Specific = 16,

		Unspecific = 32
		}
	}
