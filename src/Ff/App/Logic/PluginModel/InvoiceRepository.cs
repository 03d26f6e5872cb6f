using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel
{
    /// <summary>
    /// Adds nothing beyond binding DocumentRepository to IInvoice and Invoice and passing the
    /// bridge to it.
    /// </summary>
    public class InvoiceRepository : DocumentRepository<IInvoice, Invoice>, IInvoiceRepository
    {
        public InvoiceRepository(PluginBridge bridge) : base(bridge)
        {
        }

    }
}
