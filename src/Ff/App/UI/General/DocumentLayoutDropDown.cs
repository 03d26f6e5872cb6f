/*
 * Fills a drop-down with the document layouts of one company profile, limited to the kinds in
 * IncludeTypes and without one subtree of layouts. EnumerateItems asks LayoutListController for
 * the layouts and then drops each one whose BasedOn chain reaches IgnoreRoot. The base class shows
 * each remaining layout by its Name.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down of the layouts of <see cref="CompanyProfile"/> of the kinds in
	/// <see cref="IncludeTypes"/>, leaving out <see cref="IgnoreRoot"/> and the layouts based on it.
	/// </summary>
	public class DocumentLayoutDropDown : EntityDropDownBase<DocumentLayout>
	{
		private DocumentLayoutTypes includeTypes = DocumentLayoutTypes.All;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CompanyProfile CompanyProfile { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DocumentLayoutTypes IncludeTypes
		{
			get { return includeTypes; }
			set { includeTypes = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DocumentLayout IgnoreRoot { get; set; }

		protected override IEnumerable<DocumentLayout> EnumerateItems()
		{
			if (CompanyProfile == null)
				yield break;

			foreach (DocumentLayout item in LayoutListController.GetLayouts(CompanyProfile, includeTypes))
			{
				if (!IsBasedOnIgnoreRoot(item))
					yield return item;
			}
		}

		/// <summary>
		/// Walks up the BasedOn chain, starting with the layout itself. Example: C is based on B,
		/// which is based on A, and IgnoreRoot is B; C and B give true, A gives false.
		/// </summary>
		private bool IsBasedOnIgnoreRoot(DocumentLayout layout)
		{
			if (IgnoreRoot == null)
				return false;
			for (DocumentLayout l = layout; l != null; l = l.BasedOn)
			{
				if (l == IgnoreRoot)
					return true;
			}
			return false;
		}

		protected override string ResolveItemCaption(DocumentLayout item)
		{
			return item.Name;
		}
	}
}
