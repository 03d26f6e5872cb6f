/*
 * Lists report output targets; the delegate builds a report document for a given target.
 */
namespace Alrato.Ff.Core.Reporting
	{
	public enum RenderTarget
		{
		Unknown,

		Printer,

		Preview,

		Pdf
		}

	public delegate PerpetuumSoft.Reporting.DOM.Document RenderDocumentHandler(RenderTarget renderTarget);
	}
