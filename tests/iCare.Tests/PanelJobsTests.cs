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
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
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
            });
            BeginClick(list, "Open");
            WaitUntil(() => FindView(owner, ien) != null || SignOnAgain() || NoMessageBox(), 60);
            view = FindView(owner, ien);
            WaitUntil(() => OnUi(view, () => view.Visible), 60);
            WaitIdle(view);
            return view;
        }

        /// <summary>Clicks the toolbar or menu item built for the tool key (on the UI thread), as the stand-in's strips do.</summary>
        private static void Click(Control form, string key, UltraToolbarsManager utbm = null)
        {
            ToolStripItem[] items = Items(form).Where(i => i.Name == key && i.Tag is ToolBase
                && (utbm == null || utbm.Tools.Exists(key) && ((ToolBase)i.Tag).SharedProps == utbm.Tools[key].SharedProps)).ToArray();
            Assert.True(items.Length > 0, "No item for tool " + key);
            ToolStripItem item = items.FirstOrDefault(i => i.Enabled);
            Assert.True(item != null, "Tool " + key + " is disabled");
            item.PerformClick();
        }

        /// <summary>
        /// Runs a on the UI thread and waits for it, answering a repeated sign-on on the way; an
        /// exception in a is thrown here.
        /// </summary>
        private static void Run(Control c, Action a, int seconds = 60)
        {
            bool done = false;
            Exception error = null;
            c.BeginInvoke((MethodInvoker)(() =>
            {
                try
                {
                    a();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                done = true;
            }));
            WaitUntil(() => done || SignOnAgain(), seconds);
            if (error != null) throw new Exception(error.Message, error);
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

        /// <summary>
        /// A panel loads on a connection of its own; when the sign-on codes were not kept from the
        /// first sign-on, the program asks for them again, and they are typed in as at sign-on.
        /// </summary>
        private static bool SignOnAgain()
        {
            GalvoZa.BMXNet.DLoginInfo login = OpenForms().OfType<GalvoZa.BMXNet.DLoginInfo>().FirstOrDefault(f => f.Visible);
            if (login != null)
            {
                OnUi(login, () => { login.AccessCode = "mary"; login.VerifyCode = "mary123"; login.DialogResult = DialogResult.OK; });
            }
            return false;
        }

        /// <summary>Presses the button of the next message box and returns the box's message.</summary>
        private static string Answer(string button)
        {
            Form box = WaitForForm<Form>(60, f => f.GetType().Name == "MessageBoxForm");
            string msg = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            AnswerMessageBox(button);
            return msg;
        }

        /// <summary>Fails with the text of a message box the program put up.</summary>
        private static bool NoMessageBox()
        {
            Form box = OpenForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box != null)
            {
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                string msg = text == null ? "" : (string)text.GetValue(box);
                AnswerMessageBox("OK", 1);
                Assert.True(false, "Message box: " + msg);
            }
            return false;
        }

        private static UltraGrid Grid(DPanelView v, string name)
        {
            return Get<UltraGrid>(v, name);
        }

        private static string[] Rows(UltraGrid g, string col, int count)
        {
            WaitUntil(() => Column(g, col).Length == count || NoMessageBox(), 30);
            return Column(g, col);
        }

        private static string[] Column(UltraGrid g, string col)
        {
            return OnUi(g, () => g.Rows.Cast<UltraGridRow>().Where(r => !r.IsFilteredOut).Select(r => r.Cells[col].Text).ToArray());
        }

        private static void SelectTab(DPanelView v, string key, string subKey = null)
        {
            Run(v, () =>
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
            for (int i = 0; i < 3; i++)
            {
                WaitUntil(() => SignOnAgain() || OnUi(v, () => !Get<System.ComponentModel.BackgroundWorker>(v, "bw1").IsBusy), 60);
                Run(v, () => Application.DoEvents());
                System.Threading.Thread.Sleep(100);
            }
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
        public void Job07_ClearAndShowAFlagOnTheAlertsTab()
        {
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "Alerts");
            UltraGrid g = Grid(v, "ugdAlerts");
            OnUi(v, () => Get<ComboBox>(v, "cboFlagView").SelectedValue = "A");
            OnUi(v, () => v.RefreshFlags());
            Assert.Contains("ADAMS,ALICE", Column(g, "PATIENT_NAME"));
            UltraToolbarsManager utbm = Get<UltraToolbarsManager>(v, "utbmAlerts");
            SelectRows(g, "FLAG_IEN", "1");
            OnUi(v, () => Click(v, "Clear", utbm));
            Assert.Equal("H", Rpc("BQI GET FLAGS^A^1^1").Select("FLAG_IEN = 1")[0]["FLAG_STATUS"]);
            Assert.Equal("H", OnUi(g, () => g.Rows.Cast<UltraGridRow>().First(r => r.Cells["FLAG_IEN"].Text == "1").Cells["FLAG_STATUS"].Value));
            SelectRows(g, "FLAG_IEN", "1");
            OnUi(v, () => Click(v, "Show", utbm));
            Assert.Equal("S", Rpc("BQI GET FLAGS^A^1^1").Select("FLAG_IEN = 1")[0]["FLAG_STATUS"]);
        }

        private static UltraGridRow Row(UltraGrid g, string col, string value)
        {
            return OnUi(g, () => g.Rows.Cast<UltraGridRow>().FirstOrDefault(r => r.Cells[col].Text == value));
        }

        [Fact]
        public void Job21_MailMergeExportOfTheSelectedPatients()
        {
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "Patient List");
            SelectRows(Grid(v, "ugdPatients"), "PN", "ADAMS,ALICE", "EVANS,EVE");
            BeginClick(v, "Mail Merge");
            DGridView gv = WaitForForm<DGridView>(30);
            UltraGrid g = OnUi(gv, () => gv.GenericGrid);
            Assert.Equal(new[] { "12 RIVER RD", "3 OAK LN" }, Column(g, "ADDRESS").OrderBy(a => a).ToArray());
            OnUi(gv, () => gv.Close());
        }

        private static bool NoMessageBoxAnswered()
        {
            if (OpenForms().Any(f => f.GetType().Name == "MessageBoxForm")) AnswerMessageBox("No");
            return false;
        }
    }
}
