namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// How an action shows in the toolbar of a document.
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// A button that runs the action.
        /// </summary>
        ActionThatExecutes,

        /// <summary>
        /// A menu that holds the child actions.
        /// </summary>
        Menu
    }
}
