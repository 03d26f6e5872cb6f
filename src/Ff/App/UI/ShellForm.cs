using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Customers;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.App.Logic.Products;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Logic.Statistics;
using Alrato.Ff.App.UI.Customers;
using Alrato.Ff.App.UI.Documents;
using Alrato.Ff.App.UI.Journal;
using Alrato.Ff.App.UI.Misc;
using Alrato.Ff.App.UI.Products;
using Alrato.Ff.App.UI.Settings;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

using InfoLinkClickedEventArgs = Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs;
using ISupportDialogView = Alrato.Ff.App.Logic.Shared.ISupportDialogView;

namespace Alrato.Ff.App.UI
{
	/// <summary>
	/// The main window. It shows one section at a time (documents, journals, customers, products,
	/// statistics, settings), the company list, the warning bar and the application tools, and
	/// hands its load, shown and closing events to the <see cref="ShellController"/>.
	/// </summary>
	public partial class ShellForm : FormBase, IShellView
	{
		private const string WarningIconTag = "[WarningIcon] ";
		private static readonly Regex UrlPattern = new Regex(@"https?://\S+", RegexOptions.IgnoreCase);

		private readonly IBootStrapper bootStrapper;

		/// <summary>
		/// The section views stay null until their tab is first shown or their controller is
		/// asked for; GetView fills the field through the ref argument and reuses it afterwards.
		/// </summary>
		private DocumentsControl documentsView;
		private JournalsControl journalsView;
		private CustomersControl customersView;
		private ProductsControl productsView;
		private StatisticsControl statisticsView;
		private SettingsControl settingsView;

		private bool loaded;
		private bool loadingCompanyProfiles;

		/// <summary>
		/// Created by <see cref="BootStrapper.CreateView"/>, which passes itself as the first
		/// constructor argument.
		/// </summary>
		public ShellForm(IBootStrapper bootStrapper)
		{
			this.bootStrapper = bootStrapper;

			InitializeComponent();

			// The localized captions replace the designer text.
			this.sectionTabs.Tabs["Documents"].Text = Dialogs.TabDocuments;
			this.sectionTabs.Tabs["Journals"].Text = Dialogs.TabJournal;
			this.sectionTabs.Tabs["Customers"].Text = Dialogs.TabCustomers;
			this.sectionTabs.Tabs["Products"].Text = Dialogs.TabArticles;
			this.sectionTabs.Tabs["Statistics"].Text = Dialogs.TabStatistics;
			this.sectionTabs.Tabs["Settings"].Text = Dialogs.TabSettings;

			this.ultraToolbarsManager1.Tools["NewCompany"].SharedProps.Caption = Dialogs.RegisterNewCompanyButton;
			this.ultraToolbarsManager1.Tools["BuyLicense"].SharedProps.Caption = Dialogs.RenewLicense;
			this.ultraToolbarsManager1.Tools["Support"].SharedProps.Caption = Dialogs.SupportDialogTitle;
			this.ultraToolbarsManager1.Tools["Exit"].SharedProps.Caption = Dialogs.Exit;

			this.lblCompanyProfiles.Text = Dialogs.ChooseCompany;
		}

		#region FormBase implementation

		/// <summary>
		/// The main window's controller is the shell controller; every other window and control
		/// reaches it through its form controller.
		/// </summary>
		protected override FormControllerBase CreateController()
		{
			return new ShellController(this, bootStrapper);
		}

		/// <summary>
		/// Hides the base property with the typed controller; the cast holds because
		/// CreateController always returns a ShellController.
		/// </summary>
		public new ShellController Controller
		{
			get { return (ShellController) base.Controller; }
		}

		/// <summary>
		/// The section of the selected tab is built once the window loads, when the bootstrapper
		/// already knows the shell, so the windows its views open get the shell as their owner.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (!ControllerBase.IsActive)
				return;

			loaded = true;
			if (this.sectionTabs.SelectedTab != null)
				GetSectionView(this.sectionTabs.SelectedTab.Key);
		}

		/// <summary>
		/// The shell controller ensures a company exists when the window is first shown, so the
		/// company list is filled after that.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (ControllerBase.IsActive && !IsDisposed && Visible)
				LoadToolbar();
		}

		/// <summary>
		/// Mono does not validate the active control of a closing form, so the field being edited
		/// is left here: its Leave stores the value before the exit path runs.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			ActiveControl = this.cmbCompanyProfiles;
			base.OnFormClosing(e);
		}

		#endregion

		#region Sections

		public DocumentsController DocumentsController
		{
			get { return GetDocumentsView().Controller; }
		}

		public JournalsController JournalsController
		{
			get { return GetJournalsView().Controller; }
		}

		public CustomersController CustomersController
		{
			get { return (CustomersController) ((IView) GetCustomersView()).Controller; }
		}

		public ProductsController ProductsController
		{
			get { return ((IProductsView) GetProductsView()).Controller; }
		}

		public StatisticsController StatisticsController
		{
			get { return ((IStatisticsView) GetStatisticsView()).Controller; }
		}

		public SettingsController SettingsController
		{
			get { return GetSettingsView().Controller; }
		}

		/// <summary>
		/// True once the journals section exists, so background callers do not build it off the
		/// UI thread.
		/// </summary>
		public bool JournalsControllerIsAvailableForSendProviders
		{
			get { return this.journalsView != null; }
		}

		private DocumentsControl GetDocumentsView()
		{
			return ControlBase.GetView(Controller, ref this.documentsView, this.sectionTabs.Tabs["Documents"].TabPage.Controls);
		}

		private JournalsControl GetJournalsView()
		{
			return ControlBase.GetView(Controller, ref this.journalsView, this.sectionTabs.Tabs["Journals"].TabPage.Controls);
		}

		private CustomersControl GetCustomersView()
		{
			return ControlBase.GetView(Controller, ref this.customersView, this.sectionTabs.Tabs["Customers"].TabPage.Controls);
		}

		private ProductsControl GetProductsView()
		{
			return ControlBase.GetView(Controller, ref this.productsView, this.sectionTabs.Tabs["Products"].TabPage.Controls);
		}

		private StatisticsControl GetStatisticsView()
		{
			return ControlBase.GetView(Controller, ref this.statisticsView, this.sectionTabs.Tabs["Statistics"].TabPage.Controls);
		}

		private SettingsControl GetSettingsView()
		{
			return ControlBase.GetView(Controller, ref this.settingsView, this.sectionTabs.Tabs["Settings"].TabPage.Controls);
		}

		/// <summary>
		/// Tab keys must match the keys set in InitializeComponent; an unknown key creates no view.
		/// </summary>
		private void GetSectionView(string key)
		{
			switch (key)
			{
				case "Documents":
					GetDocumentsView();
					break;
				case "Journals":
					GetJournalsView();
					break;
				case "Customers":
					GetCustomersView();
					break;
				case "Products":
					GetProductsView();
					break;
				case "Statistics":
					GetStatisticsView();
					break;
				case "Settings":
					GetSettingsView();
					break;
			}
		}

		private void sectionTabs_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
		{
			// The first tab is selected while InitializeComponent runs; its view waits for OnLoad.
			if (!loaded || e.Tab == null)
				return;

			GetSectionView(e.Tab.Key);
		}

		#endregion

		#region ICompositeView Members

		/// <summary>
		/// Shows the section of the view. Views are matched by reference against the section
		/// fields, so only created sections can be activated.
		/// </summary>
		public void Activate(IControlView view)
		{
			this.sectionTabs.SelectedTab = GetTab(view);
		}

		private UltraTab GetTab(IControlView view)
		{
			if (view != null)
			{
				if (ReferenceEquals(view, this.documentsView))
					return this.sectionTabs.Tabs["Documents"];
				if (ReferenceEquals(view, this.journalsView))
					return this.sectionTabs.Tabs["Journals"];
				if (ReferenceEquals(view, this.customersView))
					return this.sectionTabs.Tabs["Customers"];
				if (ReferenceEquals(view, this.productsView))
					return this.sectionTabs.Tabs["Products"];
				if (ReferenceEquals(view, this.statisticsView))
					return this.sectionTabs.Tabs["Statistics"];
				if (ReferenceEquals(view, this.settingsView))
					return this.sectionTabs.Tabs["Settings"];
			}
			throw new ArgumentException("Not a valid view", "view");
		}

		/// <summary>
		/// Reports whether the section's tab is shown, not the view's own visibility.
		/// </summary>
		public bool IsVisible(IControlView view)
		{
			return GetTab(view).Visible;
		}

		/// <summary>
		/// Hides or shows the section's tab; the view itself is kept.
		/// </summary>
		public void SetVisible(IControlView view, bool visible)
		{
			GetTab(view).Visible = visible;
		}

		/// <summary>
		/// Leaves no section selected.
		/// </summary>
		public void RemoveActivePresenter()
		{
			this.sectionTabs.SelectedTab = null;
		}

		public void ActiveWorkspaceChanged(Workspace workspace)
		{
			Activate(workspace.View);
		}

		#endregion

		#region Company profiles

		/// <summary>
		/// Refills the company list, which selects the current company.
		/// </summary>
		public void LoadToolbar()
		{
			Controller.PopulateCompanyProfiles();
		}

		/// <summary>
		/// Each entry is an object[] { ID, Name }, see <see cref="ShellController.PopulateCompanyProfiles"/>.
		/// </summary>
		public ArrayList CompanyProfilesList
		{
			set
			{
				loadingCompanyProfiles = true;
				try
				{
					long current = Controller.GetCurrentCompanyProfile();
					this.cmbCompanyProfiles.Items.Clear();
					foreach (object[] profile in value)
					{
						CompanyProfileItem item = new CompanyProfileItem(Convert.ToInt64(profile[0]), Convert.ToString(profile[1]));
						int index = this.cmbCompanyProfiles.Items.Add(item);
						if (item.Id == current)
							this.cmbCompanyProfiles.SelectedIndex = index;
					}
				}
				finally
				{
					loadingCompanyProfiles = false;
				}
			}
		}

		private void cmbCompanyProfiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Selections made while the list is filled are not user choices.
			if (loadingCompanyProfiles)
				return;

			CompanyProfileItem item = this.cmbCompanyProfiles.SelectedItem as CompanyProfileItem;
			if (item == null || item.Id == Controller.GetCurrentCompanyProfile())
				return;

			Controller.TryExecTransactionally(delegate { Controller.ChangeCompanyProfile(item.Id); }, true);
		}

		/// <summary>
		/// An entry of the company list; the list shows the name.
		/// </summary>
		private class CompanyProfileItem
		{
			public readonly long Id;
			public readonly string Name;

			public CompanyProfileItem(long id, string name)
			{
				Id = id;
				Name = name;
			}

			public override string ToString()
			{
				return Name;
			}
		}

		#endregion

		#region Warning bar

		/// <summary>
		/// Shows the licence and account warnings; an empty message hides the bar. A message that
		/// starts with the "[WarningIcon] " tag gets the warning icon.
		/// </summary>
		public void SetWarningMessage(string message)
		{
			bool showIcon = message != null && message.StartsWith(WarningIconTag);
			if (showIcon)
				message = message.Substring(WarningIconTag.Length);

			this.infoLabel.Value = string.IsNullOrEmpty(message) ? string.Empty : FormatWarningMessage(message);
			this.warningIcon.Visible = showIcon;
			this.warningPanel.Visible = !string.IsNullOrEmpty(message);
		}

		/// <summary>
		/// Turns the plain warning text into formatted text with the links the shell controller
		/// handles: the unpaid invoices line opens them, web addresses open in the browser, and a
		/// licence warning gets the link that orders a licence.
		/// </summary>
		private string FormatWarningMessage(string message)
		{
			StringBuilder text = new StringBuilder();
			string[] lines = message.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i];
				if (i > 0)
					text.Append("<br/>");

				if (line == Strings.WarningMessageUnpaidInvoices)
				{
					text.Append(FormatLink("ShowUnpaidInvoices", line));
					continue;
				}

				int start = 0;
				foreach (Match url in UrlPattern.Matches(line))
				{
					text.Append(Encode(line.Substring(start, url.Index - start)));
					text.Append(FormatLink(url.Value, url.Value));
					start = url.Index + url.Length;
				}
				text.Append(Encode(line.Substring(start)));
			}

			// Licence warnings are only built while a licence can be ordered, and then the message
			// holds nothing else.
			if (Controller.CanOrderLicense && Controller.Context.CompanyProfile != null)
				text.Append(" ").Append(FormatLink("BuyLicense", Dialogs.RenewLicense));

			return text.ToString();
		}

		private static string FormatLink(string href, string caption)
		{
			return string.Format("<a href=\"{0}\">{1}</a>", Encode(href).Replace("\"", "&quot;"), Encode(caption));
		}

		private static string Encode(string text)
		{
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		}

		private void infoLabel_LinkClicked(object sender, InfoLinkClickedEventArgs e)
		{
			// Web addresses are opened by the shell controller too, so the label must not open
			// them a second time.
			e.OpenLink = false;
			Controller.OnInfoLabelLinkClicked(e.LinkRef);
		}

		#endregion

		#region Tools

		private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
		{
			// These keys must match the tool keys given in InitializeComponent, or the click is
			// silently ignored.
			switch (e.Tool.Key)
			{
				case "NewCompany":
					Controller.ShowNewCompanyWizard();
					break;
				case "BuyLicense":
					Controller.OnInfoLabelLinkClicked("BuyLicense");
					break;
				case "Support":
					ShowSupportDialog();
					break;
				case "Exit":
					Controller.ExitApplication();
					break;
			}
		}

		private void ShowSupportDialog()
		{
			ISupportDialogView view;
			IControlFormView window = bootStrapper.CreateViewInWindow(out view);
			window.Text = Dialogs.SupportDialogTitle;
			window.ShowDialog(this);
		}

		#endregion

		#region Scheduled documents

		/// <summary>
		/// Sends the scheduled documents of every company: first those of the send providers that
		/// send silently, then those the user confirms in the prompt. Documents every provider has
		/// handled are taken off the schedule. Returns true when there were documents to send.
		/// </summary>
		public bool AutoSendScheduledDocuments(object sender, EventArgs ea)
		{
			bool sending = false;

			List<CompanyProfile> companyProfiles = null;
			if (!Controller.TryExecTransactionally(delegate { companyProfiles = Controller.Context.OnlineService.GetCompanyProfiles(); }, true))
				return false;

			SendProviderBaseController.ResetCache();
			foreach (CompanyProfile companyProfile in companyProfiles)
			{
				if (companyProfile.ScheduledDocuments.Count == 0)
					continue;

				sending = true;

				ISendProviderSilentProgressView silentView;
				using (bootStrapper.CreateViewInWindow(out silentView, companyProfile))
				{
					((SendProviderSilentSendController) silentView.Controller).SendSilentScheduledDocuments(companyProfile);
				}

				// The prompt lists the documents of every provider, hence no single send provider.
				ISendProviderPromptBeforeSendingProgressView promptView;
				using (bootStrapper.CreateViewInWindow(out promptView, companyProfile, null))
				{
					((SendProviderPromptBeforeSendingController) promptView.Controller).PromptUserToSendChosenScheduledDocuments(companyProfile);
				}

				CompanyProfile profile = companyProfile;
				Controller.TryExecTransactionally(delegate { SendProviderHelper.RemoveScheduledDocumentsThatHaveAlreadyBeenSentToAllSendProviders(profile); }, true);
			}

			return sending;
		}

		#endregion
	}
}
