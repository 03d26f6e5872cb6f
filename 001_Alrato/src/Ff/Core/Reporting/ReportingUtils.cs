/*
 * Collects static helpers for report content and output. Rich text given as an XHTML fragment is
 * wrapped in a root element, parsed, and walked recursively to produce either markup using b, i
 * and u tags or plain text. Placeholder text such as [Name(2):format] is split by
 * TextFunctionRegex, and Resolve hands each placeholder to a caller-supplied
 * ResolveFunctionHandler, HTML-encoding what it returns. Report documents can be loaded, wrapped
 * in report slots, merged, printed or exported to PDF bytes, and separate PDFs can be joined into
 * one with iTextSharp.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using DataObjects.NET;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export.Pdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Document = PerpetuumSoft.Reporting.DOM.Document;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

namespace Alrato.Ff.Core.Reporting
{
	public static class ReportingUtils
	{
		/// <summary>
		/// Each match is either a run of text without brackets or one bracketed function: a name
		/// without colons, brackets or parentheses, an optional numeric index in parentheses, and
		/// optional formatting after a colon. For "Total: [Sum(2):N2] items" the matches are
		/// "Total: ", then "[Sum(2):N2]" with name Sum, index 2 and formatting N2, then " items".
		/// Formatting runs greedily to the closing bracket, so "[Date:dd:MM]" gives formatting
		/// dd:MM. A bracket that can't complete either branch, as in "a[b", matches neither branch
		/// and is skipped.
		/// </summary>
		private static readonly Regex _textFunctionRegex = new Regex(
			@"[^\[\]]+ # text
			|
			(?<function> \[ (?<functionName> [^:\[\]\(\)]+)
												( \((?<index>[0-9]+)\) )?  # function argument (array index)
												(:(?<formatting>[^\[\]]+))* # function formatting (:formatting)
											  \] ) # function",
			RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);

		public static Regex TextFunctionRegex
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _textFunctionRegex; }
		}

		/// <summary>
		/// Resolve calls this once per bracketed function. The value argument is the full bracketed
		/// text, and the returned string replaces it after HTML encoding.
		/// </summary>
		public delegate string ResolveFunctionHandler(Group functionNameGroup, Group indexGroup, Group formattingGroup, string value);

		#region ConvertToAdvancedTextFormat

		/// <summary>
		/// Turns an XHTML fragment into markup where span styles become b, i and u tags and other
		/// elements are copied. Throws ArgumentNullException on null and XmlException if the
		/// fragment doesn't parse.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string ConvertToAdvancedTextFormat(string xhtml)
		{
			if (xhtml == null) throw new ArgumentNullException("xhtml");

			var doc = new XmlDocument();
			doc.PreserveWhitespace = true;
			// The fragment is wrapped in one root so that text and several sibling elements parse
			// as a single document. The two named entities are replaced first because XML doesn't
			// define them and LoadXml would reject them.
			doc.LoadXml("<xhtml>" + xhtml.Replace("&edsp;", " ").Replace("&nbsp;", " ") + "</xhtml>");

			var result = new StringBuilder(xhtml.Length);

			ConvertToAdvancedTextFormatResolveNodes(result, doc.DocumentElement.ChildNodes, false, false, false);

			// Text nodes were copied with their XML escaping, so &lt; and &gt; are turned back
			// into angle brackets here; "a &lt; b" comes out as "a < b", while &amp; stays
			// escaped.
			return result.Replace("&gt;", ">").Replace("&lt;", "<").ToString();
		}
		#region ConvertToAdvanedTextFormatResolveNodes

		/// <summary>
		/// The bold, italic and underline flags record which of these tags are open in the output
		/// at this depth. Only span elements change them, through their style attribute; a literal
		/// b element is copied but leaves the flags as they are. Node kinds other than text,
		/// whitespace and elements, such as comments or CDATA sections, add nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ConvertToAdvancedTextFormatResolveNodes(StringBuilder result, XmlNodeList nodes, bool bold, bool italic, bool underline)
		{
			foreach (XmlNode node in nodes)
			{
				if (node is XmlText || node is XmlWhitespace || node is XmlSignificantWhitespace) result.Append(node.OuterXml);
				else if (node is XmlElement)
				{
					// tag check
					if (node.Name.ToLowerInvariant() == "span")
					{
						// style parameters
						var style = ((XmlElement) node).GetAttribute("style").ToLowerInvariant().Replace(" ", String.Empty);
						// Each style is three-valued: true turns it on, false turns it off, and
						// null inherits the enclosing state. The style string was lowercased and
						// stripped of spaces, so "Font-Weight: Bold" still matches.
						bool? nodeBold = 
							style.Contains("font-weight:bold") ? true : 
							(style.Contains("font-weight:normal") ? false : (bool?) null);
						bool? nodeItalic =
							style.Contains("font-style:italic") ? true :
							(style.Contains("font-style:normal") ? false : (bool?) null);
						bool? nodeUnderline =
							style.Contains("text-decoration:underline") ? true :
							(style.Contains("text-decoration:none") ? false : (bool?) null);

						// bold, italic, underline entering
						if (nodeBold.HasValue && nodeBold.Value && !bold) result.Append("<b>");
						if (nodeItalic.HasValue && nodeItalic.Value && !italic) result.Append("<i>");
						if (nodeUnderline.HasValue && nodeUnderline.Value && !underline) result.Append("<u>");

						// bold, italic, underline entering
						if (nodeUnderline.HasValue && !nodeUnderline.Value && underline) result.Append("</u>");
						// A span that switches off a style that is currently open closes that tag
						// before its content. For example, inside bold, a span with
						// font-weight:normal around x gives "</b>x<b>", with the tag reopened
						// after the content.
						if (nodeItalic.HasValue && !nodeItalic.Value && italic) result.Append("</i>");
						if (nodeBold.HasValue && !nodeBold.Value && bold) result.Append("</b>");
							
						// tag content
						ConvertToAdvancedTextFormatResolveNodes(result, node.ChildNodes, nodeBold ?? bold, nodeItalic ?? italic, nodeUnderline ?? underline);
							
						// bold, italic, underline exitting
						if (nodeUnderline.HasValue && nodeUnderline.Value && !underline) result.Append("</u>");
						// Tags opened for this span are closed in reverse order, then tags closed
						// for it are reopened, so the output state matches the enclosing state
						// again.
						if (nodeItalic.HasValue && nodeItalic.Value && !italic) result.Append("</i>");
						if (nodeBold.HasValue && nodeBold.Value && !bold) result.Append("</b>");
						
						// bold, italic, underline exitting
						if (nodeBold.HasValue && !nodeBold.Value && bold) result.Append("<b>");
						if (nodeItalic.HasValue && !nodeItalic.Value && italic) result.Append("<i>");
						if (nodeUnderline.HasValue && !nodeUnderline.Value && underline) result.Append("<u>");
					}
					else if (node.ChildNodes.Count > 0)
					{
						// Other elements with content are copied with their attributes, whose
						// values keep their XML escaping, and their children inherit the current
						// flags.
						result.Append("<" + node.Name);
						foreach (XmlAttribute attr in node.Attributes) result.Append(" " + attr.Name + "=\"" + attr.InnerXml + "\"");
						result.Append(">");
						ConvertToAdvancedTextFormatResolveNodes(result, node.ChildNodes, bold, italic, underline);
						result.Append("</" + node.Name + ">");
					}
					else
					{
						// An element without children is written self-closing and without
						// attributes, for example <br />.
						result.Append("<" + node.Name + " />");
					}
				}
			}
		}
		#endregion
		#endregion

		#region ConvertToPlainText

		/// <summary>
		/// Returns only the text of an XHTML fragment, with empty br elements turned into line
		/// breaks. Wrapping and entity handling work as in ConvertToAdvancedTextFormat.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string ConvertToPlainText(string xhtml)
		{
			if (xhtml == null) throw new ArgumentNullException("xhtml");

			var doc = new XmlDocument();
			doc.PreserveWhitespace = true;
			doc.LoadXml("<xhtml>" + xhtml.Replace("&edsp;", " ").Replace("&nbsp;", " ") + "</xhtml>");

			var result = new StringBuilder(xhtml.Length);

			ConvertToPlainTextResolveNodes(result, doc.DocumentElement.ChildNodes);

			return result.ToString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ConvertToPlainTextResolveNodes(StringBuilder result, XmlNodeList nodes)
		{
			foreach (XmlNode node in nodes)
			{
				// InnerText gives unescaped text, so "a &lt; b" comes out as "a < b".
				if (node is XmlText || node is XmlWhitespace || node is XmlSignificantWhitespace) result.Append(node.InnerText);
				else if (node is XmlElement)
				{
					// Elements with children are flattened into their text. Among empty elements,
					// only br (in any letter case) adds anything.
					if (node.ChildNodes.Count > 0) ConvertToPlainTextResolveNodes(result, node.ChildNodes);
					else if (node.Name.ToLower() == "br") result.Append(Environment.NewLine);
				}
			}
		}

		#endregion

		/// <summary>
		/// Rebuilds a report document from its serialized string by loading it through an
		/// InlineReportSlot. Empty input also throws ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Document LoadFromString(string serialized)
		{
			if (String.IsNullOrEmpty(serialized)) throw new ArgumentNullException("serialized");

			var inlineRS = new InlineReportSlot {DocumentStream = serialized};
			return inlineRS.LoadReport();
		}

		/// <summary>
		/// Saves the document into a new slot and prepares it, so the result can be given straight
		/// to a print component, as PrintDocument does.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static InlineReportSlot GetPreparedReportSlot(Document document)
		{
			if (document == null) throw new ArgumentNullException("document");
			var inlineRs = new InlineReportSlot();
			inlineRs.SaveReport(document);
			inlineRs.Prepare();
			return inlineRs;
		}

		/// <summary>
		/// Unlike GetPreparedReportSlot, the slot isn't prepared; it is saved first and then
		/// registered in the manager's Reports collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static InlineReportSlot GetReportSlot(Document document, ReportManager rm)
		{
			if (document == null) throw new ArgumentNullException("document");
			if (rm == null) throw new ArgumentNullException("rm");
			var inlineRs = new InlineReportSlot();
			inlineRs.SaveReport(document);
			rm.Reports.Add(inlineRs);
			return inlineRs;

		}

		/// <summary>
		/// Appends the pages of every later document to the first one and returns that first
		/// instance, so documents[0] is changed in place. A single document comes back unchanged,
		/// and an empty list throws ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Document MergeDocuments(IList<Document> documents)
		{
			if (documents == null || documents.Count == 0) throw new ArgumentNullException("documents");

			var mergedDocument = documents[0];
			for (var i = 1; i < documents.Count; i++) foreach (Page page in documents[i].Pages) mergedDocument.Pages.Add(page);
			return mergedDocument;
		}

		/// <summary>
		/// Exports the document through the PDF export filter into memory and returns the bytes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] GetPdf(Document document)
		{
			if (document == null) throw new ArgumentNullException("document");

			var filter = new PdfExportFilter();
			using (var ms = new MemoryStream())
			{
				filter.Export(document, ms);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// A fresh filter is used for each document, and the result list keeps the input order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<byte[]> GetPdfs(IEnumerable<Document> documents)
		{
			if (documents == null) throw new ArgumentNullException("documents");

			var pdfs = new List<byte[]>();
			foreach (var document in documents)
			{
				var filter = new PdfExportFilter();
				using (var ms = new MemoryStream())
				{
					filter.Export(document, ms);
					pdfs.Add(ms.ToArray());
				}
			}
			return pdfs;
		}

		#region Resolve

		/// <summary>
		/// &amp; is replaced first so the entities added after it aren't escaped again. Line breaks
		/// are normalised to \n before each becomes &lt;br /&gt;, so "A&amp;B\r\nC" gives
		/// "A&amp;amp;B&lt;br /&gt;C" with one break rather than two.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string HtmlEncode(string text)
		{
			if (text == null) throw new ArgumentNullException("text");
			return text.Replace("&", "&amp;")
				.Replace("<", "&lt;")
				.Replace(">", "&gt;")
				.Replace(Environment.NewLine, "\n")
				.Replace("\n", "<br />");
		}

		/// <summary>
		/// Renders a collection for a text function. With an index group from TextFunctionRegex the
		/// index is 1-based: (1) gives the first item, while (0) or an index past the end gives an
		/// empty string. Digits beyond int range make int.Parse throw OverflowException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string ResolveCollection(DataObjectCollection collection, Group index, string separator)
		{
			if (collection == null) throw new ArgumentNullException("collection");
			if (separator == null) throw new ArgumentNullException("separator");

			if (index.Success)
			{
				var i = int.Parse(index.Value) - 1;
				if (i >= collection.Count || i < 0) return string.Empty;
				return collection[i].ToString();
			}

			var text = string.Empty;
			foreach (var o in collection)
				text += separator + o;
			// Without an index, the items are joined by prefixing each with the separator and then
			// cutting off the leading one; A, B, C with ", " gives "A, B, C". An empty collection
			// gives an empty string.
			return text.Length <= 0 ? text : text.Substring(separator.Length);
		}

		/// <summary>
		/// A null document throws ArgumentNullException from GetPreparedReportSlot. The print
		/// component is disposed once Print returns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void PrintDocument(Document document, PrinterSettings settings)
		{
			using (var printDocument = new ReportPrintDocument())
			{
				printDocument.Source = GetPreparedReportSlot(document);
				printDocument.PrinterSettings = settings;
				printDocument.Print();
			}
		}

		/// <summary>
		/// Prints file via default ShellExecute verb.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void PrintFile(string filepath)
		{
			// Starts the program registered for the file's print verb with a hidden window. The
			// call returns as soon as the process starts and doesn't wait for printing to finish.
			Process.Start(new ProcessStartInfo
			{
				Verb = "print",
				FileName = filepath,
				Arguments = string.Format("/p /h \"{0}\"", filepath),
				CreateNoWindow = true,
				WindowStyle = ProcessWindowStyle.Hidden
			});
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string Resolve(string text, ResolveFunctionHandler resolve)
		{
			if (text == null) throw new ArgumentNullException("text");
			if (resolve == null) throw new ArgumentNullException("resolve");

			// Only function matches are encoded; plain text segments are appended as they are.
			var result = new StringBuilder(text.Length * 2);
			foreach (Match match in TextFunctionRegex.Matches(text))
			{
				var functionGroup = match.Groups["function"];
				if (!functionGroup.Success)
				{
					result.Append(match.Value);
					continue;
				}

				// The replacement starts as the whole bracketed text, so a handler that returns
				// its value argument unchanged leaves the placeholder in place, encoded.
				var replacement = functionGroup.Value;

				var functionNameGroup = match.Groups["functionName"];
				if (functionNameGroup.Success)
				{
					var indexGroup = match.Groups["index"];
					var formattingGroup = match.Groups["formatting"];

					replacement = resolve(functionNameGroup, indexGroup, formattingGroup, replacement);
				}
				result.Append(HtmlEncode(replacement));
			}
			return result.ToString();
		}
		#endregion

		#region MergePDF
		/// <summary>
		/// Merges pdfs together. Takes not to worry about the page size of the merged pdf, thus ignoring page sizes specified in pdf files.
		/// </summary>
		/// <param name="outputFilePath">Merged file path.</param>
		/// <param name="filepaths">Files to merge.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void MergePDFs(string outputFilePath, params string[] filepaths)
		{
			// All readers are opened before anything is written. If a path can't be read, the
			// finally block closes the readers already opened.
			var pdfReaders = new List<PdfReader>();
			try
			{
			foreach (var path in filepaths)
			{
				var reader = new PdfReader(path);
				pdfReaders.Add(reader);
			}

			// The A4 size and zero margins only set the starting state; each imported page sets
			// its own size below.
			var document = new iTextSharp.text.Document(PageSize.A4, 0, 0, 0, 0);
			using (var stream = new FileStream(outputFilePath, FileMode.Create))
			{
				var writer = PdfWriter.GetInstance(document, stream);
				{
					document.Open();
					foreach (var reader in pdfReaders)
					{
						for (var i = 1; i <= reader.NumberOfPages; i++)
						{
							var page = writer.GetImportedPage(reader, i);
							// The size is set before NewPage so the new page takes the width and
							// height of the source page. The imported page is then added as an
							// image at that size.
							document.SetPageSize(new Rectangle(0, 0, page.Width, page.Height));
							document.NewPage();
							document.Add(Image.GetInstance(page));
						}
					}
					document.Close();
				}
			}
			}
			finally
			{
				foreach (var pdfReader in pdfReaders) pdfReader.Close();
			}
		}

		/// <summary>
		/// Merges pdfs together. Takes not to worry about the page size of the merged pdf, thus ignoring page sizes specified in pdf files.
		/// </summary>
		/// <param name="fileName">Merged file path.</param>
		/// <param name="pdfs">Files to merge.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void MergePDFs(string fileName, List<byte[]> pdfs)
		{
			// Copies pages the same way as the file-path overload, but the sources are PDF byte
			// arrays and the output goes to a file created or overwritten at fileName.
			var document = new iTextSharp.text.Document(PageSize.A4, 0, 0, 0, 0);
			var writer = PdfWriter.GetInstance(document, new FileStream(fileName, FileMode.Create));
			document.Open();

			foreach (var pdf in pdfs)
			{
				var reader = new PdfReader(pdf);
				for (var i = 1; i <= reader.NumberOfPages; i++)
				{
					var page = writer.GetImportedPage(reader, i);
					document.SetPageSize(new Rectangle(0, 0, page.Width, page.Height));
					document.NewPage();
					document.Add(Image.GetInstance(page));
				}
			}
			document.Close();
		}

		/// <summary>
		/// Merges pdfs together. Takes not to worry about the page size of the merged pdf, thus ignoring page sizes specified in pdf files.
		/// </summary>
		/// <param name="pdfs">Files to merge.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] MergePDFs(List<byte[]> pdfs)
		{
			// Copies pages the same way, but writes into memory and returns the merged PDF bytes.
			var document = new iTextSharp.text.Document(PageSize.A4, 0, 0, 0, 0);
			
			using (var ms = new MemoryStream())
			{
				var writer = PdfWriter.GetInstance(document, ms);
				document.Open();

				foreach (var pdf in pdfs)
				{
					var reader = new PdfReader(pdf);
					for (var i = 1; i <= reader.NumberOfPages; i++)
					{
						var page = writer.GetImportedPage(reader, i);
						document.SetPageSize(new Rectangle(0, 0, page.Width, page.Height));
						document.NewPage();
						document.Add(Image.GetInstance(page));
					}
				}
				document.Close();
				// The stream is read after Close, which finishes writing the PDF.
				// MemoryStream.ToArray still works even if the stream was closed along with the
				// document.
				return ms.ToArray();
			}
		}
		#endregion
	}
}
