/*
 * Drives the panel window through its own menus, grids and dialogs, the way a person would, and
 * checks the results on screen and in the data returned by the server calls. The helpers do the
 * shared work. They open a panel from the main window's panel list, or reuse a window that is
 * already open. They run actions on a control's UI thread, wait for the window's background worker
 * to settle, and select grid rows by cell text. Windows stay open from one test to the next within
 * the shared collection. Tests that change server data put it back in finally blocks, and some
 * close their windows so later tests start from a known state.
 */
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
    /// The panel window's jobs (jobs 6-22 in the README, "What the tests cover"), run from the main window through
    /// the panel window's own tools, checked on screen and on the stand-in server.
    /// </summary>
    [Collection("Program")]
    public class PanelJobsTests
    {
        #region Helpers
        private static DPanelView FindView(int owner, int ien)
        {
            // Disposed views are skipped, so a window that has closed is never returned even while
            // the open-forms list still holds it. The first view matching both owner and IEN wins.
            return OpenForms().OfType<DPanelView>().FirstOrDefault(v => !v.IsDisposed && v.Panel.Owner == owner && v.Panel.PanelIEN == ien);
        }

        /// <summary>Selects the panel's row in the main window's panel list and clicks Open, as a person does.</summary>
        private static DPanelView OpenPanel(int owner, int ien)
        {
            // An already open view is returned as is, so a test can get a window left open by an
            // earlier test without clicking Open again.
            DPanelView view = FindView(owner, ien);
            if (view != null) return view;
            // The list form is read from the MDI tab only after the tab is activated, inside the
            // same UI call.
            mdiPanelList list = OnUi(MainWindow, () =>
            {
                // The panel list tab is brought to the front first, as a person clicks it.
                MainWindow.ultraMDIDiCareMain.TabFromKey("PanelList").Activate();
                return (mdiPanelList)MainWindow.ultraMDIDiCareMain.TabFromKey("PanelList").Form;
            });
            OnUi(list, () =>
            {
                // The selection is cleared first so that Open acts only on the requested panel and
                // not on rows left selected earlier.
                list.ugdPanelList.Selected.Rows.Clear();
                foreach (UltraGridRow r in list.ugdPanelList.Rows)
                {
                    // Both sides are compared as strings, so the match works whatever type the
                    // OWNER and PANEL_IEN cells hold. Every matching row is selected. If none
                    // matches, nothing is selected when Open is clicked.
                    if (r.Cells["OWNER"].Value.ToString() == owner.ToString() && r.Cells["PANEL_IEN"].Value.ToString() == ien.ToString())
                    {
                        r.Selected = true;
                    }
                }
            });
            // BeginClick does not wait for the click to finish, so a modal prompt or sign-on
            // dialog raised by Open cannot block the test thread.
            BeginClick(list, "Open");
            // SignOnAgain always returns false, so it only answers a sign-on dialog while the wait
            // goes on. The wait ends when the view appears, or when the NoMessageBox check ends
            // it.
            WaitUntil(() => FindView(owner, ien) != null || SignOnAgain() || NoMessageBox(), 60);
            view = FindView(owner, ien);
            // The view is found before it is shown, so the test also waits until it is Visible.
            WaitUntil(() => OnUi(view, () => view.Visible), 60);
            // Without this the grids could still be loading when the caller starts reading them.
            WaitIdle(view);
            return view;
        }

        /// <summary>
        /// Runs a on the UI thread and waits for it, answering a repeated sign-on on the way; an
        /// exception in a is thrown here.
        /// </summary>
        private static void Run(Control c, Action a, int seconds = 60)
        {
            // Begin starts the action on the control's UI thread and returns a function that
            // reports whether it has finished, leaving the test thread free to answer dialogs.
            Func<bool> done = Begin(c, a);
            // The wait ends only when done() is true, because SignOnAgain always returns false. It
            // gives up after the given seconds, 60 by default.
            WaitUntil(() => done() || SignOnAgain(), seconds);
            // done() is called once more outside the wait condition, where its outcome, including
            // a failure of the action, is seen by the caller.
            done();
        }

        /// <summary>
        /// A panel loads on a connection of its own; when the sign-on codes were not kept from the
        /// first sign-on, the program asks for them again, and they are typed in as at sign-on.
        /// </summary>
        private static bool SignOnAgain()
        {
            // Only a visible sign-on dialog is answered. Hidden instances left in the open-forms
            // list are ignored.
            GalvoZa.BMXNet.DLoginInfo login = OpenForms().OfType<GalvoZa.BMXNet.DLoginInfo>().FirstOrDefault(f => f.Visible);
            if (login != null)
            {
                // Setting DialogResult on the modal dialog closes it as if OK had been clicked,
                // with the same codes the tests sign on with.
                OnUi(login, () => { login.AccessCode = "mary"; login.VerifyCode = "mary123"; login.DialogResult = DialogResult.OK; });
            }
            // Always false, so this can sit in any wait condition without ending the wait.
            return false;
        }

        private static UltraGrid Grid(DPanelView v, string name)
        {
            return Get<UltraGrid>(v, name);
        }

        private static string[] Rows(UltraGrid g, string col, int count)
        {
            // The wait ends early if the NoMessageBox check ends it. Either way the column is read
            // again and returned, so a count that never arrives shows up as a later assertion
            // failure.
            WaitUntil(() => Column(g, col).Length == count || NoMessageBox(), 30);
            return Column(g, col);
        }

        private static void SelectTab(DPanelView v, string key, string subKey = null)
        {
            Run(v, () =>
            {
                UltraTabControl utc = Get<UltraTabControl>(v, "utcPanelView");
                // Tabs are looked up by key. The sub-tab of the Registers tab's own tab control is
                // chosen only when subKey is given.
                utc.SelectedTab = utc.Tabs[key];
                if (subKey != null)
                {
                    UltraTabControl utcReg = Get<UltraTabControl>(v, "utcRegister");
                    utcReg.SelectedTab = utcReg.Tabs[subKey];
                }
            });
            // Picking a tab can start a load on the background worker, which this waits out before
            // the caller reads a grid.
            WaitIdle(v);
        }

        private static void WaitIdle(DPanelView v)
        {
            // Three rounds, each ending in a 100 ms pause, so a load queued by the end of an
            // earlier one is also waited for, not only the first.
            for (int i = 0; i < 3; i++)
            {
                // The worker is found by its field name. SignOnAgain answers a repeated sign-on
                // that could otherwise hold the worker busy.
                WaitUntil(() => SignOnAgain() || OnUi(v, () => !Get<System.ComponentModel.BackgroundWorker>(v, "bw1").IsBusy), 60);
                // Pumping messages lets results that the worker posted back to the form be applied
                // before the next check.
                Run(v, () => Application.DoEvents());
                System.Threading.Thread.Sleep(100);
            }
        }

        private static void SelectRows(UltraGrid g, string col, params string[] values)
        {
            OnUi(g, () =>
            {
                // With no values given, this just clears the grid's selection, as one of the
                // register report steps needs.
                g.Selected.Rows.Clear();
                foreach (UltraGridRow r in g.Rows)
                {
                    // Rows are matched on the cell's displayed Text, not its raw Value, so values
                    // must be given as the grid shows them.
                    if (values.Contains(r.Cells[col].Text)) r.Selected = true;
                }
            });
        }
        #endregion

        [Fact]
        public void Job07_ClearAndShowAFlagOnTheAlertsTab()
        {
            // Another open panel's Flags tab keeps its own view and rows while this one's view is picked.
            DPanelView other = OpenPanel(1, 2);
            // The other panel's Alerts rows are recorded before this panel's view box is changed,
            // so they can be compared afterwards.
            SelectTab(other, "Alerts");
            string[] otherRows = Column(Grid(other, "ugdAlerts"), "FLAG_IEN");
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "Alerts");
            UltraGrid g = Grid(v, "ugdAlerts");
            // The grid shows captions, not the raw IDs.
            string[] headers = Headers(g);
            Assert.Contains("Patient Name", headers);
            // None of the raw column keys may show as a header, so the caption mapping must cover
            // every one of them.
            Assert.Empty(headers.Intersect(new[] { "FLAG_DEF_IEN", "FLAG_IEN", "DFN", "SENS_FLAG", "PATIENT_NAME" }));
            // A pick in the view box (Down: the next view) shows that view's flags at once: none hidden in this panel, then all.
            ComboBox view = Get<ComboBox>(v, "cboFlagView");
            // Each Down key moves the view box to the next view. The test relies on the order of
            // the choices after the view a panel opens with.
            PressKey(view, Keys.Down);
            WaitUntil(() => OnUi(v, () => view.Text) == "Show Hidden Flags", 30);
            // The hidden view of this panel starts empty, so any row here would mean the view
            // change did not filter.
            Assert.Empty(Column(g, "PATIENT_NAME"));
            PressKey(view, Keys.Down);
            // The second Down reaches the view that shows every flag, expected here to be two
            // rows.
            WaitUntil(() => Column(g, "PATIENT_NAME").Length == 2, 30);
            Assert.Contains("ADAMS,ALICE", Column(g, "PATIENT_NAME"));
            // The other window's view box and rows are unchanged, so each panel keeps its own flag
            // view.
            Assert.Equal("Show Visible Flags", OnUi(other, () => Get<ComboBox>(other, "cboFlagView").Text));
            Assert.Equal(otherRows, Column(Grid(other, "ugdAlerts"), "FLAG_IEN"));
            UltraToolbarsManager utbm = Get<UltraToolbarsManager>(v, "utbmAlerts");
            // Clear acts on the selected flag, so exactly that flag's row is selected first.
            SelectRows(g, "FLAG_IEN", "1");
            OnUi(v, () => Click(v, "Clear", utbm));
            // The server reports the cleared flag's status as H.
            Assert.Equal("H", Rpc("BQI GET FLAGS^A^1^1").Select("FLAG_IEN = 1")[0]["FLAG_STATUS"]);
            // The grid's own cell Value must change to match without a reload.
            Assert.Equal("H", OnUi(g, () => g.Rows.Cast<UltraGridRow>().First(r => r.Cells["FLAG_IEN"].Text == "1").Cells["FLAG_STATUS"].Value));
            // Up returns to the hidden view, which should now list only the cleared flag.
            PressKey(view, Keys.Up);
            WaitUntil(() => Column(g, "FLAG_IEN").SequenceEqual(new[] { "1" }), 30);
            SelectRows(g, "FLAG_IEN", "1");
            OnUi(v, () => Click(v, "Show", utbm));
            // Show on the same flag sets its status on the server to S.
            Assert.Equal("S", Rpc("BQI GET FLAGS^A^1^1").Select("FLAG_IEN = 1")[0]["FLAG_STATUS"]);
        }

        private static UltraGridRow Row(UltraGrid g, string col, string value)
        {
            // Matches on displayed Text and returns null when no row matches, so callers that read
            // Cells at once require the row to be there.
            return g.Rows.Cast<UltraGridRow>().FirstOrDefault(r => r.Cells[col].Text == value);
        }

        [Fact]
        public void Job21_MailMergeExportOfTheSelectedPatients()
        {
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "Patient List");
            // Two of the panel's three patients are chosen, and the export must carry only their
            // addresses.
            SelectRows(Grid(v, "ugdPatients"), "PN", "ADAMS,ALICE", "EVANS,EVE");
            BeginClick(v, "Mail Merge");
            DGridView gv = WaitForForm<DGridView>(30);
            UltraGrid g = OnUi(gv, () => gv.GenericGrid);
            // Sorted, because the order of rows in the export grid is not what is being checked.
            Assert.Equal(new[] { "12 RIVER RD", "3 OAK LN" }, Column(g, "ADDRESS").OrderBy(a => a).ToArray());
            // The export window is closed so it does not linger into later tests.
            OnUi(gv, () => gv.Close());
        }

        [Fact]
        public void Job06_OpenPanelFromListShowsItsPatients()
        {
            // The patient list is compared sorted, against the panel's three members.
            DPanelView v = OpenPanel(1, 1);
            UltraGrid g = Grid(v, "ugdPatients");
            Assert.Equal(new[] { "ADAMS,ALICE", "EVANS,EVE", "HILL,HENRY" }, Column(g, "PN").OrderBy(n => n).ToArray());
            Assert.Contains("Diabetes Clinic", OnUi(v, () => v.Text));
            // Refresh Tab reads the list again: a patient added on the server shows, and goes when removed.
            SelectTab(v, "Patient List");
            // A patient is added directly on the server, so the window does not know of it until
            // the tab is refreshed.
            Rpc("BQI MANUAL ADD/REMOVE PATIENTS^1^1^A^3");
            try
            {
                // Before the refresh, the grid still lacks the patient added on the server.
                Assert.DoesNotContain("CLARK,CORA", Column(g, "PN"));
                Run(v, () => Click(v, "Refresh Tab"));
                WaitIdle(v);
                Assert.Contains("CLARK,CORA", Column(g, "PN"));
            }
            finally
            {
                // Removed in finally, so the panel's membership is restored even when an assertion
                // fails.
                Rpc("BQI MANUAL ADD/REMOVE PATIENTS^1^1^R^3");
            }
            // The refresh after the removal must bring the list back to the original three
            // members.
            Run(v, () => Click(v, "Refresh Tab"));
            WaitIdle(v);
            Assert.Equal(new[] { "ADAMS,ALICE", "EVANS,EVE", "HILL,HENRY" }, Column(g, "PN").OrderBy(n => n).ToArray());
        }

        [Fact]
        public void Job08_NationalMeasuresDetailAndAggregate()
        {
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "GPRA");
            UltraGrid g = Grid(v, "ugdGPRA");
            // Waits for the detail grid to fill with the panel's three patients before a cell is
            // read.
            Rows(g, "PN", 3);
            // The detail grid's DMGLU column shows YES for one member.
            Assert.Equal("YES", OnUi(g, () => Row(g, "PN", "ADAMS,ALICE").Cells["DMGLU"].Text));
            SelectTab(v, "GPRA Agg");
            Assert.Contains("Glycemic control", Column(Grid(v, "ugdGPRAAgg"), "INDICATOR"));
            // Counted over each panel's members: 3 of the clinic's patients have a BP result, 2 of the women over 40.
            foreach (Tuple<DPanelView, string> p in new[] { Tuple.Create(v, "3"), Tuple.Create(OpenPanel(1, 2), "2") })
            {
                // Each aggregate is counted over its own panel's members, so the same indicator
                // row gives 3 in one panel and 2 in the other.
                SelectTab(p.Item1, "GPRA Agg");
                UltraGrid agg = Grid(p.Item1, "ugdGPRAAgg");
                Assert.Equal(p.Item2, OnUi(agg, () => Row(agg, "INDICATOR", "Blood pressure control").Cells["DENOMINATOR"].Text));
            }
        }

        [Fact]
        public void Job09_RemindersDetailAndAggregate()
        {
            // The outreach roster's reminders, every member's row formatted: ROWE,AARON's influenza vaccine due 20 days ago.
            DPanelView roster = OpenPanel(1, 50);
            // Panel 50 belongs to the same owner and has eleven members.
            SelectTab(roster, "Reminders");
            UltraGrid rem = Grid(roster, "ugdReminders");
            // Waits for all eleven members to show, so the reminder row looked up next is present.
            Rows(rem, "PN", 11);
            // The date is built with the program's own display format, so the check holds on any
            // day the test runs.
            Assert.Equal(DateTime.Today.AddDays(-20).ToString(iCareUtilities.DateDispFormat()), OnUi(rem, () => Row(rem, "PN", "ROWE,AARON").Cells["FLU"].Text));
            // The roster window is closed, leaving only the clinic panels open for the aggregate
            // checks.
            CloseView(1, 50);
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "Reminders Agg");
            Assert.Contains("Mammogram", Column(Grid(v, "ugdRemindersAgg"), "REMINDER"));
            // Influenza vaccine has a due date for 3 of the clinic's patients, 2 of the women over 40.
            foreach (Tuple<DPanelView, string> p in new[] { Tuple.Create(v, "3"), Tuple.Create(OpenPanel(1, 2), "2") })
            {
                SelectTab(p.Item1, "Reminders Agg");
                UltraGrid agg = Grid(p.Item1, "ugdRemindersAgg");
                // The reminder's DENOMINATOR cell is read as text, so the expected counts are
                // strings.
                Assert.Equal(p.Item2, OnUi(agg, () => Row(agg, "REMINDER", "Influenza vaccine").Cells["DENOMINATOR"].Text));
            }
        }

        [Fact]
        public void Job10_MyMeasures()
        {
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "My Measures");
            UltraGrid g = Grid(v, "ugdMyMeasures");
            // The My Measures grid must hold all three patients before a cell is read.
            Rows(g, "PN", 3);
            // DMFOOT shows CURRENT for one member.
            Assert.Equal("CURRENT", OnUi(g, () => Row(g, "PN", "ADAMS,ALICE").Cells["DMFOOT"].Text));
        }

        [Fact]
        public void Job11_AcceptAProposedDiagnosticTagAndSeeItsHistory()
        {
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "Diagnostic Tags");
            UltraGrid g = Grid(v, "ugdDiagnosticTags");
            // STATUS is compared by Value, the raw code, not by the displayed Text.
            Assert.Equal("P", OnUi(g, () => Row(g, "PATIENT_NAME", "HILL,HENRY").Cells["STATUS"].Value));
            SelectRows(g, "PATIENT_NAME", "HILL,HENRY");
            // The Accept tool is on the panel view's toolbar manager. BeginClick is used because
            // the reason dialog it opens is modal.
            BeginClick(v, "Accept", Get<UltraToolbarsManager>(v, "utbmPanelView"));
            DTagReason dlg = WaitForForm<DTagReason>(30);
            OnUi(dlg, () =>
            {
                // The dialog's controls are reached through its layout panel by name: the new
                // status, the first reason choice and free text.
                DBLayoutPanel input = Get<DBLayoutPanel>(dlg, "dblpTagInput");
                ((ComboBox)input.Controls["cboNewStatus"]).SelectedValue = "A";
                input.Controls["dblpReasons"].Controls.OfType<RadioButton>().First().Checked = true;
                ((RichTextBox)input.Controls["rtbOther"]).Text = "Confirmed at review";
                // All the fields are filled inside one UI call, so OK is pressed with the dialog
                // in the state just set.
                Get<Button>(dlg, "ubtnOK").PerformClick();
            });
            // The dialog closing marks the end of the accept step.
            WaitUntil(() => !OpenForms().OfType<DTagReason>().Any() || NoMessageBox(), 30);
            // The server now returns status A for this tag category.
            Assert.Equal("A", Rpc("BQI PAT DX CAT^8").Select("DIAG_CAT_IEN = 3")[0]["STATUS"]);
            // The grid updates after the dialog closes, so the test waits for its cell rather than
            // reading it once.
            WaitUntil(() => SignOnAgain() || "A".Equals(OnUi(g, () => Row(g, "PATIENT_NAME", "HILL,HENRY").Cells["STATUS"].Value)), 30);
            SelectRows(g, "PATIENT_NAME", "HILL,HENRY");
            BeginClick(v, "Activity", Get<UltraToolbarsManager>(v, "utbmPanelView"));
            // The history dialog is matched by type name, and only its appearance is checked.
            Form history = WaitForForm<Form>(30, f => f.GetType().Name == "DTagHistory");
            OnUi(history, () => history.Close());
        }

        [Fact]
        public void Job12_RegisterMainForASharedPanel()
        {
            DPanelView v = OpenPanel(2, 1);
            // A panel of owner 2 opens read-only for this user.
            Assert.Contains("(Read Only)", OnUi(v, () => v.Text));
            UltraGrid asthma = RegisterMain(v, "Asthma");
            // This register lists a single patient on the shared panel.
            Assert.Equal(new[] { "DAVIS,DAN" }, Column(asthma, "PN"));
            // Its patient columns are captioned as in the patient list.
            Assert.Contains("Patient Name", Headers(asthma));

            // A second register shows its Reminders sub-tab; its link cell shows the visit and its location cell looks up the locations.
            UltraGrid g = RegisterMain(v, "HIV Management System");
            Assert.Equal(new[] { "BROWN,BEN", "FOSTER,FRANK" }, Column(g, "PN").OrderBy(n => n).ToArray());
            // The underlined visit cell is double-clicked with the pointer: the program finds the cell under it.
            string lastVisit = OnUi(g, () => { g.TopLevelControl.BringToFront(); return Row(g, "PN", "BROWN,BEN").Cells["HMSLVST"].Text; });
            // DoubleClick is started with Begin, because the visit text window it opens may not
            // return control at once.
            Begin(g, () => DoubleClick(g, "HMSLVST", lastVisit));
            DTextView visit = WaitForForm<DTextView>(30);
            Assert.Contains("Admitted for pneumonia", OnUi(visit, () => Get<RichTextBox>(visit, "rtbText").Text));
            OnUi(visit, () => visit.Close());
            // Both the sub-tab and its toolbar tool must be visible for the second register.
            Assert.True(OnUi(v, () => Get<UltraTabControl>(v, "utcRegister").Tabs["Reminders"].Visible && Get<UltraToolbarsManager>(v, "utbmPanelView").Tools["Register Reminders"].SharedProps.Visible));

            // On mary's own panel, F2 on the Location cell opens the locations lookup: Cancel, or OK with no match, keeps the cell; OK sets the one found.
            v = OpenPanel(1, 50);
            // Panel 50 is the signed-on user's own panel, where the location cell is editable.
            g = RegisterMain(v, "HIV Management System");
            Func<string> location = () => OnUi(g, () => Row(g, "PN", "ROWE,CALEB").Cells["BKMLOC"].Text);
            Assert.Equal("DEMO HEALTH CENTER", location());
            // Each step holds the search text, the lookup button to press, and the location
            // expected afterwards. Cancel and an OK with no match leave the cell as it was; an OK
            // on a match changes it.
            foreach (string[] step in new[] { new[] { "DEMO FIELD", "ubtnCancel", "DEMO HEALTH CENTER" }, new[] { "NOWHERE", "ubtnOK", "DEMO HEALTH CENTER" }, new[] { "DEMO FIELD", "ubtnOK", "DEMO FIELD CLINIC" } })
            {
                // F2 goes to the inner grid control, so its current cell is set to the displayed
                // counterpart of the Location cell first.
                OnUi(g, () => { DataGridViewCell shown = ShownCell(Row(g, "PN", "ROWE,CALEB").Cells["BKMLOC"]); shown.DataGridView.CurrentCell = shown; });
                // F2 opens the lookup for the current cell.
                PressKey(g.Controls[0], Keys.F2);
                // Only a visible lookup is taken, so a hidden one left from an earlier step is not
                // picked.
                DTableLookup lookup = WaitForForm<DTableLookup>(30, f => f.Visible);
                string[] found = null;
                // The results are read until at least one row appears, since the first search runs
                // after the dialog shows.
                WaitUntil(() => (found = OnUi(lookup, () => Get<UltraGrid>(lookup, "ugdResults").Rows.Cast<UltraGridRow>().Select(r => r.Cells["Column1"].Text).ToArray())).Length > 0, 30);
                // The lookup first searches the cell's text, so a cell left blank by the step before shows here.
                Assert.Equal(new[] { "DEMO HEALTH CENTER" }, found);
                OnUi(lookup, () =>
                {
                    Get<TextBox>(lookup, "txtSearch").Text = step[0];
                    Get<Infragistics.Win.Misc.UltraButton>(lookup, "ubtnSearch").PerformClick();
                    Get<Infragistics.Win.Misc.UltraButton>(lookup, step[1]).PerformClick();
                });
                // The cell is read again until it matches, since the lookup's result is applied
                // after the dialog closes.
                WaitUntil(() => location() == step[2], 30);
            }
            // Only the roster's patient on the HIV register, his reminders formatted: the influenza vaccine due in 45 days.
            SelectTab(v, "Registers", "Reminders");
            UltraGrid rem = Grid(v, "ugdRegisterReminders");
            // The register's Reminders sub-tab lists only the one roster patient on that register.
            Assert.Equal(new[] { "ROWE,CALEB" }, Rows(rem, "PN", 1));
            // The expected date is computed from today with the program's display format.
            Assert.Equal(DateTime.Today.AddDays(45).ToString(iCareUtilities.DateDispFormat()), OnUi(rem, () => Row(rem, "PN", "ROWE,CALEB").Cells["FLU"].Text));
            // Closed so the next test opens the panel fresh.
            CloseView(1, 50);
        }

        [Fact]
        public void Job15_16_AddSaveRemovePatientsAndPasteBetweenPanels()
        {
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "Patient List");
            UltraGrid g = Grid(v, "ugdPatients");
            // Add Patient is on the patient list's toolbar manager. Its dialog is modal, hence
            // BeginClick.
            BeginClick(v, "Add Patient", Get<UltraToolbarsManager>(v, "utbmPatientList"));
            // The first wait also ends if the NoMessageBox check ends it; WaitForForm then waits
            // for the dialog itself.
            WaitUntil(() => OpenForms().OfType<DSelectPatient>().Any() || NoMessageBox(), 30);
            DSelectPatient dlg = WaitForForm<DSelectPatient>(30);
            OnUi(dlg, () =>
            {
                Get<TextBox>(dlg, "txtSearch").Text = "CLARK";
                Get<Button>(dlg, "ubtnSearch").PerformClick();
                Get<Button>(dlg, "ubtnOK").PerformClick();
            });
            WaitUntil(() => OnUi(g, () => Row(g, "PN", "CLARK,CORA") != null) || NoMessageBox(), 30);
            // The added patient is only held in the window until Save, which is what
            // IsPatListDirty records.
            Assert.True(OnUi(v, () => v.Panel.IsPatListDirty));
            // Save writes the list to the server.
            Run(v, () => Click(v, "Save"));
            // The saved patient must appear exactly once among the rows that pass the HIDE_MANUAL
            // filter.
            Assert.Single(Rpc("BQI GET PATIENT LIST BY PANEL^1^1").Select("DFN = 3 AND HIDE_MANUAL <> 'R'"));

            SelectRows(g, "PN", "CLARK,CORA");
            BeginClick(v, "Remove Patient", Get<UltraToolbarsManager>(v, "utbmPatientList"));
            // Removal asks for confirmation. The prompt must mention the one selected patient, and
            // it is answered Yes.
            Assert.Contains("remove 1 selected", Answer("Yes"));
            // The row leaves the grid before Save.
            WaitUntil(() => OnUi(g, () => Row(g, "PN", "CLARK,CORA") == null), 30);
            Run(v, () => Click(v, "Save"));
            Assert.Empty(Rpc("BQI GET PATIENT LIST BY PANEL^1^1").Select("DFN = 3 AND HIDE_MANUAL <> 'R'"));

            // Copy HILL from this panel, paste into the other one, then close that one without saving.
            SelectRows(g, "PN", "HILL,HENRY");
            // Copy keeps the selected patients for the Paste in the other window.
            Run(v, () => Click(v, "Copy Patient(s)"));
            DPanelView v2 = OpenPanel(1, 2);
            UltraGrid g2 = Grid(v2, "ugdPatients");
            // Paste is on the second window's own patient list toolbar manager.
            Run(v2, () => Click(v2, "Paste Patient(s)", Get<UltraToolbarsManager>(v2, "utbmPatientList")));
            WaitUntil(() => OnUi(g2, () => Row(g2, "PN", "HILL,HENRY") != null) || NoMessageBox(), 30);
            // Only the pasted patient is selected, so a remove that follows takes no other.
            Assert.Equal(new[] { "HILL,HENRY" }, OnUi(g2, () => g2.Selected.Rows.Cast<UltraGridRow>().Select(r => r.Cells["PN"].Text).ToArray()));
            // BeginInvoke posts Close without waiting, because closing with unsaved changes raises
            // a prompt that Answer then handles.
            v2.BeginInvoke((MethodInvoker)(() => v2.Close()));
            // Answering No closes the window without saving the pasted patient.
            Assert.Contains("Patients have been added or removed", Answer("No"));
            WaitUntil(() => FindView(1, 2) == null, 30);
            // The pasted patient never reaches the second panel on the server.
            Assert.Empty(Rpc("BQI GET PATIENT LIST BY PANEL^1^2").Select("DFN = 8"));

            // A register layout with a column removed is saved by File > Save and kept when the panel opens again.
            DataRow layout = Rpc("BQI GET CARE MGMT VIEW^1^50^Asthma").Rows[0];
            // The layout row read just before this block is what the finally block writes back.
            try
            {
                v = OpenPanel(1, 50);
                // The column is shown before the layout is edited.
                Assert.Contains("ASTDXDT", Shown(RegisterMain(v, "Asthma")));
                BeginClick(v, "Layout", Get<UltraToolbarsManager>(v, "utbmRegisterMain"));
                DViewLayout dvl = WaitForForm<DViewLayout>(30);
                WaitUntil(() => OnUi(dvl, () => dvl.Visible), 30);
                OnUi(dvl, () =>
                {
                    ListBox shown = Get<ListBox>(dvl, "lstDisplayed");
                    // The list items are matched by their Code member, read with Get, so the
                    // column is chosen by key, not by caption.
                    shown.SelectedIndex = Enumerable.Range(0, shown.Items.Count).First(i => Get<string>(shown.Items[i], "Code") == "ASTDXDT");
                    Get<Infragistics.Win.Misc.UltraButton>(dvl, "ubtnRemove").PerformClick();
                    Get<Infragistics.Win.Misc.UltraButton>(dvl, "ubtnOK").PerformClick();
                });
                WaitIdle(v);
                // After OK the column is gone from the displayed grid, before anything is saved.
                Assert.DoesNotContain("ASTDXDT", Shown(Grid(v, "ugdRegisterMain")));
                // File > Save stores the layout along with the panel.
                Run(v, () => Click(v, "Save"));
                CloseView(1, 50);
                // Reopening the panel proves the layout came back from the server, not from the
                // closed window.
                Assert.DoesNotContain("ASTDXDT", Shown(RegisterMain(OpenPanel(1, 50), "Asthma")));
                CloseView(1, 50);
            }
            finally
            {
                // The saved sort order, sort direction and display order are written back, so
                // other tests see the register's original layout.
                Rpc("BQI SET CARE MGMT VIEW^1^50^Asthma^" + layout["SORT_ORDER"] + "^" + layout["SORT_DIRECTION"] + "^" + layout["DISPLAY_ORDER"]);
            }
        }

        /// <summary>The keys of the grid's columns shown.</summary>
        private static string[] Shown(UltraGrid g)
        {
            // The grid's first child control is read as a DataGridView whose column Tags hold the
            // UltraGridColumns. Only visible columns are kept, given by their keys.
            return OnUi(g, () => ((DataGridView)g.Controls[0]).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => ((UltraGridColumn)c.Tag).Key).ToArray());
        }

        [Fact]
        public void Job17_RepopulateFromTheDefinition()
        {
            DPanelView v = OpenPanel(1, 2);
            // Repopulate asks for confirmation. The prompt must mention repopulation and is
            // answered Yes.
            BeginClick(v, "Repopulate", Get<UltraToolbarsManager>(v, "utbmPatientList"));
            Assert.Contains("repopulation", Answer("Yes"));
            // A panel built from a definition repopulates in the background once its window closes.
            WaitUntil(() => FindView(1, 2) == null || NoMessageBox(), 60);
            // The panel definition's last-populated date reaching today shows that the background
            // repopulation has run.
            WaitUntil(() => ((DateTime)Rpc("BQI GET PANEL DEF^1^2").Rows[0]["DT_LAST_POPULATED"]).Date == DateTime.Today, 60);
            // After repopulating, the panel holds only the two members the definition selects,
            // read from the server and sorted.
            Assert.Equal(new[] { "ADAMS,ALICE", "EVANS,EVE" }, Rpc("BQI GET PATIENT LIST BY PANEL^1^2").Rows.Cast<DataRow>().Select(r => r["PN"].ToString()).OrderBy(n => n));
        }

        [Fact]
        public void Job18_PanelPropertiesFromTheOpenPanel()
        {
            DPanelView v = OpenPanel(1, 1);
            // Properties opens a modal dialog, hence BeginClick.
            BeginClick(v, "Properties");
            Form props = WaitForForm<Form>(30, f => f is DPanelProperties);
            // The title is read before OK is pressed, since the form is gone afterwards.
            string text = OnUi(props, () => props.Text);
            // BeginInvoke queues the OK click on the dialog's thread without blocking the test
            // thread.
            props.BeginInvoke((MethodInvoker)(() => Get<Button>(props, "ubtnOK").PerformClick()));
            // The test waits until the dialog has left the open forms, so it does not linger into
            // later tests.
            WaitUntil(() => !OpenForms().Contains(props), 30);
            Assert.Equal("Panel Properties - Diabetes Clinic", text);
        }

        [Fact]
        public void Job19_OpenPatientRecordsFromThePanel()
        {
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "Patient List");
            SelectRows(Grid(v, "ugdPatients"), "PN", "ADAMS,ALICE");
            // Open Patient opens the selected row's record window, whose title carries the
            // patient's name.
            Run(v, () => Click(v, "Open Patient"));
            WaitUntil(() => OpenForms().OfType<DPatientView>().Any() || NoMessageBox(), 60);
            DPatientView pv = OpenForms().OfType<DPatientView>().First();
            Assert.Contains("ADAMS,ALICE", OnUi(pv, () => pv.Text));
            Run(pv, () => pv.Close());
            // Enter on the grid opens the selected row's record.
            SelectRows(Grid(v, "ugdPatients"), "PN", "EVANS,EVE");
            // Enter is sent to the inner grid control, where the key handling takes place.
            PressKey(Grid(v, "ugdPatients").Controls[0], Keys.Enter);
            WaitUntil(() => OpenForms().OfType<DPatientView>().Any() || NoMessageBox(), 60);
            pv = OpenForms().OfType<DPatientView>().First();
            Assert.Contains("EVANS,EVE", OnUi(pv, () => pv.Text));
            Run(pv, () => pv.Close());
        }

        [Fact]
        public void Job20_QuickSearchInThePanelThenOnTheServer()
        {
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "Patient List");
            UltraGrid g = Grid(v, "ugdPatients");
            // The search text is typed into the toolbar's text tool by setting its Text.
            OnUi(v, () => ((TextBoxTool)Get<UltraToolbarsManager>(v, "utbmPanelView").Tools["txtPatientSearch"]).Text = "EVANS");
            Run(v, () => Click(v, "btnPatientSearchGo"));
            // A match inside the panel makes that patient the grid's active row.
            Assert.Equal("EVANS,EVE", OnUi(g, () => g.ActiveRow.Cells["PN"].Text));
            // Any search forms are hidden, so they do not get in the way of the prompt that
            // follows.
            OpenForms().OfType<DPanelSearch>().ToList().ForEach(f => OnUi(f, () => f.Hide()));
            OnUi(v, () => ((TextBoxTool)Get<UltraToolbarsManager>(v, "utbmPanelView").Tools["txtPatientSearch"]).Text = "FOSTER");
            // A name not in the panel leads to a prompt offering to search on the server, answered
            // Yes.
            BeginClick(v, "btnPatientSearchGo");
            Assert.Contains("search all of RPMS", Answer("Yes"));
            DSelectPatient dlg = WaitForForm<DSelectPatient>(30);
            // The server search dialog is expected to find exactly one match.
            WaitUntil(() => OnUi(dlg, () => Get<UltraGrid>(dlg, "ugdResults").Rows.Count == 1), 30);
            OnUi(dlg, () => dlg.Close());
        }

        [Fact]
        public void Job22_SelectAllAndCopyTheGrid()
        {
            DPanelView v = OpenPanel(1, 1);
            SelectTab(v, "Patient List");
            UltraGrid g = Grid(v, "ugdPatients");
            // Select All selects all three rows.
            Run(v, () => Click(v, "Select All"));
            Assert.Equal(3, OnUi(g, () => g.Selected.Rows.Count));
            // GridCopy puts the grid's text on the clipboard, which is read on the UI thread.
            Run(v, () => Click(v, "GridCopy"));
            Assert.Contains("HILL,HENRY", OnUi(v, () => Clipboard.GetText()));
            Run(v, () => Click(v, "Deselect All"));
            Assert.Equal(0, OnUi(g, () => g.Selected.Rows.Count));
            // The glossary shows as formatted text, not RTF markup.
            BeginClick(v, "GPRA Glossary");
            // The glossary window is picked by the end of its title.
            DTextView gl = WaitForForm<DTextView>(30, f => f.Text.EndsWith("National Measures Glossary"));
            string text = OnUi(gl, () => Get<RichTextBox>(gl, "rtbText").Text);
            OnUi(gl, () => gl.Close());
            // The text must begin with plain words and a newline, which would not be so if raw RTF
            // markup were shown.
            Assert.StartsWith("DIABETES\nPatients with diabetes whose last HbA1c", text);
            BeginClick(v, "Print Preview");
            // Only a visible print preview dialog is taken.
            Form preview = WaitForForm<Form>(30, f => f is Infragistics.Win.Printing.UltraPrintPreviewDialog && f.Visible);
            Run(preview, () => preview.Close());
            // Print after the preview goes to the printer stand-in (stubs/printer.sh: cups-pdf, its PDFs in /var/spool/cups-pdf/iCare).
            DateTime start = DateTime.Now.AddSeconds(-1);
            // The start time was set a second back, so a file written as Print finishes is not
            // missed.
            Run(v, () => Click(v, "Print"));
            // Printed returns the newly printed file whose text includes the given name.
            string pdf = Printed(start, "HILL,HENRY");
            // The page's size, then each word's box (xMin, yMin, xMax, yMax).
            Func<string, float[][]> boxes = bbox => System.Text.RegularExpressions.Regex.Matches(bbox, "(?:width|xMin)=\"(.+?)\" (?:height|yMin)=\"(.+?)\"(?: xMax=\"(.+?)\" yMax=\"(.+?)\")?>")
                .Cast<System.Text.RegularExpressions.Match>().Select(m => Enumerable.Range(1, 4).Where(i => m.Groups[i].Success).Select(i => float.Parse(m.Groups[i].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToArray();
            // The header's first line is whole on one line (14 pt), no word reaches above the page's top, and no two words' boxes meet: no cell's text runs into the next column.
            float[][] words = boxes(PdfText(pdf, "-bbox")).Where(b => b.Length == 4).ToArray();
            // The boxes lambda reads the page size as two numbers (width, height) and each word as
            // four (xMin, yMin, xMax, yMax), so Length == 4 keeps only words. The header line must
            // match with its bracketed parts kept on one line.
            Assert.Matches(@"CONFIDENTIAL PATIENT INFORMATION - \[[^\]\n]+\] - \[MM\]", PdfText(pdf));
            // A negative yMin would put a word above the top edge of the page.
            Assert.All(words, w => Assert.True(w[1] >= 0, "A word above the page's top"));
            // Two boxes meet when they overlap on both axes. For example, a = (0,0,10,5) and b =
            // (9,0,20,5) give 0 < 20 and 9 < 10, and 0 < 5 and 0 < 5, so they meet and the
            // assertion fails.
            Assert.DoesNotContain(words, a => words.Any(b => a != b && a[0] < b[2] && b[0] < a[2] && a[1] < b[3] && b[1] < a[3]));
            // Page Setup: Landscape, top and bottom margins that take the rows over two pages or more. Every printed page is upright (rot 0) and wider than tall,
            // holds its footer and every word inside the page, and together they hold every row's cells.
            BeginClick(v, "Page Setup");
            // The Page Setup dialog is matched by its title and visibility.
            Form setup = WaitForForm<Form>(30, f => f.Text == "Page Setup" && f.Visible);
            // The controls are reached through the object held in the form's owner field, by their
            // field names.
            object dialog = Get<object>(setup, "owner");
            // The landscape choice is clicked with the mouse rather than set, so the dialog's own
            // click handling runs.
            OnUi(setup, () => MouseClick(Get<RadioButton>(dialog, "radio_landscape")));
            OnUi(setup, () =>
            {
                foreach (string[] margin in new[] { new[] { "textbox_top", "150" }, new[] { "textbox_bottom", "32" } })
                {
                    TextBox box = Get<TextBox>(dialog, margin[0]);
                    // Each box gets focus before its text is set, so the dialog handles it as
                    // typed input.
                    box.Focus();
                    box.Text = margin[1];
                }
                // OK is clicked with the mouse too, inside the same UI call that set the margins.
                MouseClick(Get<Button>(dialog, "button_ok"));
            });
            // Printing waits until the dialog has closed.
            WaitUntil(() => !OpenForms().Contains(setup), 30);
            // The earlier file's write time becomes the new starting point, so Printed returns
            // only a later file.
            start = System.IO.File.GetLastWriteTime(pdf);
            Run(v, () => Click(v, "Print"));
            // The first header word is used to spot the new file, since a given patient may not be
            // on the first page.
            pdf = Printed(start, "CONFIDENTIAL");
            // Each page element of the bbox output is taken whole, with Singleline so the match
            // can span lines.
            string[] pages = System.Text.RegularExpressions.Regex.Matches(PdfText(pdf, "-bbox"), "<page .*?</page>", System.Text.RegularExpressions.RegexOptions.Singleline)
                .Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value).ToArray();
            string printed = PdfText(pdf);
            // The margins chosen must push the rows onto a second page.
            Assert.True(pages.Length >= 2, "One page");
            // The plain text is split on form feeds into pages. Take keeps the checked pieces to
            // the number of pages found, leaving out any trailing empty piece.
            Assert.All(printed.Split('\f').Take(pages.Length), page => Assert.Contains("Printed On", page));
            // pdfinfo is run over exactly the printed pages, and no page may report a non-zero
            // rotation.
            Assert.DoesNotMatch(@"rot:\s+[1-9]", Tool("pdfinfo", "-f 1 -l " + pages.Length + " \"" + pdf + "\""));
            foreach (string page in pages)
            {
                // found[0] is the page's own width and height, and every entry after it is a
                // word's box.
                float[][] found = boxes(page);
                // Width and height come from the page's size entry, the first match in the page.
                float width = found[0][0], height = found[0][1];
                Assert.True(width > height, "A portrait page");
                // Every word must sit inside the page on all four sides.
                Assert.All(found.Skip(1), w => Assert.True(w[0] >= 0 && w[1] >= 0 && w[2] <= width && w[3] <= height, "A word off the page"));
            }
            // Only the text of shown, non-empty cells is gathered, so hidden columns and blanks
            // are not looked for in the print.
            string[] cells = OnUi(g, () => g.Rows.SelectMany(r => r.Cells.Where(c => !c.Column.Hidden && c.Text != "").Select(c => c.Text)).ToArray());
            // Each cell's text must appear somewhere in the printed text, on whichever page.
            Assert.All(cells, shown => Assert.Contains(shown, printed));
        }

        [Fact]
        public void PanelLockedByAnotherSessionIsOfferedReadOnly()
        {
            // Opening panel 1 locks it to the signed-on user's session.
            OpenPanel(1, 1);
            // Panel 2 must be closed so that the second session can lock it.
            DPanelView open = FindView(1, 2);
            if (open != null)
            {
                // Close is posted with BeginInvoke, and NoMessageBoxAnswered answers any prompt on
                // closing with No.
                open.BeginInvoke((MethodInvoker)(() => open.Close()));
                WaitUntil(() => FindView(1, 2) == null || NoMessageBoxAnswered(), 30);
            }
            // A second connection is built to act as another user's session.
            GalvoZa.BMXNet.BMXNetConnectInfo paul = new GalvoZa.BMXNet.BMXNetConnectInfo();
            OnUi(MainWindow, () =>
            {
                // It uses the same port as the program's current connection, on the local host.
                paul.LoadConnectInfo("127.0.0.1", iCareDocumentManager.Current.ConnectInfo.MServerPort, "paul", "paul123", "");
                paul.AppContext = "BQIRPC";
            });
            try
            {
                // mary's open panel is locked to her session; paul's session is refused it.
                DataTable refused = OnUi(MainWindow, () => iCareDocumentManager.Current.RPMSDataTable("BQI LOCK PANEL^1^1", "Lock", paul));
                // The panel locked by the open window is refused to the second session: RESULT 0
                // and the name of the user who holds it.
                Assert.Equal(0, refused.Rows[0]["RESULT"]);
                Assert.Equal("MANAGER,MARY", refused.Rows[0]["NAME"]);
                // paul takes the other panel; mary opening it is offered read-only and says Yes.
                Assert.Equal(1, OnUi(MainWindow, () => iCareDocumentManager.Current.RPMSDataTable("BQI LOCK PANEL^1^2", "Lock", paul)).Rows[0]["RESULT"]);
                // The panel list is taken from its MDI tab without activating it.
                mdiPanelList list = OnUi(MainWindow, () => (mdiPanelList)MainWindow.ultraMDIDiCareMain.TabFromKey("PanelList").Form);
                OnUi(list, () =>
                {
                    list.ugdPanelList.Selected.Rows.Clear();
                    // First throws if the row is missing, so the panel must be in the list.
                    list.ugdPanelList.Rows.Cast<UltraGridRow>().First(r => r.Cells["OWNER"].Text == "1" && r.Cells["PANEL_IEN"].Text == "2").Selected = true;
                });
                BeginClick(list, "Open");
                // The lock prompt names the user who holds the panel, and Yes opens it read-only.
                Assert.Contains("PROVIDER,PAUL", Answer("Yes"));
                WaitUntil(() => FindView(1, 2) != null || SignOnAgain(), 60);
                DPanelView v = FindView(1, 2);
                WaitUntil(() => OnUi(v, () => v.Visible), 30);
                Assert.Contains("(Read Only)", OnUi(v, () => v.Text));
                // Editing tools such as Add Patient are hidden in a read-only view.
                Assert.False(OnUi(v, () => Get<UltraToolbarsManager>(v, "utbmPanelView").Tools["Add Patient"].SharedProps.Visible));
                // Closing a view opened read-only asks nothing and shows no error.
                v.BeginInvoke((MethodInvoker)(() => v.Close()));
                // The wait ends once the view has gone.
                WaitUntil(() => FindView(1, 2) == null || NoMessageBox(), 30);
                // The pause gives a late error message time to appear before the final check.
                System.Threading.Thread.Sleep(1000);
                NoMessageBox();
            }
            finally
            {
                // The second session's lock is released and its connection closed even when an
                // assertion fails, so later tests can lock panel 2.
                OnUi(MainWindow, () => iCareDocumentManager.Current.RPMSDataTable("BQI UNLOCK PANEL^1^2", "Lock", paul));
                OnUi(MainWindow, () => paul.CloseConnection());
            }
        }

        /// <summary>Shows the Registers tab's Main sub-tab with the named register picked in cboRegisters.</summary>
        private static UltraGrid RegisterMain(DPanelView v, string register)
        {
            // The Main sub-tab must be showing before the register is picked.
            SelectTab(v, "Registers", "Main");
            Run(v, () =>
            {
                ComboBox cbo = Get<ComboBox>(v, "cboRegisters");
                // The register is found by any column of the item's row holding its name. If none
                // matches, FindIndex gives -1, which clears the combo's selection.
                cbo.SelectedIndex = cbo.Items.Cast<DataRowView>().ToList().FindIndex(r => r.Row.ItemArray.Contains(register));
            });
            // Picking a register loads its grid in the background, which this waits out.
            WaitIdle(v);
            return Grid(v, "ugdRegisterMain");
        }

        /// <summary>The cell as the grid shows it (its column must be shown).</summary>
        private static DataGridViewCell ShownCell(UltraGridCell cell)
        {
            // The displayed grid is the first child control of the cell's grid.
            DataGridView dgv = (DataGridView)cell.Band.Layout.Grid.Controls[0];
            // Column and row are matched by the Tag that points back to the UltraGrid column and
            // row. Single throws if either is missing or found twice.
            return dgv[dgv.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == cell.Column).Index, dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == cell.Row).Index];
        }

        private static void CloseView(int owner, int ien)
        {
            // The view must be open.
            DPanelView v = FindView(owner, ien);
            // Close is posted so that any closing prompt is left for NoMessageBoxAnswered to
            // answer No, which closes without saving.
            v.BeginInvoke((MethodInvoker)(() => v.Close()));
            WaitUntil(() => FindView(owner, ien) == null || NoMessageBoxAnswered(), 30);
        }

        [Fact]
        public void Job13_BatchUpdateRegisterDataForTheSelectedPatients()
        {
            // The asthma register of panel 50 holds two members.
            DPanelView v = OpenPanel(1, 50);
            UltraGrid g = RegisterMain(v, "Asthma");
            Assert.Equal(new[] { "ROWE,AARON", "ROWE,BRIAN" }, Column(g, "PN").OrderBy(n => n).ToArray());
            SelectRows(g, "PN", "ROWE,AARON", "ROWE,BRIAN");
            BeginClick(v, "Update", Get<UltraToolbarsManager>(v, "utbmRegisterMain"));
            DRegBatchEdit dlg = WaitForForm<DRegBatchEdit>(30);
            OnUi(dlg, () =>
            {
                // The parameter combo picks the field to edit, and the control named by that
                // field's code then takes the new value.
                DBLayoutPanel input = Get<DBLayoutPanel>(dlg, "dblpInput");
                ((ComboBox)input.Controls["cboRegisterParam"]).SelectedValue = "ASTSEV";
                ((ComboBox)input.Controls["ASTSEV"]).SelectedValue = "4";
                // Both combos are set inside the one UI call that presses OK.
                Get<Button>(dlg, "ubtnOK").PerformClick();
            });
            // The success message is answered OK before the results are checked.
            Assert.Contains("Asthma data has been saved successfully", Answer("OK"));
            // Both members' ASTSEV value on the server becomes the code 4.
            Assert.Equal(new[] { "4", "4" }, Rpc("BQI GET REG DATA BY PANEL^1^50^Asthma").Rows.Cast<DataRow>().Select(r => r["ASTSEV"].ToString()));
            // Only the edited rows are fetched again and merged into the grid.
            WaitUntil(() => Column(g, "ASTSEV").SequenceEqual(new[] { "SEVERE PERSISTENT", "SEVERE PERSISTENT" }) || NoMessageBox(), 30);
            // HIV: the grid shows the status's name, and Update offers the status with its choices.
            g = RegisterMain(v, "HIV Management System");
            // The grid shows the status's display name, not its stored code.
            Assert.Equal(new[] { "ACTIVE" }, Column(g, "HMSSTAT"));
            SelectRows(g, "PN", "ROWE,CALEB");
            BeginClick(v, "Update", Get<UltraToolbarsManager>(v, "utbmRegisterMain"));
            dlg = WaitForForm<DRegBatchEdit>(30);
            // The choices are read after OK is pressed, still within the same UI call, using the
            // combo's display text.
            string[] choices = OnUi(dlg, () =>
            {
                DBLayoutPanel input = Get<DBLayoutPanel>(dlg, "dblpInput");
                ((ComboBox)input.Controls["cboRegisterParam"]).SelectedValue = "HMSSTAT";
                ComboBox status = (ComboBox)input.Controls["HMSSTAT"];
                status.SelectedValue = "I";
                Get<Button>(dlg, "ubtnOK").PerformClick();
                return status.Items.Cast<object>().Select(status.GetItemText).ToArray();
            });
            // A blank choice is offered before the two statuses.
            Assert.Equal(new[] { "", "ACTIVE", "INACTIVE" }, choices);
            try
            {
                // His record's RPMS registers show the status saved.
                Assert.Contains("saved successfully", Answer("OK"));
                // The patient's record shows the saved status as INACTIVE among his RPMS
                // registers.
                Assert.Equal("INACTIVE", Rpc("BQI PATIENT RPMS REGISTERS^103").Rows[0]["REG_STAT"]);
            }
            finally
            {
                // The status is restored in finally, so later runs find it as it was.
                Rpc("BQI SAVE REGISTER DATA^HIV Management System^103^^E^HMSSTAT=A");
            }
            CloseView(1, 50);
        }

        [Fact]
        public void Job14_RegisterReportForTheSelectedPatients()
        {
            DPanelView v = OpenPanel(1, 50);
            UltraGrid g = RegisterMain(v, "Asthma");
            SelectRows(g, "PN", "ROWE,AARON", "ROWE,BRIAN");
            BeginClick(v, "Quality of Care", Get<UltraToolbarsManager>(v, "utbmRegisterMain"));
            DGenEditForm def = WaitForForm<DGenEditForm>(30);
            // The population combo is found by name in the report form's layout panel.
            ComboBox population = OnUi(def, () => (ComboBox)def.GenEditControl.TableLayoutPanel.Controls["BKMRPOP"]);
            // With more than one row selected, the selected patients are the default population.
            Assert.Equal("SELECTED PATIENTS (2 selected)", OnUi(def, () => population.Text));
            // Apply runs the report with the population the form shows by default.
            OnUi(def, () => Get<Button>(def.GenEditControl, "ubtnApply").PerformClick());
            string text = ReportText("Quality of Care");
            Assert.Contains("ROWE,AARON", text);
            Assert.Contains("ROWE,BRIAN", text);
            Assert.DoesNotContain("DAVIS,DAN", text);
            // With none selected, the population reports cover the register's patients.
            SelectRows(g, "PN");
            // With the selection cleared, the listing report covers every patient on the register.
            BeginClick(v, "Asthma Register Listing", Get<UltraToolbarsManager>(v, "utbmRegisterMain"));
            // This report runs without a definition form.
            Assert.Contains("DAVIS,DAN", ReportText("Asthma Register Listing"));
            BeginClick(v, "Quality of Care", Get<UltraToolbarsManager>(v, "utbmRegisterMain"));
            def = WaitForForm<DGenEditForm>(30);
            // Without a selection, the default population is wider, so it now takes in patients
            // beyond the two selected before.
            OnUi(def, () => Get<Button>(def.GenEditControl, "ubtnApply").PerformClick());
            text = ReportText("Quality of Care");
            Assert.Contains("DAVIS,DAN", text);
            Assert.Contains("ROWE,AARON", text);
            CloseView(1, 50);
        }

        private static string ReportText(string report)
        {
            // The report window is picked by the end of its title, and the NoMessageBox check is
            // part of the match condition.
            DTextView tv = WaitForForm<DTextView>(30, f => f.Text.EndsWith(report) || NoMessageBox());
            string text = OnUi(tv, () => Get<RichTextBox>(tv, "rtbText").Text);
            // The window is closed after its text is read, so the next report's window is the one
            // found.
            OnUi(tv, () => tv.Close());
            return text;
        }

        [Fact]
        public void Job19_AtMostTenRecordsOpenFromOnePanel()
        {
            DPanelView v = OpenPanel(1, 50);
            SelectTab(v, "Patient List");
            UltraGrid g = Grid(v, "ugdPatients");
            Rows(g, "PN", 11);
            // The count of record windows already open is taken before the attempt.
            int open = OpenForms().OfType<DPatientView>().Count();
            // All eleven members are selected, one more than the limit allows.
            Run(v, () => Click(v, "Select All"));
            BeginClick(v, "Open Patient");
            // The limit message names the count selected and the limit of ten.
            Assert.Contains("You have selected 11 patients to open.\n\niCare is limited to 10 open patient records.", Answer("OK"));
            // No record window opens when the limit is exceeded.
            Assert.Equal(open, OpenForms().OfType<DPatientView>().Count());
            CloseView(1, 50);
        }

        [Fact]
        public void Job22_ExportTheGridToAFileAndSearchIt()
        {
            DPanelView v = OpenPanel(1, 50);
            SelectTab(v, "Patient List");
            UltraGrid g = Grid(v, "ugdPatients");
            Rows(g, "PN", 11);
            // A unique file name in the temp folder keeps runs from overwriting each other's
            // export.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pn-export-" + Guid.NewGuid().ToString("N") + ".csv");
            BeginClick(v, "GridExcelExport");
            // The save dialog is matched by its form type name.
            Form save = WaitForForm<Form>(30, f => f.GetType().Name == "DialogForm");
            OnUi(save, () =>
            {
                // The FileDialog behind the form is read from its non-public owner field, so its
                // name box and Save button can be used.
                FileDialog fd = (FileDialog)save.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(save);
                // The full path is typed into the file name box.
                Get<ComboBox>(fd, "fileNameComboBox").Text = file;
                Get<Button>(fd, "openSaveButton").PerformClick();
            });
            string[] lines = null;
            // The file is read over and over until it exists and has one row per member, eleven in
            // all, each with a quoted name.
            WaitUntil(() => System.IO.File.Exists(file) && (lines = System.IO.File.ReadAllLines(file)).Count(l => l.Contains(",\"ROWE,")) == 11, 30);
            // The file is deleted before the assertion, so it is removed even when the check
            // fails.
            System.IO.File.Delete(file);
            // The second line of the export carries the panel's title.
            Assert.Equal("\"Patient list for panel: Outreach Roster\"", lines[1]);

            BeginClick(v, "GridSearch");
            // The search form is the one tied to this grid.
            DPanelSearch search = WaitForForm<DPanelSearch>(30, f => f.Visible && f.SearchGrid == g);
            OnUi(search, () =>
            {
                Get<ComboBox>(search, "cboFindWhat").Text = "DH2108";
                Get<Button>(search, "cmdFindNext").PerformClick();
            });
            // The match makes that member's row the active row.
            Assert.Equal("ROWE,HOMER", OnUi(g, () => g.ActiveRow.Cells["PN"].Text));
            // Looked for in the patient names alone, an HRN is not found.
            Func<bool> searched = Begin(search, () =>
            {
                // Index 1 of the look-in box limits the search to patient names, as the comment
                // above says.
                Get<ComboBox>(search, "cboLookIn").SelectedIndex = 1;
                Get<ComboBox>(search, "cboFindWhat").Text = "DH2110";
                Get<Button>(search, "cmdFindNext").PerformClick();
            });
            // The not-found message blocks the search until OK is answered, which is why the
            // search was started with Begin.
            Assert.Contains("No other occurrences of 'DH2110'", Answer("OK"));
            // Only then can the search finish.
            WaitUntil(searched, 30);
            Assert.Equal("ROWE,HOMER", OnUi(g, () => g.ActiveRow.Cells["PN"].Text));
            // The search form is cancelled so it does not carry over to other tests.
            OnUi(search, () => Get<Button>(search, "cmdCancel").PerformClick());
            CloseView(1, 50);
        }

        private static bool NoMessageBoxAnswered()
        {
            // Any open message box is answered No.
            if (MessageBoxForm() != null) AnswerMessageBox("No");
            // Always false, so in a wait it only answers prompts and never ends the wait itself.
            return false;
        }
    }
}
