/*
 * Drives the running program's panel definition window from start to finish. Each test opens a new
 * definition from the panel list and fills its controls on the UI thread. It then saves the
 * definition, answering the boxes the save raises in order, and checks the result by querying the
 * server and by loading the panel back. Anything that may raise a modal box is started with
 * BeginInvoke or Begin, which keeps the test thread free to answer that box. Every read of UI
 * state goes through OnUi and is polled with WaitUntil, because forms, grids and server populating
 * finish on their own time. Panels are found by name and owner "1", and each test deletes its
 * panels in a finally block so the shared Program collection keeps its starting list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static GalvoZa.iCare.Tests.ProgramFixture;

namespace GalvoZa.iCare.Tests
{
    /// <summary>
    /// Defining, previewing, sharing and laying out a panel (jobs 38-41 in the README, "What the tests cover"), run
    /// from the main window's panel list through the panel definition window, checked on screen and
    /// on the stand-in server. Every panel made here is deleted again through the panel list.
    /// </summary>
    [Collection("Program")]
    public class PanelDefJobsTests
    {
        #region Helpers
        /// <summary>
        /// The form is looked up again on every read rather than cached, so callers copy it into a
        /// local when they use it several times.
        /// </summary>
        private static mdiPanelList List
        {
            get
            {
                return OnUi(MainWindow, () =>
                {
                    // The panel list tab is brought to the front first, as a person clicks it.
                    MainWindow.ultraMDIDiCareMain.TabFromKey("PanelList").Activate();
                    // The cast requires the PanelList tab to host an mdiPanelList; any other form
                    // there throws InvalidCastException inside OnUi.
                    return (mdiPanelList)MainWindow.ultraMDIDiCareMain.TabFromKey("PanelList").Form;
                });
            }
        }

        /// <summary>
        /// Runs a on the UI thread and waits for it; a message box the program puts up meanwhile
        /// is answered with OK and fails the test with its text instead of blocking the thread.
        /// </summary>
        private static void Ui(Control c, Action a)
        {
            // Begin starts the action without waiting and returns a check that turns true once it
            // has run. A blocking Invoke would instead hold the test thread for as long as any
            // modal box opened by the action stays up.
            Func<bool> done = Begin(c, a);
            // The wait ends at whichever comes first: the action finishing or a message box
            // appearing.
            WaitUntil(() => done() || MessageBoxForm() != null, 60);
            // If the action has not finished, a box is holding it. The box is answered first so
            // the UI thread can complete the action, and only then does the test fail, so the
            // program is not left stuck for the tests that follow.
            if (!done())
            {
                string msg = Answer("OK");
                WaitUntil(done, 30);
                Assert.True(false, "Message box: " + msg);
            }
        }

        /// <summary>Opens a new panel definition from the panel list's New tool.</summary>
        private static DPanelDef NewPanel()
        {
            mdiPanelList list = List;
            // Clicked without waiting, so this thread is free to find and drive the window the
            // tool opens.
            BeginClick(list, "New");
            DPanelDef dlg = WaitForForm<DPanelDef>(30);
            // Callers only touch the window's controls after it is both created and shown.
            WaitUntil(() => OnUi(dlg, () => dlg.Visible), 30);
            return dlg;
        }

        /// <summary>Clicks Save, answers the repopulate prompt with OK and waits for the window to close.</summary>
        private static void Save(DPanelDef dlg, params string[] answers)
        {
            // The click is posted to the UI thread, leaving this thread free to answer the boxes
            // that the save raises.
            dlg.BeginInvoke((MethodInvoker)(() => Get<Button>(dlg, "ubtnSave").PerformClick()));
            // Answers are given in the order the boxes are expected; for example, "No", "OK"
            // answers the first box with No and the second with OK.
            foreach (string a in answers) Answer(a);
            // The window disappearing from the open forms is the sign that the save went through.
            // A validation error keeps the window open, so this wait runs to its limit.
            WaitUntil(() => !OpenForms().Contains(dlg), 60);
        }

        /// <summary>The row of mary's panel of that name on the server, once it is there.</summary>
        private static DataRow ServerPanel(string name)
        {
            DataRow row = null;
            // Matching on the owner as well as the name keeps a same-named panel of another owner
            // from being picked. The list is fetched again on each poll until the row appears, and
            // the assignment inside the lambda keeps that row for the return.
            WaitUntil(() => (row = Rpc("BQI GET PANEL LIST").Rows.Cast<DataRow>().FirstOrDefault(r => r["PANEL_NAME"].ToString() == name && r["OWNER"].ToString() == "1")) != null, 30);
            return row;
        }

        private static string[] Patients(DataRow panel)
        {
            // The RPC argument is owner and panel IEN joined with ^. The IS NULL clause is needed
            // because a null HIDE_MANUAL does not satisfy <> 'R' in a DataTable filter. Names are
            // sorted so the result compares element by element with the tests' sorted arrays.
            return Rpc("BQI GET PATIENT LIST BY PANEL^" + panel["OWNER"] + "^" + panel["PANEL_IEN"]).Select("HIDE_MANUAL <> 'R' OR HIDE_MANUAL IS NULL")
                .Select(r => r["PN"].ToString()).OrderBy(n => n).ToArray();
        }

        /// <summary>Waits until the panel has been populated today, then returns its patients.</summary>
        private static string[] PopulatedPatients(DataRow panel)
        {
            // While DT_LAST_POPULATED is still DBNull, the "is DateTime" test is false and the
            // wait goes on, so patients are read only once populating has stamped the panel.
            WaitUntil(() => Rpc("BQI GET PANEL DEF^" + panel["OWNER"] + "^" + panel["PANEL_IEN"]).Rows[0]["DT_LAST_POPULATED"] is DateTime, 60);
            return Patients(panel);
        }

        /// <summary>Deletes the named panels through the panel list's Delete tool, as a person does.</summary>
        private static void DeletePanels(params string[] names)
        {
            mdiPanelList list = List;
            // The grid is refreshed to pick up panels saved since it was last shown. The wait then
            // needs every named panel to be present, so that none is left out of the selection.
            OnUi(list, () => list.RefreshView());
            WaitUntil(() => OnUi(list, () => list.ugdPanelList.Rows.Cast<UltraGridRow>().Count(r => names.Contains(r.Cells["PANEL_NAME"].Text)) == names.Length), 30);
            OnUi(list, () =>
            {
                // Earlier selections are cleared so the Delete tool acts only on the named rows.
                list.ugdPanelList.Selected.Rows.Clear();
                foreach (UltraGridRow r in list.ugdPanelList.Rows)
                {
                    if (names.Contains(r.Cells["PANEL_NAME"].Text)) r.Selected = true;
                }
            });
            BeginClick(list, "Delete");
            // The confirmation text is checked as it is answered, so an unexpected box fails the
            // test here.
            Assert.Contains("Delete the following panel", Answer("Yes"));
            // Deletion counts as done only when no panel of any of these names, whatever its
            // owner, remains in the server list.
            WaitUntil(() => !Rpc("BQI GET PANEL LIST").Rows.Cast<DataRow>().Any(r => names.Contains(r["PANEL_NAME"].ToString())), 30);
        }

        /// <summary>The panel as the program loads it back from the server.</summary>
        private static PnlDocument Load(DataRow panel)
        {
            // The (int) casts unbox the row values, so OWNER and PANEL_IEN must be stored as
            // Int32, or an InvalidCastException is thrown.
            return OnUi(MainWindow, () => new PnlDocument((int)panel["OWNER"], (int)panel["PANEL_IEN"], true));
        }

        private static string Values(PnlParams prm, string name)
        {
            // Values are joined with commas; for example, two values 1 and 2 give "1,2". prm[name]
            // must not be null, which is why callers first wait for the parameter to appear.
            return string.Join(",", prm[name].ParamValues.Cast<object>().Select(v => v.ToString()));
        }

        /// <summary>
        /// Clicks the combo through the window system's queue (Mono's XplatUI), as a mouse does, so that its list drops down;
        /// then picks the item by the action given and closes the list with Enter.
        /// </summary>
        private static void DropDown(DPanelDef dlg, string name, Action<ComboBox> pick)
        {
            ComboBox cbo = Get<ComboBox>(dlg, name);
            OnUi(cbo, () => MouseClick(cbo));
            // The item is picked only once the list is really dropped down, as it would be for a
            // mouse user.
            WaitUntil(() => OnUi(cbo, () => cbo.DroppedDown), 30);
            // The pick goes through Ui, so a message box raised by the selection fails the test
            // instead of hanging it.
            Ui(dlg, () => pick(cbo));
            PressKey(cbo, Keys.Enter);
            // Enter commits the pick. This wait makes sure the list has closed before the next
            // step touches the window.
            WaitUntil(() => !OnUi(cbo, () => cbo.DroppedDown), 30);
        }
        #endregion

        /// <summary>
        /// Four panels with different sources are each built and saved in turn. All server checks
        /// come afterwards, inside the try, so the finally deletes all four even if one check
        /// fails.
        /// </summary>
        [Fact]
        public void Job38_MyPatientsWithAFilterAssignedToAProviderRegisterAndScheduledAppts()
        {
            // My patients, women only.
            DPanelDef dlg = NewPanel();
            Ui(dlg, () =>
            {
                Get<TextBox>(dlg, "txtPanelName2").Text = "PD My Women";
                Get<TextBox>(dlg, "txtPanelDesc2").Text = "My female patients";
                Get<RadioButton>(dlg, "radMyPatients2").Checked = true;
                Get<CheckBox>(dlg, "chkFilters2").Checked = true;
                // SelectedItem must match an item's text exactly; this choice is expected back as
                // SEX=F in the stored filters.
                Get<ComboBox>(dlg, "cboGender2").SelectedItem = "Female";
            });
            Save(dlg, "OK");
            // Patients assigned to a provider: PROVIDER,PAUL as designated primary care provider.
            dlg = NewPanel();
            Ui(dlg, () =>
            {
                Get<TextBox>(dlg, "txtPanelName2").Text = "PD Pauls DPCP";
                Get<RadioButton>(dlg, "radPatsAssignedTo2").Checked = true;
            });
            // The provider is chosen by the combo's bound value "2", which is expected back as the
            // PROV parameter.
            DropDown(dlg, "cboPatsAssignedProv2", prov => prov.SelectedValue = "2");
            Ui(dlg, () =>
            {
                Get<CheckBox>(dlg, "chkDPCP2").Checked = true;
            });
            // Taken before saving, so its RPC string can be compared with the panel loaded back
            // from the server.
            PnlParams saved = OnUi(dlg, () => dlg.Panel.Parameters);
            Save(dlg, "OK");
            // Patients on the ASTHMA register (its status list filled in).
            dlg = NewPanel();
            Ui(dlg, () =>
            {
                Get<TextBox>(dlg, "txtPanelName2").Text = "PD Asthma Register";
                Get<RadioButton>(dlg, "radRegister2").Checked = true;
            });
            DropDown(dlg, "cboRegister2", reg =>
            {
                Assert.Contains("HIV MANAGEMENT SYSTEM", reg.Items.Cast<object>().Select(reg.GetItemText));
                // The combo is bound, so the item is found by its displayed text; First throws if
                // no ASTHMA item exists.
                reg.SelectedIndex = Enumerable.Range(0, reg.Items.Count).First(n => reg.GetItemText(reg.Items[n]) == "ASTHMA");
            });
            // Choosing the register fills its status list, which must hold exactly one entry,
            // ACTIVE.
            Assert.Equal(new[] { "ACTIVE" }, OnUi(dlg, () => Get<ListBox>(dlg, "lstRegisterStatus2").Items.Cast<object>().Select(o => Get<ListBox>(dlg, "lstRegisterStatus2").GetItemText(o)).ToArray()));
            Save(dlg, "OK");
            // Scheduled appointments in the next 30 days at two clinics picked with the clinic picker's Add.
            dlg = NewPanel();
            Ui(dlg, () =>
            {
                Get<TextBox>(dlg, "txtPanelName2").Text = "PD Clinic Appts";
                Get<RadioButton>(dlg, "radSchedAppts2").Checked = true;
                Get<RadioButton>(dlg, "radApptRangeByTmframe").Checked = true;
                // FindStringExact returns -1 when the text is missing, which would leave nothing
                // selected.
                Get<ComboBox>(dlg, "cboApptTmframe").SelectedIndex = Get<ComboBox>(dlg, "cboApptTmframe").FindStringExact("Next 30 Days");
            });
            // Pick runs the given action to open the clinic picker and chooses the two named
            // clinics in it.
            Pick(dlg, () => Get<Button>(dlg, "ubtnSchedEdit2").PerformClick(), "PRIMARY CARE", "DIABETES CLINIC");
            // This save raises two boxes, answered No and then OK.
            Save(dlg, "No", "OK");
            try
            {
                DataRow register = ServerPanel("PD Asthma Register");
                Assert.Equal("RPMS REGISTER PATIENTS", Rpc("BQI GET PANEL DEF^1^" + register["PANEL_IEN"]).Rows[0]["SOURCE_NAME"]);
                PnlDocument regBack = null;
                // Loading is retried until REG is present, because Values would throw a
                // NullReferenceException on a missing parameter.
                WaitUntil(() => (regBack = Load(register)).Parameters["REG"] != null, 30);
                Assert.Equal("1", Values(regBack.Parameters, "REG"));
                // The status list only has to be non-empty; no fixed value is required.
                Assert.NotEqual("", Values(regBack.Parameters, "STAT"));
                Assert.Equal(new[] { "DAVIS,DAN", "PIKE,PIPER", "ROWE,AARON", "ROWE,BRIAN" }, PopulatedPatients(register));
                DataRow appts = ServerPanel("PD Clinic Appts");
                PnlDocument apptsBack = null;
                WaitUntil(() => (apptsBack = Load(appts)).Parameters["HLOC"] != null, 30);
                // The clinic values are split and sorted, so the check does not depend on the
                // order they were stored in.
                Assert.Equal(new[] { "1", "2" }, Values(apptsBack.Parameters, "HLOC").Split(',').OrderBy(x => x));
                Assert.Equal("Next 30 Days", Values(apptsBack.Parameters, "RANGE"));
                Assert.Equal(new[] { "ADAMS,ALICE", "BROWN,BEN", "EVANS,EVE" }, PopulatedPatients(appts));

                DataRow mine = ServerPanel("PD My Women");
                DataRow def = Rpc("BQI GET PANEL DEF^1^" + mine["PANEL_IEN"]).Rows[0];
                // The my-patients source is stored as type Y, with its description and filters
                // saved alongside it.
                Assert.Equal("Y", def["SOURCE_TYPE"]);
                Assert.Equal("My female patients", def["PANEL_DESCRIPTION"]);
                Assert.Contains("SEX=F", Rpc("BQI GET PANEL FILTERS^1^" + mine["PANEL_IEN"]).Rows[0]["FILTERS"].ToString());
                Assert.Equal(new[] { "ADAMS,ALICE", "CLARK,CORA", "EVANS,EVE", "GREEN,GINA" }, PopulatedPatients(mine));

                DataRow assigned = ServerPanel("PD Pauls DPCP");
                Assert.Equal("PATIENTS ASSIGNED TO", Rpc("BQI GET PANEL DEF^1^" + assigned["PANEL_IEN"]).Rows[0]["SOURCE_NAME"]);
                PnlDocument back = Load(assigned);
                Assert.Equal("2", Values(back.Parameters, "PROV"));
                Assert.Equal("DPCP", Values(back.Parameters, "TYPE"));
                // Comparing the whole RPC string checks that every parameter survives the save and
                // reload, not only PROV and TYPE.
                Assert.Equal(saved.BuildRPCString(), back.Parameters.BuildRPCString());
                Assert.Equal(new[] { "BROWN,BEN", "DAVIS,DAN", "FOSTER,FRANK" }, PopulatedPatients(assigned));

            }
            finally
            {
                // All four panels are selected together, so a single confirmation removes them.
                DeletePanels("PD My Women", "PD Pauls DPCP", "PD Asthma Register", "PD Clinic Appts");
            }
        }

        /// <summary>A manual panel opens in its own window once saved; this closes it.</summary>
        private static void CloseView(string name)
        {
            DPanelView v = null;
            // Only undisposed windows with that panel name qualify, so a closed view of the same
            // name is passed over.
            WaitUntil(() => (v = OpenForms().OfType<DPanelView>().FirstOrDefault(f => !f.IsDisposed && f.Panel.PanelName == name)) != null, 60);
            WaitUntil(() => OnUi(v, () => v.Visible), 30);
            // The close is posted to the UI thread, and the wait below confirms the window is
            // gone.
            v.BeginInvoke((MethodInvoker)(() => v.Close()));
            WaitUntil(() => !OpenForms().Contains(v), 30);
        }

        [Fact]
        public void Job38_SelectIndividuallyAndAdHocSearchWithFiltersAndCommunities()
        {
            DPanelDef dlg = NewPanel();
            Ui(dlg, () =>
            {
                Get<TextBox>(dlg, "txtPanelName2").Text = "PD Hand Picked";
                Get<RadioButton>(dlg, "radManual2").Checked = true;
            });
            // No answers are passed for the manual panel; its view is closed before the next
            // definition is opened.
            Save(dlg);
            CloseView("PD Hand Picked");
            dlg = NewPanel();
            Ui(dlg, () =>
            {
                Get<TextBox>(dlg, "txtPanelName2").Text = "PD Men Over 30";
                Get<RadioButton>(dlg, "radAdHoc2").Checked = true;
                Get<ComboBox>(dlg, "cboGender2").SelectedItem = "Male";
                Get<ComboBox>(dlg, "cboAgeQual2").SelectedItem = "greater than";
                Get<TextBox>(dlg, "txtAgeFrom2").Text = "30";
                Get<ComboBox>(dlg, "cboAgeFromType2").SelectedItem = "YRS";
                // Both living and deceased, with a date of death range (it bounds the deceased ones only).
                Get<RadioButton>(dlg, "radBothLivingAndDeceased").Checked = true;
                // The date editors are reached as plain objects and set through their Value
                // property by reflection.
                SetValue(Get<object>(dlg, "udtDeceasedAsOf"), DateTime.Today.AddYears(-1));
                SetValue(Get<object>(dlg, "udtDeceasedAsOfThru"), DateTime.Today);
                Get<RadioButton>(dlg, "radCommBySelection").Checked = true;
            });
            // Expanding the filter group and clicking the community button happen together in the
            // one action that Pick runs.
            Pick(dlg, () => { Get<Infragistics.Win.Misc.UltraExpandableGroupBox>(dlg, "uegbPatientFilters").Expanded = true; Get<Button>(dlg, "ubtnCommEdit2").PerformClick(); }, "ALPHA", "GAMMA");
            Save(dlg, "OK");
            try
            {
                DataRow manual = ServerPanel("PD Hand Picked");
                Assert.Equal("M", Rpc("BQI GET PANEL DEF^1^" + manual["PANEL_IEN"]).Rows[0]["SOURCE_TYPE"]);
                // A manual panel has no patients right after it is created.
                Assert.Empty(Patients(manual));
                DataRow adhoc = ServerPanel("PD Men Over 30");
                DataRow def = Rpc("BQI GET PANEL DEF^1^" + adhoc["PANEL_IEN"]).Rows[0];
                Assert.Equal("AD HOC SEARCH", def["SOURCE_NAME"]);
                string filters = Rpc("BQI GET PANEL FILTERS^1^" + adhoc["PANEL_IEN"]).Rows[0]["FILTERS"].ToString();
                Assert.Contains("SEX=M", filters);
                // The "greater than" choice, the age and the YRS unit are stored together as one
                // AGE filter entry.
                Assert.Contains("AGE=>30YRS", filters);
                Assert.Contains("DECTDT=", filters);
                string[] men = PopulatedPatients(adhoc);
                // The panel is loaded again until the COMM filter exists, and then loaded once
                // more to read its values.
                WaitUntil(() => Load(adhoc).Filters["COMM"] != null, 30);
                Assert.Equal(new[] { "1", "3" }, Load(adhoc).Filters["COMM"].FilterValues.Cast<object>().Select(v => v.ToString()).OrderBy(x => x));
                Assert.Contains("FOSTER,FRANK", men);
                Assert.DoesNotContain("BROWN,BEN", men);
                Assert.DoesNotContain("DAVIS,DAN", men);
                Assert.DoesNotContain("ADAMS,ALICE", men);
            }
            finally
            {
                DeletePanels("PD Hand Picked", "PD Men Over 30");
            }
        }

        [Fact]
        public void Job39_PreviewThePatientListBeforeSaving()
        {
            // An untouched new definition closed with the window's close box: nothing is loaded, and the program goes on.
            DPanelDef dlg = NewPanel();
            // The close is posted without a prior Cancel. The one-second sleep gives any late box
            // time to appear before the assert checks that none did.
            dlg.BeginInvoke((MethodInvoker)(() => dlg.Close()));
            WaitUntil(() => !OpenForms().Contains(dlg), 30);
            System.Threading.Thread.Sleep(1000);
            Assert.Null(MessageBoxForm());
            Assert.True(OnUi(MainWindow, () => MainWindow.Visible));

            dlg = NewPanel();
            Ui(dlg, () =>
            {
                Get<TextBox>(dlg, "txtPanelName2").Text = "PD Preview Women";
                Get<RadioButton>(dlg, "radAdHoc2").Checked = true;
                Get<ComboBox>(dlg, "cboGender2").SelectedItem = "Female";
            });
            dlg.BeginInvoke((MethodInvoker)(() =>
            {
                Infragistics.Win.UltraWinTabControl.UltraTabControl utc = Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>(dlg, "utcPanelDef");
                // Selecting the Preview tab starts the preview, and the box it raises is checked
                // and answered below.
                utc.SelectedTab = utc.Tabs["Preview"];
            }));
            Assert.Contains("preview of the patient list", Answer("OK"));
            UltraGrid g = Get<UltraGrid>(dlg, "ugdPreview");
            // The grid is read only once it has at least four rows.
            WaitUntil(() => OnUi(g, () => g.Rows.Count) >= 4, 30);
            string[] shown = OnUi(g, () => g.Rows.Cast<UltraGridRow>().Select(r => r.Cells["PN"].Text).OrderBy(n => n).ToArray());
            // xUnit's Subset takes the expected superset first, so this requires all four names to
            // be among the shown rows while allowing extra rows.
            Assert.Subset(new HashSet<string>(shown), new HashSet<string> { "ADAMS,ALICE", "CLARK,CORA", "EVANS,EVE", "GREEN,GINA" });
            Assert.DoesNotContain("BROWN,BEN", shown);
            // The preview is a temporary panel on the server until the definition is saved.
            int ien = OnUi(dlg, () => dlg.Panel.PanelIEN);
            Assert.Equal("PD Preview Women", Rpc("BQI GET PANEL DEF^1^" + ien).Rows[0]["PANEL_NAME"]);
            Save(dlg);
            CloseView("PD Preview Women");
            try
            {
                DataRow p = ServerPanel("PD Preview Women");
                // Saving keeps the preview's IEN instead of creating a new panel.
                Assert.Equal(ien, p["PANEL_IEN"]);
                // shown was sorted, as Patients is, so the two arrays compare element by element.
                Assert.Equal(shown, Patients(p));
            }
            finally
            {
                DeletePanels("PD Preview Women");
            }
        }

        [Fact]
        public void PanelNameMustBeUniqueAndNotEmpty()
        {
            // The count taken here proves, at the end, that neither failed save added a panel.
            int before = Rpc("BQI GET PANEL LIST").Rows.Count;
            DPanelDef dlg = NewPanel();
            ErrorProvider err = Get<ErrorProvider>(dlg, "errDPanelDef");
            TextBox name = Get<TextBox>(dlg, "txtPanelName2");
            Ui(dlg, () =>
            {
                // The name given here is one the list already holds, so validation rejects it.
                name.Text = "Diabetes Clinic";
                Get<RadioButton>(dlg, "radManual2").Checked = true;
            });
            dlg.BeginInvoke((MethodInvoker)(() => Get<Button>(dlg, "ubtnSave").PerformClick()));
            Assert.Contains("Complete or correct", Answer("OK"));
            Assert.Contains("already have a panel with this name", OnUi(dlg, () => err.GetError(name)));
            // An empty name is set next; it fails a different rule, with its own error text.
            OnUi(dlg, () => name.Text = "");
            dlg.BeginInvoke((MethodInvoker)(() => Get<Button>(dlg, "ubtnSave").PerformClick()));
            Assert.Contains("Complete or correct", Answer("OK"));
            Assert.Contains("at least 3 characters", OnUi(dlg, () => err.GetError(name)));
            Assert.True(OpenForms().Contains(dlg));
            dlg.BeginInvoke((MethodInvoker)(() => dlg.Close()));
            // Closing a changed definition asks whether to save, and No discards it.
            Assert.Contains("save the changes", Answer("No"));
            WaitUntil(() => !OpenForms().Contains(dlg), 30);
            Assert.Equal(before, Rpc("BQI GET PANEL LIST").Rows.Count);
        }

        private static void SetValue(object control, object value)
        {
            // GetProperty returns null when there is no Value property, which throws here. A value
            // of the wrong type makes SetValue throw ArgumentException.
            control.GetType().GetProperty("Value").SetValue(control, value);
        }

        /// <summary>Opens the definition of one of mary's panels on its Sharing tab from the panel list's Share tool.</summary>
        private static DPanelDef SharePanel(string name)
        {
            mdiPanelList list = List;
            OnUi(list, () => list.RefreshView());
            OnUi(list, () =>
            {
                list.ugdPanelList.Selected.Rows.Clear();
                // First throws InvalidOperationException when no row has that name.
                list.ugdPanelList.Rows.Cast<UltraGridRow>().First(r => r.Cells["PANEL_NAME"].Text == name).Selected = true;
            });
            BeginClick(list, "Share");
            DPanelDef dlg = WaitForForm<DPanelDef>(30);
            WaitUntil(() => OnUi(dlg, () => dlg.Visible), 30);
            return dlg;
        }

        /// <summary>Picks the user in the Sharing tab's user box and selects the user's row in the share grid.</summary>
        private static void SelectShareUser(DPanelDef dlg, string user)
        {
            ComboBox cbo = Get<ComboBox>(dlg, "cboUser");
            // Items are DataRowViews matched on their Column1 text; FindIndex returns -1 for an
            // unknown user, which clears the selection. This helper touches controls directly, so
            // it must run on the UI thread.
            cbo.SelectedIndex = cbo.Items.Cast<DataRowView>().ToList().FindIndex(r => r["Column1"].ToString() == user);
            UltraGrid g = Get<UltraGrid>(dlg, "ugdShared");
            g.Selected.Rows.Clear();
            // Every row of the share grid is selected, not only the named user's row.
            foreach (UltraGridRow r in g.Rows) r.Selected = true;
        }

        [Fact]
        public void Job40_ShareAPanelThenChangeAndRemoveTheShare()
        {
            DPanelDef dlg = NewPanel();
            // The end date is computed once, so setting it and checking it use the same day.
            DateTime end = DateTime.Today.AddDays(30);
            Ui(dlg, () =>
            {
                Get<TextBox>(dlg, "txtPanelName2").Text = "PD Shared";
                Get<RadioButton>(dlg, "radManual2").Checked = true;
                Infragistics.Win.UltraWinTabControl.UltraTabControl utc = Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>(dlg, "utcPanelDef");
                utc.SelectedTab = utc.Tabs["Sharing"];
                SelectShareUser(dlg, "PROVIDER,PAUL");
                Get<RadioButton>(dlg, "radReadWrite").Checked = true;
                Get<CheckBox>(dlg, "chkTemp").Checked = true;
                SetValue(Get<object>(dlg, "udtShareStartDt"), DateTime.Today);
                SetValue(Get<object>(dlg, "udtShareEndDt"), end);
                // Add puts the share into the grid; it reaches the server only through the save
                // below.
                Get<Button>(dlg, "ubtnAdd").PerformClick();
            });
            Save(dlg);
            CloseView("PD Shared");
            try
            {
                DataRow p = ServerPanel("PD Shared");
                string shares = "BQI GET SHARE LIST BY PANEL^1^" + p["PANEL_IEN"];
                // Single throws unless the panel has exactly one share.
                DataRow sh = Rpc(shares).Rows.Cast<DataRow>().Single();
                Assert.Equal("2", sh["SHARE_DUZ"].ToString());
                Assert.Equal("RW", sh["SHARE_ACCESS"]);
                // Only the date parts are compared, so any time of day stored with the share is
                // ignored.
                Assert.Equal(DateTime.Today, ((DateTime)sh["SHARE_START_DT"]).Date);
                Assert.Equal(end, ((DateTime)sh["SHARE_END_DT"]).Date);

                // Read-only from now on, with no end date.
                dlg = SharePanel("PD Shared");
                Assert.Equal(1, OnUi(dlg, () => Get<UltraGrid>(dlg, "ugdShared").Rows.Count));
                Ui(dlg, () =>
                {
                    SelectShareUser(dlg, "PROVIDER,PAUL");
                    Get<RadioButton>(dlg, "radReadOnly").Checked = true;
                    Get<CheckBox>(dlg, "chkTemp").Checked = false;
                    // Edit applies the new access and the cleared end date to the selected share
                    // row.
                    Get<Button>(dlg, "ubtnEdit").PerformClick();
                });
                Save(dlg);
                sh = Rpc(shares).Rows.Cast<DataRow>().Single();
                Assert.Equal("R", sh["SHARE_ACCESS"]);
                // Unticking chkTemp leaves the server end date empty, which is stored as DBNull.
                Assert.Equal(DBNull.Value, sh["SHARE_END_DT"]);

                dlg = SharePanel("PD Shared");
                // Posted rather than run through Ui, because Remove raises a confirmation that
                // this thread answers.
                dlg.BeginInvoke((MethodInvoker)(() =>
                {
                    SelectShareUser(dlg, "PROVIDER,PAUL");
                    Get<Button>(dlg, "ubtnRemove").PerformClick();
                }));
                Assert.Contains("1 row(s) for deletion", Answer("Yes"));
                WaitUntil(() => OnUi(dlg, () => Get<UltraGrid>(dlg, "ugdShared").Rows.Count) == 0, 30);
                Save(dlg);
                Assert.Empty(Rpc(shares).Rows);
            }
            finally
            {
                DeletePanels("PD Shared");
            }
        }

        /// <summary>Selects the layout column of that code in one of the layout window's lists.</summary>
        private static void SelectColumn(DViewLayout v, string list, params string[] codes)
        {
            ListBox lst = Get<ListBox>(v, list);
            // The selection is cleared first, so only the given codes end up selected.
            lst.ClearSelected();
            for (int i = 0; i < lst.Items.Count; i++)
            {
                // Each item's Code member is read by name and compared with the wanted codes.
                if (codes.Contains(Get<string>(lst.Items[i], "Code"))) lst.SetSelected(i, true);
            }
        }

        [Fact]
        public void Job41_DefaultLayoutAndNightlyAutoRefresh()
        {
            // The taxonomy is seeded on the server with communities "2", so the later apply meets
            // a name that already exists.
            Rpc("BQI UPDATE COMM TAXONOMY^AMQQTNAR=PD NORTH COMMUNITIES\u001CAMQQCOMM=2");
            DPanelDef dlg = NewPanel();
            Ui(dlg, () =>
            {
                Get<TextBox>(dlg, "txtPanelName2").Text = "PD Nightly Layout";
                Get<RadioButton>(dlg, "radAdHoc2").Checked = true;
                Get<Infragistics.Win.Misc.UltraExpandableGroupBox>(dlg, "uegbPatientFilters").Expanded = true;
                Get<RadioButton>(dlg, "radCommBySelection").Checked = true;
            });
            // Two communities picked, then made into a community taxonomy named in its editor.
            Action edit = () => { Get<Infragistics.Win.Misc.UltraExpandableGroupBox>(dlg, "uegbPatientFilters").Expanded = true; Get<Button>(dlg, "ubtnCommEdit2").PerformClick(); };
            Pick(dlg, edit, "ALPHA", "GAMMA");
            // A taxonomy of that name holds BETA already: the program asks before replacing it; Cancel keeps it, OK (the name typed again) replaces it.
            Func<DGenEditForm> open = () =>
            {
                // The taxonomy button is clicked only once it is enabled, without waiting, because
                // the editor it opens stays up.
                WaitUntil(() => OnUi(dlg, () => Get<Button>(dlg, "ubtnCommTax").Enabled), 30);
                Begin(dlg, () => Get<Button>(dlg, "ubtnCommTax").PerformClick());
                return WaitForForm<DGenEditForm>(30, f => f.Visible);
            };
            Action<DGenEditForm, string> apply = (tax, name) =>
            {
                OnUi(tax, () =>
                {
                    // The name box is found by its key in the editor's table layout. It is cleared
                    // before typing, and focus is then moved on as Tab would.
                    TextBox box = (TextBox)tax.GenEditControl.TableLayoutPanel.Controls["AMQQTNAR"];
                    box.Focus();
                    box.Text = "";
                    box.Text = name;
                    box.Parent.SelectNextControl(box, true, true, true, true);
                });
                // Apply is clicked without waiting, because it raises boxes that this thread
                // answers.
                Begin(tax, () => Get<Button>(tax.GenEditControl, "ubtnApply").PerformClick());
            };
            // Single requires exactly one taxonomy of that name on the server.
            Func<string, DataRow> taxonomy = name => Rpc("BQI GET TABLE^CommunityTaxonomies").Rows.Cast<DataRow>().Single(r => r["COMM_TAX_NAME"].ToString() == name);
            Func<string> communities = () => taxonomy("PD NORTH COMMUNITIES")["COMMUNITIES"].ToString();
            DGenEditForm first = open();
            // Cancel is answered on the first pass and OK on the second. The check at the top of
            // the second pass shows that Cancel left the seeded "2" in place.
            foreach (string answer in new[] { "Cancel", "OK" })
            {
                Assert.Equal("2", communities());
                apply(first, "PD NORTH COMMUNITIES");
                Assert.Contains("PD NORTH COMMUNITIES already exists", Answer(answer));
            }
            // After OK, the program asks Yes/No and then reports the update.
            Answer("Yes");
            Assert.Contains("PD NORTH COMMUNITIES, successfully updated", Answer("OK"));
            // The taxonomy now holds two values in place of the seeded one.
            Assert.Equal("1\u001D3", communities());
            // UiFailed ends the wait early when the UI has failed, instead of running to the
            // limit.
            WaitUntil(() => UiFailed() || OnUi(dlg, () => Get<ComboBox>(dlg, "cboCommTax2").Text) == "PD NORTH COMMUNITIES", 30);
            // The same communities picked again, under a new name in a new editor it is created.
            Ui(dlg, () => Get<RadioButton>(dlg, "radCommBySelection").Checked = true);
            Pick(dlg, edit, "ALPHA", "GAMMA");
            apply(open(), "PD SOUTH COMMUNITIES");
            Answer("Yes");
            Assert.Contains("PD SOUTH COMMUNITIES, successfully created", Answer("OK"));
            // Kept so its IEN can be compared with the panel's COMMTX filter.
            DataRow made = taxonomy("PD SOUTH COMMUNITIES");
            // The panel definition takes the taxonomy once the message is answered.
            WaitUntil(() => UiFailed() || OnUi(dlg, () => Get<ComboBox>(dlg, "cboCommTax2").Text) == "PD SOUTH COMMUNITIES", 30);
            ListBox including = Get<ListBox>(dlg, "lstCommTaxList");
            Assert.Equal(new[] { "ALPHA", "GAMMA" }, OnUi(dlg, () => including.Items.Cast<object>().Select(o => including.GetItemText(o)).ToArray()));
            Ui(dlg, () =>
            {
                Infragistics.Win.UltraWinTabControl.UltraTabControl utc = Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>(dlg, "utcPanelDef");
                utc.SelectedTab = utc.Tabs["Layouts"];
            });
            // Patient list layout: name, sex and age shown, age moved up one place and sorted descending.
            dlg.BeginInvoke((MethodInvoker)(() => Get<Button>(dlg, "ubtnPatListLayout").PerformClick()));
            DViewLayout v = WaitForForm<DViewLayout>(30);
            WaitUntil(() => OnUi(v, () => v.Visible), 30);
            Ui(v, () =>
            {
                // AGE is selected again before each button, so every step acts on AGE whatever the
                // previous button left selected.
                SelectColumn(v, "lstAvailable", "PN", "SEX", "AGE");
                Get<Button>(v, "ubtnAdd").PerformClick();
                SelectColumn(v, "lstDisplayed", "AGE");
                Get<Button>(v, "ubtnUp").PerformClick();
                SelectColumn(v, "lstDisplayed", "AGE");
                Get<Button>(v, "ubtnSortAdd").PerformClick();
                SelectColumn(v, "lstSort", "AGE");
                Get<Button>(v, "ubtnSortUp").PerformClick();
                SelectColumn(v, "lstSort", "AGE");
                Get<Button>(v, "ubtnSortDir").PerformClick();
            });
            // The displayed codes are read before OK closes the layout window.
            string[] shown = OnUi(v, () => Get<ListBox>(v, "lstDisplayed").Items.Cast<object>().Select(o => Get<string>(o, "Code")).ToArray());
            v.BeginInvoke((MethodInvoker)(() => Get<Button>(v, "ubtnOK").PerformClick()));
            WaitUntil(() => !OpenForms().Contains(v), 30);
            // Read after the window has closed, once the dialog has committed its choices.
            string cols = v.ColumnOrder, sort = v.SortOrder, dir = v.SortDirection;
            Assert.Equal(string.Join("\u001D", shown), cols);
            Assert.StartsWith("AGE", sort);
            Assert.StartsWith("D", dir);
            // The panel takes the layout once the layout dialog's ShowDialog has returned.
            WaitUntil(() => OnUi(dlg, () => dlg.Panel.ColumnOrder) == cols, 30);
            Ui(dlg, () =>
            {
                Infragistics.Win.UltraWinTabControl.UltraTabControl utc = Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>(dlg, "utcPanelDef");
                utc.SelectedTab = utc.Tabs["Auto Refresh"];
                Get<CheckBox>(dlg, "chkAutoRefresh").Checked = true;
                Get<RadioButton>(dlg, "radRefreshNightly").Checked = true;
            });
            Save(dlg, "OK");
            try
            {
                DataRow p = ServerPanel("PD Nightly Layout");
                // The nightly choice is stored as the N autopopulate flag.
                Assert.Equal("N", Rpc("BQI GET PANEL DEF^1^" + p["PANEL_IEN"]).Rows[0]["AUTOPOPULATE_FLAG"]);
                DataRow prefs = Rpc("BQI GET PANEL PREFS^1^" + p["PANEL_IEN"]).Rows[0];
                Assert.Equal(cols, prefs["DISPLAY_ORDER"]);
                Assert.Equal(sort, prefs["SORT_ORDER"]);
                // First throws if the loaded panel has no patient list layout.
                PnlLayout back = Load(p).Layouts.Cast<PnlLayout>().First(l => l.LayoutType == ViewLayoutType.PatientList);
                Assert.Equal(new[] { cols, sort, dir }, new[] { back.ColumnOrder, back.SortOrder, back.SortDir });
                // The panel's COMMTX filter holds the IEN of the taxonomy created above.
                Assert.Equal(made["IEN"].ToString(), Load(p).Filters["COMMTX"].FilterValues.Values[0].ToString());
                // The panel holds the patients of the taxonomy's communities, ALPHA and GAMMA.
                Assert.Equal(new[] { "ADAMS,ALICE", "CLARK,CORA", "DAVIS,DAN", "FOSTER,FRANK", "GREEN,GINA" }, PopulatedPatients(p));
            }
            finally
            {
                DeletePanels("PD Nightly Layout");
            }
        }
    }
}
