namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// An area of the main window, e.g. the invoices screen, that a plug-in can show or hide.
    /// </summary>
    public interface IGuiArea
    {
        string Name { get; }
        bool IsVisible { get; set; }
        IGuiAreaCollection Areas { get; }
    }
}
