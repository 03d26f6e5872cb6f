/*
 * Renders reports through ReportingService with the Alrato.Ff.Reports layouts, exports them as PDF
 * and checks that the merged file holds every page. Other tests check which templates, styles and
 * headers the template source knows, and that XML files placed in Styles and Templates folders
 * under the base directory replace the built-in ones. The remaining tests cover the conversion
 * between formatted and plain text and how TemplateInfo and HeaderInfo read BasedOn. The
 * constructor runs the reports initializer under a lock, once per process.
 */
using System.IO;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;
using Xunit;

namespace Alrato.Tests.Core
{
	/// <summary>
	/// Reports rendered through ReportingService with the layouts of Alrato.Ff.Reports, exported
	/// with ReportingUtils.GetPdf and merged into one PDF; the layouts the template source knows.
	/// </summary>
	public class ReportExportTests : CoreTestBase
	{
		private static readonly object initLock = new object();
		/// <summary>
		/// Static, so the flag holds for the whole process across test instances.
		/// </summary>
		private static bool initialized;

		public ReportExportTests()
		{
			lock (initLock)
			{
				// Initializer.Run registers static handlers, so it runs once per process.
				if (!initialized)
				{
					Alrato.Ff.Reports.Initializer.Run();
					initialized = true;
				}
			}
		}

		[Fact]
		public void ExportedReportsMergeIntoOnePdf()
		{
			PasswordDocument first = null, second = null;
			Session.ExecTransactionally(TransactionMode.Default, delegate {
				first = Session.CreateObject<PasswordDocument>("eerste", "a", "b");
				second = Session.CreateObject<PasswordDocument>("tweede", "c", "d");
			});
			var reporting = Session.GetService<ReportingService>();
			// Each document is rendered for PDF, then GetPdf turns the result into PDF bytes.
			byte[] one = ReportingUtils.GetPdf(reporting.RenderPasswordDocument(first, RenderTarget.Pdf));
			byte[] two = ReportingUtils.GetPdf(reporting.RenderPasswordDocument(second, RenderTarget.Pdf));

			// The documents are merged in list order, first then second.
			byte[] merged = ReportingUtils.MergePDFs(new System.Collections.Generic.List<byte[]> { one, two });

			var reader = new iTextSharp.text.pdf.PdfReader(merged);
			// The merged file must have as many pages as both sources together.
			Assert.Equal(new iTextSharp.text.pdf.PdfReader(one).NumberOfPages + new iTextSharp.text.pdf.PdfReader(two).NumberOfPages, reader.NumberOfPages);
		}

		[Fact]
		public void TemplateSourceKnowsTheDefaultLayouts()
		{
			var source = ReportingService.TemplateSource;
			Assert.True(source.GetTemplates().ContainsKey("DEF"));
			// The NEW template names DEF as the layout it is based on.
			Assert.Equal("DEF", source.GetTemplates()["NEW"].BasedOn);
			Assert.True(source.GetStyles().ContainsKey("BLU"));
			// a layout that has no document of its own falls back to the one it is based on
			Assert.NotNull(source.GetTemplate("NEW6", false, "Invoice"));
			Assert.Equal("Turnover", source.GetDefaultTurnoverTemplate().Name);
		}

		[Fact]
		public void LayoutFilesOnDiskReplaceTheBuiltInOnes()
		{
			// The Styles and Templates folders are created under the program's base directory.
			string baseFolder = System.AppDomain.CurrentDomain.BaseDirectory;
			string styles = Path.Combine(baseFolder, "Styles"), templates = Path.Combine(baseFolder, "Templates");
			Directory.CreateDirectory(styles);
			Directory.CreateDirectory(Path.Combine(templates, "DEF", "Headers"));
			try
			{
				File.WriteAllText(Path.Combine(styles, "BLU.xml"), "<Style>\n  <StyleName>Eigen blauw</StyleName>\n</Style>");
				File.WriteAllText(Path.Combine(templates, "DEF", "Template.xml"), "<Template>\n  <TemplateName>Eigen</TemplateName>\n</Template>");
				File.WriteAllText(Path.Combine(templates, "DEF", "Headers", "Template.xml"), "<Header>\n  <HeaderName>Eigen kop</HeaderName>\n</Header>");
				// A new source instance reads the folders as they are now, rather than the shared
				// Instance.
				var source = new Alrato.Ff.Reports.ReportTemplateSource();
				Assert.Equal("Eigen blauw", source.GetStyles()["BLU"].StyleName);
				Assert.Equal("Eigen", source.GetTemplates()["DEF"].TemplateName);
				Assert.Equal("Eigen kop", source.GetHeaderTemplates()["DEF"].HeaderName);
			}
			finally
			{
				// Deleted in finally so later tests see only the built-in layouts.
				Directory.Delete(styles, true);
				Directory.Delete(templates, true);
			}
		}

		[Fact]
		public void SpaceBetweenFormattedWordsIsKept()
		{
			// The space between the two tagged words survives conversion to plain text.
			Assert.Equal("Beste klant", ReportingUtils.ConvertToPlainText("<b>Beste</b> <i>klant</i>"));
			// Bold and italic spans become b and i tags, and the non-breaking space between them
			// becomes a plain space.
			Assert.Equal("<b>Beste</b> <i>klant</i>", ReportingUtils.ConvertToAdvancedTextFormat(
				"<span style=\"font-weight:bold\">Beste</span>&nbsp;<span style=\"font-style:italic\">klant</span>"));
		}

		[Fact]
		public void TemplateInfoReadsBasedOnRightAfterTheName()
		{
			var xml = new MemoryStream(System.Text.Encoding.UTF8.GetBytes("<Template><TemplateName>Eigen</TemplateName><BasedOn>NEW</BasedOn></Template>"));
			// BasedOn directly after TemplateName is still read; "EIG" is the key the info is
			// created with.
			Assert.Equal("NEW", new TemplateInfo(xml, "EIG").BasedOn);
		}

		[Fact]
		public void HeaderInfoReadsBasedOnRightAfterTheName()
		{
			var xml = new MemoryStream(System.Text.Encoding.UTF8.GetBytes("<Header><HeaderName>Eigen</HeaderName><BasedOn>NEW</BasedOn></Header>"));
			// The header counterpart: BasedOn directly after HeaderName is read the same way.
			Assert.Equal("NEW", new HeaderInfo(xml, "EIG").BasedOn);
		}
	}
}
