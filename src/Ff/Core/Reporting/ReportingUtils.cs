/*
 * Report output helpers that turn XHTML fragments into text with b, i and u tags or into plain
 * text, and expand bracketed placeholders through a caller's handler. They also wrap documents in
 * report slots for loading, preparing and printing, and export or join PDFs. Both converters parse
 * the fragment under an artificial root element and walk it recursively. Resolve splits text with
 * TextFunctionRegex and passes each placeholder's groups to the handler. The three MergePDFs
 * overloads import every source page and draw it onto a new page of the same size.
 */
using System;
using System.Xml;
using PerpetuumSoft.Reporting.DOM;
using System.IO;
using PerpetuumSoft.Reporting.Components;
using System.Drawing.Printing;
using DataObjects.NET;
using System.Diagnostics;
using PerpetuumSoft.Reporting.Export.Pdf;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Runtime.CompilerServices;
using Document = PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.Core.Reporting
{
    public static class ReportingUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertToAdvancedTextFormat(string xhtml)
        {
            if (xhtml == null)
                throw new ArgumentNullException("xhtml");

            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            // The wrapper root lets several top-level nodes and bare text parse as one document,
            // and both entity references become spaces first because an XML parser rejects
            // undeclared entities.
            doc.LoadXml("<xhtml>" + xhtml.Replace("&edsp;", " ").Replace("&nbsp;", " ") + "</xhtml>");

            StringBuilder result = new StringBuilder(xhtml.Length);

            ConvertToAdvancedTextFormatResolveNodes(result, doc.DocumentElement.ChildNodes, false, false, false);

            // Text was written with its XML escaping, so the angle-bracket escapes are turned back
            // here while &amp; stays escaped; text parsed from a &lt; b ends as a < b.
            return result.Replace("&gt;", ">").Replace("&lt;", "<").ToString();
        }

        /// <summary>
        /// Walks the nodes while carrying the bold, italic and underline state already open in the
        /// output. Text is copied escaped, spans become tags, other elements with children are
        /// copied with their attributes and converted contents, and empty elements become a bare
        /// self-closing tag without attributes. Other node kinds, such as comments, are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ConvertToAdvancedTextFormatResolveNodes(StringBuilder result, XmlNodeList nodes, bool bold, bool italic, bool underline)
        {
            foreach (XmlNode node in nodes)
            {
                if (node is XmlText || node is XmlWhitespace || node is XmlSignificantWhitespace) result.Append(node.OuterXml);
                else if (node is XmlElement)
                {
                    if (node.Name.ToLowerInvariant() == "span")
                    {
                        // Lowering case and removing spaces lets font-weight : Bold match; each
                        // property becomes true, false, or null when unset, and null inherits the
                        // outer state.
                        String style = ((XmlElement)node).GetAttribute("style").ToLowerInvariant().Replace(" ",string.Empty);
                        bool? boldSpan = style.Contains("font-weight:bold") ? true : style.Contains("font-weight:normal") ? false : (bool?)null;
                        bool? italicSpan = style.Contains("font-style:italic") ? true : style.Contains("font-style:normal") ? false : (bool?)null;
                        bool? underlineSpan = style.Contains("text-decoration:underline") ? true : style.Contains("text-decoration:none") ? false : (bool?)null;

                        // Tags are written only where the span changes the inherited state, and
                        // after the children the reverse tags follow in reverse order to keep
                        // nesting. For example, inside bold, a span with font-weight:normal writes
                        // </b>, then its children unbolded, then <b> again.
                        if (boldSpan == true && bold == false) result.Append("<b>");
                        if (italicSpan == true && italic == false) result.Append("<i>");
                        if (underlineSpan == true && underline == false) result.Append("<u>");

                        if (underlineSpan == false && underline) result.Append("</u>");
                        if (italicSpan == false && italic) result.Append("</i>");
                        if (boldSpan == false && bold) result.Append("</b>");

                        ConvertToAdvancedTextFormatResolveNodes(
                            result,
                            node.ChildNodes,
                            boldSpan ?? bold,
                            italicSpan ?? italic,
                            underlineSpan ?? underline
                            );

                        if (underlineSpan == true && underline == false) result.Append("</u>");
                        if (italicSpan == true && italic == false) result.Append("</i>");
                        if (boldSpan == true && bold == false) result.Append("</b>");

                        if (boldSpan == false && bold == true) result.Append("<b>");
                        if (italicSpan == false && italic == true) result.Append("<i>");
                        if (underlineSpan == false && underline == true) result.Append("<u>");
                    }
                    else if (node.ChildNodes.Count > 0)
                    {
                        result.Append("<" + node.Name);
                        foreach (XmlAttribute attr in node.Attributes)
                        {
                            // InnerXml keeps the value escaped, so it stays valid inside the
                            // quotes.
                            result.Append(" " + attr.Name + "=\"" + attr.InnerXml + "\"");
                        }
                        result.Append(">");
                        ConvertToAdvancedTextFormatResolveNodes(result, node.ChildNodes, bold, italic, underline);
                        result.Append("</" + node.Name + ">");
                    }
                    else result.Append("<" + node.Name + " />");
                }
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertToPlainText(string xhtml)
        {
            if (xhtml == null) throw new ArgumentNullException("xhtml");

            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml("<xhtml>" + xhtml.Replace("&edsp;", " ").Replace("&nbsp;", " ") + "</xhtml>");

            StringBuilder result = new StringBuilder(xhtml.Length);

            ConvertToPlainTextResolveNodes(result, doc.DocumentElement.ChildNodes);

            return result.ToString();
        }

        /// <summary>
        /// Keeps only unescaped text. Elements with children add their text recursively, and an
        /// empty br becomes the platform newline. No other element, such as a paragraph, adds a
        /// line break, and comments add nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ConvertToPlainTextResolveNodes(StringBuilder result, XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                if (node is XmlText || node is XmlWhitespace || node is XmlSignificantWhitespace) result.Append(node.InnerText);
                else if (node is XmlElement)
                {
                    if (node.ChildNodes.Count > 0) ConvertToPlainTextResolveNodes(result, node.ChildNodes);
                    else if (node.Name.ToLower() == "br") result.Append(Environment.NewLine);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Document LoadFromString(string serialized)
        {
            // An empty string is rejected with the same ArgumentNullException as null.
            if (String.IsNullOrEmpty(serialized)) throw new ArgumentNullException("serialized");

            var inlineReportSlot = new InlineReportSlot { DocumentStream = serialized };
            return inlineReportSlot.LoadReport();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static InlineReportSlot GetPreparedReportSlot(Document document)
        {
            if (document == null) throw new ArgumentNullException("document");

            // The slot is saved and prepared, which PrintDocument relies on before handing it to a
            // print document.
            var reportSlot = new InlineReportSlot();
            reportSlot.SaveReport(document);
            reportSlot.Prepare();

            return reportSlot;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static InlineReportSlot GetReportSlot(Document document, ReportManager rm)
        {
            if (document == null) throw new ArgumentNullException("document");
            if (rm == null) throw new ArgumentNullException("rm");

            // Unlike GetPreparedReportSlot, this slot is not prepared but is added to the
            // manager's Reports collection.
            InlineReportSlot slot = new InlineReportSlot();
            slot.SaveReport(document);
            rm.Reports.Add(slot);

            return slot;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Document MergeDocuments(IList<Document> documents)
        {
            // The first document is modified and returned itself, with the pages of every later
            // document appended in order; an empty list is rejected with ArgumentNullException.
            if (documents == null || documents.Count == 0) throw new ArgumentNullException("documents");

            Document result = documents[0];

            for (int i = 1; i < documents.Count; i++)
            {
                foreach (Page page in documents[i].Pages)
                    result.Pages.Add(page);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetPdf(Document document)
        {
            if (document == null) throw new ArgumentNullException("document");

            var pdfExporter = new PdfExportFilter();
            using (var outputStream = new MemoryStream())
            {
                pdfExporter.Export(document, outputStream);
                return outputStream.ToArray();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<byte[]> GetPdfs(IEnumerable<Document> documents)
        {
            if (documents == null) throw new ArgumentNullException ("documents");

            var result = new List<byte[]>();
            // Each document gets its own exporter and stream, and the byte arrays come back in
            // input order.
            foreach (var document in documents)
            {
                var pdfExporter = new PdfExportFilter();
                using (var outputStream = new MemoryStream())
                {
                    pdfExporter.Export(document, outputStream);
                    result.Add(outputStream.ToArray());
                }
            }

            return result;
        }

        /// <summary>
        /// Each match is either a run of text without brackets or a placeholder such as
        /// [Amount(2):N2], giving functionName Amount, index 2 and formatting N2. The name excludes
        /// colons, brackets and parentheses, and the index is optional. Formatting may itself
        /// contain colons, so [A:x:y] captures x:y as one value. A bracket that opens no valid
        /// placeholder matches neither branch.
        /// </summary>
        private static readonly Regex _textFunctionRegex = new Regex(@"[^\[\]]+ | (?<function> \[ (?<functionName> [^:\[\]\(\)]+) ( \((?<index>[0-9]+)\) )? (:(?<formatting>[^\[\]]+))* \] )", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
        public static Regex TextFunctionRegex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _textFunctionRegex; }
        }

        /// <summary>
        /// Gets one placeholder's groups and raw text and returns its replacement; index and
        /// formatting may be unsuccessful groups.
        /// </summary>
        public delegate string ResolveFunctionHandler(Group functionNameGroup, Group indexGroup, Group formattingGroup, string value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string HtmlEncode(string text)
        {
            if (text == null) throw new ArgumentNullException("text");

            // & goes first so the entities added after it are not escaped twice; platform newlines
            // become \n before each turns into <br />, so a&b, a newline and c give a&amp;b<br
            // />c.
            return text
                .Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;")
                .Replace(Environment.NewLine, "\n")
                .Replace("\n", "<br />");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ResolveCollection(DataObjectCollection collection, Group index, string separator)
        {
            if (collection == null) throw new ArgumentNullException("collection");
            if (separator == null) throw new ArgumentNullException("separator");

            // The index is one-based: (1) picks the first item, and any number outside 1..Count
            // gives an empty string, while digits too large for an int make int.Parse throw.
            // Without an index, items are joined with the separator, so A and B with ", " build ",
            // A, B" and the leading separator is cut to leave "A, B".
            if (index.Success)
            {
                int indexValue = int.Parse(index.Value) - 1;

                if (indexValue >= collection.Count || indexValue < 0) return string.Empty;
                else return collection[indexValue].ToString();
            }
            else
            {
                string result = string.Empty;

                foreach (object item in collection)
                    result += separator + item;

                if (result.Length != 0) return result.Substring(separator.Length);
                else return result;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrintDocument(Document document, PrinterSettings settings)
        {
            using (var printDocument = new ReportPrintDocument())
            {
                // A null document is rejected by GetPreparedReportSlot with ArgumentNullException.
                printDocument.Source = GetPreparedReportSlot(document);
                printDocument.PrinterSettings = settings;

                printDocument.Print();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrintFile(string filepath)
        {
            // Starts the file's associated application with the print verb and returns without
            // waiting for it or checking the result.
            ProcessStartInfo info = new ProcessStartInfo();
            info.Verb = "print";
            info.FileName = filepath;
            info.Arguments = String.Format(@"/p /h ""{0}""", filepath);
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            Process.Start(info);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Resolve(string text, ResolveFunctionHandler resolve)
        {
            if (text == null) throw new ArgumentNullException("text");
            if (resolve == null) throw new ArgumentNullException("resolve");

            StringBuilder result = new StringBuilder(text.Length * 2);

            // Matches are appended in order, so text that the regex skips, such as an unpaired
            // bracket, is left out. Plain runs are copied unchanged, while each placeholder is
            // replaced by the handler's result and then HTML-encoded.
            foreach (Match match in TextFunctionRegex.Matches(text))
            {
                Group function = match.Groups["function"];
                if (!function.Success) result.Append(match.Value);
                else
                {
                    string value = function.Value;

                    Group functionName = match.Groups["functionName"];
                    if (functionName.Success)
                    {
                        Group index = match.Groups["index"];
                        Group formatting = match.Groups["formatting"];

                        value = resolve(functionName, index, formatting, value);
                    }

                    result.Append(HtmlEncode(value));
                }
            }
            return result.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MergePDFs(string outputFilePath, params string[] filepaths)
        {
            // All readers are opened before writing and closed in finally, also when opening or
            // copying fails.
            List<PdfReader> readers = new List<PdfReader>();
            try
            {
                foreach (string filepath in filepaths)
                {
                    PdfReader reader = new PdfReader(filepath);
                    readers.Add(reader);
                }

                // A4 is only a starting size: each page's size is set before NewPage so the new
                // page takes it, and zero margins leave no border around the page image.
                iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.A4, 0f, 0f, 0f, 0f);
                using (FileStream stream = new FileStream(outputFilePath, FileMode.Create))
                {
                    PdfWriter writer = PdfWriter.GetInstance(document, stream);
                    document.Open();

                    foreach (PdfReader reader in readers)
                    {
                        // iText numbers pages from 1, so the loop includes NumberOfPages.
                        for (int i = 1; i <= reader.NumberOfPages; i++)
                        {
                            PdfImportedPage page = writer.GetImportedPage(reader, i);
                            document.SetPageSize(new Rectangle(0, 0, page.Width, page.Height));
                            document.NewPage();
                            document.Add(iTextSharp.text.Image.GetInstance(page));
                        }
                    }
                    document.Close();
                }
            }
            finally
            {
                foreach (PdfReader reader in readers) reader.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MergePDFs(string fileName, List<byte[]> pdfs)
        {

            // Same page copy as the path overload, but it reads each source from bytes and writes
            // to the named file.
            iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.A4, 0f, 0f, 0f, 0f);
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(fileName, FileMode.Create));
            document.Open();

            foreach (byte[] pdfBytes in pdfs)
            {
                PdfReader reader = new PdfReader(pdfBytes);
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    PdfImportedPage page = writer.GetImportedPage(reader, i);
                    document.SetPageSize(new Rectangle(0, 0, page.Width, page.Height));
                    document.NewPage();
                    document.Add(iTextSharp.text.Image.GetInstance(page));
                }
            }

            document.Close();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] MergePDFs(List<byte[]> pdfs)
        {
            // The bytes are read after Close has written out the document; ToArray still works
            // even if the writer closed the MemoryStream.
            iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.A4, 0f, 0f, 0f, 0f);
            using (var stream = new MemoryStream())
            {
                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                document.Open();

                foreach (byte[] pdfBytes in pdfs)
                {
                    PdfReader reader = new PdfReader(pdfBytes);
                    for (int i = 1; i <= reader.NumberOfPages; i++)
                    {
                        PdfImportedPage page = writer.GetImportedPage(reader, i);
                        document.SetPageSize(new Rectangle(0, 0, page.Width, page.Height));
                        document.NewPage();
                        document.Add(iTextSharp.text.Image.GetInstance(page));
                    }
                }

                document.Close();

                return stream.ToArray();
            }
        }
    }
}
