/*
 * Shows three market research questions (monthly invoices, employees using the program, industry)
 * as drop-downs and exposes the chosen item keys as strings for IMarketResearchQuestionsView. The
 * constructor runs the designer layout, then FillDropdowns binds each drop-down to a sorted
 * key/value list, and then localized labels replace the designer's English text. CreateController
 * pairs the control with a MarketResearchQuestionsController that reads the answers through this
 * view.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.MarketResearch;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.MarketResearch
{
	public partial class MarketResearchQuestionsControl : ControlBase, IMarketResearchQuestionsView
	{
		/// <summary>
		/// Public, and read back only through ConsentDate; it stays default(DateTime) until some
		/// caller assigns it.
		/// </summary>
		public DateTime DateConsented;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MarketResearchQuestionsControl()
		{
			InitializeComponent();

			// Must follow InitializeComponent, which creates the drop-downs this binds.
			FillDropdowns();

			industryLabel.Text = Dialogs.MarketResearchIndustryLabel;
			expectedInvoicesLabel.Text = Dialogs.MarketResearchInvoicesLabel;
			numberOfEmployees.Text = Dialogs.MarketResearchEmployeesLabel;		
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FillDropdowns()
		{
			// SortedDictionary orders entries by key, so the empty key always sorts first and
			// index 0 is the blank entry that stands for no answer.
			var numberOfEmployeesDropdownItems = new System.Collections.Generic.SortedDictionary<string, string>
			                                     {
			                                     	{"1", "1"},
			                                     	{"2 - 5", "2 - 5"},
			                                     	{"> 5 ", "> 5 "},
			                                     	{"", ""}
			                                     };

			employeeDropdown.SelectedIndex = 3;

			// Binding a dictionary makes each item a KeyValuePair: DisplayMember Value picks the
			// shown text, and ValueMember Key picks what Value, and so EmployeesUsingProgram,
			// returns.
			employeeDropdown.DataSource = new BindingSource(numberOfEmployeesDropdownItems, null);
			employeeDropdown.DisplayMember = "Value";
			employeeDropdown.ValueMember = "Key";
			// Selects the blank entry, so the getter returns an empty string until the user picks
			// an answer.
			employeeDropdown.SelectedIndex = 0;

			var expectedInvoicesDropdownItems = new System.Collections.Generic.SortedDictionary<string, string>
			                                     {
			                                     	{"1 - 10", "1 - 10"},
			                                     	{"11 - 25", "11 - 25"},
			                                     	{"26 - 50", "26 - 50"},
													{"51 - 100", "51 - 100"},
			                                     	{"> 100 ", "> 100 "},
													{"", ""}
			                                     };

			invoicesDropdown.SelectedIndex = 5;

			invoicesDropdown.DataSource = new BindingSource(expectedInvoicesDropdownItems, null);
			invoicesDropdown.DisplayMember = "Value";
			invoicesDropdown.ValueMember = "Key";
			invoicesDropdown.SelectedIndex = 0;

			// Keys are fixed English codes and values are localized captions, so the stored answer
			// does not change with UI language, while list order follows the keys: Appliances,
			// listed thirteenth, comes right after the blank entry and before Art.
			var industryDropdownItems = new System.Collections.Generic.SortedDictionary<string, string>
			                                     {
													 {"Art", Strings.MarketResearchIndustry1},
													 {"Auto Comp", Strings.MarketResearchIndustry2},
													 {"Auto Mech", Strings.MarketResearchIndustry22},
													 {"Child care", Strings.MarketResearchIndustry3},
													 {"Cleaning serv", Strings.MarketResearchIndustry4},
													 {"Clothes", Strings.MarketResearchIndustry5},
													 {"Consultancy", Strings.MarketResearchIndustry6},
													 {"Distributors", Strings.MarketResearchIndustry7},
													 {"Electricty", Strings.MarketResearchIndustry8},
													 {"Food Products", Strings.MarketResearchIndustry9},
													 {"Health care", Strings.MarketResearchIndustry10},
													 {"Hotels/Restaurants", Strings.MarketResearchIndustry11},
													 {"Appliances", Strings.MarketResearchIndustry12},
													 {"IT", Strings.MarketResearchIndustry13},
													 {"Legal", Strings.MarketResearchIndustry14},
													 {"Photo/video", Strings.MarketResearchIndustry15},
													 {"plumbing", Strings.MarketResearchIndustry16},
													 {"Real Estate", Strings.MarketResearchIndustry17},
													 {"Drafting", Strings.MarketResearchIndustry18},
													 {"House improv", Strings.MarketResearchIndustry19},
													 {"Handyman", Strings.MarketResearchIndustry20},
													 {"Shop", Strings.MarketResearchIndustry23},
													 {"Training", Strings.MarketResearchIndustry21},
													 {"Workshop", Strings.MarketResearchIndustry24},
													 {"Other", Strings.MarketResearchIndustryOther},
													 {"", ""}
													};

			industryDropdown.DataSource = new BindingSource(industryDropdownItems, null);
			industryDropdown.DisplayMember = "Value";
			industryDropdown.ValueMember = "Key";
			industryDropdown.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Returns the selected industry key, or an empty string when nothing is selected; the
		/// setter takes a key, not a caption, and Update repaints the editor at once.
		/// </summary>
		public string CompanyIndustry
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return industryDropdown.Value != null ? industryDropdown.Value.ToString() :  "";

			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				industryDropdown.Value = value;

				industryDropdown.Update();
			}
		}

		/// <summary>
		/// Same pattern for the employee count key, such as "2 - 5".
		/// </summary>
		public string EmployeesUsingProgram
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get 
			{ 
				return employeeDropdown.Value != null ? employeeDropdown.Value.ToString() : "";
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
            set 
			{ 
				employeeDropdown.Value = value;

				employeeDropdown.Update();
			}
        }

		/// <summary>
		/// Same pattern for the invoice range key, such as "26 - 50".
		/// </summary>
		public string ExpectedMonthlyInvoices
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get 
			{
				return invoicesDropdown.Value != null ? invoicesDropdown.Value.ToString() : "";
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
            set 
			{
				invoicesDropdown.Value = value;

				invoicesDropdown.Update();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Logic.ControlControllerBase CreateController()
		{
			return new MarketResearchQuestionsController(this);
		}

		/// <summary>
		/// The cast holds while base.Controller is the object CreateController returned.
		/// </summary>
		public new MarketResearchQuestionsController Controller
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (MarketResearchQuestionsController)base.Controller; }
		}

		public DateTime ConsentDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return DateConsented; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
	}
}
