namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// Work that a plug-in runs inside a transaction, see <see cref="IApplication.RunInTransaction"/>.
    /// </summary>
    public delegate void TransactionalActionHandler();

    /// <summary>
    /// Runs an action for the given arguments.
    /// </summary>
    public delegate void ActionRunHandler(IActionRunArguments runArguments);

    /// <summary>
    /// Reports the progress of a running action: step <paramref name="current"/> of
    /// <paramref name="maximum"/>, with a text for the user.
    /// </summary>
    public delegate void ReportProgressHandler(int current, int maximum, string text);
}
