/*
 * Shows a sales document's totals in one of three layouts: net with VAT, gross with VAT, or
 * without VAT. Deposit and outstanding amounts are shown or hidden on their own.
 */
namespace Alrato.Ff.App.Logic.Documents
{
  public interface ISalesDocumentSummaryView : IView, IControlView
  {
    void ShowNet(decimal netTotalBeforeDiscount, decimal discount, decimal netTotal, decimal vatTotal, decimal grossTotal);
    void ShowGross(decimal grossTotalBeforeDiscount, decimal discount, decimal grossTotal, decimal vatTotal);
    void ShowNoVat(decimal totalBeforeDiscount, decimal discount, decimal total);
    void SetLocked(bool locked);
    void SetCurrencyFormat(string formatString, string editMask);
    void ShowDeposit(decimal totalDeposit, bool deposit);
    void ShowOutstanding(decimal outstandingAmount);
    void HideDeposit();
    void HideOutstanding();
    /// <summary>
    /// Lets callers ask whether the deposit area is currently shown.
    /// </summary>
    bool AreDepositsShowing();
  }
}
