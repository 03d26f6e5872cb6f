/*
 * Extends an UltraGrid so that grid rows map to session objects through an "ID" column holding a
 * long, and can be read and set as selected objects. The grid can follow an IQueryNavigator: the
 * DataSource must be a WinfraDataSource first, after which the navigator's current page is loaded
 * and the grid and navigator keep each other's selection in sync. Mouse handlers hit-test the
 * point under the pointer into row, cell and object, and a right-click builds a context menu that
 * subscribers fill. Ctrl+C and Ctrl+V copy rows through a clipboard shared by every grid in the
 * process, and DataSet changes are raised as the Dirty event.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataObjects.NET;
using DataObjects.NET.UI;
using Alrato.Data;
using Alrato.Data.Exceptions;
using Alrato.Data.Query;
using Alrato.WinForms.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using InitializeLayoutEvent=Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler;
using ObjectIntegrityException=DataObjects.NET.ObjectIntegrityException;
using DataObject=DataObjects.NET.DataObject;
using Utils=Alrato.Data.Utils;

namespace Alrato.WinForms.Editors
{
	public class WinfraGrid : UltraGrid, IBindableControl, IDirtyDetection, IDirtyNeedsPrepare
	{
		/// <summary>
		/// Null means the Session property falls back to Settings.Session, so code in this class
		/// reads Session rather than this field.
		/// </summary>
		protected Session _Session;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Session Session
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_Session != null) return _Session;
				else return Settings.Session;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Session = value; }
		}

		/// <summary>
		/// Static, so rows copied in one grid can be pasted into any other grid instance; it holds
		/// row references, and their cell values are read only when pasting.
		/// </summary>
		private static UltraGridRow[]    s_Clipboard;

		private bool allowCustomProperties;
		private Alrato.Data.Query.IQueryNavigator queryNavigator;

		[DefaultValue( false )]
		public bool AllowCustomProperties
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return allowCustomProperties; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { allowCustomProperties = value; }
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IQueryNavigator QueryNavigator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return queryNavigator; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				// Returning on the same navigator keeps its handlers from being attached twice.
				if (queryNavigator == value) return;

				// Pull off old event handler
				if (queryNavigator != null) 
				{
					queryNavigator.CurrentPageIndexChangedAfterCommit -= new EventHandler<QueryNavigatorEventArgs>(queryNavigator_CurrentPageIndexChanged);	
					queryNavigator.QueryResultChangedAfterCommit -= new EventHandler<QueryNavigatorEventArgs>(queryNavigator_QueryResultChanged);	
					queryNavigator.SelectedObjectChangedAfterCommit -= new EventHandler<QueryNavigatorEventArgs>(queryNavigator_SelectedObjectChanged);	
				}

				// Set new value
				queryNavigator = value;

				// The check runs only for a non-null navigator, so DataSource must be assigned
				// before QueryNavigator; in turn, the DataSource setter refuses changes while a
				// navigator is attached.
				if (queryNavigator != null)
				{
					// Check the datasource
					if (!(DataSource is WinfraDataSource))
						throw new InvalidOperationException("QueryNavigator can only be set when the grid is bound to a WinfraDataSource");
					WinfraDataSource WinfraDs = (WinfraDataSource)DataSource;

					// Fill the new data source
					WinfraDs.DataObjects = queryNavigator.GetCurrentPageAsQueryResult();

					// Refresh event handler
					queryNavigator.CurrentPageIndexChangedAfterCommit += new EventHandler<QueryNavigatorEventArgs>(queryNavigator_CurrentPageIndexChanged);
					queryNavigator.QueryResultChangedAfterCommit += new EventHandler<QueryNavigatorEventArgs>(queryNavigator_QueryResultChanged);
					queryNavigator.SelectedObjectChangedAfterCommit += new EventHandler<QueryNavigatorEventArgs>(queryNavigator_SelectedObjectChanged);

					// Update the selected object
					SelectObjectFromQueryNavigator();
				}
			}
		}

		/// <summary>
		/// Column keys listed here are left untouched when pasting, in addition to "ID" and
		/// read-only columns.
		/// </summary>
		private readonly System.Collections.Specialized.StringCollection m_PasteSkipColumns = new System.Collections.Specialized.StringCollection();

		public object DataSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.DataSource;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Reassigning the current source returns early, so its handlers are not detached
				// and attached again.
				if (DataSource == value)
					return;

				// Keeps the invariant the navigator handlers rely on: while a navigator is set,
				// DataSource stays the WinfraDataSource they cast to.
				if (QueryNavigator != null)
					throw new InvalidOperationException("DataSource can not be changed as long as the grid has a QueryNavigator");

				WinfraDataSource existingWfds = base.DataSource as WinfraDataSource;

				// Handlers on the old source are removed so it no longer drives this grid after it
				// is replaced.
				if (existingWfds != null)
				{
					existingWfds.BeforeReload -= new EventHandler(GalsarixFakturaGrid_BeforeReload);
					existingWfds.AfterReload -= new EventHandler(GalsarixFakturaGrid_AfterReload);
					existingWfds.RefreshRow -= new EventHandler<RefreshRowEventArgs>(WinfraGrid_RefreshRow);
					existingWfds.Grid = null;
				}

				base.DataSource = value;

				WinfraDataSource newWfds = value as WinfraDataSource;

				// BeforeReload and AfterReload bracket a reload in BeginUpdate/EndUpdate, and
				// RefreshRow repaints a single grid row.
				if (newWfds != null)
				{
					newWfds.BeforeReload += new EventHandler(GalsarixFakturaGrid_BeforeReload);
					newWfds.AfterReload += new EventHandler(GalsarixFakturaGrid_AfterReload);
					newWfds.RefreshRow += new EventHandler<RefreshRowEventArgs>(WinfraGrid_RefreshRow);
					newWfds.Grid = this;
				}
				// Runs on every assignment, so a new DataSet source gets its row-change handlers.
				SetUpDirtyDetection();
			}
		}

		[ToolboxItem( true )]
		public StringCollection PasteSkipColumns
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_PasteSkipColumns; }
		}

		private bool m_AllowCopyPaste = true;
		[DefaultValue( true )]
		public bool AllowCopyPaste
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_AllowCopyPaste; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_AllowCopyPaste = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDataBinding(object sender, BindingEventArgs e)
		{

		}

		#region IDirtyDetection Members
		private bool _EnableDirtyDetecting = true;
		[DefaultValue(true)]
		public bool EnableDirtyDetection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _EnableDirtyDetecting; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _EnableDirtyDetecting = value; }
		}

		private bool _EnableDirtyDetectingForChildren = true;
		[DefaultValue(true)]
		public bool EnableDirtyDetectionForChildren
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _EnableDirtyDetectingForChildren; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _EnableDirtyDetectingForChildren = value; }
		}

		private DirtyEventHandler Dirty_Event;

		public event DirtyEventHandler Dirty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Lock-free subscribe: read the delegate, build the combined one, and swap only if
				// the field still holds what was read; if another thread changed it in between,
				// the loop retries.
				DirtyEventHandler original;
				DirtyEventHandler accessed;
				do
				{
					original = Dirty_Event;
					DirtyEventHandler desired = (DirtyEventHandler) Delegate.Combine(original, value);
					accessed = System.Threading.Interlocked.CompareExchange(ref Dirty_Event, desired, original);
				}
				while (!Object.ReferenceEquals(accessed,original));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				DirtyEventHandler original;
				DirtyEventHandler accessed;
				do
				{
					original = Dirty_Event;
					DirtyEventHandler desired = (DirtyEventHandler) Delegate.Remove(original, value);
					accessed = System.Threading.Interlocked.CompareExchange(ref Dirty_Event, desired, original);
				}
				while (!Object.ReferenceEquals(accessed,original));
			}
		}

		/// <summary>
		/// Hooks row changes only when the layout allows at least one of add, delete or update; a
		/// fully read-only grid never raises Dirty from here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUpDirtyDetection()
		{
			// Man skal kun sætte denne op hvis databasen kan opdatere grid'et
			if (DisplayLayout.Override.AllowAddNew != AllowAddNew.No ||
				DisplayLayout.Override.AllowDelete != DefaultableBoolean.False ||
				DisplayLayout.Override.AllowUpdate != DefaultableBoolean.False)
			{
				// Only a DataSet source is hooked; a WinfraDataSource or any other source raises
				// no Dirty through this method.
				DataSet ds = DataSource as DataSet;

				if (ds != null)
				{
					foreach (DataTable table in ds.Tables)
					{
						table.RowChanged += new DataRowChangeEventHandler(DataSet_Changed);
						table.RowDeleted += new DataRowChangeEventHandler(DataSet_Changed);
					}
				}
			}
		}
		#endregion

		#region WinfraContextMenu Event

		/// <summary>
		/// Subscribers add items to Menu; Row, Cell and DataObject come from the hit test at the
		/// click point, and each may be null when the click is outside a row or cell.
		/// </summary>
		public class MenuEventArgs : CancelEventArgs
		{
			public readonly ContextMenu Menu;
			public readonly UltraGridRow Row;
			public readonly UltraGridCell Cell;
			public readonly DataObject DataObject;


			[MethodImpl(MethodImplOptions.NoInlining)]
			public MenuEventArgs(ContextMenu menu, UltraGridRow row, UltraGridCell cell, DataObject dataObject)
			{
				Menu = menu;
				Row = row;
				Cell = cell;
				DataObject = dataObject;
			}

		}

		public delegate void MenuEventHandler(object sender, MenuEventArgs e);

		public event MenuEventHandler WinfraContextMenu;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);

			MouseEventArgs eargs = null;

			// The hit test, including the session lookup of the row's object, runs inside
			// Utils.ExecTransactionally.
			Utils.ExecTransactionally(Session, () => eargs = GetMouseEventArgs(new Point(e.X, e.Y), e) );

			if (WinfraMouseUp != null)
				WinfraMouseUp(this, eargs);

			// A WinfraMouseUp subscriber that sets Handled suppresses the context menu.
			if (!eargs.Handled && e.Button == MouseButtons.Right)
			{
				var menu = new ContextMenu();
				if (WinfraContextMenu != null)
				{
					WinfraContextMenu(this, new MenuEventArgs(menu, eargs.Row, eargs.Cell, eargs.DataObject));
				}

				// An empty menu is not shown, so a right-click does nothing visible unless a
				// subscriber added items.
				if (menu.MenuItems.Count > 0)
					menu.Show(this, e.Location);
			}
		}
		#endregion

		/// <summary>
		/// Replaces each top-level column caption with the alias Settings returns for the data
		/// source's object type and that column key; it does nothing unless the source is a
		/// WinfraDataSource.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetAliasesForColumns()
		{
			if (DataSource is WinfraDataSource)
			{
				BeginUpdate();

				WinfraDataSource wfds = (WinfraDataSource) DataSource;
				
				foreach( UltraGridColumn column in DisplayLayout.Bands[0].Columns ) 
				{
					column.Header.Caption = Alrato.Data.Settings.GetPropertyAlias(wfds.WinfraBand.ObjectType, column.Key );
				}

				EndUpdate();
			}
		}

		/// <summary>
		/// Adds the row, cell and session object under the pointer to the standard mouse arguments.
		/// </summary>
		public class MouseEventArgs : System.Windows.Forms.MouseEventArgs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public MouseEventArgs(DataObject obj, UltraGridRow row, UltraGridCell cell, System.Windows.Forms.MouseEventArgs e)
				: base(e.Button,e.Clicks,e.X,e.Y,e.Delta)
			{
				dataObject = obj;
				this.row = row;
				this.cell = cell;
			}

			private readonly DataObject dataObject;
			public DataObject DataObject
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return dataObject; }
			}

			private readonly UltraGridRow row;
			public UltraGridRow Row
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return row; }
			}

			private readonly UltraGridCell cell;
			public UltraGridCell Cell
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return cell; }
			}

			/// <summary>
			/// Read only in OnMouseUp, after WinfraMouseUp has run.
			/// </summary>
			private bool handled;
			public bool Handled
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return handled; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { handled = value; }
			}
		}

		public delegate void WinfraMouseEventHandler(object sender, MouseEventArgs e);

		public event WinfraMouseEventHandler WinfraMouseDown;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// Unlike OnMouseUp, the hit test here runs outside Utils.ExecTransactionally.
			MouseEventArgs eargs = GetMouseEventArgs(new Point(e.X, e.Y), e);

			if (WinfraMouseDown != null)
				WinfraMouseDown(this, eargs);
		}

		public event WinfraMouseEventHandler WinfraMouseUp;

		/// <summary>
		/// Row and cell are null when the point hits no element or an element outside any row or
		/// cell; the point is hit-tested again inside GetDataObjectByPoint.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MouseEventArgs GetMouseEventArgs(Point p, System.Windows.Forms.MouseEventArgs e)
		{
			// Get the element at the current mouse position
			UIElement element = DisplayLayout.UIElement.ElementFromPoint(p);

			UltraGridRow row = element != null ? element.GetContext(typeof (UltraGridRow)) as UltraGridRow : null;
			UltraGridCell cell = element != null ? element.GetContext(typeof (UltraGridCell)) as UltraGridCell : null;

			return new MouseEventArgs(GetDataObjectByPoint(p), row, cell, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataObject GetDataObjectByPoint(Point p)
		{
			// Get the element at the current mouse position
			UIElement element = DisplayLayout.UIElement.ElementFromPoint(p);

			// If the mouse position is inside a row, get that row, otherwise return null
			UltraGridRow row = element != null ? element.GetContext(typeof (UltraGridRow)) as UltraGridRow : null;

			// The ID cell must hold a boxed long: a row whose ID is 42L yields Session[42], while
			// the same value stored as an int fails the check and returns null.
			if (row != null &&
				row.Cells != null &&
				row.Cells.Exists("ID") &&
				row.Cells["ID"].Value is long &&
				Session != null)
			{
				long key = (long) row.Cells["ID"].Value;

				// Get the dataobject related to this row
				return Session[key];
			}
			else
				return null;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void queryNavigator_SelectedObjectChanged(object sender, QueryNavigatorEventArgs e)
		{
			SelectObjectFromQueryNavigator();
		}


		/// <summary>
		/// Assigning only when the objects differ skips the assignment when the grid already shows
		/// the navigator's object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SelectObjectFromQueryNavigator()
		{
			if (queryNavigator.SelectedObject != SelectedObject)
				SelectedObject = queryNavigator.SelectedObject;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void queryNavigator_QueryResultChanged(object sender, QueryNavigatorEventArgs e)
		{
				// The cast relies on the DataSource setter blocking changes while a navigator is
				// attached; the current page is reloaded as a fresh result.
				WinfraDataSource WinfraDs = (WinfraDataSource)DataSource;
			    WinfraDs.DataObjects = queryNavigator.GetCurrentPageAsQueryResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void queryNavigator_CurrentPageIndexChanged(object sender, QueryNavigatorEventArgs e)
		{
			WinfraDataSource WinfraDs = (WinfraDataSource)DataSource;
			WinfraDs.DataObjects = queryNavigator.GetCurrentPageAsQueryResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WinfraGrid_RefreshRow(object sender, RefreshRowEventArgs e)
		{
			// The grid row is found by the data row's index among the top-level rows; an index of
			// -1 or past the end is ignored.
			if (this.Rows != null && e.Row.Index >= 0 && e.Row.Index < this.Rows.Count)
				this.Rows[e.Row.Index].Refresh();
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnAfterRowActivate()
		{
			// Pushes the newly active row's object to the navigator inside a transaction before
			// the base class raises AfterRowActivate.
			if (queryNavigator != null)
			{
				Utils.ExecTransactionally(Session,
				                          delegate{ queryNavigator.SelectedObject = SelectedObject; });
			}
			base.OnAfterRowActivate();
		}

		/// <summary>
		/// Each DataTable RowChanged or RowDeleted raises Dirty with fresh arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DataSet_Changed(object sender, DataRowChangeEventArgs e)
		{
			if (Dirty_Event != null)
				Dirty_Event(this, new DirtyEventArgs());
		}
		#region events

				
		/// <summary>
		/// Handles pasting of copied rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if( m_AllowCopyPaste )
			{
				// Copying replaces the shared clipboard with the selected rows; if no rows are
				// selected, the clipboard keeps its previous contents.
				if( e.Control && e.KeyCode == Keys.C && this.Selected.Rows.Count > 0 )
				{
					// Create space for collection                                          
					s_Clipboard = new UltraGridRow[ this.Selected.Rows.Count ];

					// Do copying
					this.Selected.Rows.CopyTo( s_Clipboard, 0 );

					e.Handled = true;
				}

				// Pasting needs at least one selected row and a non-empty clipboard; otherwise the
				// key is passed on unhandled.
				if( e.Control && e.KeyCode == Keys.V && this.Selected.Rows.Count > 0 )
				{
					UltraGridRow[] clip = s_Clipboard;
					if( clip != null )
					{                                                  
						BeginUpdate();
						try
						{
							foreach( UltraGridRow row in clip )
							{
								// Pasting goes only into the add-row; if the active row is an
								// existing row, nothing is pasted.
								if( !this.ActiveRow.IsAddRow )
								{
									break;                                 
								}

								foreach( UltraGridCell cell in row.Cells )
								{
									// A value is copied only when the target row has a column with
									// the same key, the key is not "ID" or in PasteSkipColumns,
									// and the source column is not read-only.
									if (cell.Column.Key != "ID" &&
										ActiveRow.Cells.Exists(cell.Column.Key) &&
										!m_PasteSkipColumns.Contains(cell.Column.Key) &&
										!cell.Column.IsReadOnly)
									{
										ActiveRow.Cells[cell.Column.Key].Value = cell.Value;
									}
								}

								// The next copied row is pasted only if AddNew leaves a fresh
								// add-row active; for three copied rows the loop fills the
								// add-row, calls AddNew, and checks the active row again each
								// time.
								ActiveRow.Band.AddNew();
							}
						}
						catch(Exception ex)
						{
							// Errors go to Settings.InvokeGeneralError; rows pasted before the
							// failure stay, and the key is still marked handled.
							Settings.InvokeGeneralError( this, new ExceptionEventArgs( ex ) );
						}
						finally
						{
							EndUpdate();
						}
						e.Handled = true;
					}
				}
			}

			base.OnKeyDown (e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GalsarixFakturaGrid_BeforeReload(object sender, EventArgs e)
		{
			// Paired with AfterReload so the grid does not repaint while the data source reloads.
			this.BeginUpdate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GalsarixFakturaGrid_AfterReload(object sender, EventArgs e)
		{
			this.EndUpdate();
		}

		#endregion

				#region Selected


		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public QueryResult SelectedObjects
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// No session gives null, while a grid without an "ID" column gives an empty
				// result.
				if( Session == null ) return null;

				QueryResult objs = new QueryResult( Session );

				// Every selected row's ID cell whose value is a long adds the session object with
				// that key.
				if( this.DisplayLayout.Bands[ 0 ].Columns.Exists( "ID" ) )
				{
					if (Selected?.Rows != null)
					{
						foreach (UltraGridRow row in Selected.Rows)
						{
							if (row?.Cells != null)
							{
								object id = row.Cells["ID"].Value;
								if (id is long)
								{
									DataObject obj = Session[((long)id)];
									objs.Add(obj);
								}
							}
						}
					}

					// hvis der ikke er nogen objekter i listen så prøv om der er et selected object alligevel
					DataObject o = SelectedObject;
					// When no selected row resolves, the active row's object is used, so a grid
					// with an active but unselected row still reports one object.
					if( objs.Count == 0 && o != null )
					{
						objs.Add( o );
					}
				}

				return objs;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public DataObject SelectedObject
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// Null when there is no active row, no "ID" column in the first band, no
					// session, or an ID that is not a long.
					if( ActiveRow == null ||
						!this.DisplayLayout.Bands[ 0 ].Columns.Exists( "ID" ) ||
						Session == null ||
						!( ActiveRow.Cells[ "ID" ].Value is long ) )
						return null;

					return Session[ ( long ) ActiveRow.Cells[ "ID" ].Value ];
				}
				catch (Exception)
				{
					// Any exception during the lookup also yields null, so callers cannot tell a
					// failure from having no selection.
					return null;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					if( SelectedObject == value )
						return;

					// Null or an object with ID 0 clears the active row.
					if( value == null || value.ID == 0 )
						ActiveRow = null;

					else if( DataSource is WinfraDataSource )
					{
						WinfraDataSource WinfraDs = ( WinfraDataSource ) DataSource;

						// The data row is found by object ID and mapped to a grid row by list
						// index; an ID not in the source leaves no active row.
						UltraDataRow dataRow = WinfraDs.GetDataRowByObjectId( value.ID, WinfraDs.Rows );
						ActiveRow = dataRow != null ? Rows.GetRowWithListIndex( dataRow.Index ) : null;
					}

					else
						foreach( UltraGridRow row in Rows )
						{
							// object.Equals needs the cell value to be the same boxed type as ID;
							// if no row matches, the previous active row is kept.
							if( object.Equals( row.Cells[ "ID" ].Value, value.ID ) )
							{
								ActiveRow = row;
								break;
							}
						}

					// Selection is reset to just the active row, so SelectedObjects afterwards
					// matches SelectedObject.
					Selected.Rows.Clear();
					if( ActiveRow != null )
					{
						ActiveRow.Selected = true;
					}
				}
				catch
				{
					// ignore
				}
			}
		}





		#endregion
		

	}
}
