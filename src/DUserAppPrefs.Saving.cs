/*
 * Saves the user preference dialog's edits and drives its tab navigation, both as a free tabbed
 * form and as a step-by-step wizard. The OK handler validates the selected tab and saves each
 * section whose dirty flag is set. When the My Patients definition changed outside wizard mode, it
 * can also queue background repopulation of the current user's panels. The Closing handler
 * re-checks validity and offers to save, routing a Yes answer through the same OK click.
 * SelectedTabChanging validates the tab being left, and in wizard mode it refuses any move not
 * made by Next or Back, which set m_bButtonClicked around their tab change. The flag checkbox
 * handlers bind their timeframe combos on first use to one cached RelFlagTimeframes table and
 * preselect each combo's default.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace GalvoZa.iCare
{
    public partial class DUserAppPrefs : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only the selected tab is validated here. Define My Patients, Flag Setup and Startup View
        /// are also validated as the user leaves them in SelectedTabChanging. A failed check
        /// returns before any save, so the dirty flags stay set and the form stays open, which the
        /// Closing handler relies on. After validation, each dirty section is saved and its flag
        /// cleared, and the form closes with DialogResult OK.
        /// </summary>
        private void ubtnOK_Click(object sender, System.EventArgs e)
        {
            // With no selected tab, validation is skipped and the saves run directly.
            if (this.utbcUserPrefs.SelectedTab != null)
            {
                // Tabs without a case, such as Introduction and Layouts, pass with no check.
                switch (this.utbcUserPrefs.SelectedTab.Key.ToString()) // validate current tab settings
                {
                    case "Define My Patients":
                        if (!ValidateDefMyPats())
                        {
                            MessageBox.Show(this, "Define My Patients settings are invalid.\nPlease address the highlighted controls before continuing to another tab or clicking OK", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    case "Flag Setup":
                        if (!ValidateFlagSetup())
                        {
                            MessageBox.Show(this, "Flag Setup timeframes are invalid.\nPlease address the highlighted controls before continuing to another tab or clicking OK", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    case "Startup View":
                        if (!ValidateStartupView())
                        {
                            MessageBox.Show(this, "Startup View setting is invalid.\nPlease address the highlighted controls before continuing to another tab or clicking OK", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    case "Patient View":
                        if (!ValidatePatientView())
                        {
                            MessageBox.Show(this, "Patient View setting is invalid.\nPlease address the highlighted controls before continuing to another tab or clicking OK", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    default:
                        break;
                }
            }
            // The definition is saved before any repopulation is queued below. In wizard mode the
            // whole repopulation block is skipped, but the flag is still cleared at the end.
            if (IsDefDirty)
            {
                SaveDefMyPats();

                if (!this.WizardMode)
                {
                    // get tmp_panel list datatable if needed for refreshing existing panel window
                    if (m_dsUserPrefs.Tables.IndexOf("tmp_PanelList") == -1)
                    {
                        // The panel list is fetched from the server once per dialog and cached in
                        // m_dsUserPrefs. PANEL_ID is made the primary key before the copy, because
                        // Rows.Find(strVal) below looks panels up by that key and DataTable.Copy
                        // keeps it.
                        string strTag = "BQI GET PANEL LIST";
                        DataTable dtTemp = iCareDocumentManager.Current.RPMSDataTable(strTag, "tmp_PanelList");
                        DataColumn dcTemp = new DataColumn();
                        DataColumn[] apkMyColumn = new DataColumn[1];
                        dcTemp = dtTemp.Columns["PANEL_ID"];
                        apkMyColumn[0] = dcTemp;
                        dtTemp.PrimaryKey = apkMyColumn;
                        this.m_dsUserPrefs.Tables.Add(dtTemp.Copy());
                        // The name sort applies to the default view, which is also filtered
                        // further down.
                        this.m_dsUserPrefs.Tables["tmp_PanelList"].DefaultView.Sort = "PANEL_NAME";
                    }
                    // SelectedPanels is a schema-only clone of tmp_PanelList, including its key,
                    // created once and reused on later OK clicks.
                    if (m_dsUserPrefs.Tables.IndexOf("SelectedPanels") == -1)
                    {
                        DataTable dtSelPanels = this.m_dsUserPrefs.Tables["tmp_PanelList"].Clone();
                        dtSelPanels.TableName = "SelectedPanels";
                        this.m_dsUserPrefs.Tables.Add(dtSelPanels);
                    }
                    // Candidate rows are those whose OWNER equals the logged-in DUZ, whose
                    // AUTOPOPULATE_FLAG is non-empty and whose SOURCE_TYPE is "Y".
                    foreach (System.Data.DataRow dr in this.m_dsUserPrefs.Tables["tmp_PanelList"].Rows)
                    {
                        if (iCareUtilities.RowToValStr(dr, "OWNER") == iCareDocumentManager.Current.ConnectInfo.DUZ.ToString() &&
                        iCareUtilities.RowToValStr(dr, "AUTOPOPULATE_FLAG") != string.Empty &&
                        iCareUtilities.RowToValStr(dr, "SOURCE_TYPE") == "Y")
                        {
                            m_dsUserPrefs.Tables["SelectedPanels"].ImportRow(dr);
                        }
                    }
                    int iCnt = 0;
                    // This count filter tests only OWNER and SOURCE_TYPE, not AUTOPOPULATE_FLAG,
                    // so it can differ from the rows imported above. For example, three owned "Y"
                    // panels of which one has a flag give iCnt 3, and the selection dialog opens
                    // holding one row. The filter stays on the view afterwards.
                    this.m_dsUserPrefs.Tables["tmp_PanelList"].DefaultView.RowFilter = "OWNER = '" + iCareDocumentManager.Current.ConnectInfo.DUZ.ToString() + "' AND SOURCE_TYPE = 'Y'";
                    iCnt = this.m_dsUserPrefs.Tables["tmp_PanelList"].DefaultView.Count;
                    // More than one match opens a selection dialog, exactly one gets a yes/no
                    // prompt, and zero skips repopulation.
                    if (iCnt > 1)
                    {
                        // The dialog gets a copy of SelectedPanels, so its edits leave the cached
                        // table alone. The panels the user chose come back through
                        // SelectedPnlsByPat.
                        DPnlAddRemove dpnlSel = new DPnlAddRemove(this.m_dsUserPrefs.Tables["SelectedPanels"].Copy(), true, "");
                        if (dpnlSel.ShowDialog(this) == DialogResult.OK)
                        {
                            // Repaints this form once the modal dialog has gone, before the slower
                            // server calls start.
                            this.Refresh();
                            this.Update();

                            Cursor.Current = Cursors.WaitCursor;

                            // first search through panel load dialog list to see if any of the panels are already open in the session
                            // if so, give user the option of closing them since changes have been made
                            DialogResult resClose = System.Windows.Forms.DialogResult.Cancel;
                            // The first pass only detects whether any chosen panel is open in a
                            // panel view. It stops at the first hit, so the close question is
                            // asked once for all panels.
                            bool bOpenPanels = false;
                            foreach (System.Data.DataRow dr in dpnlSel.SelectedPnlsByPat.Rows)
                            {
                                string strVal = iCareUtilities.RowToValStr(dr, "PANEL_ID");
                                // Find relies on the PANEL_ID key set when the table was cached.
                                // IDs not present in tmp_PanelList are skipped in both passes.
                                System.Data.DataRow drFind = this.m_dsUserPrefs.Tables["tmp_PanelList"].Rows.Find(strVal);
                                if (drFind != null)
                                {
                                    if (iCareDocumentManager.Current.GetPanelViewByPanelID(strVal) != null)
                                    {
                                        bOpenPanels = true;
                                        break;
                                    }
                                }
                            }
                            // If the user cancels the close prompt, open panels are skipped in the
                            // second pass, while panels that are not open are still repopulated.
                            bool bCloseOpenPnls = false;
                            if (bOpenPanels)
                            {
                                resClose = MessageBox.Show(this, "Open My Patients panels selected for immediate background repopulation exist in this session.\nSave and close the open panels before submitting to repopulate?", "RPMS iCare", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                if (resClose == System.Windows.Forms.DialogResult.OK) bCloseOpenPnls = true;
                            }

                            // For each chosen panel, this pass closes or skips it if open. It then
                            // opens the filtered panel display in REPOP mode and sets status 2 on
                            // the server and in the panel list grid. Finally it queues the
                            // background population job.
                            foreach (System.Data.DataRow dr in dpnlSel.SelectedPnlsByPat.Rows)
                            {
                                string strVal = iCareUtilities.RowToValStr(dr, "PANEL_ID");
                                System.Data.DataRow drFind = this.m_dsUserPrefs.Tables["tmp_PanelList"].Rows.Find(strVal);
                                if (drFind != null)
                                {
                                    if (iCareDocumentManager.Current.GetPanelViewByPanelID(strVal) != null)
                                    {
                                        if (bCloseOpenPnls)
                                        {
                                            DPanelView dpv = iCareDocumentManager.Current.GetPanelViewByPanelID(strVal);
                                            // Saves first when any of the four dirty flags is set,
                                            // then closes the view either way.
                                            if (dpv.Panel.IsGPRALayoutDirty || dpv.Panel.IsLayoutDirty || dpv.Panel.IsPatListDirty || dpv.Panel.IsRemindersLayoutDirty)
                                            {
                                                dpv.Panel.Save(true, false, false);
                                            }
                                            dpv.Close();
                                        }
                                        else
                                        {
                                            continue; // skip repop of this panel
                                        }
                                    }
                                    // OWNER and PANEL_IEN come from the cached tmp_PanelList row,
                                    // not the dialog's row, and feed both server requests.
                                    string strDUZ = iCareUtilities.RowToValStr(drFind, "OWNER");
                                    string strModuleIEN = iCareUtilities.RowToValStr(drFind, "PANEL_IEN");
                                    iCareUtilities.DisplayFilteredPanels(strDUZ, strModuleIEN, iCareUtilities.RowToValStr(drFind, "PANEL_NAME"), this, "REPOP");

                                    // Requests are caret-delimited strings of tag, owner, IEN and
                                    // value. For example, owner 123 and IEN 45 give "BQI SET PANEL
                                    // STATUS^123^45^2".
                                    string strTag = "BQI SET PANEL STATUS";
                                    strTag = strTag + "^" + strDUZ; // local user
                                    strTag = strTag + "^" + strModuleIEN;
                                    strTag = strTag + "^" + "2"; // set status = in progress
                                    // The reply's first row holds RESULT, cast to int.
                                    DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable(strTag, "Result");
                                    DataRow drResult = dtResult.Rows[0];
                                    int iResult = (int)drResult["RESULT"];

                                    // The first MDI tab keyed "PanelList" must exist and host an
                                    // mdiPanelList, or the index or the cast throws. Its grid's
                                    // DataView is edited in place, so the status shows without
                                    // reloading the list.
                                    mdiPanelList mdiTestPanelList = (mdiPanelList)iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabsFromKey("PanelList")[0].Form;
                                    System.Data.DataView dvSelPanels = (System.Data.DataView)mdiTestPanelList.ugdPanelList.DataSource;
                                    if (dvSelPanels != null)
                                    {
                                        // Walks the view's underlying table, not the view, so a
                                        // view filter cannot hide the row; only the first PANEL_ID
                                        // match is changed.
                                        foreach (System.Data.DataRow dr2 in dvSelPanels.Table.Rows)
                                        {
                                            if (iCareUtilities.RowToValStr(dr2, "PANEL_ID") == strVal)
                                            {
                                                dr2["AUTO_STATUS"] = "2";
                                                break;
                                            }
                                        }
                                    }

                                    // call background job
                                    strTag = "BQI MANUAL POP";
                                    // Same caret format with a trailing Y; owner 123 and IEN 45
                                    // give "BQI MANUAL POP^123^45^Y".
                                    strTag = strTag + "^" + strDUZ; // local user
                                    strTag = strTag + "^" + strModuleIEN;
                                    strTag += "^Y"; // adding query_flag = Y to keep flags updated

                                    // The queued result is named from the logged-in DUZ, the panel
                                    // owner and the IEN. For example, user 123 queuing owner 123's
                                    // panel 45 gives "BMX ASYNC RESULT-BACKGROUND PANEL
                                    // POP-123-123-45", so each user, owner and panel triple gets
                                    // its own name.
                                    iResult = iCareDocumentManager.Current.ConnectInfo.RPMSDataTableAsyncQue(strTag, (@"BMX ASYNC RESULT-BACKGROUND PANEL POP-" + iCareDocumentManager.Current.ConnectInfo.DUZ + "-" + strDUZ + "-" + strModuleIEN));
                                }
                            }
                        }
                        // Runs whether the selection dialog returned OK or not.
                        dpnlSel.Dispose();

                    }
                    else if (iCnt == 1)
                    {
                        // ToTable materializes the filtered view, so Rows[0] is the single
                        // matching panel.
                        DataTable dtTemp = this.m_dsUserPrefs.Tables["tmp_PanelList"].DefaultView.ToTable();
                        DataRow drTemp = dtTemp.Rows[0];
                        string strPnlID = iCareUtilities.RowToValStr(drTemp, "PANEL_ID");
                        string strPnlName = iCareUtilities.RowToValStr(drTemp, "PANEL_NAME");
                        // OK means repopulate now; Cancel skips repopulation but the definition is
                        // already saved.
                        DialogResult resNeedPnlRepop = MessageBox.Show(this, "Immediately repopulate the '" + strPnlName + "' panel in the background?", "RPMS iCare", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (resNeedPnlRepop == System.Windows.Forms.DialogResult.OK)
                        {
                            // Stays true unless the panel is open and the user declines to save
                            // and close it.
                            bool bClicked = true;
                            if (iCareDocumentManager.Current.GetPanelViewByPanelID(strPnlID) != null)
                            {
                                DialogResult resClose = MessageBox.Show(this, "The '" + strPnlName + "' panel is already open in this session.\nSave and close this panel before submitting to repopulate?", "RPMS iCare", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                if (resClose == System.Windows.Forms.DialogResult.OK)
                                {
                                    DPanelView dpvPnl = iCareDocumentManager.Current.GetPanelViewByPanelID(strPnlID);
                                    if (dpvPnl.Panel.IsGPRALayoutDirty || dpvPnl.Panel.IsLayoutDirty || dpvPnl.Panel.IsPatListDirty || dpvPnl.Panel.IsRemindersLayoutDirty)
                                    {
                                        dpvPnl.Panel.Save(true, false, false);
                                    }
                                    dpvPnl.Close();
                                }
                                else bClicked = false;
                            }
                            // Repeats the steps of the multi-panel loop for this one panel: REPOP
                            // display, status 2 on the server and in the grid, then the queued
                            // job.
                            if (bClicked)
                            {
                                string strDUZ = iCareUtilities.RowToValStr(drTemp, "OWNER");
                                string strModuleIEN = iCareUtilities.RowToValStr(drTemp, "PANEL_IEN");
                                iCareUtilities.DisplayFilteredPanels(strDUZ, strModuleIEN, iCareUtilities.RowToValStr(drTemp, "PANEL_NAME"), this, "REPOP");

                                string strTag = "BQI SET PANEL STATUS";
                                strTag = strTag + "^" + strDUZ; // local user
                                strTag = strTag + "^" + strModuleIEN;
                                strTag = strTag + "^" + "2"; // set status = in progress
                                DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable(strTag, "Result");
                                DataRow drResult = dtResult.Rows[0];
                                int iResult = (int)drResult["RESULT"];

                                mdiPanelList mdiTestPanelList = (mdiPanelList)iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabsFromKey("PanelList")[0].Form;
                                System.Data.DataView dvSelPanels = (System.Data.DataView)mdiTestPanelList.ugdPanelList.DataSource;
                                if (dvSelPanels != null)
                                {
                                    foreach (System.Data.DataRow dr in dvSelPanels.Table.Rows)
                                    {
                                        if (iCareUtilities.RowToValStr(dr, "PANEL_ID") == strPnlID)
                                        {
                                            dr["AUTO_STATUS"] = "2";
                                            break;
                                        }
                                    }
                                }

                                // call background job
                                strTag = "BQI MANUAL POP";
                                strTag = strTag + "^" + strDUZ; // local user
                                strTag = strTag + "^" + strModuleIEN;
                                strTag += "^Y"; // adding query_flag = Y to keep flags updated

                                iResult = iCareDocumentManager.Current.ConnectInfo.RPMSDataTableAsyncQue(strTag, (@"BMX ASYNC RESULT-BACKGROUND PANEL POP-" + iCareDocumentManager.Current.ConnectInfo.DUZ + "-" + strDUZ + "-" + strModuleIEN));
                            }
                        }
                    }
                }
                
                // Cleared even when repopulation was skipped or declined, since the save above
                // already ran.
                IsDefDirty = false;
            }
            if (IsFlagDirty)
            {
                SaveFlagSetup();
                IsFlagDirty = false;
            }
            // Startup View and Patient View share one save routine, so either flag triggers it and
            // both are cleared together.
            if (IsStartupDirty || IsPatientViewDirty)
            {
                SaveStartupView();
                IsStartupDirty = false;
                IsPatientViewDirty = false;
            }
            if (IsCommAlertsDirty)
            {
                SaveCommAlertsSetup();
                IsCommAlertsDirty = false;
            }
            if (IsLayoutsDirty)
            {
                SaveLayouts();
                IsLayoutsDirty = false;
            }

            // Set before Close so the Closing handler sees OK, runs its validation branch and
            // finds no dirty flags.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Visits only direct child controls of utpcLayouts, and of those only visible ComboBoxes.
        /// A layout is saved for the current DUZ when the selected TEMPLATE_NAME differs from the
        /// string held in the combo's Tag. Combos with no selection or an unchanged name are left
        /// alone.
        /// </summary>
        private void SaveLayouts()
        {
            foreach (System.Windows.Forms.Control ctrl in this.utpcLayouts.Controls)
            {
                if (ctrl.GetType() == typeof(ComboBox) && ctrl.Visible)
                {
                    System.Windows.Forms.ComboBox cbo = (ComboBox)ctrl;
                    if (cbo.SelectedIndex != -1)  // check to be sure a layout was selected
                    {
                        System.Data.DataRowView drv = (System.Data.DataRowView)cbo.SelectedItem;
                        // cbo.Tag must be non-null here, or ToString throws.
                        if (drv["TEMPLATE_NAME"].ToString() != cbo.Tag.ToString()) // check to see if layout was changed
                        {
                            // TYPE letters map as follows: D to DataView, R to RemindersView, G to
                            // GPRAData, A to PatientData and H to HealthSummary. Any other value,
                            // including an empty one, becomes PatientListMenu.
                            PnlLayout pnl = new PnlLayout(iCareDocumentManager.Current.ConnectInfo.DUZ, drv["TEMPL_IEN"].ToString(), drv["TEMPLATE_NAME"].ToString(),
                                        (drv["TYPE"].ToString() == "D" ? ViewLayoutType.DataView : (drv["TYPE"].ToString() == "R" ? ViewLayoutType.RemindersView : (drv["TYPE"].ToString() == "G" ? ViewLayoutType.GPRAData : (drv["TYPE"].ToString() == "A" ? ViewLayoutType.PatientData : (drv["TYPE"].ToString() == "H" ? ViewLayoutType.HealthSummary : ViewLayoutType.PatientListMenu))))), // type
                                        drv["DISPLAY_ORDER"].ToString(), drv["SORT_ORDER"].ToString(), drv["SORT_DIRECTION"].ToString(), true);
                            pnl.Save();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the form closes with OK, three tab validators run again and a failure cancels the
        /// close. Otherwise the user is asked to save only if one of four flags is set. Comm alerts
        /// and layout changes alone don't prompt.
        /// </summary>
        private void DUserAppPrefs_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK) // unlikely, but added validation checks in case
            {
                // Short-circuit evaluation stops at the first failing validator, so later tabs are
                // not re-checked or highlighted.
                if (!ValidateDefMyPats() || !ValidateFlagSetup() || !ValidateStartupView())
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (IsDefDirty || IsFlagDirty || IsStartupDirty || IsPatientViewDirty)
            {
                DialogResult dr = MessageBox.Show(this, "Do you want to save changes to user preferences?", "RPMS iCare", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                // Yes runs the OK path. Its own Close call closes the form when the save succeeds.
                if (dr == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // PerformClick runs the same validation and save path as OK. If a validation
                    // fails there, it shows its message and returns without closing, and the
                    // changes are still pending, so this close is cancelled.
                    ubtnOK.PerformClick();
                    Cursor.Current = Cursors.Default;
                    if (IsDefDirty || IsFlagDirty || IsStartupDirty || IsPatientViewDirty)
                    {
                        e.Cancel = true;
                    }
                }
                else if (dr == DialogResult.Cancel)
                {
                    // Cancel keeps the form open with every edit and dirty flag intact; No lets it
                    // close without saving.
                    e.Cancel = true;
                }
                else
                {
                    // No was pressed
                }
            }
        }

        /// <summary>
        /// IsDefDirty is captured into m_bIsDefDirtyTabChange before any check, so it is recorded
        /// even when the move is cancelled. The tab being left is validated, and a failure cancels
        /// the change so the user stays on the tab with highlighted controls.
        /// </summary>
        private void utbcUserPrefs_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
        {
            m_bIsDefDirtyTabChange = this.IsDefDirty;
            if (this.utbcUserPrefs.SelectedTab != null) // must prevent error when wizard is started and switching to Introduction
            {
                // In wizard mode only Next and Back set m_bButtonClicked, so clicking a tab header
                // is refused.
                if (WizardMode && !m_bButtonClicked)
                {
                    MessageBox.Show(this, "Use Back or Next buttons to move between tabs.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                switch (this.utbcUserPrefs.SelectedTab.Key.ToString()) // validate current tab settings
                {
                    // In the wizard, Introduction may only lead forward to Define My Patients;
                    // Back becomes visible from then on.
                    case "Introduction":
                        if (this.WizardMode)
                        {
                            if (e.Tab.Key != "Define My Patients")
                            {
                                MessageBox.Show(this, "Please click Next to navigate to the next tab.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                e.Cancel = true;
                                return;
                            }
                            this.ubtnBack.Visible = true;
                        }
                        break;
                    case "Define My Patients":
                        if (!ValidateDefMyPats())
                        {
                            MessageBox.Show(this, "Define My Patients settings are invalid.\nPlease address the highlighted controls before continuing to another tab or clicking OK.\nIf no controls are highlighted, please check at least one Type to continue.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true; // need to cancel so focus stays on tab
                            return;
                        }
                        else
                        {
                            if (this.WizardMode)
                            {
                                // From Define My Patients the wizard allows only its neighbours;
                                // going back to Introduction hides Back again.
                                if (e.Tab.Key != "Introduction" && e.Tab.Key != "Flag Setup")
                                {
                                    MessageBox.Show(this, "Please click Next to navigate to the next tab or Back to navigate to the previous tab.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    e.Cancel = true;
                                    return;
                                }
                                if (e.Tab.Key == "Introduction")
                                {
                                    this.ubtnBack.Visible = false;
                                }
                            }
                        }
                        break;
                    case "Flag Setup":
                        if (!ValidateFlagSetup())
                        {
                            MessageBox.Show(this, "Flag Setup timeframes are invalid.\nPlease address the highlighted controls before continuing to another tab or clicking OK", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true; // need to cancel so focus stays on tab
                            return;
                        }
                        else
                        {
                            if (this.WizardMode)
                            {
                                // Moving forward to Startup View, the last wizard step, relabels
                                // Next as Finish so it saves through ubtnOK_Click.
                                if (e.Tab.Key != "Define My Patients" && e.Tab.Key != "Startup View")
                                {
                                    MessageBox.Show(this, "Please click Next to navigate to the next tab or Back to navigate to the previous tab.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    e.Cancel = true;
                                    return;
                                }
                                this.ubtnBack.Visible = true;
                                if (e.Tab.Key == "Startup View")
                                {
                                    this.ubtnNext.Text = "Finish";
                                }
                            }
                        }
                        break;
                    case "Startup View":
                        if (!ValidateStartupView())
                        {
                            MessageBox.Show(this, "Startup View setting is invalid.\nPlease address the highlighted controls before continuing to another tab or clicking OK", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true; // need to cancel so focus stays on tab
                            return;
                        }
                        else
                        {
                            if (this.WizardMode)
                            {
                                // From Startup View the wizard allows only Back to Flag Setup,
                                // which restores the Next label.
                                if (e.Tab.Key != "Flag Setup")
                                {
                                    MessageBox.Show(this, "Please click Finish to save the current preferences or Back to navigate to the previous tab.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    e.Cancel = true;
                                    return;
                                }
                                this.ubtnBack.Visible = true;
                                if (e.Tab.Key == "Flag Setup")
                                {
                                    this.ubtnNext.Text = "Next >>";
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// m_bButtonClicked stays true while Selected is set, so the changing handler accepts the
        /// move but still validates the current tab and can cancel it. In that case the selected
        /// tab stays the same.
        /// </summary>
        private void ubtnNext_Click(object sender, System.EventArgs e)
        {
            this.m_bButtonClicked = true;
            switch (this.utbcUserPrefs.SelectedTab.Key.ToString())
            {
                case "Introduction":
                    this.utbcUserPrefs.Tabs["Define My Patients"].Selected = true;
                    break;
                case "Define My Patients":
                    this.utbcUserPrefs.Tabs["Flag Setup"].Selected = true;
                    break;
                case "Flag Setup":
                    this.utbcUserPrefs.Tabs["Startup View"].Selected = true;
                    break;
                // In the wizard, Startup View is the final step and Next acts as Finish. Outside
                // the wizard, navigation continues to Patient View and Layouts.
                case "Startup View":
                    if (this.WizardMode)
                    {
                        // Called directly, not through PerformClick. A successful save closes the
                        // form; a failed validation leaves it open on this tab.
                        ubtnOK_Click(sender, e);
                    }
                    else
                    {
                        this.utbcUserPrefs.Tabs["Patient View"].Selected = true;
                    }
                    break;
                case "Patient View":
                    this.utbcUserPrefs.Tabs["Layouts"].Selected = true;
                    break;
                case "Layouts":
                    // On the last tab Next acts as OK.
                    ubtnOK_Click(sender, e);
                    break;
                default:
                    break;
            }
            // Reset so that later header clicks are refused again in wizard mode.
            this.m_bButtonClicked = false;
        }

        /// <summary>
        /// Mirrors Next in reverse under the same m_bButtonClicked guard. Introduction has no case,
        /// so Back there does nothing.
        /// </summary>
        private void ubtnBack_Click(object sender, System.EventArgs e)
        {
            this.m_bButtonClicked = true;
            switch (this.utbcUserPrefs.SelectedTab.Key.ToString())
            {
                case "Define My Patients":
                    this.utbcUserPrefs.Tabs["Introduction"].Selected = true;
                    break;
                case "Flag Setup":
                    this.utbcUserPrefs.Tabs["Define My Patients"].Selected = true;
                    break;
                case "Startup View":
                    this.utbcUserPrefs.Tabs["Flag Setup"].Selected = true;
                    break;
                case "Patient View":
                    this.utbcUserPrefs.Tabs["Startup View"].Selected = true;
                    break;
                case "Layouts":
                    this.utbcUserPrefs.Tabs["Patient View"].Selected = true;
                    break;
                default:
                    break;
            }
            this.m_bButtonClicked = false;
        }

        private void utbcUserPrefs_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {

        }

        /// <summary>
        /// Only marks the flag section dirty through FlagIsDirty, with a wait cursor restored in
        /// finally.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                FlagIsDirty(sender, e);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Checking the lab flag unchecks chkAll and disables its timeframe combo. The lab
        /// timeframe combo is bound on first use and given its default, then enabled while checked.
        /// </summary>
        private void chkAbnormalLabs_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string strDefVal = "";
                if (chkAbnormalLabs.Checked)
                {
                    // If chkAll was checked, this raises chkAll_CheckedChanged, which marks the
                    // flags dirty too.
                    chkAll.Checked = false;
                    cboAllTimeframe.Enabled = false;
                    if (cboLabTimeframe.DataSource == null)
                    {
                        // RelFlagTimeframes is fetched once and shared by the lab, ER and UnER
                        // handlers. Each combo binds to its own copy, so each gets its own binding
                        // position and their selections don't move together.
                        if (m_dsUserPrefs.Tables.IndexOf("RelFlagTimeframes") == -1)
                        {
                            m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelFlagTimeframes", false).Copy());
                        }
                        cboLabTimeframe.DisplayMember = "REL_TF_DESC";
                        cboLabTimeframe.DataSource = m_dsUserPrefs.Tables["RelFlagTimeframes"].Copy().DefaultView;
                        // Binding selects the first item, so the index is cleared here to let the
                        // default lookup below run.
                        cboLabTimeframe.SelectedIndex = -1;
                    }
                    // A default is applied only when nothing is selected, so a choice the user
                    // made survives unchecking and rechecking.
                    if (cboLabTimeframe.SelectedIndex == -1)
                    {
                        if (cboLabTimeframe.Tag != null)
                        {
                            // Tag holds a ParamSettings whose dflt is matched against REL_TF_CODE.
                            // An empty default or no match leaves the combo unselected.
                            strDefVal = ((ParamSettings)cboLabTimeframe.Tag).dflt;
                            if (strDefVal != "")
                            {
                                for (int i = 0; i < cboLabTimeframe.Items.Count; i++)
                                {
                                    System.Data.DataRowView drv = (System.Data.DataRowView)cboLabTimeframe.Items[i];
                                    if (strDefVal == drv["REL_TF_CODE"].ToString())
                                    {
                                        cboLabTimeframe.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    cboLabTimeframe.Enabled = true;
                }
                else
                {
                    // Unchecking only disables the combo; its selection is kept.
                    cboLabTimeframe.Enabled = false;
                }
                // Sets IsFlagDirty directly, where the ER handlers call FlagIsDirty.
                IsFlagDirty = true;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same first-use binding and default selection as the lab handler, for cboERTimeframe, but
        /// chkAll and its combo are left untouched.
        /// </summary>
        private void chkERVisit_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string strDefVal = "";
                if (chkERVisit.Checked)
                {
                    if (cboERTimeframe.DataSource == null)
                    {
                        if (m_dsUserPrefs.Tables.IndexOf("RelFlagTimeframes") == -1)
                        {
                            m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelFlagTimeframes", false).Copy());
                        }
                        cboERTimeframe.DisplayMember = "REL_TF_DESC";
                        cboERTimeframe.DataSource = m_dsUserPrefs.Tables["RelFlagTimeframes"].Copy().DefaultView;
                        cboERTimeframe.SelectedIndex = -1;
                    }
                    if (cboERTimeframe.SelectedIndex == -1)
                    {
                        if (cboERTimeframe.Tag != null)
                        {
                            strDefVal = ((ParamSettings)cboERTimeframe.Tag).dflt;
                            if (strDefVal != "")
                            {
                                for (int i = 0; i < cboERTimeframe.Items.Count; i++)
                                {
                                    System.Data.DataRowView drv = (System.Data.DataRowView)cboERTimeframe.Items[i];
                                    if (strDefVal == drv["REL_TF_CODE"].ToString())
                                    {
                                        cboERTimeframe.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    cboERTimeframe.Enabled = true;
                }
                else
                {
                    cboERTimeframe.Enabled = false;
                }
                FlagIsDirty(sender, e);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern as the ER handler, applied to chkUnERVisit and cboUnERTimeframe.
        /// </summary>
        private void chkUnERVisit_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string strDefVal = "";
                if (chkUnERVisit.Checked)
                {
                    if (cboUnERTimeframe.DataSource == null)
                    {
                        if (m_dsUserPrefs.Tables.IndexOf("RelFlagTimeframes") == -1)
                        {
                            m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelFlagTimeframes", false).Copy());
                        }
                        cboUnERTimeframe.DisplayMember = "REL_TF_DESC";
                        cboUnERTimeframe.DataSource = m_dsUserPrefs.Tables["RelFlagTimeframes"].Copy().DefaultView;
                        cboUnERTimeframe.SelectedIndex = -1;
                    }
                    if (cboUnERTimeframe.SelectedIndex == -1)
                    {
                        if (cboUnERTimeframe.Tag != null)
                        {
                            strDefVal = ((ParamSettings)cboUnERTimeframe.Tag).dflt;
                            if (strDefVal != "")
                            {
                                for (int i = 0; i < cboUnERTimeframe.Items.Count; i++)
                                {
                                    System.Data.DataRowView drv = (System.Data.DataRowView)cboUnERTimeframe.Items[i];
                                    if (strDefVal == drv["REL_TF_CODE"].ToString())
                                    {
                                        cboUnERTimeframe.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    cboUnERTimeframe.Enabled = true;
                }
                else
                {
                    cboUnERTimeframe.Enabled = false;
                }
                FlagIsDirty(sender, e);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
