/*
 * Loads the patient snapshot and registers tabs of the patient view form. RefreshSnapshot fills
 * five grids from server RPC calls keyed by the patient's DFN. It keeps each result in the shared
 * DataSet m_dsPatientView and binds the grid to it. A grid reloads only when it has no DataSource
 * yet or its Tag is non-null. The snapshot tab's Tag marks a pending layout pass: while it is set,
 * layout is suspended around the reload, and the finally block resumes layout and clears the tag.
 * RefreshRegisters binds the register combo on its first call, later refreshes the selected
 * register sub-tab, then calls RefreshRegisterToolbar, which sets the tag tools and header from
 * the register's associated diagnosis tag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace GalvoZa.iCare
{
    public partial class DPatientView : Form
    {
        #region Methods

        /// <summary>
        /// Each of the five sections tests its grid on its own, so one call can reload some grids
        /// and reuse the cached tables of others. A null DataSource means the grid was never
        /// loaded, and a non-null Tag forces a reload. This method resets Tag to null for the
        /// diagnosis-tag and family-history grids.
        /// </summary>
        private void RefreshSnapshot()
        {
            // The try/finally makes the layout resume below run even when an RPC call throws
            // partway through, so no container is left suspended.
            try
            {
                // The wait cursor is set here but not restored in this method.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // A non-null tab Tag marks a pending layout pass. Every container below is
                // suspended so that rebinding several grids does not trigger a layout after each
                // change. The finally block resumes exactly this list under the same test, so the
                // two lists must stay in step.
                if (this.utcPatientView.Tabs["Patient Snapshot"].Tag != null)
                {
                    this.utpcSnapshot.SuspendLayout();
                    this.pnlPatientSnapshot_Fill_Panel.SuspendLayout();
                    this.splSnapShot.SuspendLayout();
                    this.splSnapShotLeftCol.SuspendLayout();
                    this.splSnapShotLeftColTop.SuspendLayout();
                    this.uegbSnapDiagTags.SuspendLayout();
                    this.uegbpSnapDiagTagsPanel.SuspendLayout();
                    this.uegbFamilyHistory.SuspendLayout();
                    this.uegbpFamilyHistoryPanel.SuspendLayout();
                    this.uegbReproductiveFactors.SuspendLayout();
                    this.uegbpReproductiveFactors.SuspendLayout();
                    this.splSnapShotRightCol.SuspendLayout();
                    this.uegbLastMeasurements.SuspendLayout();
                    this.uegbpLastMeasurements.SuspendLayout();
                    this.uegbLastRoutineEvents.SuspendLayout();
                    this.uegbpLastRoutineEventsPanel.SuspendLayout();
                    //
                    // Resume Expanded To Avoid Display Issues
                    //
                    this.uegbSnapDiagTags.Expanded = true;
                    this.uegbFamilyHistory.Expanded = true;
                    this.uegbReproductiveFactors.Expanded = true;
                    this.uegbLastMeasurements.Expanded = true;
                    this.uegbLastRoutineEvents.Expanded = true;
                    // Forces a repaint once all five group boxes are expanded and before their
                    // grids are rebound.
                    this.Refresh();
                }
                //
                // Refresh Reproductive Facs
                //
                string patDFN = System.Convert.ToString(this.Patient.DFN);

               // Reloads when the grid was never bound or was flagged through its Tag.
               if (this.ugdReproductiveFactors.DataSource == null || this.ugdReproductiveFactors.Tag != null)
                {
                                 
                    // Starts true; only the two recognised server errors in the catch below turn
                    // it off.
                    bool showReproductiveFactors = true;
                    // The RPC name is the procedure name, a caret, then the DFN; DFN 123 gives
                    // "BQI PATIENT REPRODUCTIVE FACS^123".
                    string rpcName = "BQI PATIENT REPRODUCTIVE FACS^" + patDFN;
                    DataTable dtRepro = null;
                    try
                    {
                        // On success dtRepro is assigned. On failure the catch either clears the
                        // flag or rethrows, so dtRepro is non-null whenever the flag is still
                        // true.
                        dtRepro = this.DocManager.RPMSDataTable(rpcName, "ReproductiveFactors");
                    }
                    catch (Exception ex)
                    {
                        // The server reports these two cases as errors. Only these messages hide
                        // the panel; any other failure is thrown again.
                        if (ex.Message.StartsWith("RPC Failed: Patient is not Female"))
                        {
                            showReproductiveFactors = false;
                        }
                        if (ex.Message.StartsWith("RPC Failed: Patient is less than 10 years of age"))
                        {
                            showReproductiveFactors = false;
                        }
                        // A bare throw rethrows the original exception with its stack trace, so
                        // the finally block still resumes layout.
                        if (showReproductiveFactors == true)
                        {
                            throw;
                        }
                    }
                    if (showReproductiveFactors == true)
                    {
                        // The filter drops rows whose COLUMN_NAME is DFN. ToTable then copies only
                        // the rows that pass into a new table with the same name.
                        dtRepro.DefaultView.RowFilter = "COLUMN_NAME <> 'DFN'";
                        DataTable dvRepro = dtRepro.DefaultView.ToTable();
                        // The DataSet receives a copy named "ReproductiveFactors", and the grid
                        // binds to that table by name. Adding a second table with the same name
                        // throws, so any earlier table of that name is removed first.
                        if (this.m_dsPatientView.Tables.IndexOf("ReproductiveFactors") != -1)
                        {
                            this.m_dsPatientView.Tables.Remove("ReproductiveFactors");
                        }
                        this.m_dsPatientView.Tables.Add(dvRepro.Copy());
                        this.ugdReproductiveFactors.DataSource = this.m_dsPatientView.Tables["ReproductiveFactors"];
                        iCareUtilities.SetUGDisplayFormats(this.ugdReproductiveFactors);
                        // Selection is cleared first so only row 0 ends up selected. SetPivotItem
                        // makes row 0 the anchor for later shift-click range selection. The same
                        // pattern is repeated for each grid below.
                        this.ugdReproductiveFactors.Selected.Rows.Clear();
                        if (this.ugdReproductiveFactors.Rows.Count > 0)
                        {
                            this.ugdReproductiveFactors.Rows[0].Activate();
                            this.ugdReproductiveFactors.Rows[0].Selected = true;
                            ((ISelectionManager)this.ugdReproductiveFactors).SetPivotItem(this.ugdReproductiveFactors.Rows[0], false);
                        }
                        iCareUtilities.SetUGGroupByFormat(this.ugdReproductiveFactors);
                    }
                    else
                    {
                        // The server reported that these factors do not apply to this patient, so
                        // the whole group box is disabled, hidden and collapsed instead of showing
                        // an empty grid.
                        this.ugdReproductiveFactors.Enabled = false;
                        this.uegbReproductiveFactors.Enabled = false;
                        this.uegbReproductiveFactors.Visible = false;
                        this.uegbReproductiveFactors.Expanded = false;
                    }
                }
               
                //
                // Refresh Diagnosis Tags
                //
               if (this.ugdSnapDiagTags.DataSource == null || this.ugdSnapDiagTags.Tag != null)
                {
                    // With Tag set, the cached PatDxCats table is dropped and fetched again. With
                    // Tag null, the grid has no DataSource, and the table is fetched only if the
                    // DataSet lacks it; otherwise the cached table is reused unchanged.
                    if (this.ugdSnapDiagTags.Tag != null)
                    {
                        if (this.m_dsPatientView.Tables.IndexOf("PatDxCats") != -1)
                        {
                            this.m_dsPatientView.Tables.Remove("PatDxCats");
                        }
                        string rpcName = "BQI PAT DX CAT^" + this.Patient.DFN.ToString();
                        DataTable dtPatDxCats = this.DocManager.RPMSDataTable(rpcName, "PatDxCats");
                        // Only rows with STATUS 'A' or 'P' are kept. ToTable then copies those
                        // rows into a new table.
                        dtPatDxCats.DefaultView.RowFilter = "STATUS = 'A' OR STATUS = 'P'";
                        DataTable dvPatDxCats = dtPatDxCats.DefaultView.ToTable();
                        // TAG_STATUS joins the category IEN and the status with an underscore;
                        // DIAG_CAT_IEN 12 and STATUS A give "12_A".
                        DataColumn dcTagStatus = dvPatDxCats.Columns.Add("TAG_STATUS");
                        foreach (DataRow currRow in dvPatDxCats.Rows)
                        {
                            currRow["TAG_STATUS"] = iCareUtilities.RowToValStr(currRow, "DIAG_CAT_IEN") + "_" + iCareUtilities.RowToValStr(currRow, "STATUS");
                        }
                        // Marks the TAG_STATUS values as unchanged rows before the table is copied
                        // into the DataSet.
                        dvPatDxCats.AcceptChanges();
                        this.m_dsPatientView.Tables.Add(dvPatDxCats.Copy());
                        // The copied table has its own DefaultView with no filter, so the status
                        // filter is set again on the view the grid binds to.
                        this.m_dsPatientView.Tables["PatDxCats"].DefaultView.RowFilter = "STATUS = 'A' OR STATUS = 'P'";
                    }
                    else
                    {
                        if (this.m_dsPatientView.Tables.IndexOf("PatDxCats") == -1)
                        {
                            string rpcName = "BQI PAT DX CAT^" + this.Patient.DFN.ToString();
                            DataTable dtPatDxCats = this.DocManager.RPMSDataTable(rpcName, "PatDxCats");
                            dtPatDxCats.DefaultView.RowFilter = "STATUS = 'A' OR STATUS = 'P'";
                            DataTable dvPatDxCats = dtPatDxCats.DefaultView.ToTable();
                            DataColumn dcTagStatus = dvPatDxCats.Columns.Add("TAG_STATUS");
                            foreach (DataRow currRow in dvPatDxCats.Rows)
                            {
                                currRow["TAG_STATUS"] = iCareUtilities.RowToValStr(currRow, "DIAG_CAT_IEN") + "_" + iCareUtilities.RowToValStr(currRow, "STATUS");
                            }
                            dvPatDxCats.AcceptChanges();
                            this.m_dsPatientView.Tables.Add(dvPatDxCats.Copy());
                            // The same filter is set on the new copy's DefaultView, as in the
                            // forced reload above.
                            this.m_dsPatientView.Tables["PatDxCats"].DefaultView.RowFilter = "STATUS = 'A' OR STATUS = 'P'";
                        }
                    }
                    // Binding to DefaultView rather than to the table keeps the status filter in
                    // effect on the grid.
                    this.ugdSnapDiagTags.DataSource = this.m_dsPatientView.Tables["PatDxCats"].DefaultView;
                    this.ugdSnapDiagTags.Tag = null;
                    iCareUtilities.SetUGDisplayFormats(this.ugdSnapDiagTags);
                    // Sorts ascending on DIAG_CAT_IEN. The third argument groups the rows by that
                    // column, so tags appear under their category.
                    this.ugdSnapDiagTags.Rows.Band.SortedColumns.Clear();
                    this.ugdSnapDiagTags.Rows.Band.SortedColumns.Add("DIAG_CAT_IEN", false, true);
                    iCareUtilities.SetUGGroupByFormat(this.ugdSnapDiagTags);
                    this.ugdSnapDiagTags.Selected.Rows.Clear();
                    if (this.ugdSnapDiagTags.Rows.Count > 0)
                    {
                        this.ugdSnapDiagTags.Rows[0].Activate();
                        this.ugdSnapDiagTags.Rows[0].Selected = true;
                        ((ISelectionManager)this.ugdSnapDiagTags).SetPivotItem(this.ugdSnapDiagTags.Rows[0], false);
                    }
                    // TAG_STATUS is set to evaluate merges on equal values, with the merged-cell
                    // style set to Never.
                    UltraGridColumn currCol = this.ugdSnapDiagTags.Rows.Band.Columns["TAG_STATUS"];
                    currCol.MergedCellContentArea = MergedCellContentArea.VisibleRect;
                    currCol.MergedCellEvaluationType = MergedCellEvaluationType.MergeSameValue;
                    currCol.MergedCellStyle = MergedCellStyle.Never;
                }
                 //
                // Refresh Family History
                //
                if (this.ugdFamilyHistory.DataSource == null || this.ugdFamilyHistory.Tag != null)
                {
                    
                    // Family history follows the same refresh test, but a cached table is refilled
                    // in place rather than replaced.
                    string rpcName = "BQI PATIENT FAMILY HISTORY^" + patDFN;
                    DataTable dtFamHist = this.DocManager.RPMSDataTable(rpcName, "FamilyHistory");
                    foreach (DataRow currRow in dtFamHist.Rows)
                    {
                        string currRelationship = currRow["FHXRLTN"].ToString();
                        // FHXRLTN may hold two parts split by character code 28. Each part gets
                        // FHXRLDS appended: "A", code 28, "B" with FHXRLDS "x" becomes "Ax", code
                        // 28, "B x". Only the first two parts are kept.
                        if (currRelationship.Contains(((char)28).ToString()))
                        {
                            string[] relationships = currRelationship.Split((char)28);
                            currRow["FHXRLTN"] = relationships[0] +
                                                 currRow["FHXRLDS"] + (char)28 + relationships[1] + " " +
                                                 currRow["FHXRLDS"];
                        }
                    }
                    // Commits the rewritten relationship values so the rows count as unchanged.
                    dtFamHist.AcceptChanges();
                    // When the table already exists, its rows are cleared and the new rows
                    // imported into it. The grid stays bound to the same table object, so
                    // DataSource is set only when the table is first added.
                    if (this.m_dsPatientView.Tables.IndexOf("FamilyHistory") != -1)
                    {
                        this.m_dsPatientView.Tables["FamilyHistory"].Clear();
                        foreach (DataRow currRow in dtFamHist.Rows)
                        {
                            this.m_dsPatientView.Tables["FamilyHistory"].ImportRow(currRow);
                        }
                    }
                    else
                    {
                        this.m_dsPatientView.Tables.Add(dtFamHist);
                        this.ugdFamilyHistory.DataSource = this.m_dsPatientView.Tables["FamilyHistory"];
                    }
                    // Header captions depend on the lookup and value-list conversions run before
                    // the columns are hidden and shown below.
                    iCareUtilities.ConvertLookupColumns(this.ugdFamilyHistory, "BQI GET VFILE DISPLAY^Family History");
                    iCareUtilities.ConvertCellValuestoColValueListItems(this.ugdFamilyHistory.Rows.Band.Columns["FHXAGE"]);
                    iCareUtilities.SetUGDisplayFormats(this.ugdFamilyHistory);
                    // Every column is hidden first. The loop below unhides only those whose name
                    // entry has COL_TYPE_VIEW "S".
                    foreach (UltraGridColumn antCol in this.ugdFamilyHistory.Rows.Band.Columns)
                    {
                        antCol.Hidden = true;
                    }
                    //
                    // Show Fam Hist Names
                    //
                    DataTable dtFamHistNames = iCareUtilities.RPMSGetGlobalTable("FamilyHistoryNames", false).Copy();
                    DataColumn dcCode1 = dtFamHistNames.Columns["CODE"];
                    DataColumn[] dxcFamHistNames = { dcCode1 };
                    // A primary key on CODE lets Rows.Find look up each grid column's entry by the
                    // column key.
                    dtFamHistNames.PrimaryKey = dxcFamHistNames;
                    foreach (UltraGridColumn currCol in this.ugdFamilyHistory.DisplayLayout.Bands[0].Columns)
                    {
                        string currColName = currCol.Key.ToString();
                        DataRow currFamHistName = dtFamHistNames.Rows.Find(currColName);
                        if (iCareUtilities.RowToValStr(currFamHistName, "COL_TYPE_VIEW") == "S")
                        {
                            currCol.Hidden = false;
                            string currColHeader = iCareUtilities.FamilyHistorytoDisplayName(currColName);
                            if (currColHeader.Length > 0)
                            {
                                // A caption is set only when the header has no image, so image
                                // headers keep their own look.
                                if (currCol.Header.Appearance.Image == null)
                                {
                                    currCol.Header.Caption = currColHeader;
                                }
                            }
                        }
                    }
                    this.ugdFamilyHistory.Selected.Rows.Clear();
                    if (this.ugdFamilyHistory.Rows.Count > 0)
                    {
                        this.ugdFamilyHistory.Rows[0].Activate();
                        this.ugdFamilyHistory.Rows[0].Selected = true;
                        ((ISelectionManager)this.ugdFamilyHistory).SetPivotItem(this.ugdFamilyHistory.Rows[0], false);
                    }
                    iCareUtilities.SetUGGroupByFormat(this.ugdFamilyHistory);
                    // Clears the reload flag so the next refresh reuses this data unless Tag is
                    // set again.
                    this.ugdFamilyHistory.Tag = null;
                }
                //
                // Refresh Last Measurements
                //
               if (this.ugdLastMeasurements.DataSource == null || this.ugdLastMeasurements.Tag != null)
                {
                    
                    string rpcName = "BQI PATIENT LAST MEASURES^" + patDFN;
                    DataTable dtLastMeasurements = this.DocManager.RPMSDataTable(rpcName, "LastMeasurements");
                    // The table is added again each time this block runs, so any earlier
                    // LastMeasurements table is removed first.
                    if (this.m_dsPatientView.Tables.IndexOf("LastMeasurements") != -1)
                    {
                        this.m_dsPatientView.Tables.Remove("LastMeasurements");
                    }
                    this.m_dsPatientView.Tables.Add(dtLastMeasurements.Copy());
                    this.ugdLastMeasurements.DataSource = this.m_dsPatientView.Tables["LastMeasurements"];
                    iCareUtilities.SetUGDisplayFormats(this.ugdLastMeasurements);
                    this.ugdLastMeasurements.Selected.Rows.Clear();
                    if (this.ugdLastMeasurements.Rows.Count > 0)
                    {
                        this.ugdLastMeasurements.Rows[0].Activate();
                        this.ugdLastMeasurements.Rows[0].Selected = true;
                        ((ISelectionManager)this.ugdLastMeasurements).SetPivotItem(this.ugdLastMeasurements.Rows[0], false);
                    }
                    iCareUtilities.SetUGGroupByFormat(this.ugdLastMeasurements);
                    // VALUE gets a custom sort comparer in place of the grid's default comparison
                    // of its values.
                    this.ugdLastMeasurements.DisplayLayout.Bands[0].Columns["VALUE"].SortComparer = new PCCMeasurementSortComparer();
                }
                //
                // Refresh Routine Events
                //
                if (this.ugdLastRoutineEvents.DataSource == null || this.ugdLastRoutineEvents.Tag != null)
                {
                   
                    // Routine events follow the same remove, re-add and bind steps as the last
                    // measurements above.
                    string rpcName = "BQI GET PATIENT ROUTINE EVENTS^" + patDFN;
                    DataTable rptLastRoutineEvents = this.DocManager.RPMSDataTable(rpcName, "PatLastRoutineEvents");
                    if (this.m_dsPatientView.Tables.IndexOf("PatLastRoutineEvents") != -1)
                    {
                        this.m_dsPatientView.Tables.Remove("PatLastRoutineEvents");
                    }
                    this.m_dsPatientView.Tables.Add(rptLastRoutineEvents.Copy());
                    this.ugdLastRoutineEvents.DataSource = this.m_dsPatientView.Tables["PatLastRoutineEvents"];
                    iCareUtilities.SetUGDisplayFormats(this.ugdLastRoutineEvents);
                    this.ugdLastRoutineEvents.Rows.Band.SortedColumns.Clear();
                    // Sorts ascending by CATEGORY, then by LASTROUT within each category. No
                    // group-by flag is passed here, unlike the diagnosis-tag grid.
                    this.ugdLastRoutineEvents.Rows.Band.SortedColumns.Add("CATEGORY", false);
                    this.ugdLastRoutineEvents.Rows.Band.SortedColumns.Add("LASTROUT", false);
                    iCareUtilities.SetUGGroupByFormat(this.ugdLastRoutineEvents);
                    this.ugdLastRoutineEvents.Selected.Rows.Clear();
                    if (this.ugdLastRoutineEvents.Rows.Count > 0)
                    {
                        this.ugdLastRoutineEvents.Rows[0].Activate();
                        this.ugdLastRoutineEvents.Rows[0].Selected = true;
                        ((ISelectionManager)this.ugdLastRoutineEvents).SetPivotItem(this.ugdLastRoutineEvents.Rows[0], false);
                    }
                }
            }
            finally
            {
                // The tab Tag is read again before it is cleared below, so layout is resumed only
                // when it was suspended at the top.
                if (this.utcPatientView.Tabs["Patient Snapshot"].Tag != null)
                {
                    this.utpcSnapshot.ResumeLayout(true);
                    this.pnlPatientSnapshot_Fill_Panel.ResumeLayout(true);
                    this.splSnapShot.ResumeLayout(true);
                    this.splSnapShotLeftCol.ResumeLayout(true);
                    this.splSnapShotLeftColTop.ResumeLayout(true);
                    this.uegbSnapDiagTags.ResumeLayout(true);
                    this.uegbpSnapDiagTagsPanel.ResumeLayout(true);
                    this.uegbFamilyHistory.ResumeLayout(true);
                    this.uegbpFamilyHistoryPanel.ResumeLayout(true);
                    this.uegbReproductiveFactors.ResumeLayout(true);
                    this.uegbpReproductiveFactors.ResumeLayout(true);
                    this.splSnapShotRightCol.ResumeLayout(true);
                    this.uegbLastMeasurements.ResumeLayout(true);
                    this.uegbpLastMeasurements.ResumeLayout(true);
                    this.uegbLastRoutineEvents.ResumeLayout(true);
                    this.uegbpLastRoutineEventsPanel.ResumeLayout(true);
                }
                // Clearing the tab Tag means later refreshes skip the suspend, expand and resume
                // steps until something sets the Tag again.
                this.utcPatientView.Tabs["Patient Snapshot"].Tag = null;
            }

        }

        /// <summary>
        /// The first call, with the combo unbound, only binds the register list and hides the
        /// register tools. Later calls refresh the selected sub-tab and then the toolbar.
        /// </summary>
        private void RefreshRegisters()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (this.cboRegisters.DataSource == null)
                {
                    if (this.m_dsPatientView.Tables.IndexOf("CareMgmtGroups") == -1)
                    {
                        // A copy of the global table is added, so the sort set on its DefaultView
                        // affects only this form's copy.
                        this.m_dsPatientView.Tables.Add(iCareUtilities.RPMSGetGlobalTable("CareMgmtGroups", false).Copy());
                        this.m_dsPatientView.Tables["CareMgmtGroups"].DefaultView.Sort = "LAYOUT";
                    }
                    this.cboRegisters.DisplayMember = "LAYOUT";
                    this.cboRegisters.ValueMember = "IEN";
                    // Tag holds "Initializing" only while DataSource and SelectedIndex are set,
                    // the two steps here that can raise selection events.
                    this.cboRegisters.Tag = "Initializing";
                    this.cboRegisters.DataSource = this.m_dsPatientView.Tables["CareMgmtGroups"].DefaultView;
                    // Index -1 leaves no register chosen after binding.
                    this.cboRegisters.SelectedIndex = -1;
                    this.cboRegisters.Tag = null;
                    // The main toolbar's register tools are disabled and hidden while no register
                    // is chosen.
                    this.utbmPatientMain.Tools["RegMain"].SharedProps.Enabled = false;
                    this.utbmPatientMain.Tools["RegMain"].SharedProps.Visible = false;
                    this.utbmPatientMain.Tools["RegReminders"].SharedProps.Enabled = false;
                    this.utbmPatientMain.Tools["RegReminders"].SharedProps.Visible = false;

                }
                else
                {
                    // The selected sub-tab's key picks the refresh; any key other than Main or
                    // Reminders refreshes nothing but the toolbar.
                    string regTab = this.utcRegisters.SelectedTab.Key.ToString();
                    switch (regTab)
                    {
                        case "Main":
                            this.RefreshRegisterMain();
                            break;
                        case "Reminders":
                            this.RefreshRegReminders();
                            break;
                        default:
                            //Ignore
                            break;
                    }
                    // The toolbar is refreshed after the tab content on every call once the combo
                    // is bound.
                    this.RefreshRegisterToolbar();
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Nothing changes when no register is chosen. Otherwise the header text and the Add Tag
        /// and Accept tools in both toolbars are set from the register's associated diagnosis tag.
        /// </summary>
        private void RefreshRegisterToolbar()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (this.cboRegisters.SelectedIndex != -1)
                {
                    DataRowView currRegister = (DataRowView)this.cboRegisters.SelectedItem;
                    // The tag lookup uses the REGISTER column of the selected row, not the combo's
                    // IEN value member.
                    string registerIEN = currRegister["REGISTER"].ToString();
                    string diagCatInfo = this.GetAssocDxTagInfo(registerIEN);
                    char[] sep = { '^' };
                    // The info must split into at least four caret fields (description, IEN,
                    // status, problem IEN); fewer fields throw here. "Tag^12^^" gives description
                    // "Tag" with an empty status.
                    string[] arrDiagCatInfo = diagCatInfo.Split(sep);
                    string catDesc = arrDiagCatInfo[0];
                    string catIEN = arrDiagCatInfo[1];
                    string catStatus = arrDiagCatInfo[2];
                    string catProblemIEN = arrDiagCatInfo[3];
                    string regTagStatus = String.Empty;
                    // An empty description means the register has no associated tag. The tools are
                    // then left as they were and the header is set to an empty string.
                    if (catDesc.Length > 0)
                    {
                        // Both tools are made visible but disabled, and then at most one is
                        // enabled by the status test below.
                        this.utbmRegisters.Tools["Add Tag"].SharedProps.Visible = true;
                        this.utbmRegisters.Tools["Accept"].SharedProps.Visible = true;
                        this.utbmRegisters.Tools["Add Tag"].SharedProps.Enabled = false;
                        this.utbmRegisters.Tools["Accept"].SharedProps.Enabled = false;
                        this.utbmPatientMain.Tools["RegAddTag"].SharedProps.Visible = true;
                        this.utbmPatientMain.Tools["RegAcceptTag"].SharedProps.Visible = true;
                        this.utbmPatientMain.Tools["RegAddTag"].SharedProps.Enabled = false;
                        this.utbmPatientMain.Tools["RegAcceptTag"].SharedProps.Enabled = false;
                        // A non-empty status means the patient already has the tag, so only Accept
                        // can apply; an empty status means the tag is missing, so only Add Tag is
                        // enabled.
                        if (catStatus.Length > 0)
                        {
                            regTagStatus = "Patient has an associated " + catDesc + " tag with a status of " + catStatus;
                            // Any status other than ACCEPTED enables Accept in both toolbars.
                            if (catStatus != "ACCEPTED")
                            {
                                this.utbmRegisters.Tools["Accept"].SharedProps.Enabled = true;
                                this.utbmPatientMain.Tools["RegAcceptTag"].SharedProps.Enabled = true;                        
                            }
                        }
                        else
                        {
                            regTagStatus = "Patient does not have an associated " + catDesc + " tag";
                            this.utbmRegisters.Tools["Add Tag"].SharedProps.Enabled = true;
                            this.utbmPatientMain.Tools["RegAddTag"].SharedProps.Enabled = true;
                        }
                    }
                    // The header shows the tag message, or an empty string when the register has
                    // no associated tag.
                    this.ulblRegistersHeader.Text = regTagStatus;
                }
            }
            finally
            {
            }
        }
      
#endregion
    }
}
