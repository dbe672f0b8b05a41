using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Xunit;
using static GalvoZa.iCare.Tests.ProgramFixture;

namespace GalvoZa.iCare.Tests
{
    /// <summary>
    /// The main window's dialogs (jobs 42-45 and the chart window in the README, "What the tests cover"), opened
    /// from the main window's menus as a person does, checked on screen and on the stand-in server.
    /// </summary>
    [Collection("Program")]
    public class DialogJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test; a dialog or
        /// message box left open by an earlier failure would otherwise be found by this test's
        /// waits.
        /// </summary>
        public DialogJobsTests()
        {
            CloseLeftovers();
        }

        /// <summary>
        /// Runs after every test, pass or fail, so a test that stopped midway does not leave a
        /// modal dialog over the main window.
        /// </summary>
        public void Dispose()
        {
            CloseLeftovers();
        }

        #region Helpers
        /// <summary>
        /// The dialog types CloseLeftovers may close; forms of other types stay open.
        /// IsInstanceOfType also matches subclasses, so a DTaxonomyLookup, which LookUp accepts as
        /// a DTableLookup, is covered too.
        /// </summary>
        private static readonly Type[] s_dialogs = { typeof(DTableLookup), typeof(DInputBox), typeof(DTextView), typeof(DGridView), typeof(DUserAppPrefs),
            typeof(DUserRoles), typeof(DTaxonomyMaint), typeof(DCommAlerts), typeof(DChartView) };

        /// <summary>Closes what a failed test left open, the newest first, declining to save.</summary>
        private static void CloseLeftovers()
        {
            // Makes at most 30 rounds. Each round answers any message box, asks one matching
            // dialog to close, and sleeps 500 ms. It stops early once a round finds neither a box
            // nor a dialog.
            for (int n = 0; n < 30; n++)
            {
                Form box = MessageBoxForm();
                if (box != null)
                {
                    // No is tried first so that a save prompt is declined, then OK. A button the
                    // box does not have ends in a TimeoutException, which is swallowed so the next
                    // button can be tried.
                    foreach (string button in new[] { "No", "OK" })
                    {
                        try
                        {
                            AnswerMessageBox(button, 1);
                        }
                        catch (TimeoutException)
                        {
                        }
                    }
                }
                // LastOrDefault takes the last match in OpenForms() order. Only forms with a live
                // handle qualify, because BeginInvoke needs one.
                Form f = OpenForms().LastOrDefault(x => s_dialogs.Any(t => t.IsInstanceOfType(x)) && !x.IsDisposed && x.IsHandleCreated);
                if (f == null && box == null) return;
                if (f != null)
                {
                    // BeginInvoke does not wait, so a prompt that Close raises cannot block this
                    // thread; the next round answers it. DialogResult is set first so a modal
                    // caller sees Cancel.
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        f.DialogResult = DialogResult.Cancel;
                        f.Close();
                    }));
                }
                // Gives the close, and any prompt it raises, time to appear before the next round
                // looks again.
                System.Threading.Thread.Sleep(500);
            }
        }

        private static UltraToolbarsManager MainTools
        {
            get { return MainWindow.utbmDiCareMain; }
        }

        /// <summary>
        /// Polls with a limit of 60 for the first visible, undisposed T that match accepts. The
        /// assignment inside the condition keeps the form found. If UiFailed() or NoMessageBox()
        /// ends the wait first, the result is null.
        /// </summary>
        private static T Wait<T>(Func<T, bool> match = null) where T : Form
        {
            T f = null;
            WaitUntil(() => UiFailed() || NoMessageBox() || (f = OpenForms().OfType<T>().FirstOrDefault(x => !x.IsDisposed && x.Visible && (match == null || match(x)))) != null, 60);
            return f;
        }

        /// <summary>
        /// A form of type T that is hidden but not disposed counts as closed here.
        /// </summary>
        private static void WaitClosed<T>() where T : Form
        {
            WaitUntil(() => UiFailed() || NoMessageBox() || !OpenForms().OfType<T>().Any(x => x.Visible), 60);
        }

        /// <summary>
        /// Matches by substring, so "TESTER" finds "TESTER,TINA". It returns null when no row
        /// matches, and a caller that reads .Cells on that result then throws.
        /// </summary>
        private static UltraGridRow Row(UltraGrid g, string col, string text)
        {
            return g.Rows.Cast<UltraGridRow>().FirstOrDefault(r => r.Cells[col].Text.Contains(text));
        }

        /// <summary>Types into a lookup dialog's search box, searches and takes the first match.</summary>
        private static void LookUp(DTableLookup dlg, string text)
        {
            // The three steps run in this order in one call on the dialog's thread.
            OnUi(dlg, () =>
            {
                Get<TextBox>(dlg, "txtSearch").Text = text;
                Get<Button>(dlg, "ubtnSearch").PerformClick();
                Get<Button>(dlg, "ubtnOK").PerformClick();
            });
        }

        private static DUserAppPrefs OpenPrefs()
        {
            // The click is begun rather than waited on, so the test carries on while the
            // preferences dialog is open; Wait then returns that dialog.
            BeginClick(MainWindow, "User Preferences...", MainTools);
            return Wait<DUserAppPrefs>();
        }

        /// <summary>
        /// The items must be DataRowViews, as they are for a combo bound to a table. First throws
        /// InvalidOperationException when no item matches.
        /// </summary>
        private static void SelectIndex(ComboBox cbo, Func<DataRowView, bool> match)
        {
            cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(i => match((DataRowView)cbo.Items[i]));
        }
        #endregion

        /// <summary>
        /// Changes a setting on several tabs and saves with OK, answering the repopulation prompt.
        /// It then checks each saved value on the server and that the dialog shows them when opened
        /// again.
        /// </summary>
        [Fact]
        public void Job42_UserPreferencesSaveEachTabAndOfferMyPatientsRepopulation()
        {
            try
            {
                DUserAppPrefs dlg = OpenPrefs();
                OnUi(dlg, () => UltraTabControlSelect(dlg, "Comm Alert Setup"));
                // Lets the newly selected tab handle its pending messages before its controls are
                // used.
                OnUi(dlg, () => Application.DoEvents());
                string patientTab = OnUi(dlg, () =>
                {
                    Get<CheckBox>(dlg, "chkERVisit").Checked = false;
                    Get<RadioButton>(dlg, "radFlagView").Checked = true;
                    ComboBox cboTab = Get<ComboBox>(dlg, "cboPatientView");
                    // Any view whose IEN is not "1" is taken, so the saved value differs from the
                    // one the finally block restores. Its IEN is returned and later compared with
                    // the server's PATIENT_VIEW.
                    SelectIndex(cboTab, r => r["IEN"].ToString() != "1");
                    UltraGrid alerts = Get<UltraGrid>(dlg, "ugdCommAlerts");
                    // Sends a left button down and up (0x201, 0x202) to the ON_OFF cell, toggling
                    // the E. coli alert the way a click does.
                    Mouse(Row(alerts, "LABEL", "E. coli").Cells["ON_OFF"], 0x201, 0x202);
                    Get<CheckBox>(dlg, "chkPrimary").Checked = true;
                    Get<CheckBox>(dlg, "chkCaseManager").Checked = true;
                    foreach (string name in new[] { "cboPrimNumOfVisits", "cboPrimTimeframe" })
                    {
                        ComboBox cbo = Get<ComboBox>(dlg, name);
                        // Gives each primary-provider combo that has no selection its first item,
                        // so the saved PARMS carry VISITS=.
                        if (cbo.SelectedIndex == -1) cbo.SelectedIndex = 0;
                    }
                    return ((DataRowView)cboTab.SelectedItem)["IEN"].ToString();
                });
                // The case manager's specialty type, picked with the picker's Add.
                OnUi(dlg, () => UltraTabControlSelect(dlg, "Define My Patients"));
                Pick(dlg, () => Get<Button>(dlg, "ubtnEditSpecProv").PerformClick(), "Case Manager");
                // OK is begun rather than waited on because the repopulation prompt holds it until
                // Answer closes that prompt.
                Begin(dlg, () => Get<Button>(dlg, "ubtnOK").PerformClick());
                Assert.Contains("repopulate the 'My Patients of Mary' panel", Answer("OK"));
                WaitClosed<DUserAppPrefs>();

                DataTable flags = Rpc("BQI GET FLAG PREFS");
                // The unticked ER visit flag is saved with empty PARMS, while the abnormal lab
                // flag keeps its timeframe.
                Assert.Equal("", flags.Select("SOURCE_NAME = 'EMERGENCY ROOM VISIT'")[0]["PARMS"]);
                Assert.Equal("TMFRAME=T-1M", flags.Select("SOURCE_NAME = 'ABNORMAL LAB'")[0]["PARMS"]);
                DataRow prefs = Rpc("BQI GET USER PREFS").Rows[0];
                Assert.Equal("F", prefs["DEFAULT_VIEW"]);
                Assert.Equal(patientTab, prefs["PATIENT_VIEW"].ToString());
                Assert.Equal("ON", Rpc("BQI GET COMM ALERTS VIEW").Select("LABEL = 'E. coli'")[0]["STATUS"]);
                Assert.Contains("VISITS=", Rpc("BQI GET USER MY PATIENTS DEF").Select("SOURCE_NAME = 'MY PATIENTS-PRIMARY'")[0]["PARMS"].ToString());
                Assert.EndsWith("SPEC=3", Rpc("BQI GET USER MY PATIENTS DEF").Select("SOURCE_NAME = 'MY PATIENTS-SPECIALTY PROVIDER'")[0]["PARMS"].ToString());
                // The repopulation runs after the dialog closes, so the panel list is polled until
                // it returns 5 rows instead of being read once.
                WaitUntil(() => Rpc("BQI GET PATIENT LIST BY PANEL^1^3").Rows.Count == 5, 30);

                // Opened again, the dialog shows what was saved.
                dlg = OpenPrefs();
                Assert.True(OnUi(dlg, () => Get<RadioButton>(dlg, "radFlagView").Checked && !Get<CheckBox>(dlg, "chkERVisit").Checked && Get<CheckBox>(dlg, "chkPrimary").Checked));
                OnUi(dlg, () => dlg.Close());
                WaitClosed<DUserAppPrefs>();
            }
            finally
            {
                // Restores each server setting the test changed, even after a failed assert. The
                // main view is then refreshed so later tests start from the same state.
                Rpc("BQI SET FLAG PREFS^EMERGENCY ROOM VISIT^TMFRAME=T-1M");
                Rpc("BQI SET USER PREFS^S^^^X^1");
                Rpc("BQI SET COMM ALERTS VIEW^E. coli^TMFRAME=T-1M\u001cSTATUS=OFF");
                Rpc("BQI SET USER MY PATIENTS DEF^MY PATIENTS-PRIMARY^");
                Rpc("BQI SET USER MY PATIENTS DEF^MY PATIENTS-SPECIALTY PROVIDER^");
                OnUi(MainWindow, () => MainWindow.RefreshView(false, true, false, false));
            }
        }

        [Fact]
        public void Job43_CommunityAlertsTabDetailCreatePanelAndSplash()
        {
            // The tab is activated and its form taken on the main window's thread.
            mdiCommunityAlerts tab = OnUi(MainWindow, () =>
            {
                Infragistics.Win.UltraWinTabbedMdi.MdiTab t = MainWindow.ultraMDIDiCareMain.TabFromKey("CommunityAlerts");
                t.Activate();
                return (mdiCommunityAlerts)t.Form;
            });
            UltraGrid g = tab.ugdCommunityAlerts;
            UltraToolbarsManager utbm = Get<UltraToolbarsManager>(tab, "utbmCommunityAlerts");
            OnUi(tab, () => Application.DoEvents());
            // Refresh pressed again while its load is pending: the newer load fills the grid.
            OnUi(tab, () => { Click(tab, "Refresh"); Click(tab, "Refresh"); });
            // View Detail becoming enabled is the sign that the load has filled the grid.
            WaitUntil(() => UiFailed() || OnUi(tab, () => utbm.Tools["View Detail"].SharedProps.Enabled), 30);
            // mary has the E. coli type (BETA's alert) turned off.
            Assert.Equal(new[] { "ALPHA" }, Column(g, "COMMUNITY"));

            BeginClick(tab, "View Detail");
            DGridView detail = Wait<DGridView>();
            UltraGrid dg = OnUi(detail, () => detail.GenericGrid);
            // The detail grid has one row for each patient the server returns.
            Assert.Equal(Rpc("BQI GET COMM ALERTS PATIENTS").Rows.Count, Column(dg, "DFN").Length);
            // The detail leaves out the E. coli type too.
            Assert.Equal(new[] { "Influenza" }, Column(dg, "ALERT_TYPE").Distinct());
            OnUi(dg, () =>
            {
                dg.Selected.Rows.Clear();
                // Selects only the Influenza rows, so the new panel takes just their patients.
                foreach (UltraGridRow r in dg.Rows.Cast<UltraGridRow>().Where(r => r.Cells["ALERT_TYPE"].Text == "Influenza")) r.Selected = true;
            });
            BeginClick(detail, "Create Panel");
            DInputBox input = Wait<DInputBox>();
            OnUi(input, () =>
            {
                Get<TextBox>(input, "txtInput").Text = "DJ Flu Cluster";
                Get<Button>(input, "ubtnOK").PerformClick();
            });
            Assert.Contains("Panel created successfully", Answer("OK"));
            // Single throws unless exactly one panel has the name, so a missing or doubled create
            // fails here.
            DataRow panel = Rpc("BQI GET PANEL LIST").Select("PANEL_NAME = 'DJ Flu Cluster'").Single();
            string ien = panel["PANEL_IEN"].ToString();
            try
            {
                // Sorted before comparing, so the server's row order does not matter.
                Assert.Equal(new[] { "1", "3" }, Rpc("BQI GET PATIENT LIST BY PANEL^1^" + ien).Rows.Cast<DataRow>().Select(r => r["DFN"].ToString()).OrderBy(d => d));
                OnUi(detail, () => detail.Close());
                WaitClosed<DGridView>();
            }
            finally
            {
                // Deletes the panel whatever the asserts found, then refreshes the main view's
                // panel list.
                Rpc("BQI DELETE PANEL^1^" + ien);
                OnUi(MainWindow, () => MainWindow.RefreshView(true, false, false, false));
            }

            // The splash dialog of the last 30 days, from the main menu, with its Refresh.
            BeginClick(MainWindow, "Community Alerts", MainTools);
            DCommAlerts splash = Wait<DCommAlerts>();
            UltraGrid sg = Get<UltraGrid>(splash, "ugdCommAlerts");
            Assert.Equal(Rpc("BQI GET COMM ALERTS SPLASH^").Rows.Count, Column(sg, "COMMUNITY").Length);
            // Refresh reads the alerts again: a longer influenza timeframe saved on the server brings GAMMA's in.
            Assert.DoesNotContain("GAMMA", Column(sg, "COMMUNITY"));
            // The timeframe is changed on the server directly, not through the dialog, so only the
            // splash dialog's own Refresh can bring GAMMA into the grid.
            Rpc("BQI SET COMM ALERTS VIEW^Influenza^TMFRAME=T-3M");
            try
            {
                OnUi(splash, () => Click(splash, "Refresh"));
                Assert.Contains("GAMMA", Column(sg, "COMMUNITY"));
            }
            finally
            {
                Rpc("BQI SET COMM ALERTS VIEW^Influenza^TMFRAME=T-1M");
            }
            OnUi(splash, () => splash.Close());
        }

        [Fact]
        public void Job44_UserAccessAddUserFilterAndSave()
        {
            BeginClick(MainWindow, "User Access", MainTools);
            DUserRoles dlg = Wait<DUserRoles>();
            iCareControlLibrary1.MultipleItemEditor ed = Get<iCareControlLibrary1.MultipleItemEditor>(dlg, "multipleItemEditor1");
            UltraGrid g = OnUi(dlg, () => ed.UltraGrid);
            // The user is absent before Add, so the later checks show what Add brought in.
            Assert.DoesNotContain(Column(g, "BQIUSER"), u => u.Contains("TESTER"));

            BeginClick(dlg, "Add", OnUi(dlg, () => ed.UltraToolBarManager));
            LookUp(Wait<DTableLookup>(), "TESTER");
            WaitUntil(() => UiFailed() || NoMessageBox() || Column(g, "BQIUSER").Any(u => u.Contains("TESTER")), 30);
            // Her existing RPMS editor access is kept as "Y", the value the column's icon list shows.
            Assert.Equal("Y", OnUi(g, () => Row(g, "BQIUSER", "TESTER").Cells["EDIT_CANDIDATE_BOOL"].Value.ToString()));
            // Her row comes selected, which ticks her first key; untick it. OK with no key ticked
            // warns that she will not be saved, and Cancel keeps the dialog.
            OnUi(g, () => Row(g, "BQIUSER", "TESTER").Cells["BQIZCMED_BOOL"].Value = false);
            // Begin returns a check that turns true once the refused OK has finished.
            Func<bool> refused = Begin(dlg, () => Get<Button>(dlg, "ubtnOK").PerformClick());
            Assert.Contains("not assigned security keys and therefore will not be saved: \n\nTESTER,TINA", Answer("Cancel"));
            // The next OK is pressed once this refused closing has ended, as a person presses it.
            WaitUntil(refused, 30);
            OnUi(g, () => Row(g, "BQIUSER", "TESTER").Cells["BQIZCMED_BOOL"].Value = true);

            // Filtered to the care management editors: the managers (editors by their key) and the new user.
            OnUi(g, () => g.DisplayLayout.Bands[0].ColumnFilters["BQIZCMED_BOOL"].FilterConditions.Add(FilterComparisionOperator.Equals, true));
            Assert.Equal(new[] { "ADMIN,ALEX", "MANAGER,MARY", "TESTER,TINA" }, Column(g, "BQIUSER").OrderBy(u => u));

            Begin(dlg, () => Get<Button>(dlg, "ubtnOK").PerformClick());
            WaitClosed<DUserRoles>();
            // After saving, the server holds the editor key as Y and the manager key as N.
            DataRow roles = Rpc("BQI GET USER ROLES^4").Rows[0];
            Assert.Equal("Y", roles["BQIZCMED"]);
            Assert.Equal("N", roles["BQIZMGR"]);

            // Opened again, User Access lists her with the key she was given.
            BeginClick(MainWindow, "User Access", MainTools);
            dlg = Wait<DUserRoles>();
            g = OnUi(dlg, () => Get<iCareControlLibrary1.MultipleItemEditor>(dlg, "multipleItemEditor1").UltraGrid);
            Assert.True(OnUi(g, () => (bool)Row(g, "BQIUSER", "TESTER").Cells["BQIZCMED_BOOL"].Value));
            OnUi(dlg, () => dlg.Close());
            WaitClosed<DUserRoles>();
        }

        /// <summary>True while the tab waits for a community alerts result (its handler is still subscribed).</summary>
        private static bool CommAlertsLoading(mdiCommunityAlerts tab)
        {
            // Reads the private BMXNetEvent field of the connection info by reflection. The tab
            // counts as loading while any handler on that event targets it. If the field is
            // renamed, GetField returns null and this line throws.
            Delegate d = (Delegate)typeof(GalvoZa.BMXNet.BMXNetConnectInfo).GetField("BMXNetEvent", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(iCareDocumentManager.Current.ConnectInfo);
            return d != null && d.GetInvocationList().Any(x => x.Target == tab);
        }

        /// <summary>
        /// Searches depth first through every level and keeps every match, so a taxonomy listed
        /// under several branches yields one node per branch.
        /// </summary>
        private static List<UltraTreeNode> FindNodes(IEnumerable<UltraTreeNode> nodes, string text)
        {
            List<UltraTreeNode> found = new List<UltraTreeNode>();
            foreach (UltraTreeNode n in nodes)
            {
                if (n.Text == text) found.Add(n);
                found.AddRange(FindNodes(n.Nodes, text));
            }
            return found;
        }

        [Fact]
        public void Job45_TaxonomyMaintenanceAddDeleteApplyAndReport()
        {
            BeginClick(MainWindow, "Taxonomy Maintenance", MainTools);
            DTaxonomyMaint dlg = Wait<DTaxonomyMaint>();
            UltraGrid items = Get<UltraGrid>(dlg, "ugdTaxItems");
            // The taxonomy is listed under All and under its category.
            string[] branches = OnUi(dlg, () =>
            {
                List<UltraTreeNode> nodes = FindNodes(Get<UltraTree>(dlg, "utrTaxonomies").Nodes, "DJ TEST INHALERS");
                // The first node found is selected to load its items. The parent texts of all the
                // nodes found show which branches list the taxonomy.
                nodes[0].Selected = true;
                return nodes.Select(n => n.Parent.Text).ToArray();
            });
            Assert.Contains("All", branches);
            Assert.Contains(branches, b => b.EndsWith("Medications"));
            Assert.Equal(new[] { "11" }, Column(items, "LOW_IEN"));

            // Begun rather than waited on, because Add opens the lookup as a modal dialog.
            Begin(dlg, () => Get<Button>(dlg, "ubtnCommAdd").PerformClick());
            LookUp(Wait<DTaxonomyLookup>(), "FLUTICASONE");
            WaitUntil(() => UiFailed() || Column(items, "LOW_IEN").Length == 2, 30);

            OnUi(items, () =>
            {
                items.Selected.Rows.Clear();
                Row(items, "LOW_IEN", "11").Selected = true;
            });
            Begin(dlg, () => Get<Button>(dlg, "ubtnCommDelete").PerformClick());
            Assert.Contains("remove 1 selected", Answer("Yes"));
            WaitUntil(() => UiFailed() || Column(items, "LOW_IEN").Length == 1, 30);
            // Delete only changes the grid: the server still holds item 11 until Apply.
            Assert.Equal(new[] { "11" }, Rpc("BQI GET TAXONOMY ITEMS^4").Rows.Cast<DataRow>().Select(r => r["LOW_IEN"].ToString()));

            OnUi(dlg, () => Get<Button>(dlg, "ubtnApply").PerformClick());
            // After Apply the server and the grid agree on the single remaining item.
            Assert.Equal(new[] { "12" }, Rpc("BQI GET TAXONOMY ITEMS^4").Rows.Cast<DataRow>().Select(r => r["LOW_IEN"].ToString()));
            Assert.Equal(new[] { "12" }, Column(items, "LOW_IEN"));

            // A lab test taxonomy (ATXLAB) adds the test picked by its NAME.
            OnUi(dlg, () => FindNodes(Get<UltraTree>(dlg, "utrTaxonomies").Nodes, "DM AUDIT HGB A1C TAX")[0].Selected = true);
            Begin(dlg, () => Get<Button>(dlg, "ubtnCommAdd").PerformClick());
            LookUp(Wait<DTaxonomyLookup>(), "GLUCOSE");
            WaitUntil(() => UiFailed() || OnUi(items, () => items.Rows.Cast<UltraGridRow>().Any(r => r.Cells["LOW_VALUE"].Text == "GLUCOSE")), 30);
            OnUi(dlg, () => Get<Button>(dlg, "ubtnApply").PerformClick());
            // The lab taxonomy's key carries ATXLAB, and the server now lists both tests.
            Assert.Equal(new[] { "1", "3" }, Rpc("BQI GET TAXONOMY ITEMS^1;ATXLAB(").Rows.Cast<DataRow>().Select(r => r["LOW_IEN"].ToString()));
            Assert.Equal(new[] { "GLUCOSE", "HEMOGLOBIN A1C" }, Column(items, "LOW_VALUE").OrderBy(n => n));

            Begin(dlg, () => Get<Button>(dlg, "ubtnTaxonomyReport").PerformClick());
            DTextView report = Wait<DTextView>();
            string text = OnUi(report, () => Get<RichTextBox>(report, "rtbText").Text);
            Assert.Contains("DJ TEST INHALERS", text);
            Assert.Contains("DM AUDIT LDL TAX", text);
            // The report shows as plain text, with no raw rich-text paragraph marks.
            Assert.DoesNotContain(@"\par", text);
            OnUi(report, () => report.Close());
            WaitClosed<DTextView>();
            OnUi(dlg, () => dlg.Close());
            WaitClosed<DTaxonomyMaint>();
        }

        /// <summary>
        /// Checks that OK, and Close with Yes to saving, both refuse invalid Startup View and My
        /// Patients settings. The dialog stays open with its edits each time, and nothing reaches
        /// the server.
        /// </summary>
        [Fact]
        public void Rule_PreferencesRefuseAPanelViewWithoutAPanelAndAnEmptyMyPatients()
        {
            DUserAppPrefs dlg = OpenPrefs();
            try
            {
                OnUi(dlg, () =>
                {
                    UltraTabControlSelect(dlg, "Startup View");
                    Get<RadioButton>(dlg, "radPanelView").Checked = true;
                    // Setting SelectedIndex to -1 leaves the panel view chosen with no panel.
                    Get<ComboBox>(dlg, "cboPanelList").SelectedIndex = -1;
                });
                Begin(dlg, () => Get<Button>(dlg, "ubtnOK").PerformClick());
                Assert.Contains("Startup View setting is invalid", Answer("OK"));
                Assert.True(OnUi(dlg, () => dlg.Visible));
                // The refused OK saved nothing, so the server still has the split view, S.
                Assert.Equal("S", Rpc("BQI GET USER PREFS").Rows[0]["DEFAULT_VIEW"]);

                OnUi(dlg, () =>
                {
                    Get<RadioButton>(dlg, "radSplitView").Checked = true;
                    UltraTabControlSelect(dlg, "Define My Patients");
                    // Unticks every My Patients criterion, leaving the definition empty.
                    foreach (string name in new[] { "chkDPCP", "chkPrimary", "chkBoth", "chkCaseManager", "chkNoPatients" }) Get<CheckBox>(dlg, name).Checked = false;
                });
                Begin(dlg, () => Get<Button>(dlg, "ubtnOK").PerformClick());
                Assert.Contains("Define My Patients settings are invalid", Answer("OK"));
                // The server keeps the previous DPCP definition.
                Assert.Equal("PROV=1", Rpc("BQI GET USER MY PATIENTS DEF").Select("SOURCE_NAME = 'MY PATIENTS-DPCP'")[0]["PARMS"]);

                // Closed with Yes to saving, the settings are refused again and the dialog stays, the changes kept.
                Func<bool> closing = Begin(dlg, () => dlg.Close());
                Assert.Contains("save changes to user preferences", Answer("Yes"));
                Assert.Contains("Define My Patients settings are invalid", Answer("OK"));
                // Waits until the refused close has ended before checking that the dialog is still
                // visible.
                WaitUntil(closing, 30);
                Assert.True(OnUi(dlg, () => dlg.Visible && !Get<CheckBox>(dlg, "chkDPCP").Checked));
            }
            finally
            {
                // Closes with No to saving, so the invalid edits are thrown away and the server
                // keeps its values.
                Begin(dlg, () => dlg.Close());
                Answer("No");
                WaitClosed<DUserAppPrefs>();
            }
        }

        [Fact]
        public void Rule_CreatePanelFromCommunityAlertsRefusesATakenOrBlankName()
        {
            mdiCommunityAlerts tab = OnUi(MainWindow, () =>
            {
                Infragistics.Win.UltraWinTabbedMdi.MdiTab t = MainWindow.ultraMDIDiCareMain.TabFromKey("CommunityAlerts");
                t.Activate();
                return (mdiCommunityAlerts)t.Form;
            });
            // Waits for any pending load to end first, so a late result cannot refill the grid or
            // change the tools during the test.
            WaitUntil(() => !CommAlertsLoading(tab), 30);
            // The button can still be disabled after an earlier load, so the test refreshes and
            // waits for it.
            if (!OnUi(tab, () => Get<UltraToolbarsManager>(tab, "utbmCommunityAlerts").Tools["View Detail"].SharedProps.Enabled))
            {
                OnUi(tab, () => Click(tab, "Refresh"));
                WaitUntil(() => UiFailed() || OnUi(tab, () => Get<UltraToolbarsManager>(tab, "utbmCommunityAlerts").Tools["View Detail"].SharedProps.Enabled), 30);
            }
            int panels = Rpc("BQI GET PANEL LIST").Rows.Count;
            BeginClick(tab, "View Detail");
            DGridView detail = Wait<DGridView>();
            UltraGrid dg = OnUi(detail, () => detail.GenericGrid);
            OnUi(dg, () => dg.Rows[0].Selected = true);
            BeginClick(detail, "Create Panel");
            // Each refused name brings the input box back, so each round waits for the new one.
            // The first name is expected to be taken and the second is blank.
            foreach (string name in new[] { "diabetes clinic", "" })
            {
                DInputBox input = Wait<DInputBox>();
                OnUi(input, () =>
                {
                    Get<TextBox>(input, "txtInput").Text = name;
                    Get<Button>(input, "ubtnOK").PerformClick();
                });
                Assert.Contains(name == "" ? "cannot be blank" : "not unique", Answer("OK"));
            }
            // After the second refusal the box is shown again, and Cancel ends the create.
            DInputBox again = Wait<DInputBox>();
            OnUi(again, () => Get<Button>(again, "ubtnCancel").PerformClick());
            WaitClosed<DInputBox>();
            // The panel count is unchanged, so no refused name created a panel.
            Assert.Equal(panels, Rpc("BQI GET PANEL LIST").Rows.Count);
            OnUi(detail, () => detail.Close());
            WaitClosed<DGridView>();
        }

        /// <summary>
        /// Selects a tab of the preferences dialog by its key; an unknown key is not handled here.
        /// </summary>
        private static void UltraTabControlSelect(DUserAppPrefs dlg, string key)
        {
            Infragistics.Win.UltraWinTabControl.UltraTabControl utc = Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>(dlg, "utbcUserPrefs");
            utc.SelectedTab = utc.Tabs[key];
        }
    }
}
