/*
 * Lays out and saves the column and sort settings for the panel's patient grids, and opens patient
 * records from selected grid rows. RefreshViewColLayout reads the PatientList layout's delimited
 * column and sort strings, hides every grid column, then shows and orders the listed ones and
 * reapplies sorting. It then calls UpdateColOrder and UpdateSortOrder to write the grid's actual
 * state back into the matching layout. Those two methods and CurrentLayoutType map a grid to a
 * ViewLayoutType by its control name, and use the register combo's selection for the register
 * grid. Column and sort lists are stored as strings joined with the U+001D character. The open
 * methods hold new windows to a limit of ten, run a sensitive-patient check, and reuse an existing
 * patient view when one is found.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;

namespace GalvoZa.iCare
{
    public partial class DPanelView : Form
    {
        /// <summary>
        /// Rebuilds the patient grid's visible columns and sort order from the PatientList layout
        /// and keeps the "Layout" status panel text in step with it. Returns at once when there is
        /// no patient list; because that return is inside the try, the finally block still resets
        /// the cursor.
        /// </summary>
        private void RefreshViewColLayout()
        {
            try
            {
                if (Panel.PatientList == null)
                    return;
                Cursor.Current = Cursors.WaitCursor;

                // The flag is read before the order is written back, so it can be reassigned at
                // the end.
                bool bLayoutIsDirty = false; // this layout may be dirty, save here
                
                // Splitting an empty string gives a one-element array holding "". With no
                // PatientList layout, every loop below sees only that empty entry and skips it.
                string[] Cols = "".Split('\u001D');
                string[] ColsSort = "".Split('\u001D');
                string[] ColsSortDir = "".Split('\u001D');

                foreach (PnlLayout PL in Panel.Layouts)
                {
                    if (PL.LayoutType == ViewLayoutType.PatientList)
                    {
                        Cols = PL.ColumnOrder.Split('\u001D');
                        ColsSort = PL.SortOrder.Split('\u001D');
                        ColsSortDir = PL.SortDir.Split('\u001D');
                        bLayoutIsDirty = PL.IsLayoutDirty; // this layout may be dirty
                        // Status text shows "edited" when the layout is dirty. Otherwise it shows
                        // the template name, or "Customized" when the template name is empty.
                        if (PL.IsLayoutDirty)
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized (edited)";
                        else
                        {
                            if (PL.TemplateName.Length > 0)
                                ustsPanelView.Panels["Layout"].Text = "Current Layout: " + PL.TemplateName;
                            else
                                ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized";
                        }
                        break;
                    }
                }

                // Every column is hidden first, so only the flag indicator and the codes listed in
                // the layout end up visible.
                foreach (UltraGridColumn UGC in ugdPatients.Rows.Band.Columns)
                {
                    UGC.Hidden = true;
                }

                // Running visible position. Each shown column takes the next value, so a shown
                // flag indicator gets position 0 and the listed columns follow in layout order.
                int colIndex = 0;

                // always show the flag indicator
                if (ShowFlagIndicator())
                {
                    // The indicator is shown, placed first and fixed only when ShowFlagIndicator
                    // finds flag preferences. Otherwise the else branch unfixes it while it stays
                    // hidden.
                    ugdPatients.Rows.Band.Columns["FLAG_INDICATOR"].Hidden = false;
                    ugdPatients.Rows.Band.Columns["FLAG_INDICATOR"].Header.VisiblePosition = colIndex++;
                    ugdPatients.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = true;
                }
                else
                {
                    // make sure it's not fixed
                    ugdPatients.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = false;
                }
                // Each code is checked against the data table's columns. A code missing from the
                // table raises a message box and takes no position.
                foreach (string PtCode in Cols)       // show only columns in the customized view
                {
                    if (PtCode.Length > 0)
                    {
                        if (Panel.PatientList.Columns.IndexOf(PtCode) != -1)
                        {
                            UltraGridColumn UGC = ugdPatients.Rows.Band.Columns[PtCode];
                            UGC.Hidden = false;
                            // The caption is replaced by the display name only when the header has
                            // no image, so image headers keep their picture. The width comes from
                            // the configured size only when that size is positive.
                            string colName = iCareUtilities.PtCodetoDisplayName(PtCode);
                            int colSize = iCareUtilities.PtCodetoColSize(PtCode);
                            if (colName.Length > 0)
                            {
                                if (UGC.Header.Appearance.Image == null)
                                {
                                    UGC.Header.Caption = colName;
                                }
                            }
                            if (colSize > 0)
                                UGC.Width = colSize;
                            // DateTime columns get the date-time display format only when their
                            // width is exactly 125 after the sizing step above.
                            if (UGC.DataType == typeof(System.DateTime)){
                                if(UGC.Width == 125)
                                    UGC.Format = iCareUtilities.DateTimeDispFormat();
                            }
                            // These three columns are sized to the content of their visible rows,
                            // but never narrower than half the configured size. With colSize 200,
                            // an autosized width of 80 is raised to 100.
                            if(PtCode == "PN" || PtCode == "DPCP" || PtCode == "LVDN"){
                                UGC.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows, false);
                                if(colSize > 0)
                                    if(UGC.Width < colSize / 2)
                                        UGC.Width = colSize / 2;
                            }
                            UGC.Header.VisiblePosition = colIndex++;
                        }
                        else
                        {
                            // The message names the missing column by its display name, and the
                            // loop goes on to the next code.
                            string colDesc = iCareUtilities.PtCodetoDisplayName(PtCode);
                            MessageBox.Show(this, "The column, " + colDesc + ", could not be found in the dataset.", "Missing Column", MessageBoxButtons.OK);
                        }
                    }
                }
                // This must run after every position is set, because UpdateColOrder reads Hidden
                // and VisiblePosition back from the grid.
                UpdateColOrder(ugdPatients);        // sync the layout with the grid


                // and the same for the sorting order
                ugdPatients.Rows.Band.ResetSortedColumns();
                // Sort codes are paired with directions by index: "A" sorts ascending and any
                // other value sorts descending. The index advances only when a column is actually
                // added to the sort.
                int index = 0;
                foreach (string colName in ColsSort)
                {
                    if (colName.Length > 0)
                    {
                        if (ugdPatients.Rows.Band.Columns.Exists(colName))
                        {
                            bool bDescending = false;
                            if (ColsSortDir[index] != "A")
                                bDescending = true;
                            ugdPatients.Rows.Band.SortedColumns.Add(colName, bDescending);
                            index++;
                        }
                    }
                }
                // This reads back SortedColumns, so the layout keeps only the sorts that were
                // really applied to the band.
                UpdateSortOrder(ugdPatients);        // sync the layout with the grid

                // The dirty flag read at the start is reassigned here. Whatever the ColumnOrder
                // and SortOrder writes above did to it, the layout ends with the same flag it had
                // before the refresh, and the status text is set again from that value.
                foreach (PnlLayout PL in Panel.Layouts)
                {
                    if (PL.LayoutType == ViewLayoutType.PatientList)
                    {
                        PL.IsLayoutDirty = bLayoutIsDirty;
                        if (PL.IsLayoutDirty)
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized (edited)";
                        else
                        {
                            if (PL.TemplateName.Length > 0)
                                ustsPanelView.Panels["Layout"].Text = "Current Layout: " + PL.TemplateName;
                            else
                                ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized";
                        }
                        break;
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true when at least one row of the flag-preference table has a non-empty PARMS
        /// value; an empty table gives false. The table is fetched again on every call.
        /// </summary>
        private bool ShowFlagIndicator()
        {
            bool bShow = false;
            const string strGetFlagPrefs = "BQI GET FLAG PREFS";

            DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strGetFlagPrefs, "tmp_UserFlagPrefs");
            foreach (DataRow dr in dt.Rows)
            {
                if ((iCareUtilities.RowToValStr(dr,"PARMS") != ""))
                {
                    bShow = true;
                    break;
                }
            }

            return bShow;
        }

        /// <summary>
        /// Sets FLAG_INDICATOR to "Y" or "" on every patient-list row whose DFN matches. It writes
        /// only when the stored value differs from the new one.
        /// </summary>
        public void UpdateFlagIndbyDFN(string strDFN, bool bPatHasFlags)
        {
            if (Panel.PatientList != null)
            {
                foreach (DataRow dr in Panel.PatientList.Rows)
                {
                    if (iCareUtilities.RowToValStr(dr, "DFN") == strDFN)
                    {
                        if (iCareUtilities.RowToValStr(dr, "FLAG_INDICATOR") != (bPatHasFlags ? "Y" : ""))
                        {
                            // The row state is captured before the write, because assigning a
                            // value moves an Unchanged row to Modified. Deleted rows are skipped,
                            // since ADO.NET does not allow their values to be assigned.
                            DataRowState ptState = dr.RowState;
                            // handle unchanged and deleted rows differently unchanged doesn't allow detached state.
                            if (ptState != DataRowState.Deleted)
                            {
                                dr["FLAG_INDICATOR"] = (bPatHasFlags ? "Y" : "");
                                // For a row that was Unchanged, AcceptChanges after the write
                                // returns it to Unchanged, so the flag update does not leave the
                                // row counted as edited. Added and Modified rows keep their state,
                                // and an Added row that reports Unchanged is marked Added again.
                                switch (ptState)
                                {
                                    case DataRowState.Added:
                                        if (dr.RowState == DataRowState.Unchanged)
                                            dr.SetAdded();
                                        break;
                                    case DataRowState.Modified:
                                        break;
                                    case DataRowState.Unchanged:
                                        dr.AcceptChanges();
                                        break;
                                    case DataRowState.Detached | DataRowState.Unchanged:
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            if (ugdAlerts.DataSource != null)
            {
                DataTable dt = null;
                dt = (DataTable)ugdGPRA.DataSource;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (iCareUtilities.RowToValStr(dr, "DFN") == strDFN)
                        {
                            if (iCareUtilities.RowToValStr(dr, "FLAG_INDICATOR") != (bPatHasFlags ? "Y" : ""))
                            {
                                dr["FLAG_INDICATOR"] = (bPatHasFlags ? "Y" : "");
                            }
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Builds Panel.ColumnOrder from the patient grid. Each visible column other than
        /// FLAG_INDICATOR goes into the array slot equal to its VisiblePosition, then the non-null
        /// slots are joined with U+001D in position order. Unlike UpdateColOrder, this writes to
        /// the panel itself rather than to a layout.
        /// </summary>
        private void UpdatePanelColOrder()
        {
            // The array is sized to the column count, so every visible position must be less than
            // the number of columns in the band.
            string[] Cols = new string[ugdPatients.Rows.Band.Columns.Count];

            foreach (UltraGridColumn UGC in ugdPatients.Rows.Band.Columns)
            {
                if (!UGC.Hidden && UGC.Key != "FLAG_INDICATOR")
                {
                    Cols[UGC.Header.VisiblePosition] = UGC.Key.ToString();
                }
            }
            string strCol = "";
            string strTmpCol = String.Empty;

            for(int i = 0; i <= Cols.GetUpperBound(0); i++){
                strTmpCol = Cols[i];
                if(strTmpCol != null)
                {
                    if(strCol == "")
                        strCol = strTmpCol;
                    else
                        strCol = strCol + '\u001D' + strTmpCol;
                }
            }
            Panel.ColumnOrder = strCol;
        }

        /// <summary>
        /// Uses the same slot-and-join as UpdatePanelColOrder, but for any grid, and stores the
        /// result in the first layout whose type matches that grid. ugdPatients, ugdReminders and
        /// ugdGPRA map directly; ugdRegisterMain maps by the register selected in cboRegisters.
        /// </summary>
        private void UpdateColOrder(UltraGrid ugd)
        {
            string[] Cols = new string[ugd.Rows.Band.Columns.Count];       // 0 based index

            foreach (UltraGridColumn UGC in ugd.Rows.Band.Columns)
            {
                if (!UGC.Hidden && UGC.Key != "FLAG_INDICATOR")
                {
                    Cols[UGC.Header.VisiblePosition] = UGC.Key.ToString();
                }
            }
            string strCol = "";
            string strTmpCol  = String.Empty;

            for(int i = 0; i <= (Cols.GetUpperBound(0)); i++){
                strTmpCol = Cols[i];
                if(strTmpCol != null)
                {
                    if(strCol == "")
                        strCol = strTmpCol;
                    else
                        strCol = strCol + '\u001D' + strTmpCol;
                }
            }

            // Any other grid name, or a register other than the two named, leaves the type
            // Unknown. In that case only a layout whose type is Unknown would receive the order.
            ViewLayoutType LayoutType = ViewLayoutType.Unknown;
            switch (ugd.Name)
            {
                case "ugdPatients":
                    LayoutType = ViewLayoutType.PatientList;
                    break;
                case "ugdReminders":
                    LayoutType = ViewLayoutType.Reminders;
                    break;
                case "ugdGPRA":
                    LayoutType = ViewLayoutType.GPRA;
                    break;
                case "ugdRegisterMain":
                    // With no combo selection, the register name stays empty and falls to the
                    // default case.
                    DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
                    string strRegisterName = String.Empty;
                    if(drv != null)
                        strRegisterName = iCareUtilities.RowToValStr(drv.Row,"REGISTER");
                    switch (strRegisterName)
                    {
                        case "Asthma" :
                            LayoutType = ViewLayoutType.Asthma;
                            break;
                        case "HIV Management System":
                            LayoutType = ViewLayoutType.HMSRegister;
                            break;
                        default:
                            break;
                    }             
                    break;
                default:
                    break;
            }

            // Only the first matching layout is updated; when none matches, nothing is stored.
            foreach (PnlLayout PL in Panel.Layouts)
            {
                if (PL.LayoutType == LayoutType)
                {
                    PL.ColumnOrder = strCol;
                    break;
                }
            }
        }

        /// <summary>
        /// Builds Panel.SortOrder and Panel.SortDir from the patient grid's sorted columns in sort
        /// order, skipping FLAG_INDICATOR. The two strings stay aligned entry for entry.
        /// </summary>
        private void UpdatePanelSortOrder()
        {
            string strCol = "";
            string strDir = "";
            foreach (UltraGridColumn UGC in ugdPatients.Rows.Band.SortedColumns)
            {
                if (UGC.Key.ToString() != "FLAG_INDICATOR")
                {
                    if (strCol == "")
                        strCol = UGC.Key.ToString();
                    else
                        strCol = strCol + '\u001D' + UGC.Key.ToString();
                    string strTmpDir = "A";
                    // A "Descending" sort indicator gives "D"; any other indicator value gives
                    // "A".
                    if (UGC.SortIndicator.ToString() == "Descending")
                        strTmpDir = "D";
                    if (strDir == "")
                        strDir = strTmpDir;
                    else
                        strDir = strDir + '\u001D' + strTmpDir;
                }
            }
            Panel.SortOrder = strCol;
            Panel.SortDir = strDir;

        }

        private void UpdateSortOrder(UltraGrid ugd)
        {
            string strCol = "";
            string strDir = "";

            foreach (UltraGridColumn UGC in ugd.Rows.Band.SortedColumns)
            {
                if (UGC.Key.ToString() != "FLAG_INDICATOR")
                {
                    if (strCol == "")
                        strCol = UGC.Key.ToString();
                    else
                        strCol = strCol + '\u001D' + UGC.Key.ToString();
                    string strTmpDir = "A";
                    if (UGC.SortIndicator.ToString() == "Descending")
                        strTmpDir = "D";
                    if (strDir == "")
                        strDir = strTmpDir;
                    else
                        strDir = strDir + '\u001D' + strTmpDir;
                }
            }

            ViewLayoutType LayoutType = ViewLayoutType.Unknown;
            switch (ugd.Name)
            {
                case "ugdPatients":
                    LayoutType = ViewLayoutType.PatientList;
                    break;
                case "ugdReminders":
                    LayoutType = ViewLayoutType.Reminders;
                    break;
                case "ugdGPRA":
                    LayoutType = ViewLayoutType.GPRA;
                    break;
                case "ugdRegisterMain":
                    DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
                    string strRegisterName = String.Empty;
                    if(drv != null)
                        strRegisterName = iCareUtilities.RowToValStr(drv.Row,"REGISTER");
                    switch (strRegisterName)
                    {
                        case "Asthma" :
                            LayoutType = ViewLayoutType.Asthma;
                            break;
                        case "HIV Management System":
                            LayoutType = ViewLayoutType.HMSRegister;
                            break;
                        default:
                            break;
                    }             
                    break;
                default:
                    break;
            }

            // Only the first layout of the matching type receives both strings.
            foreach (PnlLayout PL in Panel.Layouts)
            {
                if (PL.LayoutType == LayoutType)
                {
                    PL.SortOrder = strCol;
                    PL.SortDir = strDir;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the layout type for a grid, using the same name and register mapping that
        /// UpdateColOrder and UpdateSortOrder apply inline. Unmatched grids or registers give
        /// Unknown.
        /// </summary>
        private ViewLayoutType CurrentLayoutType(UltraGrid ugd)
        {
            ViewLayoutType LayoutType = ViewLayoutType.Unknown;

            switch (ugd.Name)
            {
                case "ugdPatients":
                    LayoutType = ViewLayoutType.PatientList;
                    break;
                case "ugdReminders":
                    LayoutType = ViewLayoutType.Reminders;
                    break;
                case "ugdGPRA":
                    LayoutType = ViewLayoutType.GPRA;
                    break;
                case "ugdRegisterMain":
                    DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
                    string strRegisterName = string.Empty;
                    if (drv != null) strRegisterName = iCareUtilities.RowToValStr(drv.Row, "REGISTER");
                    switch (strRegisterName)
                    {
                        case "Asthma":
                            LayoutType = ViewLayoutType.Asthma;
                            break;
                        case "HIV Management System":
                            LayoutType = ViewLayoutType.HMSRegister;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }

            return LayoutType;
        }

        /// <summary>
        /// Opens or brings forward a patient view for each selected row of the patient grid. It
        /// first counts rows without an open view to enforce the ten-window limit, and asks for
        /// confirmation when more than five rows are selected. It then handles each row in turn
        /// under lockOpenPanel.
        /// </summary>
        private void OpenSelectedPatients()         // used for main patient list view only
        {
            Cursor.Current = Cursors.WaitCursor;
            // Only rows without an existing view are counted, so selecting patients who are
            // already open does not reach the limit.
            int newOpenCount = 0;
            foreach (UltraGridRow UGR in ugdPatients.Selected.Rows)
            {
                int iDFN = iCareUtilities.UGCToInt(UGR, "DFN");
                DPatientView PtView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);
                if (PtView == null)
                {
                    newOpenCount++;
                }
            }

            // The lock serializes this work with other code that locks lockOpenPanel. The finally
            // block resets the cursor on every return inside it.
            lock (lockOpenPanel)
            {
                try
                {
                    // More than 10 new records are refused outright. The message reports the total
                    // selected count, not the count of new records.
                    if (newOpenCount > 10)
                    {
                        MessageBox.Show("You have selected " + ugdPatients.Selected.Rows.Count.ToString(iCareUtilities.IntegerDispFormat()) + " patients to open.\n\niCare is limited to 10 open patient records.");
                        return;
                    }
                    // The confirmation threshold counts all selected rows, including those already
                    // open.
                    if (ugdPatients.Selected.Rows.Count > 5)
                    {
                        if (MessageBox.Show(this, "You have selected " + ugdPatients.Selected.Rows.Count.ToString(iCareUtilities.IntegerDispFormat()) + " patients to open.\nDo you wish to continue?", "RPMS iCare", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (UltraGridRow UGR in ugdPatients.Selected.Rows)
                    {
                        int iDFN = iCareUtilities.UGCToInt(UGR, "DFN");
                        DPatientView PtView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);
                        string strInitTab = string.Empty;
                        // The grid element under the mouse pointer is found from screen
                        // coordinates. If it belongs to the GPRM column, the patient opens on the
                        // "Patient GPRA" tab. This check runs for each row, using the pointer's
                        // position at that moment.
                        Infragistics.Win.UIElement ugdUIE = ugdPatients.DisplayLayout.UIElement.ElementFromPoint(ugdPatients.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y)));                                            // get element from point (absolute coordinate point)
                        if (ugdUIE != null)
                        {
                            UltraGridColumn UGC = (UltraGridColumn)ugdUIE.GetContext(typeof(UltraGridColumn), true);
                            if (UGC != null)
                            {
                                if (UGC.Key == "GPRM")
                                    strInitTab = "Patient GPRA";
                            }
                        }

                        if (PtView == null)
                        {
                            // The cap is checked again for each patient against the views already
                            // open. Reaching it returns, so the remaining selected rows are not
                            // opened.
                            if (iCareDocumentManager.Current.Patient_views.Count >= 10)   // restricts the user from having more than 10 patient view windows open at once
                            {
                                MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
                                return;
                            }
                            // A row with "Y" in SENS_FLAG must pass SensitivePatientCheck. When
                            // the check fails, that row is skipped and the loop moves on.
                            if (iCareUtilities.UGCToStr(UGR, "SENS_FLAG") == "Y")
                            {
                                if (!iCareUtilities.SensitivePatientCheck(iDFN, iCareUtilities.UGCToStr(UGR, "PN"), iCareUtilities.UGCToStr(UGR, "HRN")))
                                    continue;
                            }

                            // A new document is built and loaded for the DFN before the view is
                            // constructed. The initial tab is passed to the view only when one was
                            // chosen.
                            PtDocument PtDoc = new PtDocument(iDFN);

                            PtDoc.Load(iDFN);

                            if (strInitTab == String.Empty)
                            {
                                PtView = new DPatientView(iCareDocumentManager.Current, PtDoc, false);    
                            }
                            else
                            {
                                PtView = new DPatientView(iCareDocumentManager.Current, PtDoc, strInitTab, false);
                            }

                            PtView.InitializeForm();
                        }
                        else
                        {
                            // A view that is already open gets the chosen tab selected, then is
                            // shown, raised and activated.
                            if (strInitTab != String.Empty)
                            {
                                PtView.utcPatientView.Tabs[strInitTab].Selected = true;
                            }
                            PtView.Show();
                            PtView.BringToFront();
                            PtView.Activate();
                        }
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// General version for any source grid. It picks the starting tab from the grid's name and
        /// leaves creation of the view to DiCareMain.OpenPatient, instead of building the document
        /// and view here. The counting, limits, confirmation and sensitive check match the
        /// patient-grid version.
        /// </summary>
        private void OpenSelectedPatients(UltraGrid ugdSource)
        {
            Cursor.Current = Cursors.WaitCursor;
            int newOpenCount = 0;
            foreach (UltraGridRow UGR in ugdSource.Selected.Rows)
            {
                int iDFN = iCareUtilities.UGCToInt(UGR, "DFN");
                DPatientView PtView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);
                if (PtView == null)
                {
                    newOpenCount++;
                }
            }

            lock (lockOpenPanel)
            {
                try
                {
                    if (newOpenCount > 10)
                    {
                        MessageBox.Show("You have selected " + ugdSource.Selected.Rows.Count.ToString(iCareUtilities.IntegerDispFormat()) + " patients to open.\n\niCare is limited to 10 open patient records.");
                        return;
                    }
                    if (ugdSource.Selected.Rows.Count > 5)
                    {
                        if (MessageBox.Show(this, "You have selected " + ugdSource.Selected.Rows.Count.ToString(iCareUtilities.IntegerDispFormat()) + " patients to open.\nDo you wish to continue?", "RPMS iCare", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (UltraGridRow UGR in ugdSource.Selected.Rows)
                    {
                        int iDFN = iCareUtilities.UGCToInt(UGR, "DFN");
                        DPatientView PtView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);
                        string strInitTabName = string.Empty;
                        string strInitTabKey = string.Empty;

                        string strInitRegRemCode = string.Empty;
                        // The patient-name column defaults to PN. The alerts and diagnostic-tags
                        // grids use PATIENT_NAME, and that column's value is what
                        // SensitivePatientCheck receives.
                        string strNameCol = "PN";

                        switch (ugdSource.Name)
                        {
                            case "ugdAlerts":
                                strInitTabName = "Alerts";
                                strNameCol = "PATIENT_NAME";
                                break;
                            case "ugdReminders":
                                strInitTabName = "Reminders";
                                break;
                            case "ugdGPRA":
                                strInitTabName = "Patient GPRA";
                                break;
                            // Register grids also pass the selected register's IEN, along with the
                            // tab key Main or Reminders. This relies on cboRegisters having a
                            // selection whenever the source is a register grid.
                            case "ugdRegisterMain":
                                strInitTabName = "Registers";
                                strInitTabKey = "Main";
                                DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
                                strInitRegRemCode = drv["IEN"].ToString();
                                break;
                            case "ugdRegisterReminders":
                                strInitTabName = "Registers";
                                strInitTabKey = "Reminders";
                                drv = (DataRowView)cboRegisters.SelectedItem;
                                strInitRegRemCode = drv["IEN"].ToString();
                                break;
                            case "ugdDiagnosticTags":
                                strInitTabName = "Diagnostic Tags";
                                strNameCol = "PATIENT_NAME";
                                break;
                            default:
                                break;
                        }

                        if (PtView == null)
                        {
                            if (iCareDocumentManager.Current.Patient_views.Count >= 10)   // restricts the user from having more than 10 patient view windows open at once
                            {
                                MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
                                return;
                            }
                            if (iCareUtilities.UGCToStr(UGR, "SENS_FLAG") == "Y")
                            {
                                if (!iCareUtilities.SensitivePatientCheck(iDFN, iCareUtilities.UGCToStr(UGR, strNameCol), iCareUtilities.UGCToStr(UGR, "HRN")))
                                    continue;
                            }

                            // The OpenPatient overload is chosen by which values were set: none, a
                            // tab name alone, or a tab name with a register code and key.
                            if (strInitTabName == string.Empty)
                            {
                                iCareDocumentManager.DiCareMain.OpenPatient(iDFN);
                            }
                            else
                            {
                                if (strInitRegRemCode == string.Empty)
                                {
                                    iCareDocumentManager.DiCareMain.OpenPatient(iDFN, strInitTabName);
                                }
                                else
                                {
                                    iCareDocumentManager.DiCareMain.OpenPatient(iDFN, strInitTabName, strInitRegRemCode, strInitTabKey);
                                }
                            }
                        }
                        else
                        {
                            if (strInitTabName != string.Empty)
                            {
                                PtView.utcPatientView.Tabs[strInitTabName].Selected = true;
                            }
                            PtView.Show();
                            PtView.BringToFront();
                            PtView.Activate();
                        }
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Opens patient views from the alerts grid with no lock, no up-front count and no
        /// confirmation. Here the sensitive check runs before the ten-view cap. A new view gets a
        /// document built from the row's PATIENT_NAME and HRN, with no Load call before
        /// InitializeForm.
        /// </summary>
        private void OpenSelectedFlagPatients()
        {
            foreach (UltraGridRow UGR in ugdAlerts.Selected.Rows)
            {
                int iDFN = iCareUtilities.UGCToInt(UGR, "DFN");

                if (iCareUtilities.UGCToStr(UGR, "SENS_FLAG") == "Y")
                {
                    if (!iCareUtilities.SensitivePatientCheck(iDFN, iCareUtilities.UGCToStr(UGR, "PATIENT_NAME"), iCareUtilities.UGCToStr(UGR, "HRN")))
                        continue;
                }

                if (iCareDocumentManager.Current.Patient_views.Count >= 10)   // restricts the user from having more than 10 patient view windows open at once
                {
                    MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
                    return;
                }
                DPatientView PtView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);
                if (PtView == null)
                {
                    string PatName = iCareUtilities.UGCToStr(UGR, "PATIENT_NAME");
                    string HRN = iCareUtilities.UGCToStr(UGR, "HRN");

                    PtDocument PtDoc = new PtDocument(iDFN);
                    PtDoc.PatientName = PatName;
                    PtDoc.HRN = HRN;
                    PtView = new DPatientView(iCareDocumentManager.Current, PtDoc, false);

                    PtView.InitializeForm();
                }
                else
                {
                    // An existing view is only activated here, without Show or BringToFront.
                    PtView.Activate();
                }
            }
        }
    }
}
