/*
 * Supplies report layouts to the reporting engine from files under the application base folder,
 * and falls back to resources embedded in this assembly when no file exists. Three lazily built
 * dictionaries list the known templates, header templates and styles. Each starts with fixed
 * built-in entries and is then overlaid by folders or files found on disk. A document lookup
 * builds a folder path from a template code, tries a primary and then an alternative .rst file
 * name, then follows the code's BasedOn chain, and callers finally retry with the "DEF" code.
 * Loaded .rst text is cached per path, and every parse of the same path receives the same
 * DocumentGuid.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Reports {
    /// <summary>
    /// Shared through the static Instance. All state lives in instance fields that are filled on
    /// first use and kept for the life of the object, so template folders added on disk after a
    /// list has been built are not picked up.
    /// </summary>
    public class ReportTemplateSource : Alrato.Ff.Core.Reporting.ITemplateSource {
        /// <summary>
        /// Null until GetTemplates first runs. After that the same dictionary object is returned to
        /// every caller, and GetTemplate reads BasedOn values from it.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, Alrato.Ff.Core.Reporting.TemplateInfo> _templates;
        /// <summary>
        /// Null until GetHeaderTemplates first runs, then returned as the same object on every call
        /// and used by GetTemplate for header BasedOn lookups.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, Alrato.Ff.Core.Reporting.HeaderInfo> _headers;
        /// <summary>
        /// Null until GetStyles first runs, then returned as the same object on every call.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, Alrato.Ff.Core.Reporting.StyleInfo> _styles;
        /// <summary>
        /// Application base folder, captured once in the constructor; every disk path in this class
        /// is resolved against it.
        /// </summary>
        private readonly string _basePath;
        /// <summary>
        /// Raw .rst text keyed by folder, directory separator and file name without extension. Only
        /// successful loads are stored, so a missing layout is probed again on every request.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, string> cache = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Guid given to the first Document parsed for a key. It is filled alongside cache and read
        /// only for keys already found there.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, Guid> cachedDocumentGuids = new System.Collections.Generic.Dictionary<string, Guid>();

        /// <summary>
        /// Loads &lt;StylesFolderName&gt;/&lt;fileName&gt;.rst through GetResource. If neither a
        /// file nor an embedded resource exists, it loads the "DEF" style document instead, which
        /// can itself be null. Example: fileName "GRN" tries GRN.rst, then DEF.rst.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetStyleDocument(string fileName) {
            PerpetuumSoft.Reporting.DOM.Document doc = this.GetResource(Alrato.Ff.Reports.Properties.Resources.StylesFolderName, fileName);

            if ((doc == null)) {
                doc = this.GetResource(Alrato.Ff.Reports.Properties.Resources.StylesFolderName, "DEF");
            }

            return doc;
        }
        
        /// <summary>
        /// Built on the first call only. The built-in codes are added first, each reading
        /// Template.xml from disk or, failing that, from the embedded resource. Then every
        /// subfolder of the templates folder on disk that holds a Template.xml is added or replaces
        /// an entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IDictionary<string, Alrato.Ff.Core.Reporting.TemplateInfo> GetTemplates()
        {
            if ((this._templates == null))
            {
                this._templates = new System.Collections.Generic.Dictionary<string, Alrato.Ff.Core.Reporting.TemplateInfo>();
                this._templates.Add("BAW", new Alrato.Ff.Core.Reporting.TemplateInfo(this.GetResourceStream("Templates\\BAW\\Template.xml"), "BAW"));
                this._templates.Add("CLN", new Alrato.Ff.Core.Reporting.TemplateInfo(this.GetResourceStream("Templates\\CLN\\Template.xml"), "CLN"));
                this._templates.Add("DEF", new Alrato.Ff.Core.Reporting.TemplateInfo(this.GetResourceStream("Templates\\DEF\\Template.xml"), "DEF"));
                this._templates.Add("NEW", new Alrato.Ff.Core.Reporting.TemplateInfo(this.GetResourceStream("Templates\\NEW\\Template.xml"), "NEW"));
                this._templates.Add("NEW6", new Alrato.Ff.Core.Reporting.TemplateInfo(this.GetResourceStream("Templates\\NEW6\\Template.xml"), "NEW6"));
                // Disk folders are scanned after the built-ins and stored through the indexer
                // rather than Add. An entry whose CodeName matches an earlier key therefore
                // replaces it instead of throwing.
                string templateRoot = System.IO.Path.Combine(this._basePath, Alrato.Ff.Reports.Properties.Resources.TemplatesFolderName);
                if (System.IO.Directory.Exists(templateRoot))
                {
                    string[] directories = System.IO.Directory.GetDirectories(templateRoot);
                    for (int i = 0; (i < directories.Length); i++)
                    {
                        string directory = directories[i];
                        string templateFile = System.IO.Path.Combine(directory, "Template.xml");
                        if (System.IO.File.Exists(templateFile))
                        {
                            // The folder's own name, not its full path, is passed as the code
                            // name, and the path of its Template.xml is passed as the source.
                            Alrato.Ff.Core.Reporting.TemplateInfo newTemplate = new Alrato.Ff.Core.Reporting.TemplateInfo(templateFile, System.IO.Path.GetFileName(directory));
                            this._templates[newTemplate.CodeName] = newTemplate;
                        }
                    }
                }
            }
            return this._templates;
        }
        
        /// <summary>
        /// Same build-once pattern as GetTemplates, applied to header templates. Built-in entries
        /// read Templates\&lt;code&gt;\Headers\Template.xml, and the matching header subfolders
        /// found on disk are then added or override them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IDictionary<string, Alrato.Ff.Core.Reporting.HeaderInfo> GetHeaderTemplates()
        {
            if ((this._headers == null))
            {
                this._headers = new System.Collections.Generic.Dictionary<string, Alrato.Ff.Core.Reporting.HeaderInfo>();
                this._headers.Add("BAW", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\BAW\\Headers\\Template.xml"), "BAW"));
                this._headers.Add("CLN", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\CLN\\Headers\\Template.xml"), "CLN"));
                this._headers.Add("DEF", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\DEF\\Headers\\Template.xml"), "DEF"));
                this._headers.Add("DEF1", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\DEF1\\Headers\\Template.xml"), "DEF1"));
                this._headers.Add("DEF2", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\DEF2\\Headers\\Template.xml"), "DEF2"));
                this._headers.Add("DEF3", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\DEF3\\Headers\\Template.xml"), "DEF3"));
                this._headers.Add("NEW", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEW\\Headers\\Template.xml"), "NEW"));
                this._headers.Add("NEWR", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEWR\\Headers\\Template.xml"), "NEWR"));
                this._headers.Add("NEW5L", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEW5L\\Headers\\Template.xml"), "NEW5L"));
                this._headers.Add("NEW5R", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEW5R\\Headers\\Template.xml"), "NEW5R"));
                this._headers.Add("NEW6", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEW6\\Headers\\Template.xml"), "NEW6"));
                this._headers.Add("NEW6R", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEW6R\\Headers\\Template.xml"), "NEW6R"));
                this._headers.Add("NEWB", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEWB\\Headers\\Template.xml"), "NEWB"));
                this._headers.Add("NEWRB", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEWRB\\Headers\\Template.xml"), "NEWRB"));
                this._headers.Add("NEW5LB", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEW5LB\\Headers\\Template.xml"), "NEW5LB"));
                this._headers.Add("NEW5RB", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEW5RB\\Headers\\Template.xml"), "NEW5RB"));
                this._headers.Add("NEW6B", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEW6B\\Headers\\Template.xml"), "NEW6B"));
                this._headers.Add("NEW6RB", new Alrato.Ff.Core.Reporting.HeaderInfo(this.GetResourceStream("Templates\\NEW6RB\\Headers\\Template.xml"), "NEW6RB"));
                string templateRoot = System.IO.Path.Combine(this._basePath, Alrato.Ff.Reports.Properties.Resources.TemplatesFolderName);
                if (System.IO.Directory.Exists(templateRoot))
                {
                    // Each template folder is inspected for its header subfolder, and a folder
                    // without one contributes nothing.
                    string[] directories = System.IO.Directory.GetDirectories(templateRoot);
                    for (int i = 0; (i < directories.Length); i++)
                    {
                        string directory = directories[i];
                        // Only subfolders whose name matches HeaderTemplatesFolderName are
                        // searched, and the header is registered under the name of the template
                        // folder above it, not the header folder. A folder with the same name as a
                        // built-in header code replaces that entry.
                        string[] headerTemplateRoots = System.IO.Directory.GetDirectories(directory, Alrato.Ff.Reports.Properties.Resources.HeaderTemplatesFolderName);
                        for (int j = 0; (j < headerTemplateRoots.Length); j++)
                        {
                            string headerTemplateRoot = headerTemplateRoots[j];
                            string templateFile = System.IO.Path.Combine(headerTemplateRoot, "Template.xml");
                            if (System.IO.File.Exists(templateFile))
                            {
                                Alrato.Ff.Core.Reporting.HeaderInfo newTemplate = new Alrato.Ff.Core.Reporting.HeaderInfo(templateFile, System.IO.Path.GetFileName(directory));
                                this._headers[newTemplate.CodeName] = newTemplate;
                            }
                        }
                    }
                }
            }
            return this._headers;
        }
        
        /// <summary>
        /// Styles are single files rather than folders. Built-ins read Styles\&lt;code&gt;.xml, and
        /// then each *.xml file directly inside the styles folder on disk is added or replaces an
        /// entry under its CodeName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IDictionary<string, Alrato.Ff.Core.Reporting.StyleInfo> GetStyles()
        {
            if ((this._styles == null))
            {
                this._styles = new System.Collections.Generic.Dictionary<string, Alrato.Ff.Core.Reporting.StyleInfo>();
                this._styles.Add("BAW", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\BAW.xml"), "BAW"));
                this._styles.Add("BLU", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\BLU.xml"), "BLU"));
                this._styles.Add("CLN", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\CLN.xml"), "CLN"));
                this._styles.Add("DEF", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\DEF.xml"), "DEF"));
                this._styles.Add("DEF1", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\DEF1.xml"), "DEF1"));
                this._styles.Add("DEF3", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\DEF3.xml"), "DEF3"));
                this._styles.Add("GRN", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\GRN.xml"), "GRN"));
                this._styles.Add("NEW", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\NEW.xml"), "NEW"));
                this._styles.Add("NEW2", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\NEW2.xml"), "NEW2"));
                this._styles.Add("NEW3", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\NEW3.xml"), "NEW3"));
                this._styles.Add("NEW4", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\NEW4.xml"), "NEW4"));
                this._styles.Add("NEW5", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\NEW5.xml"), "NEW5"));
                this._styles.Add("NEW6", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\NEW6.xml"), "NEW6"));
                this._styles.Add("RND", new Alrato.Ff.Core.Reporting.StyleInfo(this.GetResourceStream("Styles\\RND.xml"), "RND"));
                string templateRoot = System.IO.Path.Combine(this._basePath, Alrato.Ff.Reports.Properties.Resources.StylesFolderName);
                if (System.IO.Directory.Exists(templateRoot))
                {
                    // This array holds file paths, and subfolders are not searched. The file name
                    // without its extension is passed as the code name, so a disk file BLU.xml is
                    // registered in the same way as the built-in "BLU" entry.
                    string[] directories = System.IO.Directory.GetFiles(templateRoot, "*.xml");
                    for (int i = 0; (i < directories.Length); i++)
                    {
                        string directory = directories[i];
                        Alrato.Ff.Core.Reporting.StyleInfo newTemplate = new Alrato.Ff.Core.Reporting.StyleInfo(directory, System.IO.Path.GetFileNameWithoutExtension(directory));
                        this._styles[newTemplate.CodeName] = newTemplate;
                    }
                }
            }
            return this._styles;
        }

        /// <summary>
        /// Picks the body layout for a business document. The file name comes from the entity type
        /// and the code from the layout's TemplateResolved, with "DEF" as the last fallback.
        /// Example: an Invoice resolved to "NEW6" tries
        /// &lt;TemplatesFolderName&gt;\NEW6\Invoice.rst, then NEW6's BasedOn chain, then the DEF
        /// folder's Invoice.rst.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetDefaultTemplate(Alrato.Ff.Core.Entities.Document document) {
            string templateCode = document.DocumentLayout.TemplateResolved;
            string fileName = this.GetTemplateName(document);
            PerpetuumSoft.Reporting.DOM.Document doc = this.GetTemplate(templateCode, false, fileName);

            if ((doc == null)) {
                doc = this.GetTemplate("DEF", false, fileName);
            }

            return doc;
        }

        /// <summary>
        /// Works like GetDefaultTemplate but uses the page-header code and the header subfolder.
        /// Within a folder it falls back to Default.rst when no type-specific header exists, before
        /// moving on to BasedOn and then to "DEF".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetDefaultPageHeader(Alrato.Ff.Core.Entities.Document document) {
            string templateCode = document.DocumentLayout.PageHeaderTemplateResolved;
            string fileName = this.GetTemplateName(document);
            PerpetuumSoft.Reporting.DOM.Document doc = this.GetTemplate(templateCode, true, fileName, "Default");

            if ((doc == null)) {
                doc = this.GetTemplate("DEF", true, fileName, "Default");
            }

            return doc;
        }

        /// <summary>
        /// Companion to GetDefaultPageHeader that appends "Logic" to the type name. An Invoice
        /// looks for InvoiceLogic.rst and then DefaultLogic.rst in the header folder of its
        /// page-header code, and then in the same places for "DEF".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetDefaultHeaderLogic(Alrato.Ff.Core.Entities.Document document) {
            string templateCode = document.DocumentLayout.PageHeaderTemplateResolved;
            string fileName = (this.GetTemplateName(document) + "Logic");
            PerpetuumSoft.Reporting.DOM.Document doc = this.GetTemplate(templateCode, true, fileName, "DefaultLogic");

            if ((doc == null)) {
                doc = this.GetTemplate("DEF", true, fileName, "DefaultLogic");
            }

            return doc;
        }

        /// <summary>
        /// Maps the entity type to a layout file name without extension. The first matching is
        /// check wins, and any other type, or null, yields "Default". PaymentReceipt and SalesOrder
        /// map to names that differ from their type names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetTemplateName(Alrato.Ff.Core.Entities.Document document) {
            string templateName = "Default";

            if ((document is Alrato.Ff.Core.Entities.Invoice)) {
                templateName = "Invoice";
            } else if ((document is Alrato.Ff.Core.Entities.CancellationNote)) {
                templateName = "CancellationNote";
            } else if ((document is Alrato.Ff.Core.Entities.PaymentReceipt)) {
                templateName = "Payment";
            } else if ((document is Alrato.Ff.Core.Entities.DeliveryNote)) {
                templateName = "DeliveryNote";
            } else if ((document is Alrato.Ff.Core.Entities.Quote)) {
                templateName = "Quote";
            } else if ((document is Alrato.Ff.Core.Entities.CreditNote)) {
                templateName = "CreditNote";
            } else if ((document is Alrato.Ff.Core.Entities.SalesOrder)) {
                templateName = "SalesOrderConfirmation";
            } else if ((document is Alrato.Ff.Core.Entities.Reminder)) {
                templateName = "Reminder";
            }

            return templateName;
        }
        
        /// <summary>
        /// These report layouts pass an empty template code, which makes GetTemplate return null at
        /// once, so they always resolve straight to the "DEF" folder. Example: Turnover loads
        /// &lt;TemplatesFolderName&gt;\DEF\Turnover.rst, or whatever DEF's BasedOn chain provides.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetDefaultTurnoverTemplate() {
            return GetReportDocument(string.Empty, "Turnover");
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetDefaultDocumentsTemplate() {
            return GetReportDocument(string.Empty, "Documents");
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetDefaultAccountTemplate() {
            return GetReportDocument(string.Empty, "Account");
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetDefaultQuotesTemplate() {
            return GetReportDocument(string.Empty, "Quotes");
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetDefaultPaymentTemplate() {
            return GetReportDocument(string.Empty, "Payment");
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetDefaultPasswordTemplate() {
            return GetReportDocument(string.Empty, "Password");
        }
        
        /// <summary>
        /// General body-layout lookup with a "DEF" retry, where a null or empty templateCode skips
        /// straight to "DEF". It returns null when neither the code nor DEF, including their
        /// BasedOn chains, has the file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetReportDocument(string templateCode, string fileName) {
            PerpetuumSoft.Reporting.DOM.Document doc = this.GetTemplate(templateCode, false, fileName);

            if ((doc == null)) {
                doc = this.GetTemplate("DEF", false, fileName);
            }

            return doc;
        }

        /// <summary>
        /// Overload with no alternative file name, so only fileName and the BasedOn chain are
        /// tried.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetTemplate(string templateCode, bool header, string fileName) {
            return this.GetTemplate(templateCode, header, fileName, null);
        }

        /// <summary>
        /// Resolves one code by trying fileName and then alternativeFileName in that code's folder.
        /// If neither exists, it recurses into the code named by BasedOn, keeping the same header
        /// flag and file names. Header lookups read GetHeaderTemplates and body lookups read
        /// GetTemplates, so the relevant list gets built here if it does not exist yet. Example: if
        /// code A has BasedOn B and A's folder lacks both files, the result is whatever
        /// GetTemplate(B, ...) finds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerpetuumSoft.Reporting.DOM.Document GetTemplate(string templateCode, bool header, string fileName, string alternativeFileName)
        {
            // An empty code ends both a direct call and the BasedOn recursion with null, and
            // callers rely on this to reach their "DEF" fallback.
            if (string.IsNullOrEmpty(templateCode))
            {
                return null;
            }
            string templateFolder = System.IO.Path.Combine(Alrato.Ff.Reports.Properties.Resources.TemplatesFolderName, templateCode);
            if (header)
            {
                templateFolder = System.IO.Path.Combine(templateFolder, Alrato.Ff.Reports.Properties.Resources.HeaderTemplatesFolderName);
            }
            PerpetuumSoft.Reporting.DOM.Document resource = this.GetResource(templateFolder, fileName);
            if ((resource != null))
            {
                return resource;
            }
            if (!string.IsNullOrEmpty(alternativeFileName))
            {
                resource = this.GetResource(templateFolder, alternativeFileName);
                if ((resource != null))
                {
                    return resource;
                }
            }
            string basedOn;
            if (header)
            {
                // An unknown code leaves the out value null, and the null-conditional turns that
                // into a null basedOn, which ends the search.
                Alrato.Ff.Core.Reporting.HeaderInfo headerTemplate;
                this.GetHeaderTemplates().TryGetValue(templateCode, out headerTemplate);
                basedOn = headerTemplate?.BasedOn;
            }
            else
            {
                Alrato.Ff.Core.Reporting.TemplateInfo template;
                this.GetTemplates().TryGetValue(templateCode, out template);
                basedOn = template?.BasedOn;
            }
            if (!string.IsNullOrEmpty(basedOn))
            {
                return this.GetTemplate(basedOn, header, fileName, alternativeFileName);
            }
            return null;
        }

        /// <summary>
        /// AppDomain.BaseDirectory is the application's folder rather than the working directory,
        /// so the folders read here do not depend on where the process was started.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportTemplateSource() {
            this._basePath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Loads &lt;folder&gt;/&lt;name&gt;.rst as a report Document. The text is read as UTF-8
        /// once and cached, and every call parses a new Document from that text rather than handing
        /// out one shared object, while the DocumentGuid stays the one chosen on first load.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private PerpetuumSoft.Reporting.DOM.Document GetResource(string folder, string name) {
            // The key leaves out the .rst extension and joins with the platform separator, while
            // the stream path uses Path.Combine with the extension added.
            string key = folder + Path.DirectorySeparatorChar + name;
            string content;

            if (!this.cache.TryGetValue(key, out content)) 
            {
                Stream stream = this.GetResourceStream(Path.Combine(folder, name + ".rst"));
                // When neither a file nor a resource exists, nothing is cached and the lookup is
                // retried on the next call.
                if (stream == null) 
                {
                    return null;
                }
                // Disposing the reader also closes the file or resource stream it wraps.
                using (StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8))
                {
                    content = sr.ReadToEnd();
                }

                var newDocument = Alrato.Ff.Core.Reporting.ReportingUtils.LoadFromString(content);
                // A new Guid is created only here, on the first successful load of a key. It is
                // stored so that later cache hits hand out the same identity.
                newDocument.DocumentGuid = Guid.NewGuid();

                this.cachedDocumentGuids.Add(key, newDocument.DocumentGuid);
                this.cache.Add(key, content);

                return newDocument;
            }

            // A cache hit causes no disk or resource access, only a fresh parse of the stored
            // text.
            var cachedDocument = Alrato.Ff.Core.Reporting.ReportingUtils.LoadFromString(content);
            cachedDocument.DocumentGuid = this.cachedDocumentGuids[key];
            return cachedDocument;
        }

        /// <summary>
        /// Returns an open stream that the caller must dispose. A file under the base folder wins
        /// over the embedded resource, so deployed files override the built-in layouts, and
        /// FileShare.Read lets other readers open the file at the same time.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Stream GetResourceStream(string path)
        {
            string fullFilePath = Path.Combine(this._basePath, path);
            if (File.Exists(fullFilePath))
            {
                return new FileStream(fullFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            // Fallback to a resource embedded in this assembly. Folder segments get spaces and
            // hyphens turned into underscores to match embedded resource naming, but the last
            // segment, the file name, is kept as is. Example:
            // "Templates\\NEW6\\Headers\\Template.xml" becomes
            // "Alrato.Ff.Reports.Templates.NEW6.Headers.Template.xml". Returns null when neither
            // a file nor a resource exists.
            string[] parts = path.Split(Path.DirectorySeparatorChar, '\\');
            for (int i = 0; i < (parts.Length - 1); i++)
            {
                parts[i] = parts[i].Replace(" ", "_").Replace("-", "_");
            }
            // The earlier split on both the platform separator and a literal backslash lets paths
            // built by Path.Combine and the built-in backslash literals map to the same dotted
            // resource name.
            string resourcePath = "Alrato.Ff.Reports." + string.Join(".", parts);
            return System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath);
        }

        /// <summary>
        /// Created when the type initializes, so its caches and lists last as long as the
        /// application domain.
        /// </summary>
        public static readonly ReportTemplateSource Instance = new ReportTemplateSource();
    }
}
