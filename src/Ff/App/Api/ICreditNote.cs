/*
 * Credit note: a sales document that adds no members of its own.
 */
namespace Alrato.Ff.App.Api
{
    public interface ICreditNote : ISalesDocument
    {
    }
}
