// Stand-in for Infragistics.Win.UltraWinTabControl: a strip of tab buttons over the selected tab's page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum ViewStyle { Default, Standard, VisualStudio, VisualStudio2005, Office2003, Office2007 }

    public class UltraTabPageControl : Panel
    {
        public UltraTabPageControl()
        {
            Dock = DockStyle.Fill;
        }

        public UltraTab Tab { get; internal set; }
    }

    // Its controls show on whichever tab is selected.
    public class UltraTabSharedControlsPage : Panel
    {
        public UltraTabSharedControlsPage()
        {
            Visible = false;
        }
    }

    public class UltraTab
    {
        private string text = "";
        private bool visible = true;
        private bool enabled = true;
        private UltraTabPageControl tabPage;
        internal UltraTabControl Control;
        internal ToolStripButton Button;
        internal int Order;

        public UltraTab() { }
        public UltraTab(string key, string text)
        {
            Key = key;
            this.text = text ?? "";
        }

        public string Key { get; set; }
        public object Tag { get; set; }
        public int Index { get { return Control == null ? -1 : Control.Tabs.IndexOf(this); } }
        public string Text { get { return text; } set { text = value ?? ""; Refresh(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Refresh(); } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Refresh();
                if (!value && Control != null && Control.SelectedTab == this) Control.SelectOtherThan(this);
            }
        }

        public UltraTabPageControl TabPage
        {
            get { return tabPage; }
            set
            {
                tabPage = value;
                if (tabPage != null) tabPage.Tab = this;
                if (Control != null) Control.AttachPage(this);
            }
        }

        public bool Selected
        {
            get { return Control != null && Control.SelectedTab == this; }
            set
            {
                if (value && Control != null) Control.SelectedTab = this;
            }
        }

        public bool IsInView { get { return visible && Button != null && !Button.IsOnOverflow; } }

        public void EnsureTabInView()
        {
            if (Control != null && !IsInView) Control.BringIntoView(this);
        }

        private void Refresh()
        {
            if (Button == null) return;
            Button.Text = text;
            Button.Enabled = enabled;
            Button.Available = visible;
        }
    }

    public class UltraTabsCollection : KeyedItems<UltraTab>
    {
        private readonly UltraTabControl control;

        internal UltraTabsCollection(UltraTabControl control) : base(t => t.Key, "tab") { this.control = control; }

        public int IndexOf(UltraTab tab) { return items.IndexOf(tab); }

        public UltraTab Add(string key, string text)
        {
            UltraTab tab = new UltraTab(key, text);
            AddRange(new UltraTab[] { tab });
            return tab;
        }

        public void AddRange(UltraTab[] newTabs)
        {
            foreach (UltraTab tab in newTabs)
            {
                tab.Control = control;
                tab.Order = items.Count;
                items.Add(tab);
                control.AttachPage(tab);
            }
            control.TabsChanged();
        }

        internal void Sort() { items.Sort((a, b) => a.Order.CompareTo(b.Order)); }
    }

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab tab, UltraTab previousSelectedTab)
        {
            Tab = tab;
            PreviousSelectedTab = previousSelectedTab;
        }
        public UltraTab Tab { get; private set; }
        public UltraTab PreviousSelectedTab { get; private set; }
    }

    public class SelectedTabChangingEventArgs : CancelEventArgs
    {
        public SelectedTabChangingEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; private set; }
    }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
    public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);

    // Tab buttons along the top; only the selected tab's page is visible. Selecting by click or code raises Changing (cancellable) then Changed.
    public class UltraTabControl : Control, ISupportInitialize
    {
        private readonly ToolStrip header = new ToolStrip();
        private readonly UltraTabsCollection tabs;
        private readonly List<Control> sharedControls = new List<Control>();
        private UltraTab selectedTab;
        private UltraTabSharedControlsPage sharedPage;

        public UltraTabControl()
        {
            tabs = new UltraTabsCollection(this);
            header.Name = "TabHeader";
            header.GripStyle = ToolStripGripStyle.Hidden;
            header.Dock = DockStyle.None;
            header.AutoSize = false;
            header.Height = 25;
            Controls.Add(header);
        }

        public UltraTabsCollection Tabs { get { return tabs; } }
        public ViewStyle ViewStyle { get; set; }
        public DefaultableBoolean ShowTabListButton { get; set; }
        public Appearance SelectedTabAppearance { get; set; }
        public UltraTab ActiveTab { get { return selectedTab; } }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return sharedPage; }
            set
            {
                sharedPage = value;
                if (sharedPage != null && !Controls.Contains(sharedPage)) Controls.Add(sharedPage);
            }
        }

        public UltraTab SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (value == selectedTab || value == null) return;
                SelectedTabChangingEventArgs changing = new SelectedTabChangingEventArgs(value);
                OnSelectedTabChanging(changing);
                if (changing.Cancel)
                {
                    UpdateHeader();
                    return;
                }
                UltraTab previous = selectedTab;
                selectedTab = value;
                ShowSelected();
                OnSelectedTabChanged(new SelectedTabChangedEventArgs(value, previous));
            }
        }

        public event SelectedTabChangingEventHandler SelectedTabChanging;
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public void BeginInit() { }
        public void EndInit() { TabsChanged(); }

        public void RestoreTabOrder()
        {
            tabs.Sort();
            TabsChanged();
        }

        protected virtual void OnSelectedTabChanging(SelectedTabChangingEventArgs e)
        {
            if (SelectedTabChanging != null) SelectedTabChanging(this, e);
        }

        protected virtual void OnSelectedTabChanged(SelectedTabChangedEventArgs e)
        {
            if (SelectedTabChanged != null) SelectedTabChanged(this, e);
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                return new Rectangle(r.X, r.Y + header.Height, r.Width, Math.Max(0, r.Height - header.Height));
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            header.SetBounds(0, 0, ClientSize.Width, header.Height);
            base.OnLayout(levent);
        }

        internal void AttachPage(UltraTab tab)
        {
            UltraTabPageControl page = tab.TabPage;
            if (page == null) return;
            page.Dock = DockStyle.Fill;
            page.Visible = tab == selectedTab;
            if (!Controls.Contains(page)) Controls.Add(page);
        }

        // Rebuilds the buttons; the first visible tab is selected quietly when none is.
        internal void TabsChanged()
        {
            header.SuspendLayout();
            header.Items.Clear();
            foreach (UltraTab tab in tabs)
            {
                UltraTab current = tab;
                ToolStripButton button = new ToolStripButton(tab.Text);
                button.Name = tab.Key;
                button.Tag = tab;
                button.Enabled = tab.Enabled;
                button.Available = tab.Visible;
                button.Click += (s, e) => SelectedTab = current;
                tab.Button = button;
                header.Items.Add(button);
            }
            header.ResumeLayout();
            if (selectedTab == null || !tabs.Contains(selectedTab))
            {
                selectedTab = tabs.FirstOrDefault(t => t.Visible);
            }
            ShowSelected();
        }

        internal void SelectOtherThan(UltraTab tab)
        {
            UltraTab next = tabs.FirstOrDefault(t => t != tab && t.Visible);
            if (next != null) SelectedTab = next;
        }

        internal void BringIntoView(UltraTab tab)
        {
            header.Items.Remove(tab.Button);
            header.Items.Insert(0, tab.Button);
        }

        private void UpdateHeader()
        {
            foreach (UltraTab tab in tabs)
            {
                if (tab.Button != null) tab.Button.Checked = tab == selectedTab;
            }
        }

        private void ShowSelected()
        {
            UpdateHeader();
            if (sharedPage != null && sharedControls.Count == 0) sharedControls.AddRange(sharedPage.Controls.Cast<Control>());
            foreach (UltraTab tab in tabs)
            {
                if (tab.TabPage != null && tab != selectedTab) tab.TabPage.Visible = false;
            }
            if (selectedTab != null && selectedTab.TabPage != null)
            {
                foreach (Control c in sharedControls)
                {
                    c.Parent = selectedTab.TabPage;
                }
                selectedTab.TabPage.Visible = true;
            }
        }
    }
}
