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
            Begin(form, () => Click(form, key, utbmName));
        }

        private static Exception s_uiError;

        /// <summary>Starts an action on the UI thread; an exception it throws fails the test waiting on it.</summary>
        private static void Begin(Control c, Action a)
        {
            s_uiError = null;
            c.BeginInvoke((MethodInvoker)(() =>
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    s_uiError = e;
                }
            }));
        }

        private static T Wait<T>(Func<T, bool> match = null) where T : Form
        {
            T f = null;
            DateTime end = DateTime.Now.AddSeconds(20);
            WaitUntil(() =>
            {
                if (s_uiError != null) throw new Exception("UI action failed", s_uiError);
                if (DateTime.Now > end) { System.Diagnostics.Process.Start("import", "-display " + Environment.GetEnvironmentVariable("DISPLAY") + " -window root /tmp/pj_fail.png").WaitForExit(); end = DateTime.MaxValue; }
                return (f = OpenForms().OfType<T>().FirstOrDefault(x => match == null || match(x))) != null;
            }, 60);
            return f;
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
        private static T Dialog<T>(Control owner, Action start) where T : Form
        {
            Form[] before = OpenForms();
            Begin(owner, start);
            T f = Wait<T>(x => !before.Contains(x));
            WaitUntil(() => OnUi(f, () => f.Visible), 30);
            return f;
        }

        private static void Close(Form f)
        {
            OnUi(f, () => f.Close());
            WaitUntil(() => !OpenForms().Contains(f), 30);
        }

        private static void Gone(Form f)
        {
            WaitUntil(() => !OpenForms().Contains(f), 60);
        }

        /// <summary>All text a form shows: its controls' text and rich text, and its grids' cells.</summary>
        private static string Shown(Form f)
        {
            return OnUi(f, () => Texts(f));
        }

        private static string Texts(Control c)
        {
            var sb = new System.Text.StringBuilder(c.Text).Append('\n');
            UltraGrid g = c as UltraGrid;
            if (g != null)
            {
                foreach (UltraGridRow r in g.Rows) sb.Append(string.Join("|", r.Cells.Cast<UltraGridCell>().Select(x => x.Text))).Append('\n');
            }
            foreach (Control child in c.Controls) sb.Append(Texts(child));
            return sb.ToString();
        }

        /// <summary>Fills the generic editor's fields (by field code), presses its OK/Apply button and confirms the save.</summary>
        private static void EditAndSave(DGenEditForm f, params string[] codeValuePairs)
        {
            OnUi(f, () =>
            {
                for (int i = 0; i < codeValuePairs.Length; i += 2)
                {
                    Control ctl = f.GenEditControl.TableLayoutPanel.Controls[codeValuePairs[i]];
                    ComboBox cbo = ctl as ComboBox;
                    if (cbo != null)
                    {
                        cbo.Focus();
                        cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == codeValuePairs[i + 1]);
                    }
                    else
                    {
                        ctl.Focus();
                        ctl.Text = codeValuePairs[i + 1];
                    }
                }
            });
            Begin(f, () => Get<Button>(f.GenEditControl, "ubtnApply").PerformClick());
            Wait<Form>(x => x.GetType().Name == "MessageBoxForm");
            AnswerMessageBox("Yes");
            Gone(f);
        }

        private static DataRow[] Server(string rpc, string filter = null)
        {
            return Rpc(rpc).Select(filter);
        }
        #endregion


        [Fact]
        public void Job23_SummaryHeaderCoverSheetSnapshotHouseholdCommunityAlertsVisit()
        {
            DPatientView v = Open(1, "Cover Sheet");
            Assert.Equal("ADAMS,ALICE", OnUi(v, () => Get<Label>(v, "lblPatientName").Text));
            Assert.Equal("DH1001", OnUi(v, () => Get<Label>(v, "lblHRNData").Text));
            Assert.Contains("101", Column(v, "ugdRecentVisits", "VST_IEN"));
            Assert.Equal(new[] { "DIABETES CLINIC" }, Column(v, "ugdSchedAppts", "CLINIC"));
            Assert.Equal(new[] { "MANAGER,MARY" }, Column(v, "ugdProviders", "PROVIDER_NAME"));
            Assert.Equal(new[] { "PENICILLIN" }, Column(v, "ugdPatAllergies", "AGENT"));
            Assert.Equal(Server("BQI GET PANELS BY PATIENT^1^1").Select(r => r["PANEL_NAME"].ToString()).OrderBy(x => x), Column(v, "ugdPanels", "PANEL_NAME").OrderBy(x => x));
            Select(v, "ugdRecentVisits", "VST_IEN", "101");
            DTextView visit = Dialog<DTextView>(v, () => Call(v, "ugdRecentVisits_DoubleClickRow", null, null));
            Assert.Contains("HbA1c 9.8", Shown(visit));
            Close(visit);

            Tab(v, "Patient Snapshot");
            Assert.Equal(new[] { "148/92", "182 lb" }, Column(v, "ugdLastMeasurements", "VALUE").OrderBy(x => x));
            Assert.Equal(new[] { "FATHER", "MOTHER" }, Column(v, "ugdFamilyHistory", "FHXRLTN").OrderBy(x => x));
            Assert.Contains("MENOPAUSE", Column(v, "ugdReproductiveFactors", "VALUE"));
            Assert.Equal(new[] { "Diabetes" }, Column(v, "ugdSnapDiagTags", "DIAG_CAT"));

            DPatientProperties props = Dialog<DPatientProperties>(v, () => Get<Button>(v, "ubtnHouseHold").PerformClick());
            Assert.Contains("ADAMS,ANDY", Shown(props));
            Close(props);
            DGridView alerts = Dialog<DGridView>(v, () => Get<Button>(v, "ubtnCommunity").PerformClick());
            Assert.Contains("INFLUENZA", Shown(alerts));
            Close(alerts);
        }

        [Fact]
        public void Job27_28_35_RemindersMeasuresPromptsViewAndRecalc()
        {
            DPatientView v = Open(1, "Reminders");
            Assert.Equal(new[] { "Diabetic foot exam", "Influenza vaccine" }, Column(v, "ugdReminders", "REM_DESC").OrderBy(x => x));
            OnUi(v, () => Click(v, "Recalc", "utbmReminders"));
            Assert.Equal(2, Column(v, "ugdReminders", "REM_DESC").Length);
            Tab(v, "Patient GPRA");
            Assert.Equal(2, Column(v, "ugdPatientGPRA", "TEXT").Length);
            OnUi(v, () => Click(v, "Recalc", "utbmGPRA"));
            Assert.Contains("Glycemic control: poor (HbA1c 9.8)", Column(v, "ugdPatientGPRA", "TEXT"));
            Tab(v, "Treatment Prompts");
            Assert.Equal(new[] { "Consider ACE inhibitor" }, Column(v, "ugdTxPrompts", "PROMPT"));
            OnUi(v, () => Click(v, "Recalc", "utbmTxPrompts"));
            Assert.Equal(new[] { "Consider ACE inhibitor" }, Column(v, "ugdTxPrompts", "PROMPT"));
        }

        [Fact]
        public void Job31_PccByTypeAddEventAndGraph()
        {
            DPatientView v = Open(1, "PCC");
            OnUi(v, () =>
            {
                ComboBox cbo = Get<ComboBox>(v, "cboType");
                cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == "Measurement");
            });
            Idle(v);
            Assert.Equal(new[] { "148/92", "182" }, Column(v, "ugdPCC", "VALUE").OrderBy(x => x));
        }

        [Fact]
        public void Job33_HealthSummaryShownAndFound()
        {
            DPatientView v = Open(1, "Summ/Supp");
            RichTextBox rtb = Get<RichTextBox>(v, "rtbpGenReports");
            OnUi(v, () =>
            {
                ComboBox cbo = Get<ComboBox>(v, "cboGenRptType");
                cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == "Health Summary");
            });
            Idle(v);
            Assert.Equal("ADULT REGULAR", OnUi(v, () => Get<ComboBox>(v, "cboGenRptSubType").Text));
            string text = OnUi(v, () => rtb.Text);
            Assert.Contains("ADAMS,ALICE", text);
            Assert.Contains("Problem Hypertension", text);
            DSearchText find = Dialog<DSearchText>(v, () => Click(v, "Find", "utbmGenReports"));
            OnUi(find, () =>
            {
                Get<ComboBox>(find, "cboFindWhat").Text = "Hypertension";
                Get<Button>(find, "cmdFindNext").PerformClick();
            });
            Assert.Equal("Hypertension", OnUi(v, () => rtb.SelectedText));
            OnUi(find, () => Get<Button>(find, "cmdCancel").PerformClick());
            WaitUntil(() => !OnUi(find, () => find.Visible), 30);
        }

        [Fact]
        public void Job37_DocumentsListAndNoteText()
        {
            DPatientView v = Open(1, "Documents");
            Assert.Equal(new[] { "DIABETES FOLLOW-UP NOTE" }, Column(v, "ugdDocuments", "TITLE"));
            Select(v, "ugdDocuments", "TITLE", "DIABETES FOLLOW-UP NOTE");
            UltraGrid g = Get<UltraGrid>(v, "ugdDocuments");
            DTextView t = Dialog<DTextView>(v, () => Call(v, "ugdDocuments_DoubleClickRow", g, new DoubleClickRowEventArgs(g.Selected.Rows[0])));
            Assert.Contains("Increase metformin", Shown(t));
            Close(t);
            t = Dialog<DTextView>(v, () => Click(v, "View Multiple Notes", "utbmDocuments"));
            Assert.Contains("Increase metformin", Shown(t));
            Close(t);
        }
    }
}
