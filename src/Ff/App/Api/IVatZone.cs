/*
 * A VAT zone as a plug-in sees it, identified by its name.
 */
namespace Alrato.Ff.App.Api
{
    public interface IVatZone : IEntity
    {
        string Name { get; }
    }
}
