/*
 * Displays a list of VatSpecifiedAmount entries, or clears the display.
 */
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface ISalesDocumentVatSummaryView : IView, IControlView
  {
    void Show(IList<VatSpecifiedAmount> vatSummaries);
    void Clear();
  }
}
