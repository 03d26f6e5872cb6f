/*
 * Binds the generic document repository to quotes, passing the plugin bridge to its base.
 */
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;
using Invoice = Alrato.Ff.Core.Entities.Invoice;

namespace Alrato.Ff.App.Logic.PluginModel {
  public class QuoteRepository: DocumentRepository<IQuote, Core.Entities.Quote>, IQuoteRepository {
    public QuoteRepository(PluginBridge bridge)
      : base(bridge) {
    }
  }
}
