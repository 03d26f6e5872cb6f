/*
 * Runs as a single-threaded-apartment console entry point that registers 63 entity types with
 * EntityRegistry, one call per type. It then initializes the schema and finally runs the settings
 * auto-upgrade. Nothing is returned and no arguments are read, so the whole effect lies in these
 * calls and their order: every registration finishes before Schema.Initialize, and
 * Settings.AutoUpgrade always runs last.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.WindowsForms
{
  /// <summary>
  /// Summary description for AutoUpgrade.
  /// </summary>
  public class AutoUpgrade
  {
    /// <summary>
    /// Main this instance.
    /// </summary>
    [STAThread]
    public static void Main()
    {

      // Each call registers exactly one type. Adding a new entity to the upgrade means adding one
      // more call to this block, before the schema is initialized.
      EntityRegistry.RegisterType(typeof (LikeLayout));
      EntityRegistry.RegisterType(typeof (ActivityTypeCategory));
      EntityRegistry.RegisterType(typeof (BankAccount));
      EntityRegistry.RegisterType(typeof (Bundle));
      EntityRegistry.RegisterType(typeof (BundleItem));
      EntityRegistry.RegisterType(typeof (Circular));
      EntityRegistry.RegisterType(typeof (CircularItem));
      EntityRegistry.RegisterType(typeof (ComponentType));
      EntityRegistry.RegisterType(typeof (Condition));
      EntityRegistry.RegisterType(typeof (Contact));
      EntityRegistry.RegisterType(typeof (Country));
      EntityRegistry.RegisterType(typeof (Employee));
      EntityRegistry.RegisterType(typeof (CondensedEntity));
      EntityRegistry.RegisterType(typeof (PriceHistory));
      EntityRegistry.RegisterType(typeof (PriceListHeader));
      EntityRegistry.RegisterType(typeof (CounterpartyCategory));
      EntityRegistry.RegisterType(typeof (Currency));
      EntityRegistry.RegisterType(typeof (Customer));
      EntityRegistry.RegisterType(typeof (FacsimileSupport));
      EntityRegistry.RegisterType(typeof (FileAttachmentSupport));
      EntityRegistry.RegisterType(typeof (Invoice));
      EntityRegistry.RegisterType(typeof (InvoiceItem));
      EntityRegistry.RegisterType(typeof (InvoiceLayout));
      EntityRegistry.RegisterType(typeof (ItemCategory));
      EntityRegistry.RegisterType(typeof (Letter));
      EntityRegistry.RegisterType(typeof (LetterLayout));
      EntityRegistry.RegisterType(typeof (License));
      EntityRegistry.RegisterType(typeof (LicenseItem));
      EntityRegistry.RegisterType(typeof (Location));
      EntityRegistry.RegisterType(typeof (OfferLayout));
      EntityRegistry.RegisterType(typeof (Offer));
      EntityRegistry.RegisterType(typeof (OfferItem));
      EntityRegistry.RegisterType(typeof (OrderLayout));
      EntityRegistry.RegisterType(typeof (Order));
      EntityRegistry.RegisterType(typeof (OrderItem));
      EntityRegistry.RegisterType(typeof (Manufacturer));
      EntityRegistry.RegisterType(typeof (Opportunity));
      EntityRegistry.RegisterType(typeof (Owner));
      EntityRegistry.RegisterType(typeof (PaymentInvoice));
      EntityRegistry.RegisterType(typeof (PriceList));
      EntityRegistry.RegisterType(typeof (PriceListItem));
      EntityRegistry.RegisterType(typeof (Reseller));
      EntityRegistry.RegisterType(typeof (ResellerCategory));
      EntityRegistry.RegisterType(typeof (Stock));
      EntityRegistry.RegisterType(typeof (Supplier));
      EntityRegistry.RegisterType(typeof (Item));
      EntityRegistry.RegisterType(typeof (ItemCategoryProperties));
      EntityRegistry.RegisterType(typeof (Partner));
      EntityRegistry.RegisterType(typeof (Activity));
      EntityRegistry.RegisterType(typeof (ActivityType));
      // The six types from here on are named through the Activator qualifier, unlike the rest,
      // which come from the imported Alrato.Ff.Core.Entities namespace.
      EntityRegistry.RegisterType(typeof (Activator.IndividualNode));
      EntityRegistry.RegisterType(typeof (Activator.Job));
      EntityRegistry.RegisterType(typeof (Activator.JobOption));
      EntityRegistry.RegisterType(typeof (Activator.Person));
      EntityRegistry.RegisterType(typeof (Activator.Schedule));
      EntityRegistry.RegisterType(typeof (Activator.TaskLog));
      EntityRegistry.RegisterType(typeof (ZeroPriceReason));
      EntityRegistry.RegisterType(typeof (CashTransaction));
      EntityRegistry.RegisterType(typeof (Lead));
      EntityRegistry.RegisterType(typeof (Cheque));
      EntityRegistry.RegisterType(typeof (Reminder));
      EntityRegistry.RegisterType(typeof (ReminderMessage));
      // DocumentLayout is abstract, and its resolved properties fall back along the BasedOn chain.
      // It is the final registration, listed after all other types.
      EntityRegistry.RegisterType(typeof (DocumentLayout));

      // Runs only after the complete list above has been registered, because it sits after all 63
      // calls.
      Schema.Initialize();
      // The last step of Main; any exception it throws ends the program, since Main does not catch
      // it.
      Settings.AutoUpgrade();
    }
  }
}
