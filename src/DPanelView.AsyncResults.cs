/*
 * Finishes the three background loads of this patient panel form: GPRA, Reminders and Diagnostic
 * Tags. Each handler takes a finished DataTable and the layout dirty flag as it was before the
 * load, and first calls SetControlStatusDuringLoad with false. It then swaps the table into
 * m_dsPanelView under a fixed name, binds it to its grid and attaches comparers. The GPRA and
 * Reminders handlers apply the saved column order and sort from Panel.Layouts, while Diagnostic
 * Tags uses a fixed patient-name sort. Every handler takes a one-time DesignTime snapshot of the
 * grid layout, selects the first row and fills a header with a last-run date fetched through
 * DocManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;

namespace GalvoZa.iCare
{   
    public partial class DPanelView : Form
    {
        #region Parameter & Property Declarations
        
        #endregion
        #region Accessor Procedure Declarations
        /// <summary>
        /// Plain auto-property; none of the three handlers below reads or writes it.
        /// </summary>
        public object DataSource { get; set; }

        #endregion
        #region Private Procedure Declarations

        //=============================================================================
        // CALLED BY THREADPOOL WHEN A BACKGROUND PROCESS COMPLETES
        // ACCESSORS:   NA
        // NOTES:       PROC MUST ALWAYS CALL SetControlStausDuringLoad
        //              TO PERFORM ANY OF ITS AFFORMENTIONED FUNCTIONS
        // DEPENDENCIES:SetControlStausDuringLoad() PRIVATE PROC
        //=============================================================================
        #region AsyncGPRAProcessComplete
        private void AsyncGPRAProcessComplete(DataTable dtTarget, bool bOrigDirtyFlagValue)
        {
            // Clears the load status for "GPRA" before any table or grid work starts.
            SetControlStatusDuringLoad(false, "GPRA");
            // A DataSet refuses two tables with the same name, so a table left from an earlier
            // load is removed before the new one is added under that name.
            if (m_dsPanelView.Tables.IndexOf("tmp_GPRADetail") != -1) m_dsPanelView.Tables.Remove("tmp_GPRADetail");
            // The incoming table is renamed and handed to the DataSet; a DataTable can belong to
            // only one DataSet, so Add throws if dtTarget already belongs to another.
            dtTarget.TableName = "tmp_GPRADetail";
            m_dsPanelView.Tables.Add(dtTarget);
            // The elapsed time around the DataSource assignment is written to the debug log as a
            // TimeSpan; binding is the step where the grid builds its columns and rows.
            DateTime dtStart = DateTime.Now;
            ugdGPRA.DataSource = m_dsPanelView.Tables["tmp_GPRADetail"];
            iCareUtilities.UpdateDebugLogText("Setting ugdGPRA.DataSource duration was " + DateTime.Now.Subtract(dtStart));
            // Tag is set to "Loaded" only once the grid has been bound to the new table.
            ugdGPRA.Tag = "Loaded";
            // Row counts are taken from the freshly bound grid, so they reflect this load.
            iCareUtilities.UpdateStatusBarRowCounts(ugdGPRA, ustsPanelView);
            iCareUtilities.SetUGDisplayFormats(ugdGPRA);


            // AGE gets custom comparers only when the bound data has that column; sorting and
            // filtering on it then go through AgeSortComparer and AgeFilterComparer instead of the
            // default value comparison.
            if (ugdGPRA.DisplayLayout.Bands[0].Columns.Exists("AGE"))
            {
                ugdGPRA.DisplayLayout.Bands[0].Columns["AGE"].SortComparer =
                    new AgeSortComparer();
                ugdGPRA.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer =
                   new AgeFilterComparer();
            }
            // A copy of the shared column-names table is keyed on CODE so Rows.Find can look up a
            // row by a grid column's Key; setting the key on the copy leaves the shared table
            // unchanged.
            DataTable dtCols = iCareUtilities.RPMSGetGlobalTable("GPRAColumnNames", false).Copy();
            DataColumn dcPrimaryKey = dtCols.Columns["CODE"];
            DataColumn[] dcPrimaryKeyArray = new DataColumn[1];
            dcPrimaryKeyArray[0] = dcPrimaryKey;
            dtCols.PrimaryKey = dcPrimaryKeyArray;

            // Per-column comparers are attached only when m_dsPanelView holds no table named
            // GPRAColumnNames; dtCols itself is not added to the DataSet here.
            if (m_dsPanelView.Tables.IndexOf("GPRAColumnNames") == -1)
            {
                foreach(UltraGridColumn c in ugdGPRA.Rows.Band.Columns) {
                    // Find returns null for a column with no matching CODE row; such columns, and
                    // any whose EXCEPT value is not "C", keep their default comparers. Example: a
                    // column keyed X whose row has EXCEPT "C" gets ColumnSortComparer("X").
                    var drCol = dtCols.Rows.Find(c.Key);
                    if ((drCol != null) &&
                        (drCol["EXCEPT"].ToString() == "C"))
                    {
                        ugdGPRA.DisplayLayout.Bands[0].Columns[c.Key].SortComparer =
                            new ColumnSortComparer(c.Key);
                        ugdGPRA.DisplayLayout.Bands[0].Columns[c.Key].RowFilterComparer =
                            new ColumnFilterComparer();
                    }
                }
            }

            // Splitting an empty string yields one empty entry, so if no GPRA layout is found the
            // loops below see only "" and skip it, leaving all columns hidden except possibly
            // FLAG_INDICATOR and no sort applied.
            string[] viewArray = "".Split((char)29);
            string[] sortOrderArray = "".Split((char)29);
            string[] sortDirArray = "".Split((char)29);

            // The first layout of type GPRA supplies the column order, sort columns and sort
            // directions, each a list delimited by character 29; the break ignores any later GPRA
            // layouts.
            foreach (PnlLayout layout in Panel.Layouts)
            {
                if (layout.LayoutType == ViewLayoutType.GPRA)
                {
                    viewArray = layout.ColumnOrder.Split((char)29);
                    sortOrderArray = layout.SortOrder.Split((char)29);
                    sortDirArray = layout.SortDir.Split((char)29);

                    //Setting the status bar...
                    if (layout.IsLayoutDirty)
                        ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized (edited)";
                    else
                    {
                        // A clean layout shows its template name, or "Customized" when the name is
                        // empty.
                        if (layout.TemplateName.Length > 0)
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: " +
                                layout.TemplateName;
                        else
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized";
                    }
                    break;
                }
            }


            // Every column is hidden first; only the flag indicator and the columns named in the
            // saved order are shown again below, so columns absent from the layout stay hidden.
            foreach (UltraGridColumn ugcReset in ugdGPRA.Rows.Band.Columns)
            {
                ugcReset.Hidden = true;
            }



            // iVisiblePosition counts shown columns in order; when the flag indicator is shown it
            // takes position 0 and is fixed, so it does not scroll horizontally.
            int iVisiblePosition = 0;
            if (ShowFlagIndicator() == true)
            {
                ugdGPRA.Rows.Band.Columns["FLAG_INDICATOR"].Hidden = false;
                ugdGPRA.Rows.Band.Columns["FLAG_INDICATOR"].Header.VisiblePosition = iVisiblePosition++;
                ugdGPRA.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = true;
            }
            else
            {
                // FLAG_INDICATOR is indexed directly in both branches, so the bound table is
                // expected to contain it.
                ugdGPRA.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = false;
            }

            // Names in the saved order that are empty or missing from the grid are skipped without
            // taking a position, so positions stay consecutive. Example: with the flag shown and
            // order "PN","ZZ","AGE" where ZZ is absent, PN gets 1 and AGE gets 2.
            foreach (string sView in viewArray)
            {
                if (sView.Length > 0)
                {
                    if (ugdGPRA.Rows.Band.Columns.Exists(sView))
                    {
                        UltraGridColumn ugc = ugdGPRA.Rows.Band.Columns[sView];
                        ugc.Hidden = false;
                        string sDisplayName = iCareUtilities.GPRACodetoDisplayName(sView);
                        int iColSize = iCareUtilities.GPRACodetoColSize(sView);
                        // The caption is replaced only when a display name exists and the header
                        // has no image, so image headers keep their caption.
                        if (sDisplayName.Length > 0)
                        {
                            if(ugc.Header.Appearance.Image == null) {
                                ugc.Header.Caption = sDisplayName;
                            }
                        }
                        if (iColSize > 0)
                            ugc.Width = iColSize;
                        // The date format is applied only when the width ends up exactly 125,
                        // checked after any configured size has been set; other DateTime columns
                        // keep their existing format.
                        if (ugc.DataType == typeof(DateTime) && ugc.Width == 125)
                        {
                            ugc.Format = iCareUtilities.DateTimeDispFormat();
                        }
                        // For PN, DPCP and LVDN the width is fitted to the visible rows, then
                        // raised to at least half the configured size by integer division.
                        // Example: configured 200 and fitted 60 gives 100; fitted 140 stays 140.
                        if (sView == "PN" || sView == "DPCP" || sView =="LVDN")
                        {
                            ugc.PerformAutoResize(PerformAutoSizeType.VisibleRows, false);
                            if (iColSize > 0)
                            {
                                if (ugc.Width < iColSize / 2) ugc.Width = iColSize / 2;
                            }
                        }
                        ugc.Header.VisiblePosition = iVisiblePosition++;
                    }
                }
            }
            UpdateColOrder(ugdGPRA);
            // Existing sorts are cleared so that only the saved sort columns apply.
            ugdGPRA.Rows.Band.ResetSortedColumns();
            int iSPos = 0;
            // iSPos advances for every nonempty sort name, even one missing from the grid, so it
            // stays aligned with the direction list; empty entries do not advance it. Any
            // direction other than "A" sorts descending. Example: "PN","AGE" with "A","D" sorts PN
            // ascending, then AGE descending.
            foreach (string sSortColumn in sortOrderArray)
            {
                if (sSortColumn != "")
                {
                    if (ugdGPRA.Rows.Band.Columns.Exists(sSortColumn))
                    {
                        bool bSortDesc = false;
                        if (sortDirArray[iSPos] != "A") bSortDesc = true;
                        ugdGPRA.Rows.Band.SortedColumns.Add(sSortColumn, bSortDesc);
                    }
                    iSPos++;
                }
            }


            UpdateSortOrder(ugdGPRA);
            // The DesignTime snapshot is taken only the first time; later loads keep that first
            // copy, which already includes the view applied during the first load.
            if (!ugdGPRA.Layouts.Exists("DesignTime"))
            {
                ugdGPRA.Layouts.Add("DesignTime");
                ugdGPRA.Layouts["DesignTime"].Load(ugdGPRA.DisplayLayout, PropertyCategories.All);
            }
            //Finished Setting the View
            //=========================

            //Restore the Dirty Flag to what it was
            foreach (PnlLayout layout in Panel.Layouts)
            {
                // This second pass sets the GPRA layout's dirty flag back to the value passed in
                // and rewrites the label from it, so the label ends up matching the restored flag
                // rather than the value read in the first pass.
                if (layout.LayoutType == ViewLayoutType.GPRA)
                {
                    layout.IsLayoutDirty = bOrigDirtyFlagValue;
                    if (layout.IsLayoutDirty)
                        ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized (edited)";
                    else
                    {
                        if (layout.TemplateName.Length > 0)
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: " +
                                layout.TemplateName;
                        else
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized";
                    }
                    break;
                }
            }
            // The first row is activated and selected only when rows exist; SetPivotItem makes it
            // the anchor for later range selections.
            ugdGPRA.Selected.Rows.Clear();
            if (ugdGPRA.Rows.Count > 0)
            {
                ugdGPRA.Rows[0].Activate();
                ugdGPRA.Rows[0].Selected = true;
                ((ISelectionManager)ugdGPRA).SetPivotItem(ugdGPRA.Rows[0], false);
            }

            // The command string goes to DocManager.RPMSDataTable, which returns its result as a
            // table named tmp_GPRARun.
            string sSQLGetGPRARunDate = "BQI GET LAST GPRA RUN";
            
            DataTable dtGPRARunDate = DocManager.RPMSDataTable(sSQLGetGPRARunDate, "tmp_GPRARun");
            string sGPRALastRunDate;
            string sGPRADataVersion;
            // The date and version are shown only for exactly one row whose
            // LAST_UPDATE_START_DATETIME is not DateTime.MinValue; zero or several rows fall back
            // to placeholder text for both.
            if (dtGPRARunDate.Rows.Count == 1 &&
                iCareUtilities.RowToValDT(dtGPRARunDate.Rows[0],"LAST_UPDATE_START_DATETIME") != DateTime.MinValue)
            {
                sGPRALastRunDate = iCareUtilities.RowToValDT(dtGPRARunDate.Rows[0], 
                    "LAST_UPDATE_START_DATETIME").ToString(iCareUtilities.DateTimeDispFormat());
                sGPRADataVersion = iCareUtilities.RowToValStr(dtGPRARunDate.Rows[0], 
                    "CURRENT_GPRA_YEAR").ToString();
            }
            else {
                sGPRALastRunDate = "{Not Available}";
                sGPRADataVersion = "{Unknown Version}";
            }
            lblGPRAHeader.Text = "";
            tftNatlMeasures.Text = "National Performance Measures data  from  CRS " +
                sGPRADataVersion + " current as of:  " + sGPRALastRunDate;
            // The run-date table is only read here, so it is disposed once the header text is
            // built.
            dtGPRARunDate.Dispose();

        }
        #endregion

        #region AsyncRemindersProcessComplete
        /// <summary>
        /// Follows the GPRA flow, adding a DFN primary key, a row filter, per-column filter
        /// comparers and hidden header tips. Everything runs inside try, so dmb is disposed and the
        /// cursor reset even when a step throws.
        /// </summary>
        private void AsyncRemindersProcessComplete(DataTable dtTarget, bool bOrigDirtyFlagValue)
        {
            try
            {
                SetControlStatusDuringLoad(false, "Reminders");

                if (m_dsPanelView.Tables.IndexOf("tmp_Reminders") != -1)
                    m_dsPanelView.Tables.Remove("tmp_Reminders");

                // DFN becomes the primary key only when the column is present; setting a primary
                // key throws if that column holds duplicate or null values, and the exception
                // passes through the finally block.
                if (dtTarget.Columns.Contains("DFN"))
                {
                    DataColumn dcPrimaryKey = dtTarget.Columns["DFN"];
                    DataColumn[] dcPrimaryKeyArray = new DataColumn[1];
                    dcPrimaryKeyArray[0] = dcPrimaryKey;
                    dtTarget.PrimaryKey = dcPrimaryKeyArray;
                }
                
                dtTarget.TableName = "tmp_Reminders";
                m_dsPanelView.Tables.Add(dtTarget);

                // The filter is set on DefaultView and the grid is bound to that view, so rows
                // with a null PN stay in the table but are not displayed.
                m_dsPanelView.Tables[
                    "tmp_Reminders"].DefaultView.RowFilter =
                    "PN IS NOT NULL";
                DateTime dtStart = DateTime.Now;
                ugdReminders.DataSource =
                m_dsPanelView.Tables["tmp_Reminders"].DefaultView;
                iCareUtilities.UpdateDebugLogText("Setting ugdReminders.DataSource duration was " + DateTime.Now.Subtract(dtStart));
                ugdReminders.Tag = "Loaded";

                iCareUtilities.UpdateStatusBarRowCounts(ugdReminders, ustsPanelView);

                iCareUtilities.SetUGDisplayFormats(ugdReminders);
                if (ugdReminders.DisplayLayout.Bands[0].Columns.Exists("AGE"))
                {
                    ugdReminders.DisplayLayout.Bands[0].Columns["AGE"].SortComparer =
                        new AgeSortComparer();
                    ugdReminders.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer =
                       new AgeFilterComparer();
                }

                // Header tooltips are hidden for the whole grid.
                ugdReminders.DisplayLayout.Override.TipStyleHeader = TipStyle.Hide;

                string sColumnOrder = "";
                // As in the GPRA handler, the empty split leaves a single "" entry when no
                // Reminders layout exists, so nothing is shown or sorted from it.
                string[] viewArray = sColumnOrder.Split((char)29);
                string[] sortOrderArray = "".Split((char)29);
                string[] sortDirArray = "".Split((char)29);

                foreach (PnlLayout layout in Panel.Layouts)
                {
                    if (layout.LayoutType == ViewLayoutType.Reminders)
                    {
                        viewArray = layout.ColumnOrder.Split((char)29);
                        sortOrderArray = layout.SortOrder.Split((char)29);
                        sortDirArray = layout.SortDir.Split((char)29);

                        // Unlike the GPRA handler, the dirty flag is restored already in this
                        // first pass; the later pass repeats it.
                        layout.IsLayoutDirty = bOrigDirtyFlagValue;
                        if (layout.IsLayoutDirty)
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized (edited)";
                        else
                        {
                            if (layout.TemplateName.Length > 0)
                                ustsPanelView.Panels["Layout"].Text = "Current Layout: " +
                                    layout.TemplateName;
                            else
                                ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized";
                        }
                        break;
                    }
                }

                foreach (UltraGridColumn ugcReset in ugdReminders.Rows.Band.Columns)
                {
                    ugcReset.Hidden = true;
                }
                int iVisiblePosition = 0;
                if (ShowFlagIndicator() == true)
                {
                    ugdReminders.Rows.Band.Columns["FLAG_INDICATOR"].Hidden = false;
                    ugdReminders.Rows.Band.Columns["FLAG_INDICATOR"].Header.VisiblePosition = iVisiblePosition++;
                    ugdReminders.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = true;
                }
                else
                {
                    ugdReminders.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = false;
                }

                // The CODE-keyed copy is used inside the column loop below to look up each shown
                // column's TYPE.
                DataTable dtCols = iCareUtilities.RPMSGetGlobalTable("RemindersColumnNames", false).Copy();
                DataColumn dcColsPrimaryKey = dtCols.Columns["CODE"];
                DataColumn[] dcColsPrimaryKeyArray = new DataColumn[1];
                dcColsPrimaryKeyArray[0] = dcColsPrimaryKey;
                dtCols.PrimaryKey = dcColsPrimaryKeyArray;

                foreach (string sView in viewArray)
                {
                    if (sView.Length > 0)
                    {
                        if (ugdReminders.Rows.Band.Columns.Exists(sView))
                        {
                            UltraGridColumn ugc = ugdReminders.Rows.Band.Columns[sView];
                            ugc.Hidden = false;
                            string sDisplayName = iCareUtilities.ReminderCodetoDisplayName(sView);
                            int iColSize = iCareUtilities.ReminderCodetoColSize(sView);
                            if (sDisplayName.Length > 0)
                            {
                                if (ugc.Header.Appearance.Image == null)
                                {
                                    ugc.Header.Caption = sDisplayName;
                                    // The tooltip is cleared together with the caption, and only
                                    // for headers that have no image.
                                    ugc.Header.ToolTipText = null;
                                }
                            }
                            if (iColSize > 0) ugc.Width = iColSize;
                            if (ugc.DataType == typeof(DateTime) && ugc.Width == 125)
                            {
                                ugc.Format = iCareUtilities.DateTimeDispFormat();
                            }
                            if (sView == "PN" || sView == "DPCP" || sView == "LVDN")
                            {
                                ugc.PerformAutoResize(PerformAutoSizeType.VisibleRows, false);
                                if (iColSize > 0)
                                {
                                    if (ugc.Width < iColSize / 2) ugc.Width = iColSize / 2;
                                }
                            }
                            
                            ugc.Header.VisiblePosition = iVisiblePosition++;

                            // Columns whose TYPE is anything other than "Patient" filter through
                            // ReminderFilterComparer; patient columns keep the default filter
                            // comparison.
                            if (
                                (iCareUtilities.RowToValStr( dtCols.Rows.Find(sView), "TYPE") != "Patient") 
                                )
                            {
                                ugc.RowFilterComparer =
                                   new ReminderFilterComparer();
                            }
                        }
                    }
                }
                UpdateColOrder(ugdReminders);
                ugdReminders.Rows.Band.ResetSortedColumns();
                int iSPos = 0;
                foreach(string sSortColumn in sortOrderArray) {
                    // The same alignment rule as GPRA applies: only nonempty names advance iSPos,
                    // which indexes sortDirArray, and any direction other than "A" means
                    // descending.
                    if (sSortColumn.Length > 0)
                    {
                        if (ugdReminders.Rows.Band.Columns.Exists(sSortColumn))
                        {
                            bool bSortDesc = false;
                            if (sortDirArray[iSPos] != "A") bSortDesc = true;
                            ugdReminders.Rows.Band.SortedColumns.Add(
                                sSortColumn, bSortDesc);
                        }
                        iSPos++;
                    }
                }

                UpdateSortOrder(ugdReminders);
                // The snapshot is taken only on the first load of this grid.
                if (!ugdReminders.Layouts.Exists("DesignTime"))
                {
                    ugdReminders.Layouts.Add("DesignTime");
                    ugdReminders.Layouts["DesignTime"].Load(ugdReminders.DisplayLayout, PropertyCategories.All);
                }

                

                //Finished Setting the View
                //=========================

                //Restore the Dirty Flag to what it was
                foreach (PnlLayout layout in Panel.Layouts)
                {
                    if (layout.LayoutType == ViewLayoutType.Reminders)
                    {
                        layout.IsLayoutDirty = bOrigDirtyFlagValue;
                        if (layout.IsLayoutDirty)
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized (edited)";
                        else
                        {
                            if (layout.TemplateName.Length > 0)
                                ustsPanelView.Panels["Layout"].Text = "Current Layout: " +
                                    layout.TemplateName;
                            else
                                ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized";
                        }
                        break;
                    }
                }

                // Selection is reset to the first row only when the filtered view has rows.
                ugdReminders.Selected.Rows.Clear();
                if (ugdReminders.Rows.Count > 0)
                {
                    ugdReminders.Rows[0].Activate();
                    ugdReminders.Rows[0].Selected = true;
                    ((ISelectionManager)ugdReminders).SetPivotItem(ugdReminders.Rows[0], false);
                }
                string sSQLGetRemindersRunDate = "BQI GET LAST REMINDER RUN";
                
                DataTable dtRemindersRunDate = DocManager.RPMSDataTable(sSQLGetRemindersRunDate, 
                    "tmp_RemindersRun");
                string sRemindersLastRunDate= "{Not Available}";
                // Only a single row with a LAST_RUN_START_DATETIME other than MinValue replaces
                // the placeholder; unlike GPRA, no version is shown.
                if (dtRemindersRunDate.Rows.Count == 1 &&
                    iCareUtilities.RowToValDT(dtRemindersRunDate.Rows[0],"LAST_RUN_START_DATETIME") != DateTime.MinValue)
                {
                    sRemindersLastRunDate = iCareUtilities.RowToValDT(dtRemindersRunDate.Rows[0], 
                        "LAST_RUN_START_DATETIME").ToString(iCareUtilities.DateTimeDispFormat());
                }
                
                ulblRemindersHeader.Text = "";
                tftReminders.Text = "Reminders data current as of:  " + sRemindersLastRunDate;
            }
            finally
            {
                // dmb is a form-level object released here whichever way the method exits;
                // disposal is skipped when it is null.
                if (dmb != null) {
                    dmb.Dispose();
                }
                // The cursor returns to the default on both normal exit and exception.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region AsyncDXCatProcessComplete
        /// <summary>
        /// A simpler variant with no saved layout, comparers only for AGE and a fixed sort by
        /// patient name.
        /// </summary>
        private void AsyncDXCatProcessComplete(DataTable dtTarget, bool bOrigDirtyFlagValue)
        {
            SetControlStatusDuringLoad(false, "Diagnostic Tags");
            // dtDXCat refers to the same object as dtTarget, so renaming dtTarget renames the
            // table being added.
            DataTable dtDXCat = dtTarget;

            if (m_dsPanelView.Tables.IndexOf("PanelDxCats") != -1) m_dsPanelView.Tables.Remove("PanelDxCats");

            dtTarget.TableName = "PanelDxCats";
            m_dsPanelView.Tables.Add(dtDXCat);

            DateTime dtStart = DateTime.Now;
            ugdDiagnosticTags.DataSource =
                m_dsPanelView.Tables["PanelDxCats"];
            iCareUtilities.UpdateDebugLogText("Setting ugdDiagnosticTags.DataSource duration was " + DateTime.Now.Subtract(dtStart));

            ugdDiagnosticTags.Tag = "Loaded";
            iCareUtilities.UpdateStatusBarRowCounts(ugdDiagnosticTags, ustsPanelView);
            iCareUtilities.SetUGDisplayFormats(ugdDiagnosticTags);

            if (ugdDiagnosticTags.DisplayLayout.Bands[0].Columns.Exists("AGE"))
            {
                ugdDiagnosticTags.DisplayLayout.Bands[0].Columns["AGE"].SortComparer =
                    new AgeSortComparer();
                ugdDiagnosticTags.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer =
                   new AgeFilterComparer();
            }
            // Only columns that are already visible are auto-sized from the visible rows;
            // visibility is whatever the columns hold after binding and formatting.
            foreach (UltraGridColumn ugc in ugdDiagnosticTags.DisplayLayout.Bands[0].Columns)
            {
                if (!ugc.Hidden)
                {
                    ugc.PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
                }
            }
            // Any prior sort is replaced by PATIENT_NAME ascending, where false means not
            // descending; this Add is not checked with Exists as the saved sorts are in the other
            // handlers.
            ugdDiagnosticTags.Rows.Band.ResetSortedColumns();
            ugdDiagnosticTags.Rows.Band.SortedColumns.Add("PATIENT_NAME", false);

            // The snapshot is taken once, on the first load of this grid.
            if (!ugdDiagnosticTags.Layouts.Exists("DesignTime"))
            {
                ugdDiagnosticTags.Layouts.Add("DesignTime");
                ugdDiagnosticTags.Layouts["DesignTime"].Load(ugdDiagnosticTags.DisplayLayout, PropertyCategories.All);
            }
            // The first row is selected and made the pivot only when rows exist.
            ugdDiagnosticTags.Selected.Rows.Clear();
            if (ugdDiagnosticTags.Rows.Count > 0)
            {
                ugdDiagnosticTags.Rows[0].Activate();
                ugdDiagnosticTags.Rows[0].Selected = true;
                ((ISelectionManager)ugdDiagnosticTags).SetPivotItem(ugdDiagnosticTags.Rows[0], false);
            }
            string sSQLGetDxTagsRunDate = "BQI GET LAST DX CAT RUN";
            DataTable dtDxTagsRunDate = DocManager.RPMSDataTable(sSQLGetDxTagsRunDate, "tmp_DxTagsRun");
            string sDxTagsLastRunDate = "{Not Available}";
            // The date is shown only when the query returns exactly one row whose
            // LAST_UPDATE_DATETIME is not MinValue; otherwise "{Not Available}" stays.
            if (dtDxTagsRunDate.Rows.Count == 1 &&
                iCareUtilities.RowToValDT(dtDxTagsRunDate.Rows[0], "LAST_UPDATE_DATETIME") != DateTime.MinValue)
            {
                sDxTagsLastRunDate = iCareUtilities.RowToValDT(dtDxTagsRunDate.Rows[0], 
                    "LAST_UPDATE_DATETIME").ToString(iCareUtilities.DateTimeDispFormat());
            }
            
            ulblDiagnosticTagsHeader.Text = "";
            tftDiagTags.Text = "Diagnostic Tags data current as of:  " + sDxTagsLastRunDate;

        }

        #endregion
        #endregion

    }
}
