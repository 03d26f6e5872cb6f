using System;

namespace Alrato.Ff.Core.Entities
	{
	[Flags]
	public enum NounOptions
		{
		Single,

		Plural,


		InSentence,

		BeginSentence,


		Specific,

		Unspecific
		}
	}
