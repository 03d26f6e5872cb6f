/*
 * Print preview that shows a reporting Document. Print and Export return a bool and pass back
 * printer settings or a file name through out parameters.
 */
using System.Drawing.Printing;
using PerpetuumSoft.Reporting.DOM;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IPrintPreviewView : IView
	{
		PrintPreviewController Controller { get; }
		void ShowDocument(Document document);
		bool Print(out PrinterSettings settings);
		bool Export(string suggestedFileName, out string fileName);
	}
}
