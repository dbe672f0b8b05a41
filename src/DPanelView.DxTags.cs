/*
 * Handles diagnostic-tag and register edits for the patients selected in the panel's grids, and
 * switching between the register tabs. UpdateDxTag, UpdateCareMgmtDxTag and UpdateRegData share
 * one pattern. They check the selected grid rows and lock each patient through
 * iCareDocumentManager. They gather the locked patients into a DataTable keyed on DFN and open an
 * edit dialog on it, refreshing the affected grid on OK. A finally block then unlocks every
 * patient left in that table. The Add methods open the same tag dialog for one patient without
 * locking, and unlock only once the dialog reports a tag name. The tab handlers share the
 * TabChangeProcessing flag, which SelectedTabChanged sets while it saves and reloads and
 * SelectedTabChanging uses to cancel further switches.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;

namespace GalvoZa.iCare
{
    public partial class DPanelView : Form
    {
        /// <summary>
        /// Changes the status of the selected patients' diagnostic tag to strNewStatus through the
        /// DTagReason dialog. Several rows are allowed only for the PROPOSED ("P") to ACCEPTED
        /// ("A") step, and all of them must carry the same TAG_IEN. A single row may move to any
        /// status other than its current one. Every selection error shows a message and returns
        /// before any lock is taken.
        /// </summary>
        private void UpdateDxTag(Selected ugSelected, string strNewStatus)
        {
            string strDxTagName = string.Empty;
            string strDxTagIen = string.Empty;
            string strDxTagStatus = string.Empty;
            // Keyed on DFN so a patient selected in more than one row is listed, and later
            // unlocked, only once; Rows.Find depends on this key.
            DataTable dtPatients = new DataTable();
            dtPatients.Columns.Add("DFN");
            dtPatients.Columns.Add("PATIENT_NAME");
            dtPatients.PrimaryKey = new DataColumn[] { dtPatients.Columns["DFN"] };

            if (ugSelected.Rows.Count > 1)
            {
                // Group updates are limited to the accept step; any other target status with
                // several rows stops here.
                if (strNewStatus != "A")
                {
                    MessageBox.Show("Multiple patients can only be updated for one tag when updating from PROPOSED to ACCEPTED");
                    return;
                }

                string strType = string.Empty;
                // Each row must pass every check or the whole update is abandoned. Because the
                // target is "A" here, a row already at "A" is caught by the first status check,
                // and any other non-"P" status by the second.
                foreach (UltraGridRow ugr in ugSelected.Rows)
                {
                    if (iCareUtilities.UGCToStr(ugr, "TAG_IEN").Length == 0)
                    {
                        MessageBox.Show("Please select a valid diagnostic tag to update");
                        return;
                    }

                    if (iCareUtilities.UGCToStr(ugr, "STATUS") == strNewStatus)
                    {
                        MessageBox.Show("Please reselect as one or more patient diagnostic tags are already in the selected status");
                        return;
                    }

                    if (iCareUtilities.UGCToStr(ugr, "STATUS") != "P")
                    {
                        MessageBox.Show("Please reselect as one or more patient diagnostic tags are not PROPOSED and cannot be ACCEPTED as a group");
                        return;
                    }

                    // The first row's TAG_IEN becomes the reference; for example, rows with
                    // TAG_IEN 5, 5, 7 pass the first two passes and fail on the third.
                    if (strType.Length == 0)
                    {
                        strType = iCareUtilities.UGCToStr(ugr, "TAG_IEN");
                    }
                    else
                    {
                        if (iCareUtilities.UGCToStr(ugr, "TAG_IEN") != strType)
                        {
                            MessageBox.Show("Please only one type of diagnostic tag to update");
                            return;
                        }
                    }

                    // Overwritten on each pass, so the last row's values are the ones passed on;
                    // after the checks above, its status is "P".
                    strDxTagName = iCareUtilities.UGCToStr(ugr, "TAG_NAME");
                    strDxTagIen = iCareUtilities.UGCToStr(ugr, "TAG_IEN");
                    strDxTagStatus = iCareUtilities.UGCToStr(ugr, "STATUS");
                }
            }
            else if (ugSelected.Rows.Count == 1)
            {
                if (iCareUtilities.UGCToStr(ugSelected.Rows[0], "TAG_IEN").Length == 0)
                {
                    MessageBox.Show("Please select a valid diagnostic tag to update");
                    return;
                }

                // For one row, the current status is kept and later handed to the dialog as the
                // previous status.
                strDxTagStatus = iCareUtilities.UGCToStr(ugSelected.Rows[0], "STATUS");
                if (strDxTagStatus == strNewStatus)
                {
                    MessageBox.Show("Please reselect as the patient diagnostic tag is already in the selected status");
                    return;
                }

                strDxTagName = iCareUtilities.UGCToStr(ugSelected.Rows[0], "TAG_NAME");
                strDxTagIen = iCareUtilities.UGCToStr(ugSelected.Rows[0], "TAG_IEN");
            }
            else
            {
                MessageBox.Show("Please reselect as nothing is currently selected");
                return;
            }

            try
            {
                // Collects one line per patient that could not be locked, so all refusals appear
                // in a single message after the loop rather than one box per patient.
                string strLockSummary = string.Empty;
                foreach (UltraGridRow ugr in ugSelected.Rows)
                {
                    string strDFN = iCareUtilities.UGCToStr(ugr, "DFN");
                    string strPN = iCareUtilities.UGCToStr(ugr, "PATIENT_NAME");
                    // An empty response is treated as a granted lock; any other text is taken as
                    // the reason for the refusal and goes into the summary.
                    string strLockReponse = iCareDocumentManager.Current.LockPatient("BQI LOCK PATIENT BY DX TAG", strDFN, strDxTagName, string.Empty);
                    if (strLockReponse.Length == 0)
                    {
                        // A patient who is locked but fails ValidateTagStatusUpdate is never added
                        // to dtPatients. The finally block only unlocks rows in dtPatients, so
                        // that patient's lock is released right away instead, unless an earlier
                        // row of the same patient passed.
                        if (ValidateTagStatusUpdate(strDFN, strDxTagIen, strNewStatus))
                        {
                            if (dtPatients.Rows.Find(strDFN) == null)
                            {
                                DataRow dr = dtPatients.NewRow();
                                dr["DFN"] = strDFN;
                                dr["PATIENT_NAME"] = strPN;
                                dtPatients.Rows.Add(dr);
                            }
                        }
                        else if (dtPatients.Rows.Find(strDFN) == null)
                        {
                            iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY DX TAG", strDFN, strDxTagName, string.Empty);
                        }
                    }
                    else
                    {
                        // The heading is added only before the first refusal; for example, two
                        // refusals give the heading followed by two "name -- reason" lines.
                        if (strLockSummary.Length == 0)
                        {
                            strLockSummary = "The following patient(s) could not be locked for update:\n";
                        }
                        strLockSummary += "\n" + strPN + " -- " + strLockReponse;
                    }
                }

                if (strLockSummary.Length > 0)
                {
                    MessageBox.Show(strLockSummary);
                }

                // The dialog opens only if at least one patient was both locked and validated;
                // otherwise the method ends after any lock message.
                if (dtPatients.Rows.Count > 0)
                {
                    // The previous status passed is "P" for a group and the row's own status for a
                    // single row.
                    DTagReason dlg = new DTagReason(dtPatients, strDxTagIen, strNewStatus, strDxTagStatus);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        ugdDiagnosticTags.Tag = "Refresh";
                        RefreshDiagnosticTags();
                    }
                }
            }
            finally
            {
                // Runs whether the dialog was cancelled, confirmed or threw, releasing each
                // patient left in dtPatients. Patients whose lock was refused were never added, so
                // no unlock is sent for them. The unlock result is not acted on.
                foreach (DataRow dr in dtPatients.Rows)
                {
                    if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY DX TAG", dr["DFN"].ToString(), strDxTagName, string.Empty))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Opens the DTagReason dialog in add mode for exactly one selected patient; zero or
        /// several rows cancel with a message. No lock is taken here, but once the dialog exposes a
        /// tag name, the patient is unlocked under that name.
        /// </summary>
        private void AddDxTag(Selected ugSelected)
        {
            if (ugSelected.Rows.Count > 1)
            {
                MessageBox.Show("Operation Cancelled - Add tag one patient at a time");
                return;
            }

            if (ugSelected.Rows.Count == 0)
            {
                MessageBox.Show("Operation Cancelled - No patient selected");
                return;
            }

            string strDxTagName = string.Empty;

            string strDFN = iCareUtilities.UGCToStr(ugSelected.Rows[0], "DFN");
            string strPN = iCareUtilities.UGCToStr(ugSelected.Rows[0], "PATIENT_NAME");
            try
            {
                // Gives the dialog the same DFN/PATIENT_NAME table shape the update path builds,
                // here with a single row and no primary key.
                DataTable dtPatients = new DataTable();
                dtPatients.Columns.Add("DFN");
                dtPatients.Columns.Add("PATIENT_NAME");

                DataRow dr = dtPatients.NewRow();
                dr["DFN"] = strDFN;
                dr["PATIENT_NAME"] = strPN;
                dtPatients.Rows.Add(dr);

                DTagReason dlg = new DTagReason(dtPatients);

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ugdDiagnosticTags.Tag = "Refresh";
                    RefreshDiagnosticTags();
                }

                // Read after the dialog closes, whether or not it returned OK. If ShowDialog
                // throws, this line is skipped, the name stays empty and the finally block sends
                // no unlock.
                strDxTagName = dlg.DxTagName;
            }
            finally
            {
                // An empty name skips the unlock, since the unlock call is keyed by tag name.
                if (strDxTagName.Length > 0)
                {
                    if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY DX TAG", strDFN, strDxTagName, string.Empty))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as UpdateDxTag, but for the tag tied to the Care Mgmt group chosen in
        /// cboRegisters. Tag data comes from the register grid's HIDE_ASSOC_TAG_IEN,
        /// HIDE_ASSOC_TAG_NAME and HIDE_ASSOC_TAG_STATUS columns, and the patient name comes from
        /// PN. After a confirmed dialog, the register grid is reloaded instead of the tag grid.
        /// </summary>
        private void UpdateCareMgmtDxTag(Selected ugSelected, string strNewStatus)
        {
            // Requires an item to be selected in cboRegisters. Its IEN picks the matching
            // RegisterType row, whose TAG value is used in the messages below.
            DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
            string strIEN = drv["IEN"].ToString();
            DataTable dtTypes = iCareDocumentManager.Current.RPMSDataTable("BQI GET TABLE^CARE", "RegisterType");

            // The IEN is quoted as a string literal in the filter, e.g. IEN 3 gives "IEN = '3'".
            // ToTable then copies only the matching rows, and Rows[0] requires at least one match.
            dtTypes.DefaultView.RowFilter = "IEN = '" + strIEN + "'";

            DataTable dtRow = dtTypes.DefaultView.ToTable();

            dtRow.TableName = "RegisterType";

            DataRow dr = dtRow.Rows[0];

            string strTagIen = iCareUtilities.RowToValStr(dr, "TAG_IEN");
            string strTagName = iCareUtilities.RowToValStr(dr, "TAG");
            string strDxTagName = string.Empty;
            string strDxTagIen = string.Empty;
            string strDxTagStatus = string.Empty;
            DataTable dtPatients = new DataTable();
            dtPatients.Columns.Add("DFN");
            dtPatients.Columns.Add("PATIENT_NAME");
            dtPatients.PrimaryKey = new DataColumn[] { dtPatients.Columns["DFN"] };

            if (ugSelected.Rows.Count > 1)
            {
                if (strNewStatus != "A")
                {
                    MessageBox.Show("The " + strTagName + " tag for multiple patients can only be updated when going from PROPOSED to ACCEPTED");
                    return;
                }

                string strType = string.Empty;
                foreach (UltraGridRow ugr in ugSelected.Rows)
                {
                    if (iCareUtilities.UGCToStr(ugr, "HIDE_ASSOC_TAG_IEN").Length == 0)
                    {
                        MessageBox.Show("Please select a patient with the " + strTagName + " tag to update");
                        return;
                    }

                    if (iCareUtilities.UGCToStr(ugr, "HIDE_ASSOC_TAG_STATUS") == strNewStatus)
                    {
                        MessageBox.Show("Please reselect as the " + strTagName + " tag of one or more selected patients is already in the desired status");
                        return;
                    }

                    if (iCareUtilities.UGCToStr(ugr, "HIDE_ASSOC_TAG_STATUS") != "P")
                    {
                        MessageBox.Show("Please reselect as the " + strTagName + " tag of one or more selected patients are not PROPOSED and cannot be ACCEPTED as a group");
                        return;
                    }

                    // All rows must carry the same associated tag IEN as the first row, as in
                    // UpdateDxTag.
                    if (strType.Length == 0)
                    {
                        strType = iCareUtilities.UGCToStr(ugr, "HIDE_ASSOC_TAG_IEN");
                    }
                    else
                    {
                        if (iCareUtilities.UGCToStr(ugr, "HIDE_ASSOC_TAG_IEN") != strType)
                        {
                            MessageBox.Show("Please select only patients with the " + strTagName + " tag to update for the selected Care Mgmt Group");
                            return;
                        }
                    }

                    strDxTagName = iCareUtilities.UGCToStr(ugr, "HIDE_ASSOC_TAG_NAME");
                    strDxTagIen = iCareUtilities.UGCToStr(ugr, "HIDE_ASSOC_TAG_IEN");
                    strDxTagStatus = iCareUtilities.UGCToStr(ugr, "HIDE_ASSOC_TAG_STATUS");
                }
            }
            else if (ugSelected.Rows.Count == 1)
            {
                if (iCareUtilities.UGCToStr(ugSelected.Rows[0], "HIDE_ASSOC_TAG_IEN").Length == 0)
                {
                    MessageBox.Show("Please select a patient with the " + strTagName + " tag to update");
                    return;
                }

                strDxTagStatus = iCareUtilities.UGCToStr(ugSelected.Rows[0], "HIDE_ASSOC_TAG_STATUS");
                if (strDxTagStatus == strNewStatus)
                {
                    MessageBox.Show("Please reselect as the " + strTagName + " tag for the selected patient is already in the desired status");
                    return;
                }

                strDxTagName = iCareUtilities.UGCToStr(ugSelected.Rows[0], "HIDE_ASSOC_TAG_NAME");
                strDxTagIen = iCareUtilities.UGCToStr(ugSelected.Rows[0], "HIDE_ASSOC_TAG_IEN");
            }
            else
            {
                MessageBox.Show("Please reselect as nothing is currently selected");
                return;
            }

            try
            {
                string strLockSummary = string.Empty;
                foreach (UltraGridRow ugr in ugSelected.Rows)
                {
                    string strDFN = iCareUtilities.UGCToStr(ugr, "DFN");
                    // The register grid holds the patient name in PN, which is copied into the
                    // dialog's PATIENT_NAME column.
                    string strPN = iCareUtilities.UGCToStr(ugr, "PN");
                    // Locks and unlocks use the same calls as UpdateDxTag, keyed by the associated
                    // tag's name taken from the rows.
                    string strLockReponse = iCareDocumentManager.Current.LockPatient("BQI LOCK PATIENT BY DX TAG", strDFN, strDxTagName, string.Empty);
                    if (strLockReponse.Length == 0)
                    {
                        if (ValidateTagStatusUpdate(strDFN, strDxTagIen, strNewStatus))
                        {
                            if (dtPatients.Rows.Find(strDFN) == null)
                            {
                                DataRow dr2 = dtPatients.NewRow();
                                dr2["DFN"] = strDFN;
                                dr2["PATIENT_NAME"] = strPN;
                                dtPatients.Rows.Add(dr2);
                            }
                        }
                        else if (dtPatients.Rows.Find(strDFN) == null)
                        {
                            iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY DX TAG", strDFN, strDxTagName, string.Empty);
                        }
                    }
                    else
                    {
                        if (strLockSummary.Length == 0)
                        {
                            strLockSummary = "The following patient(s) could not be locked for update:\n";
                        }
                        strLockSummary += "\n" + strPN + " -- " + strLockReponse;
                    }
                }

                if (strLockSummary.Length > 0)
                {
                    MessageBox.Show(strLockSummary);
                }

                if (dtPatients.Rows.Count > 0)
                {
                    DTagReason dlg = new DTagReason(dtPatients, strDxTagIen, strNewStatus, strDxTagStatus);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // The register grid is reloaded directly with its Tag cleared; the tag
                        // grid only has its Tag cleared and is not refreshed here.
                        ugdRegisterMain.Tag = null;
                        RefreshRegisterMain();
                        ugdDiagnosticTags.Tag = null;
                    }
                }
            }
            finally
            {
                // Unlocks each patient that was locked and validated, as in UpdateDxTag.
                foreach (DataRow dr2 in dtPatients.Rows)
                {
                    if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY DX TAG", dr2["DFN"].ToString(), strDxTagName, string.Empty))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Care Mgmt form of AddDxTag: the same one-patient add dialog, but the name comes from the
        /// register grid's PN column. A confirmed dialog reloads the register grid with its Tag set
        /// to "Refresh".
        /// </summary>
        private void AddCareMgmtDxTag(Selected ugSelected)
        {
            if (ugSelected.Rows.Count > 1)
            {
                MessageBox.Show("Operation Cancelled - Add tag one patient at a time");
                return;
            }

            if (ugSelected.Rows.Count == 0)
            {
                MessageBox.Show("Operation Cancelled - No patient selected");
                return;
            }

            string strDxTagName = string.Empty;

            string strDFN = iCareUtilities.UGCToStr(ugSelected.Rows[0], "DFN");
            string strPN = iCareUtilities.UGCToStr(ugSelected.Rows[0], "PN");
            try
            {
                DataTable dtPatients = new DataTable();
                dtPatients.Columns.Add("DFN");
                dtPatients.Columns.Add("PATIENT_NAME");

                DataRow dr2 = dtPatients.NewRow();
                dr2["DFN"] = strDFN;
                dr2["PATIENT_NAME"] = strPN;
                dtPatients.Rows.Add(dr2);

                DTagReason dlg = new DTagReason(dtPatients);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ugdRegisterMain.Tag = "Refresh";
                    RefreshRegisterMain();
                }

                strDxTagName = dlg.DxTagName;
            }
            finally
            {
                // As in AddDxTag, the unlock runs only when the dialog reported a non-empty tag
                // name.
                if (strDxTagName.Length > 0)
                {
                    if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY DX TAG", strDFN, strDxTagName, string.Empty))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Batch-edits register data for the selected patients in DRegBatchEdit. On OK, it fetches
        /// fresh register rows for only those patients and swaps them into the register grid in
        /// place instead of reloading the whole grid.
        /// </summary>
        private void UpdateRegData(Selected ugSelected, string strRegister)
        {
            // Either key is enough; a user with neither key is stopped before any lock is taken.
            if (!iCareUtilities.CurrentUserHasEditorKey() && !iCareUtilities.CurrentUserHasPackageManagerKey())
            {
                MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // BKMIENS is kept per patient because the unlock in the finally block must pass the
            // same value the lock used.
            DataTable dtPatients = new DataTable();
            dtPatients.Columns.Add("DFN");
            dtPatients.Columns.Add("PN");
            dtPatients.Columns.Add("BKMIENS");
            dtPatients.PrimaryKey = new DataColumn[] { dtPatients.Columns["DFN"] };
            
            // This check comes after the table is built but before the try, so an empty selection
            // returns with nothing to unlock.
            if (ugSelected.Rows.Count == 0)
            {
                MessageBox.Show("Please reselect as nothing is currently selected");
                return;
            }

            try
            {
                string strLockSummary = string.Empty;
                foreach (UltraGridRow ugr in ugSelected.Rows)
                {
                    string strDFN = iCareUtilities.UGCToStr(ugr, "DFN");
                    string strPN = iCareUtilities.UGCToStr(ugr, "PN");
                    string strBKMIENS = iCareUtilities.UGCToStr(ugr, "BKMIENS");
                    // An empty BKMIENS is sent as "0"; the stored row also keeps "0", so lock and
                    // unlock get identical arguments.
                    if (strBKMIENS.Length == 0) strBKMIENS = "0";
                    string strLockReponse = iCareDocumentManager.Current.LockPatient("BQI LOCK PATIENT BY REGISTER", strDFN, strRegister, strBKMIENS);
                    if (strLockReponse.Length == 0)
                    {
                        // A patient already in the table is not added again, so only that
                        // patient's first row's BKMIENS is stored and used for the unlock.
                        if (dtPatients.Rows.Find(strDFN) == null)
                        {
                            DataRow dr = dtPatients.NewRow();
                            dr["DFN"] = strDFN;
                            dr["PN"] = strPN;
                            dr["BKMIENS"] = strBKMIENS;
                            dtPatients.Rows.Add(dr);
                        }
                    }
                    else
                    {
                        if (strLockSummary.Length == 0)
                        {
                            strLockSummary = "The following patient(s) could not be locked for update:\n";
                        }
                        strLockSummary += "\n" + strPN + " -- " + strLockReponse;
                    }
                }

                if (strLockSummary.Length > 0)
                {
                    MessageBox.Show(strLockSummary);
                }

                if (dtPatients.Rows.Count > 0)
                {
                    DRegBatchEdit dlg = new DRegBatchEdit(dtPatients, strRegister);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // The grid patch below runs only after the dialog reports OK; a cancelled
                        // dialog leaves the grid as it was.
                        MessageBox.Show(this, strRegister + " data has been saved successfully to RPMS.", string.Empty, MessageBoxButtons.OK);

                        Cursor.Current = Cursors.WaitCursor;

                        // Joins the DFNs with the character of code 28 between them and none
                        // before the first; for example, DFNs 12 and 34 give "12", that separator,
                        // then "34".
                        string strPATIENT_IENS = string.Empty;
                        foreach (DataRow dr in dtPatients.Rows)
                        {
                            strPATIENT_IENS += (strPATIENT_IENS == string.Empty) ? string.Empty : Convert.ToChar(28).ToString();
                            strPATIENT_IENS += iCareUtilities.RowToValStr(dr, "DFN");
                        }

                        // The request fields are joined by "^": panel owner, panel IEN, register,
                        // then the DFN list, so only the edited patients' rows are requested.
                        string strRPMSCall = "BQI GET REG DATA BY PANEL^" + this.Panel.Owner.ToString();
                        strRPMSCall += "^" + this.Panel.PanelIEN.ToString();
                        strRPMSCall += "^" + strRegister;
                        strRPMSCall += "^" + strPATIENT_IENS;

                        DataTable dtRegData = iCareDocumentManager.Current.RPMSDataTable(strRPMSCall, "SelRegData");

                        // Layout is suspended while rows are deleted, imported and reselected, and
                        // resumed with a layout pass at the end.
                        ugdRegisterMain.SuspendLayout();
                        DataTable dt = null;
                        
                        // The grid may be bound to a DataTable or a DataView; in both cases the
                        // edits go to the underlying table, which the grid displays.
                        if (ugdRegisterMain.DataSource.GetType() == typeof(DataTable))
                        {
                            dt = (DataTable)ugdRegisterMain.DataSource;
                        }
                        else if (ugdRegisterMain.DataSource.GetType() == typeof(DataView))
                        {
                            dt = (((DataView)ugdRegisterMain.DataSource).Table);
                        }
                        
                        // For each edited patient, only the first grid row with that DFN is
                        // deleted. The break also stops enumerating dt.Rows right after Delete,
                        // which for a row added since the last AcceptChanges removes it from the
                        // collection.
                        foreach (DataRow dr in dtPatients.Rows)
                        {
                            foreach (DataRow drGrid in dt.Rows)
                            {
                                if (iCareUtilities.RowToValStr(dr, "DFN") == iCareUtilities.RowToValStr(drGrid, "DFN"))
                                {
                                    drGrid.Delete();
                                    break;
                                }
                            }
                        }
                        // ImportRow copies each fresh row, with its values and row state, into the
                        // grid's table, matching columns by name.
                        foreach (DataRow dr in dtRegData.Rows)
                        {
                            dt.ImportRow(dr);
                        }
                        
                        // Reselects the grid rows of every edited patient so the selection
                        // survives the row swap. RefreshSort below then reapplies the grid's sort
                        // to the new rows.
                        foreach (UltraGridRow ugr in ugdRegisterMain.Rows)
                        {
                            string strDFN = iCareUtilities.UGCToStr(ugr, "DFN");
                            if (dtPatients.Rows.Find(strDFN) != null) ugr.Selected = true;
                        }

                        // Lookup columns are converted again after the import, using the
                        // register's display call.
                        iCareUtilities.ConvertLookupColumns(ugdRegisterMain, "BQI GET VFILE DISPLAY^" + strRegister + "^R");
                        ugdRegisterMain.Rows.Band.SortedColumns.RefreshSort(false);
                        ugdRegisterMain.ResumeLayout(true);
                    }
                }
            }
            finally
            {
                // Unlocks each patient with the DFN, register and BKMIENS used to lock it;
                // patients whose lock was refused are not in the table.
                foreach (DataRow dr in dtPatients.Rows)
                {
                    if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY REGISTER", dr["DFN"].ToString(), strRegister, dr["BKMIENS"].ToString()))
                    {
                    }
                }
            }
        }

        private void clbTags_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches the toolbar and grid to the selected register tab. While it runs,
        /// TabChangeProcessing is true, which makes utcRegister_SelectedTabChanging cancel further
        /// tab switches. If the panel's patient list is dirty, it is saved first under a wait
        /// message and the other views are refreshed, which also forces the tab's grid to reload.
        /// </summary>
        private void utcRegister_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if (this.Disposing || this == null) return;

            // A message box left over from an earlier call is disposed before a new one may be
            // created.
            if (dmb != null)
            {
                dmb.Dispose();
            }

            bool blnUpdated = false;

            TabChangeProcessing = true;

            switch (e.Tab.Key.ToString())
            {
                case "Reminders":
                    {
                        // Only the active tab's toolbar is shown and enabled; the other is hidden
                        // and disabled.
                        utbmPanelView.Tools["Register Reminders"].SharedProps.Enabled = true;
                        utbmPanelView.Tools["Register Reminders"].SharedProps.Visible = true;
                        utbmPanelView.Tools["Register Main"].SharedProps.Enabled = false;
                        utbmPanelView.Tools["Register Main"].SharedProps.Visible = false;

                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // Repaints the form now so the wait cursor and tab change are drawn
                            // before the blocking work below.
                            this.Update();

                            if (Panel.IsPatListDirty)
                            {
                                // Show, Refresh and Update make the wait message paint before
                                // Panel.Save blocks the UI thread.
                                dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
                                dmb.Show();
                                dmb.Refresh();
                                dmb.Update();
                                Panel.Save(true, true, false, false);

                                RefreshLastPopulated();
                                RefreshView();

                                iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);

                                blnUpdated = true;
                            }

                            // The grid is loaded on first visit, while its Tag is null, and
                            // reloaded after the patient list was saved; otherwise its existing
                            // rows are kept.
                            if (ugdRegisterReminders.Tag == null)
                            {
                                RefreshRegisterReminders();
                            }
                            else if (blnUpdated) RefreshRegisterReminders();

                            iCareUtilities.UpdateStatusBarRowCounts(ugdRegisterReminders, ustsPanelView);
                            iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.Unknown, this.Panel, ustsPanelView);
                        }
                        finally
                        {
                            // Runs even if saving or refreshing throws, so the message box is
                            // disposed, the cursor restored and tab switching unblocked.
                            if (dmb != null)
                            {
                                dmb.Dispose();
                            }

                            Cursor.Current = Cursors.Default;
                            TabChangeProcessing = false;
                        }
                    }
                    break;

                case "Main":
                    {
                        utbmPanelView.Tools["Register Reminders"].SharedProps.Enabled = false;
                        utbmPanelView.Tools["Register Reminders"].SharedProps.Visible = false;
                        utbmPanelView.Tools["Register Main"].SharedProps.Enabled = true;
                        utbmPanelView.Tools["Register Main"].SharedProps.Visible = true;

                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            this.Update();

                            // The layout-dirty flag is captured before the save and refresh calls
                            // and written back afterwards, so it ends with the value it had when
                            // the tab was chosen.
                            bool blnLayoutChanged = this.Panel.IsRegisterMainLayoutDirty;

                            if (Panel.IsPatListDirty)
                            {
                                dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
                                dmb.Show();
                                dmb.Refresh();
                                dmb.Update();
                                Panel.Save(true, true, false, false);

                                RefreshLastPopulated();
                                RefreshView();

                                iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);

                                blnUpdated = true;
                            }

                            // Same rule as the Reminders tab: load while Tag is null, reload after
                            // a patient-list save.
                            if (ugdRegisterMain.Tag == null)
                            {
                                RefreshRegisterMain();
                            }
                            else if (blnUpdated) RefreshRegisterMain();

                            this.Panel.IsRegisterMainLayoutDirty = blnLayoutChanged;

                            iCareUtilities.UpdateStatusBarRowCounts(ugdRegisterMain, ustsPanelView);
                            iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.Unknown, this.Panel, ustsPanelView);
                        }
                        finally
                        {
                            if (dmb != null)
                            {
                                dmb.Dispose();
                            }

                            Cursor.Current = Cursors.Default;
                            TabChangeProcessing = false;
                        }
                    }
                    break;
            }

            // Also clears the flag for a tab key matching neither case, since the switch has no
            // default branch.
            TabChangeProcessing = false;
        }

        /// <summary>
        /// Handles the Register Reminders toolbar and requires an item to be selected in
        /// cboRegisters; the register name read from it is used only by Help. Keys other than the
        /// three listed are ignored.
        /// </summary>
        private void utbmRegisterReminders_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
            string strRegister = iCareUtilities.RowToValStr(drv.Row, "REGISTER");

            switch (e.Tool.Key)
            {
                case "Copy Patient(s)":
                    CopySelectedPatientsToClipboard(ugdRegisterReminders);
                    break;

                case "Help":
                    iCareUtilities.DisplayRegisterRemindersHelp(strRegister);
                    break;

                case "Refresh":
                    RefreshRegisterReminders();
                    break;
            }
        }

        /// <summary>
        /// Blocks any tab change while SelectedTabChanged is still saving or refreshing, so a
        /// second switch cannot start on top of the first.
        /// </summary>
        private void utcRegister_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
        {
            if (TabChangeProcessing)
            {
                e.Cancel = true;
            }
        }
    }
}
