using System.Drawing.Printing;
using PerpetuumSoft.Reporting.Rendering;
using Document = PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// Shows and prints report documents that a plug-in has rendered.
    /// </summary>
    public interface IReporting
    {
        IPrintPreviewDialog ShowPrintPreview(Document reportDocument);
        void Print(Document reportDocument, PrinterSettings printerSettings);
        IRenderSite CreateRenderSite();
    }
}
