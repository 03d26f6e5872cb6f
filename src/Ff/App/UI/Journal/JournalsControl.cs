using System;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.Localization;

using Infragistics.Win.UltraWinTabControl;

namespace Alrato.Ff.App.UI.Journal
{
	/// <summary>
	/// The journals section of the main window: one tab per journal.
	/// </summary>
	public partial class JournalsControl : ControlBase, IJournalsView
	{
		/// <summary>
		/// The journals stay null until their tab is first activated or their controller is asked
		/// for; GetView fills the field through the ref argument and reuses it afterwards.
		/// </summary>
		private DocumentsJournalControl documentsView;
		private AccountEntriesControl accountEntriesView;
		private TurnoverJournalControl turnoverView;
		private QuotesControl quotesView;

		public JournalsControl()
		{
			InitializeComponent();

			// The localized captions replace the designer text.
			this.tabControl.Tabs["Documents"].Text = Dialogs.TabDocumentJournal;
			this.tabControl.Tabs["AccountEntries"].Text = Dialogs.TabAccountJournal;
			this.tabControl.Tabs["Turnover"].Text = Dialogs.TabTurnover;
			this.tabControl.Tabs["Quotes"].Text = Dialogs.TabQuotes;
		}

		#region ControlBase implementation

		protected override ControlControllerBase CreateController()
		{
			return new JournalsController(this);
		}

		/// <summary>
		/// Hides the base property with the typed controller; the cast holds because
		/// CreateController always returns a JournalsController.
		/// </summary>
		public new JournalsController Controller
		{
			get { return (JournalsController) base.Controller; }
		}

		#endregion

		#region IJournalsView Members

		public DocumentsJournalController DocumentsController
		{
			get { return ((IDocumentsJournalView) GetDocumentsView()).Controller; }
		}

		public AccountEntriesController AccountEntriesController
		{
			get { return ((IAccountEntriesView) GetAccountEntriesView()).Controller; }
		}

		public TurnoverJournalController TurnoverController
		{
			get { return ((ITurnoverJournalView) GetTurnoverView()).Controller; }
		}

		/// <summary>
		/// True once the journal exists, so background callers do not build it off the UI thread.
		/// </summary>
		public bool TurnoverControllerIsAvailableForSendProviders
		{
			get { return this.turnoverView != null; }
		}

		public bool AccountEntriesControllerIsAvailableForSendProviders
		{
			get { return this.accountEntriesView != null; }
		}

		#endregion

		#region ICompositeView Members

		/// <summary>
		/// Selecting the tab raises ActiveTabChanged, which creates the journal on first use.
		/// </summary>
		public void Activate(IControlView view)
		{
			this.tabControl.SelectedTab = GetTab(view);
		}

		/// <summary>
		/// Views are matched by reference against the journal fields, so only created journals
		/// count; any other view throws.
		/// </summary>
		private UltraTab GetTab(IControlView view)
		{
			if (view != null)
			{
				if (ReferenceEquals(view, this.documentsView))
					return this.tabControl.Tabs["Documents"];
				if (ReferenceEquals(view, this.accountEntriesView))
					return this.tabControl.Tabs["AccountEntries"];
				if (ReferenceEquals(view, this.turnoverView))
					return this.tabControl.Tabs["Turnover"];
				if (ReferenceEquals(view, this.quotesView))
					return this.tabControl.Tabs["Quotes"];
			}
			throw new ArgumentException("Not a valid view", "view");
		}

		/// <summary>
		/// Reports the tab's visibility, not the journal's own.
		/// </summary>
		public bool IsVisible(IControlView view)
		{
			return GetTab(view).Visible;
		}

		/// <summary>
		/// Hides or shows the tab; the journal, if created, is kept.
		/// </summary>
		public void SetVisible(IControlView view, bool visible)
		{
			GetTab(view).Visible = visible;
		}

		/// <summary>
		/// Leaves no journal selected.
		/// </summary>
		public void RemoveActivePresenter()
		{
			this.tabControl.SelectedTab = null;
		}

		public void ActiveWorkspaceChanged(Workspace workspace)
		{
			Activate(workspace.View);
		}

		#endregion

		#region Views

		private DocumentsJournalControl GetDocumentsView()
		{
			return GetView(FormController, ref this.documentsView, this.tabControl.Tabs["Documents"].TabPage.Controls);
		}

		private AccountEntriesControl GetAccountEntriesView()
		{
			return GetView(FormController, ref this.accountEntriesView, this.tabControl.Tabs["AccountEntries"].TabPage.Controls);
		}

		private TurnoverJournalControl GetTurnoverView()
		{
			return GetView(FormController, ref this.turnoverView, this.tabControl.Tabs["Turnover"].TabPage.Controls);
		}

		private QuotesControl GetQuotesView()
		{
			return GetView(FormController, ref this.quotesView, this.tabControl.Tabs["Quotes"].TabPage.Controls);
		}

		/// <summary>
		/// Tab keys must match the keys set in InitializeComponent; an unknown key creates no view.
		/// </summary>
		private void tabControl_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
		{
			if (e.Tab == null)
				return;

			switch (e.Tab.Key)
			{
				case "Documents":
					GetDocumentsView();
					break;
				case "AccountEntries":
					GetAccountEntriesView();
					break;
				case "Turnover":
					GetTurnoverView();
					break;
				case "Quotes":
					GetQuotesView();
					break;
			}
		}

		#endregion
	}
}
