/*
 * Lists backup modes; None is zero and the others follow it.
 */
namespace Alrato.Ff.Core.Entities
	{
	public enum BackupMode
		{
		None = 0,
		AlwaysAsk,
		Always
		}
	}
