/*
 * Signature of handlers that receive an ExceptionEventArgs from a sender.
 */
namespace Alrato.Data.Exceptions
{
	public delegate void ExceptionEventHandler(object sender, ExceptionEventArgs e);
}
