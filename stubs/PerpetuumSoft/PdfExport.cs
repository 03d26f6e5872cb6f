// Stand-in for PerpetuumSoft.Reporting.Export.Pdf (SharpShooter Reports PDF export): writes the
// text of every page of a rendered document into a plain PDF 1.4 file (Helvetica, WinAnsi).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Export.Pdf
{
    /// <summary>
    /// Builds the whole PDF in a MemoryStream and only then copies it to the target stream. Objects
    /// 1 to 5 are fixed: the catalog, the page tree, regular and bold Helvetica, and the info
    /// dictionary. After them, each page gets a page object and a content stream, and BeginObject
    /// records each object's byte offset for the xref table. A document with no pages is written as
    /// one blank A4 page. Text lines are placed downward from the page height, because PDF measures
    /// y from the bottom edge while the document measures it from the top.
    /// </summary>
    public class PdfExportFilter
    {
        /// <summary>PDF points per internal unit (1/300 inch).</summary>
        private const double PointsPerUnit = 72.0 / 300.0;

        public void Export(Document document, Stream stream)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            if (stream == null)
                throw new ArgumentNullException("stream");

            var pages = new List<Page>();
            foreach (Page page in document.Pages)
                pages.Add(page);
            if (pages.Count == 0)
                pages.Add(new Page());

            var output = new MemoryStream();
            var offsets = new List<long>();
            Write(output, "%PDF-1.4\n%\u00e2\u00e3\u00cf\u00d3\n");

            // Objects: 1 catalog, 2 page tree, 3 regular font, 4 bold font, 5 info, then per page
            // a page object and its content stream.
            int firstPageObject = 6;
            var kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++)
                kids.Append(firstPageObject + 2 * i).Append(" 0 R ");

            BeginObject(output, offsets, 1);
            Write(output, "<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            BeginObject(output, offsets, 2);
            Write(output, "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>\nendobj\n");
            BeginObject(output, offsets, 3);
            Write(output, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>\nendobj\n");
            BeginObject(output, offsets, 4);
            Write(output, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>\nendobj\n");
            BeginObject(output, offsets, 5);
            Write(output, "<< /Producer (PerpetuumSoft stand-in PDF export) /Title ");
            WriteBytes(output, PdfString(string.IsNullOrEmpty(document.Title) ? document.Name ?? string.Empty : document.Title));
            Write(output, " >>\nendobj\n");

            for (int i = 0; i < pages.Count; i++)
            {
                Page page = pages[i];
                double width = Math.Max(page.Size.X, 1) * PointsPerUnit;
                double height = Math.Max(page.Size.Y, 1) * PointsPerUnit;
                byte[] content = BuildContent(page, height);

                BeginObject(output, offsets, firstPageObject + 2 * i);
                Write(output, string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents {2} 0 R >>\nendobj\n",
                    width, height, firstPageObject + 2 * i + 1));
                BeginObject(output, offsets, firstPageObject + 2 * i + 1);
                Write(output, "<< /Length " + content.Length + " >>\nstream\n");
                output.Write(content, 0, content.Length);
                Write(output, "\nendstream\nendobj\n");
            }

            long xref = output.Position;
            int objectCount = offsets.Count + 1;
            Write(output, "xref\n0 " + objectCount + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
                Write(output, offset.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
            Write(output, "trailer\n<< /Size " + objectCount + " /Root 1 0 R /Info 5 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");

            output.Position = 0;
            output.CopyTo(stream);
            stream.Flush();
        }

        private static byte[] BuildContent(Page page, double pageHeight)
        {
            var content = new MemoryStream();
            WriteControls(content, page, 0, 0, pageHeight);
            return content.ToArray();
        }

        private static void WriteControls(MemoryStream content, ContainerControl container, double offsetX, double offsetY, double pageHeight)
        {
            foreach (ReportControl control in container.Controls)
            {
                if (!control.Visible)
                    continue;
                double x = offsetX + control.Location.X;
                double y = offsetY + control.Location.Y;
                var box = control as DOM.TextBox;
                if (box != null && !string.IsNullOrEmpty(box.Text))
                {
                    float size = box.Font != null && box.Font.Size > 0 ? box.Font.Size : 10f;
                    string font = box.Font != null && box.Font.Bold ? "/F2" : "/F1";
                    double lineHeight = size * 1.2;
                    double top = pageHeight - y * PointsPerUnit - size;
                    string[] lines = PlainText.From(box.Text).Split('\n');
                    for (int i = 0; i < lines.Length; i++)
                    {
                        Write(content, string.Format(CultureInfo.InvariantCulture, "BT {0} {1:0.##} Tf {2:0.##} {3:0.##} Td ",
                            font, size, x * PointsPerUnit, top - i * lineHeight));
                        WriteBytes(content, PdfString(lines[i]));
                        Write(content, " Tj ET\n");
                    }
                }
                var inner = control as ContainerControl;
                if (inner != null)
                    WriteControls(content, inner, x, y, pageHeight);
            }
        }

        private static void BeginObject(MemoryStream output, List<long> offsets, int number)
        {
            offsets.Add(output.Position);
            Write(output, number + " 0 obj\n");
        }

        private static void Write(Stream output, string text)
        {
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
                bytes[i] = (byte)text[i];
            output.Write(bytes, 0, bytes.Length);
        }

        private static void WriteBytes(Stream output, byte[] bytes)
        {
            output.Write(bytes, 0, bytes.Length);
        }

        /// <summary>A PDF literal string in WinAnsi encoding; characters it lacks become '?'.</summary>
        private static byte[] PdfString(string text)
        {
            var bytes = new List<byte> { (byte)'(' };
            foreach (char c in text.Replace("\t", "    "))
            {
                int code = ToWinAnsi(c);
                if (code == '(' || code == ')' || code == '\\')
                {
                    bytes.Add((byte)'\\');
                    bytes.Add((byte)code);
                }
                else if (code < 32 || code > 126)
                {
                    foreach (char digit in "\\" + Convert.ToString(code, 8).PadLeft(3, '0'))
                        bytes.Add((byte)digit);
                }
                else
                {
                    bytes.Add((byte)code);
                }
            }
            bytes.Add((byte)')');
            return bytes.ToArray();
        }

        private static int ToWinAnsi(char c)
        {
            if (c >= 32 && c < 127 || c >= 160 && c <= 255)
                return c;
            switch (c)
            {
                case '\u20ac': return 0x80;
                case '\u201a': return 0x82;
                case '\u0192': return 0x83;
                case '\u201e': return 0x84;
                case '\u2026': return 0x85;
                case '\u2020': return 0x86;
                case '\u2021': return 0x87;
                case '\u02c6': return 0x88;
                case '\u2030': return 0x89;
                case '\u0160': return 0x8a;
                case '\u2039': return 0x8b;
                case '\u0152': return 0x8c;
                case '\u017d': return 0x8e;
                case '\u2018': return 0x91;
                case '\u2019': return 0x92;
                case '\u201c': return 0x93;
                case '\u201d': return 0x94;
                case '\u2022': return 0x95;
                case '\u2013': return 0x96;
                case '\u2014': return 0x97;
                case '\u02dc': return 0x98;
                case '\u2122': return 0x99;
                case '\u0161': return 0x9a;
                case '\u203a': return 0x9b;
                case '\u0153': return 0x9c;
                case '\u017e': return 0x9e;
                case '\u0178': return 0x9f;
                default: return '?';
            }
        }
    }
}
