/*
 * Wraps a formatted text editor with a docked toolbar of bold, italic, tab and function-insertion
 * buttons, a spell checker and data-binding support. Toolbar clicks go through utb_ToolClick,
 * which turns them into editor actions or bracketed inserts at the caret. Focus and edit-state
 * events feed the current bold and italic style back onto the toggle buttons. SetToolbarStates
 * raises _isUpdatingStateButtonTools while it changes them, and utb_ToolClick ignores clicks while
 * that flag is set. The spell checker is attached only while the editor has focus, and Value swaps
 * "&nbsp;" and "&edsp;" between stored text and the editor.
 */
namespace Alrato.Ff.App.UI.General
{
    using DataObjects.NET.UI;

    using Alrato.Ff.App.Properties;

    using Infragistics.Win.FormattedLinkLabel;
    using Infragistics.Win.UltraWinSpellChecker;
    using Infragistics.Win.UltraWinToolbars;

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public class FormattedTextEditor : UserControl, IBindableControl
    {
        /// <summary>
        /// True only for the span of SetToolbarStates; while it is set, utb_ToolClick does nothing,
        /// so toggles changed in code are not acted on as user clicks.
        /// </summary>
        private bool _isUpdatingStateButtonTools;

        private IContainer components;
        private UltraFormattedTextEditor editor;
        private UltraToolbarsManager utb;
        private UltraToolbarsDockArea _FormattedTextEditor_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _FormattedTextEditor_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _FormattedTextEditor_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _FormattedTextEditor_Toolbars_Dock_Area_Bottom;
        private UltraSpellChecker spellChecker;

        public FormattedTextEditor()
        {
            this.InitializeComponent();
            // The dictionary file is looked up next to the application's binaries, not in the
            // current working directory.
            this.spellChecker.Dictionary = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nl.dict");
            // Captions are set after InitializeComponent so the localized strings replace the
            // fixed designer captions; these tool keys must match the ones created there and
            // tested in utb_ToolClick.
            this.utb.Tools["Bold"].SharedProps.Caption = Localization.Dialogs.Bold;
            this.utb.Tools["Italic"].SharedProps.Caption = Localization.Dialogs.Italic;
            this.utb.Tools["Functions"].SharedProps.Caption = Localization.Dialogs.Functions;
            this.utb.Tools["Tab"].SharedProps.Caption = Localization.Strings.LayoutFunctionTabSpace;
            SetItalicsAndBoldKeyMappings(this.editor.KeyActionMappings);
            LocalizeContextMenu();
        }


        /// <summary>
        /// Writes into the library's global resource customizer, so the localized context-menu
        /// strings apply process-wide and are rewritten on every construction.
        /// </summary>
        private static void LocalizeContextMenu()
        {
            var resourceCustomizer = Infragistics.Win.Resources.Customizer;
            resourceCustomizer.SetCustomizedString("FormattedTextEditor_EditContextMenu_Bold", Localization.Dialogs.Bold);
            resourceCustomizer.SetCustomizedString("FormattedTextEditor_EditContextMenu_Copy", Localization.Dialogs.Copy);
            resourceCustomizer.SetCustomizedString("FormattedTextEditor_EditContextMenu_Cut", Localization.Dialogs.Cut);
            resourceCustomizer.SetCustomizedString("FormattedTextEditor_EditContextMenu_Delete", Localization.Dialogs.Delete);
            resourceCustomizer.SetCustomizedString("FormattedTextEditor_EditContextMenu_Italics", Localization.Dialogs.Italic);
            resourceCustomizer.SetCustomizedString("FormattedTextEditor_EditContextMenu_Paste", Localization.Dialogs.Paste);
            resourceCustomizer.SetCustomizedString("FormattedTextEditor_EditContextMenu_Redo", Localization.Dialogs.Redo);
            resourceCustomizer.SetCustomizedString("FormattedTextEditor_EditContextMenu_SelectAll", Localization.Dialogs.SelectAll);
            resourceCustomizer.SetCustomizedString("FormattedTextEditor_EditContextMenu_Underline", Localization.Dialogs.Underline);
            resourceCustomizer.SetCustomizedString("FormattedTextEditor_EditContextMenu_Undo", Localization.Dialogs.Undo);
        }


        /// <summary>
        /// Walks the mappings it is given and changes only the KeyCode of entries for the Bold or
        /// Italic action, leaving every other entry and property untouched; KeysConverter parses
        /// the localized shortcut text, so for example "B" becomes Keys.B.
        /// </summary>
        public static void SetItalicsAndBoldKeyMappings(KeyActionMappings mappings)
        {
            var converter = new KeysConverter();
            foreach (KeyActionMapping keyActionMapping in mappings)
            {
                var actionCode = keyActionMapping.ActionCode;
                switch (actionCode)
                {
                    case FormattedLinkEditorAction.Bold:
                        keyActionMapping.KeyCode = (Keys)converter.ConvertFrom(Localization.Dialogs.ShortcutKeysBold);
                        break;
                    case FormattedLinkEditorAction.Italic:
                        keyActionMapping.KeyCode = (Keys)converter.ConvertFrom(Localization.Dialogs.ShortcutKeysItalics);
                        break;
                }
            }
        }


        /// <summary>
        /// Focus is moved to the editor first so the action or insert applies to the editor's own
        /// caret and selection.
        /// </summary>
        private void utb_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (this._isUpdatingStateButtonTools == false)
            {
                if (this.editor.Focused == false)
                {
                    this.editor.Focus();
                }
                var key = e.Tool.Key;
                switch (key)
                {
                    case "Italic":
                        editor.EditInfo.PerformAction(FormattedLinkEditorAction.Italic);
                        return;
                    case "Bold":
                        editor.EditInfo.PerformAction(FormattedLinkEditorAction.Bold);
                        return;
                    case "Tab":
                        // Inserts the localized tab-space name in square brackets, the same
                        // placeholder form used for functions.
                        editor.EditInfo.InsertValue("[" + Localization.Strings.LayoutFunctionTabSpace + "]");
                        return;
                }
                // AddFunction gives its tools keys of the form "Function_<name>"; the prefix is
                // stripped, so the key "Function_Date" inserts "[Date]". Any other key does
                // nothing.
                if (e.Tool.Key.StartsWith("Function_"))
                {
                    editor.EditInfo.InsertValue("[" + e.Tool.Key.Substring("Function_".Length) + "]");
                }
            }
        }


        public string Value
        {
            get
            {
                // Inverse of the setter's mapping: stored text always carries "&nbsp;", the editor
                // only ever sees "&edsp;". A null editor value is returned as null.
                return this.editor.Value != null ? ((string)this.editor.Value).Replace("&edsp;", "&nbsp;") : null;
            }
            set
            {
                // Null passes through unchanged; every "&nbsp;" is swapped so the editor holds
                // "&edsp;" instead, e.g. "a&nbsp;b" becomes "a&edsp;b".
                this.editor.Value = value != null ? value.Replace("&nbsp;", "&edsp;") : null;
            }
        }


        /// <summary>
        /// Hides Control.Text and forwards to the editor's Text without the
        /// "&amp;nbsp;"/"&amp;edsp;" mapping that Value applies.
        /// </summary>
        public new string Text
        {
            get
            {
                return this.editor.Text;
            }
            set
            {
                this.editor.Text = value;
            }
        }


        private void editor_EditStateChanged(object sender, EditStateChangedEventArgs e)
        {
            // Skipped when unfocused so the cleared toggles left by editor_Leave are not
            // overwritten.
            if (this.editor.Focused)
            {
                this.SetToolbarStatesToCurrent();
            }
        }


        private void SetToolbarStatesToCurrent()
        {
            // Uses the style at the current edit position; only an explicit True counts, so
            // Default and False both leave the button unchecked.
            var fontData = this.editor.EditInfo.GetCurrentStyle().Appearance.FontData;
            var currentIsBold = fontData.Bold == Infragistics.Win.DefaultableBoolean.True;
            var currentIsItalic = fontData.Italic == Infragistics.Win.DefaultableBoolean.True;

            this.SetToolbarStates(currentIsBold, currentIsItalic);
        }


        private void SetToolbarStates(bool bold, bool italic)
        {
            this._isUpdatingStateButtonTools = true;
            // The finally block resets the flag even if a tool lookup or cast throws, so later
            // clicks are not silently ignored.
            try
            {
                ((StateButtonTool)this.utb.Tools["Bold"]).Checked = bold;
                ((StateButtonTool)this.utb.Tools["Italic"]).Checked = italic;
            }
            finally
            {
                this._isUpdatingStateButtonTools = false;
            }
        }


        /// <summary>
        /// At Initializing, the bound value is copied into the editor. At Flushing, it is written
        /// back only if the control has no binding errors and the member is not a read-only
        /// property; non-property members are always written. The event is marked processed in
        /// every stage.
        /// </summary>
        public void OnDataBinding(object sender, BindingEventArgs e)
        {
            if (e.BindingManager.Stage == BindingStage.Initializing)
            {
                this.Value = (string)e.BindingDescriptor.PropertyValue;
            }
            if ((e.BindingManager.Stage == BindingStage.Flushing) && (e.BindingManager.GetErrors(e.Control).Length == 0) && ((!(e.BindingDescriptor.MemberInfo is PropertyInfo)) || ((PropertyInfo)e.BindingDescriptor.MemberInfo).CanWrite))
            {
                e.BindingDescriptor.PropertyValue = this.Value;
            }

            e.IsProcessed = true;
        }


        /// <summary>
        /// The attribute only tells the designer the default; the actual initial visibility comes
        /// from the tool set up in InitializeComponent.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowFunctions
        {
            get
            {
                return this.utb.Tools["Functions"].SharedProps.Visible;
            }
            set
            {
                this.utb.Tools["Functions"].SharedProps.Visible = value;
            }
        }


        public bool ReadOnly
        {
            get
            {
                return this.editor.ReadOnly;
            }
            set
            {
                this.editor.ReadOnly = value;
                // Disabling the toolbar manager together with ReadOnly keeps toolbar buttons from
                // editing the text.
                this.utb.Enabled = !value;
            }
        }


        /// <summary>
        /// Detaches the spell checker and clears both toggles; editor_Enter restores the toggles
        /// from the caret style and then reattaches the checker.
        /// </summary>
        private void editor_Leave(object sender, EventArgs e)
        {
            this.editor.SpellChecker = null;
            this.SetToolbarStates(false, false);
        }


        private void editor_Enter(object sender, EventArgs e)
        {
            this.SetToolbarStatesToCurrent();
            this.editor.SpellChecker = this.spellChecker;
        }


        /// <summary>
        /// The new button is first registered with the manager's tool collection and then added to
        /// the Functions menu; its "Function_" key prefix is what utb_ToolClick matches.
        /// </summary>
        public void AddFunction(string functionName, string caption)
        {
            var functionsMenu = (PopupMenuTool)this.utb.Tools["Functions"];
            var button = new ButtonTool("Function_" + functionName) { SharedProps = { Caption = caption } };
            this.utb.Tools.Add(button);
            functionsMenu.Tools.Add(button);
        }


        /// <summary>
        /// Reads and moves the first toolbar, which is the single Format toolbar built in
        /// InitializeComponent.
        /// </summary>
        [DefaultValue(DockedPosition.Left)]
        public DockedPosition MenuDockPosition
        {
            get
            {
                return this.utb.Toolbars[0].DockedPosition;
            }
            set
            {
                this.utb.Toolbars[0].DockedPosition = value;
            }
        }


        protected override void Dispose(bool disposing)
        {
            // components owns utb and spellChecker, which were both constructed with it, so
            // disposing it releases them too.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Root tools and the Format toolbar's tools are created separately under the same keys;
        /// the captions set here are overwritten by the constructor's localized ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var formatToolbar = new UltraToolbar("Format");
            var boldToolbarTool = new StateButtonTool("Bold", "");
            var italicToolbarTool = new StateButtonTool("Italic", "");
            var tabToolbarTool = new ButtonTool("Tab");
            var functionsToolbarTool = new PopupMenuTool("Functions");
            var italicTool = new StateButtonTool("Italic", "");
            var italicAppearance = new Infragistics.Win.Appearance();
            var boldTool = new StateButtonTool("Bold", "");
            var boldAppearance = new Infragistics.Win.Appearance();
            var functionsTool = new PopupMenuTool("Functions");
            var functionsAppearance = new Infragistics.Win.Appearance();
            var tabTool = new ButtonTool("Tab");
            var tabAppearance = new Infragistics.Win.Appearance();
            this.editor = new UltraFormattedTextEditor();
            this._FormattedTextEditor_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this.utb = new UltraToolbarsManager(this.components);
            this._FormattedTextEditor_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._FormattedTextEditor_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._FormattedTextEditor_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this.spellChecker = new UltraSpellChecker(this.components);
            ((ISupportInitialize)this.utb).BeginInit();
            ((ISupportInitialize)this.spellChecker).BeginInit();
            this.SuspendLayout();
            // 
            // editor
            // 
            this.editor.ContextMenuItems = (FormattedTextMenuItems)98542;
            this.editor.Dock = DockStyle.Fill;
            this.editor.Location = new Point(32, 0);
            this.editor.Name = "editor";
            this.editor.Size = new Size(397, 254);
            this.editor.TabIndex = 0;
            this.editor.UnderlineLinks = (UnderlineLink)1;
            this.editor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.editor.Value = "";
            this.editor.EditStateChanged += new EditStateChangedEventHandler(this.editor_EditStateChanged);
            this.editor.Leave += new EventHandler(this.editor_Leave);
            this.editor.Enter += new EventHandler(this.editor_Enter);
            // 
            // _FormattedTextEditor_Toolbars_Dock_Area_Left
            // 
            this._FormattedTextEditor_Toolbars_Dock_Area_Left.AccessibleRole = AccessibleRole.Grouping;
            this._FormattedTextEditor_Toolbars_Dock_Area_Left.BackColor = SystemColors.Control;
            this._FormattedTextEditor_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._FormattedTextEditor_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
            this._FormattedTextEditor_Toolbars_Dock_Area_Left.Location = new Point(0, 0);
            this._FormattedTextEditor_Toolbars_Dock_Area_Left.Name = "_FormattedTextEditor_Toolbars_Dock_Area_Left";
            this._FormattedTextEditor_Toolbars_Dock_Area_Left.Size = new Size(32, 254);
            this._FormattedTextEditor_Toolbars_Dock_Area_Left.ToolbarsManager = this.utb;
            // 
            // utb
            // 
            this.utb.DesignerFlags = 1;
            this.utb.DockWithinContainer = this;
            this.utb.LockToolbars = true;
            this.utb.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
            this.utb.ShowFullMenusDelay = 500;
            formatToolbar.DockedColumn = 0;
            formatToolbar.DockedPosition = DockedPosition.Left;
            formatToolbar.DockedRow = 0;
            formatToolbar.NonInheritedTools.AddRange(new ToolBase[] { boldToolbarTool, italicToolbarTool, tabToolbarTool, functionsToolbarTool });
            formatToolbar.Text = "Format";
            this.utb.Toolbars.AddRange(new UltraToolbar[] { formatToolbar });
            this.utb.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utb.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utb.ToolbarSettings.ToolDisplayStyle = (ToolDisplayStyle)5;
            italicAppearance.Image = global::Alrato.Ff.App.Properties.Resources.ItalicHS;
            italicTool.SharedPropsInternal.AppearancesSmall.Appearance = italicAppearance;
            italicTool.SharedPropsInternal.Caption = "Kursiv";
            boldAppearance.Image = global::Alrato.Ff.App.Properties.Resources.boldhs;
            boldTool.SharedPropsInternal.AppearancesSmall.Appearance = boldAppearance;
            boldTool.SharedPropsInternal.Caption = "Fett";
            functionsAppearance.Image = global::Alrato.Ff.App.Properties.Resources.FunctionHS;
            functionsTool.SharedPropsInternal.AppearancesSmall.Appearance = functionsAppearance;
            functionsTool.SharedPropsInternal.Caption = "Funktionen";
            tabAppearance.Image = global::Alrato.Ff.App.Properties.Resources.Arrow_Right;
            tabTool.SharedPropsInternal.AppearancesSmall.Appearance = tabAppearance;
            tabTool.SharedPropsInternal.Caption = "Tab";
            this.utb.Tools.AddRange(new ToolBase[] { italicTool, boldTool, functionsTool, tabTool });
            this.utb.ToolClick += new ToolClickEventHandler(this.utb_ToolClick);
            // 
            // _FormattedTextEditor_Toolbars_Dock_Area_Right
            // 
            this._FormattedTextEditor_Toolbars_Dock_Area_Right.AccessibleRole = AccessibleRole.Grouping;
            this._FormattedTextEditor_Toolbars_Dock_Area_Right.BackColor = SystemColors.Control;
            this._FormattedTextEditor_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._FormattedTextEditor_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
            this._FormattedTextEditor_Toolbars_Dock_Area_Right.Location = new Point(429, 0);
            this._FormattedTextEditor_Toolbars_Dock_Area_Right.Name = "_FormattedTextEditor_Toolbars_Dock_Area_Right";
            this._FormattedTextEditor_Toolbars_Dock_Area_Right.Size = new Size(0, 254);
            this._FormattedTextEditor_Toolbars_Dock_Area_Right.ToolbarsManager = this.utb;
            // 
            // _FormattedTextEditor_Toolbars_Dock_Area_Top
            // 
            this._FormattedTextEditor_Toolbars_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
            this._FormattedTextEditor_Toolbars_Dock_Area_Top.BackColor = SystemColors.Control;
            this._FormattedTextEditor_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._FormattedTextEditor_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
            this._FormattedTextEditor_Toolbars_Dock_Area_Top.Location = new Point(0, 0);
            this._FormattedTextEditor_Toolbars_Dock_Area_Top.Name = "_FormattedTextEditor_Toolbars_Dock_Area_Top";
            this._FormattedTextEditor_Toolbars_Dock_Area_Top.Size = new Size(429, 0);
            this._FormattedTextEditor_Toolbars_Dock_Area_Top.ToolbarsManager = this.utb;
            // 
            // _FormattedTextEditor_Toolbars_Dock_Area_Bottom
            // 
            this._FormattedTextEditor_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
            this._FormattedTextEditor_Toolbars_Dock_Area_Bottom.BackColor = SystemColors.Control;
            this._FormattedTextEditor_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._FormattedTextEditor_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
            this._FormattedTextEditor_Toolbars_Dock_Area_Bottom.Location = new Point(0, 254);
            this._FormattedTextEditor_Toolbars_Dock_Area_Bottom.Name = "_FormattedTextEditor_Toolbars_Dock_Area_Bottom";
            this._FormattedTextEditor_Toolbars_Dock_Area_Bottom.Size = new Size(429, 0);
            this._FormattedTextEditor_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utb;
            // 
            // spellChecker
            // 
            this.spellChecker.ContainingControl = this;
            this.spellChecker.SpellOptions.CheckCompoundWords = true;
            this.spellChecker.SpellOptions.CheckHyphenatedText = true;
            this.spellChecker.SpellOptions.LanguageParser = (LanguageType)1;
            this.spellChecker.Mode = (SpellCheckingMode)1;
            // 
            // FormattedTextEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.editor);
            this.Controls.Add(this._FormattedTextEditor_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FormattedTextEditor_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FormattedTextEditor_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FormattedTextEditor_Toolbars_Dock_Area_Bottom);
            this.Name = "FormattedTextEditor";
            this.Size = new Size(429, 254);
            ((ISupportInitialize)this.utb).EndInit();
            ((ISupportInitialize)this.spellChecker).EndInit();
            this.ResumeLayout(false);
        }
    }
}
