namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// One child view of a composite view together with its name; the composite view shows one
	/// workspace at a time.
	/// </summary>
	public class Workspace
	{
		private readonly string name;
		private readonly IControlView view;

		public Workspace(string name, IControlView view)
		{
			this.name = name;
			this.view = view;
		}

		public string Name
		{
			get { return name; }
		}

		public IControlView View
		{
			get { return view; }
		}
	}
}
