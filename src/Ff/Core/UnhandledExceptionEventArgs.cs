/*
 * Declares a delegate that takes a status string and returns nothing.
 */
namespace Alrato.Ff.Core
{
	public delegate void UpdateStatusHandler(string status);
}
