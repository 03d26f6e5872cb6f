/*
 * Starts a new document. It loads number series for one usage type, sets the caption and chosen
 * series, and exposes the series picked automatically.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface INewDocumentView : IView, IControlView
  {
    NewDocumentController Controller { get; }
    void LoadNumberSeries(DataObjectCollection<NumberSeries> collection, NumberSeriesType usage);
    void SetCaption(string caption);
    void SetNumberSeries(NumberSeries numberSeries);
    NumberSeries AutomaticNumberSeries { get; }
  }
}
