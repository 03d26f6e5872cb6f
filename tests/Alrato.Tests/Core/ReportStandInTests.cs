using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PerpetuumSoft.Framework.Drawing;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Rendering;
using Xunit;

namespace Alrato.Tests.Core
{
    /// <summary>
    /// The report engine stand-in: a template plus the data handed to the report manager renders
    /// into pages, and the PDF export writes a readable file with that data.
    /// </summary>
    public class ReportStandInTests
    {
        public class Line
        {
            public string Description { get; set; }
            public decimal Amount { get; set; }
            public override string ToString() { return Description; }
        }

        public class Sheet
        {
            public string Number { get; set; }
            public DateTime Date { get; set; }
            public List<Line> Lines { get; set; }
            public override string ToString() { return "Sheet " + Number; }
        }

        private class Site : IRenderSite
        {
            public int Starts, Ends;
            public event EventHandler CancelRender { add { } remove { } }
            public void ProgressStart() { Starts++; }
            public void ProgressEnd() { Ends++; }
            public void ShowProgress(string state, string subState) { }
            public void ShowError(Exception e) { }
        }

        private static Document Template()
        {
            var template = new Document { Name = "Invoice" };
            var page = new Page { Name = "Page1" };
            page.Controls.Add(new PerpetuumSoft.Reporting.DOM.TextBox { Name = "Title", Text = "INVOICE", Location = new Vector(118, 118), Size = new Vector(1000, 80) });
            template.Pages.Add(page);
            template.Parameters.Add(new Parameter { Name = "Copy", Value = false });
            return template;
        }

        [Fact]
        public void RenderListsTheDataSourcesAndExportWritesAPdf()
        {
            var manager = new ReportManager();
            var sheet = new Sheet
            {
                Number = "2026-0042",
                Date = new DateTime(2026, 12, 1),
                Lines = new List<Line> { new Line { Description = "Consulting", Amount = 150m }, new Line { Description = "Travel", Amount = 20.5m } }
            };
            manager.DataSources.Add("document", sheet);
            bool asked = false;
            manager.GetReportParameter += (s, e) => { asked = true; e.Parameters.Add(new Parameter { Name = "Extra", Value = "x" }); };

            var slot = new InlineReportSlot();
            slot.SaveReport(Template());
            manager.Reports.Add(slot);
            var site = new Site();
            Document rendered = slot.RenderDocument(site);

            Assert.True(asked);
            Assert.Equal(1, site.Starts);
            Assert.Equal(1, site.Ends);
            Assert.NotNull(rendered.Parameters["Extra"]);
            var texts = new StringBuilder();
            foreach (Page page in rendered.Pages)
                foreach (ReportControl control in page.Controls)
                    texts.AppendLine(((PerpetuumSoft.Reporting.DOM.TextBox)control).Text);
            string all = texts.ToString();
            Assert.Contains("INVOICE", all);
            Assert.Contains("Number: 2026-0042", all);
            Assert.Contains("Consulting", all);
            Assert.Contains("Travel", all);

            string path = Path.Combine(Path.GetTempPath(), "alrato-standin-" + Guid.NewGuid().ToString("N") + ".pdf");
            try
            {
                using (var stream = new FileStream(path, FileMode.Create))
                    new PdfExportFilter().Export(rendered, stream);
                string pdf = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(path));
                Assert.StartsWith("%PDF-1.4", pdf);
                Assert.Contains("(INVOICE) Tj", pdf);
                Assert.Contains("(Number: 2026-0042) Tj", pdf);
                Assert.Contains("/Type /Page ", pdf);
                Assert.EndsWith("%%EOF\n", pdf);
                // every object offset in the cross-reference table points at "N 0 obj"
                int xref = pdf.LastIndexOf("\nxref\n", StringComparison.Ordinal) + 1;
                string[] rows = pdf.Substring(xref).Split('\n');
                int count = int.Parse(rows[1].Split(' ')[1]);
                for (int i = 1; i < count; i++)
                {
                    int offset = int.Parse(rows[2 + i].Substring(0, 10));
                    Assert.StartsWith(i + " 0 obj", pdf.Substring(offset));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SavedTemplateLoadsBackFromItsTextForm()
        {
            var slot = new InlineReportSlot();
            slot.SaveReport(Template());
            var copy = new InlineReportSlot { DocumentStream = slot.DocumentStream };
            Document loaded = copy.LoadReport();
            Assert.Equal("Invoice", loaded.Name);
            Assert.Equal("INVOICE", ((PerpetuumSoft.Reporting.DOM.TextBox)loaded.Pages[0].ControlByName("Title")).Text);
            Assert.Equal(false, loaded.Parameters["Copy"].GetValue());
        }

        [Fact]
        public void PreparedPageIsDrawnOnAGraphicsSurface()
        {
            // ReportPrintDocument and ReportViewer draw pages with PageDrawer; a printer is not
            // needed to check that the text reaches the surface.
            var slot = new InlineReportSlot();
            slot.SaveReport(Template());
            slot.Prepare();
            using (var bitmap = new System.Drawing.Bitmap(850, 1100))
            {
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.Clear(System.Drawing.Color.White);
                    PageDrawer.Draw(graphics, slot.PreparedDocument.Pages[0], 850f / 2480f);
                }
                int dark = 0;
                for (int x = 0; x < 400; x++)
                    for (int y = 0; y < 100; y++)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                            dark++;
                Assert.True(dark > 20, "the title text is drawn");
            }
        }
    }
}
