namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// Start-up choice of the database: locate an existing file or create a new one.
	/// </summary>
	public interface ISelectDatabaseView : IView, IControlView
	{
		new SelectDatabaseController Controller { get; }

		/// <summary>
		/// Path of the existing database to open.
		/// </summary>
		string LocatePath { get; set; }

		/// <summary>
		/// Path of the database to create.
		/// </summary>
		string CreatePath { get; set; }

		/// <summary>
		/// True when the user chose to open an existing database.
		/// </summary>
		bool IsLocatingDatabase { get; }
	}
}
