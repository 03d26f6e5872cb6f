/*
 * Base contract for a single document editor. Beyond voucher binding, it shows status, number and
 * lock state, loads lists that depend on the country and company profile, exports PDF, sets the
 * layout type and hosts actions and send-provider menus.
 */
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface IDocumentView : IView, IControlView, IVoucherView
  {
    DocumentMessagesController Messages { get; }
    AddressChooserController AddressChooser { get; }
    DocumentController Controller { get; }
    void SetStatus(DocumentStatus status);
    void SetNumber(int? number);
    void SetLocked(bool isLocked);
    void LoadCountryRelatedLists(Country country);
    void LoadCompanyProfileRelatedLists(CompanyProfile companyProfile);
    /// <summary>
    /// Because fileName is an out parameter, implementations must assign it on every path, even
    /// when they return false.
    /// </summary>
    bool ExportPdf(string suggestedFileName, out string fileName);
    void SetDocumentLayoutType(DocumentLayoutTypes types);
    void RegisterAction(IAction action);
    void UpdateSendProviders();
    void UpdateSendProvidersMenuActions(Document document);
  }
}
