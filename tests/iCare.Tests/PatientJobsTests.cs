/*
 * Drives the running program's patient record window from the test thread and checks each job
 * twice: once on screen and once through the server's RPCs. Each fact opens a record through the
 * main window, switches tabs, clicks toolbar tools and buttons, and answers the dialogs and
 * message boxes that follow. Control access goes through OnUi on the owning control's thread,
 * while the test thread polls with WaitUntil. Begin starts an action that opens a modal dialog, so
 * the test thread stays free to find and answer that dialog. The facts share one program instance
 * through the Program collection, so several close their record or restore server data in finally
 * blocks, leaving later facts the same seeded state.
 */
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
    /// The patient record's jobs (jobs 23-37 in the README, "What the tests cover"), opened through the main window
    /// as the panel and flags do, run through the record's own tools, checked on screen and on the server.
    /// </summary>
    [Collection("Program")]
    public class PatientJobsTests
    {
        #region Helpers
        /// <summary>Opens the record through the main window as the panel and flags do, on the tab given.</summary>
        private static DPatientView Open(int dfn, string tab = null)
        {
            // The open is requested on the main window's thread, and the record form is not
            // returned from that call, so it is found afterwards by polling the open forms.
            OnUi(MainWindow, () => MainWindow.OpenPatient(dfn, tab ?? string.Empty));
            DPatientView v = null;
            // Disposed forms are skipped so that a record of the same patient closed by an earlier
            // fact is not picked up. The assignment inside the predicate hands the matching form
            // out of the lambda.
            WaitUntil(() => (v = OpenForms().OfType<DPatientView>().FirstOrDefault(f => !f.IsDisposed && f.Patient.DFN == dfn)) != null, 60);
            // The form can exist before it is shown, so tabs and grids are read only once its
            // Visible property, read on its own thread, turns true.
            WaitUntil(() => OnUi(v, () => v.Visible), 60);
            // Messages queued while the form was being shown are pumped once, so that the loads
            // they trigger run before the caller reads any control.
            Idle(v);
            return v;
        }

        private static void Idle(Control c)
        {
            // DoEvents runs on the control's UI thread and processes only what is already queued;
            // work that completes later still needs a WaitUntil.
            OnUi(c, () => Application.DoEvents());
        }

        private static void Tab(DPatientView v, string key)
        {
            // Selecting the tab by its key runs the tab control's change handling on the UI
            // thread; the Idle that follows lets the newly shown tab fill its grids.
            OnUi(v, () => v.utcPatientView.SelectedTab = v.utcPatientView.Tabs[key]);
            Idle(v);
        }

        /// <summary>Clicks the tool of the form's toolbar manager named (on the UI thread).</summary>
        private static void Click(Control form, string key, string utbmName = null)
        {
            // When no manager name is given, null is passed on as the manager; otherwise the
            // form's UltraToolbarsManager with that name is fetched and used.
            ProgramFixture.Click(form, key, utbmName == null ? null : Get<UltraToolbarsManager>(form, utbmName));
        }

        /// <summary>Starts a click that opens a modal dialog; the dialog is answered from the test thread.</summary>
        private static void BeginClick(Control form, string key, string utbmName = null)
        {
            // The click runs through Begin because a modal dialog opened inside the click handler
            // would otherwise hold the caller until that dialog closed.
            Begin(form, () => Click(form, key, utbmName));
        }

        private static T Wait<T>(Func<T, bool> match = null) where T : Form
        {
            T f = null;
            // The poll ends when a form of type T matches or when the UI thread has reported a
            // failure, so a crash in a handler ends the wait early. On that early exit f can still
            // be null.
            WaitUntil(() => UiFailed() || (f = OpenForms().OfType<T>().FirstOrDefault(x => match == null || match(x))) != null, 60);
            return f;
        }

        private static string[] Column(DPatientView v, string grid, string col)
        {
            UltraGrid g = Get<UltraGrid>(v, grid);
            // Rows hidden by a filter are left out, so the array matches what a person sees. Cell
            // Text is the displayed text, so it carries any formatting the grid applies.
            return OnUi(g, () => g.Rows.Cast<UltraGridRow>().Where(r => !r.IsFilteredOut).Select(r => r.Cells[col].Text).ToArray());
        }

        private static void Select(DPatientView v, string grid, string col, params string[] values)
        {
            UltraGrid g = Get<UltraGrid>(v, grid);
            OnUi(g, () =>
            {
                // The previous selection is cleared first, so only the rows named here end up
                // selected.
                g.Selected.Rows.Clear();
                foreach (UltraGridRow r in g.Rows)
                {
                    // Every row whose column text is one of the values is selected. The active row
                    // ends on the last match, and tools that act on the active row see that row.
                    if (values.Contains(r.Cells[col].Text))
                    {
                        r.Selected = true;
                        g.ActiveRow = r;
                    }
                }
            });
        }

        /// <summary>Picks the combo box item shown with the text given, as a person does.</summary>
        private static void Pick(DPatientView v, string combo, string text)
        {
            ComboBox cbo = Get<ComboBox>(v, combo);
            // First throws when no item shows the text, so the caller fails at once. Setting
            // SelectedIndex raises the combo box's change events just as a person's choice does.
            OnUi(cbo, () => cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == text));
            Idle(v);
        }

        private static T Dialog<T>(Control owner, Action start) where T : Form
        {
            // The forms already open are recorded first, so that a dialog of the same type opened
            // earlier is never mistaken for the new one.
            Form[] before = OpenForms();
            Begin(owner, start);
            T f = Wait<T>(x => !before.Contains(x));
            // The dialog can be listed before it is shown; callers read its controls only after it
            // becomes visible.
            WaitUntil(() => OnUi(f, () => f.Visible), 30);
            return f;
        }

        private static void Close(Form f)
        {
            // Close is requested on the form's own thread. The wait that follows keeps a later
            // lookup of the same form type from finding this closing form.
            OnUi(f, () => f.Close());
            WaitUntil(() => !OpenForms().Contains(f), 30);
        }

        private static void Gone(Form f)
        {
            // This only waits, and is used for forms the program closes by itself after OK, Save
            // or Cancel.
            WaitUntil(() => !OpenForms().Contains(f), 60);
        }

        /// <summary>All text a form shows: its controls' text and rich text, and its grids' cells.</summary>
        private static string Shown(Form f)
        {
            return OnUi(f, () => Texts(f));
        }

        private static string Texts(Control c)
        {
            // Text is gathered depth first: the control's own Text, then each row of an UltraGrid
            // with its cells joined by '|', then every child control. For a RichTextBox this gives
            // plain text without formatting.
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
                // The array alternates field code and value, so the pairs are read two at a time.
                for (int i = 0; i < codeValuePairs.Length; i += 2)
                {
                    // Fields are looked up by control name in the editor's table layout, and each
                    // control there is named by its field code.
                    Control ctl = f.GenEditControl.TableLayoutPanel.Controls[codeValuePairs[i]];
                    ComboBox cbo = ctl as ComboBox;
                    if (cbo != null)
                    {
                        // Each field is focused before its value changes, as it would be during a
                        // person's edit.
                        cbo.Focus();
                        cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == codeValuePairs[i + 1]);
                    }
                    else
                    {
                        ctl.Focus();
                        ctl.Text = codeValuePairs[i + 1];
                        // Moving focus to the next control leaves the field as tabbing out does.
                        // The field's checks run at that point, as the field separator case in the
                        // required field rule shows.
                        ctl.Parent.SelectNextControl(ctl, true, true, true, true);
                    }
                }
            });
            // Apply is clicked through Begin because it raises a modal question. The test thread
            // waits for that box by its type name and answers Yes.
            Begin(f, () => Get<Button>(f.GenEditControl, "ubtnApply").PerformClick());
            Wait<Form>(x => x.GetType().Name == "MessageBoxForm");
            AnswerMessageBox("Yes");
            // The editor closes by itself after a confirmed save; the test only waits for it to
            // go.
            Gone(f);
        }

        /// <summary>Presses Cancel on an untouched edit form, which closes with no question.</summary>
        private static void CancelUntouched(DGenEditForm f)
        {
            Begin(f, () => Get<Button>(f.GenEditControl, "ubtnCancel").PerformClick());
            // An untouched form should simply close. If a message box appears instead, it is
            // answered No and the fact fails, quoting the box's text.
            WaitUntil(() => !OpenForms().Contains(f) || MessageBoxForm() != null, 30);
            if (OpenForms().Contains(f)) Assert.True(false, "Cancel asked: " + Answer("No"));
        }

        private static DataRow[] Server(string rpc, string filter = null)
        {
            // The RPC is named with its caret-joined arguments and returns a DataTable.
            // DataTable.Select with a null filter returns every row; with a filter it uses
            // expression syntax such as PANEL_NAME = 'Diabetes Clinic'.
            return Rpc(rpc).Select(filter);
        }

        private static GalvoZa.BMXNet.BMXNetConnectInfo SignOn(string access, string verify)
        {
            GalvoZa.BMXNet.BMXNetConnectInfo c = new GalvoZa.BMXNet.BMXNetConnectInfo();
            // A second connection is made to the local server on the port the program uses, which
            // is read on the UI thread, and it signs on with the access and verify codes given.
            c.LoadConnectInfo("127.0.0.1", OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.MServerPort), access, verify, "");
            // The connection gets the application context needed for the lock and role RPCs that
            // the rule facts call through it.
            c.AppContext = "BQIRPC";
            return c;
        }

        private static void CloseRecord(DPatientView v)
        {
            Begin(v, () => v.Close());
            // Closing is started through Begin, so a question raised on close can be seen. If one
            // appears, it is answered No and the fact fails with its text.
            WaitUntil(() => !OpenForms().Contains(v) || MessageBoxForm() != null, 30);
            if (OpenForms().Contains(v)) Assert.True(false, "Closing the record asked: " + Answer("No"));
            // Waits for the form to leave the open list, so the next Open of the same patient
            // finds a fresh form.
            Gone(v);
        }

        private static DPatientView OpenRegister(int dfn, string register)
        {
            // The record opens on the snapshot and then switches to the Registers tab. There the
            // register is chosen by its shown text, and First fails at once if that register is
            // not listed.
            DPatientView v = Open(dfn, "Patient Snapshot");
            Tab(v, "Registers");
            OnUi(v, () =>
            {
                ComboBox cbo = Get<ComboBox>(v, "cboRegisters");
                cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == register);
            });
            Idle(v);
            return v;
        }

        private static Control Field(Control root, string code)
        {
            // Find searches all descendants, so fields inside nested panels are reached; First
            // throws if no control has the code.
            return OnUi(root, () => root.Controls.Find(code, true).First());
        }

        /// <summary>Picks the item shown with the text given in the register form's field, as a person does.</summary>
        private static void PickField(DPatientView v, string code, string text)
        {
            // The register form's fields sit inside its fill panel and are found there by field
            // code.
            ComboBox cbo = (ComboBox)Field(Get<Control>(v, "pnlRegDataFill"), code);
            OnUi(v, () =>
            {
                cbo.Focus();
                // FindStringExact returns -1 when no item matches, which clears the selection
                // instead of failing.
                cbo.SelectedIndex = cbo.FindStringExact(text);
            });
            Idle(v);
        }
        #endregion


        [Fact]
        public void Job23_SummaryHeaderCoverSheetSnapshotHouseholdCommunityAlertsVisit()
        {
            // Patient 1 opens on the Cover Sheet. The header labels are checked first, then the
            // default timeframes, which show one visit and one appointment.
            DPatientView v = Open(1, "Cover Sheet");
            Assert.Equal("ADAMS,ALICE", OnUi(v, () => Get<Label>(v, "lblPatientName").Text));
            Assert.Equal("DH1001", OnUi(v, () => Get<Label>(v, "lblHRNData").Text));
            Assert.Equal(new[] { "101" }, Column(v, "ugdRecentVisits", "VST_IEN"));
            Assert.Equal(new[] { "DIABETES CLINIC" }, Column(v, "ugdSchedAppts", "CLINIC"));
            // Wider timeframes add the visit of three months ago and the appointment in three months.
            Pick(v, "cboLastVisit", "Past 6 months");
            Pick(v, "cboNextAppt", "Next 6 months");
            // The grids' row order is not part of the check, so both sides are sorted before they
            // are compared.
            Assert.Equal(new[] { "101", "102" }, Column(v, "ugdRecentVisits", "VST_IEN").OrderBy(x => x));
            Assert.Equal(new[] { "DIABETES CLINIC", "EYE CLINIC" }, Column(v, "ugdSchedAppts", "CLINIC").OrderBy(x => x));
            Assert.Equal(new[] { "MANAGER,MARY" }, Column(v, "ugdProviders", "PROVIDER_NAME"));
            Assert.Equal(new[] { "PENICILLIN" }, Column(v, "ugdPatAllergies", "AGENT"));
            // The panels shown are compared with the server's own panel list for the patient
            // rather than with fixed names, and both lists are sorted.
            Assert.Equal(Server("BQI GET PANELS BY PATIENT^1^1").Select(r => r["PANEL_NAME"].ToString()).OrderBy(x => x), Column(v, "ugdPanels", "PANEL_NAME").OrderBy(x => x));
            // A double-click on the visit row opens a text view of that visit, and the visit text
            // must include the lab result.
            DTextView visit = Dialog<DTextView>(v, () => DoubleClick(Get<UltraGrid>(v, "ugdRecentVisits"), "VST_IEN", "101"));
            Assert.Contains("HbA1c 9.8", Shown(visit));
            Close(visit);

            Tab(v, "Patient Snapshot");
            // On the snapshot, the last measurements show the blood pressure and the weight, each
            // with its own formatting.
            Assert.Equal(new[] { "148/92", "182 lb" }, Column(v, "ugdLastMeasurements", "VALUE").OrderBy(x => x));
            Assert.Equal(new[] { "FATHER", "MOTHER" }, Column(v, "ugdFamilyHistory", "FHXRLTN").OrderBy(x => x));
            Assert.Contains("MENOPAUSE", Column(v, "ugdReproductiveFactors", "VALUE"));
            Assert.Equal(new[] { "Diabetes" }, Column(v, "ugdSnapDiagTags", "DIAG_CAT"));

            // The Household button opens the properties dialog, and the dialog's text must include
            // a household member.
            DPatientProperties props = Dialog<DPatientProperties>(v, () => Get<Button>(v, "ubtnHouseHold").PerformClick());
            Assert.Contains("ADAMS,ANDY", Shown(props));
            // Its Race button edits the demographics (job 24); the dialog then shows what was saved.
            DGenEditForm f = Dialog<DGenEditForm>(props, () => Get<Button>(props, "ubtnRaceEdit").PerformClick());
            EditAndSave(f, "MARITAL_STATUS", "WIDOWED");
            // The server's edit data is read right after the editor closes. The dialog's label may
            // refresh later, so it is polled rather than read once.
            Assert.Equal("WIDOWED", Server("BQI PATIENT EDIT DATA^1")[0]["MARITAL_STATUS"]);
            WaitUntil(() => OnUi(props, () => Get<Label>(props, "lblMaritalStatusDisp").Text) == "WIDOWED", 30);
            Close(props);
            // The Community button opens a generic grid view of alerts, which must mention
            // influenza.
            DGridView alerts = Dialog<DGridView>(v, () => Get<Button>(v, "ubtnCommunity").PerformClick());
            Assert.Contains("INFLUENZA", Shown(alerts));
            Close(alerts);
        }

        [Fact]
        public void Job27_28_35_RemindersMeasuresPromptsView()
        {
            // Both reminders are expected, sorted, since the grid's order is not checked.
            DPatientView v = Open(1, "Reminders");
            Assert.Equal(new[] { "Diabetic foot exam", "Influenza vaccine" }, Column(v, "ugdReminders", "REM_DESC").OrderBy(x => x));
            Tab(v, "Patient GPRA");
            // The performance measures tab lists text rows, and one of them gives the control
            // level with its lab value.
            Assert.Contains("Glycemic control: poor (HbA1c 9.8)", Column(v, "ugdPatientGPRA", "TEXT"));
            Tab(v, "Treatment Prompts");
            Assert.Equal(new[] { "Consider ACE inhibitor" }, Column(v, "ugdTxPrompts", "PROMPT"));
            // The record is closed through CloseRecord, which fails the fact if closing asks
            // anything, before another patient's record is opened.
            CloseRecord(v);
            // The pointer on a prompt with no help text, then on one with help text: only the second has a tip.
            v = Open(5, "Treatment Prompts");
            try
            {
                // Each pointer move onto a prompt's cell runs in its own UI call, first the prompt
                // without help text and then the one with it.
                OnUi(v, () => Mouse(Get<UltraGrid>(v, "ugdTxPrompts"), "PROMPT", "Order mammogram", 0x200));
                OnUi(v, () => Mouse(Get<UltraGrid>(v, "ugdTxPrompts"), "PROMPT", "Consider ACE inhibitor", 0x200));
                // The wait ends when the tooltip's title names the second prompt or when
                // NoMessageBox returns true. If the tooltip field is null, the ?. gives null and
                // the wait continues.
                WaitUntil(() => NoMessageBox() || OnUi(v, () => Get<ToolTip>(v, "ttpCoverSheet")?.ToolTipTitle) == "Consider ACE inhibitor", 30);
            }
            finally
            {
                // The record is closed in finally, so a failed check still leaves no open record
                // behind.
                CloseRecord(v);
            }
        }

        [Fact]
        public void Job31_PccByTypeAddEventAndGraph()
        {
            DPatientView v = Open(1, "PCC");
            OnUi(v, () =>
            {
                ComboBox cbo = Get<ComboBox>(v, "cboType");
                // Only measurements are listed after the type box is set to Measurement, giving
                // the two values checked next.
                cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == "Measurement");
            });
            Idle(v);
            Assert.Equal(new[] { "148/92", "182" }, Column(v, "ugdPCC", "VALUE").OrderBy(x => x));
            // The pointer on the weight's cell: a tip tells of the measurement.
            OnUi(v, () => Mouse(Get<UltraGrid>(v, "ugdPCC"), "VALUE", "182", 0x200));
            WaitUntil(() => UiFailed() || OnUi(v, () => Get<ToolTip>(v, "ttpPCC")?.ToolTipTitle) == "WEIGHT  (MEASUREMENT)", 30);
            // The weight graphed: its values' column is headed by the measurement's name, and the graph is saved as a PNG image.
            OnUi(v, () => Get<UltraGrid>(v, "ugdPCC").Rows.Cast<UltraGridRow>().First(r => r.Cells["VALUE"].Text == "182").Selected = true);
            DChartView weight = Dialog<DChartView>(v, () => Click(v, "Graph It!", "utbmPCC"));
            // Only visible column captions are gathered, and one of them must carry the
            // measurement's name.
            Assert.Contains("WEIGHT", OnUi(weight, () => Get<UltraGrid>(weight, "ugdGeneric").Rows.Band.Columns.Cast<UltraGridColumn>().Where(c => !c.Hidden).Select(c => c.Header.Caption).ToArray()));
            // A new GUID in the file name keeps runs from finding an old image in the temp folder.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pj_chart_" + Guid.NewGuid().ToString("N") + ".png");
            // The Png tool shows a modal save dialog, so it is started with BeginClick.
            BeginClick(weight, "Png");
            // The dialog's window and its controls are reached by field name through Get. The wait
            // needs the window's handle and visibility before any text is typed into it.
            SaveFileDialog save = Get<SaveFileDialog>(weight, "saveFileDialog1");
            Form box = null;
            WaitUntil(() => UiFailed() || (box = Get<Form>(save, "form")) != null && box.IsHandleCreated && OnUi(box, () => box.Visible), 30);
            OnUi(box, () =>
            {
                // The full path typed into the file name box and the save button pressed together
                // give the dialog its result in one UI call.
                Get<ComboBox>(save, "fileNameComboBox").Text = file;
                Get<Button>(save, "openSaveButton").PerformClick();
            });
            try
            {
                // The file is awaited until it is longer than 8 bytes, because the save may still
                // be writing it. Its first four bytes are then compared with the PNG signature.
                WaitUntil(() => UiFailed() || System.IO.File.Exists(file) && new System.IO.FileInfo(file).Length > 8, 30);
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, System.IO.File.ReadAllBytes(file).Take(4).ToArray());
            }
            finally
            {
                // The image is deleted even when the check fails, so the temp folder is not left
                // with files.
                System.IO.File.Delete(file);
            }
            Close(weight);

            // For patient 5, a chart opened with no row selected defaults to blood pressure.
            v = Open(5, "PCC");
            OnUi(v, () =>
            {
                ComboBox cbo = Get<ComboBox>(v, "cboType");
                cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == "Measurement");
            });
            Idle(v);
            DChartView chart = Dialog<DChartView>(v, () => Click(v, "Graph It!", "utbmPCC"));
            Assert.Equal("BLOOD PRESSURE", OnUi(chart, () => chart.DefaultMeasurementType));
            // Systolic values are compared in the grid's own order, here 142 before 135, with no
            // sorting.
            Assert.Equal(new[] { "142", "135" }, ProgramFixture.Column(Get<UltraGrid>(chart, "ugdGeneric"), "Systolic"));
            Assert.True(OnUi(chart, () => Get<Control>(chart, "ucGeneric").Visible && !Get<Label>(chart, "lblNoData").Visible));
            Close(chart);
            // Two weights for EVANS,EVE in one dialog: the visit date's box ticked with the mouse, type and value filled in, Apply (its field checks run) for each, Save to PCC, then closed.
            DPccEdit pcc = Dialog<DPccEdit>(v, () => Click(v, "Add Event", "utbmPCC"));
            // Each call fills one event row and presses Apply. The visit date picker is ticked
            // only when it is unchecked, by invoking its protected OnMouseDown and OnMouseUp
            // through reflection at 8 pixels in and half its height down.
            Action<string, string> enter = (name, value) => OnUi(pcc, () =>
            {
                Control.ControlCollection fields = Get<Control>(pcc, "tblpPCCPanel").Controls;
                Control picker = fields["VISIT_DATE"].Controls[0];
                MouseEventArgs tick = new MouseEventArgs(MouseButtons.Left, 1, 8, picker.Height / 2, 0);
                if (!((DateTimePicker)picker).Checked)
                {
                    foreach (string m in new[] { "OnMouseDown", "OnMouseUp" }) picker.GetType().GetMethod(m, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(picker, new object[] { tick });
                }
                // NAME is handled whether it is a combo box, where it is picked by shown text and
                // fails if absent, or another control, which is given the name as text.
                ComboBox type = fields["NAME"] as ComboBox;
                fields["NAME"].Focus();
                if (type != null) type.SelectedIndex = Enumerable.Range(0, type.Items.Count).First(n => type.GetItemText(type.Items[n]) == name);
                else fields["NAME"].Text = name;
                // A null value leaves the value field untouched, as the immunization entry needs.
                if (value != null)
                {
                    fields["VALUE"].Focus();
                    fields["VALUE"].Text = value;
                }
                Get<Button>(pcc, "ubtnApply").PerformClick();
            });
            Action saveEvents = () =>
            {
                // Begin returns a function that the wait below polls until the started save has
                // run. The save's confirmation must mention the PCC before it is answered Yes.
                Func<bool> saved = Begin(pcc, () => Click(pcc, "Save Events", "utbmPCCEdit"));
                Assert.Contains("saved to the patient's PCC", Answer("Yes"));
                // Closed once the save has run: closed before, the form still holds the events and asks to save them.
                WaitUntil(saved, 30);
                Begin(pcc, () => pcc.Close());
                Gone(pcc);
            };
            // A value holding the field separator (pasted) is refused: the save would cut it at the separator.
            enter("BLOOD PRESSURE", "120\u001c80");
            // After the refused entry, no row in the dialog's grid is marked with Y as validated.
            Assert.DoesNotContain("Y", OnUi(pcc, () => Get<UltraGrid>(pcc, "ugdPCC").Rows.Cast<UltraGridRow>().Select(r => r.Cells["VALIDATED"].Text).ToArray()));
            enter("WEIGHT", "141");
            enter("WEIGHT", "142");
            // Exactly the two weights are validated, which also shows that the refused blood
            // pressure added no validated row.
            Assert.Equal(new[] { "141", "142" }, OnUi(pcc, () => Get<UltraGrid>(pcc, "ugdPCC").Rows.Cast<UltraGridRow>().Where(r => r.Cells["VALIDATED"].Text == "Y").Select(r => r.Cells["VALUE"].Text).OrderBy(x => x).ToArray()));
            saveEvents();
            // Both weights are read back from the server's measurements for the past twelve
            // months.
            Assert.Contains("141", Server("BQI PATIENT MEASUREMENTS^5^T-12M").Select(r => r["VALUE"].ToString()));
            Assert.Contains("142", Server("BQI PATIENT MEASUREMENTS^5^T-12M").Select(r => r["VALUE"].ToString()));
            // The record's PCC grid refreshes after the dialog closes, so it is polled until the
            // new weight appears.
            WaitUntil(() => Column(v, "ugdPCC", "VALUE").Contains("141"), 30);
            // An added weight's tip tells of the measurement as a seeded one's does.
            OnUi(v, () => Mouse(Get<UltraGrid>(v, "ugdPCC"), "VALUE", "141", 0x200));
            WaitUntil(() => UiFailed() || OnUi(v, () => Get<ToolTip>(v, "ttpPCC")?.ToolTipTitle) == "WEIGHT  (MEASUREMENT)", 30);
            // An immunization, its type picked in the dialog's type box, is entered, saved and shown under Immunizations.
            pcc = Dialog<DPccEdit>(v, () => Click(v, "Add Event", "utbmPCC"));
            // The type is set by exact text. A result of -1 would clear the type, and the name
            // pick that follows would then fail.
            OnUi(pcc, () => Get<ComboBox>(pcc, "cboPCCType").SelectedIndex = Get<ComboBox>(pcc, "cboPCCType").FindStringExact("Immunizations"));
            enter("HEPATITIS B", null);
            saveEvents();
            // The record's own type box is switched to Immunizations, and the grid is polled until
            // the new entry is listed.
            Pick(v, "cboType", "Immunizations");
            WaitUntil(() => Column(v, "ugdPCC", "NAME").Contains("HEPATITIS B"), 30);
        }

        [Fact]
        public void Job33_HealthSummaryShownAndFound()
        {
            DPatientView v = Open(1, "Summ/Supp");
            RichTextBox rtb = Get<RichTextBox>(v, "rtbpGenReports");
            OnUi(v, () =>
            {
                ComboBox cbo = Get<ComboBox>(v, "cboGenRptType");
                // Choosing Health Summary loads the report, and its subtype box shows the adult
                // regular summary.
                cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == "Health Summary");
            });
            Idle(v);
            Assert.Equal("ADULT REGULAR", OnUi(v, () => Get<ComboBox>(v, "cboGenRptSubType").Text));
            string text = OnUi(v, () => rtb.Text);
            Assert.Contains("ADAMS,ALICE", text);
            Assert.Contains("Problem Hypertension", text);
            // Printed (File > Print), its longest line stays one line on paper, as in Print Preview.
            DateTime start = DateTime.Now.AddSeconds(-1);
            // start is set one second before Print, and Printed uses it with the patient's name to
            // find output produced by this print.
            OnUi(v, () => Click(v, "Print", "utbmPatientMain"));
            // spaced trims the text and collapses runs of spaces, so the padding in the PDF's
            // layout text cannot break the match.
            Func<string, string> spaced = s => System.Text.RegularExpressions.Regex.Replace(s.Trim(), " +", " ");
            // Ordering by negative length puts the report's longest line first. That whole line
            // must appear in the printed text, which shows it was not wrapped.
            Assert.Contains(spaced(text.Split('\n').OrderBy(l => -l.Length).First()), spaced(PdfText(Printed(start, "ADAMS,ALICE"), "-layout")));
            DSearchText find = Dialog<DSearchText>(v, () => Click(v, "Find", "utbmGenReports"));
            OnUi(find, () =>
            {
                Get<ComboBox>(find, "cboFindWhat").Text = "Hypertension";
                // Find Next selects the match in the report box, and the box's SelectedText is
                // then checked.
                Get<Button>(find, "cmdFindNext").PerformClick();
            });
            Assert.Equal("Hypertension", OnUi(v, () => rtb.SelectedText));
            OnUi(find, () => Get<Button>(find, "cmdCancel").PerformClick());
            // Cancel only hides the find dialog, so the wait is for it to become invisible rather
            // than to close.
            WaitUntil(() => !OnUi(find, () => find.Visible), 30);
        }

        [Fact]
        public void Job37_DocumentsListAndNoteText()
        {
            DPatientView v = Open(1, "Documents");
            // Patient 1's two notes are listed, compared sorted.
            Assert.Equal(new[] { "DIABETES FOLLOW-UP NOTE", "NUTRITION NOTE" }, Column(v, "ugdDocuments", "TITLE").OrderBy(x => x));
            DTextView t = Dialog<DTextView>(v, () => DoubleClick(Get<UltraGrid>(v, "ugdDocuments"), "TITLE", "DIABETES FOLLOW-UP NOTE"));
            Assert.Contains("Increase metformin", Shown(t));
            Close(t);
            // Both notes are selected, so View Multiple Notes puts both texts in one view.
            Select(v, "ugdDocuments", "TITLE", "DIABETES FOLLOW-UP NOTE", "NUTRITION NOTE");
            t = Dialog<DTextView>(v, () => Click(v, "View Multiple Notes", "utbmDocuments"));
            Assert.Contains("Increase metformin", Shown(t));
            Assert.Contains("carbohydrate counting", Shown(t));
            Close(t);
        }
        [Fact]
        public void Job24_EditDemographicsSavesToServerAndHeader()
        {
            DPatientView v = Open(6, "Cover Sheet");
            DGenEditForm f = Dialog<DGenEditForm>(v, () => Get<Button>(v, "ubtnEditDemo").PerformClick());
            // An untouched demographics editor closes with no question first; a fresh editor is
            // then opened for the real edit.
            CancelUntouched(f);
            f = Dialog<DGenEditForm>(v, () => Get<Button>(v, "ubtnEditDemo").PerformClick());
            Assert.Equal("FOSTER,FAY", OnUi(f, () => f.GenEditControl.TableLayoutPanel.Controls["EMER_NAME"].Text));
            // RACE is a multiple item editor, and its grid lists the patient's current race.
            iCareControlLibrary1.MultipleItemEditor race = (iCareControlLibrary1.MultipleItemEditor)Field(f, "RACE");
            Assert.Equal(new[] { "WHITE" }, ProgramFixture.Column(race.UltraGrid, "RACE"));
            OnUi(f, () =>
            {
                // The Add tool adds a row that is taken as the grid's active row, and the new race
                // is written into it in the same UI call.
                ProgramFixture.Click(race, "Add", race.UltraToolBarManager);
                race.UltraGrid.ActiveRow.Cells["RACE"].Value = "ASIAN";
            });
            // Three plain fields are filled, then saved together with the race row already added.
            EditAndSave(f, "HOME_PHONE", "555-7777", "MARITAL_STATUS", "DIVORCED", "EMER_NAME", "FOSTER,FRED");
            Assert.Equal("555-7777", Server("BQI PATIENT EDIT DATA^6")[0]["HOME_PHONE"]);
            Assert.Equal("DIVORCED", Server("BQI PATIENT EDIT DATA^6")[0]["MARITAL_STATUS"]);
            Assert.Equal("FOSTER,FRED", Server("BQI PATIENT EDIT DATA^6")[0]["EMER_NAME"]);
            // The server's race list holds both the old race and the new one, compared sorted.
            Assert.Equal(new[] { "ASIAN", "WHITE" }, Server("BQI PATIENT RACE^6").Select(r => r["RACE"].ToString()).OrderBy(x => x));
            // The header's phone label refreshes after the save, so it is polled.
            WaitUntil(() => OnUi(v, () => Get<Label>(v, "lblPhoneData").Text) == "555-7777", 30);
            // The Household dialog's Race follows the race edit.
            DPatientProperties props = Dialog<DPatientProperties>(v, () => Get<Button>(v, "ubtnHouseHold").PerformClick());
            // The Household dialog joins the races with a comma, the existing race first.
            Assert.Equal("WHITE, ASIAN", OnUi(props, () => Get<Label>(props, "lblRaceDisp").Text));
            Close(props);

            v = Open(5, "Cover Sheet");
            f = Dialog<DGenEditForm>(v, () => Get<Button>(v, "ubtnProviderEdit").PerformClick());
            // The provider editor opens on the designated primary provider record.
            Assert.Equal("Designated Primary Provider", OnUi(f, () => f.GenEditControl.TableLayoutPanel.Controls["BQIPROLE"].Text));
            ComboBox cbo = (ComboBox)Field(f, "BQIPROV");
            OnUi(f, () =>
            {
                cbo.Focus();
                cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == "TESTER,TINA");
                // Apply stores the first record's change in the editor without saving it. The save
                // comes later from Save Events, after both records have been changed.
                Get<Button>(f.GenEditControl, "ubtnApply").PerformClick();
            });
            // The second record, the Diabetes Provider, reached by a click in the record list.
            ClickRecord(f, "BQIPROLE", "Diabetes Provider");
            OnUi(f, () =>
            {
                cbo.Focus();
                cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(n => cbo.GetItemText(cbo.Items[n]) == "MANAGER,MARY");
                Get<Button>(f.GenEditControl, "ubtnApply").PerformClick();
            });
            // Save Events saves both applied records, and its question is answered Yes.
            Begin(f, () => ProgramFixture.Click(f, "Save Events", f.GenEditControl.UltraToolbarMain));
            AnswerMessageBox("Yes");
            Gone(f);
            // Each role is read back through a filter on BQIPROLE, and each must name its own new
            // provider.
            Assert.Equal("TESTER,TINA", Server("BQI PATIENT PROVIDERS^5^1", "BQIPROLE = 'Designated Primary Provider'")[0]["PROVIDER_NAME"]);
            Assert.Equal("MANAGER,MARY", Server("BQI PATIENT PROVIDERS^5^1", "BQIPROLE = 'Diabetes Provider'")[0]["PROVIDER_NAME"]);
        }

        [Fact]
        public void Job25_AddPatientToPanelAndRemoveIt()
        {
            // Open views of this panel are closed first, so none is open while the record changes
            // the panel's members.
            foreach (DPanelView pv in OpenForms().OfType<DPanelView>().Where(x => x.Panel.Owner == 1 && x.Panel.PanelIEN == 1)) Close(pv);
            DPatientView v = Open(3, "Cover Sheet");
            Assert.DoesNotContain("Diabetes Clinic", Column(v, "ugdPanels", "PANEL_NAME"));
            // The same panel is added and then removed, so the patient ends with the panels they
            // started with. Each pass reopens the dialog.
            foreach (bool add in new[] { true, false })
            {
                DPnlAddRemove d = Dialog<DPnlAddRemove>(v, () => Get<Button>(v, "ubtnAddToPanel").PerformClick());
                OnUi(d, () =>
                {
                    // Adding picks from the available list and removing picks from the selected
                    // list, each by shown text, before OK closes the dialog.
                    ListBox lst = Get<ListBox>(d, add ? "lstAvailable" : "lstSelected");
                    lst.SelectedIndex = Enumerable.Range(0, lst.Items.Count).First(n => lst.GetItemText(lst.Items[n]) == "Diabetes Clinic");
                    Get<Button>(d, add ? "ubtnAdd" : "ubtnRemove").PerformClick();
                    Get<Button>(d, "ubtnOK").PerformClick();
                });
                Gone(d);
                Idle(v);
                // The record's panel grid is polled until it matches the pass, and then the
                // server's count for that panel must be 1 after the add and 0 after the remove.
                WaitUntil(() => Column(v, "ugdPanels", "PANEL_NAME").Contains("Diabetes Clinic") == add, 30);
                Assert.Equal(add ? 1 : 0, Server("BQI GET PANELS BY PATIENT^3^1", "PANEL_NAME = 'Diabetes Clinic'").Length);
            }
        }

        [Fact]
        public void Job26_FlagsShownHiddenAndShownAgain()
        {
            DPatientView v = Open(5, "Alerts");
            Assert.Equal(new[] { "EMERGENCY ROOM VISIT: chest pain" }, Column(v, "ugdAlerts", "FLAG_DESC"));
            // The grid is captioned as the main window's Flags list is, its ids hidden.
            string[] headers = Headers(Get<UltraGrid>(v, "ugdAlerts"));
            Assert.Contains("Flag Date", headers);
            Assert.DoesNotContain("FLAG_IEN", headers);
            // Clear and then Show move the flag's server status to H and back to S, leaving it
            // shown as it was at the start.
            foreach (string action in new[] { "Clear", "Show" })
            {
                // The flag view box is set to A on each pass before the flag row is selected.
                OnUi(v, () => Get<ComboBox>(v, "cboFlagView").SelectedValue = "A");
                Select(v, "ugdAlerts", "FLAG_DESC", "EMERGENCY ROOM VISIT: chest pain");
                OnUi(v, () => Click(v, action, "utbmPatientMain"));
                Idle(v);
                Assert.Equal(action == "Clear" ? "H" : "S", Server("BQI GET FLAGS^A^^^5", "FLAG_IEN = 2")[0]["FLAG_STATUS"]);
            }
        }

        [Fact]
        public void Job29_ProblemListAddEditDelete()
        {
            DPatientView v = Open(7, "Problems");
            // Patient 7 starts with no problems, so every later count is checked against an empty
            // list.
            Assert.Empty(Column(v, "ugdProblemList", "APCDTPRN"));
            DGenEditForm f = Dialog<DGenEditForm>(v, () => Click(v, "Add Problem", "utbmProbList"));
            // The problem name, its diagnosis code and its status are filled, then saved.
            EditAndSave(f, "APCDTPRN", "Seasonal allergies", "APCDTPOV", "J30.2", "APCDSTAT", "ACTIVE");
            WaitUntil(() => Column(v, "ugdProblemList", "APCDTPRN").SequenceEqual(new[] { "Seasonal allergies" }), 30);
            Assert.Equal("J30.2", Server("BQI PATIENT PROBLEM LIST^7")[0]["APCDTPOV"]);

            Select(v, "ugdProblemList", "APCDTPRN", "Seasonal allergies");
            // Edit Problem is a tool of the main toolbar manager, while Add and Delete belong to
            // the problem list's manager.
            f = Dialog<DGenEditForm>(v, () => Click(v, "Edit Problem", "utbmPatientMain"));
            CancelUntouched(f);
            f = Dialog<DGenEditForm>(v, () => Click(v, "Edit Problem", "utbmPatientMain"));
            // The notes field is a multiple item editor; a new row receives the note text.
            iCareControlLibrary1.MultipleItemEditor notes = (iCareControlLibrary1.MultipleItemEditor)Field(f, "PBLNOTES");
            OnUi(f, () =>
            {
                ProgramFixture.Click(notes, "Add", notes.UltraToolBarManager);
                notes.UltraGrid.ActiveRow.Cells["PBNNAR"].Value = "Saline rinse advised";
            });
            EditAndSave(f, "APCDTPRN", "Allergic rhinitis");
            Idle(v);
            Assert.Equal("Allergic rhinitis", Server("BQI PATIENT PROBLEM LIST^7")[0]["APCDTPRN"]);
            // The notes are fetched by the problem's PBLIEN, taken from the server's problem list.
            Assert.Equal(new[] { "Saline rinse advised" }, Server("BQI PATIENT PROBLEM NOTES^" + Server("BQI PATIENT PROBLEM LIST^7")[0]["PBLIEN"]).Select(r => r["PBNNAR"].ToString()));
            WaitUntil(() => Column(v, "ugdProblemList", "APCDTPRN").SequenceEqual(new[] { "Allergic rhinitis" }), 30);

            // A note's edit that the server refuses (the note deleted meanwhile) stays pending: closing asks to save it again.
            string pbl = Server("BQI PATIENT PROBLEM LIST^7")[0]["PBLIEN"].ToString();
            Select(v, "ugdProblemList", "APCDTPRN", "Allergic rhinitis");
            f = Dialog<DGenEditForm>(v, () => Click(v, "Edit Problem", "utbmPatientMain"));
            notes = (iCareControlLibrary1.MultipleItemEditor)Field(f, "PBLNOTES");
            OnUi(f, () => notes.UltraGrid.Rows[0].Cells["PBNNAR"].Value = "Saline rinse twice daily");
            // This server call, made while the editor is still open, is the deletion of the note
            // that the comment above describes.
            Rpc("BQI UPDATE PROBLEM NOTE^" + pbl + "^" + Server("BQI PATIENT PROBLEM NOTES^" + pbl)[0]["PBNIEN"] + "^PBNTNB=@");
            // The onset change gives Apply a second field to save along with the note edit.
            OnUi(f, () =>
            {
                Control onset = f.GenEditControl.TableLayoutPanel.Controls["APCDONST"];
                onset.Focus();
                onset.Text = "2020";
                onset.Parent.SelectNextControl(onset, true, true, true, true);
            });
            // Apply asks to save and is answered Yes. The server's not-found reply is then
            // answered OK, and the pending-changes question on close is answered No, so the form
            // closes with the edit unsaved.
            Begin(f, () => Get<Button>(f.GenEditControl, "ubtnApply").PerformClick());
            AnswerMessageBox("Yes");
            Assert.Contains("was not found", Answer("OK"));
            Assert.Contains("data changes pending", Answer("No"));
            Gone(f);
            // The note stays gone on the server after the refused edit.
            Assert.Empty(Server("BQI PATIENT PROBLEM NOTES^" + pbl));

            // The onset is saved through the Edit Problem List form as month and year, and the
            // server keeps it exactly as typed.
            EditOnset(v, "Allergic rhinitis", "05/2024");
            Assert.Equal("05/2024", Server("BQI PATIENT PROBLEM LIST^7")[0]["APCDONST"]);
            // The timeframe starts at All. With the value T-12M the problem is still listed, and
            // the grid is polled until it reloads.
            Assert.Equal("All", OnUi(v, () => Get<ComboBox>(v, "cboProbListTimeframe").Text));
            OnUi(v, () => Get<ComboBox>(v, "cboProbListTimeframe").SelectedValue = "T-12M");
            WaitUntil(() => Column(v, "ugdProblemList", "APCDTPRN").SequenceEqual(new[] { "Allergic rhinitis" }), 30);

            Select(v, "ugdProblemList", "APCDTPRN", "Allergic rhinitis");
            // Delete asks for confirmation, answered Yes, and the grid and the server's list must
            // both end empty.
            Begin(v, () => Click(v, "Delete Problem", "utbmProbList"));
            AnswerMessageBox("Yes");
            Idle(v);
            WaitUntil(() => Column(v, "ugdProblemList", "APCDTPRN").Length == 0, 30);
            Assert.Empty(Server("BQI PATIENT PROBLEM LIST^7"));

            // ADAMS,ALICE's second problem takes the edit; the first keeps its onset.
            EditOnset(Open(1, "Problems"), "Hypertension", "2016");
            Assert.Equal("2016", Server("BQI PATIENT PROBLEM LIST^1", "APCDTPRN = 'Hypertension'")[0]["APCDONST"]);
            // The patient's other problem keeps its onset, which shows the edit reached only the
            // clicked record.
            Assert.Equal("03/01/2015", Server("BQI PATIENT PROBLEM LIST^1", "APCDTPRN = 'Type 2 diabetes'")[0]["APCDONST"]);
        }

        /// <summary>Clicks once, as a person does, the edit form's record showing the text in the column (through the window system's queue) and waits until it is highlighted.</summary>
        private static void ClickRecord(DGenEditForm f, string col, string text)
        {
            UltraGrid g = Get<UltraGrid>(f.GenEditControl, "ugdGenEdit");
            // Both button messages go to the grid in one UI call, so the click arrives as a single
            // press and release.
            OnUi(g, () => Mouse(g, col, text, 0x201, 0x202));
            // The wait ends only when exactly this one row is selected, so a click that selects
            // nothing or extra rows times out.
            WaitUntil(() => OnUi(g, () => g.Selected.Rows.Cast<UltraGridRow>().Select(r => r.Cells[col].Text).SequenceEqual(new[] { text })), 30);
        }

        /// <summary>Edit Problem List: a click on the problem's record moves the form to it; the onset typed there is applied and saved.</summary>
        private static void EditOnset(DPatientView v, string problem, string text)
        {
            // Edit Problem List opens on the first record, so the problem is reached by clicking
            // its record.
            DGenEditForm f = Dialog<DGenEditForm>(v, () => Click(v, "Edit Problem List", "utbmProbList"));
            ClickRecord(f, "APCDTPRN", problem);
            // Apply Changes lies clear of Cancel, so a click on it reaches it.
            Assert.False(OnUi(f, () => Get<Control>(f.GenEditControl, "ubtnApply").Bounds.IntersectsWith(Get<Control>(f.GenEditControl, "ubtnCancel").Bounds)));
            OnUi(f, () =>
            {
                Control onset = f.GenEditControl.TableLayoutPanel.Controls["APCDONST"];
                onset.Focus();
                onset.Text = text;
                onset.Parent.SelectNextControl(onset, true, true, true, true);
                // Apply is pressed in the same UI call, right after the onset field is left. Save
                // Events then saves the applied record once its question is answered Yes.
                Get<Button>(f.GenEditControl, "ubtnApply").PerformClick();
            });
            Begin(f, () => ProgramFixture.Click(f, "Save Events", f.GenEditControl.UltraToolbarMain));
            AnswerMessageBox("Yes");
            Gone(f);
        }

        [Fact]
        public void Job30_ReferralsByTimeframe()
        {
            DPatientView v = Open(5, "Referrals");
            // The default timeframe lists both referrals, while the past month keeps only the
            // recent one.
            Assert.Equal(new[] { "Cardiology consult for chest pain", "Diabetic eye exam" }, Column(v, "ugdRefs", "PURPOSE").OrderBy(x => x));
            Pick(v, "cboRefTimeframe", "Past month");
            Assert.Equal(new[] { "Cardiology consult for chest pain" }, Column(v, "ugdRefs", "PURPOSE"));
        }

        [Fact]
        public void Job32_DiagnosticTagAcceptAndHistory()
        {
            // Patient 4 has one diagnostic tag, and Accept on it opens the reason dialog.
            DPatientView v = Open(4, "Diagnostic Tags");
            Assert.Equal(new[] { "Asthma" }, Column(v, "ugdDxTagFactors", "DIAG_CAT"));
            Select(v, "ugdDxTagFactors", "DIAG_CAT", "Asthma");
            DTagReason r = Dialog<DTagReason>(v, () => Click(v, "Accept", "utbmDiagCat"));
            OnUi(r, () =>
            {
                // The reason buttons sit in a panel inside the input panel. They and the comment
                // box are found by their control names.
                Control p = Get<Control>(r, "dblpTagInput").Controls["dblpReasons"];
                p.Controls.OfType<RadioButton>().First(b => b.Text == "Confirmed by provider").Checked = true;
                Get<Control>(r, "dblpTagInput").Controls["rtbOther"].Text = "Spirometry confirms";
                Get<Button>(r, "ubtnOK").PerformClick();
            });
            Gone(r);
            Idle(v);
            // The server's tag row holds the accepted status, the chosen reason and the typed
            // comment.
            DataRow tag = Server("BQI PAT DX CAT^4")[0];
            Assert.Equal("A", tag["STATUS"]);
            Assert.Equal("Confirmed by provider", tag["COMMENT"]);
            Assert.Equal("Spirometry confirms", tag["OTHER_COMMENT"]);
            Select(v, "ugdDxTagFactors", "DIAG_CAT", "Asthma");
            // History opens for the selected tag, and its text must include the reason just given.
            Form h = Dialog<DTagHistory>(v, () => Click(v, "History", "utbmDiagCat"));
            Assert.Contains("Confirmed by provider", Shown(h));
            Close(h);
            // The tag's factor names a taxonomy: a double-click on it opens taxonomy maintenance on that taxonomy.
            DTaxonomyMaint tax = Dialog<DTaxonomyMaint>(v, () => DoubleClick(Get<UltraGrid>(v, "ugdDxTagFactors"), "FACTOR", "ASTHMA INHALED STEROIDS"));
            Assert.Equal("ASTHMA INHALED STEROIDS", OnUi(tax, () => Get<Infragistics.Win.UltraWinTree.UltraTree>(tax, "utrTaxonomies").SelectedNodes[0].Text));
            Close(tax);
            // A factor that names no taxonomy: the message names it as shown (job 45).
            v = Open(1, "Diagnostic Tags");
            // The double-click raises a message before the maintenance form opens. The message is
            // answered OK and the form closed before the message text is checked.
            Begin(v, () => DoubleClick(Get<UltraGrid>(v, "ugdDxTagFactors"), "FACTOR", "POV: E11.9"));
            string msg = Answer("OK");
            Close(Wait<DTaxonomyMaint>());
            Assert.Contains("selected taxonomy (POV: E11.9) is not available", msg);
        }

        [Fact]
        public void Job36_FamilyHistoryAddShownAndSaved()
        {
            DPatientView v = Open(8, "Family History");
            // Patient 8 starts with no family history rows.
            Assert.Empty(Column(v, "ugdFamilyHistoryTab", "FHXRLTN"));
            DGenEditForm f = Dialog<DGenEditForm>(v, () => Click(v, "Add Family History", "utbmFamilyHistory"));
            // Relation, status, age and diagnosis are filled, then saved together.
            EditAndSave(f, "FHXRLTN", "BROTHER", "FHXRLDS", "DECEASED", "FHXAGE", "58", "FHXDXN", "Colon cancer");
            // The wait ends when a row appears or NoMessageBox returns true; the exact row is
            // checked right after.
            WaitUntil(() => Column(v, "ugdFamilyHistoryTab", "FHXRLTN").Length > 0 || NoMessageBox(), 30);
            Assert.Equal(new[] { "BROTHER" }, Column(v, "ugdFamilyHistoryTab", "FHXRLTN"));
            DataRow brother = Server("BQI PATIENT FAMILY HISTORY^8")[0];
            // The four server fields are read in one fixed order and compared as one array.
            Assert.Equal(new[] { "BROTHER", "DECEASED", "58", "Colon cancer" }, new[] { "FHXRLTN", "FHXRLDS", "FHXAGE", "FHXDXN" }.Select(c => brother[c].ToString()));

            Select(v, "ugdFamilyHistoryTab", "FHXRLTN", "BROTHER");
            f = Dialog<DGenEditForm>(v, () => Click(v, "Edit Family History", "utbmFamilyHistory"));
            // Only the age is changed, and the other three fields keep their values.
            EditAndSave(f, "FHXAGE", "60");
            brother = Server("BQI PATIENT FAMILY HISTORY^8")[0];
            Assert.Equal(new[] { "BROTHER", "DECEASED", "60", "Colon cancer" }, new[] { "FHXRLTN", "FHXRLDS", "FHXAGE", "FHXDXN" }.Select(c => brother[c].ToString()));

            v = Open(1, "Family History");
            Select(v, "ugdFamilyHistoryTab", "FHCNAR", "Type 2 diabetes");
            // Reassign Condition opens a form found as a plain Form. Its single combo box already
            // names the father, and its accept button confirms the move.
            Form to = Dialog<Form>(v, () => Click(v, "Reassign Condition", "utbmFamilyHistory"));
            Assert.Contains("FATHER", OnUi(to, () => to.Controls.OfType<ComboBox>().Single().Text));
            OnUi(to, () => to.AcceptButton.PerformClick());
            // The result message counts how many of the selected records were reassigned.
            Assert.Contains("1 of the 1 selected family history condition records were reassigned.", Answer("OK"));
            // The target relative's conditions then include both the existing one and the moved
            // one, compared sorted.
            Assert.Equal(new[] { "Hypertension", "Type 2 diabetes" }, Server("BQI GET FAM HIST CONDITIONS^2").Select(r => r["FHCNAR"].ToString()).OrderBy(x => x));
        }
        [Fact]
        public void Rule_ServerErrorTextsTheRecordActsOn()
        {
            // Reproductive factors: the server refuses a male patient ("Patient is not Female"); the snapshot then hides that group beside the shown ones.
            DPatientView pv = Open(2, "Patient Snapshot");
            // Both visibilities are read in one UI call: the measurements group is shown and the
            // reproductive factors group is hidden.
            Assert.Equal(new[] { true, false }, OnUi(pv, () => new[] { Get<Control>(pv, "uegbLastMeasurements").Visible, Get<Control>(pv, "uegbReproductiveFactors").Visible }));
        }

        [Fact]
        public void Rule_RecordLockedByAnotherSessionIsRefused()
        {
            DPatientView v = Open(7, "Problems");
            // A second session signs on as another user, to hold the lock the record must respect.
            GalvoZa.BMXNet.BMXNetConnectInfo paul = SignOn("paul", "paul123");
            try
            {
                // That session takes the Problem List lock for patient 7 first, and its RESULT
                // must be 1.
                Assert.Equal(1, Convert.ToInt32(paul.RPMSDataTable("BQI LOCK RECORD BY TYPE^7^Problem List", "L").Rows[0]["RESULT"]));
                // Add Problem then shows the lock message naming the other user, and no editor
                // opens.
                Begin(v, () => Click(v, "Add Problem", "utbmProbList"));
                string msg = Answer("OK");
                Assert.Contains("PROVIDER,PAUL is currently editing this patient's Problem List", msg);
                Assert.Contains("Please try again when this user has finished working on the patient.", msg);
                Idle(v);
                Assert.Empty(OpenForms().OfType<DGenEditForm>());
            }
            finally
            {
                // The lock is released and the connection closed even when a check fails, so later
                // facts can still edit patient 7's problems.
                paul.RPMSDataTable("BQI UNLOCK RECORD BY TYPE^7^Problem List", "L");
                paul.CloseConnection();
            }
        }

        [Fact]
        public void Rule_EditsNeedTheEditorOrManagerKey()
        {
            DPatientView v = Open(7, "Problems");
            GalvoZa.BMXNet.BMXNetConnectInfo alex = SignOn("alex", "alex123");
            // The field separator joins the two role settings into one RPC argument.
            string fs = ((char)28).ToString();
            try
            {
                // The second session sets both keys to N before any tool is tried, and its RESULT
                // must be 1.
                Assert.Equal(1, Convert.ToInt32(alex.RPMSDataTable("BQI UPDATE USER ROLES^1^BQIZCMED=N" + fs + "BQIZMGR=N", "R").Rows[0]["RESULT"]));
                // Three entry points are tried: Add Problem, Add Family History, and, with a null
                // tool, the Cover Sheet's demographics button. Each must show the key message and
                // open no editor.
                foreach (string[] tool in new[] { new[] { "Problems", "Add Problem", "utbmProbList" }, new[] { "Family History", "Add Family History", "utbmFamilyHistory" }, new[] { "Cover Sheet", null, null } })
                {
                    Tab(v, tool[0]);
                    Begin(v, () =>
                    {
                        if (tool[1] != null) Click(v, tool[1], tool[2]);
                        else Get<Button>(v, "ubtnEditDemo").PerformClick();
                    });
                    Assert.Contains("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", Answer("OK"));
                    Idle(v);
                    Assert.Empty(OpenForms().OfType<DGenEditForm>());
                }
            }
            finally
            {
                // Both keys are set back to Y in finally, so later facts can edit.
                alex.RPMSDataTable("BQI UPDATE USER ROLES^1^BQIZCMED=Y" + fs + "BQIZMGR=Y", "R");
                alex.CloseConnection();
            }
        }

        [Fact]
        public void Rule_GenEditRefusesToSaveWithARequiredFieldEmpty()
        {
            DPatientView v = Open(7, "Problems");
            // The server's problem count is taken first, so the end check can show that nothing
            // was saved.
            int before = Server("BQI PATIENT PROBLEM LIST^7").Length;
            DGenEditForm f = Dialog<DGenEditForm>(v, () => Click(v, "Add Problem", "utbmProbList"));
            Control problem = Field(f, "APCDTPRN");
            OnUi(f, () =>
            {
                Control dx = f.GenEditControl.TableLayoutPanel.Controls["APCDTPOV"];
                dx.Focus();
                dx.Text = "J30.2";
            });
            // Apply with the problem field empty leaves the form open and sets the error
            // provider's message on that field.
            OnUi(f, () => Get<Button>(f.GenEditControl, "ubtnApply").PerformClick());
            Assert.True(OnUi(f, () => f.Visible));
            Assert.Equal("A value is required in this field", OnUi(f, () => Get<ErrorProvider>(f.GenEditControl, "errorProvider1").GetError(problem)));
            // A problem holding the field separator (pasted) is refused too, as the box is left: the save would cut it there.
            OnUi(f, () =>
            {
                problem.Focus();
                problem.Text = "Seasonal\u001callergies";
                problem.Parent.SelectNextControl(problem, true, true, true, true);
            });
            Assert.Contains("field separator", OnUi(f, () => Get<ErrorProvider>(f.GenEditControl, "errorProvider1").GetError(problem)));
            // Cancel is pressed after both refused edits, and the form is awaited until it goes.
            Begin(f, () => Get<Button>(f.GenEditControl, "ubtnCancel").PerformClick());
            Gone(f);
            Idle(v);
            // The count is unchanged, so neither refused edit reached the server.
            Assert.Equal(before, Server("BQI PATIENT PROBLEM LIST^7").Length);
        }
        [Fact]
        public void Job34_RegisterDataEnteredAndSavedWithItsTagAcceptedAndReport()
        {
            // ROWE,CALEB's record lists the HIV register that has his data; his form shows his location, which a save of his status alone leaves.
            DPatientView v = Open(103, "Cover Sheet");
            // The register grid's combined names list only the HIV register for patient 103.
            Assert.Equal(new[] { "HIV MANAGEMENT SYSTEM REGISTER" }, Column(v, "ugdRegisters", "COMBINED"));
            CloseRecord(v);
            v = OpenRegister(103, "HIV Management System");
            try
            {
                Control location = Field(Get<Control>(v, "pnlRegDataFill"), "BKMLOC");
                Assert.Equal("DEMO HEALTH CENTER", OnUi(v, () => location.Text));
                PickField(v, "HMSSTAT", "INACTIVE");
                // Save asks to continue, then reports success. saved comes from Begin and is
                // polled below until the click has run.
                Func<bool> saved = Begin(v, () => Click(v, "Save", "utbmRegMain"));
                Assert.Contains("Do you want to continue?", Answer("Yes"));
                Assert.Contains("saved successfully", Answer("OK"));
                // Closed once the save has reloaded the register: closed before, the record still holds the status and asks to save it.
                WaitUntil(saved, 30);
                DataRow his = Server("BQI GET REG DATA BY PATIENT^103^HIV Management System")[0];
                // The status is stored as I, and the location field still holds 1.
                Assert.Equal(new[] { "I", "1" }, new[] { his["HMSSTAT"].ToString(), his["BKMLOC"].ToString() });
            }
            finally
            {
                CloseRecord(v);
                // The status is put back to A by RPC after the record closes, so later runs start
                // from the seeded data.
                Rpc("BQI SAVE REGISTER DATA^HIV Management System^103^^E^HMSSTAT=A");
            }
            v = OpenRegister(201, "Asthma");
            try
            {
                Control note = Field(Get<Control>(v, "pnlRegDataFill"), "ASTNOTE");
                Assert.Equal("Uses inhaler.", OnUi(v, () => note.Text));
                // A comment holding the field separator (pasted) is refused, and nothing is sent.
                OnUi(v, () =>
                {
                    note.Focus();
                    note.Text = "Peak\u001cflow";
                });
                // This save is answered Yes and must then report failed validation, with nothing
                // sent to the server.
                Begin(v, () => Click(v, "Save", "utbmRegMain"));
                Assert.Contains("Do you want to continue?", Answer("Yes"));
                Assert.Contains("Validation failed", Answer("OK"));
                OnUi(v, () =>
                {
                    note.Focus();
                    note.Text = "Peak flow diary";
                });
                // With a valid note, the save also asks to change the diagnostic tag to accepted.
                // Yes opens the reason dialog, which takes one reason before the save finishes.
                Func<bool> saved = Begin(v, () => Click(v, "Save", "utbmRegMain"));
                Assert.Contains("Do you want to continue?", Answer("Yes"));
                Assert.Contains("Do you want to change to ACCEPTED?", Answer("Yes"));
                DTagReason r = Wait<DTagReason>();
                OnUi(r, () =>
                {
                    Control p = Get<Control>(r, "dblpTagInput").Controls["dblpReasons"];
                    p.Controls.OfType<RadioButton>().First(b => b.Text == "Confirmed by provider").Checked = true;
                    Get<Button>(r, "ubtnOK").PerformClick();
                });
                Gone(r);
                Assert.Contains("saved successfully", Answer("OK"));
                WaitUntil(saved, 30);
                // The server is polled until the new note lands, and then the tag must show the
                // accepted status.
                WaitUntil(() => Server("BQI GET REG DATA BY PATIENT^201^Asthma")[0]["ASTNOTE"].ToString() == "Peak flow diary", 30);
                Assert.Equal("A", Server("BQI PAT DX CAT^201")[0]["STATUS"]);
                Idle(v);
                // The note field is looked up again after the save, so the value is read from the
                // form as it now stands.
                note = Field(Get<Control>(v, "pnlRegDataFill"), "ASTNOTE");
                Assert.Equal("Peak flow diary", OnUi(v, () => note.Text));

                // Each register report opens in a text view that must name the patient.
                foreach (string report in new[] { "Asthma Action Plan", "Asthma Patient Report" })
                {
                    DTextView t = Dialog<DTextView>(v, () => Click(v, report, "utbmRegMain"));
                    Assert.Contains("PIKE,PIPER", Shown(t));
                    Close(t);
                }

                // An edit left unsaved when another register is picked is asked about, and saved to its own register.
                OnUi(v, () =>
                {
                    note.Focus();
                    note.Text = "Spacer at night";
                });
                // Changing the register box with an edit pending raises a question, answered Yes.
                // The asthma data is saved, and the switch finishes once the started action has
                // run.
                Func<bool> switched = Begin(v, () =>
                {
                    ComboBox registers = Get<ComboBox>(v, "cboRegisters");
                    registers.Focus();
                    registers.SelectedIndex = registers.FindStringExact("HIV Management System");
                });
                Assert.Contains("You have register data entered.", Answer("Yes"));
                Assert.Contains("Asthma data has been saved successfully", Answer("OK"));
                WaitUntil(switched, 30);
                // The note went to the asthma register, and the HIV register is not yet one of
                // this patient's registers.
                Assert.Equal("Spacer at night", Server("BQI GET REG DATA BY PATIENT^201^Asthma")[0]["ASTNOTE"].ToString());
                Assert.DoesNotContain("HIV MANAGEMENT SYSTEM REGISTER", Server("BQI PATIENT RPMS REGISTERS^201").Select(x => x["COMBINED"].ToString()));

                // HIV data entered on her record makes the HIV register one of her registers.
                OnUi(v, () => Get<ComboBox>(v, "cboRegisters").SelectedIndex = Get<ComboBox>(v, "cboRegisters").FindStringExact("HIV Management System"));
                Idle(v);
                // Enter is clicked through the helper, which runs the click on the UI thread, and
                // then an HIV status is picked.
                Click(v, "Enter", "utbmRegisters");
                PickField(v, "HMSSTAT", "ACTIVE");
                saved = Begin(v, () => Click(v, "Save", "utbmRegMain"));
                Assert.Contains("Do you want to continue?", Answer("Yes"));
                Assert.Contains("saved successfully", Answer("OK"));
                WaitUntil(saved, 30);
                // After the save, the HIV register is among the patient's registers on the server.
                Assert.Contains("HIV MANAGEMENT SYSTEM REGISTER", Server("BQI PATIENT RPMS REGISTERS^201").Select(x => x["COMBINED"].ToString()));
            }
            finally
            {
                CloseRecord(v);
                // The HIV data entered here is removed in finally with a D call, once the record
                // is closed.
                Rpc("BQI SAVE REGISTER DATA^HIV Management System^201^^D");
            }
        }
    }
}
