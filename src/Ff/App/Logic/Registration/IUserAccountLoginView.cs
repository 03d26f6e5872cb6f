/*
 * Login form with email and password strings and a settable Step2 flag.
 */
namespace Alrato.Ff.App.Logic.Registration
{
	public interface IUserAccountLoginView : IView
	{
		string Email { get; set; }
		string Password { get; set; }
		bool Step2 { get; set; }
	}
}
