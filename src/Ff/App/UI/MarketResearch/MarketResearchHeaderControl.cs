/*
 * A header control whose single label fills the control and shows the market research message,
 * then a blank line, then the GDPR notice.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.MarketResearch
{
	public partial class MarketResearchHeaderControl: ControlBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MarketResearchHeaderControl()
		{
			InitializeComponent();
			// Must run after InitializeComponent, which gives the label resource text that this
			// localized text replaces.
			informationLabel.Text = Dialogs.MarketResearchMessage + "\r\n\r\n" + Dialogs.GdprTrackerbird;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
	}
}
