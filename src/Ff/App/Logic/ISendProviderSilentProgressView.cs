namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// Progress view of a send provider run that sends the scheduled documents without asking.
	/// </summary>
	public interface ISendProviderSilentProgressView : Shared.IProgressView
	{
	}
}
