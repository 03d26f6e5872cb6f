/*
 * A delivery note: an item-line document adding no members of its own.
 */
namespace Alrato.Ff.App.Api
{
    public interface IDeliveryNote : IItemsDocument
    {
    }
}
