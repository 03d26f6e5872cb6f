using System.Collections.Generic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// Progress view of a send provider run that first lets the user pick the documents to send.
	/// </summary>
	public interface ISendProviderPromptBeforeSendingProgressView : Shared.IProgressView
	{
		/// <summary>
		/// The send provider the documents are listed for; null for every provider.
		/// </summary>
		SendProvider SendProvider { get; }

		IEnumerable<Document> SelectedDocuments { get; }
		IEnumerable<Reminder> SelectedReminders { get; }

		/// <summary>
		/// The listed documents the user left unchecked.
		/// </summary>
		IEnumerable<Document> IgnoredDocuments { get; }
	}
}
