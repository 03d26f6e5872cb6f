/*
 * A reminder: a document adding no members and, unlike sales documents, no item lines.
 */
namespace Alrato.Ff.App.Api
{
    public interface IReminder : IDocument
    {
    }
}
