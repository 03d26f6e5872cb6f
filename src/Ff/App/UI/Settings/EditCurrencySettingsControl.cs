/*
 * Lets the user choose how the base currency of the current company profile is displayed, with a
 * read-only editor showing 9999.99 as a live preview. Each checkbox writes its option onto the
 * Currency object and then reloads the preview's FormatString from it, so the preview follows
 * every change.
 */
using System;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;


namespace Alrato.Ff.App.UI.Settings{
	public partial class EditCurrencySettingsControl : ControlBase{
		public EditCurrencySettingsControl(){
			InitializeComponent();
			lblCurrentFormat.Text = Dialogs.CurrencyFormat;
			chkHideCurrencySymbol.Text = Dialogs.HideCurrencySign;
			chkUseIsoCode.Text = Dialogs.UseCurrencyIsoCode;
			chkShowSignBefore.Text = Dialogs.ShowSignBeforeNumber;
			// With no help link configured, the link is hidden and the constructor returns before
			// formatting the link text.
			if(Links.CurrencyHelp.Length == 0){
				lnkHelp.Visible = false;
				return;
			}
			lnkHelp.Value = string.Format(Dialogs.CurrencyHelpLinkText, Link.Get(Links.CurrencyHelp));
		}

		private void EditCurrencySettingsControl_Load(object sender, EventArgs e){
			ultraCurrencyEditor1.Value = 9999.99m;
			// The DesignMode guard keeps the designer from reaching Controller.Context.
			if(!DesignMode){
				ultraCurrencyEditor1.FormatString = Currency.FormatString;
				chkHideCurrencySymbol.Checked = Currency.HideCurrencySign;
				chkShowSignBefore.Checked = Currency.SignBeforeNumber;
				chkUseIsoCode.Checked = Currency.UseCodeInsteadOfSign;
			}
		}

		private void chkHideCurrencySymbol_CheckedChanged(object sender, EventArgs e){
				// Hiding the symbol disables the ISO code and sign-position options, since both
				// only affect how the symbol is shown.
				chkUseIsoCode.Enabled = chkShowSignBefore.Enabled = !chkHideCurrencySymbol.Checked;
				Currency.HideCurrencySign = chkHideCurrencySymbol.Checked;
				ultraCurrencyEditor1.FormatString = Currency.FormatString;
		}

		private void chkUseIsoCode_CheckedChanged(object sender, EventArgs e){
				Currency.UseCodeInsteadOfSign = chkUseIsoCode.Checked;
				ultraCurrencyEditor1.FormatString = Currency.FormatString;
		}

		private Currency Currency{
			get{
				return Controller.Context.CompanyProfile.BaseCurrency;
			}
		}

		private void chkShowSignBefore_CheckedChanged(object sender, EventArgs e)
		{
            Currency.SignBeforeNumber = chkShowSignBefore.Checked;
            ultraCurrencyEditor1.FormatString = Currency.FormatString;
		}
	}
}
