/*
 * Supports the patient record window's tabs. It sets up the grid toolbars and finds the grid or
 * report text of the active tab. It also loads each tab's grid from server requests when needed.
 * Each loader runs only while its grid has no data source or a non-null Tag. It copies the result
 * into the shared m_dsPatientView dataset under a fixed table name, binds the grid, selects the
 * first row and saves the layout as DesignTime. Flag actions and family history reassignment send
 * one change request per row, then patch the bound rows or reload the grid, and GraphIt turns PCC
 * measurement rows into the three tables a chart window takes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    public partial class DPatientView
    {
        /// <summary>
        /// Sets up a grid toolbar's print header, export title and initials. The tab grids show
        /// Reset View and Refresh, the glossary tabs also Glossary; their clicks go to
        /// ugdt_ToolClick. Cover sheet toolbars keep themselves at the right edge of their box.
        /// </summary>
        private void InitUltraGridToolbar(ultraGridToolbar ugdt, string strHeaderText, bool bAutoPositioning, bool bShowReset, bool bShowRefresh, bool bShowGlossary)
        {
            // Splits a "LAST,FIRST" user name at the comma. For "ABC,DEF" the parts are "ABC" and
            // "DEF", so the initials become "D" and then "DA". With no comma, or a blank first
            // name, only the last-name letter is used.
            string[] strNames = iCareDocumentManager.Current.ConnectInfo.UserName.Split(',');
            string strInitials = strNames.Length > 1 && strNames[1].Trim().Length > 0 ? strNames[1].Trim().Substring(0, 1) : string.Empty;
            // An empty last-name part adds nothing, so the initials may end up as one letter or
            // empty.
            if (strNames[0].Length > 0) strInitials += strNames[0].Substring(0, 1);

            // Every grid printed from this toolbar gets a bold 14-point centered header holding
            // the header text, landscape pages and a preview zoomed to page width.
            ugdt.PrintDocument.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
            ugdt.PrintDocument.Header.Appearance.FontData.SizeInPoints = 14;
            ugdt.PrintDocument.FitWidthToPages = 0;
            ugdt.PrintDocument.ColumnClipMode = ColumnClipMode.Default;
            ugdt.PrintDocument.Header.TextCenter = strHeaderText;
            ugdt.PrintDocument.DefaultPageSettings.Landscape = true;
            ugdt.PrintPreview.PreviewSettings.ZoomMode = Infragistics.Win.Printing.ZoomMode.PageWidth;
            ugdt.UserInitials = strInitials;
            ugdt.ExcelExportDocumentTitle = strHeaderText;
            ugdt.IsAutoPositioning = bAutoPositioning;
            // Each shown tool widens the toolbar, so all three calls come before MoveToDefaultPos.
            ShowGridToolbarTool(ugdt, "Reset View", bShowReset);
            ShowGridToolbarTool(ugdt, "Refresh", bShowRefresh);
            ShowGridToolbarTool(ugdt, "Glossary", bShowGlossary);
            ugdt.MoveToDefaultPos();
            // The handler is attached on every call, so a toolbar set up twice would raise
            // ugdt_ToolClick twice per click. Each toolbar must pass through here only once.
            ugdt.ultraToolbarManager.ToolClick += this.ugdt_ToolClick;
        }

        private static void ShowGridToolbarTool(ultraGridToolbar ugdt, string strKey, bool bShow)
        {
            // Only turns tools on. A false flag leaves the tool in whatever state the toolbar
            // already has.
            if (!bShow) return;
            ugdt.ultraToolbarManager.Tools[strKey].SharedProps.Enabled = true;
            ugdt.ultraToolbarManager.Tools[strKey].SharedProps.Visible = true;
            // Each shown tool adds 23 pixels of width. Showing Reset View, Refresh and Glossary
            // widens a toolbar by 69.
            ugdt.Width = ugdt.Width + 23;
        }

        /// <summary>
        /// The grid toolbar of the active tab. On the cover sheet and snapshot it is the toolbar
        /// of the grid that has the focus. Null when the tab shows no grid.
        /// </summary>
        private ultraGridToolbar GetActiveugtb()
        {
            // The switch keys are the tab Key strings. A key that matches no case, or a Registers
            // tab on any sub-tab but Reminders, yields null, so callers must handle null.
            if (this.utcPatientView.ActiveTab == null) return null;
            switch (this.utcPatientView.ActiveTab.Key)
            {
                // The cover sheet shows several grids at once, so the toolbar is picked by which
                // grid has the focus. With the focus elsewhere the result is null.
                case "Cover Sheet":
                    return FocusedGridToolbar(this.ugdtRecentVisits, this.ugdtSchedAppts, this.ugdtProviders, this.ugdtInsurance,
                        this.ugdtPanels, this.ugdtRegisters);
                case "Patient Snapshot":
                    return FocusedGridToolbar(this.ugdtSnapDiagTags, this.ugdtFamilyHistory, this.ugdtReproductiveFactors,
                        this.ugdtLastMeasurements, this.ugdtLastRoutineEvents);
                case "Alerts":
                    return this.ugdtAlerts;
                case "Reminders":
                    return this.ugdtReminders;
                case "Treatment Prompts":
                    return this.ugdtTxPrompts;
                case "Patient GPRA":
                    return this.ugdtGPRA;
                case "Referrals":
                    return this.ugdtRefs;
                case "Problems":
                    return this.ugdtProblemList2;
                case "PCC":
                    return this.ugdtPCC;
                case "Diagnostic Tags":
                    return this.ugdtDxTagFactors;
                case "Family History":
                    return this.ugdtFamilyHistoryTab;
                case "Documents":
                    return this.ugdtDocuments;
                case "Registers":
                    if (this.utcRegisters.ActiveTab != null && this.utcRegisters.ActiveTab.Key == "Reminders") return this.ugdtRegReminders;
                    break;
            }
            return null;
        }

        private static ultraGridToolbar FocusedGridToolbar(params ultraGridToolbar[] ugdts)
        {
            // Toolbars are checked in the order passed and the first focused grid wins. Toolbars
            // with no bound grid are skipped.
            foreach (ultraGridToolbar ugdt in ugdts)
            {
                if (ugdt.ultraGridBinding != null && ugdt.ultraGridBinding.Focused) return ugdt;
            }
            return null;
        }

        /// <summary>
        /// The report text of the active tab: the summary/supplement text, or the register text
        /// while the register's Main tab shows it. Null otherwise.
        /// </summary>
        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl GetActivertbp()
        {
            if (this.utcPatientView.ActiveTab == null) return null;
            switch (this.utcPatientView.ActiveTab.Key)
            {
                case "Summ/Supp":
                    return this.rtbpGenReports;
                case "Registers":
                    // The register text is returned only while its box is visible. Otherwise the
                    // Main tab yields null like any other.
                    if (this.utcRegisters.ActiveTab != null && this.utcRegisters.ActiveTab.Key == "Main" && this.rtbpRegMain.Visible)
                        return this.rtbpRegMain;
                    break;
            }
            return null;
        }

        /// <summary>
        /// Hides ("Clear") or shows ("Show") the selected flags on the server, swaps status and
        /// action in the flag table, and moves the selection to the next unselected row when the
        /// changed rows leave the filtered view.
        /// </summary>
        public void ActUponSelectedFlag(string strAction)
        {
            // Nothing happens with no selection, or before the Alerts table has been loaded into
            // the dataset.
            if (this.ugdAlerts.Selected.Rows.Count == 0 || this.m_dsPatientView.Tables.IndexOf("Alerts") == -1)
                return;

            // Clone copies only the schema, and the selected rows are imported into it. The loop
            // below therefore walks a detached copy while the bound Alerts rows, and with them the
            // grid's selection, change.
            DataTable tblSelectedFlags = this.m_dsPatientView.Tables["Alerts"].Clone();
            foreach (UltraGridRow ugr in this.ugdAlerts.Selected.Rows)
            {
                tblSelectedFlags.ImportRow(((DataRowView)ugr.ListObject).Row);
            }

            // The row to select afterwards: the first unselected sibling below the last selected
            // row, else the first one above it.
            UltraGridRow ugrLast = this.ugdAlerts.Selected.Rows[this.ugdAlerts.Selected.Rows.Count - 1];
            UltraGridRow sibRow = ugrLast.GetSibling(SiblingRow.Next);
            while (sibRow != null && sibRow.Selected) sibRow = sibRow.GetSibling(SiblingRow.Next);
            // When no unselected row lies below, the search walks upward instead. sibRow stays
            // null if every sibling is selected. The search runs before any change because changed
            // rows may leave the filtered view.
            if (sibRow == null)
            {
                sibRow = ugrLast.GetSibling(SiblingRow.Previous);
                while (sibRow != null && sibRow.Selected) sibRow = sibRow.GetSibling(SiblingRow.Previous);
            }

            // bSelectFlag stays true only if every selected row passes the action check and the
            // server reports success for it.
            bool bSelectFlag = true;
            foreach (DataRow dr in tblSelectedFlags.Rows)
            {
                int iFlagTypeIEN = iCareUtilities.RowToValInt(dr, "FLAG_DEF_IEN");
                int iFlagIEN = iCareUtilities.RowToValInt(dr, "FLAG_IEN");
                int iDFN = iCareUtilities.RowToValInt(dr, "DFN");
                string strOldAction = iCareUtilities.RowToValStr(dr, "FLAG_ACTION");
                string strOldStatus = iCareUtilities.RowToValStr(dr, "FLAG_STATUS");

                // A row is skipped when its offered action does not match the request. Clear needs
                // a current action of "H", Show needs "S", and a row with no action takes neither.
                if (strOldAction == "" || (strAction == "Clear" && strOldAction != "H") || (strAction == "Show" && strOldAction != "S"))
                {
                    bSelectFlag = false;
                    continue;
                }

                // The request joins flag type, flag, patient and the row's current action with
                // carets, for example "BQI UPDATE FLAGS^12^3^456^H".
                string strRPCString = "BQI UPDATE FLAGS^" + iFlagTypeIEN.ToString() + "^" + iFlagIEN.ToString() + "^" + iDFN.ToString() + "^" + strOldAction;
                DataTable dtRetFlagInfo = iCareDocumentManager.Current.RPMSDataTable(strRPCString, "FlagAction");
                // Success is a first result row whose RESULT is 1. An empty table or any other
                // value counts as failure and leaves the row unchanged.
                if (dtRetFlagInfo.Rows.Count > 0 && iCareUtilities.RowToValInt(dtRetFlagInfo.Rows[0], "RESULT") == 1)
                {
                    // Every Alerts row with the same flag type, flag and patient is updated, not
                    // just the selected one, so duplicate rows stay in step.
                    foreach (DataRow row in this.m_dsPatientView.Tables["Alerts"].Rows)
                    {
                        if (iFlagTypeIEN == iCareUtilities.RowToValInt(row, "FLAG_DEF_IEN") &&
                            iFlagIEN == iCareUtilities.RowToValInt(row, "FLAG_IEN") &&
                            iDFN == iCareUtilities.RowToValInt(row, "DFN"))
                        {
                            row.BeginEdit();
                            // Status and action swap. A row with status "S" and action "H" becomes
                            // status "H" with action "S", so the next action offered is the
                            // reverse of the one just done.
                            row["FLAG_STATUS"] = strOldAction;
                            row["FLAG_ACTION"] = strOldStatus;
                            row.EndEdit();
                        }
                    }
                    // The session flags are updated once for each successful change, using the
                    // requested action name rather than the letter.
                    iCareDocumentManager.Current.RefreshSessionFlags(iFlagTypeIEN.ToString(), iFlagIEN.ToString(), iDFN.ToString(), strAction);
                }
                else
                {
                    bSelectFlag = false;
                }
            }

            // The selection moves only when every row succeeded and a view other than "A" is
            // chosen. With "A", or no choice, the changed rows stay selected.
            if (bSelectFlag && this.cboFlagView.SelectedValue != null && this.cboFlagView.SelectedValue.ToString() != "A")
            {
                this.ugdAlerts.Selected.Rows.Clear();
                if (sibRow != null)
                {
                    // Selecting, activating and pivoting on the saved sibling mirrors
                    // SelectFirstRow. If no unselected sibling existed, the grid is left with no
                    // selection.
                    sibRow.Selected = true;
                    sibRow.Activate();
                    ((ISelectionManager)this.ugdAlerts).SetPivotItem(sibRow, false);
                }
            }

            // Both toolbars that carry flag buttons re-read the selection, since a swapped action
            // changes whether Clear or Show applies. The status bar counts follow the possibly
            // refiltered rows.
            iCareUtilities.EnableFlagActions(this.ugdAlerts, this.utbmFlags);
            iCareUtilities.EnableFlagActions(this.ugdAlerts, this.utbmPatientMain);
            iCareUtilities.UpdateStatusBarRowCounts(this.ugdAlerts, this.ustsFlags);
        }

        /// <summary>
        /// Binds a timeframe box to the relative past timeframes with its handler off, so binding
        /// and the default choice (the code given) do not start loads of their own.
        /// </summary>
        private void BindPastTimeframes(ComboBox cbo, EventHandler handler, string strCode)
        {
            // The timeframe list is fetched once and kept in the dataset, and later combos reuse
            // it.
            if (this.m_dsPatientView.Tables.IndexOf("RelPastTimeframes") == -1)
            {
                this.m_dsPatientView.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelPastTimeframes", false).Copy());
            }
            // Setting DataSource and SelectedValue raises SelectedIndexChanged, so the handler is
            // detached first. Removing a handler that is not attached does nothing, so this also
            // works on the first bind.
            cbo.SelectedIndexChanged -= handler;
            cbo.DisplayMember = "REL_TF_DESC";
            cbo.ValueMember = "REL_TF_CODE";
            // Each combo binds to a view of its own copy. Combos bound to one shared view would
            // share a currency manager and change each other's selection.
            cbo.DataSource = this.m_dsPatientView.Tables["RelPastTimeframes"].Copy().DefaultView;
            cbo.SelectedValue = strCode;
            cbo.SelectedIndexChanged += handler;
        }

        /// <summary>
        /// Loads the patient's referrals for the timeframe in cboRefTimeframe (last year at
        /// first) when the grid is unbound or its Tag asks for a reload.
        /// </summary>
        private void RefreshReferrals()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A null DataSource means the grid was never loaded. A non-null Tag is a reload
                // request, and it is cleared once the new table is bound.
                if (this.ugdRefs.DataSource == null || this.ugdRefs.Tag != null)
                {
                    if (this.cboRefTimeframe.DataSource == null)
                    {
                        // The timeframe combo is bound on the first load only, defaulting to T-12M
                        // with its handler off so this load does not start twice.
                        BindPastTimeframes(this.cboRefTimeframe, this.cboRefTimeframe_SelectedIndexChanged, "T-12M");
                    }

                    string strTimeframe = this.cboRefTimeframe.SelectedValue == null ? "" : this.cboRefTimeframe.SelectedValue.ToString();
                    // "ALL" is sent as an empty timeframe, and so is no selection. For patient 123
                    // the request then ends "^123^".
                    if (strTimeframe == "ALL") strTimeframe = "";
                    DataTable dtRefs = this.DocManager.RPMSDataTable("BQI PATIENT REFERRALS^" + this.Patient.DFN.ToString() + "^" + strTimeframe, "PatReferrals");
                    // A dataset cannot hold two tables with the same name, so the old PatReferrals
                    // table is removed before its copy is added.
                    if (this.m_dsPatientView.Tables.IndexOf("PatReferrals") != -1) this.m_dsPatientView.Tables.Remove("PatReferrals");
                    this.m_dsPatientView.Tables.Add(dtRefs.Copy());
                    this.ugdRefs.DataSource = this.m_dsPatientView.Tables["PatReferrals"];
                    this.ugdRefs.Tag = null;
                    iCareUtilities.SetUGDisplayFormats(this.ugdRefs);
                    SelectFirstRow(this.ugdRefs);
                    iCareUtilities.UpdateStatusBarRowCounts(this.ugdRefs, this.ustsRefs);
                    // The layout is saved after the display formats are applied, so the DesignTime
                    // snapshot holds the formatted columns of this load.
                    SaveDesignTimeLayout(this.ugdRefs);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Loads every diagnostic tag of the patient with its factors. TAG_STATUS joins tag and
        /// status so rows of one tag merge; a factor with a value and a row with a visit or
        /// problem are underlined, which is what the double-click handler opens.
        /// </summary>
        private void RefreshDxTags()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (this.ugdDxTagFactors.DataSource == null || this.ugdDxTagFactors.Tag != null)
                {
                    DataTable dtTags = this.DocManager.RPMSDataTable("BQI PAT DX CAT^" + this.Patient.DFN.ToString(), "PatDxTagFactors");
                    // TAG_STATUS is added when the server leaves it out, then filled for every
                    // row. Category "5" with status "A" gives "5_A".
                    if (!dtTags.Columns.Contains("TAG_STATUS")) dtTags.Columns.Add("TAG_STATUS");
                    foreach (DataRow dr in dtTags.Rows)
                    {
                        dr["TAG_STATUS"] = iCareUtilities.RowToValStr(dr, "DIAG_CAT_IEN") + "_" + iCareUtilities.RowToValStr(dr, "STATUS");
                    }
                    // AcceptChanges makes the filled values part of the rows' original state, so
                    // the table carries no pending edits into the dataset.
                    dtTags.AcceptChanges();
                    if (this.m_dsPatientView.Tables.IndexOf("PatDxTagFactors") != -1) this.m_dsPatientView.Tables.Remove("PatDxTagFactors");
                    this.m_dsPatientView.Tables.Add(dtTags.Copy());
                    // Unlike the family history grid, this grid binds the dataset table's own
                    // DefaultView, so its edits reach that table.
                    this.ugdDxTagFactors.DataSource = this.m_dsPatientView.Tables["PatDxTagFactors"].DefaultView;
                    this.ugdDxTagFactors.Tag = null;
                    iCareUtilities.SetUGDisplayFormats(this.ugdDxTagFactors);
                    if (this.ugdDxTagFactors.Rows.Band.Columns.Exists("DIAG_CAT_IEN"))
                    {
                        // Any earlier sort is cleared and rows are sorted ascending by category,
                        // which keeps the rows of each tag together.
                        this.ugdDxTagFactors.Rows.Band.SortedColumns.Clear();
                        this.ugdDxTagFactors.Rows.Band.SortedColumns.Add("DIAG_CAT_IEN", false);
                    }
                    foreach (UltraGridRow ugr in this.ugdDxTagFactors.Rows)
                    {
                        // Only a non-empty FACTOR gets the underline and hand cursor. Empty factor
                        // cells keep the default look.
                        if (ugr.Cells.Exists("FACTOR") && iCareUtilities.UGCToStr(ugr, "FACTOR").Length > 0)
                        {
                            ugr.Cells["FACTOR"].Appearance.FontData.Underline = DefaultableBoolean.True;
                            ugr.Cells["FACTOR"].Appearance.Cursor = Cursors.Hand;
                        }
                        if (ugr.Cells.Exists("VISIT_DATETIME"))
                        {
                            bool bLink = ugr.Cells.Exists("PROB_VISIT_IEN") && iCareUtilities.UGCToStr(ugr, "PROB_VISIT_IEN").Length > 0;
                            // The underline is set on or off explicitly for every row, depending
                            // on whether a problem or visit IEN is present.
                            ugr.Cells["VISIT_DATETIME"].Appearance.FontData.Underline = bLink ? DefaultableBoolean.True : DefaultableBoolean.False;
                        }
                    }
                    iCareUtilities.SetUGGroupByFormat(this.ugdDxTagFactors);
                    SelectFirstRow(this.ugdDxTagFactors);
                    iCareUtilities.UpdateStatusBarRowCounts(this.ugdDxTagFactors, this.ustsDxTagFactors);
                    SaveDesignTimeLayout(this.ugdDxTagFactors);

                    DataTable dtRun = this.DocManager.RPMSDataTable("BQI GET LAST DX CAT RUN", "tmp_DxTagsRun");
                    string strLastRun = "{Not Available}";
                    // The run date is shown only when exactly one row returns a date other than
                    // DateTime.MinValue. Otherwise the footer reads {Not Available}.
                    if (dtRun.Rows.Count == 1 && iCareUtilities.RowToValDT(dtRun.Rows[0], "LAST_UPDATE_DATETIME") != DateTime.MinValue)
                    {
                        strLastRun = iCareUtilities.RowToValDT(dtRun.Rows[0], "LAST_UPDATE_DATETIME").ToString(iCareUtilities.DateTimeDispFormat());
                    }
                    this.ulblDxTagHeader.Text = "";
                    this.tftDiagnosticTags.Text = "Diagnostic Tags data current as of: " + strLastRun;
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Loads the best practice prompts through the prompt filter's load (all prompts or the
        /// top five) when the grid is unbound or its Tag asks for a reload.
        /// </summary>
        private void RefreshTxPrompts()
        {
            // Returns at once when the prompts are loaded and no reload is requested. The load
            // itself runs in the filter handler.
            if (this.ugdTxPrompts.DataSource != null && this.ugdTxPrompts.Tag == null) return;
            Cursor.Current = Cursors.WaitCursor;
            // With no filter chosen yet, the first entry is selected. The Tag holds "Initializing"
            // only while that selection is made, and is null again before the explicit handler
            // call below.
            if (this.cboBPPromptFilter.SelectedIndex == -1)
            {
                this.cboBPPromptFilter.Tag = "Initializing";
                this.cboBPPromptFilter.SelectedIndex = 0;
                this.cboBPPromptFilter.Tag = null;
            }
            // The handler is called directly so the load also runs when the filter already had a
            // selection and no change event fires.
            this.cboBPPromptFilter_SelectedIndexChanged(this.cboBPPromptFilter, EventArgs.Empty);
        }

        /// <summary>
        /// Loads the family history relatives and their conditions (one row per condition, with
        /// FHRIEN and FHCIEN) into the Family History tab grid.
        /// </summary>
        private void RefreshFamilyHistoryTab()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (this.ugdFamilyHistoryTab.DataSource == null || this.ugdFamilyHistoryTab.Tag != null)
                {
                    DataTable dtFamHist = this.DocManager.RPMSDataTable("BQI GET FAM HIST DISPLAY^" + this.Patient.DFN.ToString(), "PatFamHistTab");
                    // AcceptChanges clears any pending row states before the table is copied into
                    // the dataset.
                    dtFamHist.AcceptChanges();
                    if (this.m_dsPatientView.Tables.IndexOf("PatFamHistTab") != -1) this.m_dsPatientView.Tables.Remove("PatFamHistTab");
                    this.m_dsPatientView.Tables.Add(dtFamHist.Copy());
                    // Bound to a copy, as Reset View does, so grid edits never reach the DataSet.
                    this.ugdFamilyHistoryTab.DataSource = this.m_dsPatientView.Tables["PatFamHistTab"].Copy();
                    this.ugdFamilyHistoryTab.Tag = null;
                    // Lookup columns are converted with the relation choices after binding. The
                    // display and group-by formats are then applied to the converted columns.
                    iCareUtilities.ConvertLookupColumns(this.ugdFamilyHistoryTab, "BQI GET VFILE DISPLAY^Family History Relations^O", false);
                    iCareUtilities.SetUGDisplayFormats(this.ugdFamilyHistoryTab);
                    iCareUtilities.SetUGGroupByFormat(this.ugdFamilyHistoryTab);
                    SelectFirstRow(this.ugdFamilyHistoryTab);
                    // The selection handler is run directly with null event data after the first
                    // row is selected, so it must accept a null argument.
                    this.ugdFamilyHistoryTab_AfterSelectChange(this.ugdFamilyHistoryTab, null);
                    SaveDesignTimeLayout(this.ugdFamilyHistoryTab);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Charts the measurements of the PCC tab (the selected rows, or all rows shown) in a
        /// chart window: one series per measurement type, dated by the visit.
        /// </summary>
        private void GraphIt()
        {
            UltraGrid ugd = this.ugdPCC;
            // An unbound grid, one without a VALUE column, or one with no rows ends here with a
            // message.
            if (ugd.DataSource == null || !ugd.Rows.Band.Columns.Exists("VALUE") || ugd.Rows.Count == 0)
            {
                MessageBox.Show(this, "There are no measurements to graph.", "RPMS iCare");
                return;
            }
            string strDateCol = null;
            string strTypeCol = null;
            List<UltraGridColumn> cols = new List<UltraGridColumn>();
            foreach (UltraGridColumn col in ugd.Rows.Band.Columns) cols.Add(col);
            // Columns are ordered by on-screen position, so the leftmost qualifying column is
            // picked.
            cols.Sort(delegate (UltraGridColumn a, UltraGridColumn b) { return a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition); });
            foreach (UltraGridColumn col in cols)
            {
                // The date column is the first DateTime column in that order, whether hidden or
                // not.
                if (strDateCol == null && col.DataType == typeof(DateTime)) strDateCol = col.Key;
            }
            foreach (UltraGridColumn col in cols)
            {
                // The type column is the first visible string column that is not the value, the
                // date or a key ending in IEN. With none, every row is charted as Measurement.
                if (strTypeCol == null && !col.Hidden && col.Key != "VALUE" && col.Key != strDateCol && col.DataType == typeof(string)
                    && !col.Key.EndsWith("IEN"))
                    strTypeCol = col.Key;
            }
            if (strDateCol == null)
            {
                MessageBox.Show(this, "The measurements have no date to graph them by.", "RPMS iCare");
                return;
            }

            List<UltraGridRow> rows = new List<UltraGridRow>();
            // Selected rows win. With none, every row passing the grid's filters is used,
            // excluding group-by header rows.
            foreach (UltraGridRow ugr in ugd.Selected.Rows) rows.Add(ugr);
            if (rows.Count == 0)
            {
                foreach (UltraGridRow ugr in ugd.Rows.GetFilteredInNonGroupByRows()) rows.Add(ugr);
            }

            // One date column and one value column per measurement type; the information table
            // names each type (Display) and its column (Field).
            DataTable dtData = new DataTable("ChartData");
            dtData.Columns.Add("DATE", typeof(DateTime));
            DataTable dtInfo = new DataTable("ChartInformation");
            dtInfo.Columns.Add("Display");
            dtInfo.Columns.Add("Field");
            DataTable dtDef = new DataTable("ChartDefinition");
            dtDef.Columns.Add("CODE");
            dtDef.Columns.Add("DISPLAY_COLUMN");
            dtDef.Rows.Add("DATE", "Date");
            string strFirstType = null;
            // The grid holds the type's code (BP); the chart knows a type by its name (BLOOD PRESSURE).
            DataTable dtNames = this.DocManager.RPMSDataTable("BQI GET VFILE CHOICE^Measurement^NAME", "Choices");
            foreach (UltraGridRow ugr in rows)
            {
                string strValue = iCareUtilities.UGCToStr(ugr, "VALUE");
                // Rows with an empty value or no date are skipped.
                if (strValue.Length == 0 || iCareUtilities.UGCToDT(ugr, strDateCol) == DateTime.MinValue) continue;
                string strType = strTypeCol == null ? "Measurement" : iCareUtilities.UGCToStr(ugr, strTypeCol);
                if (strType.Length == 0) strType = "Measurement";
                // Quotes are doubled for the Select filter. A code found among the choices is
                // replaced by its text, and a code with no match keeps its own name.
                foreach (DataRow drName in dtNames.Select("CHOICE_CODE = '" + strType.Replace("'", "''") + "'")) strType = drName["CHOICE_TEXT"].ToString();
                DataRow[] drInfo = dtInfo.Select("Display = '" + strType.Replace("'", "''") + "'");
                string strField;
                if (drInfo.Length == 0)
                {
                    // New types get fields M0, M1 and so on in the order they appear: the first
                    // type seen becomes M0 and the second M1. Each new type also gets a definition
                    // row naming it.
                    strField = "M" + dtInfo.Rows.Count.ToString();
                    dtData.Columns.Add(strField);
                    dtInfo.Rows.Add(strType, strField);
                    dtDef.Rows.Add(strField, strType);
                }
                else strField = drInfo[0]["Field"].ToString();
                if (strFirstType == null) strFirstType = strType;
                // Each value gets its own row with only its type's field filled, so a date with
                // two types appears as two rows.
                DataRow drData = dtData.NewRow();
                drData["DATE"] = iCareUtilities.UGCToDT(ugr, strDateCol);
                drData[strField] = strValue;
                dtData.Rows.Add(drData);
            }
            if (strFirstType == null)
            {
                MessageBox.Show(this, "There are no dated measurement values to graph.", "RPMS iCare");
                return;
            }
            // The view is sorted by DATE and ToTable hands the chart a sorted copy. dtData itself
            // keeps arrival order.
            dtData.DefaultView.Sort = "DATE";

            DChartView dlgChart = new DChartView();
            dlgChart.Text = "Graph - " + this.Text;
            // Line breaks in the HRN text become commas so the header stays on one line.
            dlgChart.HeaderText = this.lblPatientName.Text + " (" + this.lblHRNData.Text.Replace("\n", ",") + ")";
            dlgChart.FormDefTable = dtDef;
            dlgChart.FormDataTable = dtData.DefaultView.ToTable();
            dlgChart.FormDataInformationTable = dtInfo;
            // The chart opens on the first type that produced a value, over all time.
            dlgChart.DefaultMeasurementType = strFirstType;
            dlgChart.DefaultTimeInterval = "Ever";
            dlgChart.RemoveUnderlines = true;
            dlgChart.InitializeForm();
            // Show is modeless, so the chart window stays open alongside the record window.
            dlgChart.Show();
        }

        /// <summary>
        /// Moves the selected conditions of one relative to another relative of the patient,
        /// under the family history record lock, and reloads both family history grids.
        /// </summary>
        private void ReassignFamHxCond()
        {
            // Users holding neither key are stopped here with a message.
            if (!iCareUtilities.CurrentUserHasEditorKey() && !iCareUtilities.CurrentUserHasPackageManagerKey())
            {
                MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The FHCIEN check stops on a grid that was bound without condition data.
            if (this.ugdFamilyHistoryTab.Selected.Rows.Count == 0 || this.ugdFamilyHistoryTab.DisplayLayout.Bands[0].Columns.IndexOf("FHCIEN") == -1)
            {
                MessageBox.Show("Please select at least one family history condition to reassign.");
                return;
            }
            string strFromFHRIEN = string.Empty;
            List<string> conditions = new List<string>();
            foreach (UltraGridRow ugr in this.ugdFamilyHistoryTab.Selected.Rows)
            {
                string strFHCIEN = iCareUtilities.UGCToStr(ugr, "FHCIEN");
                string strFHRIEN = iCareUtilities.UGCToStr(ugr, "FHRIEN");
                // A selected row without a condition IEN aborts the whole reassignment before
                // anything is sent.
                if (strFHCIEN.Length == 0)
                {
                    MessageBox.Show("Only conditions can be reassigned; a selected row has no condition.");
                    return;
                }
                // The first selected row fixes the source relative. Any later row with a different
                // FHRIEN aborts.
                if (strFromFHRIEN.Length > 0 && strFromFHRIEN != strFHRIEN)
                {
                    MessageBox.Show("Only the conditions of one relative can be reassigned at a time.");
                    return;
                }
                strFromFHRIEN = strFHRIEN;
                conditions.Add(strFHCIEN);
            }

            // The other relatives, named by the first visible columns of their first row.
            List<UltraGridColumn> cols = new List<UltraGridColumn>();
            foreach (UltraGridColumn col in this.ugdFamilyHistoryTab.DisplayLayout.Bands[0].Columns)
            {
                // The relative's label comes from the visible columns other than the two IENs, in
                // on-screen order.
                if (!col.Hidden && col.Key != "FHRIEN" && col.Key != "FHCIEN") cols.Add(col);
            }
            cols.Sort(delegate (UltraGridColumn a, UltraGridColumn b) { return a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition); });
            List<KeyValuePair<string, string>> relatives = new List<KeyValuePair<string, string>>();
            foreach (UltraGridRow ugr in this.ugdFamilyHistoryTab.Rows)
            {
                string strFHRIEN = iCareUtilities.UGCToStr(ugr, "FHRIEN");
                // Rows without an FHRIEN, the source relative's rows and relatives already listed
                // are skipped. Each other relative therefore appears once, named from its first
                // row.
                if (strFHRIEN.Length == 0 || strFHRIEN == strFromFHRIEN || relatives.Exists(delegate (KeyValuePair<string, string> kv) { return kv.Key == strFHRIEN; }))
                    continue;
                string strName = string.Empty;
                // Up to two column values are joined with " - ", so "Mother" and "Living" give
                // "Mother - Living". When all are empty, the FHRIEN itself is shown.
                for (int i = 0; i < cols.Count && i < 2; i++)
                {
                    strName += (strName.Length > 0 ? " - " : "") + iCareUtilities.UGCToStr(ugr, cols[i].Key);
                }
                relatives.Add(new KeyValuePair<string, string>(strFHRIEN, strName.Length > 0 ? strName : strFHRIEN));
            }
            if (relatives.Count == 0)
            {
                MessageBox.Show("The patient has no other relative to reassign the conditions to.");
                return;
            }
            // Null means the dialog was cancelled.
            string strToFHRIEN = ChooseRelative(relatives);
            if (strToFHRIEN == null) return;

            // The lock is taken before the try, so the finally unlocks only what was actually
            // locked. A failed lock returns quietly inside the try.
            bool bLocked = iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK RECORD BY TYPE", this.Patient.DFN.ToString(), "Family History", string.Empty);
            try
            {
                if (!bLocked) return;
                int iMoved = 0;
                foreach (string strFHCIEN in conditions)
                {
                    // Each condition is sent separately with action E and the new relative as
                    // FHRIEN=, so some may move while others fail. A condition counts as moved
                    // only on a single RESULT row equal to 1.
                    DataTable dtResult = this.DocManager.RPMSDataTable("BQI UPDATE FAM HIST CONDITIONS^" + this.Patient.DFN.ToString() + "^E^" + strFromFHRIEN + "^" + strFHCIEN + "^FHRIEN=" + strToFHRIEN, "tmp_Result");
                    if (dtResult.Rows.Count == 1 && iCareUtilities.RowToValInt(dtResult.Rows[0], "RESULT") == 1) iMoved++;
                }
                // The message reports partial results too, for example "2 of the 3 selected".
                MessageBox.Show(iMoved.ToString() + " of the " + conditions.Count.ToString() + " selected family history condition records were reassigned.");
                if (iMoved > 0)
                {
                    // The tab grid reloads now, its Tag letting it pass the loader's guard. The
                    // other family history grid is only marked with a Tag for its next load.
                    this.ugdFamilyHistoryTab.Tag = "Refresh";
                    this.RefreshFamilyHistoryTab();
                    this.ugdFamilyHistory.Tag = "Refresh";
                }
            }
            finally
            {
                if (bLocked)
                {
                    iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK RECORD BY TYPE", this.Patient.DFN.ToString(), "Family History", string.Empty);
                }
            }
        }

        /// <summary>
        /// Asks for the relative to move conditions to; the relative's FHRIEN, or null when
        /// cancelled.
        /// </summary>
        private string ChooseRelative(List<KeyValuePair<string, string>> relatives)
        {
            // The using block disposes the dialog and the controls added to it once the choice has
            // been read.
            using (Form dlg = new Form())
            {
                dlg.Text = "Reassign Condition";
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MinimizeBox = false;
                dlg.MaximizeBox = false;
                dlg.ClientSize = new Size(360, 100);
                Label lbl = new Label();
                lbl.Text = "Reassign the selected conditions to:";
                lbl.Location = new Point(10, 10);
                lbl.AutoSize = true;
                ComboBox cbo = new ComboBox();
                cbo.DropDownStyle = ComboBoxStyle.DropDownList;
                cbo.Location = new Point(10, 32);
                cbo.Width = 340;
                // Items are added in list order, so the combo index maps straight back to the
                // relatives list. The caller always passes at least one relative, which setting
                // SelectedIndex to 0 needs.
                foreach (KeyValuePair<string, string> kv in relatives) cbo.Items.Add(kv.Value);
                cbo.SelectedIndex = 0;
                Button btnOK = new Button();
                btnOK.Text = "OK";
                btnOK.DialogResult = DialogResult.OK;
                btnOK.Location = new Point(194, 66);
                Button btnCancel = new Button();
                btnCancel.Text = "Cancel";
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.Location = new Point(275, 66);
                dlg.Controls.AddRange(new Control[] { lbl, cbo, btnOK, btnCancel });
                // Enter and Esc act as OK and Cancel. Closing the dialog any other way also
                // returns null.
                dlg.AcceptButton = btnOK;
                dlg.CancelButton = btnCancel;
                if (dlg.ShowDialog(this) != DialogResult.OK) return null;
                return relatives[cbo.SelectedIndex].Key;
            }
        }

        /// <summary>
        /// Edits the patient's demographic fields through the demographics button's editor, which
        /// reloads the header itself; true, as the form may have saved, so the caller reloads too.
        /// </summary>
        public bool EditDemographicInfo()
        {
            // The result is always true, whether or not anything was saved.
            ubtnDemoEdit_Click(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Opens the help topic of the active tab.
        /// </summary>
        private void ShowPatientViewHelp()
        {
            string strTopic = "Patient_Record_Window.htm";
            if (this.utcPatientView.ActiveTab != null)
            {
                // The tab key maps to a topic name, so "Summ/Supp" gives "Summ_Supp_Tab.htm". The
                // window topic is used only when no tab is active.
                strTopic = this.utcPatientView.ActiveTab.Key.Replace("/", "_").Replace(" ", "_") + "_Tab.htm";
            }
            Help.ShowHelp(this, this.hlpPrvPatientView.HelpNamespace, strTopic);
        }

        /// <summary>
        /// Hides the record tabs the server does not offer: when its Tabs table lists patient
        /// tabs, only those keys stay visible (a server without a later patch's tab lacks its row).
        /// </summary>
        private void RefreshOptionsDependantOnPatchVersion()
        {
            DataTable dtTabs = iCareUtilities.RPMSGetGlobalTable("Tabs", false);
            List<string> offered = new List<string>();
            foreach (DataRow dr in dtTabs.Rows)
            {
                // Only rows typed Patient count, and their TAB_KEY values must match the tab keys
                // exactly.
                if (iCareUtilities.RowToValStr(dr, "TAB_TYPE") == "Patient") offered.Add(iCareUtilities.RowToValStr(dr, "TAB_KEY"));
            }
            // With no Patient rows, every tab keeps its current visibility.
            if (offered.Count == 0) return;
            foreach (Infragistics.Win.UltraWinTabControl.UltraTab tab in this.utcPatientView.Tabs)
            {
                // The Cover Sheet is never hidden, whatever the table lists.
                tab.Visible = tab.Key == "Cover Sheet" || offered.Contains(tab.Key);
            }
        }

        /// <summary>
        /// Runs after DPatientView_Load. Without a requested tab the user's preferred tab is
        /// selected; a tab that was already selected raised no change, so its data is loaded
        /// here.
        /// </summary>
        private void DPatientView_LoadDefaultTab(object sender, EventArgs e)
        {
            // Nothing loads for a window without a patient.
            if (this.Patient == null) return;
            if (this.m_strTab == string.Empty)
            {
                // An empty m_strTab means no tab was requested. The tab control's Tag is cleared
                // before the preferred tab is chosen.
                this.utcPatientView.Tag = null;
                this.SetDefaultTab();
            }
            // The Cover Sheet is loaded by calling the change handler directly with null event
            // data, so that handler must accept null.
            if (this.utcPatientView.SelectedTab != null && this.utcPatientView.SelectedTab.Key == "Cover Sheet")
            {
                this.utcPatientView_SelectedTabChanged(this.utcPatientView, null);
            }
        }

        private static void SelectFirstRow(UltraGrid ugd)
        {
            // Clearing first leaves exactly one selected row, or none for an empty grid.
            ugd.Selected.Rows.Clear();
            if (ugd.Rows.Count > 0)
            {
                // The first row is activated, selected and made the selection pivot, so a later
                // Shift-click range starts from it.
                ugd.Rows[0].Activate();
                ugd.Rows[0].Selected = true;
                ((ISelectionManager)ugd).SetPivotItem(ugd.Rows[0], false);
            }
        }

        private static void SaveDesignTimeLayout(UltraGrid ugd)
        {
            // Layout keys are unique, so an older DesignTime snapshot is removed before the new
            // one is added. Each reload replaces it.
            if (ugd.Layouts.Exists("DesignTime")) ugd.Layouts.Remove(ugd.Layouts["DesignTime"]);
            ugd.Layouts.Add("DesignTime");
            // All property categories are copied from the current display layout, so the snapshot
            // holds everything the loader just set.
            ugd.Layouts["DesignTime"].Load(ugd.DisplayLayout, PropertyCategories.All);
        }
    }
}
