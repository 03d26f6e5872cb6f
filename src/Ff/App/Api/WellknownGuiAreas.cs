/*
 * Area names that a plug-in passes to the name indexer of an area collection; each nested class
 * holds the names one level down, reached through that area's Areas.
 */
namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// Names of the areas in <see cref="IApplication.GuiAreas"/>.
    /// </summary>
    public static class WellknownGuiAreas
    {
        /// <summary>
        /// Each of these is looked up in the top-level collection, not in a nested one.
        /// </summary>
        public const string Documents = "Documents";
        public const string Journals = "Journals";
        public const string Customers = "Customers";
        public const string Products = "Products";
        public const string Statistics = "Statistics";
        public const string Settings = "Settings";

        /// <summary>
        /// Areas of <see cref="Documents"/>.
        /// </summary>
        public static class DocumentsAreas
        {
            /// <summary>
            /// Looked up in the collection of the Documents area, for example its Areas indexed by
            /// Invoice.
            /// </summary>
            public const string Invoice = "Invoice";
            public const string CreditNote = "CreditNote";
            public const string Quote = "Quote";
            public const string SalesOrder = "SalesOrder";
            public const string DeliveryNote = "DeliveryNote";
            public const string Reminder = "Reminder";
        }

        /// <summary>
        /// Areas of <see cref="Journals"/>.
        /// </summary>
        public static class JournalsAreas
        {
            public const string Turnover = "Turnover";
            /// <summary>
            /// Same text as the top-level Documents; this does not clash, because each collection
            /// holds the areas of one level only.
            /// </summary>
            public const string Documents = "Documents";
            public const string Account = "Account";
        }

        /// <summary>
        /// Areas of <see cref="Settings"/>.
        /// </summary>
        public static class SettingsAreas
        {
            /// <summary>
            /// Sub-areas of Settings; like all these constants, the strings are built into a
            /// plug-in when it is compiled.
            /// </summary>
            public const string CompanyInfo = "CompanyInfo";
            public const string DocumentLayout = "DocumentLayout";
            public const string DocumentOptions = "DocumentOptions";
            public const string NumberSeries = "NumberSeries";
            public const string Vat = "Vat";
            public const string Prices = "Prices";
            public const string General = "General";
        }
    }
}
