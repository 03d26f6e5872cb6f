/*
 * Base controller for documents with item lines. It exposes View and SelectedDocument as
 * item-document types over the inherited members and fills the items sub-view when an object
 * loads. It also handles the AppendItemsToDocument tool. That tool opens a picker restricted to
 * draft item documents of the same customer and drops the current document from the results. If
 * nothing remains, it closes the picker with a message. If a document is chosen, its items are
 * appended to the current document and the chosen document is opened.
 */
namespace Alrato.Ff.App.Logic.Documents
{
    using DataObjects.NET;
    using System;
    using System.Windows.Forms;
    using Alrato.Ff.Core.Entities;
    using Alrato.Ff.Core.Exceptions;
    using Infragistics.Shared;
    using Alrato.Ff.Localization;
    using Alrato.Ff.App.Logic.Shared;
    using DataObject = DataObjects.NET.DataObject;

    public abstract class ItemsDocumentController : DocumentController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemsDocumentController"/> class.
        /// </summary>
        /// <param name="view">View.</param>
        protected ItemsDocumentController(IDocumentView view)
            : base(view)
        {
        }

        public new IItemsDocumentView View
        {
            // The cast goes through object, so it is checked only at run time. A view that does
            // not implement IItemsDocumentView throws InvalidCastException here.
            get { return (IItemsDocumentView)(object)base.View; }
        }

        public new ItemsDocument SelectedDocument
        {
            get
            {
                // The getter casts at run time the same way, while the setter stores any value
                // without a type check.
                return (ItemsDocument)(object)base.SelectedObject;
            }
            set
            {
                base.SelectedObject = value;
            }
        }

        #region DataObjectController overrides

        /// <summary>
        /// Loads the given object.
        /// </summary>
        protected override void OnLoadObject(DataObject obj)
        {
            ItemsDocument doc = (ItemsDocument)(object)obj;
            // Items are loaded into the sub-view before base.OnLoadObject runs.
            View.Items.LoadDocument(doc);
            base.OnLoadObject(obj);
        }

        #endregion

        #region DataController overrides

        /// <summary>
        /// Called when a tool is clicked on the view.
        /// </summary>
        public override void OnToolClick(string key)
        {
            if (key.StartsWith("Action_"))
            {
                TrackerbirdHelper.FeatureTrack("ItemsDocumentTool", "CustomAction");
            }
            else
            {
                TrackerbirdHelper.FeatureTrack("ItemsDocumentTool", key.Clone().ToString());
            }

            // Only AppendItemsToDocument gets extra handling here. Every key, including that one,
            // then goes on to base.OnToolClick.
            switch (key)
            {
                case "AppendItemsToDocument":
                    if (this.SelectedDocument.Customer == null) throw new CustomerIsNotSetException();

                    ISelectDocumentView selectView;
                    // The picker opens in its own window. Its type, status and customer filters
                    // and both event handlers are set before ShowDialog, so the first load is
                    // already filtered.
                    IControlFormView window = this.ShellController.BootStrapper.CreateViewInWindow<ISelectDocumentView>(out selectView, new object[0]);
                    selectView.Controller.SetTypeFilter<ItemsDocument>();
                    selectView.Controller.SetStatusFilter(DocumentStatus.Draft);
                    selectView.Controller.SetCustomerFilter(SelectedDocument.Customer);
                    selectView.Controller.DocumentSelected += new EventHandler<EventArgs<Document>>(this.Controller_DocumentSelected);
                    selectView.Controller.DocumentsLoaded += (sender, e) => 
                    {
                        // After RemoveAt, i-- re-checks the element that moved into the freed
                        // slot. For matches at 2 and 3: 2 is removed, i drops to 1, the loop
                        // raises it to 2, and the former item 3 is checked and removed.
                        for (int i = 0; i < e.Data.Count; i++)
                        {
                            if (e.Data[i] == this.SelectedDocument)
                            {
                                e.Data.RemoveAt(i--);
                            }
                        }

                        // If no other document remains, the picker is closed and the user is told
                        // there is nothing to append from.
                        if (e.Data.Count == 0)
                        {
                            window.Close();
                            MessageBox.Show(this.View,
                            Strings.AppendItems_NoDocumentsAvailable,
                            Strings.AppendItems_NoDocumentsAvailableHeader,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    };

                    window.ShowDialog(this.View);

                    break;
            }

            base.OnToolClick(key);
        }

        #endregion

        #region Event handlers

        private void Controller_DocumentSelected(object sender, EventArgs<Document> e)
        {
            if (e.Data != null)
            {
                // A null selection is ignored. Otherwise the chosen document's items are appended
                // to the current document with false as the second argument, and the chosen
                // document is opened in the shell.
                this.SelectedDocument.AppendItemsToDocument((ItemsDocument)e.Data, false);                        
                this.ShellController.OpenVoucher(e.Data); 
            }
                
        }

        #endregion
    }
}
