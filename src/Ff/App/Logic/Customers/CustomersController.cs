/*
 * Runs the customer screen. It links the search list and the create-customer panel to the detail
 * and sub-views, handles the toolbar keys, and moves the customer list to and from an Excel
 * worksheet. The selectedObject field is the shared state: activation sets it, Delete and
 * OnSubViewCreated read it, and removal clears it. Export and import use the same fixed column
 * layout: number, salutation and name in columns 0–2, then the billing address in 3–9 and the
 * delivery address in 10–16, then phones, emails, VAT number, contact person, notes, reference,
 * send method and custom field in 17–24. Changing one side of the layout without the other breaks
 * round-tripping.
 */
namespace Alrato.Ff.App.Logic.Customers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    
    using Core.Entities;
    using Core.Exceptions;
    using Core.Services;
    using Infragistics.Documents.Excel;
    using Localization;
    using Shared;
	using Data;
	using Microsoft.VisualBasic.FileIO;
	using System.Windows.Forms;
    
    /// <summary>
    /// Controller behind an ICustomersView; the base class supplies the Session, Context,
    /// ShellController and the generic Excel export and import helpers used below.
    /// </summary>
    public class CustomersController : ControlControllerBase
    {
        /// <summary>
        /// Customer currently shown in the details; null when nothing is active or right after a
        /// removal.
        /// </summary>
        private Customer selectedObject;
        /// <summary>
        /// Matches "vat" in any letter case; built once so that every call to GetProperTaxName
        /// reuses the compiled pattern.
        /// </summary>
        private Regex taxNameModifier;

        /// <summary>
        /// The view's SearchList and CreateCustomer must already exist here, because their events
        /// are subscribed straight away.
        /// </summary>
        public CustomersController(ICustomersView view)
            : base(view)
        {
            taxNameModifier = new Regex("vat", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            this.View.SearchList.CustomerActivate += this.OnCustomerActivate;
            this.View.CreateCustomer.Cancel += this.CreateCustomer_OnCancel;
            this.View.CreateCustomer.CustomerCreated += this.Customer_OnCustomerCreated;
        }

        /// <summary>
        /// Hides the base View with the typed interface; the cast throws if the base view is not an
        /// ICustomersView.
        /// </summary>
        public new ICustomersView View
        {
            get
            {
                return (ICustomersView)base.View;
            }
        }

        /// <summary>
        /// Sets editability and the details panel first, so a null customer still clears them; the
        /// sub-views are only updated for a non-null customer and otherwise keep the previous one.
        /// </summary>
        private void OnCustomerActivate(Customer customer)
        {
            this.selectedObject = customer;
            this.View.IsEditable = this.selectedObject != null;
            this.View.CustomerDetails.SelectedObject = this.selectedObject;

            if (this.selectedObject == null)
            {
                return;
            }

            // Each sub-view may not have been created yet, hence the null checks; OnSubViewCreated
            // replays this method once one appears.
            if (this.View.Turnover != null)
            {
                this.View.Turnover.Customer = this.selectedObject;
            }

            if (this.View.Journal != null)
            {
                this.View.Journal.Customer = this.selectedObject;
            }

            if (this.View.Account != null)
            {
                this.View.Account.Customer = this.selectedObject;
            }
			
			if (this.View.CustomerDefaults != null)
			{
				this.View.CustomerDefaults.Customer = this.selectedObject;
			}

            TrackerbirdHelper.FeatureTrack("Customer", "CustomerActivated");
        }

        private void Customer_OnCustomerCreated(Customer customer)
        {
            // Selects the new customer in the list before hiding the create panel.
            this.View.SearchList.SelectCustomer(customer);
            this.View.HideCreateCustomer();
            TrackerbirdHelper.FeatureTrack("Customer", "CustomerCreated");
        }

        private void CreateCustomer_OnCancel(object sender, EventArgs e)
        {
            TrackerbirdHelper.FeatureTrack("Customer", "CreateCustomerCancelled");
            this.View.HideCreateCustomer();
        }

        /// <summary>
        /// Tries a real delete; only when the customer is locked or in use does it offer to mark
        /// the customer inactive instead.
        /// </summary>
        private void RemoveCustomer(Customer customer)
        {
            TrackerbirdHelper.FeatureTrack("Customer", "RemoveCustomer");
            try
            {
                customer.Remove();
            }
            catch (Exception ex)
            {
                // Any other exception propagates unchanged to the caller.
                if (!(ex is ObjectIsLockedException || ex is ObjectIsInUseException))
                {
                    throw;
                }

                var dialogResult = MessageBox.Show(
                    string.Format(Strings.SetCustomerInactiveMessage, customer.Name),
                    Strings.SetCustomerInactiveHeader,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                // Choosing No leaves the customer exactly as it was.
                if (dialogResult == DialogResult.Yes)
                {
                    customer.Status = CustomerStatus.Inactive;
                }
            }

            // Cleared on every path that reaches here, whether the customer was removed, set
            // inactive or left alone.
            selectedObject = null;
        }

        /// <summary>
        /// Every key is tracked before the switch, so unknown keys are tracked and then ignored.
        /// </summary>
        public void OnToolClick(string key)
        {
            TrackerbirdHelper.FeatureTrack("Customer", key);
            switch (key)
            {
                case "Delete":
                    // With several rows selected, each one is removed without the
                    // ConfirmRemoveObject prompt; the single case asks for confirmation and uses
                    // selectedObject rather than the list selection.
                    if (View.SearchList.View.SelectedItems.Count > 1)
                    {
                        foreach (var customer in View.SearchList.View.SelectedItems)
                        {
                            this.RemoveCustomer(customer);
                        }
                    }
                    else
                    {
                        if (this.selectedObject != null && ObjectController.ConfirmRemoveObject(this.selectedObject, this.View))
                        {
                            this.RemoveCustomer(this.selectedObject);
                        }
                    }
                    break;

                case "ExportToExcel":
                    this.ExportToExcel();
                    break;

                case "ImportFromExcel":
                    // Skipping one row passes over the header row that ExportToExcel writes.
                    this.ImportFromExcel(1, GetProgressView());
                    break;

                case "ImportExportHelp":
                    BootStrapper.TryOpenWeb(Link.Get(Links.FaqImportExportExcel));
                    break;
            }
        }

        /// <summary>
        /// Opens a progress window in its own form. The title and body use the import toolbar
        /// caption with '&amp;' removed, since in WinForms text that character marks an access key.
        /// </summary>
        public IProgressView GetProgressView()
        {
            IProgressView progressView;
            var view = View.Controller.ShellController.BootStrapper.CreateViewInWindow<IProgressView>(out progressView);
            view.Text = Dialogs.ToolbarImportFromExcel.Replace("&", "");
            progressView.CheckboxText = string.Empty;
            progressView.Body = Dialogs.ToolbarImportFromExcel.Replace("&", "");
            view.StartPosition = FormStartPosition.CenterScreen;

            return progressView;
        }

        /// <summary>
        /// Pushes the current customer into any sub-view created after activation.
        /// </summary>
        public void OnSubViewCreated()
        {
            this.OnCustomerActivate(this.selectedObject);
        }

        /// <summary>
        /// Supplies a sheet-filling callback to the base export, which names the sheet
        /// Dialogs.Customers.
        /// </summary>
        public void ExportToExcel()
        {
            this.ExportToExcel((sheet, sheetIndex) =>
            {
                int rowIndex = 0;
                int collIndex = 0;

                // Widths are in 1/256 of a character width, so 5120 gives about 20 characters,
                // 3328 about 13, 2560 about 10 and 6400 about 25.
                sheet.DefaultColumnWidth = 5120;
                sheet.Columns[0].Width = 3328;
                sheet.Columns[1].Width = 2560;
                sheet.Columns[2].Width = 6400;

                // Header order must match the cell order written per customer below and the order
                // read back by ImportFromExcel.
                WorksheetRow headerRow = sheet.Rows[rowIndex];
                headerRow.Cells[collIndex++].Value = Strings.ExportCustomersNumber;
                headerRow.Cells[collIndex++].Value = Strings.ExportCustomersSalutation;
                headerRow.Cells[collIndex++].Value = Strings.ExportCustomersName;
                // Each call writes seven address headers and advances collIndex by 7, so billing
                // takes columns 3–9 and delivery takes 10–16.
                AddAddressHeaders(Strings.ExportCustomersBillingAdrPrefix, Context.CompanyProfile.Country, headerRow, ref collIndex);
                AddAddressHeaders(Strings.ExportCustomersDeliveryAdrPrefix, Context.CompanyProfile.Country, headerRow, ref collIndex);
                headerRow.Cells[collIndex++].Value = Strings.ExportCustomersPhoneNumbers;
                headerRow.Cells[collIndex++].Value = Strings.ExportCustomersEmails;
                headerRow.Cells[collIndex++].Value = GetProperTaxName(Strings.ExportCustomersVatNumber);
                headerRow.Cells[collIndex++].Value = Strings.ExportCustomersContactPerson;
                headerRow.Cells[collIndex++].Value = Strings.ExportCustomersNotes;
                headerRow.Cells[collIndex++].Value = Dialogs.CustomerReference;
                headerRow.Cells[collIndex++].Value = Dialogs.PreferredSendMethod;
                headerRow.Cells[collIndex++].Value = Context.CompanyProfile.CustomField1Title;

                (sheet.Rows[0]).CellFormat.Font.Bold = ExcelDefaultableBoolean.True; ;

                // Only the customers currently in the search list are exported, one per row
                // starting at row 1.
                foreach (Customer customer in View.SearchList.CustomerList)
                {
                    rowIndex++;
                    collIndex = 0;
                    WorksheetRow sheetRow = sheet.Rows[rowIndex];

                    sheetRow.Cells[collIndex++].Value = customer.NumberFormatted;
                    sheetRow.Cells[collIndex++].Value = customer.Salutation;
                    sheetRow.Cells[collIndex++].Value = customer.Name;

                    WriteAddress(sheetRow, customer.BillingAddress, ref collIndex);
                    WriteAddress(sheetRow, customer.DeliveryAddress, ref collIndex);

                    // Phones and emails are joined with "\n"; the import splits phones on comma or
                    // newline and emails on newline only.
                    sheetRow.Cells[collIndex++].Value = Utils.JoinObject(customer.PhoneNumbers, "\n", string.Empty);
                    sheetRow.Cells[collIndex++].Value = Utils.JoinObject(customer.EmailAddresses, "\n", string.Empty);
                    sheetRow.Cells[collIndex++].Value = customer.VatNumber;
                    sheetRow.Cells[collIndex++].Value = customer.ContactPerson;
                    sheetRow.Cells[collIndex++].Value = customer.Notes;
                    sheetRow.Cells[collIndex++].Value = customer.CustomerReference;
                    sheetRow.Cells[collIndex++].Value = customer.DocumentOptions.PreferredSendMethod;

                    // A blank cell is still written when there is no custom field, so every row
                    // has the same column count as the header.
                    if (customer.CustomField1 != null)
                    {
                        sheetRow.Cells[collIndex++].Value = customer.CustomField1.Value;
                    }
                    else
                    {
                        sheetRow.Cells[collIndex++].Value = "";
                    }
                }
            }, Dialogs.Customers);
        }

        /// <summary>
        /// Writes "prefix.field" headers for one address block; the VAT-zone header goes through
        /// the country's tax name.
        /// </summary>
        private static void AddAddressHeaders(string addressName, Country country, WorksheetRow row, ref int col)
        {
            row.Cells[col++].Value = string.Format("{0}.{1}", addressName, Strings.ExportCustomersAdr1);
            row.Cells[col++].Value = string.Format("{0}.{1}", addressName, Strings.ExportCustomersAdr2);
            row.Cells[col++].Value = string.Format("{0}.{1}", addressName, Strings.ExportCustomersAdr3);
            row.Cells[col++].Value = string.Format("{0}.{1}", addressName, Strings.ExportCustomersAdrPostalCode);
            row.Cells[col++].Value = string.Format("{0}.{1}", addressName, Strings.ExportCustomersAdrCity);
            row.Cells[col++].Value = string.Format("{0}.{1}", addressName, Strings.ExportCustomersAdrCountry);
            row.Cells[col++].Value = string.Format("{0}.{1}", addressName, VatService.GetProperTaxName(country, Strings.ExportCustomersAdrVatZone));
        }

        /// <summary>
        /// Always consumes exactly seven columns, so the fields after the address stay aligned with
        /// their headers.
        /// </summary>
        private static void WriteAddress(WorksheetRow sheetRow, Address address, ref int col)
        {
            if (address == null)
            {
                // A missing address leaves its seven cells empty but still advances past them.
                col += 7;
                return;
            }

            sheetRow.Cells[col++].Value = address.Address1;
            sheetRow.Cells[col++].Value = address.Address2;
            sheetRow.Cells[col++].Value = address.Address3;
            sheetRow.Cells[col++].Value = address.PostalCode;
            sheetRow.Cells[col++].Value = address.City;
            sheetRow.Cells[col++].Value = address.Country;
            sheetRow.Cells[col++].Value = address.VatZone == null ? null : address.VatZone.Name;
        }

        /// <summary>
        /// Reads one seven-cell address block and always advances col by 7, even when every cell is
        /// empty.
        /// </summary>
        private void ReadAddress(WorksheetRow sheetRow, Customer customer, ref int col)
        {
            object value = sheetRow.Cells[col++].Value;
            string address1 = value != null ? value.ToString() : null;
            value = sheetRow.Cells[col++].Value;
            string address2 = value != null ? value.ToString() : null;
            value = sheetRow.Cells[col++].Value;
            string address3 = value != null ? value.ToString() : null;
            value = sheetRow.Cells[col++].Value;
            string postalCode = value != null ? value.ToString() : null;
            value = sheetRow.Cells[col++].Value;
            string city = value != null ? value.ToString() : null;
            value = sheetRow.Cells[col++].Value;
            string country = value != null ? value.ToString() : null;
            VatZone vatZone = null;
            value = sheetRow.Cells[col++].Value;
            string vatZoneName = value != null ? value.ToString() : null;

            // The zone name is matched exactly against the zones of the company's country, not the
            // address's country column; if several zones share the name the last one wins, and no
            // match leaves vatZone null.
            if (!string.IsNullOrEmpty(vatZoneName))
            {
                foreach (VatZone zone in Lookup.Country(ShellController.Context.CompanyProfile.Country.CountryCode).VatZones)
                {
                    if (zone.Name == vatZoneName)
                    {
                        vatZone = zone;
                    }
                }
            }

            // An address is created only if some cell held a value, so the customer's address
            // count shows which blocks were present in the row.
            if (address1 != null || address2 != null || address3 != null || postalCode != null || city != null || country != null || vatZone != null)
            {
                Create.Address(
                    customer.Addresses,
                    address1,
                    address2,
                    address3,
                    city,
                    postalCode,
                    country,
                    vatZone,
                    null);
            }
        }


        /// <summary>
        /// Imports rows from a sheet; skipRows is the number of leading rows to ignore, such as a
        /// header.
        /// </summary>
        public void ImportFromExcel(int skipRows, IProgressView progressView)
        {
            this.ImportFromExcel(sheet =>
            {
                var context = ShellController.Context;
                // Starts negative so that the first skipRows rows are skipped: with skipRows 1,
                // the header sees -1 and is skipped, and the first data row sees 0.
                var rowIndex = -skipRows;
                try
                {
                    foreach (WorksheetRow sheetRow in sheet.Rows)
                    {
                        // Cancelling rolls back the session and stops the loop; rows already
                        // handled are not kept.
                        if (progressView.IsCancelled)
                        {
							this.Session.Rollback();
                            break;
                        }

                        // Progress counts skipped rows too, so it advances once per sheet row.
                        progressView.Increment(1);

                        if (rowIndex++ < 0)
                        {
                            continue;
                        }

                        var customerName = Convert.ToString(sheetRow.Cells[2].Value);
                        Customer customer;

                        int customerNumber;
                        // A numeric number cell creates a customer with that number if it is
                        // unused, or updates the existing one. A non-numeric or empty cell always
                        // creates a new customer.
                        if (sheetRow.Cells[0].Value != null && int.TryParse(sheetRow.Cells[0].Value.ToString(), out customerNumber))
                        {
                            if (!Lookup.NumberSeries(context.CompanyProfile, NumberSeriesType.Customer).CustomerNumberExists(customerNumber))
                            {
                                customer = Create.Customer(context.CompanyProfile, customerName, customerNumber);
                            }
                            else
                            {
                                customer = Lookup.Customer(context.CompanyProfile, customerNumber);
                            }
                        }
                        else
                        {
                            customer = Create.Customer(context.CompanyProfile, customerName);
                        }
                        customer.Salutation = Convert.ToString(sheetRow.Cells[1].Value);

                        int col = 3;
                        this.ReadAddress(sheetRow, customer, ref col);

                        // A single address after the first block came from the billing columns.
                        if (customer.Addresses.Count == 1)
                        {
                            customer.BillingAddress = customer.Addresses[0];
                        }

                        this.ReadAddress(sheetRow, customer, ref col);

                        // Two addresses means both blocks were filled and the second is the
                        // delivery address. One address with no billing means only the delivery
                        // cells were filled; for example, empty billing cells and a filled
                        // delivery block give Addresses[0] as the delivery address.
                        if (customer.Addresses.Count == 2)
                        {
                            customer.DeliveryAddress = customer.Addresses[1];
                        }
                        else if (customer.Addresses.Count == 1 && customer.BillingAddress == null)
                        {
                            customer.DeliveryAddress = customer.Addresses[0];
                        }

                        // Phones split on comma or newline. "Mobile: 123\n456" yields ("Mobile",
                        // "123") and (PhoneNumberNumber + "1", "456"), and only the text between
                        // the first and second colon is kept as the number.
                        int n = 1;
                        string[] phoneNumbers = Convert.ToString(sheetRow.Cells[col++].Value)
                            .Split(new[] { ',', '\n' });
                        foreach (var phoneNumberText in phoneNumbers)
                        {
                            string name;
                            string number;

                            // Empty pieces, such as those from a trailing comma, and a lone ":"
                            // written for an empty phone entry are skipped.
                            if (string.IsNullOrEmpty(phoneNumberText) || phoneNumberText.Trim() == ":")
                            {
                                continue;
                            }

                            if (phoneNumberText.IndexOf(':') > -1)
                            {
                                name = phoneNumberText.Split(new[] { ':' })[0].Trim();
                                number = phoneNumberText.Split(new[] { ':' })[1].Trim();
                            }
                            else
                            {
                                name = Dialogs.PhoneNumberNumber + n++;
                                number = phoneNumberText.Trim();
                            }

                            // Skips an entry whose name and number both match an existing phone,
                            // ignoring case, so re-importing the same sheet does not duplicate
                            // phones.
                            var phonenumberCheck = true;
                            foreach (var allreadyExistingNumber in customer.PhoneNumbers)
                            {
                                if (allreadyExistingNumber.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase) && allreadyExistingNumber.Number.Equals(number, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    phonenumberCheck = false;
                                    break;
                                }
                            }

                            if (phonenumberCheck)
                            {
                                Create.PhoneNumber(
                                    customer.PhoneNumbers,
                                    name,
                                    number);
                            }
                        }

                        // Emails use the same "name: address" form but split on newline only, and
                        // the name counter restarts at 1.
                        n = 1;
                        var newlines = string.Empty;
                        string[] emailAddresses = Convert.ToString(sheetRow.Cells[col++].Value)
                            .Split(new[] { '\n' });

                        foreach (var emailAddressText in emailAddresses)
                        {
                            string name;
                            string address;

                            if (string.IsNullOrEmpty(emailAddressText) || emailAddressText.Trim() == ":")
                            {
                                continue;
                            }

                            if (emailAddressText.IndexOf(':') > -1)
                            {
                                name = emailAddressText.Split(new[] { ':' })[0].Trim();
                                address = emailAddressText.Split(new[] { ':' })[1].Trim();
                            }
                            else
                            {
                                name = Dialogs.Email + n++;
                                address = emailAddressText.Trim();
                            }

                            // A non-empty address that fails validation is not added; its original
                            // line is collected and later appended to the notes. An empty address
                            // part goes to the else branch instead.
                            if (!EmailAddress.IsValid(address) && !string.IsNullOrEmpty(address))
                            {
                                newlines = newlines + emailAddressText + System.Environment.NewLine;
                            }
                            else
                            {
                                var emailCheck = true;
                                // Duplicates are detected by matching name and address, ignoring
                                // case, as with phones.
                                foreach (var allreadyExistingEmailAddress in customer.EmailAddresses)
                                {
                                    if (allreadyExistingEmailAddress.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase) && allreadyExistingEmailAddress.Address.Equals(address, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        emailCheck = false;
                                        break;
                                    }
                                }

                                if (emailCheck)
                                {
                                    Create.EmailAddress(customer.EmailAddresses, name, address);
                                }
                            }
                        }

                        customer.VatNumber = Convert.ToString(sheetRow.Cells[col++].Value);
                        customer.ContactPerson = Convert.ToString(sheetRow.Cells[col++].Value);
                        customer.Notes = Convert.ToString(sheetRow.Cells[col++].Value);
                        // Bare "\n" line breaks from the cell become Environment.NewLine, unless
                        // the text already contains "\r".
                        if (customer.Notes.Contains('\n') && !customer.Notes.Contains('\r'))
                        {
                            customer.Notes = customer.Notes.Replace("\n", Environment.NewLine);
                        }
                        // Appends the rejected email lines after the notes so that they are still
                        // visible to the user.
                        if (newlines.Length > 0)
                        {
                            customer.Notes += Environment.NewLine + newlines;
                        }
                        customer.CustomerReference = Convert.ToString(sheetRow.Cells[col++].Value);
                        var prefSendMeth = Convert.ToString(sheetRow.Cells[col++].Value);
                        customer.DocumentOptions.PreferredSendMethod = prefSendMeth;

                        var customField = Convert.ToString(sheetRow.Cells[col++].Value);
                        // Picks the company custom-field value equal to the cell text; no match or
                        // an empty cell sets CustomField1 to null.
                        customer.CustomField1 = this.Context.CompanyProfile.CustomField1Values.FirstOrDefault(cf => cf.Value.Equals(customField));
                    }
                }

                catch (Exception ex)
                {
                    // By this point rowIndex has already been incremented for the current row.
                    // With one skipped header, the first data row reports 1.
                    throw new Exception("Customer Import Exception at row: " + rowIndex, ex);
                }
            }, progressView);
        }

        /// <summary>
        /// Replaces every "vat", in any case, with the company country's tax name; for example,
        /// "VAT number" with tax name "GST" becomes "GST number". If the context, profile or
        /// country is null, the NullReferenceException is caught and the text is returned
        /// unchanged.
        /// </summary>
        protected string GetProperTaxName(string text)
        {
            string retval;
            try
            {
                retval = taxNameModifier.Replace(text, FormController.Context.CompanyProfile.Country.TaxName);
            }
            catch (NullReferenceException)
            {
                retval = text;
            }

            return retval;
        }
    }
}
