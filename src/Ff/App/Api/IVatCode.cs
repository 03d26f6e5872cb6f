/*
 * A VAT code as a plug-in sees it: a name and a rate.
 */
namespace Alrato.Ff.App.Api
{
    public interface IVatCode : IEntity
    {
        string Name { get; }
        decimal Rate { get; }
    }
}
