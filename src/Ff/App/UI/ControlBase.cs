using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using DataObjects.NET;
using DataObjects.NET.UI;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

using Alrato.Data;
using Alrato.Data.Exceptions;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Properties;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using Alrato.WinForms;

using TransactionalOperation = DataObjects.NET.Session.TransactionalOperation;
using Utils = Alrato.Data.Utils;

namespace Alrato.Ff.App.UI
{
	/// <summary>
	/// Simple control that has all one code block needs.
	/// </summary>
	/// <seealso cref="Alrato.Ff.App.UI.FormBase" />
	/// <seealso cref="Alrato.Ff.App.UI.ControlBase" />
	public class ControlBase : WinfraUserControl, IView, IControlView
	{
		private IContainer components;
		private bool enableBindingManager = false;
		private ControlControllerBase controller;
		private bool isFixingExpanded = true;
		InboxControlStyler inboxControlStyler;

		/// <summary>
		/// Creates a new instance of ControlBase.
		/// </summary>
		public ControlBase()
		{
			InitializeComponent();

			// These defaults are set after InitializeComponent, so they override whatever the
			// designer code assigned.
			IgnoreAutoEvents = false;
			EnableDirtyDetection = false;
			DoubleBuffered = true;

			AutoScaleMode = AutoScaleMode.Font;
		}

		#region Properties

		/// <summary>
		/// Enables data binding for this view and all underlying views.
		/// </summary>
		[DesignOnly(true), DefaultValue(false)]
		public new bool EnableBindingManager
		{
			get { return enableBindingManager; }
			set
			{
				enableBindingManager = value;
			}
		}


		/// <summary>
		/// Enables or disables DirtyDetection. With <c>DirtyDetection</c> you can auto-save or
		/// cancel changes when changing the data objects.
		/// </summary>
		[DefaultValue(false)]
		public new bool EnableDirtyDetection
		{
			get { return base.EnableDirtyDetection; }
			set { base.EnableDirtyDetection = value; }
		}

		/// <summary>
		/// Enables or disables global (<c>OnLoad</c>) event registration for this control and all underlying
		/// controls that implement the interface <c>UserControlBase</c>.
		/// </summary>
		[DefaultValue(false)]
		public new bool IgnoreAutoEvents
		{
			get { return base.IgnoreAutoEvents; }
			set { base.IgnoreAutoEvents = value; }
		}

		#endregion Properties

		#region Data Binding

		/// <summary>
		/// Saves the data of one control. This can be called as an event handler
		/// for any event.
		/// </summary>
		protected void Control_Save(object sender, EventArgs e)
		{
			// Leave and value-change events also fire while the binding manager is filling
			// controls, so saving is allowed only in the Default stage. Otherwise, loading data
			// would write it straight back.
			if (bm.Stage == BindingStage.Default)
			{
				if (sender is Control)
				{
					// ReadOnly is read through reflection because editors from different libraries
					// expose it without a shared interface. A control without that property is
					// treated as writable.
					PropertyInfo readOnlyProperty = sender.GetType().GetProperty("ReadOnly");
					if (readOnlyProperty != null && (bool) readOnlyProperty.GetValue(sender, null))
						return;

					if (((Control) sender).Enabled)
						Save((Control) sender);
				}
			}
		}

		/// <summary>
		/// Attaches(<c>BindingManager.Attach</c>) this control, fills(<c>BindingManager.Fill</c>) this control, and all underlying controls.
		/// </summary>
		/// <remarks>
		/// If you override this method, be sure to call <c>base.OnEditingObjectChanged</c>
		/// </remarks>
		protected override void OnEditingObjectChanged()
		{
			base.OnEditingObjectChanged();

			if (EnableBindingManager && EditingObject != null)
			{
				FillControls();
			}
		}

		/// <summary>
		/// Fills all controls with data.
		/// </summary>
		protected virtual void FillControls()
		{
			if (bm.Stage == BindingStage.Default)
			{
				bm.Fill(this);
			}
		}

		/// <summary>
		/// Hooks up the specified control and all controls nested in it to monitor events like <c>Leave</c> for auto-save
		/// functionality.
		/// </summary>
		/// <param name="c">The container control to check.</param>
		protected void SetupBindingEvents(Control c)
		{
			if (EnableBindingForControl(c))
			{
				c.Leave += Control_Save;

				//Seems to also work for settings values in text boxes:
				if (c is UltraCheckEditor)
				{
					((UltraCheckEditor) c).CheckedChanged += Control_Save_OnFocus;
				}
				else if (c is UltraComboEditor && ((UltraComboEditor) c).DropDownStyle == DropDownStyle.DropDownList)
				{
					((UltraComboEditor) c).ValueChanged += Control_Save_OnFocus;
				}
			}

			// Recursion happens whether or not the parent itself is bound, so a bound editor
			// inside an unbound panel still gets its handlers.
			foreach (Control control in c.Controls)
				SetupBindingEvents(control);
		}

		/// <summary>
		/// When overridden in a derived class, indicates whether the data binding must be enabled for the specified
		/// control.
		/// </summary>
		/// <param name="c">The control to check.</param>
		/// <returns><c>True</c> when the binding must be enabled, otherwise <c>false</c>.</returns>
		protected virtual bool EnableBindingForControl(Control c)
		{
			return bm.GetBindingExpression(c) != null;
		}

		/// <summary>
		/// This handler checks whether the sender has the focus, and if so,
		/// it saves the data.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_Save_OnFocus(object sender, EventArgs e)
		{
			// CheckedChanged and ValueChanged also fire when values are set in code, such as
			// during Fill. Requiring focus limits the immediate save to changes the user made.
			if (((Control) sender).Focused)
				Control_Save(sender, e);
		}

		#endregion Data Binding

		#region Overrides

		/// <summary>
		/// Saves the data object. If you don't give a parameter it will save all controls.
		/// </summary>
		/// <param name="singleControl">The control to save. When the control is null then all controls are saved.</param>
		public override void OnSave(Control singleControl)
		{
			// With no record being edited there is nothing to write, unless AlwaysReloadOnSave
			// asks for the update to run anyway.
			if (!AlwaysReloadOnSave && EditingObject == null)
				return;

			if (singleControl == null) // Save all when no particular control is specified.
				UpdateControls(bm, null);
			else // Save the particular control.
			{
				if (singleControl.Enabled == true)
				{
					// A temporary manager that holds only this control's binding makes Update
					// write just this one value instead of every bound field on the screen.
					BindingManager singleControlBm = new BindingManager();
					singleControlBm.SetBindingExpression(singleControl, bm.GetBindingExpression(singleControl));
					singleControlBm.SetBindingProperties(singleControl, bm.GetBindingProperties(singleControl));
					UpdateControls(singleControlBm, singleControl);

					// Binding errors are collected rather than thrown. The first one is rethrown
					// so the caller sees a failed single-field save. Reflection wraps setter
					// failures in TargetInvocationException, so it is unwrapped to surface the
					// business exception.
					Exception[] errors = singleControlBm.GetErrors(singleControl);
					if (errors.Length > 0)
					{
						Exception firstError = errors[0];
						if (firstError is TargetInvocationException && firstError.InnerException != null)
							firstError = firstError.InnerException;
						throw firstError;
					}
				}
			}
		}

		/// <summary>
		/// When overridden, updates the specified controls with the new values from the specified <c>BindingManager</c>
		/// object.
		/// </summary>
		/// <param name="bindingManager">The object to use as the source of the updated values (from).</param>
		/// <param name="control">The control to update (to), <c>null</c> to update the containing control.</param>
		protected virtual void UpdateControls(BindingManager bindingManager, Control control)
		{
			bindingManager.Update(this);
		}

		/// <summary>
		/// Executes a piece of code in a transaction.
		/// </summary>
		/// <param name="handler">A <see cref="TransactionalOperation"/> delegate that will be invoked. Use an anonymous method.</param>
		protected static void ExecTransactionally(TransactionalOperation handler)
		{
			// Runs against the shared static Session. Exceptions from the handler propagate to the
			// caller.
			Utils.ExecTransactionally(Session, TransactionMode.Default, handler);
		}

		/// <summary>
		/// The same as ExecTransactionally, except it doesn't re-throw exceptions.
		/// </summary>
		/// <param name="handler">A <see cref="TransactionalOperation"/> delegate that will be invoked. Use an anonymous method.</param>
		/// <returns>True when the operation succeeded, otherwise false.</returns>
		protected bool TryExecTransactionally(TransactionalOperation handler)
		{
			try
			{
				Utils.ExecTransactionally(Session, TransactionMode.Default, handler);
				return true;
			}
			catch (Exception ex)
			{
				// The exception is reported through the bootstrapper's handler. Callers only learn
				// the outcome from the return value.
				Program.BootStrapper.HandleException(this, new ExceptionEventArgs(ex));
				return false;
			}
		}

		#endregion Overrides

		#region Localization

		/// <summary>
		/// Gets the <see cref="LocalizationService" />.
		/// </summary>
		/// <value>The current localization service.</value>
		protected static LocalizationService LocalizationService { get { return Session == null ? null : Session.GetService<LocalizationService>(); } }

		#endregion Localization

		#region IView Members

		/// <summary>
		/// Returns whether the view controller is initialized
		/// </summary>
		public bool IsControllerInitialized
		{
			get
			{
				return this.controller != null;
			}
		}

		/// <summary>
		/// Returns the controller that belongs to this view.
		/// </summary>
		public ControlControllerBase Controller
		{
			// The controller is created lazily on first access. IsControllerInitialized reads the
			// field directly so it can check without creating one.
			get { return controller ?? (controller = CreateController()); }
		}

		/// <summary>
		/// Returns the controller that belongs to the window that contains this view.
		/// </summary>
		public FormControllerBase FormController
		{
			get
			{
				// Walks the owner chain, because pop-up forms showing this view are often owned by
				// the FormBase rather than being one.
				Form parent = ParentForm;
				while (parent != null)
				{
					if (parent is FormBase)
					{
						return ((FormBase) parent).Controller;
					}
					if (parent.Owner is FormBase)
					{
						return ((FormBase) parent.Owner).Controller;
					}

					parent = parent.Owner;
				}

				// Covers views that have no parent form yet, such as those built in GetView, where
				// the caller has pushed a form controller as the current default.
				if (ControlControllerBase.DefaultFormController.HasCurrent)
				{
					return ControlControllerBase.DefaultFormController.Current;
				}

				throw new InvalidOperationException("ParentForm is not of type FormBase. Form is " + ParentForm);
			}
		}

		/// <summary>
		/// Returns the controller that belongs to this view.
		/// </summary>
		ControllerBase IView.Controller
		{
			get { return Controller; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this control is visible.
		/// </summary>
		bool IView.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this control is enabled.
		/// </summary>
		bool IControlView.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this control uses the wait cursor or not.
		/// </summary>
		bool IView.UseWaitCursor
		{
			get { return UseWaitCursor; }
			set { UseWaitCursor = value; }
		}

		/// <summary>
		/// Gets a value indicating the <see cref="BindingManager"/> of this object.
		/// </summary>
		public BindingManager BindingManager
		{
			get { return bm; }
		}
		#endregion

		#region Initialisation

		/// <summary>
		/// For creating a controller.
		/// </summary>
		/// <returns>A new instance of <see cref="ControlControllerBase" />.</returns>
		protected virtual ControlControllerBase CreateController()
		{
			return new ControlControllerBase(this);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// Controller calls are skipped when ControllerBase is not active, for example in the
			// designer, so no controller is created there.
			if (ControllerBase.IsActive)
				Controller.OnVisibleChanged(e);
		}

		/// <summary>
		/// Attaches (<c>BindingManager.Attach</c>) this control to the datasource and
		/// registers standard events (<c>OnActivated</c>, etc.).
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (EnableBindingManager)
			{
				// Events are hooked in OnLoad rather than the constructor, because child controls
				// and their binding expressions exist only after the derived designer code has
				// run.
				SetupBindingEvents(this);
			}

			if (ControllerBase.IsActive)
				Controller.OnLoad(e);

			this.isFixingExpanded = false;
			// Groups the designer leaves open get the height of their contents, as when opened.
			FitOpenGroups(this);
		}

		private void FitOpenGroups(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				FitOpenGroups(c);
				UltraExpandableGroupBox group = c as UltraExpandableGroupBox;
				if (group != null && group.Expanded)
					CloseGroup(group, group, true);
			}
		}

		#endregion Initialisation

		#region Helpers

		/// <summary>
		/// Gets or creates a view in the specified parent control.
		/// </summary>
		public T GetView<T>(ref T view, Control.ControlCollection parentControl)
			where T : Control, new()
		{
			bool temp;
			return GetView<T>(ref view, parentControl, out temp);
		}

		/// <summary>
		/// Gets or creates a view in the specified parent control.
		/// </summary>
		public T GetView<T>(ref T view, Control.ControlCollection parentControl, out bool wasCreated)
			where T : Control, new()
		{
			return GetView<T>(this.FormController, ref view, parentControl, out wasCreated);
		}

		/// <summary>
		/// Gets or creates a view in the specified parent control.
		/// </summary>
		public static T GetView<T>(FormControllerBase formController, ref T view, Control.ControlCollection parentControl)
			where T : Control, new()
		{
			bool temp;
			return GetView<T>(formController, ref view, parentControl, out temp);
		}

		/// <summary>
		/// Gets or creates a view in the specified parent control.
		/// </summary>
		public static T GetView<T>(FormControllerBase formController, ref T view, Control.ControlCollection parentControl, out bool wasCreated)
			where T : Control, new()
		{
			if (view == null)
			{
				// The default form controller is set only while the view is constructed and added,
				// so a constructor that asks for FormController before any parent form exists gets
				// the intended one. Use ends that scope.
				using (ControlControllerBase.DefaultFormController.Use(formController))
				{
					view = new T();
					// The view is added before Dock is set, and is reused on later calls through
					// the ref field. When view is already non-null, parentControl is not touched.
					parentControl.Add(view);
					view.Dock = DockStyle.Fill;
				}

				wasCreated = true;
			}
			else
			{
				wasCreated = false;
			}

			return view;
		}

		/// <summary>
		/// See http://msdn.microsoft.com/nl-nl/library/system.componentmodel.component.dispose(VS.80).aspx
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The controller is disposed only if one was already created. The null check keeps the
			// lazy getter from building a controller during disposal.
			base.Dispose(disposing);

			if (disposing && components != null)
			{
				components.Dispose();
				components = null;
			}

			if (disposing && ControllerBase.IsActive && controller != null)
			{
				Controller.Dispose();
			}
		}

		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.inboxControlStyler = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// ControlBase
			// 
			this.AutoSize = true;
			this.BindingManager.SetBindingExpression(this, null);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "ControlBase";
			this.Size = new System.Drawing.Size(186, 163);
			this.inboxControlStyler.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Add Data-Source Helpers

		private void CloseGroup(UltraExpandableGroupBox group, UltraExpandableGroupBox leaveOpen, bool keepOpen)
		{
			// The clicked group toggles, or stays open when keepOpen is set. Every other group is
			// collapsed, because group == leaveOpen is false for it.
			if (leaveOpen == group)
				group.Expanded = keepOpen ? true : !group.Expanded;
			else
				group.Expanded = group == leaveOpen;

			if (group.Expanded)
			{
				// Height only grows, never shrinks. It looks three levels of visible children
				// deep; controls nested deeper are not measured. For example, a child whose Bottom
				// is 240 in a group of height 200 with DisplayRectangle.Y 18 gives a new height of
				// 240 + 18 + 3 = 261.
				int newHeight = group.Height;
				foreach (Control c in group.Controls)
				{
					if (c.Visible)
					{
						newHeight = Math.Max(c.Bottom, newHeight);
						foreach (Control x in c.Controls)
						{
							if (x.Visible)
							{
								newHeight = Math.Max(x.Bottom, newHeight);
								foreach (Control y in x.Controls)
								{
									if (y.Visible)
										newHeight = Math.Max(y.Bottom, newHeight);
								}
							}
						}
					}
				}
				if (newHeight > group.Height)
					group.Size = new Size(group.Width, newHeight + group.DisplayRectangle.Y + 3);
			}
		}

		/// <summary>
		/// If the specified group box is invoked, this method scans all other group boxes and collapse their
		/// data-sources.
		/// </summary>
		protected void CollapseOtherGroups(object sender, CancelEventArgs e, params UltraExpandableGroupBox[] groupsToCollapse)
		{
			CollapseOtherGroups(sender, e, false, groupsToCollapse);
		}

		/// <summary>
		/// If the specified group box is invoked, this method scans all other group boxes and collapse their
		/// data-sources.
		/// </summary>
		protected void CollapseOtherGroups(object sender, CancelEventArgs e, bool keepOpen, params UltraExpandableGroupBox[] groupsToCollapse)
		{
			// The flag stops re-entry: setting Expanded inside CloseGroup raises the expanding
			// event again, and without this guard each group change would recurse back here. It
			// starts true and is cleared only at the end of OnLoad, so groups keep their designer
			// state while the control loads.
			if (isFixingExpanded) return;
			// Cancelling the user's own expand or collapse leaves CloseGroup as the only place
			// that decides the final Expanded state of every group, including the sender.
			e.Cancel = true;
			this.SuspendLayout();

			isFixingExpanded = true;
			try
			{
				foreach (UltraExpandableGroupBox group in groupsToCollapse)
				{
					CloseGroup(group, (UltraExpandableGroupBox)sender, keepOpen);
				}
			}
			finally
			{
				// Cleared in finally so that an exception from one group does not block all later
				// group toggles.
				isFixingExpanded = false;
				this.ResumeLayout(true);
			}
		}

		/// <summary>
		/// Ensures that a list with the specified Key exists.
		/// </summary>
		/// <param name="valueLists"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		protected static ValueList EnsureListExists(ValueListsCollection valueLists, string key)
		{
			// Returns the existing list with the key if there is one. The ascending sort is
			// applied in both cases.
			ValueList retVal = valueLists.Exists(key)
					? valueLists[key]
					: valueLists.Add(key);

			retVal.SortStyle = ValueListSortStyle.Ascending;

			return retVal;
		}

		/// <summary>
		/// Leaves the specified date editor unchanged.
		/// </summary>
		/// <param name="dateTimeEditor">The editor.</param>
		protected static void SetDateFormat(UltraDateTimeEditor dateTimeEditor)
		{
		}

		/// <summary>
		/// Returns <see cref="CompanyProfile" />'s <see cref="Country" />'s
		/// TaxName, or <c>"Vat"</c> if an exception was thrown.
		/// </summary>
		protected string GetTaxName()
		{
			try
			{
				string retVal = Controller.Context.CompanyProfile.Country.TaxName;

				// An empty or missing tax name falls back to the localized default. Any failure
				// along the profile and country chain, such as a missing profile or country, does
				// the same.
				if (retVal == null || retVal.Length == 0)
					retVal = Dialogs.Vat;

				return retVal;
			}
			catch (Exception)
			{
				return Dialogs.Vat;
			}
		}

		/// <summary>
		/// Replaces <c>VAT</c> in <paramref name="text" /> with <see cref="CompanyProfile" />'s <see cref="Country" />'s TaxName if possible.
		/// </summary>
		protected string GetProperTaxName(string text)
		{
			try
			{
				return VatService.GetProperTaxName(Controller.Context.CompanyProfile.Country, text);
			}
			catch (Exception)
			{
				// If the tax name cannot be resolved, the text is returned unchanged.
				return text;
			}
		}

		/// <summary>
		/// Removes all tools that have keys starting with "SendProvider_".
		/// </summary>
		/// <param name="toolsCollection">The collection of buttons to clear.</param>
		protected internal void ClearSendProvidersMenus(ToolsCollectionBase toolsCollection)
		{
			// Matches are collected into a separate list first, because removing from the tools
			// collection while enumerating it would invalidate the enumeration.
			List<ToolBase> menus = GetListOfSendProviderMenus(toolsCollection);

			foreach (ToolBase toolBase in menus)
				toolsCollection.Remove(toolBase);
		}

		/// <summary>
		/// Moves all tools that have keys starting with "SendProvider_" from one collection to another.
		/// </summary>
		/// <param name="from">The collection to move the tools from.</param>
		/// <param name="to">The collection to move the tools to.</param>
		protected void SwapSendProviderMenus(ToolsCollectionBase from, ToolsCollectionBase to)
		{
			List<ToolBase> menus = GetListOfSendProviderMenus(from);

			foreach (ToolBase toolBase in menus)
			{
				// The tool is removed before being added, so it never belongs to both collections
				// at once.
				from.Remove(toolBase);
				to.Add(toolBase);
			}
		}

		/// <summary>
		/// Gathers the tools in <paramref name="toolsCollection"/> whose keys start with "SendProvider_".
		/// </summary>
		private static List<ToolBase> GetListOfSendProviderMenus(ToolsCollectionBase toolsCollection)
		{
			List<ToolBase> list = new List<ToolBase>();
			foreach (ToolBase buttonTool in toolsCollection)
			{
				// The prefix match is case-sensitive. Every provider tool key is built as this
				// prefix plus the provider key.
				if (buttonTool.Key.StartsWith("SendProvider_"))
					list.Add(buttonTool);
			}

			return list;
		}

		/// <summary>
		/// Removes the send provider tools from <paramref name="toolsCollection"/> and creates a
		/// tool for each of the specified <see cref="SendProvider" />'s.
		/// </summary>
		/// <param name="sendProviders">A list of available <see cref="SendProvider" />'s.</param>
		/// <param name="toolsCollection">The collection the tools belong to.</param>
		protected internal void UpdateSendProviders(IEnumerable<SendProvider> sendProviders, ToolsCollectionBase toolsCollection)
		{
			UpdateSendProviders(sendProviders, toolsCollection, toolsCollection);
		}

		/// <summary>
		/// Removes the send provider tools from <paramref name="parentToolsCollection"/> and creates a
		/// tool for each <see cref="SendProvider" /> that has none in <paramref name="toolsCollection"/>.
		/// </summary>
		/// <param name="sendProviders">A list of available <see cref="SendProvider" />'s.</param>
		/// <param name="toolsCollection">The collection the tools belong to.</param>
		/// <param name="parentToolsCollection">The collection to clear first.</param>
		protected internal void UpdateSendProviders(IEnumerable<SendProvider> sendProviders, ToolsCollectionBase toolsCollection, ToolsCollectionBase parentToolsCollection)
		{
			// Provider tools are cleared from the parent collection first. A provider whose tool
			// is still in toolsCollection is then skipped, so repeated calls do not duplicate
			// keys. When both arguments are the same collection, every provider gets a fresh tool.
			ClearSendProvidersMenus(parentToolsCollection);

			foreach (SendProvider sendProvider in sendProviders)
			{
				// For example, a provider with key "Mail" gets the tool key "SendProvider_Mail".
				string toolKey = "SendProvider_" + sendProvider.Key;
				bool exists = false;
				foreach (ToolBase toolBase in toolsCollection)
				{
					if (toolBase.Key == toolKey)
					{
						exists = true;
						break;
					}
				}

				if (!exists)
					AddTool(toolsCollection, toolKey, sendProvider.ActionName, sendProvider.Icon);
			}
		}

		/// <summary>
		/// Creates a tool with the specified properties.
		/// </summary>
		/// <param name="parent">The collection the tool is meant for.</param>
		/// <param name="key">The key (ID) of the tool.</param>
		/// <param name="caption">The text displayed to the user.</param>
		/// <param name="image">The image displayed on the tool.</param>
		/// <returns>The newly created button tool.</returns>
		protected virtual ButtonTool AddTool(ToolsCollectionBase parent, string key, string caption, Image image)
		{
			ButtonTool tool = new ButtonTool(key);
			tool.SharedProps.Caption = caption;

			if (image != null)
				tool.SharedProps.AppearancesSmall.Appearance.Image = image.Clone();
			else
				tool.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;

			return tool;
		}

		#endregion Helpers
	}
}
