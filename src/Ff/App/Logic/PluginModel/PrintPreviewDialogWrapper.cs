/*
 * Adapts a print preview controller to the plugin-facing dialog interface. The constructor
 * subscribes to the controller's Exported and Printed events and to the Closed event of the
 * preview window. Each handler re-raises the event as the wrapper's own event, with the wrapper as
 * sender and the event args passed on unchanged.
 */
using System;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Reporting;

namespace Alrato.Ff.App.Logic.PluginModel {
  public class PrintPreviewDialogWrapper : Alrato.Ff.App.Api.IPrintPreviewDialog {
    private readonly PrintPreviewController _printPreviewController;
    
    public PrintPreviewDialogWrapper(PrintPreviewController printPreviewController) {
      _printPreviewController = printPreviewController;
      _printPreviewController.Exported += OnExported;
      _printPreviewController.Printed += OnPrinted;
      // The controller's View, its FormController and that controller's View must all be non-null
      // here.
      _printPreviewController.View.FormController.View.Closed += OnClosed;
    }

    void OnClosed(object sender, EventArgs e) {
      // Copying the event into a local makes the null check and the call see the same delegate.
      var handler = Closed;
      if (handler != null) {
        handler(this, e);
      }
    }

    void OnExported(object sender, EventArgs e) {
      var handler = Exported;
      if (handler != null) {
        handler(this, e);
      }
    }

    void OnPrinted(object sender, EventArgs e) {
      var handler = Printed;
      if (handler != null) {
        handler(this, e);
      }
    }

    #region IPrintPreviewDialog:

    public event EventHandler Closed;

    public event EventHandler Printed;

    public event EventHandler Exported;
    #endregion
  }
}
