// Stand-in for Infragistics.Win.UltraWinToolbars: tools kept by key, shown as a MenuStrip/ToolStrips in the manager's top dock area.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum GrabHandleStyle { Default, None, Standard, Hidden, Edge }
    public enum ItemStyle { DisplayStyleInherit, DisplayStyleAndText }
    public enum MenuAnimationStyle { Default, None, Slide, Fade, FadeIn, SlideDown }
    public enum MenuMergeType { Default, MatchOnBand, MatchOnText }
    public enum PopupStyle { Default, OfficeXP, PopupOnly }
    public enum RuntimeCustomizationOptions { Default, None }
    public enum StateButtonMenuDisplayStyle { Default, DisplayCheckmark, HideButtonThatInvokesMenu, DisplayToolImage }
    public enum ToolDisplayStyle { Default, DefaultForToolType, ImageAndText, TextOnly, TextOnlyAlways, TextOnlyInMenus }
    public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, Office2007 }

    public class AppearancesCollection
    {
        private Appearance appearance;
        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }
    }

    // Properties every instance of a tool key shares; changes show at once on the items built for it.
    public class SharedProps
    {
        internal readonly List<ToolStripItem> Items = new List<ToolStripItem>();
        /// <summary>
        /// The appearances, including any image set on them, are kept but never drawn by this stub,
        /// so tools show only their caption, unlike Infragistics, which shows a tool's image.
        /// </summary>
        private readonly AppearancesCollection appearancesSmall = new AppearancesCollection();
        private readonly AppearancesCollection appearancesLarge = new AppearancesCollection();
        private string caption = "";
        private bool enabled = true;
        private bool visible = true;
        private string toolTipText = "";
        private Shortcut shortcut = Shortcut.None;

        public AppearancesCollection AppearancesSmall { get { return appearancesSmall; } }
        public AppearancesCollection AppearancesLarge { get { return appearancesLarge; } }
        public string Caption { get { return caption; } set { caption = value ?? ""; Apply(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Apply(); } }
        public bool Visible { get { return visible; } set { visible = value; Apply(); } }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value ?? ""; Apply(); } }
        public Shortcut Shortcut { get { return shortcut; } set { shortcut = value; Apply(); } }
        public object DescriptionOnMenu { get; set; }
        /// <summary>
        /// DisplayStyle, Spring, MergeOrder, MergeType, DescriptionOnMenu and ToolTipTitle are only
        /// stored and change nothing that is built; Width is read only for text box, combo box and
        /// hosted-control tools.
        /// </summary>
        public ToolDisplayStyle DisplayStyle { get; set; }
        public int MergeOrder { get; set; }
        public MenuMergeType MergeType { get; set; }
        public bool Spring { get; set; }
        public object Tag { get; set; }
        public string ToolTipTitle { get; set; }
        public int Width { get; set; }

        internal void Apply()
        {
            foreach (ToolStripItem item in Items.ToArray())
            {
                UltraToolbarsManager.ApplyProps(item);
            }
        }
    }

    public class InstanceProps
    {
        private readonly ToolBase tool;
        private bool isFirstInGroup;

        internal InstanceProps(ToolBase tool) { this.tool = tool; }

        /// <summary>
        /// DisplayStyle and Spring on an instance are only stored here; Width is read only when a
        /// text box, combo box or hosted control is built.
        /// </summary>
        public ToolDisplayStyle DisplayStyle { get; set; }
        public DefaultableBoolean Spring { get; set; }
        public int Width { get; set; }
        public bool IsFirstInGroup
        {
            get { return isFirstInGroup; }
            set
            {
                isFirstInGroup = value;
                UltraToolbarsManager m = tool.Manager;
                if (m != null) m.RequestBuild();
            }
        }
    }

    // A tool; the one in the manager's Tools is the root, those on toolbars and menus are instances sharing its SharedProps.
    public abstract class ToolBase
    {
        private SharedProps sharedProps;
        private InstanceProps instanceProps;
        internal ToolsCollectionBase Owner;

        protected ToolBase(string key) { Key = key ?? ""; }

        public string Key { get; private set; }
        public SharedProps SharedProps
        {
            get
            {
                ToolBase root = Root;
                return root != null ? root.SharedProps : (sharedProps ?? (sharedProps = new SharedProps()));
            }
        }
        public SharedProps SharedPropsInternal { get { return SharedProps; } }
        public InstanceProps InstanceProps { get { return instanceProps ?? (instanceProps = new InstanceProps(this)); } }
        public string CaptionResolved { get { return SharedProps.Caption.Length > 0 ? SharedProps.Caption : Key; } }
        public Shortcut ShortcutResolved { get { return SharedProps.Shortcut; } }

        internal UltraToolbarsManager Manager { get { return Owner == null ? null : Owner.Manager; } }

        internal ToolBase Root
        {
            get
            {
                UltraToolbarsManager m = Manager;
                if (m == null || Owner == m.Tools) return null;
                ToolBase root = m.Tools.Find(Key);
                return root == this ? null : root;
            }
        }

        internal ToolBase RootOrSelf { get { return Root ?? this; } }

        internal ToolBase CreateInstance()
        {
            ToolBase copy = (ToolBase)MemberwiseClone();
            copy.Owner = null;
            copy.sharedProps = null;
            copy.instanceProps = null;
            return copy;
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    public class OptionSet
    {
        public OptionSet() { }
        public OptionSet(string key) { Key = key; }
        public string Key { get; set; }
        public bool AllowAllUp { get; set; } = true;
    }

    public class OptionSetCollection : IEnumerable<OptionSet>
    {
        private readonly List<OptionSet> sets = new List<OptionSet>();
        public void Add(OptionSet optionSet) { sets.Add(optionSet); }
        public OptionSet this[string key] { get { return sets.FirstOrDefault(s => s.Key == key); } }
        public IEnumerator<OptionSet> GetEnumerator() { return sets.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return sets.GetEnumerator(); }
    }

    public class StateButtonTool : ToolBase
    {
        private bool isChecked;

        public StateButtonTool(string key) : base(key) { }
        public StateButtonTool(string key, string optionSetKey) : base(key) { OptionSetKey = optionSetKey; }

        public string OptionSetKey { get; set; }
        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

        public bool Checked
        {
            get { StateButtonTool root = Root as StateButtonTool; return root != null ? root.Checked : isChecked; }
            set
            {
                StateButtonTool root = Root as StateButtonTool;
                if (root != null)
                {
                    root.Checked = value;
                    return;
                }
                isChecked = value;
                UltraToolbarsManager m = Manager;
                if (value && m != null && !string.IsNullOrEmpty(OptionSetKey))
                {
                    foreach (StateButtonTool other in m.Tools.OfType<StateButtonTool>())
                    {
                        if (other != this && other.OptionSetKey == OptionSetKey && other.isChecked)
                        {
                            other.isChecked = false;
                            other.SharedProps.Apply();
                        }
                    }
                }
                SharedProps.Apply();
            }
        }
    }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }
    }

    public class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key) : base(key) { }
        public string ControlName { get; set; }
        public Control Control { get; set; }
    }

    public class TextBoxTool : ToolBase
    {
        private string text = "";
        internal bool Editing;

        public TextBoxTool(string key) : base(key) { }

        public string Text
        {
            get { return ((TextBoxTool)RootOrSelf).text; }
            set
            {
                TextBoxTool root = (TextBoxTool)RootOrSelf;
                root.text = value ?? "";
                foreach (ToolStripControlHost box in root.SharedProps.Items.OfType<ToolStripControlHost>())
                {
                    if (box.Control.Text != root.text) box.Control.Text = root.text;
                }
            }
        }

        public bool IsInEditMode { get { return ((TextBoxTool)RootOrSelf).Editing; } }
    }

    public class ComboBoxTool : ToolBase
    {
        private string text = "";

        public ComboBoxTool(string key) : base(key) { }

        public bool AutoComplete { get; set; }
        public ValueList ValueList { get; set; }
        /// <summary>
        /// Setting SelectedIndex or Text from code changes only the stored value in this stub, and
        /// a combo box already on a strip keeps showing what it had until the strips are rebuilt;
        /// in Infragistics the shown editor follows the new value.
        /// </summary>
        public int SelectedIndex { get; set; } = -1;

        public string Text
        {
            get { return ((ComboBoxTool)RootOrSelf).text; }
            set { ((ComboBoxTool)RootOrSelf).text = value ?? ""; }
        }

        public object Value
        {
            get
            {
                ComboBoxTool root = (ComboBoxTool)RootOrSelf;
                return root.ValueList != null && root.SelectedIndex >= 0 && root.SelectedIndex < root.ValueList.ValueListItems.Count
                    ? root.ValueList.ValueListItems[root.SelectedIndex].DataValue : null;
            }
        }
    }

    public class ListToolItem
    {
        private readonly Appearance appearance = new Appearance();

        public ListToolItem(string key, string text)
        {
            Key = key;
            Text = text;
        }

        public string Key { get; private set; }
        public string Text { get; set; }
        public Appearance Appearance { get { return appearance; } }
        public object Tag { get; set; }
    }

    public class ListToolItemsCollection : KeyedItems<ListToolItem>
    {
        public ListToolItemsCollection() : base(i => i.Key, "list tool item") { }

        public ListToolItem Add(string key, string text)
        {
            ListToolItem item = new ListToolItem(key, text);
            items.Add(item);
            return item;
        }

        public ListToolItem Insert(int index, string key, string text)
        {
            ListToolItem item = new ListToolItem(key, text);
            items.Insert(index, item);
            return item;
        }

        public void Remove(ListToolItem item) { items.Remove(item); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
        public void Clear() { items.Clear(); }
    }

    // A list of items shown in place in a menu; clicking one makes it the SelectedItem and raises ToolClick.
    public class ListTool : ToolBase
    {
        private readonly ListToolItemsCollection items = new ListToolItemsCollection();
        private ListToolItem selectedItem;

        public ListTool(string key) : base(key) { }

        public ListToolItemsCollection ListToolItems { get { return ((ListTool)RootOrSelf).items; } }
        public ListToolItem SelectedItem
        {
            get { return ((ListTool)RootOrSelf).selectedItem; }
            set { ((ListTool)RootOrSelf).selectedItem = value; }
        }
    }

    public class GalleryToolItem
    {
        public GalleryToolItem() { }
        public GalleryToolItem(string key, string title) { Key = key; Title = title; }
        public string Key { get; set; }
        public string Title { get; set; }
    }

    public class GalleryToolItemCollection : IEnumerable<GalleryToolItem>
    {
        private readonly List<GalleryToolItem> items = new List<GalleryToolItem>();
        public int Count { get { return items.Count; } }
        public void AddRange(GalleryToolItem[] newItems) { items.AddRange(newItems); }
        public IEnumerator<GalleryToolItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class PopupGalleryTool : ToolBase
    {
        private readonly GalleryToolItemCollection items = new GalleryToolItemCollection();

        public PopupGalleryTool(string key) : base(key) { }

        public ItemStyle ItemStyle { get; set; }
        public GalleryToolItemCollection Items { get { return ((PopupGalleryTool)RootOrSelf).items; } }
        public GalleryToolItemCollection ItemsInternal { get { return Items; } }
    }

    public class PopupMenuTool : ToolBase
    {
        private ToolsCollectionBase tools;
        private readonly ToolbarSettings settings = new ToolbarSettings();

        public PopupMenuTool(string key) : base(key) { }

        public ToolsCollectionBase Tools
        {
            get
            {
                PopupMenuTool root = Root as PopupMenuTool;
                if (root != null) return root.Tools;
                return tools ?? (tools = new ToolsCollectionBase(this));
            }
        }

        public ToolbarSettings Settings { get { return settings; } }

        public event BeforeToolDropdownEventHandler BeforeToolDropdown;

        internal bool RaiseBeforeToolDropdown(object sourceControl)
        {
            PopupMenuTool root = (PopupMenuTool)RootOrSelf;
            BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(root, sourceControl);
            if (root.BeforeToolDropdown != null) root.BeforeToolDropdown(root, e);
            return !e.Cancel;
        }
    }

    /// <summary>
    /// None of these settings is read when the strips are built, so they change nothing in this
    /// stub, unlike Infragistics, which applies them to the toolbars.
    /// </summary>
    public class ToolbarSettingsBase
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public TextPlacement CaptionPlacement { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
    }

    /// <summary>
    /// The docking, floating, grab handle, appearance, side strip and popup settings are only
    /// stored: the strips this stub builds never float or dock at another edge, and their grips are
    /// always hidden.
    /// </summary>
    public class ToolbarSettings : ToolbarSettingsBase
    {
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public Appearance Appearance { get; set; }
        public GrabHandleStyle GrabHandleStyle { get; set; }
        public DefaultableBoolean IsSideStripVisible { get; set; }
        public PopupStyle PopupStyle { get; set; }
        public Appearance SideStripAppearance { get; set; }
    }

    // Tools in order; the manager's collection holds the roots, others hold instances made from them by key.
    public class ToolsCollectionBase : IEnumerable<ToolBase>
    {
        private readonly List<ToolBase> tools = new List<ToolBase>();
        private readonly object owner;

        internal ToolsCollectionBase(object owner) { this.owner = owner; }

        internal UltraToolbarsManager Manager
        {
            get
            {
                UltraToolbarsManager m = owner as UltraToolbarsManager;
                if (m != null) return m;
                UltraToolbar bar = owner as UltraToolbar;
                if (bar != null) return bar.Manager;
                ToolBase tool = owner as ToolBase;
                return tool == null ? null : tool.Manager;
            }
        }

        public int Count { get { return tools.Count; } }
        public ToolBase this[int index] { get { return tools[index]; } }
        public ToolBase this[string key]
        {
            get
            {
                ToolBase tool = Find(key);
                if (tool == null) throw new KeyNotFoundException("No tool with key '" + key + "'.");
                return tool;
            }
        }

        internal ToolBase Find(string key)
        {
            return tools.FirstOrDefault(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        public bool Exists(string key) { return Find(key) != null; }

        public int IndexOf(string key) { return tools.FindIndex(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public int IndexOf(ToolBase tool) { return tools.IndexOf(tool); }

        public void Add(ToolBase tool) { Insert(tools.Count, tool); }

        public void AddRange(ToolBase[] newTools)
        {
            foreach (ToolBase tool in newTools)
            {
                Insert(tools.Count, tool);
            }
        }

        public ToolBase AddTool(string key) { return InsertTool(tools.Count, key); }

        // Adds an instance of the manager's tool with this key.
        public ToolBase InsertTool(int index, string key)
        {
            UltraToolbarsManager m = Manager;
            if (m == null) throw new InvalidOperationException("The tools collection is not attached to a toolbars manager.");
            ToolBase instance = m.Tools[key].CreateInstance();
            Insert(index, instance);
            return instance;
        }

        public void Remove(ToolBase tool)
        {
            if (tools.Remove(tool)) Changed();
        }

        public void Clear()
        {
            tools.Clear();
            Changed();
        }

        private void Insert(int index, ToolBase tool)
        {
            if (owner is UltraToolbarsManager && Exists(tool.Key)) throw new ArgumentException("A tool with key '" + tool.Key + "' already exists.");
            if (tool.Owner == null) tool.Owner = this;
            if (owner is UltraToolbarsManager) tool.Owner = this;
            tools.Insert(index, tool);
            Changed();
        }

        private void Changed()
        {
            UltraToolbarsManager m = Manager;
            if (m != null) m.RequestBuild();
        }

        public IEnumerator<ToolBase> GetEnumerator() { return tools.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return tools.GetEnumerator(); }
    }

    public class ToolsCollection : ToolsCollectionBase
    {
        internal ToolsCollection(object owner) : base(owner) { }
    }

    public class UltraToolbar
    {
        private readonly ToolsCollection tools;
        private readonly ToolbarSettings settings = new ToolbarSettings();
        private bool visible = true;
        internal UltraToolbarsManager Manager;

        public UltraToolbar() : this("") { }
        public UltraToolbar(string key)
        {
            Key = key;
            Text = key;
            tools = new ToolsCollection(this);
        }

        public string Key { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// DockedRow and DockedColumn only set the order of the strips within the top dock area;
        /// FloatingLocation and FloatingSize are never read, because no toolbar floats in this
        /// stub.
        /// </summary>
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool IsStockToolbar { get; set; }
        public bool ShowInToolbarList { get; set; }
        public ToolbarSettings Settings { get { return settings; } }
        public ToolsCollection NonInheritedTools { get { return tools; } }
        public ToolsCollectionBase Tools { get { return tools; } }
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (Manager != null) Manager.RequestBuild();
            }
        }
    }

    public class UltraToolbarsCollection : KeyedItems<UltraToolbar>
    {
        private readonly UltraToolbarsManager manager;

        internal UltraToolbarsCollection(UltraToolbarsManager manager) : base(b => b.Key, "toolbar") { this.manager = manager; }

        public void AddRange(UltraToolbar[] newBars)
        {
            foreach (UltraToolbar bar in newBars)
            {
                bar.Manager = manager;
                items.Add(bar);
            }
            manager.RequestBuild();
        }
    }

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem)
        {
            Tool = tool;
            ListToolItem = listToolItem;
        }
        public ToolBase Tool { get; private set; }
        public ListToolItem ListToolItem { get; private set; }
    }

    public class BeforeToolDropdownEventArgs : CancelEventArgs
    {
        public BeforeToolDropdownEventArgs(ToolBase tool, object sourceControl)
        {
            Tool = tool;
            SourceControl = sourceControl;
        }
        public ToolBase Tool { get; private set; }
        public object SourceControl { get; private set; }
    }

    public class BeforeShortcutKeyProcessedEventArgs : CancelEventArgs
    {
        public BeforeShortcutKeyProcessedEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public class ToolKeyPressEventArgs : EventArgs
    {
        public ToolKeyPressEventArgs(ToolBase tool, char keyChar)
        {
            Tool = tool;
            KeyChar = keyChar;
        }
        public ToolBase Tool { get; private set; }
        public char KeyChar { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
    public delegate void BeforeShortcutKeyProcessedEventHandler(object sender, BeforeShortcutKeyProcessedEventArgs e);
    public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);

    // A strip along one edge of the container; the top one holds the manager's toolbars.
    public class UltraToolbarsDockArea : Control
    {
        private DockedPosition dockedPosition;
        private UltraToolbarsManager manager;

        public UltraToolbarsDockArea()
        {
            Dock = DockStyle.Top;
            Height = 0;
        }

        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                switch (value)
                {
                    case DockedPosition.Left: Dock = DockStyle.Left; break;
                    case DockedPosition.Right: Dock = DockStyle.Right; break;
                    case DockedPosition.Bottom: Dock = DockStyle.Bottom; break;
                    case DockedPosition.Top: Dock = DockStyle.Top; break;
                    default: Dock = DockStyle.None; break;
                }
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set
            {
                if (manager != null) manager.DockAreas.Remove(this);
                manager = value;
                if (manager != null)
                {
                    manager.DockAreas.Add(this);
                    manager.RequestBuild();
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (manager != null && manager.TopArea == this) manager.Build();
        }
    }

    // Keeps the tools and toolbars; builds a MenuStrip (main menu bar) or ToolStrip per toolbar and raises ToolClick for clicks and shortcuts.
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();
        private readonly ToolsCollectionBase tools;
        private readonly UltraToolbarsCollection toolbars;
        private readonly ToolbarSettingsBase toolbarSettings = new ToolbarSettingsBase();
        private readonly OptionSetCollection optionSets = new OptionSetCollection();
        private Control container;
        private UltraToolbarsDockArea ownArea;
        private ShortcutFilter filter;
        private int updating;
        private bool buildPosted;

        public UltraToolbarsManager()
        {
            tools = new ToolsCollectionBase(this);
            toolbars = new UltraToolbarsCollection(this);
        }

        public UltraToolbarsManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        /// <summary>
        /// Appearance, ImageListSmall, ImageTransparentColor, LockToolbars, MdiMergeable,
        /// MenuAnimationStyle, the customization options and Style are only stored here.
        /// Infragistics uses them to draw tool images and the toolbar style, to lock toolbars and
        /// to merge a child form's toolbars into the parent's, and none of this happens in the
        /// stub.
        /// </summary>
        public Appearance Appearance { get; set; }
        public int DesignerFlags { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public ImageList ImageListSmall { get; set; }
        public Color ImageTransparentColor { get; set; }
        public bool LockToolbars { get; set; }
        public bool MdiMergeable { get; set; }
        public MenuAnimationStyle MenuAnimationStyle { get; set; }
        public OptionSetCollection OptionSets { get { return optionSets; } }
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
        public ToolbarStyle Style { get; set; }
        public ToolbarSettingsBase ToolbarSettings { get { return toolbarSettings; } }
        public UltraToolbarsCollection Toolbars { get { return toolbars; } }
        public ToolsCollectionBase Tools { get { return tools; } }

        public Control DockWithinContainer
        {
            get { return container; }
            set
            {
                if (container != null) container.HandleCreated -= Container_HandleCreated;
                container = value;
                if (container != null)
                {
                    container.HandleCreated += Container_HandleCreated;
                    if (filter == null)
                    {
                        filter = new ShortcutFilter(this);
                        Application.AddMessageFilter(filter);
                    }
                }
            }
        }

        public event ToolClickEventHandler ToolClick;
        public event BeforeShortcutKeyProcessedEventHandler BeforeShortcutKeyProcessed;
        public event ToolKeyPressEventHandler ToolKeyPress;

        public void BeginInit() { updating++; }
        public void EndInit() { EndUpdate(); }
        public void BeginUpdate() { updating++; }

        public void EndUpdate()
        {
            if (updating > 0) updating--;
            if (updating == 0) RequestBuild();
        }

        internal UltraToolbarsDockArea TopArea
        {
            get { return DockAreas.FirstOrDefault(a => a.DockedPosition == DockedPosition.Top && !a.IsDisposed); }
        }

        private void Container_HandleCreated(object sender, EventArgs e)
        {
            if (TopArea == null && toolbars.Count > 0)
            {
                ownArea = new UltraToolbarsDockArea();
                ownArea.Name = "_" + container.Name + "_Toolbars_Dock_Area_Top";
                ownArea.ToolbarsManager = this;
                container.Controls.Add(ownArea);
            }
        }

        // Rebuilds the strips once the pending changes are in (at once if nothing is shown yet).
        internal void RequestBuild()
        {
            UltraToolbarsDockArea area = TopArea;
            if (updating > 0 || area == null || !area.IsHandleCreated || buildPosted) return;
            buildPosted = true;
            area.BeginInvoke((MethodInvoker)Build);
        }

        internal void Build()
        {
            buildPosted = false;
            UltraToolbarsDockArea area = TopArea;
            if (area == null) return;
            foreach (ToolBase tool in tools)
            {
                tool.SharedProps.Items.Clear();
            }
            area.SuspendLayout();
            foreach (ToolStrip old in area.Controls.OfType<ToolStrip>().ToList())
            {
                area.Controls.Remove(old);
                foreach (FixedWidthHost host in old.Items.OfType<FixedWidthHost>().ToList())
                {
                    old.Items.Remove(host);
                    if (host.OwnsControl) host.Dispose();
                }
                old.Items.Clear();
                old.Dispose();
            }
            int height = 0;
            // Every visible toolbar is built into the top dock area, one strip to a row, and the
            // strips are stacked in the Controls collection in reverse order, so the lowest
            // DockedRow ends up at the top. Infragistics instead places each toolbar in the dock
            // area it is docked to and can put several toolbars on one row.
            foreach (UltraToolbar bar in toolbars.Where(b => b.Visible).OrderByDescending(b => b.DockedRow).ThenByDescending(b => b.DockedColumn))
            {
                ToolStrip strip = bar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                strip.Name = bar.Key;
                strip.Text = bar.Text;
                strip.Dock = DockStyle.Top;
                strip.GripStyle = ToolStripGripStyle.Hidden;
                AddItems(strip.Items, bar.Tools, bar.IsMainMenuBar, false);
                area.Controls.Add(strip);
                height += strip.PreferredSize.Height;
            }
            area.Height = height;
            area.ResumeLayout(true);
        }

        private void AddItems(ToolStripItemCollection items, ToolsCollectionBase source, bool inMenu, bool inDropDown)
        {
            foreach (ToolBase tool in source)
            {
                if (tool.InstanceProps.IsFirstInGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                ListTool list = tool as ListTool;
                if (list != null && inDropDown)
                {
                    foreach (ListToolItem li in list.ListToolItems)
                    {
                        ListToolItem current = li;
                        ToolStripMenuItem mi = new ToolStripMenuItem(li.Text);
                        mi.Name = li.Key;
                        mi.Click += (s, e) => { list.SelectedItem = current; OnToolClick(list, current); };
                        items.Add(mi);
                    }
                    continue;
                }
                items.Add(CreateItem(tool, inMenu));
            }
        }

        private ToolStripItem CreateItem(ToolBase tool, bool inMenu)
        {
            ToolStripItem item;
            PopupMenuTool popup = tool as PopupMenuTool;
            if (popup != null || tool is ListTool || tool is PopupGalleryTool)
            {
                ToolStripDropDownItem dd = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                FillDropDown(dd, tool);
                dd.DropDownOpening += (s, e) =>
                {
                    if (popup != null && !popup.RaiseBeforeToolDropdown(dd.Owner)) return;
                    FillDropDown(dd, tool);
                };
                item = dd;
            }
            else if (tool is TextBoxTool)
            {
                TextBoxTool tb = (TextBoxTool)tool;
                TextBox box = new TextBox();
                box.Text = tb.Text;
                box.TextChanged += (s, e) => tb.Text = box.Text;
                box.Enter += (s, e) => ((TextBoxTool)tb.RootOrSelf).Editing = true;
                box.Leave += (s, e) => ((TextBoxTool)tb.RootOrSelf).Editing = false;
                box.KeyPress += (s, e) =>
                {
                    ToolKeyPressEventArgs args = new ToolKeyPressEventArgs(tb, e.KeyChar);
                    if (ToolKeyPress != null) ToolKeyPress(this, args);
                    e.Handled = args.Handled;
                };
                item = new FixedWidthHost(box, ToolWidth(tool, 100), true);
            }
            else if (tool is ComboBoxTool)
            {
                ComboBoxTool cb = (ComboBoxTool)tool;
                ToolStripComboBox combo = new ToolStripComboBox();
                if (cb.ValueList != null)
                {
                    foreach (ValueListItem vli in cb.ValueList.ValueListItems)
                    {
                        combo.Items.Add(vli.DisplayText);
                    }
                }
                combo.AutoSize = false;
                combo.Width = ToolWidth(tool, 120);
                combo.Text = cb.Text;
                combo.SelectedIndexChanged += (s, e) =>
                {
                    ((ComboBoxTool)cb.RootOrSelf).SelectedIndex = combo.SelectedIndex;
                    cb.Text = combo.Text;
                };
                item = combo;
            }
            else if (tool is LabelTool)
            {
                item = new ToolStripLabel();
            }
            else if (tool is ControlContainerTool)
            {
                Control control = FindControl((ControlContainerTool)tool);
                if (control != null)
                {
                    item = new FixedWidthHost(control, ToolWidth(tool, control.Width), false);
                }
                else
                {
                    item = new ToolStripLabel();
                }
            }
            else
            {
                item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                item.Click += (s, e) =>
                {
                    StateButtonTool state = tool as StateButtonTool;
                    if (state != null) state.Checked = !state.Checked || !AllowAllUp(state);
                    OnToolClick(tool, null);
                };
            }
            item.Name = tool.Key;
            item.Tag = tool;
            tool.SharedProps.Items.Add(item);
            ApplyProps(item);
            return item;
        }

        private static int ToolWidth(ToolBase tool, int fallback)
        {
            int width = tool.InstanceProps.Width > 0 ? tool.InstanceProps.Width : tool.SharedProps.Width;
            return width > 0 ? width : fallback;
        }

        private bool AllowAllUp(StateButtonTool state)
        {
            if (string.IsNullOrEmpty(state.OptionSetKey)) return true;
            OptionSet set = optionSets[state.OptionSetKey];
            return set == null || set.AllowAllUp;
        }

        private void FillDropDown(ToolStripDropDownItem dd, ToolBase tool)
        {
            Detach(dd.DropDownItems);
            dd.DropDownItems.Clear();
            PopupMenuTool popup = tool as PopupMenuTool;
            if (popup != null)
            {
                AddItems(dd.DropDownItems, popup.Tools, true, true);
                return;
            }
            ListTool list = tool as ListTool;
            if (list != null)
            {
                AddItems(dd.DropDownItems, new ToolsCollectionBase(null) { list }, true, true);
                return;
            }
            foreach (GalleryToolItem gi in ((PopupGalleryTool)tool).Items)
            {
                ToolStripMenuItem mi = new ToolStripMenuItem(gi.Title ?? gi.Key);
                mi.Click += (s, e) => OnToolClick(tool, null);
                dd.DropDownItems.Add(mi);
            }
        }

        private static void Detach(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                ToolBase tool = item.Tag as ToolBase;
                if (tool != null) tool.SharedProps.Items.Remove(item);
                ToolStripDropDownItem dd = item as ToolStripDropDownItem;
                if (dd != null) Detach(dd.DropDownItems);
            }
        }

        private Control FindControl(ControlContainerTool tool)
        {
            ControlContainerTool root = (ControlContainerTool)tool.RootOrSelf;
            if (root.Control != null) return root.Control;
            string name = tool.ControlName ?? root.ControlName;
            if (string.IsNullOrEmpty(name) || container == null) return null;
            Control top = container.FindForm() ?? container;
            Control[] found = top.Controls.Find(name, true);
            if (found.Length > 0) root.Control = found[0];
            return root.Control;
        }

        internal static void ApplyProps(ToolStripItem item)
        {
            ToolBase tool = (ToolBase)item.Tag;
            SharedProps sp = tool.SharedProps;
            if (!(item is ToolStripControlHost)) item.Text = sp.Caption;
            item.Enabled = sp.Enabled;
            if (item.Available != sp.Visible)
            {
                item.Available = sp.Visible;
                if (item.Owner != null) item.Owner.PerformLayout();
            }
            item.ToolTipText = sp.ToolTipText;
            ToolStripMenuItem mi = item as ToolStripMenuItem;
            if (mi != null && sp.Shortcut != Shortcut.None) mi.ShortcutKeyDisplayString = TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)sp.Shortcut);
            StateButtonTool state = tool as StateButtonTool;
            if (state != null)
            {
                if (mi != null) mi.Checked = state.Checked;
                ToolStripButton button = item as ToolStripButton;
                if (button != null) button.Checked = state.Checked;
            }
        }

        internal void OnToolClick(ToolBase tool, ListToolItem listToolItem)
        {
            if (ToolClick != null) ToolClick(this, new ToolClickEventArgs(tool, listToolItem));
        }

        // A tool's shortcut pressed anywhere in the container's form (while the container shows) clicks that tool.
        private bool ProcessShortcut(Keys keyData, Control target)
        {
            if (container == null || target == null || !container.Visible) return false;
            Form form = container.FindForm();
            if (form == null || target.FindForm() != form) return false;
            ToolBase tool = tools.FirstOrDefault(t => t.SharedProps.Shortcut != Shortcut.None && (Keys)t.SharedProps.Shortcut == keyData
                && t.SharedProps.Enabled && t.SharedProps.Visible && !(t is PopupMenuTool));
            if (tool == null) return false;
            BeforeShortcutKeyProcessedEventArgs e = new BeforeShortcutKeyProcessedEventArgs(tool);
            if (BeforeShortcutKeyProcessed != null) BeforeShortcutKeyProcessed(this, e);
            if (e.Cancel) return false;
            StateButtonTool state = tool as StateButtonTool;
            if (state != null) state.Checked = !state.Checked || !AllowAllUp(state);
            OnToolClick(tool, null);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (filter != null)
            {
                Application.RemoveMessageFilter(filter);
                filter = null;
            }
            if (container != null) container.HandleCreated -= Container_HandleCreated;
            base.Dispose(disposing);
        }

        // Hosts a control at the tool's width (a hosted TextBox would otherwise ask for almost none).
        // It disposes only a control it made, and never from the finalizer; a container tool's control stays with its form.
        private sealed class FixedWidthHost : ToolStripControlHost
        {
            private readonly int width;

            public FixedWidthHost(Control control, int width, bool ownsControl) : base(control)
            {
                this.width = width;
                OwnsControl = ownsControl;
            }

            public bool OwnsControl { get; private set; }

            protected override void Dispose(bool disposing)
            {
                if (disposing && OwnsControl) base.Dispose(true);
            }

            public override Size GetPreferredSize(Size constrainingSize)
            {
                return new Size(width, base.GetPreferredSize(constrainingSize).Height);
            }
        }

        private sealed class ShortcutFilter : IMessageFilter
        {
            private readonly UltraToolbarsManager manager;

            public ShortcutFilter(UltraToolbarsManager manager) { this.manager = manager; }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x100 && m.Msg != 0x104) return false;
                Keys keyData = (Keys)(int)(long)m.WParam | Control.ModifierKeys;
                return manager.ProcessShortcut(keyData, Control.FromChildHandle(m.HWnd));
            }
        }
    }
}
