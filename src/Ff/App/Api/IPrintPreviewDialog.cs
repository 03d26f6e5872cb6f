using System;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// A print preview window opened for a plug-in.
    /// </summary>
    public interface IPrintPreviewDialog
    {
        event EventHandler Closed;
        event EventHandler Printed;
        event EventHandler Exported;
    }
}
