/*
 * Drives the document-layout settings view and renders sample documents under the available
 * templates, page headers and style sheets. The constructor fills the view with template functions
 * and the template, header and style catalogue. LoadLayout then sets the layout that the logo,
 * background and preview actions edit or render, so it must be called before them. The RenderAll*
 * methods temporarily overwrite a document's layout code names and Message1, render, and put the
 * old values back in finally blocks. RenderForAllDocTypes runs one of those renderers on the
 * newest document of each listed type and merges the results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using PerpetuumSoft.Reporting.Components;
using RenderedDocument = PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.App.Logic.Settings
{

    public class EditDocumentLayoutController : ControlControllerBase
    {
        /// <summary>
        /// Layout being edited; null until LoadLayout runs, and every image and preview action
        /// reads or writes it.
        /// </summary>
        private DocumentLayout current;
        /// <summary>
        /// Template source captured at construction to fill the view; the rendering helpers below
        /// read ReportingService.TemplateSource directly instead.
        /// </summary>
        private ITemplateSource ts;

        public EditDocumentLayoutController(IEditDocumentLayoutView view)
            : base(view)
        {
            // Without a company profile the country stays null and is passed as such to
            // GetDocumentFunctions.
            Country country = null;
            if (Context.CompanyProfile != null)
            {
                country = Context.CompanyProfile.Country;
            }
            foreach (var function in DocumentReportContext.GetDocumentFunctions(country))
            {
                // Each function is registered with the same value in both arguments.
                view.RegisterTemplateFunction(function, function);
            }
            this.ts = ReportingService.TemplateSource;
            View.LoadAvailableTemplatesAndStyles(ts.GetTemplates().Values, ts.GetHeaderTemplates().Values, ts.GetStyles().Values);
        }

        /// <summary>
        /// Hides the base View property so callers get the typed view interface; the cast relies on
        /// the constructor having received an IEditDocumentLayoutView.
        /// </summary>
        public new IEditDocumentLayoutView View
        {
            get { return (IEditDocumentLayoutView)base.View; }
        }

        public void LoadLayout(DocumentLayout layout)
        {
            // Stored before binding so the later image and preview handlers act on this same
            // layout instance.
            this.current = layout;
            View.SetDataBinding(this.current);

            // Preview is switched off first and switched back on only for the layout types listed
            // below, so any other layout type leaves it disabled.
            View.EnablePreviewChoice(false);
            if
                (layout is PaymentLayout || layout is InvoiceLayout || layout is CreditNoteLayout ||
                 layout is QuoteLayout || layout is ReminderLayout || 
                 layout is DeliveryNoteLayout || layout is CancellationNoteLayout || 
                 layout is SalesOrderLayout)
            {
                View.EnablePreviewChoice(true);
            }
            // Payment layouts disable template choice and call BlockToDefTemplate(false); every
            // other layout type only re-enables template choice.
            if (layout is PaymentLayout)
            {
                View.EnableTemplateChoice(false);
                View.BlockToDefTemplate(false);
            }
            else
            {
                View.EnableTemplateChoice(true);
            }
        }

        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            View.LoadCompanyProfile(companyProfile);
            base.OnLoadCompanyProfile(companyProfile);
        }

        public void OnChooseLogo()
        {
            ChooseImage(bytes => current.LogoFile = bytes);
        }

        /// <summary>
        /// Lets the user pick an image and passes its bytes to storeFileHandler, which decides
        /// which layout field receives them. Opening the file as an image comes before reading the
        /// bytes, so a file that is not an image never reaches the layout. A cancelled dialog (null
        /// file name) does nothing.
        /// </summary>
        void ChooseImage(Action<byte[]> storeFileHandler)
        {
            var filename = View.BrowseForImageFile("*.jpg;*.png;*.gif;*.bmp;*.emf");
            if (filename != null)
            {
                DataObjects.NET.Session.TransactionalOperation operation = null;

                operation = () =>
                {
                    // Check if file is actual image (throws exception if not)
                    using (System.Drawing.Image.FromFile(filename)) { }

                    storeFileHandler(File.ReadAllBytes(filename));
                    // Rebinds after the field changes so the view shows the new image.
                    View.SetDataBinding(current);
                };

                // If TryExecTransactionally returns false, the user gets an error box owned by the
                // view, captioned with the form's title.
                if (!TryExecTransactionally(operation))
                {
                    MessageBox.Show(
                        View,
                        Strings.FailedToLoadPictureMessage,
                        FormController.View.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public void OnClearLogo()
        {
            ExecTransactionally(() =>
            {
                // Cleared by assigning an empty array rather than null, then rebound so the view
                // drops the old picture.
                current.LogoFile = new byte[0];
                View.SetDataBinding(current);
            });
        }

        public void OnChooseBackground()
        {
            ChooseImage(bytes => current.BackgroundImageFile = bytes);
        }

        public void OnClearBackground()
        {
            ExecTransactionally(() =>
            {
                // Same clearing pattern as the logo: empty array, then rebind.
                current.BackgroundImageFile = new byte[0];
                View.SetDataBinding(current);
            });
        }

        /// <summary>
        /// Renders a cancellation-note document once per template, header and style combination and
        /// merges the PDFs into a file the user picks. The loop counters are 1-based: index 0 is
        /// applied before each loop and the next entry at the end of each pass. For example, 2
        /// templates, 3 headers and 2 styles give 2×3×2 = 12 PDFs. Each list must have at least one
        /// entry, or the [0] access throws.
        /// </summary>
        public void generateAllReportCombiniations()
        {
            Document doc = Session.GetService<LookupService>().Document(typeof(CancellationNote));
            ReportingService rs = Session.GetService<ReportingService>();

            List<byte[]> reports = new List<byte[]>();
            
            List<string> templates = View.GetTemplates();
            var progress = GetProgressView();
            // The progress maximum is the template count. There is one increment before the loop
            // and one after each template except the last, which adds up to templates.Count steps.
            progress.Show(1, templates.Count);
            // The layout's current values are kept so they can be written back after all
            // combinations are rendered.
            var originalDocTemplate = doc.DocumentLayout.Template;
            var originalPageHeaderTemplate = doc.DocumentLayout.PageHeaderTemplate;
            var originalStyleSheet = doc.DocumentLayout.StyleSheet;
            doc.DocumentLayout.Template = templates[0];
            View.ChangeTemplateTo(templates[0]);

            progress.Body = "Generating Report: Starting...";
            progress.Increment();
            for (int tempCount = 1; tempCount <= templates.Count; tempCount++)
            {
                String baseBody = "Generating Template " + templates[tempCount - 1];
                progress.Body = baseBody;
                // Headers are re-read from the view on every template pass, after ChangeTemplateTo
                // has run for that template, so the list can differ between templates.
                List<string> headers = View.GetHeaders();
                doc.DocumentLayout.PageHeaderTemplate = headers[0];
                for (int headerCount = 1; headerCount <= headers.Count; headerCount++)
                {
                    String firstBody = baseBody + ", with Header " + headers[headerCount - 1];
                    progress.Body = firstBody;
                    // Styles are likewise re-read from the view for each header pass.
                    List<string> styles = View.GetStyles();
                    doc.DocumentLayout.StyleSheet = styles[0];
                    for (int styleCount = 1; styleCount <= styles.Count; styleCount++)
                    {
                        String secondBody = firstBody + ", with style " + styles[styleCount - 1];
                        progress.Body = secondBody;
                        ReportProperties reportProperties = new ReportProperties(RenderTarget.Pdf, null, false, UserSettings.Default.ConsistentReportQuantity);
                        // The report name joins the three names with commas, for example "A,B,C".
                        reportProperties.ReportName = String.Format("{0},{1},{2}", templates[tempCount-1], headers[headerCount-1], styles[styleCount-1]);
                        byte[] report = ReportingUtils.GetPdf(rs.RenderDocument(doc, reportProperties));
                        reports.Add(report);
                        // Moves to the next style only when one remains; the last pass leaves the
                        // final style set until the header loop resets it to styles[0].
                        if (styleCount < styles.Count)
                        {
                            doc.DocumentLayout.StyleSheet = styles[styleCount];
                        }

                    }
                    if (headerCount < headers.Count)
                    {
                        doc.DocumentLayout.PageHeaderTemplate = headers[headerCount];
                    }
                }
                if (tempCount < templates.Count)
                {
                    doc.DocumentLayout.Template = templates[tempCount];
                    View.ChangeTemplateTo(templates[tempCount]);
                    progress.Increment();
                }
               
            }
            // Writes the saved values back in reverse order of capture. This runs only if every
            // render above completed.
            doc.DocumentLayout.StyleSheet = originalStyleSheet;
            doc.DocumentLayout.PageHeaderTemplate = originalPageHeaderTemplate;
            doc.DocumentLayout.Template = originalDocTemplate;
            progress.Body = "Finished";
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Pdf files|*.pdf";
            sfd.Title = "Save Pdf";
            DialogResult dialogResult = sfd.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // The PDFs collected in memory are merged only if the user confirms the save
                // dialog; cancelling discards them.
                ReportingUtils.MergePDFs(sfd.FileName, reports);
            }
        }

        /// <summary>
        /// Creates a progress view in its own centered window, with the checkbox text empty and a
        /// fixed window title.
        /// </summary>
        private IProgressView GetProgressView()
        {
            IProgressView progressView;
            IControlFormView view = ShellController.BootStrapper.CreateViewInWindow<IProgressView>(out progressView);
            progressView.CheckboxText = String.Empty;
            view.Text = "Generating Reports";
            view.StartPosition = FormStartPosition.CenterScreen;
            return progressView;
        }


        /// <summary>
        /// Picks a sample document matching the current layout's type, defaulting to the last
        /// invoice. A type-specific lookup replaces the invoice even when it returns null, so a
        /// layout whose type has no document produces the not-found message instead of the invoice.
        /// Layout types not tested here keep the invoice.
        /// </summary>
        public Document GetExampleDocument()
        {
            Document doc = null;
            Document inv = Session.GetService<LookupService>().LastDocument(typeof(Invoice));
            doc = inv;
            if (current is CreditNoteLayout) { doc = Session.GetService<LookupService>().LastDocument(typeof(CreditNote)); }
            if (current is CancellationNoteLayout) { doc = Session.GetService<LookupService>().LastDocument(typeof(CancellationNote)); }
            if (current is PaymentLayout) { doc = Session.GetService<LookupService>().LastDocument(typeof(PaymentReceipt)); }
            if (current is QuoteLayout) { doc = Session.GetService<LookupService>().LastDocument(typeof(Quote)); }
            if (current is SalesOrderLayout) { doc = Session.GetService<LookupService>().LastDocument(typeof(SalesOrder)); }
            if (current is DeliveryNoteLayout) { doc = Session.GetService<LookupService>().LastDocument(typeof(DeliveryNote)); }
            if (current is ReminderLayout) { doc = Session.GetService<LookupService>().LastDocument(typeof(Reminder)); }
            if (doc == null) MessageBox.Show(Dialogs.PreviewDocumentNotFound,
                                    Strings.DocumentLayoutPreviewCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return doc;
        }

        /// <summary>
        /// Renders the sample document for preview with the edited layout. The document's own
        /// layout is swapped out only for the render call and restored before returning. Returns
        /// null when GetExampleDocument finds nothing.
        /// </summary>
        public InlineReportSlot PreviewDocument()
        {
            Document doc = GetExampleDocument();
            if (doc == null) return null;
            DocumentLayout docLayout = doc.DocumentLayout;
            doc.DocumentLayout = current;

            ReportingService rs = Session.GetService<ReportingService>();
            InlineReportSlot rslot = ReportingUtils.GetPreparedReportSlot(rs.RenderDocument(doc, new ReportProperties(RenderTarget.Preview, null, false, UserSettings.Default.ConsistentReportQuantity)));

            doc.DocumentLayout = docLayout;
            return rslot;
        }

        /// <summary>
        /// Lazy iterator yielding one render per template, using the first compatible header and
        /// style for each. Because it is an iterator, the document stays modified between yields.
        /// The finally restores the layout only when enumeration finishes or the enumerator is
        /// disposed, for example at the end of a foreach. Every template needs at least one
        /// compatible header and style, or First throws.
        /// </summary>
        public IEnumerable<RenderedDocument> RenderAllTemplates(Document document)
        {
            var originalDocTemplate = document.DocumentLayout.Template;
            var originalPageHeaderTemplate = document.DocumentLayout.PageHeaderTemplate;
            var originalStyleSheet = document.DocumentLayout.StyleSheet;
            var originalMessage1 = document.Message1;
            try
            {
                foreach (var template in ReportingService.TemplateSource.GetTemplates().Values)
                {
                    var defaultHeaderTemplateName = GetHeaderTemplatesCompatibleWith(template.CodeName).First();
                    var defaultStyleName = GetStylesCompatibleWith(template.CodeName).First();

                    document.DocumentLayout.Template = template.CodeName;
                    document.DocumentLayout.PageHeaderTemplate = defaultHeaderTemplateName.CodeName;
                    document.DocumentLayout.StyleSheet = defaultStyleName.CodeName;
                    // Message1 carries the template, header and style names ahead of the
                    // document's original text, so each rendered page names its own combination.
                    document.Message1 = GetLayoutDetails(template, defaultHeaderTemplateName, defaultStyleName, originalMessage1);
                    yield return RenderDoc(document);
                }
            }
            finally
            {
                document.Message1 = originalMessage1;
                document.DocumentLayout.StyleSheet = originalStyleSheet;
                document.DocumentLayout.PageHeaderTemplate = originalPageHeaderTemplate;
                document.DocumentLayout.Template = originalDocTemplate;
            }
        }

        /// <summary>
        /// Unlike the iterator variants, this runs eagerly: it renders the current template and
        /// style with each compatible header, restores the header and Message1 in finally, then
        /// returns all renders merged into one document.
        /// </summary>
        public RenderedDocument RenderAllTemplateHeaders(Document document)
        {
            IList<RenderedDocument> renderedDocuments = new List<RenderedDocument>();
            var originalPageHeaderTemplate = document.DocumentLayout.PageHeaderTemplate;
            var originalMessage1 = document.Message1;
            try
            {
                var template = document.DocumentLayout.TemplateResolved;
                var style = document.DocumentLayout.StyleSheetResolved;
                foreach (var header in GetHeaderTemplatesCompatibleWith(template))
                {
                    document.DocumentLayout.PageHeaderTemplate = header.CodeName;
                    document.Message1 = GetLayoutDetails(template, header.CodeName, style, originalMessage1);
                    renderedDocuments.Add(RenderDoc(document));
                }

            }
            finally
            {
                document.Message1 = originalMessage1;
                document.DocumentLayout.PageHeaderTemplate = originalPageHeaderTemplate;
            }

            return ReportingUtils.MergeDocuments(renderedDocuments);
        }

        /// <summary>
        /// Lazy iterator that keeps the resolved template and header and yields one render per
        /// compatible style. Only the style sheet and Message1 are changed and restored.
        /// </summary>
        public IEnumerable<RenderedDocument> RenderAllStyles(Document document)
        {
            var orgTemplateStyle = document.DocumentLayout.StyleSheet;
            var orgMsg = document.Message1;
            try
            {
                var resolvedTemplate = document.DocumentLayout.TemplateResolved;
                var resolvedHeader = document.DocumentLayout.PageHeaderTemplateResolved;
                foreach (var style in GetStylesCompatibleWith(resolvedTemplate))
                {
                    document.DocumentLayout.StyleSheet = style.CodeName;
                    document.Message1 = GetLayoutDetails(resolvedTemplate, resolvedHeader, style.CodeName, orgMsg);
                    yield return RenderDoc(document);
                    
                }
            }
            finally
            {
                document.Message1 = orgMsg;
                document.DocumentLayout.StyleSheet = orgTemplateStyle;
            }
        }

        /// <summary>
        /// Yields one merged document per template, holding that template rendered with each
        /// compatible header and its first compatible style.
        /// </summary>
        public IEnumerable<RenderedDocument> RenderAllTemplatesAndHeaders(Document document)
        {
            var originalDocTemplate = document.DocumentLayout.Template;
            var originalPageHeaderTemplate = document.DocumentLayout.PageHeaderTemplate;
            var originalStyleSheet = document.DocumentLayout.StyleSheet;
            var originalMessage1 = document.Message1;
            try
            {
                foreach (var template in ReportingService.TemplateSource.GetTemplates().Values)
                {
                    // The default style is taken from the full template's code name before the
                    // header loop, so all headers of one template share it.
                    var defaultStyleName = GetStylesCompatibleWith(template.CodeName).First();

                    var renderedDocuments = new List<RenderedDocument>();
                    foreach (var header in GetHeaderTemplatesCompatibleWith(template.CodeName))
                    {
                        document.DocumentLayout.Template = template.CodeName;
                        document.DocumentLayout.PageHeaderTemplate = header.CodeName;
                        document.DocumentLayout.StyleSheet = defaultStyleName.CodeName;
                        document.Message1 = GetLayoutDetails(template, header, defaultStyleName, originalMessage1);
                        renderedDocuments.Add(RenderDoc(document));
                    }
                    yield return ReportingUtils.MergeDocuments(renderedDocuments);
                }
            }
            finally
            {
                document.Message1 = originalMessage1;
                document.DocumentLayout.StyleSheet = originalStyleSheet;
                document.DocumentLayout.PageHeaderTemplate = originalPageHeaderTemplate;
                document.DocumentLayout.Template = originalDocTemplate;
            }
        }

        /// <summary>
        /// Yields one render per compatible template and style pair, each with the template's first
        /// compatible header. The header lookup is repeated for every style, but its result depends
        /// only on the template.
        /// </summary>
        public IEnumerable<RenderedDocument> RenderAllTemplatesAndStyles(Document document)
        {
            var originalDocTemplate = document.DocumentLayout.Template;
            var originalPageHeaderTemplate = document.DocumentLayout.PageHeaderTemplate;
            var originalStyleSheet = document.DocumentLayout.StyleSheet;
            var originalMessage1 = document.Message1;
            try
            {
                foreach (var template in ReportingService.TemplateSource.GetTemplates().Values)
                {
                    foreach (var style in GetStylesCompatibleWith(template.CodeName))
                    {
                        var defaultHeaderTemplate = GetHeaderTemplatesCompatibleWith(template.CodeName).First();
                        document.DocumentLayout.Template = template.CodeName;
                        document.DocumentLayout.PageHeaderTemplate = defaultHeaderTemplate.CodeName;
                        document.DocumentLayout.StyleSheet = style.CodeName;
                        document.Message1 = GetLayoutDetails(template, defaultHeaderTemplate, style, originalMessage1);
                        yield return RenderDoc(document);
                    }
                }
            }
            finally
            {
                document.Message1 = originalMessage1;
                document.DocumentLayout.StyleSheet = originalStyleSheet;
                document.DocumentLayout.PageHeaderTemplate = originalPageHeaderTemplate;
                document.DocumentLayout.Template = originalDocTemplate;
            }
        }

        /// <summary>
        /// Full cross product: for each template and compatible style it yields one merged document
        /// covering every compatible header. For example, 2 templates with 2 styles and 3 headers
        /// each give 4 merged documents of 3 renders each.
        /// </summary>
        public IEnumerable<RenderedDocument> RenderAllTemplatesAndHeadersAndStyles(Document document)
        {
            var originalDocTemplate = document.DocumentLayout.Template;
            var originalPageHeaderTemplate = document.DocumentLayout.PageHeaderTemplate;
            var originalStyleSheet = document.DocumentLayout.StyleSheet;
            var originalMessage1 = document.Message1;
            try
            {
                foreach (var template in ReportingService.TemplateSource.GetTemplates().Values)
                {
                    foreach (var style in GetStylesCompatibleWith(template.CodeName))
                    {
                        var renderedDocuments = new List<RenderedDocument>();
                        foreach (var header in GetHeaderTemplatesCompatibleWith(template.CodeName))
                        {
                            document.DocumentLayout.Template = template.CodeName;
                            document.DocumentLayout.PageHeaderTemplate = header.CodeName;
                            document.DocumentLayout.StyleSheet = style.CodeName;
                            document.Message1 = GetLayoutDetails(template, header, style, originalMessage1);
                            renderedDocuments.Add(RenderDoc(document));
                        }
                        yield return ReportingUtils.MergeDocuments(renderedDocuments);
                    }
                }
            }
            finally
            {
                document.Message1 = originalMessage1;
                document.DocumentLayout.StyleSheet = originalStyleSheet;
                document.DocumentLayout.PageHeaderTemplate = originalPageHeaderTemplate;
                document.DocumentLayout.Template = originalDocTemplate;
            }
        }

        /// <summary>
        /// Keeps the resolved template and yields one merged document per compatible style, each
        /// covering all compatible headers. The template itself is never changed, so only the
        /// header, style and Message1 are restored.
        /// </summary>
        public IEnumerable<RenderedDocument> RenderAllHeadersAndStyles(Document document)
        {
            var originalPageHeaderTemplate = document.DocumentLayout.PageHeaderTemplate;
            var originalStyleSheet = document.DocumentLayout.StyleSheet;
            var originalMessage1 = document.Message1;
            try
            {
                var template = document.DocumentLayout.TemplateResolved;
                foreach (var style in GetStylesCompatibleWith(template))
                {
                    var renderedDocuments = new List<RenderedDocument>();
                    foreach (var header in GetHeaderTemplatesCompatibleWith(template))
                    {
                        document.DocumentLayout.PageHeaderTemplate = header.CodeName;
                        document.DocumentLayout.StyleSheet = style.CodeName;
                        document.Message1 = GetLayoutDetails(template, header.CodeName, style.CodeName, originalMessage1);

                        renderedDocuments.Add(RenderDoc(document));
                    }
                    yield return ReportingUtils.MergeDocuments(renderedDocuments);
                }
            }
            finally
            {
                document.Message1 = originalMessage1;
                document.DocumentLayout.StyleSheet = originalStyleSheet;
                document.DocumentLayout.PageHeaderTemplate = originalPageHeaderTemplate;
            }
        }

        /// <summary>
        /// Applies a single-result renderer to the newest document of each listed type, skipping
        /// types with none, and merges the results into one document.
        /// </summary>
        public RenderedDocument RenderForAllDocTypes(Func<Document, RenderedDocument> renderingFunction)
        {
            var renderedDocuments = new List<RenderedDocument>();
            foreach (var docType in DocumentTypes)
            {
                Document latestDocument = GetLatestDocument(docType);
                if(latestDocument != null) renderedDocuments.Add(renderingFunction(latestDocument));
            }
            return ReportingUtils.MergeDocuments(renderedDocuments);

        }
        /// <summary>
        /// Applies a multi-result renderer to each type's newest document and merges results by
        /// position: the i-th render of every type goes into the i-th output. For example, if
        /// invoices yield 3 renders and credit notes 2, the outputs hold 2, 2 and 1 documents. Each
        /// inner enumeration runs to the end, so the renderer's finally restores that document
        /// before the next type is handled.
        /// </summary>
        public IEnumerable<RenderedDocument> RenderForAllDocTypes(Func<Document, IEnumerable<RenderedDocument>> renderingFunction)
        {
            var mergeLists = new List<List<RenderedDocument>>();
            foreach (var docType in DocumentTypes)
            {
                Document latestDocument = GetLatestDocument(docType);
                if (latestDocument == null) continue;
                int i = 0;
                foreach (var renderedDocument in renderingFunction(latestDocument))
                {
                    // A new bucket is created on demand when position i reaches the current bucket
                    // count, so a type yielding more results than earlier types extends the list.
                    if(mergeLists.Count == i) mergeLists.Add(new List<RenderedDocument>());
                    mergeLists[i++].Add(renderedDocument);
                }
            }
            foreach (var mergeList in mergeLists)
            {
                yield return ReportingUtils.MergeDocuments(mergeList);
            }

        }

        /// <summary>
        /// Filters header templates to those whose compatibility list contains the given template
        /// code name. The result is lazy and re-evaluated on each enumeration.
        /// </summary>
        private static IEnumerable<HeaderInfo> GetHeaderTemplatesCompatibleWith(string template)
        {
            return ReportingService.TemplateSource.GetHeaderTemplates().Values.Where(headerTemplate => headerTemplate.CompatibleTemplates.Contains(template));
        }

        /// <summary>
        /// Same filter as for headers, applied to style sheets.
        /// </summary>
        private static IEnumerable<StyleInfo> GetStylesCompatibleWith(string template)
        {
            return ReportingService.TemplateSource.GetStyles().Values.Where(style => style.CompatibleTemplates.Contains(template));
             
        }

        /// <summary>
        /// Looks up the three info objects by code name in the template source, then builds the
        /// message with the overload below.
        /// </summary>
        private static string GetLayoutDetails(string template, string headerTemplate, string style, string originalIntroText)
        {
            return GetLayoutDetails(ReportingService.TemplateSource.GetTemplates()[template], ReportingService.TemplateSource.GetHeaderTemplates()[headerTemplate], ReportingService.TemplateSource.GetStyles()[style], originalIntroText);
        }

        /// <summary>
        /// Joins the display names with a backslash and spaces, then appends the original text
        /// after an HTML line break when there is any. For example, names Classic, Banner and Blue
        /// with original text "Thanks" give "Classic \ Banner \ Blue&lt;br/&gt;Thanks".
        /// </summary>
        private static string GetLayoutDetails(TemplateInfo template, HeaderInfo headerTemplate, StyleInfo style, string originalIntroText)
        {
            string msg= template.TemplateName + " \\ " + headerTemplate.HeaderName + " \\ " + style.StyleName;
            if (!string.IsNullOrEmpty(originalIntroText))
            {
                msg = msg + "<br/>" + originalIntroText;
            }
            return msg; 
        }

        /// <summary>
        /// Renders with RenderTarget.Unknown for the RenderAll* methods, whereas the preview and
        /// PDF paths pass explicit ReportProperties.
        /// </summary>
        private RenderedDocument RenderDoc(Document document)
        {
            return Session.GetService<ReportingService>().RenderDocument(document, RenderTarget.Unknown);
        }

        /// <summary>
        /// Document types covered by RenderForAllDocTypes, in output order. This list has six
        /// types; payment receipts and cancellation notes are not among them.
        /// </summary>
        private static IEnumerable<Type> DocumentTypes
        {
            get
            {
                yield return typeof(Invoice);
                yield return typeof(CreditNote);
                yield return typeof(Quote);
                yield return typeof(SalesOrder);
                yield return typeof(DeliveryNote);
                yield return typeof(Reminder);
            }
        }

        /// <summary>
        /// Queries the highest-numbered document of the type for the current company profile, so
        /// Context.CompanyProfile must be set. Returns null when the query finds nothing or the
        /// first row is not a Document.
        /// </summary>
        private Document GetLatestDocument(Type type)
        {
            var query = Session.CreateQuery("Select Top 1 " + Session.Domain.Types[type].DbName + " Where {CompanyProfile} = " + Context.CompanyProfile.ID + " Order BY {Number} DESC");
            var results = query.Execute();
            if (results.Count == 0) return null;
            return results[0] as Document;
        }

        /// <summary>
        /// Converts the rendered document to PDF and writes it to the path from GetPreviewPath,
        /// replacing any file already there.
        /// </summary>
        public void SaveToPdf(RenderedDocument renderedDocument)
        {

            var path = GetPreviewPath();
            File.WriteAllBytes(path, ReportingUtils.GetPdf(renderedDocument));
        }

        private string GetPreviewPath()
        {
            return @"C:\temp\preview.pdf";
        }

    }

}
