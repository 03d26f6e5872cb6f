using System;
using System.Resources;
using Alrato.Data;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// QuoteLayout is child of SalesDocumentLayout.
	/// </summary>
	[Serializable]
	[DataObjects.NET.Attributes.HierarchyRoot(typeof(DataObjects.NET.Multiple), InheritanceSchema = DataObjects.NET.InheritanceSchema.ClassTable)]
	[DataObjects.NET.Attributes.DisplayName("Quote", "HL_Core_Entities2_QuoteLayout")]
	[DataObjects.NET.Attributes.DisplayNamePlural("Quotes", "HL_Core_Entities2_QuoteLayoutPl")]
	[DataObjects.NET.Attributes.Namespace]
	public abstract class QuoteLayout : SalesDocumentLayout
	{
		/// <summary>
		/// Default constructor. No initialization is done and this constructor
		/// should not be called by user code.
		/// </summary>
		protected QuoteLayout() : base() { }
	}
}
