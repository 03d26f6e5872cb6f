namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// An object of the application's data as a plug-in sees it. The objects handed out by the
    /// application are wrappers around its entities.
    /// </summary>
    public interface IEntity
    {
    }
}
