/*
 * A VAT group as a plug-in sees it, identified by its name.
 */
namespace Alrato.Ff.App.Api
{
    public interface IVatGroup : IEntity
    {
        string Name { get; }
    }
}
