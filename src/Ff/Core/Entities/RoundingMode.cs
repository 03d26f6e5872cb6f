/*
 * Lists the modes an amount can be rounded with.
 */
using System;

namespace Alrato.Ff.Core.Entities
	{
	public enum RoundingMode
		{
		None,
		Half,
		Full,
		FloorHalf,
		FloorFull,
		CeilingHalf,
		CeilingFull,
		Floor5Cent,
		Ceiling5Cent
		}
	}
