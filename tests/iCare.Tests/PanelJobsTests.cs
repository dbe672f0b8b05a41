using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static GalvoZa.iCare.Tests.ProgramFixture;

namespace GalvoZa.iCare.Tests
{
    /// <summary>
    /// The panel window's jobs (jobs.md section B, jobs 6-22), run from the main window through
    /// the panel window's own tools, checked on screen and on the stand-in server.
    /// </summary>
    [Collection("Program")]
    public class PanelJobsTests
    {
        #region Helpers
        private static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        private static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(o, args);
        }

        private static DataTable Rpc(string rpc)
        {
            return OnUi(MainWindow, () => iCareDocumentManager.Current.RPMSDataTable(rpc, "T"));
        }

        private static DPanelView FindView(int owner, int ien)
        {
            return OpenForms().OfType<DPanelView>().FirstOrDefault(v => !v.IsDisposed && v.Panel.Owner == owner && v.Panel.PanelIEN == ien);
        }

        /// <summary>Selects the panel's row in the main window's panel list and clicks Open, as a person does.</summary>
        private static DPanelView OpenPanel(int owner, int ien)
        {
            DPanelView view = FindView(owner, ien);
            if (view != null) return view;
            mdiPanelList list = OnUi(MainWindow, () => (mdiPanelList)MainWindow.ultraMDIDiCareMain.TabFromKey("PanelList").Form);
            OnUi(list, () =>
            {
                list.ugdPanelList.Selected.Rows.Clear();
                foreach (UltraGridRow r in list.ugdPanelList.Rows)
                {
                    if (r.Cells["OWNER"].Value.ToString() == owner.ToString() && r.Cells["PANEL_IEN"].Value.ToString() == ien.ToString())
                    {
                        r.Selected = true;
                    }
                }
                Click(list, "Open");
            });
            WaitUntil(() => FindView(owner, ien) != null, 60);
            view = FindView(owner, ien);
            WaitUntil(() => OnUi(view, () => view.Visible && !Get<System.ComponentModel.BackgroundWorker>(view, "bw1").IsBusy), 60);
            return view;
        }

        /// <summary>Clicks the toolbar or menu item built for the tool key (on the UI thread), as the stand-in's strips do.</summary>
        private static void Click(Control form, string key, UltraToolbarsManager utbm = null)
        {
            ToolStripItem item = Items(form).FirstOrDefault(i => i.Name == key && i.Tag is ToolBase
                && (utbm == null || utbm.Tools.Exists(key) && ((ToolBase)i.Tag).SharedProps == utbm.Tools[key].SharedProps));
            Assert.True(item != null, "No item for tool " + key);
            Assert.True(item.Enabled, "Tool " + key + " is disabled");
            item.PerformClick();
        }

        /// <summary>Starts a click that opens a modal dialog; the dialog is answered from the test thread.</summary>
        private static void BeginClick(Control form, string key, UltraToolbarsManager utbm = null)
        {
            form.BeginInvoke((MethodInvoker)(() => Click(form, key, utbm)));
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Items(Control c)
        {
            foreach (Control child in c.Controls)
            {
                ToolStrip strip = child as ToolStrip;
                if (strip != null)
                {
                    foreach (ToolStripItem i in Items(strip.Items)) yield return i;
                }
                foreach (ToolStripItem i in Items(child)) yield return i;
            }
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                ToolStripDropDownItem dd = i as ToolStripDropDownItem;
                if (dd != null)
                {
                    foreach (ToolStripItem j in Items(dd.DropDownItems)) yield return j;
                }
            }
        }

        private static UltraGrid Grid(DPanelView v, string name)
        {
            return Get<UltraGrid>(v, name);
        }

        private static string[] Column(UltraGrid g, string col)
        {
            return OnUi(g, () => g.Rows.Cast<UltraGridRow>().Where(r => !r.IsFilteredOut).Select(r => r.Cells[col].Text).ToArray());
        }

        private static void SelectTab(DPanelView v, string key, string subKey = null)
        {
            OnUi(v, () =>
            {
                UltraTabControl utc = Get<UltraTabControl>(v, "utcPanelView");
                utc.SelectedTab = utc.Tabs[key];
                if (subKey != null)
                {
                    UltraTabControl utcReg = Get<UltraTabControl>(v, "utcRegister");
                    utcReg.SelectedTab = utcReg.Tabs[subKey];
                }
            });
            WaitIdle(v);
        }

        private static void WaitIdle(DPanelView v)
        {
            WaitUntil(() => OnUi(v, () => !Get<System.ComponentModel.BackgroundWorker>(v, "bw1").IsBusy), 60);
            OnUi(v, () => Application.DoEvents());
        }

        private static void SelectRows(UltraGrid g, string col, params string[] values)
        {
            OnUi(g, () =>
            {
                g.Selected.Rows.Clear();
                foreach (UltraGridRow r in g.Rows)
                {
                    if (values.Contains(r.Cells[col].Text)) r.Selected = true;
                }
            });
        }
        #endregion

        [Fact]
        public void Job06_OpenPanelFromListShowsItsPatients()
        {
            DPanelView v = OpenPanel(1, 1);
            UltraGrid g = Grid(v, "ugdPatients");
            string[] names = Column(g, "PN");
            Assert.Equal(new[] { "ADAMS,ALICE", "EVANS,EVE", "HILL,HENRY" }, names.OrderBy(n => n).ToArray());
            DataTable server = Rpc("BQI GET PATIENT LIST BY PANEL^1^1");
            Assert.Equal(3, server.Select("HIDE_MANUAL <> 'R' OR HIDE_MANUAL IS NULL").Length);
            Assert.Contains("Diabetes Clinic", OnUi(v, () => v.Text));
            OnUi(v, () => Click(v, "Refresh Tab"));
            WaitIdle(v);
            Assert.Equal(3, Column(g, "PN").Length);
        }
    }
}
