using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors.Resizing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;

using GalvoZa.BMXNet;

namespace GalvoZa.iCare
{
	public partial class DPanelDef : Form
	{
        #region Private Methods

        /// <summary>
        /// Binds Panel.PatientList to the preview grid, installs the age comparers, applies the
        /// stored column and sort layout and selects the first row. With no patient list, only the
        /// status bar counts are refreshed.
        /// </summary>
        private void InitPreviewTab()
        {
            if (Panel.PatientList != null)
            {
                // The sort settings are captured before binding and written back right after it,
                // so RefreshViewColLayout below reads the stored values rather than whatever the
                // binding events left behind.
                string sPanelSortOrder = Panel.SortOrder;
                string sPanelSortDir = Panel.SortDir;

                //                                       //Watch Out! This can set SortOrder and SortDir to ""!
                ugdPreview.DataSource = Panel.PatientList; //Triggers sorting and filtering events

                Panel.SortOrder = sPanelSortOrder;
                Panel.SortDir = sPanelSortDir;

                if (ugdPreview.DisplayLayout.Bands[0].Columns.Exists("AGE"))
                {
                    // The AGE column gets its own comparers for sorting and filtering in place of
                    // the grid's default comparison; the column may be absent, hence the Exists
                    // check.
                    ugdPreview.DisplayLayout.Bands[0].Columns["AGE"].SortComparer = new AgeSortComparer();
                    ugdPreview.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer = new AgeFilterComparer();
                }

                iCareUtilities.SetUGDisplayFormats(ugdPreview);

                // The layout step runs after binding because it hides, orders and sorts the band's
                // columns, which come from the bound data source.
                RefreshViewColLayout();

                // Clearing first leaves exactly one selected row, the first, which is also made
                // active and set as the selection pivot.
                ugdPreview.Selected.Rows.Clear();

                if (ugdPreview.Rows.Count > 0)
                {
                    ugdPreview.Rows[0].Activate();
                    ugdPreview.Rows[0].Selected = true;
                    ((ISelectionManager)ugdPreview).SetPivotItem(ugdPreview.Rows[0], false);
                }
                iCareUtilities.UpdateStatusBarRowCounts(ugdPreview, ustsPreview);
            }
            else
            {
                iCareUtilities.UpdateStatusBarRowCounts(ugdPreview, ustsPreview);
            }
        }

        /// <summary>
        /// Reports whether any patient carries a non-empty HIDE_MANUAL value. When the patient list
        /// is loaded it scans those rows and stops at the first hit; otherwise it asks the server
        /// through iCareUtilities with the panel owner and IEN. A loaded list with no rows gives
        /// false. The save handler uses the result to decide whether to ask about keeping manual
        /// patients.
        /// </summary>
        private bool ManualPatientsExist()
        {
            bool bManualExist = false;

            if (Panel.PatientList != null)//look in the grid "uncommitted"
            {
                foreach (DataRow drPatient in Panel.PatientList.Rows)
                {
                    if (drPatient["HIDE_MANUAL"].ToString() != "")
                    {
                        bManualExist = true;
                        break;
                    }
                }
            }
            else//look in the DB "committed"
            {
                bManualExist = iCareUtilities.ManualPatientsExist(Panel.Owner.ToString(), Panel.PanelIEN.ToString());
            }

            return bManualExist;
        }

        /// <summary>
        /// Marks the form and the panel's patient list dirty. This method only ever raises
        /// NeedsPopulate and never clears it, so a later call with false keeps an earlier true.
        /// </summary>
        private void panelIsPatListDirty(object sender, EventArgs e, bool bNeedsPopulate)
        {
            IsPanelDirty = true;

            Panel.IsPatListDirty = true;
            if (bNeedsPopulate) Panel.NeedsPopulate = true;
        }

        /// <summary>
        /// Rebuilds the preview grid's visible columns and sort from the panel strings. When
        /// ColumnOrder is null, it first fetches default column order, sort order and sort
        /// direction with one RPC and reads them from the first returned row. Every column is then
        /// hidden. FLAG_INDICATOR takes position 0 when it is shown, and each listed column that
        /// exists in the band is shown at the next position.
        /// </summary>
        private void RefreshViewColLayout()
        {
            if (Panel.ColumnOrder == null)//if null set them to the defaults
            {
                string rpc = "BQI GET PANEL VIEW";
                DataTable dt = iCareDocumentManager.Current.RPMSDataTable(rpc, "tmp_LayoutDef");
                Panel.ColumnOrder = iCareUtilities.RowToValStr(dt.Rows[0], "DISPLAY_ORDER");
                Panel.SortOrder = iCareUtilities.RowToValStr(dt.Rows[0], "SORT_ORDER");
                Panel.SortDir = iCareUtilities.RowToValStr(dt.Rows[0], "SORT_DIRECTION");
            }

            string[] arrCols = Panel.ColumnOrder.Split('\u001D');

            // iRet is the next VisiblePosition to hand out; it starts at 0 and moves to 1 when the
            // flag column takes the first slot.
            int iRet = 0;

            foreach (UltraGridColumn col in ugdPreview.DisplayLayout.Bands[0].Columns)
            {
                // Hiding everything first means only the flag column and the columns named in
                // ColumnOrder end up visible.
                col.Hidden = true;
            }

            if (ShowFlagIndicator())
            {
                ugdPreview.DisplayLayout.Bands[0].Columns["FLAG_INDICATOR"].Hidden = false;
                ugdPreview.DisplayLayout.Bands[0].Columns["FLAG_INDICATOR"].Header.VisiblePosition = iRet++;

            }
            else
            {
                ugdPreview.DisplayLayout.Bands[0].Columns["FLAG_INDICATOR"].Hidden = true;
            }
            foreach (string sCol in arrCols)
            {
                if (ugdPreview.DisplayLayout.Bands[0].Columns.Exists(sCol))
                {
                    UltraGridColumn col = ugdPreview.Rows.Band.Columns[sCol];
                    col.Hidden = false;
                    // The caption is replaced only when the code maps to a non-empty display name
                    // and the header has no image.
                    if (iCareUtilities.PtCodetoDisplayName(sCol) != "")
                    {
                        if (col.Header.Appearance.Image == null)//Images Exist as headers, dont change their caption.
                        {
                            col.Header.Caption = iCareUtilities.PtCodetoDisplayName(sCol);
                        }
                    }
                    // Positions follow ColumnOrder: with the flag shown, NAME gets 1 and AGE gets
                    // 2.
                    col.Header.VisiblePosition = iRet;
                    iRet++;
                }
            }
            // Existing sort columns are cleared, so the stored sort replaces, rather than adds to,
            // any sort left by binding or by the user.
            ugdPreview.Rows.Band.ResetSortedColumns();

            // SortOrder and SortDir are parallel lists: entry i of SortDir gives the direction of
            // column i of SortOrder.
            string[] arrSortStrCols = Panel.SortOrder.Split('\u001D');
            string[] arrSortStrType = Panel.SortDir.Split('\u001D');
            int idx = 0;
            foreach (string sCol in arrSortStrCols)
            {
                if (sCol != "")
                {
                    bool bSortType = false;
                    if (arrSortStrType[idx] != "A") bSortType = true;
                    ugdPreview.Rows.Band.SortedColumns.Add(sCol, bSortType);
                    // idx advances only for non-empty names, so the direction list is indexed by
                    // sort column rather than by raw entry.
                    idx++;
                }
            }

        }

        private void UpdateStatusBar()
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdPreview, ustsPreview);
        }

        private void UpdatePanelColOrder()
        {
            // One slot per band column. A slot stays null when no visible non-flag column sits at
            // that position.
            string[] arrSelCols = new string[ugdPreview.Rows.Band.Columns.Count];
            foreach (UltraGridColumn col in ugdPreview.Rows.Band.Columns)
            {
                if (!(col.Hidden || col.Key == "FLAG_INDICATOR"))
                {
                    arrSelCols[col.Header.VisiblePosition] = col.Key.ToString();
                }
            }
            string sCol = "";
            string sVisiblePosition = string.Empty;
            // Null slots are skipped, and the first key gets no leading separator.
            for (int i = 0; i <= arrSelCols.GetUpperBound(0); i++)
            {
                sVisiblePosition = arrSelCols[i];
                if (sVisiblePosition != null)
                {
                    if (sCol == "")
                        sCol = sVisiblePosition;
                    else
                        sCol = sCol + '\u001D' + sVisiblePosition;
                }
            }
            // Only the first layout of type PatientList is updated; the break stops at it.
            foreach (PnlLayout lay in Panel.Layouts)
            {
                if (lay.LayoutType == ViewLayoutType.PatientList)
                {
                    lay.ColumnOrder = sCol;
                    break;
                }
            }
        }

        /// <summary>
        /// Rebuilds Panel.SortOrder and SortDir from the grid's sorted columns in their sort order,
        /// leaving out FLAG_INDICATOR. Each column adds its key, plus "D" when its indicator is
        /// Descending and "A" otherwise, so the two strings stay aligned for RefreshViewColLayout.
        /// No sorted columns gives two empty strings.
        /// </summary>
        private void UpdatePanelSortOrder()
        {
            string sCol = "";
            string sAZ = "";

            foreach (UltraGridColumn col in ugdPreview.Rows.Band.SortedColumns)
            {
                if (col.Key.ToString() != "FLAG_INDICATOR")
                {
                    if (sCol == "")
                        sCol = col.Key.ToString();
                    else
                        sCol = sCol + '\u001D' + col.Key.ToString();

                    string sTmp = "A";
                    // Any other indicator value, None included, is written as "A".
                    if (col.SortIndicator.ToString() == "Descending")
                        sTmp = "D";
                    if (sAZ == "")
                        sAZ = sTmp;
                    else
                        sAZ = sAZ + '\u001D' + sTmp;
                }
            }

            Panel.SortOrder = sCol;
            Panel.SortDir = sAZ;
        }

        private void panelIsLayoutDirty(object sender, EventArgs e)
        {
            IsPanelDirty = true;

            Panel.IsLayoutDirty = true;
        }

        /// <summary>
        /// Returns true when ColumnOrder names a column that Panel.PatientList lacks, or when there
        /// is no patient list yet. In both cases the patient list has to be generated again. An
        /// empty or null ColumnOrder always gives false.
        /// </summary>
        private bool NewColumn()
        {
            bool bRet = false;

            //Check if the columns t show (panel layout) are the same as the current patient list
            if (Panel.ColumnOrder == string.Empty || Panel.ColumnOrder == null) return bRet;

            //Split the column order to a string array
            string[] arrColumnOrder = Panel.ColumnOrder.Split('\u001D');

            if (Panel.PatientList != null)
                foreach (string sCol in arrColumnOrder)
                {
                    // IndexOf gives -1 for a name the table lacks, so the first missing column
                    // decides and ends the scan.
                    if (Panel.PatientList.Columns.IndexOf(sCol) == -1)//check all available columns in array list
                    {
                        bRet = true;
                        break;
                    }
                }
            else
                bRet = true;//if patient list is null generate it can be that a user is trying to activiate a view that has a new set of columns

            return bRet;
        }

        private void InitLayoutsTab()
        {
        }

        /// <summary>
        /// Loads the share list through an RPC only when the panel has none yet, then keys it by
        /// SHARE_DUZ and binds the sharing grid to its DefaultView. A null RPC result leaves
        /// ShareList as it was.
        /// </summary>
        private void InitSharingTab()
        {
            if (Panel.ShareList == null)
            {
                string rpc = "BQI GET SHARE LIST BY PANEL";
                DataTable dt = iCareDocumentManager.Current.RPMSDataTable(rpc, "ShareList");

                if (dt != null)
                {
                    Panel.ShareList = dt;
                }
            }

            DataColumn[] arrkeys = new DataColumn[1];
            DataColumn colKey = Panel.ShareList.Columns["SHARE_DUZ"];
            arrkeys[0] = colKey;
            // With SHARE_DUZ as the DataTable primary key, the table rejects a second row for the
            // same user.
            Panel.ShareList.PrimaryKey = arrkeys;

            // Binding to DefaultView means the grid shows the rows through that view's sort and
            // filter.
            ugdShared.DataSource = Panel.ShareList.DefaultView;

            iCareUtilities.UpdateStatusBarRowCounts(ugdShared, ustsSharing);

            iCareUtilities.SetUGDisplayFormats(ugdShared);
        }

        /// <summary>
        /// Copies the single selected share row into the edit controls: user, access level,
        /// temporary date range and layout sharing. It then sets the controls and buttons for
        /// editing. Nothing happens unless exactly one row is selected, and the while loop body
        /// runs at most once because of the break at its end.
        /// </summary>
        private void EditSelectedUser()
        {
            if (ugdShared.Selected.Rows.Count != 1) return;

            UltraGridRow csr = ugdShared.Selected.Rows[0];

            while (csr != null)
            {
                string sUser = iCareUtilities.UGCToStr(csr, "SHARE_DUZ");
                // The user combo is filled by calling its drop-down handler first, so the row's
                // SHARE_DUZ can be matched against each item's IEN. With no match, the current
                // selection is left as it was.
                cboUser_OnDropDown(null, null);
                for (int i = 0; i < cboUser.Items.Count; i++)
                {
                    DataRowView dvr = (DataRowView)cboUser.Items[i];
                    if (dvr["IEN"].ToString() == sUser)
                    {
                        cboUser.SelectedIndex = i;
                        break;
                    }
                }

                string sShareAccess = iCareUtilities.UGCToStr(csr, "SHARE_ACCESS");

                switch (sShareAccess)
                {
                    case "R": radReadOnly.Checked = true;
                        break;
                    case "RW": radReadWrite.Checked = true;
                        break;
                    case "I": radInactive.Checked = true;
                        break;
                }
                // A start date whose short date equals that of 1/1/0001 is treated as no temporary
                // share: both pickers default to today and chkTemp is cleared.
                if (iCareUtilities.UGCToDT(csr, "SHARE_START_DT").ToShortDateString() != Convert.ToDateTime("1/1/0001").ToShortDateString())
                {
                    udtShareStartDt.Value = iCareUtilities.UGCToDT(csr, "SHARE_START_DT");
                    // The end picker's MinDate follows the start date, so the end date can't be
                    // chosen before it.
                    udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
                    udtShareEndDt.Value = iCareUtilities.UGCToDT(csr, "SHARE_END_DT");
                    chkTemp.Checked = true;
                }
                else
                {
                    udtShareStartDt.Value = System.DateTime.Today;
                    udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
                    udtShareEndDt.Value = System.DateTime.Today;
                    chkTemp.Checked = false;
                }

                string sShareLayouts = iCareUtilities.UGCToStr(csr, "SHARE_LAYOUTS");

                if(sShareLayouts == "Y") 
                {
                    chkShareLayouts.Checked = true;
                }
                else 
                {
                    chkShareLayouts.Checked = false;
                }
                break;
            }



            radReadOnly.Enabled = true;
            radReadWrite.Enabled = true;
            radInactive.Enabled = true;
            chkTemp.Enabled = true;
            // Layout sharing stays disabled while an existing share is edited; only access and the
            // temporary range are editable here.
            chkShareLayouts.Enabled = false;

            ubtnEdit.Enabled = true; 
            ubtnAdd.Enabled = false;
            ubtnRemove.Enabled = true;
        }

        private void panelIsShareListDirty(object sender, EventArgs e)
        {
            IsPanelDirty = true;

            Panel.IsShareListDirty = true;
        }

        /// <summary>
        /// Sets the auto-refresh controls from the panel, fills the last-populated labels and
        /// builds the nightly job description. New panels and panels whose SourceType is "M" get
        /// the auto-refresh box disabled. A non-empty AutoPopulateFlag checks the box; "A" selects
        /// refresh at login and any other value selects nightly.
        /// </summary>
        private void InitAutoRefreshTab()
        {
            if (NewPanel)
            {
                chkAutoRefresh.Enabled = false;
            }
            else
            {
                if (Panel.SourceType != "M")//if Manual do all unchecked and disabled
	            {
                    chkAutoRefresh.Enabled = true;
                    if (Panel.AutoPopulateFlag != null && Panel.AutoPopulateFlag != string.Empty)
                    {
                        chkAutoRefresh.Checked = true;
                        if (Panel.AutoPopulateFlag == "A") radRefreshAtLogin.Checked = true; else radRefreshNightly.Checked = true;
                    }
                    else chkAutoRefresh.Checked = false;
	            }
                else
                {
                    chkAutoRefresh.Enabled = false;
                }
            }
            // DateTime.MinValue is treated as never populated and shows an empty label.
            if (Panel.DTLastPopulated != DateTime.MinValue)
            {
                lblDTLastPopulatedData.Text = Panel.DTLastPopulated.ToString(iCareUtilities.DateTimeDispFormat());
            }
            else
            {
                lblDTLastPopulatedData.Text = "";
            }
            if (Panel.LastPopulatedBy != null)
            {
                lblLastPopulatedData.Text = Panel.LastPopulatedBy.ToString();
            }
            else
            {
                lblLastPopulatedData.Text = "";
            }

            //Get the job description
            string sDesc = "The BQI NIGHTLY BACKGROUND option's next run is";
            // The status RPC must return exactly one row; any other count shows the fallback text.
            // Example: a scheduled time with FREQUENCY "1W" gives "…next run is scheduled to run
            // <time> and has a weekly frequency."
            string rpc = "BQI GET NIGHT STATUS";
            DataTable dt = iCareDocumentManager.Current.RPMSDataTable(rpc, "tmp_NightStatus");
            if (dt.Rows.Count == 1)
            {
                DateTime dtScheduled = iCareUtilities.RowToValDT(dt.Rows[0], "SCHEDULED_TO_RUN");
                // A minimum date means no run is scheduled.
                if (dtScheduled == DateTime.MinValue)
                {
                    sDesc += " not scheduled";
                }
                else
                {
                    sDesc += " scheduled to run " + dtScheduled.ToString(iCareUtilities.DateTimeDispFormat());
                }
                string sFrequency = iCareUtilities.RowToValStr(dt.Rows[0], "FREQUENCY");
                string sFrequencyDaily = "";
                switch (sFrequency)
                {
                    case "1D":
                        sFrequencyDaily = "a daily";
                        break;
                    case "1W":
                        sFrequencyDaily = "a weekly";
                        break;
                    case "1M":
                        sFrequencyDaily = "a monthly";
                        break;
                    // Codes other than 1D, 1W and 1M read as "an unknown" frequency.
                    default:
                        sFrequencyDaily = "an unknown";
                        break;
                }
                sDesc += (" and has " + sFrequencyDaily) + " frequency.";
                lblNightlyJobDesc.Text = sDesc;
            }
            else
            {
                lblNightlyJobDesc.Text = "{Unable to determine background job status}";
            }
        }

        /// <summary>
        /// Like the other dirty handlers, this sets IsPanelDirty so that closing prompts to save,
        /// and sets the one Panel flag for its own area.
        /// </summary>
        private void panelIsGPRADirty(object sender, EventArgs e)
        {
            IsPanelDirty = true;

            Panel.IsGPRALayoutDirty = true;
        }

        private void panelIsRemindersDirty(object sender, EventArgs e)
        {
            IsPanelDirty = true;

            Panel.IsRemindersLayoutDirty = true;
        }

        private void panelIsMyMeasuresDirty(object sender, EventArgs e)
        {
            IsPanelDirty = true;

            Panel.IsMeasuresLayoutDirty = true;
        }

        private void panelRegisterMainLayoutDirty(object sender, EventArgs e)
        {
            IsPanelDirty = true;

            Panel.IsRegisterMainLayoutDirty = true;
        }

        #endregion

        #region Control Events

        private void ugd_BeforeRowActivate(object sender, RowEventArgs e)
        {
            // Activating a row also selects it, keeping the active row and the selection together.
            e.Row.Selected = true;
        }

        private void ugd_Enter(object sender, EventArgs e)
        {
            if ((sender != null))
            {
                iCareUtilities.ugd_Enter_Common((UltraGrid)sender);
            }
        }

        private void ugd_Leave(object sender, EventArgs e)
        {
            if ((sender != null) && (!this.Disposing))
            {
                iCareUtilities.ugd_Leave_Common((UltraGrid)sender);
            }
        }

        private void ugd_BeforeCustomFilterDialog(object sender, BeforeCustomRowFilterDialogEventArgs e)
        {
            if (sender != null)
            {
                iCareUtilities.ugd_BeforeCustomFilterDialog_Common((UltraGrid)sender, e);
            }
        }

        private void txt_Enter(object sender, EventArgs e)
        {
            TextBox txtbx = (TextBox)sender;
            // Selecting all the text lets typing replace the whole value; any error shown on the
            // box is then cleared.
            txtbx.SelectAll();

            ClearErrorOnControl(sender, e);
        }

        private void txt_Click(object sender, EventArgs e)
        {
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Carets are swallowed; this form's RPC calls join their parameters with ^, as in
            // FormClosed.
            if (e.KeyChar == '^') e.Handled = true;
        }

        /// <summary>
        /// 48 to 57 are the character codes of '0' to '9', and 8 is backspace.
        /// </summary>
        private void txt_NumOnly_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only accept numeric and backspace keystrokes.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                e.Handled = true;
        }

        private void cbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any combo selection change counts as a definition change.
            panelIsDefDirty(sender, e, true);
        }

        private void DPanelDef_Resize(object sender, EventArgs e)
        {
            if (utcPanelDef.SelectedTab != null)
                if (utcPanelDef.SelectedTab.Key == "Definition2")
                {
                    if (uegbFilters.Expanded)
                    {
                        // On the Definition2 tab with filters expanded, the filter group's height
                        // is its three sub-groups plus 24, capped at the splitter's lower panel.
                        // Example: sub-groups of 100, 80 and 60 give 264; if Panel2 is 200 high,
                        // the group gets 200.
                        int iHeigt = uegbPatientFilters.Height + uegbVisitFilters.Height + uegbOtherFilters.Height + 24;
                        if (splParameters.Panel2.Height < iHeigt)
                        {
                            uegbFilters.Height = splParameters.Panel2.Height;
                        }
                        else
                        {
                            uegbFilters.Height = iHeigt;
                        }
                        uegbFilters.Refresh();
                    }
                }
        }

        private void DPanelDef_Load(object sender, EventArgs e)
        {
            // The form is kept hidden while InitializeForm builds the requested tab and is shown
            // once that is done.
            this.Visible = false;
            // Mono: a ListBox given a DataSource selects a row, which throws when SelectionMode is None; these show-only lists drop it at once
            if (Type.GetType("Mono.Runtime") != null)
                foreach (ListBox lst in new ListBox[] { lstRegisterStatus2, lstSchedApptsParams2, lstSchedApptStatuses, lstCommunities2, lstClinicCodes, lstPanels2, lstBeneficiaries, lstCommTaxList })
                {
                    lst.SelectionMode = SelectionMode.One;
                    lst.SelectedIndexChanged += delegate { lst.ClearSelected(); };
                }

            InitializeForm(m_strTab);

            this.Visible = true;
        }

        /// <summary>
        /// If the form is dirty: Yes runs the save button and cancels the close if the form is
        /// still dirty afterwards; Cancel aborts the close; No discards and deletes a panel whose
        /// status is "I" or "T". If the form is clean: status "I" or "T" deletes the panel;
        /// otherwise a panel with OrigPanelIEN above 0 is replaced, and an accepted close reloads
        /// the panel.
        /// </summary>
        private void DPanelDef_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IsPanelDirty)
            {
                DialogResult dr = MessageBox.Show(this, "Do you want to save the changes to panel \"" + (txtPanelName2.Text == "" ? "{untitled}" : txtPanelName2.Text) + "\"?", "RPMS iCare", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                
                if (dr == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // PerformClick runs the whole save handler, which sets DialogResult and calls
                    // Close itself. IsPanelDirty still true afterwards means validation or a
                    // prompt stopped the save.
                    ubtnSave.PerformClick();
                    if (IsPanelDirty)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                    }
                }
                else if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                {
                    if (Panel.Status == "I" || Panel.Status == "T")//Only Delete only if new status.
                    {
                        DeletePanel();
                    }
                }
            }
            else
            {
                if (Panel.Status == "I" || Panel.Status == "T")
                {
                    DeletePanel();
                }
                else
                {
                    if (Panel.OrigPanelIEN > 0)
                    {
                        ReplacePanel();
                    }
                    
                    // Mono: a close-box close of a modal form leaves DialogResult at None where .NET sets Cancel
                    if (DialogResult != DialogResult.Cancel && DialogResult != DialogResult.None)
                    {
                        // Patients are loaded here only if a save asked for it and no background
                        // repopulation is queued, since FormClosed starts that one.
                        Panel.Load(m_bLoadPatientsOnExit && !AsyncRepopOnExit);
                    }
                }
            }
        }

        /// <summary>
        /// Runs its work only when the form was not opened from a DPanelView. It unlocks the panel,
        /// using OrigPanelIEN instead of PanelIEN for status "T" or "I". If AsyncRepopOnExit is
        /// set, it then sets the panel status, refreshes the PanelList MDI tab and queues BQI
        /// MANUAL POP asynchronously.
        /// </summary>
        private void DPanelDef_FormClosed(object sender, FormClosedEventArgs e)
        {
            DPanelDef thisForm = (DPanelDef)sender;
            if (thisForm.Owner == null || thisForm.Owner.GetType() != typeof(DPanelView))
            {
                string sPanelIEN = thisForm.Panel.PanelIEN.ToString();
                if (thisForm.Panel.Status == "T" || thisForm.Panel.Status == "I") sPanelIEN = thisForm.Panel.OrigPanelIEN.ToString();
                Boolean retValResult = iCareDocumentManager.Current.AttemptPanelUnLock(thisForm.Panel.Owner.ToString(), sPanelIEN, thisForm.Panel.PanelName);

                if (thisForm.AsyncRepopOnExit)
                {
                    //Set Panel Status
                    var rpc = "BQI SET PANEL STATUS";
                    rpc += "^" + thisForm.Panel.Owner.ToString();  //pOwner  - IEN of the panel Owner 
                    rpc += "^" + thisForm.Panel.PanelIEN.ToString();          //pSPanel - IEN of the panel
                    rpc += "^" + 2;  //Marks the panel as dirty
                    DataTable dt = iCareDocumentManager.Current.RPMSDataTable(rpc,"Result");
                    DataRow row = dt.Rows[0];
                    int rcode = (int)row["RESULT"];              // Return Code 

                    // The first tab keyed PanelList has its form cast to mdiPanelList and
                    // refreshed, so the list shows the new status.
                    var pl = (mdiPanelList)iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabsFromKey("PanelList")[0].Form;
                    pl.RefreshView();

                    //---add asynch job here
                    rpc = "BQI MANUAL POP";
                    rpc += "^" + thisForm.Panel.Owner.ToString();
                    rpc += "^" + thisForm.Panel.PanelIEN.ToString();
                    // "Y" keeps the manual additions and removals, as chosen on save; "N" drops
                    // them.
                    rpc += "^" + (thisForm.AsyncRepopKeepManual ? "Y" : "N");
                    // The queue name joins the current user's DUZ, the owner and the panel IEN;
                    // for example owner 5 and panel 12 end the name with "-5-12".
                    var t = iCareDocumentManager.Current.ConnectInfo.RPMSDataTableAsyncQue(rpc,
                        "BMX ASYNC RESULT-" +
                        "BACKGROUND PANEL POP-" + iCareDocumentManager.Current.ConnectInfo.DUZ + "-" +
                        thisForm.Panel.Owner.ToString() + "-" + thisForm.Panel.PanelIEN.ToString());

                }

            }
        }

        /// <summary>
        /// Validates the definition tab when it is selected and writes back definition changes. It
        /// then asks about auto-repopulation, manual patients and population, shows a wait box,
        /// saves and closes with OK. An exception sets DialogResult to Cancel and is rethrown. The
        /// finally block disposes the wait box and restores the cursor, the early returns included.
        /// </summary>
        private void ubtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (utcPanelDef.SelectedTab != null)
                    {
                        switch (utcPanelDef.SelectedTab.Key.ToString())
                        {
                            case "Definition2":
                                // ValidateDefinition2 returns true, false or null, and only true
                                // lets the save go on. On false the general message is shown only
                                // when neither radAdHoc2 nor chkFilters2 is checked; otherwise the
                                // save simply stops.
                                bool? bValid = ValidateDefinition2();
                                if (bValid == false)
                                {
                                    if (radAdHoc2.Checked || chkFilters2.Checked)
                                    {
                                        return;
                                    }
                                    MessageBox.Show(this, "Complete or correct the required information in the highlighted field(s).\nMove your cursor to the Error Icon to see the specific problem.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                                if (bValid == null)
                                {
                                    return;
                                }
                                break;
                        }
                    }

                    if (Panel.IsDefDirty)
                    {
                        UpdateDefinition2();
                        // A new panel without auto refresh that uses a timeframe for appointments
                        // or visits, or an EHR personal list, is offered auto-repopulation. Cancel
                        // aborts the save, and Yes turns it on at login with flag "A".
                        if (NewPanel && !chkAutoRefresh.Checked)
                        {
                            if ((radSchedAppts2.Checked && radApptRangeByTmframe.Checked) || (chkFilters2.Checked && radVisitByTmframe.Checked) || radEHRPersonalList.Checked)
                            {
                                string sReason = string.Empty;
                                if (radEHRPersonalList.Checked) sReason = "The panel definition is based on an EHR Personal List.";
                                DialogResult drAutoRepop = ConfirmAutoRepopulate(sReason);
                                if (drAutoRepop == DialogResult.Cancel) return;
                                if (drAutoRepop == DialogResult.Yes)
                                {
                                    chkAutoRefresh.Checked = true;
                                    radRefreshAtLogin.Checked = true;
                                    Panel.AutoPopulateFlag = "A";
                                }
                            }
                        }
                    }

                    bool bKeepManual = false;
                    // The keep-manual question is asked only for existing panels that need
                    // population and already have manual entries; otherwise bKeepManual stays
                    // false.
                    if (Panel.NeedsPopulate && !NewPanel)
                    {
                        if (ManualPatientsExist())
                        {
                            DialogResult drManual = MessageBox.Show(this, "Do you wish to preserve the existing manually added and removed patients or have the patient list be totally refreshed?\nAnswer 'Yes' if you want to preserve the manually added and removed patients.\nAnswer 'No' if you want the patient list totally refreshed.", "RPMS iCare", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                            if (drManual == DialogResult.Yes) bKeepManual = true;
                        }
                    }

                    if (Panel.Status != null)
                    {
                        // A panel with any status gets "@" and is marked definition-dirty, which
                        // the populate prompt below receives.
                        Panel.Status = "@";
                        Panel.IsDefDirty = true;
                    }
                    this.Update();

                    // Manual-source panels skip the prompt. OK queues background repopulation on
                    // exit and Cancel aborts the save. The choice is copied to a DPanelView owner,
                    // for which FormClosed skips its own queueing.
                    if (Panel.NeedsPopulate && Panel.SourceType != "M")
                    {
                        DialogResult drPopulate = iCareUtilities.CancellablePromptAsyncPopulate(Panel.IsDefDirty);
                        if (drPopulate == DialogResult.Cancel) return;
                        AsyncRepopOnExit = drPopulate == DialogResult.OK;
                        AsyncRepopKeepManual = bKeepManual;
                        if (Owner != null && Owner.GetType() == typeof(DPanelView))
                        {
                            ((DPanelView)Owner).AsyncRepopOnExit = AsyncRepopOnExit;
                            ((DPanelView)Owner).AsyncRepopKeepManual = AsyncRepopKeepManual;
                        }
                    }

                    if (AsyncRepopOnExit)
                    {
                        dmb = new DMsgBox("Populating panel.\n\nPlease wait...");
                    }
                    else
                    {
                        if (NewPanel)
                        {
                            dmb = new DMsgBox("Creating panel. Please wait.");
                        }
                        else
                        {
                            dmb = new DMsgBox("Saving panel changes. Please wait.");
                        }
                    }
                    // Show, Refresh and Update paint the wait box right away, before the save
                    // holds the UI thread.
                    dmb.Show();
                    dmb.Refresh();
                    dmb.Update();
                    this.Update();

                    Cursor.Current = Cursors.WaitCursor;
                    // Once any save has needed population, patients load on exit even if a later
                    // save does not need it.
                    m_bLoadPatientsOnExit = m_bLoadPatientsOnExit || Panel.NeedsPopulate;
                    Panel.Save(bKeepManual, false, AsyncRepopOnExit);
                    IsPanelDirty = false;
                    // Setting OK before Close lets the Closing handler, which now sees a clean
                    // form, reload the panel.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch
                {
                    DialogResult = DialogResult.Cancel;
                    throw;
                }
            }
            finally
            {
                if (dmb != null)
                {
                    dmb.Dispose();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Leaving a Definition or Definition2 tab needs valid input. False or null cancels the tab
        /// change, with the general message on false only when neither radAdHoc2 nor chkFilters2 is
        /// checked. True writes the definition back through UpdateDefinition2 before the switch.
        /// </summary>
        private void utcPanelDef_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
        {
            if (utcPanelDef.SelectedTab != null)
            {
                switch (utcPanelDef.SelectedTab.Key.ToString())
                {
                    case "Definition":
                    case "Definition2":
                        bool? bValid = ValidateDefinition2();
                        if (bValid == false)
                        {
                            if (radAdHoc2.Checked || chkFilters2.Checked)
                            {
                                e.Cancel = true;
                            }
                            else
                            {
                                MessageBox.Show(this, "Complete or correct the required information in the highlighted field(s).\nMove your cursor to the Error Icon to see the specific problem.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                e.Cancel = true;
                            }
                        }
                        else if (bValid == null)
                        {
                            e.Cancel = true;
                        }
                        else UpdateDefinition2();
                        break;
                }
            }
        }
        #endregion


    }
}
