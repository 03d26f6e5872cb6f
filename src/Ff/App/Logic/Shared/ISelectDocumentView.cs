/*
 * Document picker that loads documents and gives the chosen document's id as a long.
 */
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface ISelectDocumentView : IView
	{
		SelectDocumentController Controller { get; }
		long SelectedDocumentId { get; }
		void LoadDocuments(IEnumerable<Document> documents);
	}
}
