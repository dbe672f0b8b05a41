// Stand-in for Infragistics.Win.UltraWinTabbedMdi: each MDI child of the parent form gets a tab (a button on a strip) and a key.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public class MdiTab
    {
        internal ToolStripButton Button;

        internal MdiTab(Form form)
        {
            Form = form;
            Key = "";
        }

        public string Key { get; set; }
        public Form Form { get; private set; }
        public string Text { get { return Form.Text; } }

        // A tab's form made before it joined the parent can still be hidden; activating the tab shows it.
        public void Activate()
        {
            if (!Form.Visible) Form.Show();
            Form.Activate();
        }
        public void Close() { Form.Close(); }
    }

    public class UltraTabbedMdiManager : Component
    {
        private readonly List<MdiTab> tabs = new List<MdiTab>();
        private readonly ToolStrip strip = new ToolStrip();
        private Form mdiParent;

        public UltraTabbedMdiManager()
        {
            strip.Name = "MdiTabStrip";
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.Dock = DockStyle.Top;
        }

        public UltraTabbedMdiManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate -= MdiParent_MdiChildActivate;
                    mdiParent.Controls.Remove(strip);
                }
                mdiParent = value;
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate += MdiParent_MdiChildActivate;
                    mdiParent.Controls.Add(strip);
                }
            }
        }

        public MdiTab ActiveTab
        {
            get { return mdiParent == null || mdiParent.ActiveMdiChild == null ? null : TabFromForm(mdiParent.ActiveMdiChild); }
        }

        public IList<MdiTab> Tabs { get { return tabs.AsReadOnly(); } }

        // The tab of an MDI child of the parent form, made when first asked for.
        public MdiTab TabFromForm(Form form)
        {
            if (form == null) return null;
            MdiTab tab = tabs.FirstOrDefault(t => t.Form == form);
            if (tab != null || form.MdiParent != mdiParent || mdiParent == null) return tab;
            // Each tab here is a plain button on a ToolStrip docked at the top of the parent, and
            // its form is maximized inside the parent; Infragistics draws its own tab area and
            // arranges the child forms in tab groups.
            tab = new MdiTab(form);
            tab.Button = new ToolStripButton(form.Text);
            tab.Button.Click += (s, e) => tab.Activate();
            form.TextChanged += (s, e) => tab.Button.Text = form.Text;
            form.FormClosed += (s, e) =>
            {
                tabs.Remove(tab);
                strip.Items.Remove(tab.Button);
            };
            tabs.Add(tab);
            strip.Items.Add(tab.Button);
            form.WindowState = FormWindowState.Maximized;
            return tab;
        }

        public MdiTab TabFromKey(string key)
        {
            return tabs.FirstOrDefault(t => t.Key == key);
        }

        // All tabs with this key, or null when there is none.
        public MdiTab[] TabsFromKey(string key)
        {
            MdiTab[] found = tabs.Where(t => t.Key == key).ToArray();
            return found.Length == 0 ? null : found;
        }

        private void MdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            MdiTab active = ActiveTab;
            foreach (MdiTab tab in tabs)
            {
                tab.Button.Checked = tab == active;
            }
        }
    }
}
