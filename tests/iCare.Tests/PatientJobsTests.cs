using System;
using System.Collections.Generic;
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
    /// The patient record's jobs (jobs.md section C, jobs 23-37), opened through the main window
    /// as the panel and flags do, run through the record's own tools, checked on screen and on the server.
    /// </summary>
    [Collection("Program")]
    public class PatientJobsTests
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

        /// <summary>Opens the record through the main window as the panel and flags do, on the tab given.</summary>
        private static DPatientView Open(int dfn, string tab = null)
        {
            OnUi(MainWindow, () => MainWindow.OpenPatient(dfn, tab ?? string.Empty));
            DPatientView v = null;
            WaitUntil(() => (v = OpenForms().OfType<DPatientView>().FirstOrDefault(f => !f.IsDisposed && f.Patient.DFN == dfn)) != null, 60);
            WaitUntil(() => OnUi(v, () => v.Visible), 60);
            Idle(v);
            return v;
        }

        private static void Idle(Control c)
        {
            OnUi(c, () => Application.DoEvents());
        }

        private static void Tab(DPatientView v, string key)
        {
            OnUi(v, () => v.utcPatientView.SelectedTab = v.utcPatientView.Tabs[key]);
            Idle(v);
        }

        /// <summary>Clicks the toolbar or menu item built for the tool key of the manager given (on the UI thread).</summary>
        private static void Click(Control form, string key, string utbmName = null)
        {
            UltraToolbarsManager utbm = utbmName == null ? null : Get<UltraToolbarsManager>(form, utbmName);
            ToolStripItem item = Items(form).FirstOrDefault(i => i.Name == key && i.Tag is ToolBase
                && (utbm == null || utbm.Tools.Exists(key) && ((ToolBase)i.Tag).SharedProps == utbm.Tools[key].SharedProps));
            Assert.True(item != null, "No item for tool " + key);
            Assert.True(item.Enabled, "Tool " + key + " is disabled");
            item.PerformClick();
        }

        /// <summary>Starts a click that opens a modal dialog; the dialog is answered from the test thread.</summary>
        private static void BeginClick(Control form, string key, string utbmName = null)
        {
            form.BeginInvoke((MethodInvoker)(() => Click(form, key, utbmName)));
        }

        private static void Begin(Control c, Action a)
        {
            c.BeginInvoke((MethodInvoker)(() => a()));
        }

        private static IEnumerable<ToolStripItem> Items(Control c)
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

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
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

        private static string[] Column(DPatientView v, string grid, string col)
        {
            UltraGrid g = Get<UltraGrid>(v, grid);
            return OnUi(g, () => g.Rows.Cast<UltraGridRow>().Where(r => !r.IsFilteredOut).Select(r => r.Cells[col].Text).ToArray());
        }

        private static void Select(DPatientView v, string grid, string col, params string[] values)
        {
            UltraGrid g = Get<UltraGrid>(v, grid);
            OnUi(g, () =>
            {
                g.Selected.Rows.Clear();
                foreach (UltraGridRow r in g.Rows)
                {
                    if (values.Contains(r.Cells[col].Text))
                    {
                        r.Selected = true;
                        g.ActiveRow = r;
                    }
                }
            });
        }
        #endregion

        [Fact]
        public void Explore()
        {
            DPatientView v = Open(1);
            var sb = new System.Text.StringBuilder();
            foreach (string tab in new[] { "Cover Sheet", "Patient Snapshot", "Alerts", "Reminders", "Patient GPRA", "Problems", "Referrals", "PCC", "Diagnostic Tags", "Summ/Supp", "Registers", "Treatment Prompts", "Family History", "Documents" })
            {
                try { Tab(v, tab); } catch (Exception e) { sb.AppendLine("TAB " + tab + " FAILED " + e); }
                sb.AppendLine("== " + tab);
                foreach (FieldInfo f in typeof(DPatientView).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Where(x => x.FieldType == typeof(UltraGrid)))
                {
                    UltraGrid g = (UltraGrid)f.GetValue(v);
                    string d = OnUi(g, () => g.DataSource == null ? null : string.Join(",", g.DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>().Select(c => c.Key)) + " | " + string.Join(" ; ", g.Rows.Cast<UltraGridRow>().Take(4).Select(r => string.Join(",", r.Cells.Cast<UltraGridCell>().Select(c => c.Text)))));
                    if (d != null) sb.AppendLine("  " + f.Name + ": " + d);
                }
            }
            sb.AppendLine("FORMS: " + string.Join(", ", OpenForms().Select(f => f.GetType().Name + " '" + f.Text + "'")));
            System.IO.File.WriteAllText("/tmp/pj_explore.txt", sb.ToString());
        }

        [Fact]
        public void Job23_SummaryHeaderCoverSheetAndSnapshot()
        {
            DPatientView v = Open(1, "Cover Sheet");
            Assert.Equal("ADAMS,ALICE", OnUi(v, () => Get<Label>(v, "lblPatientName").Text));
            Assert.Equal(new[] { "101", "102" }, Column(v, "ugdRecentVisits", "VST_IEN"));
        }
    }
}
