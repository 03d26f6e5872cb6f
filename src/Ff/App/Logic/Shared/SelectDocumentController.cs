using System;
using System.Collections.Generic;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Data;
using DataObjects.NET;

namespace Alrato.Ff.App.Logic.Shared
{
	/// <summary>
	/// Controller for Select Document.
	/// </summary>
	public class SelectDocumentController : ControlControllerBase
	{
		#region Fields
		// type of documents for load in list
		private Type typeFilter = null;
		// status of documents for load in list
		private DocumentStatus? statusFilter = null;
		// customer for load in list
		private Customer customerFilter = null;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializing new instance of the <see cref="SelectDocumentController"/> class.
		/// </summary>
		/// <param name="view">View for SelectDocumentController.</param>
		public SelectDocumentController(ISelectDocumentView view) : base(view)	{}
		#endregion

		#region Properties
		/// <summary>
		/// View for controller.
		/// </summary>
		public ISelectDocumentView View
		{
			get { return (ISelectDocumentView)base.View; }
		}
		#endregion

		#region Methods

		#region Events

		/// <summary>
		/// Occurs when document selected.
		/// </summary>
		public event EventHandler<EventArgs<Document>> DocumentSelected;

		/// <summary>
		/// Occurs when documents loaded.
		/// </summary>
		public event EventHandler<EventArgs<List<Document>>> DocumentsLoaded;
		#endregion

		/// <summary>
		/// Sets the type filter.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		public void SetTypeFilter<T>()
		{
			// Only the type's Name is used in the query, so T must be a persistent type whose name
			// the query language accepts.
			typeFilter = typeof (T);
		}

		/// <summary>
		/// Sets the status filter.
		/// </summary>
		/// <param name="documentStatus">The document status.</param>
		public void SetStatusFilter(DocumentStatus? documentStatus)
		{
			// Null removes the status condition.
			statusFilter = documentStatus;
		}

		/// <summary>
		/// Sets the customer filter.
		/// </summary>
		/// <param name="customer">The customer.</param>
		public void SetCustomerFilter(Customer customer)
		{
			// Null removes the customer condition.
			customerFilter = customer;
		}

		/// <summary>
		/// On visible changed action. If view was visible make query and raise DocumentsLoaded event.
		/// </summary>
		/// <param name="e">e</param>
		public override void OnVisibleChanged(EventArgs e)
		{
			// create query for data
			string queryText = "Select " + (typeFilter == null ? "Document" : typeFilter.Name) +
				" Where {CompanyProfile} = " + Context.CompanyProfile.ID +
				(statusFilter != null ? " And {Status} = " + (int)statusFilter : string.Empty) +
				(customerFilter != null ? " And {Customer} = " + customerFilter.ID : string.Empty) + 
				" Order by {ID} desc";
			// The query is rebuilt and run on every visibility change, so filters set before
			// showing take effect. Results are restricted to the current company, newest ID first;
			// e.g. status 2 adds "And {Status} = 2".
			QueryResult queryResult = Session.CreateQuery(queryText).Execute();
			// create list of documents for rize event with list
			List<Document> documents = new List<Document>(queryResult.CastEnumerable<Document>());
			// Subscribers receive the same list instance that the view then loads.
			if (DocumentsLoaded != null)
			{
				DocumentsLoaded(this, new EventArgs<List<Document>>(documents));
			}

			// The view is filled before the base handling runs.
			View.LoadDocuments(documents);
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// On click OK in the view. Raise event DocumentSelected and close form.
		/// </summary>
		public void OnOk()
		{
			if (DocumentSelected != null)
			{
				// The document is looked up in the session by the view's selected ID. The form
				// closes whether or not anyone subscribes.
				DocumentSelected(this, new EventArgs<Document>((Document)base.Session[View.SelectedDocumentId]));
			}
					
			CloseForm();
		}

		/// <summary>
		/// On cancel click action. Close form.
		/// </summary>
		public void OnCancel()
		{
			CloseForm();
		}
		#endregion
	}
}
