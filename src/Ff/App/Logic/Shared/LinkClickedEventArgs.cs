namespace Alrato.Ff.App.Logic.Shared
{
	using System;

	/// <summary>
	/// Passes the event arguments when a document Link is clicked.
	/// </summary>
	public class LinkClickedEventArgs : EventArgs
	{
		/// <summary>
		/// linkRef and linkText are fixed when the object is built, while openLink and
		/// addToVisitedLinks can be changed by handlers.
		/// </summary>
		private readonly string linkRef;
		private readonly string linkText;
		/// <summary>
		/// Handlers can set this to false to stop the link from opening.
		/// </summary>
		private bool openLink;
		/// <summary>
		/// This flag only counts once the link has been opened, as the constructor's parameter
		/// description says.
		/// </summary>
		private bool addToVisitedLinks;

		/// <summary>
		/// Initializes new instance of the <see cref="LinkClickedEventArgs"/> class.
		/// </summary>
		/// <param name="linkRef">The URI reference.</param>
		/// <param name="linkText">The link text (if specified).</param>
		/// <param name="openLink"><b>true</b> if open the link; otherwise, <b>false</b>.</param>
		/// <param name="addToVisitedLinks"><b>true</b> if add to visited links after opening; otherwise, <b>false</b>.</param>
		public LinkClickedEventArgs(string linkRef, string linkText, bool openLink, bool addToVisitedLinks)
		{
			this.linkRef = linkRef;
			this.linkText = linkText;
			this.openLink = openLink;
			this.addToVisitedLinks = addToVisitedLinks;
		}

		#region Properties

		/// <summary>
		/// Gets the URI reference.
		/// </summary>
		/// <value>The URI reference.</value>
		public string LinkRef
		{
			get { return this.linkRef; }
		}

		/// <summary>
		/// Gets the link text (if specified).
		/// </summary>
		/// <value>The link text (if specified).</value>
		public string LinkText
		{
			get { return this.linkText; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to open the link.
		/// </summary>
		/// <value><b>true</b> if open the link; otherwise, <b>false</b>.</value>
		public bool OpenLink
		{
			// A handler may change this value, so whoever raised the event should read it only
			// after all handlers have returned.
			get { return this.openLink; }
			set { this.openLink = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to add to visited links after opening.
		/// </summary>
		/// <value><b>true</b> if add to visited links after opening; otherwise, <b>false</b>.</value>
		public bool AddToVisitedLinks
		{
			get { return this.addToVisitedLinks; }
			set { this.addToVisitedLinks = value; }
		}

		#endregion
	}
}
