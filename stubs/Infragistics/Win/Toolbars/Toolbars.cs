// Stand-in for Infragistics.Win.UltraWinToolbars (toolbars manager, dock areas, toolbars and
// tools), written from the project's callers. The manager shows its toolbars as ToolStrips in
// the dock areas and popup menus as drop-downs / context menus, and raises ToolClick with the
// clicked tool (whose Key names it). Tools with the same key share their SharedProps with the
// manager's root tool, as the designer code expects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum ToolDisplayStyle { Default, DefaultForToolType, ImageOnlyAlways, ImageOnlyOnToolbars, ImageAndText, TextOnlyAlways, TextOnlyInMenus, ImageAndTextOnRight }
    public enum RuntimeCustomizationOptions { Default, None, All }
    public enum DropDownArrowStyle { Default, None, Standard, Segmented, ResizingPopupControl }

    public class AppearancesSmall
    {
        internal event EventHandler Changed;
        private Appearance appearance;
        public Appearance Appearance
        {
            get { if (appearance == null) { appearance = new Appearance(); appearance.Changed += (s, e) => Changed?.Invoke(this, e); } return appearance; }
            set { appearance = value; if (value != null) value.Changed += (s, e) => Changed?.Invoke(this, e); Changed?.Invoke(this, EventArgs.Empty); }
        }
    }
    public class AppearancesLarge : AppearancesSmall { }

    /// <summary>Properties shared by all instances of a tool key.</summary>
    public class SharedProps
    {
        internal event EventHandler Changed;
        private string caption; private bool enabled = true, visible = true; private ToolDisplayStyle displayStyle;
        private string toolTipText; private Shortcut shortcut;
        private readonly AppearancesSmall small = new AppearancesSmall();
        private readonly AppearancesLarge large = new AppearancesLarge();
        public SharedProps() { small.Changed += (s, e) => OnChanged(); large.Changed += (s, e) => OnChanged(); }
        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
        public ToolDisplayStyle DisplayStyle { get { return displayStyle; } set { displayStyle = value; OnChanged(); } }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value; OnChanged(); } }
        public Shortcut Shortcut { get { return shortcut; } set { shortcut = value; OnChanged(); } }
        public string CustomizerCaption { get; set; }
        public string Category { get; set; }
        public int Width { get; set; }
        public AppearancesSmall AppearancesSmall { get { return small; } }
        public AppearancesLarge AppearancesLarge { get { return large; } }
        public object Tag { get; set; }
    }

    public class InstanceProps
    {
        internal event EventHandler Changed;
        private bool isFirstInGroup; private string caption;
        public bool IsFirstInGroup { get { return isFirstInGroup; } set { isFirstInGroup = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string Caption { get { return caption; } set { caption = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Visible { get; set; } = true;
        public ToolDisplayStyle DisplayStyle { get; set; }
    }

    /// <summary>A tool: root tools live in the manager's Tools, instances in toolbars and menus.</summary>
    public abstract class ToolBase : KeyedSubObjectBase
    {
        private readonly SharedProps sharedProps = new SharedProps();
        private readonly InstanceProps instanceProps = new InstanceProps();
        internal ToolsCollectionBase owner;
        protected ToolBase(string key) { Key = key; instanceProps.Changed += (s, e) => Manager?.Rebuild(); }
        internal SharedProps OwnSharedProps { get { return sharedProps; } }
        public SharedProps SharedProps { get { var r = Root; return r != null && r != this ? r.sharedProps : sharedProps; } }
        public SharedProps SharedPropsInternal { get { return SharedProps; } }
        public InstanceProps InstanceProps { get { return instanceProps; } }
        public UltraToolbarsManager ToolbarsManager { get { return Manager; } }
        internal UltraToolbarsManager Manager { get { return owner?.Manager; } }
        /// <summary>The manager's root tool of this key.</summary>
        internal ToolBase Root
        {
            get
            {
                var m = Manager;
                if (m == null) return null;
                return m.Tools.Find(Key);
            }
        }
        public bool IsRootTool { get { return owner is RootToolsCollection; } }
        public ToolBase RootTool { get { return Root ?? this; } }
        public bool EnabledResolved { get { return SharedProps.Enabled && (Manager == null || Manager.Enabled); } }
        /// <summary>A new instance of the tool (same key, own instance properties).</summary>
        internal abstract ToolBase CreateInstance();
        public override string ToString() { return Key; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
        internal override ToolBase CreateInstance() { return new ButtonTool(Key); }
    }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }
        internal override ToolBase CreateInstance() { return new LabelTool(Key); }
    }

    public class StateButtonTool : ButtonTool
    {
        private bool isChecked;
        public StateButtonTool(string key) : base(key) { }
        public StateButtonTool(string key, string optionSetKey) : base(key) { OptionSetKey = optionSetKey; }
        public string OptionSetKey { get; set; }
        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
        /// <summary>The checked state (shared by all instances of the key).</summary>
        public bool Checked
        {
            get { var r = Root as StateButtonTool; return r != null && r != this ? r.isChecked : isChecked; }
            set
            {
                var r = Root as StateButtonTool;
                if (r != null && r != this) { r.Checked = value; return; }
                if (isChecked == value) return;
                isChecked = value;
                Manager?.UpdateCheckedState(this);
            }
        }
        internal override ToolBase CreateInstance() { return new StateButtonTool(Key, OptionSetKey); }
    }
    public enum StateButtonMenuDisplayStyle { Default, DisplayCheckmark, DisplayToolImage }

    public class PopupMenuTool : ToolBase
    {
        private readonly ToolsCollection tools;
        public PopupMenuTool(string key) : base(key) { tools = new ToolsCollection(this); }
        /// <summary>The menu's tools (the root tool's, for instances).</summary>
        public ToolsCollection Tools { get { var r = Root as PopupMenuTool; return r != null && r != this ? r.tools : tools; } }
        public Settings Settings { get; } = new Settings();
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public bool IsOpen { get; internal set; }
        internal override ToolBase CreateInstance() { return new PopupMenuTool(Key); }
    }

    public class Settings
    {
        public DefaultableBoolean UseLargeImages { get; set; }
        public Appearance Appearance { get; set; }
    }

    /// <summary>Tool that drops down a control (PopupControl or the control named ControlName).</summary>
    public class PopupControlContainerTool : ToolBase
    {
        private Control popupControl; private string controlName;
        public PopupControlContainerTool(string key) : base(key) { }
        public string ControlName { get { var r = Root as PopupControlContainerTool; return r != null && r != this ? r.ControlName : controlName; } set { controlName = value; } }
        public Control Control
        {
            get
            {
                var r = Root as PopupControlContainerTool;
                if (r != null && r != this) return r.Control;
                if (popupControl != null) return popupControl;
                var c = Manager?.DockWithinContainer;
                // kept once found: after the first drop-down it no longer sits under the container
                if (c != null && !string.IsNullOrEmpty(controlName)) { var found = c.Controls.Find(controlName, true); if (found.Length > 0) return popupControl = found[0]; }
                return null;
            }
            set { popupControl = value; }
        }
        public object PopupControl { get { return Control; } set { Control = value as Control; } }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public void ClosePopup() { Manager?.ClosePopups(); }
        internal override ToolBase CreateInstance() { return new PopupControlContainerTool(Key); }
    }

    /// <summary>Tools of a toolbar, menu or manager.</summary>
    public abstract class ToolsCollectionBase : IEnumerable
    {
        protected readonly List<ToolBase> tools = new List<ToolBase>();
        internal abstract UltraToolbarsManager Manager { get; }
        protected virtual ToolBase Adopt(ToolBase tool)
        {
            // a root tool put into a toolbar or menu is added as a new instance of its key
            if (tool.owner is RootToolsCollection && !(this is RootToolsCollection)) tool = tool.CreateInstance();
            tool.owner = this;
            return tool;
        }
        public int Add(ToolBase tool) { tools.Add(Adopt(tool)); Changed(); return tools.Count - 1; }
        public void AddRange(ToolBase[] range) { foreach (var t in range) tools.Add(Adopt(t)); Changed(); }
        public void Insert(int index, ToolBase tool) { tools.Insert(index, Adopt(tool)); Changed(); }
        public void InsertTool(int index, string key) { var root = Manager?.Tools.Find(key); if (root != null) Insert(index, root); }
        public ToolBase AddTool(string key) { var root = Manager?.Tools.Find(key); if (root == null) throw new ArgumentException("No tool with key " + key); return this[Add(root)]; }
        public void AddToolRange(string[] keys) { foreach (var k in keys) AddTool(k); }
        public void Remove(ToolBase tool)
        {
            int i = tools.IndexOf(tool);
            if (i < 0) i = tools.FindIndex(t => t.Key == tool.Key);
            if (i >= 0) { tools[i].owner = null; tools.RemoveAt(i); Changed(); }
        }
        public void RemoveAt(int index) { tools[index].owner = null; tools.RemoveAt(index); Changed(); }
        public void Clear() { foreach (var t in tools) t.owner = null; tools.Clear(); Changed(); }
        public int Count { get { return tools.Count; } }
        public ToolBase this[int index] { get { return tools[index]; } }
        public ToolBase this[string key] { get { var t = Find(key); if (t == null) throw new KeyNotFoundException("Key not found: " + key); return t; } }
        public bool Exists(string key) { return Find(key) != null; }
        public bool Contains(ToolBase tool) { return tools.Contains(tool); }
        public int IndexOf(ToolBase tool) { return tools.IndexOf(tool); }
        internal ToolBase Find(string key) { return tools.Find(t => t.Key == key); }
        internal List<ToolBase> List { get { return tools; } }
        protected virtual void Changed() { Manager?.Rebuild(); }
        public IEnumerator GetEnumerator() { return tools.ToList().GetEnumerator(); }
    }

    public class ToolsCollection : ToolsCollectionBase
    {
        private readonly object owner;
        internal ToolsCollection(object owner) { this.owner = owner; }
        internal override UltraToolbarsManager Manager
        {
            get
            {
                var tb = owner as UltraToolbar; if (tb != null) return tb.Manager;
                var t = owner as ToolBase; return t?.Manager;
            }
        }
    }

    public class RootToolsCollection : ToolsCollectionBase
    {
        private readonly UltraToolbarsManager manager;
        internal RootToolsCollection(UltraToolbarsManager manager) { this.manager = manager; }
        internal override UltraToolbarsManager Manager { get { return manager; } }
    }

    public class ToolbarSettings
    {
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
        public int ToolSpacing { get; set; }
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean ShowToolTips { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance DockedAppearance { get; set; }
    }

    /// <summary>A toolbar: its tools are shown as a ToolStrip in the dock area of its position.</summary>
    public class UltraToolbar : KeyedSubObjectBase, IDisposable
    {
        private readonly ToolsCollection tools;
        private bool visible = true; private DockedPosition dockedPosition = DockedPosition.Top; private string text;
        internal UltraToolbarsManager manager;
        public UltraToolbar(string key) { Key = key; tools = new ToolsCollection(this); }
        internal UltraToolbarsManager Manager { get { return manager; } }
        public ToolsCollection NonInheritedTools { get { return tools; } }
        public ToolsCollection Tools { get { return tools; } }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public string Text { get { return text; } set { text = value; } }
        public bool Visible { get { return visible; } set { visible = value; manager?.Rebuild(); } }
        public DockedPosition DockedPosition { get { return dockedPosition; } set { dockedPosition = value; manager?.Rebuild(); } }
        public ToolbarSettings Settings { get; } = new ToolbarSettings();
        public bool IsMainMenuBar { get; set; }
        public bool IsStockToolbar { get; set; }
        public UltraToolbarsManager ToolbarsManager { get { return manager; } }
        public void Dispose() { manager?.Toolbars.Remove(this); }
    }

    public class ToolbarsCollection : IEnumerable
    {
        private readonly List<UltraToolbar> toolbars = new List<UltraToolbar>();
        private readonly UltraToolbarsManager manager;
        internal ToolbarsCollection(UltraToolbarsManager manager) { this.manager = manager; }
        public int Add(UltraToolbar tb) { tb.manager = manager; toolbars.Add(tb); manager.Rebuild(); return toolbars.Count - 1; }
        public UltraToolbar AddToolbar(string key) { var tb = new UltraToolbar(key); Add(tb); return tb; }
        public void AddRange(UltraToolbar[] range) { foreach (var tb in range) { tb.manager = manager; toolbars.Add(tb); } manager.Rebuild(); }
        public void Remove(UltraToolbar tb) { toolbars.Remove(tb); tb.manager = null; manager.Rebuild(); }
        public UltraToolbar this[int index] { get { return toolbars[index]; } }
        public UltraToolbar this[string key] { get { var t = toolbars.Find(x => x.Key == key); if (t == null) throw new KeyNotFoundException("Key not found: " + key); return t; } }
        public bool Exists(string key) { return toolbars.Exists(x => x.Key == key); }
        public int Count { get { return toolbars.Count; } }
        public IEnumerator GetEnumerator() { return toolbars.ToList().GetEnumerator(); }
    }

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool, object listToolItem) { Tool = tool; ListToolItem = listToolItem; }
        public ToolBase Tool { get; private set; }
        public object ListToolItem { get; private set; }
    }
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class BeforeToolDropdownEventArgs : CancelEventArgs
    {
        public BeforeToolDropdownEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }
    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

    /// <summary>Area at one side of the container that shows the manager's toolbars of that side.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        private DockedPosition dockedPosition = DockedPosition.Top;
        private UltraToolbarsManager manager;
        public UltraToolbarsDockArea() { Dock = DockStyle.Top; Size = new Size(0, 0); }
        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;
                manager?.Rebuild();
            }
        }
        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set { manager?.areas.Remove(this); manager = value; if (value != null && !value.areas.Contains(this)) value.areas.Add(this); manager?.Rebuild(); }
        }
        internal bool IsVertical { get { return dockedPosition == DockedPosition.Left || dockedPosition == DockedPosition.Right; } }
        internal void Show(List<ToolStrip> strips)
        {
            SuspendLayout();
            try
            {
                foreach (Control c in Controls.Cast<Control>().ToList()) { Controls.Remove(c); c.Dispose(); }
                int extent = 0;
                // added in reverse so that the first toolbar is docked first (outermost)
                for (int i = strips.Count - 1; i >= 0; i--)
                {
                    var s = strips[i];
                    s.Dock = IsVertical ? DockStyle.Left : DockStyle.Top;
                    Controls.Add(s);
                }
                foreach (var s in strips) extent += IsVertical ? s.PreferredSize.Width : s.PreferredSize.Height;
                if (IsVertical) Width = extent; else Height = extent;
            }
            finally { ResumeLayout(true); }
        }
    }

    /// <summary>The toolbars manager: owns the root tools and toolbars, shows them in its dock
    /// areas and raises ToolClick.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly RootToolsCollection tools;
        private readonly ToolbarsCollection toolbars;
        internal readonly List<UltraToolbarsDockArea> areas = new List<UltraToolbarsDockArea>();
        private readonly Dictionary<SharedProps, List<KeyValuePair<ToolBase, ToolStripItem>>> items = new Dictionary<SharedProps, List<KeyValuePair<ToolBase, ToolStripItem>>>();
        private readonly HashSet<SharedProps> subscribed = new HashSet<SharedProps>();
        private int initCount; private bool enabled = true; private bool rebuildPending;
        private ContextMenuStrip openPopup;
        private Infragistics.Win.Misc.PopupWindow openWindow;
        private Control dockWithinContainer;

        public UltraToolbarsManager() { tools = new RootToolsCollection(this); toolbars = new ToolbarsCollection(this); }
        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

        public RootToolsCollection Tools { get { return tools; } }
        public ToolbarsCollection Toolbars { get { return toolbars; } }
        public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();
        public int DesignerFlags { get; set; }
        public Control DockWithinContainer { get { return dockWithinContainer; } set { dockWithinContainer = value; Rebuild(); } }
        public bool LockToolbars { get; set; }
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public Size ImageSizeSmall { get; set; } = new Size(16, 16);
        public Size ImageSizeLarge { get; set; } = new Size(32, 32);
        public bool ShowToolTips { get; set; } = true;
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; }
        public object Style { get; set; }
        public object ImageListSmall { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; foreach (var a in areas) foreach (Control c in a.Controls) c.Enabled = value; } }
        public event ToolClickEventHandler ToolClick;
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) Rebuild(); }

        protected virtual void OnToolClick(ToolClickEventArgs e) { ToolClick?.Invoke(this, e); }

        /// <summary>Shows the popup menu tool of the key as a context menu at a screen point.</summary>
        public void ShowPopup(string key, Control owner, Point screenLocation)
        {
            var menu = tools.Find(key) as PopupMenuTool;
            if (menu == null) throw new ArgumentException("No popup menu tool with key " + key);
            ClosePopups();
            openPopup = new ContextMenuStrip { ShowImageMargin = true, ImageScalingSize = ImageSizeSmall };
            FillMenu(openPopup.Items, menu.Tools);
            if (owner != null) openPopup.Show(owner, owner.PointToClient(screenLocation));
            else openPopup.Show(screenLocation);
        }
        public void ShowPopup(string key, Control owner) { ShowPopup(key, owner, Control.MousePosition); }
        public void ShowPopup(string key) { ShowPopup(key, null, Control.MousePosition); }

        internal void ClosePopups()
        {
            if (openPopup != null) { openPopup.Close(); openPopup = null; }
            openWindow?.Close();
        }

        /// <summary>Recreates the ToolStrips of all dock areas from the toolbars.</summary>
        internal void Rebuild()
        {
            if (initCount > 0 || clicking > 0) { rebuildPending = true; return; }
            rebuildPending = false;
            items.Clear();
            foreach (var area in areas.ToList())
            {
                var strips = new List<ToolStrip>();
                foreach (UltraToolbar tb in toolbars.Cast<UltraToolbar>().OrderBy(t => t.DockedRow).ThenBy(t => t.DockedColumn))
                {
                    if (!tb.Visible || tb.DockedPosition != area.DockedPosition) continue;
                    ToolStrip strip = tb.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                    strip.GripStyle = ToolStripGripStyle.Hidden;
                    strip.ImageScalingSize = ImageSizeSmall;
                    strip.Text = tb.Text;
                    strip.Enabled = enabled;
                    if (area.IsVertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                    var style = tb.Settings.ToolDisplayStyle != ToolDisplayStyle.Default ? tb.Settings.ToolDisplayStyle : ToolbarSettings.ToolDisplayStyle;
                    foreach (var tool in tb.NonInheritedTools.List)
                    {
                        if (tool.InstanceProps.IsFirstInGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                        strip.Items.Add(CreateToolbarItem(tool, style, tb.IsMainMenuBar));
                    }
                    strips.Add(strip);
                }
                area.Show(strips);
            }
            // a popup's control is hidden until its tool drops it down
            foreach (var t in tools.List.OfType<PopupControlContainerTool>())
            {
                var c = t.Control;
                if (c != null && !(c.Parent is Infragistics.Win.Misc.PopupWindow)) c.Visible = false;
            }
        }

        private ToolStripItem CreateToolbarItem(ToolBase tool, ToolDisplayStyle toolbarStyle, bool menuBar)
        {
            ToolStripItem item;
            var popup = tool as PopupMenuTool;
            var container = tool as PopupControlContainerTool;
            if (popup != null)
            {
                ToolStripDropDownItem dd = menuBar ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                dd.DropDown = new ToolStripDropDownMenu { ImageScalingSize = ImageSizeSmall };
                dd.DropDownOpening += (s, e) => { RaiseBeforeDropdown(tool); dd.DropDownItems.Clear(); FillMenu(dd.DropDownItems, popup.Tools); if (dd.DropDownItems.Count == 0) dd.DropDownItems.Add(new ToolStripMenuItem("") { Enabled = false, Visible = false }); };
                dd.DropDownItems.Add(new ToolStripMenuItem("") { Visible = false });
                item = dd;
            }
            else if (container != null)
            {
                var dd = new ToolStripDropDownButton();
                dd.Click += (s, e) =>
                {
                    RaiseBeforeDropdown(tool);
                    var c = container.Control;
                    if (c == null) return;
                    ClosePopups();
                    var w = openWindow = new Infragistics.Win.Misc.PopupWindow(c, dockWithinContainer);
                    w.FormClosed += (s2, e2) => { if (openWindow == w) openWindow = null; };
                    w.Open(dd.Owner.PointToScreen(new Point(dd.Bounds.Left, dd.Bounds.Bottom)));
                };
                item = dd;
            }
            else if (tool is LabelTool) item = new ToolStripLabel();
            else
            {
                var b = menuBar ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                b.Click += (s, e) => Clicked(tool);
                item = b;
            }
            item.Tag = tool;
            Register(tool, item, toolbarStyle, false);
            return item;
        }

        private void RaiseBeforeDropdown(ToolBase tool) { BeforeToolDropdown?.Invoke(this, new BeforeToolDropdownEventArgs(tool)); }

        private void FillMenu(ToolStripItemCollection target, ToolsCollection source)
        {
            foreach (var tool in source.List)
            {
                if (tool.InstanceProps.IsFirstInGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                var mi = new ToolStripMenuItem();
                mi.Tag = tool;
                var popup = tool as PopupMenuTool;
                if (popup != null)
                {
                    FillMenu(mi.DropDownItems, popup.Tools);
                }
                else
                {
                    mi.Click += (s, e) => Clicked(tool);
                }
                Register(tool, mi, ToolDisplayStyle.ImageAndText, true);
                target.Add(mi);
            }
        }

        private void Register(ToolBase tool, ToolStripItem item, ToolDisplayStyle containerStyle, bool inMenu)
        {
            var sp = tool.SharedProps;
            List<KeyValuePair<ToolBase, ToolStripItem>> list;
            if (!items.TryGetValue(sp, out list)) items[sp] = list = new List<KeyValuePair<ToolBase, ToolStripItem>>();
            list.Add(new KeyValuePair<ToolBase, ToolStripItem>(tool, item));
            if (subscribed.Add(sp)) sp.Changed += (s, e) => UpdateItems((SharedProps)s);
            ApplyProps(tool, item, containerStyle, inMenu);
        }

        private void ApplyProps(ToolBase tool, ToolStripItem item, ToolDisplayStyle containerStyle, bool inMenu)
        {
            var sp = tool.SharedProps;
            string caption = tool.InstanceProps.Caption ?? sp.Caption ?? tool.Key;
            item.Text = caption;
            item.Image = sp.AppearancesSmall.Appearance.GetImage() ?? sp.AppearancesLarge.Appearance.GetImage();
            item.Enabled = sp.Enabled;
            item.Visible = sp.Visible && tool.InstanceProps.Visible;
            item.ToolTipText = sp.ToolTipText ?? "";
            var style = sp.DisplayStyle != ToolDisplayStyle.Default && sp.DisplayStyle != ToolDisplayStyle.DefaultForToolType ? sp.DisplayStyle : containerStyle;
            if (inMenu) item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            else switch (style)
            {
                case ToolDisplayStyle.ImageOnlyAlways:
                case ToolDisplayStyle.ImageOnlyOnToolbars: item.DisplayStyle = item.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text; break;
                case ToolDisplayStyle.TextOnlyAlways: item.DisplayStyle = ToolStripItemDisplayStyle.Text; break;
                case ToolDisplayStyle.ImageAndTextOnRight: item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText; item.TextImageRelation = TextImageRelation.ImageBeforeText; break;
                default: item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText; item.TextImageRelation = TextImageRelation.ImageBeforeText; break;
            }
            var mi = item as ToolStripMenuItem;
            if (mi != null && sp.Shortcut != Shortcut.None) mi.ShortcutKeys = (Keys)sp.Shortcut;
            var st = tool as StateButtonTool;
            if (st != null)
            {
                if (mi != null) mi.Checked = st.Checked;
                var tb = item as ToolStripButton;
                if (tb != null) tb.Checked = st.Checked;
            }
        }

        private void UpdateItems(SharedProps sp)
        {
            List<KeyValuePair<ToolBase, ToolStripItem>> list;
            if (!items.TryGetValue(sp, out list)) return;
            foreach (var kv in list)
            {
                bool inMenu = kv.Value.OwnerItem != null || kv.Value.Owner is ToolStripDropDown;
                ApplyProps(kv.Key, kv.Value, ToolbarSettings.ToolDisplayStyle, inMenu);
            }
        }

        internal void UpdateCheckedState(StateButtonTool tool)
        {
            foreach (var kv in items.Values.SelectMany(l => l))
            {
                if (kv.Key.Key != tool.Key) continue;
                var mi = kv.Value as ToolStripMenuItem; if (mi != null) mi.Checked = tool.Checked;
                var b = kv.Value as ToolStripButton; if (b != null) b.Checked = tool.Checked;
            }
        }

        private int clicking;
        private void Clicked(ToolBase tool)
        {
            if (!enabled || !tool.SharedProps.Enabled) return;
            // tool strips are not recreated while one of their items raises its click
            clicking++;
            try
            {
                var st = tool as StateButtonTool;
                if (st != null) st.Checked = !st.Checked;
                OnToolClick(new ToolClickEventArgs(tool, null));
            }
            finally
            {
                if (--clicking == 0 && rebuildPending)
                {
                    var host = areas.FirstOrDefault(a => a.IsHandleCreated);
                    if (host != null) host.BeginInvoke(new Action(Rebuild)); else Rebuild();
                }
            }
        }

        /// <summary>Raises ToolClick for the tool of a key, as a click on it would.</summary>
        public void PerformClick(string key) { var t = tools.Find(key); if (t != null) Clicked(t); }
        internal IEnumerable<ToolStripItem> ItemsOf(string key) { return items.Values.SelectMany(l => l).Where(kv => kv.Key.Key == key).Select(kv => kv.Value); }
    }
}
