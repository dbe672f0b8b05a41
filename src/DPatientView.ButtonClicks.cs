/*
 * Event handlers for a patient view form. They cover panel membership changes, menu commands,
 * dialogs for household, community alerts and provider editing, grid double-click drill-downs, and
 * tab switching. The add-to-panel handler compares the panel selection returned by a dialog with
 * the form's "PatPanels" table, sends one add or remove request per difference, and then reloads
 * "PatPanels" from the server. Panel and provider edits run only while the matching server lock is
 * held, and they release that lock afterwards. The two SelectedTabChanging handlers can cancel a
 * tab change when register data is unsaved, and otherwise release the register lock before the
 * change goes ahead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    public partial class DPatientView : System.Windows.Forms.Form
    {
        #region Methods

        /// <summary>
        /// Reconciles the patient's panel membership with the dialog's selection in two passes.
        /// Panels that are selected but absent from PatPanels get an add request. Panels in
        /// PatPanels that are absent from the selection get a remove request. Each request is made
        /// under a panel lock. A panel that is open in this session gets a message instead of a
        /// change. PatPanels is then rebuilt from the server and the grid is rebound.
        /// </summary>
        private void ubtnAddToPanel_Click(object sender, EventArgs e)
        {
            try
            {
                // The patient identifier is converted once here and reused by every add, remove
                // and reload request below.
                string sDFN = System.Convert.ToString(Patient.DFN);
                string sRPC, sPanelID, sPnlOwner, sPnlIEN, sPnlName, sLockUser;
                DataRow dr, drResult;
                DataTable dtParams;
                int nType;
                bool bUnlocked;
                DataTable dt;
                DPanelView  dPnlVw;

                // The dialog works on a DataTable.Copy, so edits made in the dialog leave the
                // form's PatPanels untouched; the second pass below relies on that original list
                // to find removals.
                DPnlAddRemove dPnlAR = new DPnlAddRemove(m_dsPatientView.Tables["PatPanels"].Copy());
                // Any result other than OK leaves every panel unchanged.
                if (dPnlAR.ShowDialog(this) != DialogResult.OK) return;

                // Repaints the form before the wait cursor and the server round trips begin.
                this.Update();
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                foreach (DataRow drInPnls in dPnlAR.SelectedPnlsByPat.Rows)
                {
                    sPanelID = iCareUtilities.RowToValStr(drInPnls, "PANEL_ID");
                    // Rows.Find needs a primary key on PatPanels; the reload at the end of this
                    // method sets PANEL_ID as the key so later clicks can still search. A null
                    // result means the panel is newly selected.
                    dr = m_dsPatientView.Tables["PatPanels"].Rows.Find(sPanelID);
                    if (dr == null)
                    {
                        sPnlOwner = iCareUtilities.RowToValStr(drInPnls, "OWNER");
                        sPnlIEN = iCareUtilities.RowToValStr(drInPnls, "PANEL_IEN");
                        sPnlName = iCareUtilities.RowToValStr(drInPnls, "PANEL_NAME"); 
                        // An empty return means the lock was obtained. Any other value skips the
                        // panel silently, with no request and no unlock.
                        sLockUser = iCareDocumentManager.Current.LockPanel(sPnlOwner, sPnlIEN);
                        if (sLockUser == "")
                        {
                            // If the panel is already open in a panel view in this session, the
                            // server is not changed, but the lock is still released below.
                            dPnlVw = iCareDocumentManager.Current.GetPanelViewByPanelID(sPanelID);
                            if ( dPnlVw == null)
                            {
                                // Builds a caret-delimited request: name^owner^IEN^A^DFN. For
                                // example, owner 12, IEN 3 and DFN 456 give "BQI MANUAL ADD/REMOVE
                                // PATIENTS^12^3^A^456".
                                sRPC = "BQI MANUAL ADD/REMOVE PATIENTS";
                                sRPC = sRPC + "^" + sPnlOwner;
                                sRPC = sRPC + "^" + sPnlIEN;
                                sRPC = sRPC + "^A";
                                sRPC = sRPC + "^" + sDFN;
                                dtParams = iCareDocumentManager.Current.RPMSDataTable(sRPC, "PatAdd");
                                // Reads the first row of the reply, which requires the reply to
                                // hold at least one row.
                                drResult = dtParams.Rows[0];
                                nType = iCareUtilities.RowToValInt(drResult, "RESULT");
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Panel \"" + sPnlName + "\" is currently opened in this session.\n" +
                                                                     "Please try again after you have finished editing the panel\nor add the patient from the Panel View.");
                            }
                            // Runs whether the request was sent or the open-panel message was
                            // shown, so every lock obtained above is released.
                            bUnlocked = iCareDocumentManager.Current.UnLockPanel(sPnlOwner, sPnlIEN);
                        }
                    }
                }

                // Second pass, mirroring the first: it walks the panels the patient belonged to
                // before the dialog and looks each one up in the selection. Rows.Find on
                // SelectedPnlsByPat only works if that table has a primary key.
                foreach (DataRow drInPatPnls in m_dsPatientView.Tables["PatPanels"].Rows)
                {
                    sPanelID = iCareUtilities.RowToValStr(drInPatPnls, "PANEL_ID");
                    dr = dPnlAR.SelectedPnlsByPat.Rows.Find(sPanelID);
                    if (dr == null)
                    {
                        sPnlOwner = iCareUtilities.RowToValStr(drInPatPnls, "OWNER");
                        sPnlIEN = iCareUtilities.RowToValStr(drInPatPnls, "PANEL_IEN");
                        sPnlName = iCareUtilities.RowToValStr(drInPatPnls, "PANEL_NAME");
                        sLockUser = iCareDocumentManager.Current.LockPanel(sPnlOwner, sPnlIEN);
                        if (sLockUser == "")
                        {
                            dPnlVw = iCareDocumentManager.Current.GetPanelViewByPanelID(sPanelID);
                            if ( dPnlVw == null)
                            {
                                sRPC = "BQI MANUAL ADD/REMOVE PATIENTS";
                                sRPC = sRPC + "^" + sPnlOwner;
                                sRPC = sRPC + "^" + sPnlIEN;
                                // "^R" selects removal where the first pass sends "^A"; the rest
                                // of the request has the same layout.
                                sRPC = sRPC + "^R";
                                sRPC = sRPC + "^" + sDFN;
                                dtParams = iCareDocumentManager.Current.RPMSDataTable(sRPC, "PatDel");
                                drResult = dtParams.Rows[0];
                                nType = iCareUtilities.RowToValInt(drResult, "RESULT");
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Panel \"" + sPnlName + "\" is currently opened in this session.\n" +
                                                                     "Please try again after you have finished editing the panel\nor remove the patient from the Panel View.");
                            }
                            bUnlocked = iCareDocumentManager.Current.UnLockPanel(sPnlOwner, sPnlIEN);
                        }
                    }
                }

                // Reloads the patient's panels as seen by the current user, whose DUZ is appended
                // as the last piece.
                sRPC = "BQI GET PANELS BY PATIENT^" + sDFN + "^" + iCareDocumentManager.Current.ConnectInfo.DUZ;
                dt = DocManager.RPMSDataTable(sRPC, "PatPanels");
                // A DataSet rejects a second table with the same name, so the old PatPanels is
                // removed before the new one is added.
                if (m_dsPatientView.Tables.IndexOf("PatPanels") != -1)
                    m_dsPatientView.Tables.Remove("PatPanels");
                // Adds a computed column; each row's value comes from SharedAccess applied to that
                // row's OWNER and PANEL_IEN.
                dt.Columns.Add("SHARE_ACCESS");
                foreach (DataRow drFill in dt.Rows)
                {
                    drFill["SHARE_ACCESS"] = iCareUtilities.SharedAccess(iCareUtilities.RowToValStr(drFill, "OWNER"), iCareUtilities.RowToValStr(drFill, "PANEL_IEN"));
                }
                // Sets PANEL_ID as the primary key, which the Rows.Find calls in the next click
                // depend on.
                DataColumn dc = dt.Columns["PANEL_ID"];
                DataColumn[] keys = new DataColumn[1];
                keys[0] = dc;
                dt.PrimaryKey = keys;
                m_dsPatientView.Tables.Add(dt.Copy());
                // Rebinds the grid to the newly added table, because the table it was bound to has
                // just been removed from the set.
                ugdPanels.DataSource = m_dsPatientView.Tables["PatPanels"].DefaultView;
                iCareUtilities.SetUGDisplayFormats(ugdPanels);
                dPnlAR.Dispose();
                this.Update();
                // Tells the main window to refresh after membership has changed.
                iCareDocumentManager.DiCareMain.RefreshView(true, true, false, true);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies the selected text of the active rich text box. Nothing happens when no box is
        /// active or nothing is selected.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBoxPrintCtrl.RichTextBoxPrintCtrl currRTB = this.GetActivertbp();
            if (currRTB != null)
            {
                // Clipboard.SetText throws on null or empty text, so both cases are filtered out
                // first.
                if (currRTB.SelectedText != null && currRTB.SelectedText != "")
                {
                    Clipboard.SetText(currRTB.SelectedText.ToString());
                }
            }
        }

        private void ubtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the user preferences dialog modally. Any exception it raises is reported in a
        /// message box instead of escaping the handler.
        /// </summary>
        private void menuToolsUserPrefs_Click(object sender, EventArgs e)
        {
            try
            {
                DUserAppPrefs dPrefs = new DUserAppPrefs();
                if (dPrefs.ShowDialog(this) != DialogResult.OK) return;
            }
            catch (Exception x)
            {
                MessageBox.Show(this, x.Message, "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Show rather than ShowDialog opens patient selection modelessly, so this form stays
        /// usable while it is open.
        /// </summary>
        private void menuFileOpen_Click(object sender, EventArgs e)
        {
            DSelectPatient dSP = new DSelectPatient("", 5);
            dSP.Show();
        }

        private void menuFileClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the patient properties dialog for this patient. The finally block refreshes the
        /// main window whether the dialog ends with OK, is cancelled, or throws.
        /// </summary>
        private void ubtnHouseHold_Click(object sender, EventArgs e)
        {
            try
            {
                string sDFN = System.Convert.ToString(Patient.DFN);
                DPatientProperties oPProp = new DPatientProperties(sDFN);
                // Mono: ShowDialog(this) from an MDI child makes the MDI parent the Owner; its Race/Ethnicity edit acts only for this record as Owner
                oPProp.Load += delegate { oPProp.Owner = this; };
                if (oPProp.ShowDialog(this) != DialogResult.OK) return;
            }
            finally
            {
                iCareDocumentManager.DiCareMain.Update();
            }
        }

        /// <summary>
        /// Fetches the community alerts for this patient and shows them in a grid dialog. The
        /// definition table pairs each column header with the name of the column in the result
        /// table that supplies it.
        /// </summary>
        private void ubtnCommunity_Click(object sender, EventArgs e)
        {
            // This string is built here but not used anywhere else in the method.
            string sPatient = lblPatientName.Text + " (" + lblHRNData.Text.Replace("\n",",") + ")";
            string sRPC;
            sRPC = "BQI GET COMM ALERTS BY PATIENT^" + System.Convert.ToString(Patient.DFN);
            DataTable dt = DocManager.RPMSDataTable(sRPC, "PatCommunityAlerts");

            DataTable dtDef = new DataTable();
            dtDef.Columns.Add("DISPLAY_COLUMN");
            dtDef.Columns.Add("CODE");
            dtDef.AcceptChanges();

            DataRow dRow = dtDef.NewRow();
            dRow["DISPLAY_COLUMN"] = "Type";
            dRow["CODE"] = "ALERT_TYPE";
            dtDef.AcceptChanges();
            dtDef.Rows.Add(dRow);

            dRow = dtDef.NewRow();
            dRow["DISPLAY_COLUMN"] = "Diagnosis";
            dRow["CODE"] = "DX_CAT";
            dtDef.AcceptChanges();
            dtDef.Rows.Add(dRow);

            dRow = dtDef.NewRow();
            dRow["DISPLAY_COLUMN"] = "Number of Cases in the Past 30 Days";
            dRow["CODE"] = "NUM_CASES";
            dtDef.AcceptChanges();
            dtDef.Rows.Add(dRow);

            dRow = dtDef.NewRow();
            dRow["DISPLAY_COLUMN"] = "Number of Cases in the Past 24 Hours";
            dRow["CODE"] = "TWEN_CASES";
            dtDef.AcceptChanges();
            dtDef.Rows.Add(dRow);

            dRow = dtDef.NewRow();
            dRow["DISPLAY_COLUMN"] = "Most Recent Occurrence";
            dRow["CODE"] = "VISITDATE";
            dtDef.AcceptChanges();
            dtDef.Rows.Add(dRow);

            DGridView dGrid1 = new DGridView();

            // The title range runs from 29 days before today to today, which is 30 calendar days
            // counting today. For example, viewed on the 30th of a month, the range starts on the
            // 1st, matching the "Past 30 Days" column.
            dGrid1.Text = "Community Alerts for " + this.lblCommunityData.Text + " from " + (System.DateTime.Now).AddDays(-29).ToString(iCareUtilities.DateDispFormat()) + " to " + (System.DateTime.Now).ToString(iCareUtilities.DateDispFormat());
            dGrid1.PreventHeader = false;
            dGrid1.RemoveUnderlines = false;
            // The spreadsheet export title reuses the window title, so both show the same date
            // range.
            dGrid1.PrintExcelTitle = dGrid1.Text;

            // Both tables must be assigned before InitializeForm, which builds the grid from them.
            dGrid1.FormDataTable = dt;
            dGrid1.FormDefTable = dtDef;
            dGrid1.InitializeForm();
            dGrid1.ShowDialog();
        }


        /// <summary>
        /// Only switches tabs. The SelectedTabChanging and SelectedTabChanged handlers below then
        /// run, so the switch can still be cancelled and the tab is refreshed.
        /// </summary>
        private void ubtnEditFamHX_Click(object sender, EventArgs e)
        {
            utcPatientView.Tabs["Family History"].Selected = true;
        }

        private void ubtnDXTags_Click(object sender, EventArgs e)
        {
            utcPatientView.Tabs["Diagnostic Tags"].Selected = true;
        }

        /// <summary>
        /// Edits designated providers through a generic editor. The user must hold either of two
        /// security keys, and the patient's "Designated Provider" record lock must be obtained.
        /// After any close other than Cancel, the cover sheet and demographics are refreshed.
        /// </summary>
        private void ubtnProviderEdit_Click(object sender, EventArgs e)
        {
            if (!iCareUtilities.CurrentUserHasEditorKey() && !iCareUtilities.CurrentUserHasPackageManagerKey())
            {
                MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // A true result gates both opening the editor and the unlock in the finally block;
                // when it is false, nothing further happens.
                bool bUnlocked = iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK RECORD BY TYPE", Patient.DFN.ToString(), "Designated Provider", string.Empty);
                try
                {
                    if (bUnlocked)
                    {
                        DGenEditForm dgen = new DGenEditForm();
                        dgen.Text = "Edit Providers - " + this.Patient.PatientName;
                        if (!string.IsNullOrEmpty(Patient.HRN))
                        {
                            dgen.Text = dgen.Text + " (" + this.Patient.HRN + ")";
                        }

                        dgen.GenEditControl.FormEditMode = DGenEdit.FormEditModes.MultipleRecordEditOnly;

                        // The editor is driven entirely by these request templates: one for field
                        // definitions, one to load rows, one to save, and one to delete.
                        dgen.GenEditControl.ExternalRPCText.FormType = "Designated Provider";
                        dgen.GenEditControl.ExternalRPCText.FieldDefinitionCall = "BQI GET VFILE DISPLAY^Designated Provider^O";
                        dgen.GenEditControl.ExternalRPCText.LoadDatatoEditCall = "BQI PATIENT PROVIDERS^" + this.Patient.DFN.ToString() + "^1";
                        dgen.GenEditControl.ExternalRPCText.SaveDataCall = "BQI UPDATE DESIGNATED PROVIDER^" + this.Patient.DFN.ToString() + "^{BQIPROV}^{BQIPROLE}";
                        // Delete reuses the update request, sending "@" in the provider position
                        // together with the same {BQIPROLE} token that Save uses.
                        dgen.GenEditControl.ExternalRPCText.DeleteDataCall = "BQI UPDATE DESIGNATED PROVIDER^" + this.Patient.DFN.ToString() + "^@^{BQIPROLE}";
                        dgen.GenEditControl.FormDataTable = null;

                        dgen.GenEditControl.InitializeForm();
                        // Attached after InitializeForm, so this form's ToolClick handler acts on
                        // the editor's finished toolbar.
                        dgen.GenEditControl.UltraToolbarMain.ToolClick += new ToolClickEventHandler(this.DGenEdit_UltraToolbarMain_ToolClick);

                        dgen.Size = new Size(600, 600);
                        // Expects InitializeForm to have created a TextBox named BQIPROLE in the
                        // layout panel. A control of another type fails the cast, and a missing
                        // control leaves txtPrv null for the next line.
                        TextBox txtPrv = (TextBox)dgen.GenEditControl.TableLayoutPanel.Controls["BQIPROLE"];
                        txtPrv.BorderStyle = BorderStyle.None;

                        dgen.GenEditControl.PendingGroupBox.Text = "Specialty Provider List";

                        dgen.GenEditControl.PendingDataGrid.DisplayLayout.Override.MergedCellStyle = MergedCellStyle.Always;
                        string sTitle = this.lblPatientName.Text + " (" + this.lblHRNData.Text.Replace("\n", ",") + ")";
                        this.InitUltraGridToolbar(
                            dgen.GenEditControl.UltraGridToolBar, "Provider Data Editing Session: " + sTitle, false, false, false, false);
                        // Fixing the splitter with Panel1 as the fixed panel keeps that panel's
                        // size when the dialog is resized.
                        dgen.GenEditControl.SplitContainer.IsSplitterFixed = true;
                        dgen.GenEditControl.SplitContainer.FixedPanel = FixedPanel.Panel1;

                        DialogResult drResp = dgen.ShowDialog(this);
                        // Any result other than Cancel counts as a change. The providers grid tag
                        // is set before the two refresh calls run.
                        if (drResp != DialogResult.Cancel)
                        {
                            ugdProviders.Tag = "Refresh";
                            RefreshCoverSheet();
                            RefreshDemographics();
                        }
                    }
                }
                finally
                {
                    // Releases the lock only if it was taken, and also when the editor throws.
                    if (bUnlocked)
                    {
                        iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK RECORD BY TYPE", Patient.DFN.ToString(), "Designated Provider", string.Empty);
                    }
                }
            }
        }


        private void ugdSnapDiagTags_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            this.ViewSelectedSnapDiagTagDetail();
        }

        /// <summary>
        /// DoubleClickRow supplies the row but not the column, so the handler hit-tests the cursor
        /// position to find which column was clicked. FACTOR opens the tag definition only when its
        /// cell underline is explicitly True. VISIT_DATETIME opens the detail unless its underline
        /// is explicitly False, so a Default underline also opens it.
        /// </summary>
        private void ugdDiagnosisCategories_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Cursor.Position is in screen coordinates; PointToClient converts it into the grid's
            // own coordinates before the hit test.
            UIElement oEle = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(((UltraGrid)sender).PointToClient(new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y)));
            if (oEle != null)
            {
                // Retrieve the context for the column element.
                Infragistics.Win.UltraWinGrid.UltraGridColumn oCol = (Infragistics.Win.UltraWinGrid.UltraGridColumn)oEle.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridColumn), true);
                if (oCol != null)
                {
                    if (oCol.Key == "FACTOR")
                    {
                        if (e.Row.Cells["FACTOR"].Appearance.FontData.Underline != DefaultableBoolean.True) return;
                        this.ViewSelectedTagDefinitionDetail((UltraGrid)sender);
                    }
                    if (oCol.Key == "VISIT_DATETIME")
                    {
                        if (e.Row.Cells["VISIT_DATETIME"].Appearance.FontData.Underline != DefaultableBoolean.False)
                        {
                            this.ViewSelectedDiagnosisCategoriesDetail((UltraGrid)sender);
                        }
                    }
                }
            }
        }

        private void ugdRecentVisits_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            this.ViewSelectedVisit();
        }

        private void ugdLastMeasurements_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            this.ViewSelectedLastMeasurementsVisit();
        }

        private void ugdProviders_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            ViewSelectedProviderVisit();
        }

        /// <summary>
        /// Opens the visit only when the row has an EVENT_VISIT_DATETIME cell whose underline is
        /// True. The wait cursor is set even when nothing opens.
        /// </summary>
        private void ugdPCC_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            if (e.Row.Cells.Exists("EVENT_VISIT_DATETIME"))
            {
                if (e.Row.Cells["EVENT_VISIT_DATETIME"].Appearance.FontData.Underline == DefaultableBoolean.True)
                {
                    this.ViewSelectedPCCVisit();
                }
            }
        }

        private void ugdLastRoutineEvents_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            this.ViewSelectedLastRoutineEventsVisit();
        }

        private void ugdProblemList_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {

            EditSelectedProblem();
        }

        private void ugdFamilyHistoryTab_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            EditFamHx();
        }

        /// <summary>
        /// Each tab key selects a fixed set of sixteen menu flags and then reloads that tab's data.
        /// Cover Sheet and Patient Snapshot turn all sixteen off. Only Registers and Summ/Supp
        /// leave the second flag off among the remaining tabs.
        /// </summary>
        private void utcPatientView_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                switch (this.utcPatientView.SelectedTab.Key.ToString())
                {
                    case "Cover Sheet":
                        UpdateTabRelatedMenuOptions(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                        RefreshCoverSheet();
                        break;

                    case "Patient Snapshot":
                        UpdateTabRelatedMenuOptions(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                        RefreshSnapshot();
                        break;

                    case "Alerts":
                        UpdateTabRelatedMenuOptions(true, true, true, true, true, false, false, false, false, false, true, false, false, false, false, false);
                        RefreshFlags();
                        break;

                    case "Reminders":
                        UpdateTabRelatedMenuOptions(true, true, false, true, true, false, true, false, false, false, true, false, true, false, false, false);
                        RefreshReminders();
                        break;

                    case "Patient GPRA":
                        UpdateTabRelatedMenuOptions(true, true, false, true, true, false, false, false, false, false, true, false, true, false, false, false);
                        RefreshGPRA();
                        break;

                    case "Problems":
                        UpdateTabRelatedMenuOptions(true, true, false, true, true, false, false, false, false, false, true, false, false, true, false, false);
                        RefreshProblems();
                        break;

                    case "Referrals":
                        UpdateTabRelatedMenuOptions(true, true, false, true, true, false, false, false, false, false, true, false, false, false, false, false);
                        RefreshReferrals();
                        break;

                    case "PCC":
                        UpdateTabRelatedMenuOptions(true, true, false, true, true, false, false, false, false, true, true, false, false, false, false, false);
                        RefreshPCCView();
                        break;

                    case "Diagnostic Tags":
                        UpdateTabRelatedMenuOptions(true, true, false, true, true, false, false, true, false, false, true, false, true, false, false, false);
                        RefreshDxTags();
                        break;

                    case "Summ/Supp":
                        UpdateTabRelatedMenuOptions(true, false, false, false, false, true, false, false, false, false, true, false, false, false, false, false);
                        RefreshSummSupp();
                        break;

                    case "Registers":
                        UpdateTabRelatedMenuOptions(true, false, false, false, false, false, false, false, true, false, false, false, false, false, false, false);
                        RefreshRegisters();
                        break;

                    case "Treatment Prompts":
                        UpdateTabRelatedMenuOptions(true, true, false, true, true, false, false, false, false, false, true, true, true, false, false, false);
                        RefreshTxPrompts();
                        break;

                    case "Family History":
                        UpdateTabRelatedMenuOptions(true, true, false, true, true, false, false, false, false, false, true, false, false, false, false, true);
                        RefreshFamilyHistoryTab();
                        break;

                    case "Documents":
                        UpdateTabRelatedMenuOptions(true, true, false, true, true, false, false, false, false, false, true, false, false, false, true, false);
                        this.RefreshDocumentTab();
                        break;
                    // An unknown tab key leaves the menus and data as they are; the finally block
                    // still runs.
                    default:
                        return;
                }
            }
            finally
            {
                // Disposes dmb on every path out of the switch, including the default return.
                if (dmb != null)
                {
                    dmb.Dispose();
                }
            }
        }

        /// <summary>
        /// Guards leaving a register sub-tab. A disabled control cancels every change. Leaving
        /// "Main" while its editor is shown, that is while rtbpRegMain is hidden, requires that no
        /// unsaved data exist, and then releases the register lock.
        /// </summary>
        private void utcRegisters_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
        {
            iCareUtilities.UpdateDebugLogText("utcRegisters_SelectedTabChanging - Before Enabled condition");

            if (!utcRegisters.Enabled)
            {
                e.Cancel = true;
            }
            else
            {
                iCareUtilities.UpdateDebugLogText("utcRegisters_SelectedTabChanging - Past Enabled condition");
                if (this.utcRegisters.SelectedTab != null)
                {

                    if (this.utcRegisters.SelectedTab.Key.ToString() == "Main")
                    {
                        if (!rtbpRegMain.Visible)
                        {
                            // EndEdit pushes any pending control edits into the bound data, so the
                            // unsaved-data check sees them.
                            bsRegData.EndEdit();
                            bool? bUnsaved = UnSavedDataExists();
                            // Both true and null cancel the change; only false lets it proceed to
                            // the unlock.
                            if (bUnsaved == true || bUnsaved == null)
                            {
                                e.Cancel = true;
                                return;
                            }

                            DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
                            if (drv != null)
                            {
                                string sRegister = drv["REGISTER"].ToString();
                                // Takes BKMIENS from the first RegisterData row, so that table
                                // must hold at least one row here.
                                string sIEN = iCareUtilities.RowToValStr(m_dsPatientView.Tables["RegisterData"].Rows[0], "BKMIENS");
                                // An empty IEN is sent as "0".
                                if (sIEN.Length == 0) sIEN = "0";
                                if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY REGISTER",
                                    Patient.DFN.ToString(), sRegister, sIEN))
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Guards leaving a main tab. A non-null Tag on the tab control blocks every change.
        /// Leaving Registers runs the same unsaved-data check and register unlock as the sub-tab
        /// handler, but only when the Main sub-tab is current, a register is selected, the editor
        /// is shown and its data panel is enabled.
        /// </summary>
        private void utcPatientView_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
        {
            if (this.utcPatientView.Tag != null)
            {
                e.Cancel = true;
            }
            else
            {
                iCareUtilities.UpdateDebugLogText("utcPatientView_SelectedTabChanging - Past Tag condition");
                if (this.utcPatientView.SelectedTab != null)
                {
                    if (this.utcPatientView.SelectedTab.Key == "Registers")
                    {
                        // Reads utcRegisters.SelectedTab without a null check, so a register
                        // sub-tab must already be selected whenever Registers is the current tab.
                        if (this.utcRegisters.SelectedTab.Key == "Main")
                        {
                            // A SelectedIndex of -1 means no register is chosen, so there is no
                            // lock to release.
                            if (cboRegisters.SelectedIndex != -1)
                            {

                                if (!rtbpRegMain.Visible)
                                {
                                    if (pnlRegDataFill.Enabled)
                                    {
                                        bsRegData.EndEdit();
                                        bool? bUnsaved = UnSavedDataExists();
                                        if (bUnsaved == true || bUnsaved == null)
                                        {
                                            e.Cancel = true;
                                            return;
                                        }

                                        DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
                                        if (drv != null)
                                        {
                                            string sRegister = drv["REGISTER"].ToString();
                                            string sIEN = iCareUtilities.RowToValStr(m_dsPatientView.Tables["RegisterData"].Rows[0], "BKMIENS");
                                            if (sIEN.Length == 0) sIEN = "0";
                                            if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY REGISTER",
                                                Patient.DFN.ToString(), sRegister, sIEN))
                                            {
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion Methods
    }
}
