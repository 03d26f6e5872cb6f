/*
 * Binds one business document to report templates. The base context gets the document's currency
 * and localized tax name, and the document is published to templates as the data source
 * "document". A style template and a default header-logic template are looked up once and merged
 * into every template this class fetches; each merged combination gets a stable DocumentGuid.
 * Placeholder functions in layout and payment-terms text are replaced with company, customer,
 * address, VAT and amount values, and unknown names go to a static event. Rendering switches the
 * session and thread cultures to the document's language for the duration, then offsets all
 * controls by the layout's skew.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DataObjects.NET;
using PerpetuumSoft.Framework.ComponentModel;
using PerpetuumSoft.Framework.Drawing;
using PerpetuumSoft.Framework.Text;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using Document = Alrato.Ff.Core.Entities.Document;
using ReportDocument = PerpetuumSoft.Reporting.DOM.Document;
using PaymentTerms = Alrato.Ff.Core.Entities.PaymentTerms;

namespace Alrato.Ff.Core.Reporting
{
	public class DocumentReportContext : ReportContext
	{
		/// <summary>
		/// Default header-logic template for this document. Its page-one controls' GenerateScript
		/// handlers are attached to matching controls in each template passed through
		/// SetStyleSheet. It may be null, in which case it is skipped.
		/// </summary>
		private readonly ReportDocument _headerLogicTemplate;
		/// <summary>
		/// Style template found through the layout's resolved style sheet id. It supplies the
		/// StyleSheet, scripts and parameter values, and is exposed as the "StyleDocument" report
		/// parameter. It may be null.
		/// </summary>
		private readonly ReportDocument _styleTemplate;

		/// <summary>
		/// Picks the currency for the base constructor. Sales documents and reminders carry their
		/// own currency, and any other document falls back to the company profile's base currency.
		/// It is static because it runs inside the base-constructor call.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		private static Currency GetCurrency(Document document)
		{
			if (document is SalesDocument)
			{
				return ((SalesDocument)document).Currency;
			}
			if (document is Reminder)
			{
				return ((Reminder)document).Currency;
			}
			return document.CompanyProfile.BaseCurrency;
		}

		public string ReportName { get; set; }

		/// <summary>
		/// Document is assigned first because both template lookups read it. Both fields must be
		/// filled before SetStyleSheet runs, since it merges from them.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		public DocumentReportContext(Document document, ReportDocument template, RenderTarget target)
			: base(document.Session, template, GetCurrency(document), target, document.CompanyProfile.Country.GetTaxName(document.Language.Culture))
		{
			Document = document;

			var styleDocumentId = Document.DocumentLayout.StyleSheetResolved;
			_styleTemplate = ReportingService.TemplateSource.GetStyleDocument(styleDocumentId);
			_headerLogicTemplate = ReportingService.TemplateSource.GetDefaultHeaderLogic(Document);

            // The main template gets the style sheet and scripts here. Templates fetched later
            // through GetReportTemplate or RenderPageHeader get the same treatment.
            this.SetStyleSheet( template );

			// Registering the document under "document" lets template expressions reach its
			// properties.
			ReportManager.DataSources.Add("document", document);

			// The handler reads _styleTemplate each time the report manager asks for parameters.
			ReportManager.GetReportParameter += ReportManagerOnGetReportParameter;
		}

		/// <summary>
		/// Always adds a "StyleDocument" parameter holding the style template, even when that is
		/// null. If a style template exists, every parameter whose name also exists in the style
		/// template takes the style template's value, and the others keep theirs.
		/// </summary>
		private void ReportManagerOnGetReportParameter(object sender, GetReportParameterEventArgs args)
		{
			// When there is no style template, this stays null and the copy loop below is skipped.
			var styleParametersSource = _styleTemplate != null ? _styleTemplate.Parameters : null;

			var parameters = args.Parameters;
			parameters.Add(new Parameter
				{ParameterType = typeof (ReportDocument).FullName, Name = "StyleDocument", Value = _styleTemplate});


			if (styleParametersSource == null)
				return;

			Parameter clone;
			foreach (Parameter parameter in args.Parameters)
			{
				clone = styleParametersSource[parameter.Name];
				if (clone != null)
					parameter.Value = clone.GetValue();
			}
		}


		/// <summary>
		/// Returns null when the ambient ReportContext is some other context type, so callers from
		/// generic report code must check.
		/// </summary>
		public static DocumentReportContext Current
		{
			get { return ReportContext.Current as DocumentReportContext; }
		}

		/// <summary>
		/// Fetches the default page header for this document, merges style and header logic into
		/// it, then passes it to RenderSubTemplate.
		/// </summary>
		public ReportDocument RenderPageHeader()
		{
			var pageHeader = ReportingService.TemplateSource.GetDefaultPageHeader(Document);
			SetStyleSheet(pageHeader);
			return RenderSubTemplate(pageHeader);
		}

		public Document Document { get; private set; }

		public bool IsCopy { get; set; }

		public TextFormat QuantityTextFormat { get; set; }

		public double MasterHeaderHeight { get; set; }

		public double LastPageEmptySpace { get; set; }

		public double HeightUsedByLogo { get; set; }

		/// <summary>
		/// Counts up to the highest non-empty footer slot, not the number of filled slots. If only
		/// Footer1 and Footer3 are set, the result is 3, and ResolveFooterText(2) then resolves
		/// Footer2's empty value.
		/// </summary>
		public int FooterColumns
		{
			get
			{
				var documentLayout = Document.DocumentLayout;
				if (!string.IsNullOrEmpty(documentLayout.Footer4Resolved))
					return 4;
				if (!string.IsNullOrEmpty(documentLayout.Footer3Resolved))
					return 3;
				if (!string.IsNullOrEmpty(documentLayout.Footer2Resolved))
					return 2;
				if (!string.IsNullOrEmpty(documentLayout.Footer1Resolved))
					return 1;
				return 0;
			}
		}

		/// <summary>
		/// Column is 1-based and runs from 1 to 4; any other number throws
		/// ArgumentOutOfRangeException. The chosen footer goes through the same function
		/// replacement as ResolveText.
		/// </summary>
		public string ResolveFooterText(int column)
		{
			var documentLayout = Document.DocumentLayout;
			string value;
			switch (column)
			{
				case 1:
					value = documentLayout.Footer1Resolved;
					break;
				case 2:
					value = documentLayout.Footer2Resolved;
					break;
				case 3:
					value = documentLayout.Footer3Resolved;
					break;
				case 4:
					value = documentLayout.Footer4Resolved;
					break;
				default:
					throw new ArgumentOutOfRangeException("column");
			}
			return ResolveText(value);
		}

		/// <summary>
		/// ReportingUtils.Resolve calls the instance callback for each function match, passing the
		/// name, index and formatting groups and the current value.
		/// </summary>
		public string ResolveText(string text)
		{
			return ReportingUtils.Resolve(text, ResolveDocumentFunctions);
		}

		/// <summary>
		/// Built-in functions are tried first. Only when none matches are the static
		/// ResolveDocumentFunction subscribers asked, and they receive just the name and the
		/// current value. If args.Value is null after the call, the incoming value is kept.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		string ResolveDocumentFunctions(Group functionNameGroup, Group indexGroup, Group formattingGroup, string value)
		{
			var document = Document;
			var functionName = functionNameGroup.Value;

			if (!ResolveDocumentFunctions(document, functionName, indexGroup, formattingGroup, ref value))
			{
				var handler = ResolveDocumentFunction;
				if (handler != null)
				{
					var args = new ResolveFunctionEventArgs(this, functionName, value);
					handler(this, args);
					if (args.Value != null)
						value = args.Value;
				}
			}
			return value;
		}

		/// <summary>
		/// Compares functionName against each localized function name in turn and writes the
		/// replacement into value. It returns false, with value untouched, when nothing matches.
		/// The VAT number, VAT comment and customer VAT number names are matched in the
		/// country-specific form from GetProperTaxName, so the expected name depends on the
		/// company's country.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		public static bool ResolveDocumentFunctions(Document document, string functionName, Group indexGroup, Group formattingGroup, ref string value)
		{
			if (document == null)
				throw new ArgumentNullException("document");

			var functionResolved = true;
			if (functionName == Strings.LayoutFunctionTabSpace)
			{
				value = " <span> </span> <span> </span> <span> </span> <span> </span> <span> </span> <span> </span> <span> </span> <span> </span> ";
			}
			else if (functionName == Strings.LayoutFunctionCompanyName)
			{
				value = document.CompanyProfile.Name;
			}
			else if (functionName == Strings.LayoutFunctionDocumentName)
			{
				value = document.Name;
			}
			else if (functionName == Strings.LayoutFunctionCompanyAddress)
			{
				value = document.CompanyProfile.Address.ToString();
			}
			else if (functionName == Strings.LayoutFunctionBankAccounts)
			{
				// The index group and a separator go to ReportingUtils.ResolveCollection. Bank
				// accounts get a blank-line separator, while e-mail addresses and phone numbers
				// below get a single newline.
				value = ReportingUtils.ResolveCollection(document.CompanyProfile.BankAccounts, indexGroup, "\n\n");
			}
			else if (functionName == Strings.LayoutFunctionEmailAddresses)
			{
				value = ReportingUtils.ResolveCollection(document.CompanyProfile.EmailAddresses, indexGroup, "\n");
			}
			else if (functionName == Strings.LayoutFunctionPhoneNumbers)
			{
				value = ReportingUtils.ResolveCollection(document.CompanyProfile.PhoneNumbers, indexGroup, "\n");
			}
			else if (functionName == Strings.LayoutFunctionCustomerName)
			{
				// This and the other customer functions yield an empty string when the document
				// has no customer.
				value = document.Customer != null ? document.Customer.Name : string.Empty;
			}
			else if (functionName == Strings.LayoutFunctionCustomerReference)
			{
				value = document.CustomerReference;
			}
			else if (functionName == Strings.LayoutFunctionDocumentDate)
			{
				value = document.Date.ToShortDateString();
			}
			else if (functionName == Strings.LayoutFunctionContactPerson)
			{
				value = document.Customer != null ? document.Customer.ContactPerson : string.Empty;
			}
		    else if (functionName == Strings.LayoutFunctionBillingAddress)
		    {
                // Delivery notes keep the billing address in BillingAddress; every other document
                // uses Address.
                if(document is DeliveryNote)
                    value = ((DeliveryNote)document).BillingAddress != null ? ((DeliveryNote)document).BillingAddress.AsString : string.Empty;
                else
                    value = document.Address != null ? document.Address.AsString : string.Empty;
            }
			else if (functionName == Strings.LayoutFunctionDeliveryAddress)
			{
				// Delivery notes, reminders and credit notes use Address. Other documents read the
				// dynamic "DeliveryAddress" property and give an empty string when it is null.
				if (document is DeliveryNote || document is Reminder || document is CreditNote)
					value = document.Address != null ? document.Address.AsString : string.Empty;
				else
				{
					value = string.Empty;
					if (document.GetProperty("DeliveryAddress") != null)
						value = document.GetProperty("DeliveryAddress").ToString();
				}
			}
			else if (functionName == Strings.LayoutFunctionDirector)
			{
				value = document.CompanyProfile.Director;
			}
			else if (functionName == Strings.LayoutFunctionOwner)
			{
				value = document.CompanyProfile.Owner;
			}
			else if (functionName == Strings.LayoutFunctionCompanyRegisterName)
			{
				value = document.CompanyProfile.CompanyRegisterName;
			}
			else if (functionName == Strings.LayoutFunctionCompanyRegisterId)
			{
				value = document.CompanyProfile.CompanyRegisterId;
			}
			else if (functionName == Strings.LayoutFunctionTaxNumber)
			{
				// Try to fetch the Tax Number, if it's blank, then get the VAT number instead
				value = document.CompanyProfile.TaxNumber;
				if (string.IsNullOrEmpty(value))
				{
					value = document.CompanyProfile.VatNumber;
				}
			}
			else if (functionName == VatService.GetProperTaxName(
				document.CompanyProfile.Country, Strings.LayoutFunctionVatNumber))
			{
				// Reached only under the country-specific form of the VAT number name.
				value = document.CompanyProfile.VatNumber;
			}
			else if (functionName == Strings.LayoutFunctionPaymentTerms)
			{
				// Both payment and delivery terms read the "PaymentTerms" field, and only when the
				// document's type declares it. Otherwise, or when the terms are null, value stays
				// as passed in, yet the function still counts as resolved.
				if (document.Type.Fields["PaymentTerms"] != null)
				{
					PaymentTerms terms;
					terms = (PaymentTerms)document.GetProperty("PaymentTerms");
					if (terms != null)
						value = ResolvePaymentTerms(document, terms, terms.Text);
				}
			}
			else if (functionName == Strings.LayoutFunctionDeliveryTerms)
			{
				if (document.Type.Fields["PaymentTerms"] != null)
				{
					PaymentTerms terms;
					terms = (PaymentTerms)document.GetProperty("PaymentTerms");
					if (terms != null)
						value = ResolvePaymentTerms(document, terms, terms.DeliveryTerms);
				}
			}
			else if (functionName == Strings.LayoutFunctionAttachmentsCount)
			{
				// Plain int formatting; this is the attachment count, not a list.
				value = document.Attachments.Count.ToString();
			}
			else if (functionName == VatService.GetProperTaxName(
				document.CompanyProfile.Country, Strings.LayoutFunctionVatComment))
			{
				// Starts empty and stays empty for non-sales documents or when VatMode is NoVat.
				value = string.Empty;
				var salesDocument = document as SalesDocument;
				if (salesDocument != null && salesDocument.VatMode != VatMode.NoVat)
                {
                    VatService vatService = document.Session.GetService<VatService>();
					var references = new List<VatCodeReference>();
					// Each item's code reference is looked up by the document's VAT zone, the
					// item's VAT group and the document date. Duplicates are dropped by
					// List.Contains equality, so each reference appears once, in first-seen order.
					foreach (SalesItem item in salesDocument.Items)
					{
						var reference = vatService.GetCodeReference(salesDocument.VatZone, item.VatGroup,
						                                          salesDocument.Date, true);
						if (!references.Contains(reference))
							references.Add(reference);
					}
					foreach (var reference in references)
					{
						// Non-empty comments are joined with single spaces, so comments "A" and
						// "B" give "A B".
						if (!string.IsNullOrEmpty(reference.Comment))
							value += (value.Length > 0 ? " " : string.Empty) + reference.Comment;
					}
				}
			}
			else if (functionName == VatService.GetProperTaxName(
				document.CompanyProfile.Country, Strings.LayoutFunctionCustomerVatNumber))
			{
				value = document.Customer != null ? document.Customer.VatNumber : string.Empty;
			}
			else
			{
				// Signals the instance overload to consult the ResolveDocumentFunction event.
				functionResolved = false;
			}
			return functionResolved;
		}

	    /// <summary>
	    /// Process-wide map from a combined key such as "template|style|header" to a generated
	    /// Guid. The same template merged with the same style and header logic therefore gets the
	    /// same DocumentGuid every time. Shown code only adds entries.
	    /// </summary>
	    static readonly Dictionary<string, Guid> DynamicTemplateGuids = new Dictionary<string, Guid>();

        /// <summary>
        /// Sets the documentGuidOf passed template to a readonly Guid. This ensures that DPP templates don't change document ID
        /// for use in the rendered result.
        /// </summary>
        /// <param name="template"> The template of DPP to modify</param>
        void SetStyleSheet(ReportDocument template)
        {
            if( null == template )
                return;

            // The key starts with the template's own Guid, and each merged template's Guid is
            // appended. With both merged templates it is "T|S|H"; with only a style template it is
            // "T|S".
            string templateGuid = template.DocumentGuid.ToString();
            if (null != _styleTemplate)
            {
                templateGuid += "|" + _styleTemplate.DocumentGuid;
                template.StyleSheet = _styleTemplate.StyleSheet;
                AppendGenerateScript(template, _styleTemplate);
            }
            if (null != _headerLogicTemplate)
            {
                templateGuid += "|" + _headerLogicTemplate.DocumentGuid;
                AppendGenerateScript(template, _headerLogicTemplate);
            }

            // With neither style nor header logic, the key equals the plain Guid and the template
            // keeps its Guid.
            if (templateGuid != template.DocumentGuid.ToString())
            {
                Guid guid;
                // Lookup and insertion share one lock, so two threads cannot create different
                // Guids for the same key.
                lock (DynamicTemplateGuids)
                {
                    if (!DynamicTemplateGuids.TryGetValue(templateGuid, out guid))
                        DynamicTemplateGuids.Add(templateGuid, guid = Guid.NewGuid());
                }
                template.DocumentGuid = guid; 
            } 
        }

	    /// <summary>
	    /// Source controls on page one are named as an underscore-separated path. The first segment
	    /// must equal the target template's Name, and the rest are walked from the template's first
	    /// page with ControlByName. For example, a source control "Invoice_Header_Logo" with
	    /// template "Invoice" adds its GenerateScript handlers to Logo inside Header. Paths that
	    /// don't resolve are skipped.
	    /// </summary>
	    private static void AppendGenerateScript(ReportDocument template, ReportDocument sourceDocument)
		{
			foreach (ReportControl templateControl
				in ((ContainerControl)sourceDocument.Pages[0]).Controls)
			{
				string[] names = templateControl.Name.Split('_');
				if (template.Name != names[0]) continue;

				ReportControl control = template.Pages[0];
				for (int i = 1; (i < names.Length) && (control != null); i++)
				{
					control = control.ControlByName(names[i]);
				}
				if (control != null)
					control.GenerateScript += templateControl.GenerateScript;
			}
		}

		/// <summary>
		/// Converts the layout's skew from centimeters to internal units, zeroes every page's
		/// margins, and adds the skew to the location of each direct child control of the page.
		/// </summary>
		private void SetSkew(ReportDocument template)
		{
			var skew = new Vector(Document.DocumentLayout.SkewXResolved,
								  Document.DocumentLayout.SkewYResolved)
				.ConvertUnits(PerpetuumSoft.Framework.Drawing.Unit.Centimeter, PerpetuumSoft.Framework.Drawing.Unit.InternalUnit);
			foreach (Page page in template.Pages)
			{
				page.Margins = new Margins(0, 0, 0, 0);
				foreach (ReportControl control
					in ((ContainerControl)page).Controls)
				{
					control.Location = control.Location.Add(skew);
				}
			}
		}

		/// <summary>
		/// Uses this context's document; terms must not be null because its Text is read before the
		/// call.
		/// </summary>
		public string ResolvePaymentTermsText(PaymentTerms terms)
		{
			return ResolvePaymentTerms(Document, terms, terms.Text);
		}

		public string ResolveDeliveryTermsText(PaymentTerms terms)
		{
			return ResolvePaymentTerms(Document, terms, terms.DeliveryTerms);
		}

		/// <summary>
		/// Null text is treated as empty. Dates come from the document date: a date of 10 March
		/// with DaysCredit 30 gives a due date of 9 April, printed as a short date in the current
		/// culture. Unknown names return value unchanged.
		/// </summary>
		public static string ResolvePaymentTerms(Document document, PaymentTerms terms, string text)
		{
			return ReportingUtils.Resolve(text ?? string.Empty,
				delegate (Group functionNameGroup, Group indexGroup, Group formattingGroup, string value)
				{
					if (functionNameGroup.Value == Strings.PaymentTermsFunctionDaysCredit)
					{
						value = terms.DaysCredit.ToString();
					}
					else if (functionNameGroup.Value == Strings.PaymentTermsFunctionDateDue)
					{
						value = document.Date.AddDays(terms.DaysCredit).ToShortDateString();
					}
					else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashDiscountDateDue)
					{
						value = document.Date.AddDays(terms.CashDiscountDays).ToShortDateString();
					}
					else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashDiscountDays)
					{
						value = terms.CashDiscountDays.ToString();
					}
					else
					{
						// Remaining functions accept a whole-number percent as formatting. "50%"
						// makes cashApplied 0.5, and anything else leaves it at 1.
						decimal cashApplied = 1;
						if (formattingGroup.Success)
						{
							var match = Regex.Match(formattingGroup.Value, @"^(?<number>[0-9]+)%$");
							if (match.Success)
							{
								cashApplied = decimal.Parse(match.Groups["number"].Value) / 100;
							}
						}
						if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashDiscount)
						{
							// CashDiscount is a fraction. With 0.02 and "50%" the result is 0.01,
							// which the "p" format shows as one percent.
							value = (terms.CashDiscount * cashApplied).ToString("p");
						}
						else if (functionNameGroup.Value == Strings.PaymentTermsFunctionNetAmount)
						{
							// Amount functions cast to SalesDocument, so they require a sales
							// document; on other types the cast throws InvalidCastException.
							value = (Calc.RoundMoney(((SalesDocument)document).NetTotal * cashApplied)).ToString("n");
						}
						else if (functionNameGroup.Value == Strings.PaymentTermsFunctionGrossAmount)
						{
							value = (Calc.RoundMoney(((SalesDocument)document).GrossTotal * cashApplied)).ToString("n");
						}
                        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionRoundedGrossAmount)
                        {
                            // Rounded gross and rounding amount ignore the percentage and
                            // RoundMoney.
                            value = (((SalesDocument)document).RoundedTotal).ToString("n");
                        }
                        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionRoundingAmount)
                        {
                            value = ((SalesDocument)document).RoundingAmount.ToString("n");
                        }
                        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashCredit)
						{
							// Gross 200 with discount 0.02 gives a credit of 4.00, and the amount
							// below gives 196.00. Each is then scaled by cashApplied and rounded
							// with RoundMoney.
							decimal cashCredit = ((SalesDocument) document).GrossTotal*terms.CashDiscount;
							value = (Calc.RoundMoney(cashCredit * cashApplied)).ToString("n");
						}
						else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashCreditAmount)
						{
							decimal cashCreditAmount = ((SalesDocument) document).GrossTotal*(1 - terms.CashDiscount);
							value = (Calc.RoundMoney(cashCreditAmount * cashApplied)).ToString("n");
						}
						else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashCreditNet)
						{
							decimal cashCredit = ((SalesDocument)document).NetTotal * terms.CashDiscount;
							value = (Calc.RoundMoney(cashCredit * cashApplied)).ToString("n");
						}
						else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashCreditAmountNet)
						{
							decimal cashCreditAmount = ((SalesDocument)document).NetTotal * (1 - terms.CashDiscount);
							value = (Calc.RoundMoney(cashCreditAmount * cashApplied)).ToString("n");
						}
					}
					return value;
				});
		}

		/// <summary>
		/// Static, so one handler serves every context; it is consulted only for names the
		/// built-ins don't match.
		/// </summary>
		static public event EventHandler<ResolveFunctionEventArgs> ResolveDocumentFunction;

		/// <summary>
		/// Static; subscribers receive the function list before it is sorted.
		/// </summary>
		static public event EventHandler<ListFunctionsEventArgs> ListDocumentFunctions;

		/// <summary>
		/// Uses the same country-specific tax names that ResolveDocumentFunctions compares against,
		/// so listed names resolve. Handlers run with a null sender, and sorting with
		/// string.CompareTo happens after they return.
		/// </summary>
		public static List<string> GetDocumentFunctions(Country country)
		{
			var functions = new List<string>(new[]
			                                	{
			                                		Strings.LayoutFunctionBankAccounts,
			                                        Strings.LayoutFunctionBillingAddress,
			                                		Strings.LayoutFunctionCompanyAddress,
			                                		Strings.LayoutFunctionCompanyName,
			                                		Strings.LayoutFunctionCompanyRegisterId,
			                                		Strings.LayoutFunctionCompanyRegisterName,
			                                		Strings.LayoutFunctionContactPerson,
			                                		Strings.LayoutFunctionCustomerName,
			                                		Strings.LayoutFunctionCustomerReference,
			                                		VatService
			                                			.GetProperTaxName(country, Strings.LayoutFunctionCustomerVatNumber),
			                                		Strings.LayoutFunctionDocumentName,
			                                		Strings.LayoutFunctionDeliveryAddress,
			                                		Strings.LayoutFunctionDirector,
			                                		Strings.LayoutFunctionEmailAddresses,
			                                		Strings.LayoutFunctionOwner,
			                                		Strings.LayoutFunctionPhoneNumbers,
			                                		Strings.LayoutFunctionTaxNumber,
			                                		VatService
			                                			.GetProperTaxName(country, Strings.LayoutFunctionVatNumber),
			                                		VatService
			                                			.GetProperTaxName(country, Strings.LayoutFunctionVatComment),
			                                        Strings.LayoutFunctionDeliveryTerms,
			                                        Strings.LayoutFunctionPaymentTerms,
			                                        Strings.LayoutFunctionDocumentDate,
			                                        Strings.LayoutFunctionAttachmentsCount
			                                	});

			var args = new ListFunctionsEventArgs(functions);
			var handler = ListDocumentFunctions;
			if (handler != null)
				handler(null, args);
			functions.Sort(delegate(string x, string y) { return x.CompareTo(y); });
			return functions;
		}

		/// <summary>
		/// Sorted the same way, but no event extends this list.
		/// </summary>
		public static List<string> GetPaymentTermsFunctions()
		{
			var functions = new List<string>(new[]
			                                	{
			                                		Strings.PaymentTermsFunctionCashDiscount,
			                                		Strings.PaymentTermsFunctionCashDiscountDateDue,
			                                		Strings.PaymentTermsFunctionCashDiscountDays,
			                                		Strings.PaymentTermsFunctionDateDue,
			                                		Strings.PaymentTermsFunctionDaysCredit,
			                                		Strings.PaymentTermsFunctionCashCreditAmount,
			                                		Strings.PaymentTermsFunctionCashCredit,
			                                		Strings.PaymentTermsFunctionNetAmount,
			                                		Strings.PaymentTermsFunctionGrossAmount,
                                                    Strings.PaymentTermsFunctionRoundingAmount,
                                                    Strings.PaymentTermsFunctionRoundedGrossAmount,
			                                		Strings.PaymentTermsFunctionCashCreditAmountNet,
			                                		Strings.PaymentTermsFunctionCashCreditNet
			                                	});
			functions.Sort(delegate(string x, string y) { return x.CompareTo(y); });
			return functions;
		}

		/// <summary>
		/// Session culture and thread cultures are set to the document's language so dates and
		/// numbers format in it. The finally block restores the session culture and sets the thread
		/// cultures from it, so the thread ends on the old session culture. Skew is applied after
		/// base rendering.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		public override ReportDocument RenderDocument()
		{
			Culture oldSessionCulture = Session.Culture;
			Session.Culture = Document.Language.Culture;
			System.Threading.Thread.CurrentThread.CurrentCulture = (System.Globalization.CultureInfo)Session.Culture.Info;
			System.Threading.Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)Session.Culture.Info;
			try
			{
				ReportDocument renderedDocument = base.RenderDocument();
				SetSkew(renderedDocument);
				return renderedDocument;
			}
			finally
			{
				Session.Culture = oldSessionCulture;
				System.Threading.Thread.CurrentThread.CurrentCulture = (System.Globalization.CultureInfo)Session.Culture.Info;
				System.Threading.Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)Session.Culture.Info;
			}
		}

		/// <summary>
		/// The theme comes from the document layout's resolved template.
		/// </summary>
		public override ReportDocument GetReportTemplate(string templateName)
		{
			return GetReportTemplate(Document.DocumentLayout.TemplateResolved,
									 templateName);
		}

		/// <summary>
		/// Every fetched template passes through SetStyleSheet; a null template comes back as null.
		/// </summary>
		public ReportDocument GetReportTemplate(string themeName, string templateName)
		{
			var template = ReportingService.TemplateSource.GetReportDocument(themeName, templateName);
			SetStyleSheet(template);
			return template;
		}
	}
}
