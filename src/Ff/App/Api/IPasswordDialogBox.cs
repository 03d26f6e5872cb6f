using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// Asks for the password that encrypts the online backup of the database.
    /// </summary>
    public interface IPasswordDialogBox : IView, IControlView
    {
        /// <summary>
        /// The account the backup belongs to; shown to the user.
        /// </summary>
        Credentials Credentials { get; set; }

        string Password { get; set; }

        /// <summary>
        /// True when the user asked not to be asked again.
        /// </summary>
        bool DoNotShowThisMessage { get; }
    }
}
