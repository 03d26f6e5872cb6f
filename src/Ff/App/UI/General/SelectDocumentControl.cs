using System;
using System.Collections.Generic;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// A list of documents to pick one from; OK (or a double click) takes the selected one.
	/// </summary>
	public partial class SelectDocumentControl : ControlBase, ISelectDocumentView
	{
		public SelectDocumentControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new SelectDocumentController(this);
		}

		public new SelectDocumentController Controller
		{
			get { return (SelectDocumentController) base.Controller; }
		}

		/// <summary>
		/// The ID of the selected document, 0 when none is selected.
		/// </summary>
		public long SelectedDocumentId
		{
			get
			{
				Document document = lstDocuments.SelectedItem as Document;
				return document == null ? 0 : document.ID;
			}
		}

		public void LoadDocuments(IEnumerable<Document> documents)
		{
			lstDocuments.Items.Clear();
			foreach (Document document in documents)
				lstDocuments.Items.Add(document);
			if (lstDocuments.Items.Count > 0)
				lstDocuments.SelectedIndex = 0;
			btnOK.Enabled = lstDocuments.Items.Count > 0;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (SelectedDocumentId != 0)
				Controller.OnOk();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Controller.OnCancel();
		}
	}
}
