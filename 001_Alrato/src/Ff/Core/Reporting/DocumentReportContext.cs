/*
 * Builds the rendering context for one business document and resolves the text tokens used in its
 * layouts and payment terms. The constructor loads a style template and a header-logic template
 * first. SetStyleSheet then merges both into each report template this context hands out: it
 * copies the stylesheet, splices in generate scripts and gives each template combination a stable
 * GUID. Text resolution goes through ReportingUtils.Resolve with a callback that tries the
 * built-in functions first and raises ResolveDocumentFunction only for names it does not know.
 * RenderDocument switches session and thread culture to the document's language for the render,
 * then shifts every page's controls by the layout skew.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using PerpetuumSoft.Framework.Drawing;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Tools;
using Document = Alrato.Ff.Core.Entities.Document;
using DocumentCollection = PerpetuumSoft.Reporting.DOM.DocumentCollection;
using Alrato.Ff.Core.Reporting;

namespace Alrato.Ff.Core.Reporting
{
	/// <summary>
	/// One instance serves one Document for its lifetime; every template obtained through it gets
	/// the same style and header logic merged in.
	/// </summary>
	public class DocumentReportContext : ReportContext
	{
		/// <summary>
		/// Source document whose page-0 controls lend their GenerateScript handlers to matching
		/// controls in report templates; when null, SetStyleSheet skips header merging.
		/// </summary>
		private readonly PerpetuumSoft.Reporting.DOM.Document _headerLogicTemplate;
		/// <summary>
		/// Supplies both the StyleSheet and the parameter values copied into report parameters;
		/// when null, neither stylesheet merging nor parameter copying happens.
		/// </summary>
		private readonly PerpetuumSoft.Reporting.DOM.Document _styleTemplate;
		/// <summary>
		/// Keys are built as "templateGuid|styleGuid|headerGuid", so the same combination maps to
		/// the same generated Guid in every context in the process.
		/// </summary>
		private static readonly Dictionary<string, Guid> DynamicTemplateGuids = new Dictionary<string, Guid>();

		/// <summary>
		/// Callback signature for ResolveDocumentFunction event. 
		/// Use this event to resolve custom tokens embedded in your document templates (.PrintTemplate and .StyleSheet).
		/// Set your own resolved value in the args.Value property.
		/// </summary>
		public static event EventHandler<ResolveFunctionEventArgs> ResolveDocumentFunction;
		/// <summary>
		/// Callback signature for ListDocumentFunctions event. Add your custom functions in the args.Functions collection.
		/// Use this event to resolve custom tokens embedded in your document templates (.PrintTemplate and .StyleSheet).
		/// </summary>
		public static event EventHandler<ListFunctionsEventArgs> ListDocumentFunctions;

		/// <summary>
		/// Passes the document's currency and the company country's tax name, in the document
		/// language's culture, to the base context; Session, CompanyProfile, Country and Language
		/// are all dereferenced here.
		/// </summary>
		public DocumentReportContext(Document document, PerpetuumSoft.Reporting.DOM.Document template, RenderTarget target)
			: base(document.Session, template, GetCurrency(document), target,
				   document.CompanyProfile.Country.GetTaxName(document.Language.Culture))
		{
			Document = document;

			// Both template fields must be assigned before SetStyleSheet below, because it reads
			// them to decide what to merge.
			var styleSheet = Document.DocumentLayout.StyleSheetResolved;
			_styleTemplate = ReportingService.TemplateSource.GetStyleDocument(styleSheet);
			_headerLogicTemplate = ReportingService.TemplateSource.GetDefaultHeaderLogic(Document);

			SetStyleSheet(template);

			// Templates reach the document's data through the data source name "document".
			ReportManager.DataSources.Add("document", document);
			ReportManager.GetReportParameter += ReportManagerOnGetReportParameter;
		}

		/// <summary>
		/// Adds a StyleDocument parameter, then overwrites every parameter whose name also exists
		/// in the style template with that template's value, the new StyleDocument entry included.
		/// </summary>
		private void ReportManagerOnGetReportParameter(object sender, GetReportParameterEventArgs args)
		{
			args.Parameters.Add(new Parameter
			{
				ParameterType = typeof (PerpetuumSoft.Reporting.DOM.Document).FullName,
				Name = "StyleDocument",
				Value = _styleTemplate
			});

			// StyleDocument is still added with a null value here; only the copying of values is
			// skipped.
			if (_styleTemplate == null)
				return;

			var styleParameters = _styleTemplate.Parameters;
			foreach (Parameter parameter in args.Parameters)
			{
				var styleParameter = styleParameters[parameter.Name];
				if (styleParameter != null)
					parameter.Value = styleParameter.GetValue();
			}
		}

		/// <summary>
		/// SalesDocument is checked before Reminder; any other document type falls back to the
		/// company's base currency.
		/// </summary>
		private static Currency GetCurrency(Document document)
		{
			var salesDocument = document as SalesDocument;
			if (salesDocument != null)
				return salesDocument.Currency;

			var reminder = document as Reminder;
			if (reminder != null)
				return reminder.Currency;

			return document.CompanyProfile.BaseCurrency;
		}

		/// <summary>
		/// The name to save the document under, without the extension. Example: "INV-0001"
		/// </summary>
		public string ReportName { get; set; }

		/// <summary>
		/// Null when no context is active or when the active one is some other ReportContext type.
		/// </summary>
		public static DocumentReportContext Current
		{
			get { return ReportContext.Current as DocumentReportContext; }
		}

		/// <summary>
		/// The header template is fetched again on each call and merged with the style before it is
		/// rendered as a sub-template.
		/// </summary>
		public PerpetuumSoft.Reporting.DOM.Document RenderPageHeader()
		{
			var headerPage = ReportingService.TemplateSource.GetDefaultPageHeader(Document);
			SetStyleSheet(headerPage);
			return RenderSubTemplate(headerPage);
		}

		public Document Document { get; private set; }

		public bool IsCopy { get; set; }

		public PerpetuumSoft.Framework.Text.TextFormat QuantityTextFormat { get; set; }
		public double MasterHeaderHeight { get; set; }
		public double LastPageEmptySpace { get; set; }
		public double HeightUsedByLogo { get; set; }

		/// <summary>
		/// Returns the highest-numbered non-empty footer, not the number of filled ones: with
		/// Footer1 empty and Footer3 set, the result is 3.
		/// </summary>
		public int FooterColumns
		{
			get
			{
				var layout = Document.DocumentLayout;
				if (!string.IsNullOrEmpty(layout.Footer4Resolved)) return 4;
				if (!string.IsNullOrEmpty(layout.Footer3Resolved)) return 3;
				if (!string.IsNullOrEmpty(layout.Footer2Resolved)) return 2;
				if (!string.IsNullOrEmpty(layout.Footer1Resolved)) return 1;
				return 0;
			}
		}

		/// <summary>
		/// Only columns 1 to 4 are valid; any other value throws ArgumentOutOfRangeException. An
		/// empty footer is still passed through resolution.
		/// </summary>
		public string ResolveFooterText(int column)
		{
			var documentLayout = Document.DocumentLayout;

			string footer;
			switch (column)
			{
				case 1:
					footer = documentLayout.Footer1Resolved;
					break;
				case 2:
					footer = documentLayout.Footer2Resolved;
					break;
				case 3:
					footer = documentLayout.Footer3Resolved;
					break;
				case 4:
					footer = documentLayout.Footer4Resolved;
					break;
				default:
					throw new ArgumentOutOfRangeException("column");
			}
			return ResolveText(footer);
		}

		public string ResolveText(string text)
		{
			return ReportingUtils.Resolve(text, ResolveDocumentFunctions);
		}

		/// <summary>
		/// Callback for ReportingUtils.Resolve. The event is raised only when the built-in set does
		/// not know the name, and a handler's result replaces the value only when it is non-null;
		/// otherwise the incoming value is returned unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ResolveDocumentFunctions(Group functionNameGroup, Group indexGroup, Group formattingGroup, string value)
		{
			var document = Document;
			var functionName = functionNameGroup.Value;

			if (!ResolveDocumentFunctions(document, functionName, indexGroup, formattingGroup, ref value))
			{
				var eh = ResolveDocumentFunction;
				if (eh != null)
				{
					var eventArgs = new ResolveFunctionEventArgs(this, functionName, value);
					eh(this, eventArgs);
					if (eventArgs.Value != null)
						value = eventArgs.Value;
				}
			}

			return value;
		}

		/// <summary>
		/// Returns false, leaving value as passed in, when the name matches no built-in function.
		/// The VAT-related names are computed per company country through
		/// VatService.GetProperTaxName, so their token text depends on the country.
		/// </summary>
		public static bool ResolveDocumentFunctions(Document document, string functionName, Group indexGroup, Group formattingGroup, ref string value)
		{
			if (document == null)
 				throw new ArgumentNullException("document");

			var functionResolved = true;

			if (functionName == Strings.LayoutFunctionTabSpace)
				value = " <span> </span> <span> </span> <span> </span> <span> </span> <span> </span> <span> </span> <span> </span> <span> </span> ";
			else if (functionName == Strings.LayoutFunctionCompanyName)
				value = document.CompanyProfile.Name;
			else if (functionName == Strings.LayoutFunctionDocumentName)
				value = document.Name;
			else if (functionName == Strings.LayoutFunctionCompanyAddress)
				value = document.CompanyProfile.Address.ToString();
			else if (functionName == Strings.LayoutFunctionBankAccounts)
				value = ReportingUtils.ResolveCollection(document.CompanyProfile.BankAccounts, indexGroup, "\n\n");
			else if (functionName == Strings.LayoutFunctionEmailAddresses)
				value = ReportingUtils.ResolveCollection(document.CompanyProfile.EmailAddresses, indexGroup, "\n");
			else if (functionName == Strings.LayoutFunctionPhoneNumbers)
				value = ReportingUtils.ResolveCollection(document.CompanyProfile.PhoneNumbers, indexGroup, "\n");
			else if (functionName == Strings.LayoutFunctionCustomerName)
				value = document.Customer == null ? string.Empty : document.Customer.Name;
			else if (functionName == Strings.LayoutFunctionCustomerReference)
				value = document.CustomerReference;
			else if (functionName == Strings.LayoutFunctionDocumentDate)
				value = document.Date.ToShortDateString();
			else if (functionName == Strings.LayoutFunctionContactPerson)
				value = document.Customer == null ? string.Empty : document.Customer.ContactPerson;
			else if (functionName == Strings.LayoutFunctionBillingAddress)
			{
				// A delivery note prints its own BillingAddress; every other type uses
				// document.Address as the billing address.
				if (document is DeliveryNote)
					value = ((DeliveryNote)document).BillingAddress == null ? string.Empty : ((DeliveryNote)document).BillingAddress.AsString;
				else
					value = document.Address == null ? string.Empty : document.Address.AsString;
			}
			else if (functionName == Strings.LayoutFunctionDeliveryAddress)
			{
				// For delivery notes, reminders and credit notes, Address is treated as the
				// delivery address; other types read a dynamic DeliveryAddress property and give
				// empty text when it is absent.
				if (document is DeliveryNote || document is Reminder || document is CreditNote)
					value = document.Address == null ? string.Empty : document.Address.AsString;
				else
				{
					value = string.Empty;
					if (document.GetProperty("DeliveryAddress") != null)
						value = document.GetProperty("DeliveryAddress").ToString();
				}
			}
			else if (functionName == Strings.LayoutFunctionDirector)
				value = document.CompanyProfile.Director;
			else if (functionName == Strings.LayoutFunctionOwner)
				value = document.CompanyProfile.Owner;
			else if (functionName == Strings.LayoutFunctionCompanyRegisterName)
				value = document.CompanyProfile.CompanyRegisterName;
			else if (functionName == Strings.LayoutFunctionCompanyRegisterId)
				value = document.CompanyProfile.CompanyRegisterId;
			else if (functionName == Strings.LayoutFunctionTaxNumber)
			{
				// When TaxNumber is null or empty, the VAT number is used instead.
				value = document.CompanyProfile.TaxNumber;
				if (string.IsNullOrEmpty(value))
					value = document.CompanyProfile.VatNumber;
			}
			else if (functionName == VatService.GetProperTaxName(document.CompanyProfile.Country, Strings.LayoutFunctionVatNumber))
				value = document.CompanyProfile.VatNumber;
			else if (functionName == Strings.LayoutFunctionPaymentTerms)
			{
				// The field is looked up on the type before GetProperty is called; when it is
				// missing or holds null terms, value is left unchanged.
				if (document.Type.Fields["PaymentTerms"] != null)
				{
					var terms = (PaymentTerms)document.GetProperty("PaymentTerms");
					if (terms != null)
						value = ResolvePaymentTerms(document, terms, terms.Text);
				}
			}
			else if (functionName == Strings.LayoutFunctionDeliveryTerms)
			{
				if (document.Type.Fields["PaymentTerms"] != null)
				{
					var terms = (PaymentTerms)document.GetProperty("PaymentTerms");
					if (terms != null)
						value = ResolvePaymentTerms(document, terms, terms.DeliveryTerms);
				}
			}
			else if (functionName == Strings.LayoutFunctionAttachmentsCount)
				value = document.Attachments.Count.ToString();
			else if (functionName == VatService.GetProperTaxName(document.CompanyProfile.Country, Strings.LayoutFunctionVatComment))
			{
				// Gathers the distinct VAT code references over all items in item order and joins
				// their non-empty comments with one space. For example, codes A("Reverse charge"),
				// B(""), A give "Reverse charge". Documents without VAT yield an empty string.
				value = string.Empty;
				var salesDocument = document as SalesDocument;
				if (salesDocument != null && salesDocument.VatMode != VatMode.NoVat)
				{
					var service = document.Session.GetService<VatService>();
					var distinctVatCodes = new List<VatCodeReference>();
					foreach (var item in salesDocument.Items)
					{
						var codeReference = service.GetCodeReference(salesDocument.VatZone, item.VatGroup, salesDocument.Date, true);
						if (!distinctVatCodes.Contains(codeReference))
							distinctVatCodes.Add(codeReference);
					}
					foreach (var codeRef in distinctVatCodes)
						if (!string.IsNullOrEmpty(codeRef.Comment))
							value += (value.Length > 0 ? " " : string.Empty) + codeRef.Comment;
				}
			}
			else if (functionName == VatService.GetProperTaxName(document.CompanyProfile.Country, Strings.LayoutFunctionCustomerVatNumber))
				value = document.Customer == null ? string.Empty : document.Customer.VatNumber;
			else
				functionResolved = false;

			return functionResolved;
		}

		/// <summary>
		/// Handlers of ListDocumentFunctions may add names to the list before it is sorted with
		/// string.CompareTo, which uses the current culture.
		/// </summary>
		public static List<string> GetDocumentFunctions(Country country)
		{
			var functions = new List<string>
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
				VatService.GetProperTaxName(country, Strings.LayoutFunctionCustomerVatNumber),
				Strings.LayoutFunctionDocumentName,
				Strings.LayoutFunctionDeliveryAddress,
				Strings.LayoutFunctionDirector,
				Strings.LayoutFunctionEmailAddresses,
				Strings.LayoutFunctionOwner,
				Strings.LayoutFunctionPhoneNumbers,
				Strings.LayoutFunctionTaxNumber,
				VatService.GetProperTaxName(country, Strings.LayoutFunctionVatNumber),
				VatService.GetProperTaxName(country, Strings.LayoutFunctionVatComment),
				Strings.LayoutFunctionDeliveryTerms,
				Strings.LayoutFunctionPaymentTerms,
				Strings.LayoutFunctionDocumentDate,
				Strings.LayoutFunctionAttachmentsCount
			};

			var handler = ListDocumentFunctions;
			if (handler != null)
				handler(null, new ListFunctionsEventArgs(functions));

			// The sort happens after the event, so names added by handlers appear in order with
			// the built-in ones.
			functions.Sort((x, y) => x.CompareTo(y));
			return functions;
		}

		/// <summary>
		/// Instance shortcut that resolves the terms' main text against this context's Document.
		/// </summary>
		public string ResolvePaymentTermsText(PaymentTerms terms)
		{
			return ResolvePaymentTerms(Document, terms, terms.Text);
		}

		/// <summary>
		/// Same as ResolvePaymentTermsText, but for the delivery terms text.
		/// </summary>
		public string ResolveDeliveryTermsText(PaymentTerms terms)
		{
			return ResolvePaymentTerms(Document, terms, terms.DeliveryTerms);
		}

		/// <summary>
		/// Null text is resolved as empty text. Token names not handled below return the incoming
		/// value unchanged.
		/// </summary>
		public static string ResolvePaymentTerms(Document document, PaymentTerms terms, string text)
		{
			return ReportingUtils.Resolve(text ?? string.Empty, delegate(Group functionNameGroup, Group indexGroup, Group formattingGroup, string value)
			{
			    if (functionNameGroup.Value == Strings.PaymentTermsFunctionDaysCredit)
			        value = terms.DaysCredit.ToString();
			    else if (functionNameGroup.Value == Strings.PaymentTermsFunctionDateDue)
			        value = document.Date.AddDays(terms.DaysCredit).ToShortDateString();
			    else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashDiscountDateDue)
			        value = document.Date.AddDays(terms.CashDiscountDays).ToShortDateString();
			    else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashDiscountDays)
			        value = terms.CashDiscountDays.ToString();
			    else //Formatted terms! Calc and round!!
			    {
			        // A formatting group of the form "<digits>%" scales the result, so "50%" gives
			        // a factor of 0.5; any other format leaves the factor at 1.
			        var calcFactor = 1M;
			        if (formattingGroup.Success)
			        {
			            // The factor applies only to the formatted branches below, not to the day
			            // and date tokens above.
			            var match = Regex.Match(formattingGroup.Value, @"^(?<number>[0-9]+)%$");
			            if (match.Success)
			                calcFactor = decimal.Parse(match.Groups["number"].Value)/100M;
			        }

			        // The "p" format multiplies by 100, so CashDiscount is a fraction: 0.02 prints
			        // as about 2 %, or about 1 % with a "50%" factor, in culture-dependent form.
			        if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashDiscount)
			            value = (terms.CashDiscount*calcFactor).ToString("p");
			        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionNetAmount)
			            value = Calc.RoundMoney(((SalesDocument) document).NetTotal*calcFactor).ToString("n");
			        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionGrossAmount)
			            value = Calc.RoundMoney(((SalesDocument) document).GrossTotal*calcFactor).ToString("n");
			        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionRoundedGrossAmount)
			            value = (((SalesDocument) document).RoundedTotal).ToString("n");
			        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionRoundingAmount)
			            value = (((SalesDocument) document).RoundingAmount).ToString("n");
			        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashCredit)
			        {
			            // For example, with GrossTotal 1000 and CashDiscount 0.02, CashCredit is
			            // 20 and CashCreditAmount is 980, each scaled by the factor and then
			            // rounded.
			            var cashCredit = ((SalesDocument) document).GrossTotal*terms.CashDiscount;
			            value = Calc.RoundMoney(cashCredit*calcFactor).ToString("n");
			        }
			        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashCreditAmount)
			        {
			            var cashCreditAmount = ((SalesDocument) document).GrossTotal*(1 - terms.CashDiscount);
			            value = Calc.RoundMoney(cashCreditAmount*calcFactor).ToString("n");
			        }
			        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashCreditNet)
			        {
			            var cashCreditNet = ((SalesDocument) document).NetTotal*terms.CashDiscount;
			            value = Calc.RoundMoney(cashCreditNet*calcFactor).ToString("n");
			        }
			        else if (functionNameGroup.Value == Strings.PaymentTermsFunctionCashCreditAmountNet)
			        {
			            var cashCreditAmountNet = ((SalesDocument) document).NetTotal*(1 - terms.CashDiscount);
			            value = Calc.RoundMoney(cashCreditAmountNet*calcFactor).ToString("n");
			        }
			    }

			    return value;
			});
		}

		/// <summary>
		/// Fixed list sorted the same way as GetDocumentFunctions; no event is raised here.
		/// </summary>
		public static List<string> GetPaymentTermsFunctions()
		{
			var functions = new List<string>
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
				Strings.PaymentTermsFunctionCashCreditNet,
			};
			functions.Sort((x, y) => x.CompareTo(y));
			return functions;
		}

		/// <summary>
		/// The render runs under the culture of the document's language; the saved culture is put
		/// back even when rendering throws.
		/// </summary>
		public override PerpetuumSoft.Reporting.DOM.Document RenderDocument()
		{
			var savedCulture = Session.Culture; // Replace the reporting culture...
			Session.Culture = Document.Language.Culture; // ...with the culture of the document being printed.
			System.Threading.Thread.CurrentThread.CurrentCulture = Session.Culture.Info;
			System.Threading.Thread.CurrentThread.CurrentUICulture = Session.Culture.Info;
			try
			{
				var doc = base.RenderDocument();
				// Skew is applied after the base render and still under the document culture, so
				// every generated page is shifted.
				SetSkew(doc);
				return doc;
			}
			finally
			{
				Session.Culture = savedCulture; // Restore thread's session culture, so other needs (dialogs etc.) will be displayed in the right culture.
				System.Threading.Thread.CurrentThread.CurrentCulture = Session.Culture.Info;
				System.Threading.Thread.CurrentThread.CurrentUICulture = Session.Culture.Info;
			}
		}

		/// <summary>
		/// The theme comes from the document's layout; the two-argument overload also applies the
		/// stylesheet merge.
		/// </summary>
		public override PerpetuumSoft.Reporting.DOM.Document GetReportTemplate(string templateName)
		{
			return GetReportTemplate(Document.DocumentLayout.TemplateResolved, templateName);
		}

		public PerpetuumSoft.Reporting.DOM.Document GetReportTemplate(string themeName, string templateName)
		{
			var template = ReportingService.TemplateSource.GetReportDocument(themeName, templateName);
			SetStyleSheet(template);
			return template;
		}

		/// <summary>
		/// Does nothing when template is null. When neither a style nor a header template exists,
		/// the key equals the template's own Guid and the Guid is left unchanged. For example,
		/// template G1 with style S1 gives the key "G1|S1", which maps to one generated Guid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetStyleSheet(PerpetuumSoft.Reporting.DOM.Document template)
		{
			if (template == null)
				return;

			var templateGuidString = template.DocumentGuid.ToString();
			var dynamicTemplateGuidString = templateGuidString;

			if (_styleTemplate != null)
			{
				dynamicTemplateGuidString += "|" + _styleTemplate.DocumentGuid;
				template.StyleSheet = _styleTemplate.StyleSheet;
				AppendGenerateScript(template, _styleTemplate);
			}
			if (_headerLogicTemplate != null)
			{
				dynamicTemplateGuidString += "|" + _headerLogicTemplate.DocumentGuid;
				AppendGenerateScript(template, _headerLogicTemplate);
			}

			// A changed key means the template now differs from its source, so it gets a Guid that
			// stands for this exact combination.
			if (dynamicTemplateGuidString != template.DocumentGuid.ToString())
			{
				Guid dynamicTemplateGuid;
				// DynamicTemplateGuids is a static Dictionary shared by every instance. The entries
				// are never removed, so the map grows with each distinct template, style and header
				// combination.
				lock (DynamicTemplateGuids)
				{
					if (!DynamicTemplateGuids.TryGetValue(dynamicTemplateGuidString, out dynamicTemplateGuid))
						DynamicTemplateGuids.Add(dynamicTemplateGuidString, dynamicTemplateGuid = Guid.NewGuid());
				}
				// Every template with the same combination receives the same Guid, because the
				// lookup above reuses an existing entry.
				template.DocumentGuid = dynamicTemplateGuid;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AppendGenerateScript(PerpetuumSoft.Reporting.DOM.Document template, PerpetuumSoft.Reporting.DOM.Document sourceDocument)
		{
			// Control names in the source's first page encode a path: the first segment must equal
			// the template name, and the rest walk ControlByName from the template's first page.
			// "Invoice_Header_Logo" reaches Header, then Logo. A name with no underscore targets
			// the page itself.
			foreach (ReportControl control in sourceDocument.Pages[0].Controls)
			{
				string[] names = control.Name.Split('_');
				if (template.Name != names[0])
					continue;

				var currentControl = template.Pages[0];
				for (int index = 1; index < names.Length && currentControl != null; index++)
					currentControl = currentControl.ControlByName(names[index]);

				// If any segment of the path is missing, the control is skipped; otherwise its
				// handler is added to the existing GenerateScript handlers.
				if (currentControl != null)
					currentControl.GenerateScript += control.GenerateScript;
			}
		}

		/// <summary>
		/// Converts the layout's skew from centimetres to internal units, sets every page's margins
		/// to zero and moves each page's top-level controls by that vector. A skew of (0.5, -0.2)
		/// cm moves each of them right and up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetSkew(PerpetuumSoft.Reporting.DOM.Document template)
		{
			var skew = new Vector(Document.DocumentLayout.SkewXResolved, Document.DocumentLayout.SkewYResolved)
				.ConvertUnits(Unit.Centimeter, Unit.InternalUnit);

			foreach (Page page in template.Pages)
			{
				page.Margins = new Margins(0, 0, 0, 0);
				foreach (ReportControl control in page.Controls)
					control.Location = control.Location.Add(skew);
			}
		}
	}
}
