/*
 * Lets a user edit a patient's problem list entries and add, edit or delete family history records
 * from the patient view form. Each action first checks that the user holds the editor or package
 * manager key and validates the grid selection. It then takes a per-patient record lock of the
 * matching type, which a finally block releases only if it was granted. Add and edit open a
 * DGenEditForm set up with RPC call strings whose braced tokens such as {PBLIEN} or {FHRIEN} stay
 * as literal text here, and they reload the tab grid when the dialog ends with anything but
 * Cancel. Delete opens no dialog: it sends one condition delete per selected condition row, plus
 * an optional relative delete, and counts a call as successful only when it returns a single row
 * whose RESULT is 1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using iCareControlLibrary1;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    public partial class DPatientView : Form
    { 
        #region Problem List Tab
        /// <summary>
        /// Opens a single-record edit dialog for the one selected problem, identified by its PBLIEN
        /// value, and reloads the problem list after a dialog that was not cancelled.
        /// </summary>
        private void EditSelectedProblem()
        {
            // Either key is enough; a user with neither is stopped before any selection check or
            // lock attempt.
            if (!iCareUtilities.CurrentUserHasEditorKey() && !iCareUtilities.CurrentUserHasPackageManagerKey())
            {
                MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Exactly one row is required, so an empty selection and a multi-row selection get the
            // same prompt.
            if (ugdProblemList.Selected.Rows.Count != 1)
            {
                MessageBox.Show("Please select a single problem to edit.");
                return;
            }

            var row = ugdProblemList.Selected.Rows[0];
            var pblien = string.Empty;
            // When the band has no PBLIEN column, pblien stays empty and the check below rejects
            // the row instead of an exception being thrown.
            if (row.Band.Columns.Exists("PBLIEN"))
            {
                pblien = iCareUtilities.UGCToStr(row, "PBLIEN");
            }

            if (string.IsNullOrEmpty(pblien))
            {
                MessageBox.Show("Unable to edit the selected problem due to problem with it's internal ID value.");
                return;
            }

            // The lock is scoped to this patient and the Problem List record type. When it is
            // refused, the method falls through: no dialog opens and no message is shown here.
            var pt_locked = iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK RECORD BY TYPE", Patient.DFN.ToString(), "Problem List", string.Empty);
            try
            {
                if (pt_locked)
                {
                    var dgEdit = new DGenEditForm();
                    dgEdit.Text = "Edit Problem List - " + Patient.PatientName;
                    if (!string.IsNullOrEmpty(Patient.HRN)) dgEdit.Text += " (" + Patient.HRN + ")";
                    dgEdit.GenEditControl.Patient = Patient;

                    dgEdit.GenEditControl.FormEditMode = DGenEdit.FormEditModes.SingleRecordAddEdit;
                    dgEdit.GenEditControl.ExternalRPCText.FormType = "Problem List";
                    // The definition call and the row filter together choose the form's fields;
                    // the filter keeps VFILE_NUMBER 9000011 entries except the one whose CODE is
                    // APCDFAC.
                    dgEdit.GenEditControl.ExternalRPCText.FieldDefinitionCall = "BQI GET VFILE DISPLAY^Problem List^O";
                    dgEdit.GenEditControl.ExternalRPCText.FieldDefinitionFilter = "VFILE_NUMBER = '9000011' AND NOT CODE = 'APCDFAC'";
                    // Only the patient DFN is inserted now; the braced tokens remain literal text
                    // in the stored call string.
                    dgEdit.GenEditControl.ExternalRPCText.SaveDataCall = "BQI UPDATE PROBLEM LIST^" + Patient.DFN.ToString() + "^{TRANSTYPE}^{PBLIEN}";
                    // The patient's whole problem list is fetched again rather than read from the
                    // grid, then narrowed to the selected entry. For example, with pblien 42 the
                    // filter becomes PBLIEN = '42' and must match exactly one row.
                    var listDt = iCareDocumentManager.Current.RPMSDataTable("BQI PATIENT PROBLEM LIST^" + Patient.DFN.ToString(), "Problem Edit");
                    var listDv = listDt.DefaultView;
                    listDv.RowFilter = "PBLIEN = '" + pblien + "'";
                    // Zero matches and duplicate matches both abort; this return still passes
                    // through the finally block, so the lock is released.
                    if (listDv.Count != 1)
                    {
                        MessageBox.Show("There was a problem opening this problem from the list.  Please reload the problem list and try again.");
                        return;
                    }
                    // ToTable copies the filtered view into a new DataTable holding only the
                    // matched row, which becomes the form's data.
                    dgEdit.GenEditControl.FormDataTable = listDv.ToTable();
                    // All RPC settings and the data table are assigned before this call, and the
                    // named sub-editor controls are looked up only after it; keep that order when
                    // adding settings.
                    dgEdit.GenEditControl.InitializeForm();
                    dgEdit.GenEditControl.UltraToolbarMain.ToolClick += DGenEdit_UltraToolbarMain_ToolClick;

                    // The notes sub-editor is found by the control name PBLNOTES and cast on each
                    // line; if no control has that name, the lookup yields null and the first
                    // member access throws. Its load, save and delete calls key on {PBLIEN}, with
                    // {PBNIEN} picking the note, and delete reuses the update call with PBNTNB=@
                    // appended.
                    dgEdit.Size = new System.Drawing.Size(600, 550);
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).ExternalRPCText.LoadDatatoEditCall = "BQI PATIENT PROBLEM NOTES^{PBLIEN}";
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).ExternalRPCText.SaveDataCall = "BQI UPDATE PROBLEM NOTE^{PBLIEN}^{PBNIEN}";
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).ExternalRPCText.DeleteDataCall = "BQI UPDATE PROBLEM NOTE^{PBLIEN}^{PBNIEN}^PBNTNB=@";
                    // Column settings follow. PBNDT and PBNUSR become read-only, and equal
                    // MinWidth and MaxWidth pin PBNTNB at 100, PBNDT at 120 and PBNUSR at 200
                    // pixels. PBNNAR sizes to its visible rows, and ResizeAllColumns then fits the
                    // columns to the grid width.
                    iCareUtilities.ConvertLookupColumns(((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid, ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).SubDefDataTable);
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.Rows.Band.Columns["PBNDT"].CellActivation = Activation.NoEdit;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.Rows.Band.Columns["PBNUSR"].CellActivation = Activation.NoEdit;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.Rows.Band.Columns["PBNNAR"].AutoSizeMode = ColumnAutoSizeMode.VisibleRows;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.Rows.Band.Columns["PBNTNB"].MaxWidth = 100;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.Rows.Band.Columns["PBNTNB"].MinWidth = 100;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.Rows.Band.Columns["PBNDT"].MaxWidth = 120;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.Rows.Band.Columns["PBNDT"].MinWidth = 120;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.Rows.Band.Columns["PBNUSR"].MaxWidth = 200;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.Rows.Band.Columns["PBNUSR"].MinWidth = 200;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                    // The second argument is the descending flag, so pending rows sort ascending
                    // by APCDSTAT first, then by APCDDTE within each status.
                    dgEdit.GenEditControl.PendingDataGrid.Rows.Band.SortedColumns.Add("APCDSTAT", false);
                    dgEdit.GenEditControl.PendingDataGrid.Rows.Band.SortedColumns.Add("APCDDTE", false);

                    // Any result other than Cancel, not only OK, triggers the reload.
                    var edtRes = dgEdit.ShowDialog(this);
                    if (edtRes != DialogResult.Cancel)
                    {
                        // The Tag is set to "Refresh" before RefreshProblems is called; keep this
                        // order when changing the reload.
                        ugdProblemList.Tag = "Refresh";
                        RefreshProblems();
                    }
                }
            }
            finally
            {
                // Unlock runs only when the lock was granted, and it still runs after the early
                // return above or an exception inside the try.
                if (pt_locked)
                {
                    iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK RECORD BY TYPE", Patient.DFN.ToString(), "Problem List", string.Empty);
                }
            }
        }
        #endregion

        #region Family History Tab
        /// <summary>
        /// Opens an empty add form for a new family history relative; no grid selection is needed,
        /// so the only gates are the security keys and the Family History lock.
        /// </summary>
        private void AddFamHx()
        {
            if (!iCareUtilities.CurrentUserHasEditorKey() && !iCareUtilities.CurrentUserHasPackageManagerKey())
            {
                MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Add, edit and delete use the same Family History lock type string, so these actions
            // contend for one lock per patient.
            var pt_locked = iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK RECORD BY TYPE", Patient.DFN.ToString(), "Family History", string.Empty);
            try
            {
                if (pt_locked)
                {
                    var dgEdit = new DGenEditForm();
                    dgEdit.Text = "Add New Family History Record - " + Patient.PatientName;
                    if (!string.IsNullOrEmpty(Patient.HRN)) dgEdit.Text += " (" + Patient.HRN + ")";
                    dgEdit.GenEditControl.Patient = Patient;

                    dgEdit.GenEditControl.FormEditMode = DGenEdit.FormEditModes.SingleRecordAddEdit;
                    dgEdit.GenEditControl.ExternalRPCText.FormType = "Family History Relations";
                    dgEdit.GenEditControl.ExternalRPCText.FieldDefinitionCall = "BQI GET VFILE DISPLAY^Family History Relations^O";
                    dgEdit.GenEditControl.ExternalRPCText.FieldDefinitionFilter = "VFILE_NUMBER='9000014.1'";
                    // Transaction type and FHRIEN stay as braced tokens here, whereas the edit
                    // form fixes the transaction type to A.
                    dgEdit.GenEditControl.ExternalRPCText.SaveDataCall = "BQI UPDATE FAM HIST RELATIONS^" + Patient.DFN.ToString() + "^{TRANSTYPE}^{FHRIEN}";
                    // No existing row is supplied, unlike the edit paths, which each pass a
                    // one-row table.
                    dgEdit.GenEditControl.FormDataTable = null;
                    dgEdit.GenEditControl.InitializeForm();
                    dgEdit.GenEditControl.UltraToolbarMain.ToolClick += DGenEdit_UltraToolbarMain_ToolClick;

                    dgEdit.Size = new System.Drawing.Size(600, 550);

                    var edtRes = dgEdit.ShowDialog(this);
                    if (edtRes != DialogResult.Cancel)
                    {
                        // The tab grid is reloaded now, while ugdFamilyHistory is only given the
                        // Refresh tag; no reload of it is called here.
                        ugdFamilyHistoryTab.Tag = "Refresh";
                        RefreshFamilyHistoryTab();
                        ugdFamilyHistory.Tag = "Refresh";
                    }
                }
            }
            finally
            {
                if (pt_locked)
                {
                    iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK RECORD BY TYPE", Patient.DFN.ToString(), "Family History", string.Empty);
                }
            }
        }

        /// <summary>
        /// Edits one relative. Several rows may be selected, but the check below accepts them only
        /// when all share one FHRIEN value.
        /// </summary>
        private void EditFamHx()
        {
            if (!iCareUtilities.CurrentUserHasEditorKey() && !iCareUtilities.CurrentUserHasPackageManagerKey())
            {
                MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (ugdFamilyHistoryTab.Selected.Rows.Count == 0)
            {
                MessageBox.Show("Please select at least one family history record to edit.");
                return;
            }

            var rowsOK = true;
            var fhrien = string.Empty;
            var error_message = string.Empty;
            // The loop keeps the first FHRIEN seen and compares each later row against it. For
            // rows with FHRIEN 7, 7, 9, the third row sets the mismatch error. A mismatch does not
            // break, so later rows are still checked and a missing value there replaces the
            // message.
            foreach (var row in ugdFamilyHistoryTab.Selected.Rows)
            {
                // This test reads band 0, not the current row, so it gives the same answer on
                // every pass and only matters on the first one.
                if (ugdFamilyHistoryTab.DisplayLayout.Bands[0].Columns.IndexOf("FHRIEN") == -1)
                {
                    rowsOK = false;
                    error_message = "Unable to identify the Relative internal value.";
                    break;
                }

                if (iCareUtilities.UGCToStr(row, "FHRIEN").Length == 0)
                {
                    rowsOK = false;
                    error_message = "Relative internal value is missing for a selected row.";
                    break;
                }

                if (fhrien.Length == 0) fhrien = iCareUtilities.UGCToStr(row, "FHRIEN");
                else
                {
                    if (fhrien != iCareUtilities.UGCToStr(row, "FHRIEN"))
                    {
                        rowsOK = false;
                        error_message = "Only one relative can be selected for edit at a time.";
                    }
                }
            }

            if (!rowsOK)
            {
                MessageBox.Show(error_message);
                return;
            }

            var pt_locked = iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK RECORD BY TYPE", Patient.DFN.ToString(), "Family History", string.Empty);
            try
            {
                if (pt_locked)
                {
                    var dgEdit = new DGenEditForm();
                    dgEdit.Text = "Edit Existing Family History Record - " + Patient.PatientName;
                    if (!string.IsNullOrEmpty(Patient.HRN)) dgEdit.Text += " (" + Patient.HRN + ")";
                    dgEdit.GenEditControl.Patient = Patient;

                    dgEdit.GenEditControl.FormEditMode = DGenEdit.FormEditModes.SingleRecordAddEdit;
                    dgEdit.GenEditControl.ExternalRPCText.FormType = "Family History Relations";
                    dgEdit.GenEditControl.ExternalRPCText.FieldDefinitionCall = "BQI GET VFILE DISPLAY^Family History Relations^O";
                    dgEdit.GenEditControl.ExternalRPCText.FieldDefinitionFilter = "VFILE_NUMBER='9000014.1'";
                    // Save uses a fixed A transaction type and delete a fixed D, both keyed on
                    // {FHRIEN}; only the DFN is inserted here.
                    dgEdit.GenEditControl.ExternalRPCText.SaveDataCall = "BQI UPDATE FAM HIST RELATIONS^" + Patient.DFN.ToString() + "^A^{FHRIEN}";
                    dgEdit.GenEditControl.ExternalRPCText.DeleteDataCall = "BQI UPDATE FAM HIST RELATIONS^" + Patient.DFN.ToString() + "^D^{FHRIEN}";
                    // The full family history display is fetched again and filtered to the chosen
                    // relative. FHRIEN is inserted without quotes, so for 7 the filter reads
                    // FHRIEN = 7.
                    var listDt = iCareDocumentManager.Current.RPMSDataTable("BQI GET FAM HIST DISPLAY^" + Patient.DFN.ToString(), "Fam HX Edit");
                    var listDv = listDt.DefaultView;
                    listDv.RowFilter = "FHRIEN = " + fhrien;
                    dgEdit.GenEditControl.FormDataTable = listDv.ToTable();
                    dgEdit.GenEditControl.InitializeForm();
                    dgEdit.GenEditControl.UltraToolbarMain.ToolClick += DGenEdit_UltraToolbarMain_ToolClick;

                    // The FHRCND conditions sub-editor is set up next. It loads by {FHRIEN}, saves
                    // with {TRANSTYPE} and deletes with a fixed D, each addressing one condition
                    // by {FHCIEN}. FHCDTM and FHCPRV are pinned at 120 and 220 pixels, FHCNAR
                    // sizes to its visible rows, and the lookup conversion runs after this layout,
                    // whereas the problem notes grid converts before its layout.
                    dgEdit.Size = new System.Drawing.Size(600, 550);

                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).ExternalRPCText.LoadDatatoEditCall = "BQI GET FAM HIST CONDITIONS^{FHRIEN}";
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).ExternalRPCText.SaveDataCall = "BQI UPDATE FAM HIST CONDITIONS^{DFN}^{TRANSTYPE}^{FHRIEN}^{FHCIEN}";
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).ExternalRPCText.DeleteDataCall = "BQI UPDATE FAM HIST CONDITIONS^{DFN}^D^{FHRIEN}^{FHCIEN}";
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).UltraGrid.Rows.Band.Columns["FHCNAR"].AutoSizeMode = ColumnAutoSizeMode.VisibleRows;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).UltraGrid.Rows.Band.Columns["FHCDTM"].MaxWidth = 120;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).UltraGrid.Rows.Band.Columns["FHCDTM"].MinWidth = 120;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).UltraGrid.Rows.Band.Columns["FHCPRV"].MaxWidth = 220;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).UltraGrid.Rows.Band.Columns["FHCPRV"].MinWidth = 220;
                    ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).UltraGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                    iCareUtilities.ConvertLookupColumns(((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).UltraGrid, ((MultipleItemEditor)dgEdit.GenEditControl.TableLayoutPanel.Controls["FHRCND"]).SubDefDataTable);

                    dgEdit.GenEditControl.UltraToolbarMain.ToolClick += DGenEdit_UltraToolbarMain_ToolClick;

                    var edtRes = dgEdit.ShowDialog(this);
                    if (edtRes != DialogResult.Cancel)
                    {
                        // As in the add path, only the tab grid is reloaded right away.
                        ugdFamilyHistoryTab.Tag = "Refresh";
                        RefreshFamilyHistoryTab();
                        ugdFamilyHistory.Tag = "Refresh";
                    }
                }
            }
            finally
            {
                if (pt_locked)
                {
                    iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK RECORD BY TYPE", Patient.DFN.ToString(), "Family History", string.Empty);
                }
            }
        }

        /// <summary>
        /// Deletes family history for one relative. Each selected condition row is deleted with its
        /// own RPC, and the relative record is deleted only when every grid row of that relative is
        /// selected and the user agrees. All confirmations happen before the lock is requested.
        /// </summary>
        private void DeleteFamHx()
        {
            if (!iCareUtilities.CurrentUserHasEditorKey() && !iCareUtilities.CurrentUserHasPackageManagerKey())
            {
                MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (ugdFamilyHistoryTab.Selected.Rows.Count == 0)
            {
                MessageBox.Show("Please select at least one family history record to delete.");
                return;
            }

            var rowsOK = true;
            var fhrien = string.Empty;
            var error_message = string.Empty;
            // Same single-relative validation as in EditFamHx; afterwards fhrien holds the value
            // shared by every selected row.
            foreach (var row in ugdFamilyHistoryTab.Selected.Rows)
            {
                if (ugdFamilyHistoryTab.DisplayLayout.Bands[0].Columns.IndexOf("FHRIEN") == -1)
                {
                    rowsOK = false;
                    error_message = "Unable to identify the Relative internal value.";
                    break;
                }

                if (iCareUtilities.UGCToStr(row, "FHRIEN").Length == 0)
                {
                    rowsOK = false;
                    error_message = "Relative internal value is missing for a selected row.";
                    break;
                }

                if (fhrien.Length == 0) fhrien = iCareUtilities.UGCToStr(row, "FHRIEN");
                else
                {
                    if (fhrien != iCareUtilities.UGCToStr(row, "FHRIEN"))
                    {
                        rowsOK = false;
                        error_message = "Only one relative can be selected for delete processing at a time.";
                    }
                }
            }

            if (!rowsOK)
            {
                MessageBox.Show(error_message);
                return;
            }

            //-------------------------------------------
            // Examine the selection for rows with and without FHCIEN:
            //-------------------------------------------
            var countSelected = ugdFamilyHistoryTab.Selected.Rows.Count;
            // countFHRIEN counts every top-level grid row belonging to this relative, selected or
            // not; countFHCIEN counts only selected rows that carry a condition value.
            var countFHRIEN = 0;
            var countFHCIEN = 0;
            foreach (UltraGridRow row in ugdFamilyHistoryTab.Rows)
            {
                // The validation above has already required this column, so this break is not
                // reached once at least one row has passed.
                if (ugdFamilyHistoryTab.DisplayLayout.Bands[0].Columns.IndexOf("FHRIEN") == -1)
                {
                    break;
                }
                else
                {
                    if (fhrien == iCareUtilities.UGCToStr(row, "FHRIEN")) countFHRIEN++;
                }
            }
            foreach (var row in ugdFamilyHistoryTab.Selected.Rows)
            {
                // Without an FHCIEN column, countFHCIEN stays 0 and the selection is handled as
                // relative-only.
                if (ugdFamilyHistoryTab.DisplayLayout.Bands[0].Columns.IndexOf("FHCIEN") == -1)
                {
                    break;
                }
                else
                {
                    if (iCareUtilities.UGCToStr(row, "FHCIEN").Length > 0) countFHCIEN++;
                }
            }

            //----------------------------------------
            // Verify the number of rows selected:
            //----------------------------------------
            var allRelSelected = (countFHRIEN == countSelected);
            // Example: the relative has three rows in the grid. Selecting all three, two of them
            // with FHCIEN, gives countFHRIEN 3 equal to countSelected 3 and countFHCIEN 2, so both
            // conditions are deleted and the relative is offered too. Selecting only two gives 3
            // against 2, so only conditions are deleted.
            var noConSelected = countFHCIEN == 0;

            // The number in this prompt is countSelected, meaning all selected rows, while the
            // later result message reports against countFHCIEN.
            if (!noConSelected)
            {
                if (MessageBox.Show("Are you sure you want to delete " + (countSelected == 1 ? "this family history condition?" : "these " + countSelected + " family history conditions?"), "Delete Conditions Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel) return;
                if (allRelSelected)
                {
                    // Cancel here keeps the condition deletes but clears allRelSelected, so the
                    // relative record is kept.
                    if (MessageBox.Show("Do you also wish to delete this family history relative record, too?", "Delete Relative Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                    {
                        allRelSelected = false;
                    }
                }
            }
            else
            {
                // When no condition rows are selected, confirming leads to a relative delete only
                // if allRelSelected is already true.
                if (MessageBox.Show("Are you sure you want to delete this family history relative record?", "Delete Relative Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel) return;
            }

            // The lock is requested only after the user has confirmed; if it is refused, nothing
            // is deleted and no message appears here.
            var pt_locked = iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK RECORD BY TYPE", Patient.DFN.ToString(), "Family History", string.Empty);
            try
            {
                if (pt_locked)
                {
                    var jsonCall = string.Empty;
                    var resDT = new DataTable();
                    var reloadLists = false;
                    var didFHRIEN = string.Empty;
                    var deletedCount = 0;
                    var relDeleted = false;

                    //---------------------------------------------
                    // Delete the conditions, as indicated:
                    //---------------------------------------------
                    if (countFHCIEN > 0)
                    {
                        // didFHRIEN holds each row's FHCIEN value, and rows without one are
                        // skipped. Each condition gets its own call with the shared fhrien; for
                        // DFN 100, fhrien 7 and FHCIEN 31, the call ends in ^100^D^7^31.
                        foreach (var row in ugdFamilyHistoryTab.Selected.Rows)
                        {
                            didFHRIEN = iCareUtilities.UGCToStr(row, "FHCIEN");
                            if (didFHRIEN.Length == 0) continue;
                            jsonCall = "BQI UPDATE FAM HIST CONDITIONS^" + Patient.DFN.ToString() + "^D^" + fhrien + "^" + didFHRIEN;

                            resDT = DocManager.RPMSDataTable(jsonCall, "tmp_Result");
                            // A delete counts only when the call returns exactly one row whose
                            // RESULT is 1; any other result counts as not deleted and gives no
                            // further detail.
                            if (resDT.Rows.Count == 1)
                            {
                                if (iCareUtilities.RowToValInt(resDT.Rows[0], "RESULT") == 1) deletedCount++;
                            }
                        }
                        if (deletedCount > 0) reloadLists = true;
                        // The summary is shown even when nothing succeeded, for example 0 of the 2
                        // selected records.
                        MessageBox.Show(deletedCount.ToString() + " of the " + countFHCIEN + " selected family history condition records were deleted.");
                    }
                    
                    //--------------------------
                    // Delete the relative:
                    //--------------------------
                    if (allRelSelected)
                    {
                        // The relative delete runs after the condition deletes and carries no
                        // condition value.
                        jsonCall = "BQI UPDATE FAM HIST RELATIONS^" + Patient.DFN.ToString() + "^D^" + fhrien;
                        resDT = DocManager.RPMSDataTable(jsonCall, "tmp_Result");
                        if (resDT.Rows.Count == 1)
                        {
                            if (iCareUtilities.RowToValInt(resDT.Rows[0], "RESULT") == 1)
                            {
                                relDeleted = true;
                                reloadLists = true;
                            }
                        }
                        MessageBox.Show("The selected family history relative record was " + (relDeleted ? "" : "not ") + "deleted.");
                    }

                    // Lists reload only when at least one delete succeeded; as in add and edit,
                    // ugdFamilyHistory is only given the Refresh tag.
                    if (reloadLists)
                    {
                        ugdFamilyHistoryTab.Tag = "Refresh";
                        RefreshFamilyHistoryTab();
                        ugdFamilyHistory.Tag = "Refresh";
                    }
                }
            }
            finally
            {
                // The release runs even if an RPC or message box throws, but only when the lock
                // was granted.
                if (pt_locked)
                {
                    iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK RECORD BY TYPE", Patient.DFN.ToString(), "Family History", string.Empty);
                }
            }
        }
        #endregion
    }
}
