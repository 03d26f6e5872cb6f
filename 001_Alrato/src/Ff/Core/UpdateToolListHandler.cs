/*
 * Declares a callback that receives a status text.
 */
namespace Alrato.Ff.Core
	{
	public delegate void UpdateStatusHandler(string status);
	}
