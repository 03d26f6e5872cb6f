/*
 * Shows a document's cost, markup as both percent and amount, and the resulting sales price. Each
 * value is nullable, so it can be unset, and SetCurrencyFormat supplies the display and edit
 * patterns.
 */
using Alrato.Ff.App.Logic;

using System.ComponentModel.Design.Serialization;
using System.ComponentModel;

namespace Alrato.Ff.App.Logic.Documents {
	public interface IDocumentCostSummaryView : IView, IControlView {
		DocumentCostSummaryController Controller { get; }
		/// <summary>
		/// These properties are hidden from designer serialization, so values set at run time are
		/// not written into designer-generated code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] string Caption { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] decimal? Cost { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] decimal? MarkupPercent { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] decimal? MarkupAmount { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] decimal? SalesPrice { get; set; }
		void SetCurrencyFormat(string formatString, string editMask);
	}
}
