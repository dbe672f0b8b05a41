/*
 * Refreshes the register area of the patient view form. RefreshRegisterMain is the entry point for
 * the register chosen in cboRegisters. It asks RPMS to recalculate that register for the patient
 * and then takes one of two paths by the PAT_VIEW code: "F" loads the patient's register row and
 * sets edit or lock state, and "R" fetches report text into rtbpRegMain. The other methods rebuild
 * the dynamic register controls, the register reports menus and the general report list. They
 * share the m_dsPatientView dataset (Register Params, RegisterData and temporary report tables),
 * the bsRegData binding source, the pnlRegDataFill panel and the toolbar managers.
 * RefreshRegisterData needs "Register Params" to be in the dataset and the multiple-item editors
 * to be on pnlRegDataFill already.
 */
namespace GalvoZa.iCare
{
    public partial class DPatientView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads the selected register row, runs the recalculation, then drives the form or report
        /// view. A PAT_VIEW code other than "F" or "R" only gets the recalculation.
        /// </summary>
        private void RefreshRegisterMain()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // With no register selected nothing is fetched. The finally block still disposes
                // whatever message box the dmb field holds.
                if (cboRegisters.SelectedIndex != -1)
                {
                    #region Determine register type, parse mult/var and reports, get register name

                    System.Data.DataRowView dr = (System.Data.DataRowView)cboRegisters.SelectedItem;
                    string strRegister = dr["REGISTER"].ToString();
                    string sPatientDFN = Patient.DFN.ToString();

                    string strViewType = dr["PAT_VIEW"].ToString();

                    #endregion

                    #region Recalc

                    // dmb is a field rather than a local so that the finally block can dispose it
                    // even when the recalculation call throws.
                    dmb = new DMsgBox("Recalculating Patient Care Mgmt - " + strRegister + " Data\n\nPlease wait...");

                    dmb.Show();
                    // The RPMS call below blocks the UI thread, so the box and the form are
                    // painted explicitly here or they would not show until the call returns.
                    dmb.Refresh();
                    dmb.Update();
                    this.Update();

                    // RPMS commands are caret-delimited strings: command name, patient DFN,
                    // register. The returned table is not read further in this method.
                    System.Data.DataTable dtRegRecalcData = iCareDocumentManager.Current.RPMSDataTable("BQI REFRESH PATIENT CARE MGT^" + sPatientDFN + "^" + strRegister, "RecalcData");

                    // The progress box closes as soon as the recalculation returns, before any
                    // register data is loaded.
                    if (dmb != null) { dmb.Dispose(); };
                    #endregion

                    #region Refresh Data

                    System.Data.DataTable dtRegData;
                    if (strViewType == "F")
                    {
                        // This fetch is used only to find out whether the patient already has a
                        // register entry. RefreshRegisterData fetches the same command again to
                        // fill the form.
                        dtRegData = iCareDocumentManager.Current.RPMSDataTable("BQI GET REG DATA BY PATIENT^" + sPatientDFN + "^" + strRegister, "RegisterData");

                        utbmPatientMain.Tools["Find"].SharedProps.Visible = false;
                        utbmPatientMain.Tools["Find"].SharedProps.Enabled = false;

                        string strUser = "";
                        // A non-empty BKMIENS value in the first row means an entry exists. If the
                        // column is missing, strUser stays empty and the "no entry" branch below
                        // runs.
                        if (dtRegData.Columns.IndexOf("BKMIENS") != -1)
                        {
                            strUser = iCareUtilities.RowToValStr(dtRegData.Rows[0], "BKMIENS");
                        }

                        bool blnLockPatient = false;
                        if (strUser.Length > 0)
                        {
                            // Users holding neither the editor key nor the package manager key get
                            // a read-only form.
                            if (!iCareUtilities.CurrentUserHasEditorKey() &&
                                !iCareUtilities.CurrentUserHasPackageManagerKey())
                            {
                                blnLockPatient = true;
                            }

                            // The lock attempt is made even when the user is already read-only for
                            // lack of keys. A failed lock also forces read-only.
                            if (iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK PATIENT BY REGISTER",
                                sPatientDFN, strRegister, strUser) == false)
                            {
                                blnLockPatient = true;
                            }

                            utbmRegisters.Tools["Enter"].SharedProps.Visible = false;
                            utbmPatientMain.Tools["RegEnterData"].SharedProps.Visible = false;
                            utcRegisters.Enabled = true;
                            // The row must be loaded into RegisterData before the triggers run
                            // over it.
                            RefreshRegisterData(strRegister);
                            ProcessRegMainTriggers();

                            // EndEdit commits any pending edit on the bound row. AcceptChanges
                            // then marks the loaded and trigger-adjusted values as unchanged, so
                            // RegisterData starts with no pending changes.
                            bsRegData.EndEdit();
                            m_dsPatientView.Tables["RegisterData"].AcceptChanges();

                            if (blnLockPatient)
                            {
                                // The panel's Tag string records whether the current form was
                                // opened locked or unlocked.
                                pnlRegDataFill.Tag = "Locked";
                                EnableRegMainForm(false);
                                utbmRegMain.Tools["Save"].SharedProps.Enabled = false;
                                utbmPatientMain.Tools["RegSave"].SharedProps.Enabled = false;
                            }
                            else
                            {
                                pnlRegDataFill.Tag = "Unlocked";
                                EnableRegMainForm(true);
                                utbmRegMain.Tools["Save"].SharedProps.Enabled = true;
                                utbmPatientMain.Tools["RegSave"].SharedProps.Enabled = true;
                            }
                        }
                        else
                        {
                            // No entry exists yet: Save is not touched, and the Enter tools are
                            // offered instead.
                            if (!iCareUtilities.CurrentUserHasEditorKey() &&
                                !iCareUtilities.CurrentUserHasPackageManagerKey())
                            {
                                blnLockPatient = true;
                            }

                            utbmPatientMain.Tools["RegMain"].SharedProps.Enabled = false;

                            utbmRegisters.Tools["Enter"].SharedProps.Visible = true;
                            utbmPatientMain.Tools["RegEnterData"].SharedProps.Visible = true;
                            // The Enter tools are shown to everyone but are switched to enabled
                            // here only for holders of the editor or package manager key.
                            if (!blnLockPatient)
                            {
                                utbmRegisters.Tools["Enter"].SharedProps.Enabled = true;
                                utbmPatientMain.Tools["RegEnterData"].SharedProps.Enabled = true;
                            }

                            // Clears any form left from an earlier register in the same way as
                            // RefreshRegisterForm, so no stale controls or bindings remain.
                            if (m_dsPatientView.Tables.IndexOf("Register Params") != -1)
                            {
                                System.Data.DataTable dtRegParams = m_dsPatientView.Tables["Register Params"];

                                int i = 0;
                                foreach (System.Data.DataRow drParam in dtRegParams.Rows)
                                {
                                    i = RemoveControl_New(drParam, i, pnlRegDataFill);
                                }
                                i = pnlRegDataFill.Controls.Count - 1;
                                // Removing from the highest index down keeps the remaining indexes
                                // valid while the collection shrinks.
                                for (; i >= 0; i--) { pnlRegDataFill.Controls.RemoveAt(i); }

                                // Detaches bsRegData from its source while binding is suspended,
                                // so the cleared controls do not keep reading RegisterData.
                                bsRegData.SuspendBinding();
                                bsRegData.DataSource = null;
                                bsRegData.DataMember = null;
                                bsRegData.ResumeBinding();
                            }

                            utcRegisters.Enabled = false;
                        }
                    }
                        #endregion
                    else if (strViewType == "R")
                    {
                        // Report view: Find is offered, and the register text box shows the
                        // report.
                        utbmPatientMain.Tools["Find"].SharedProps.Visible = true;
                        utbmPatientMain.Tools["Find"].SharedProps.Enabled = true;

                        utcRegisters.Enabled = true;

                        rtbpRegMain.Visible = true;

                        string strReport;
                        strReport = dr["REPORT"].ToString();

                        // A report view with an empty REPORT command returns early. The report box
                        // stays visible with its previous text cleared.
                        if (strReport.Length == 0) { rtbpRegMain.Text = ""; return; }

                        // The REPORT column holds the command name, and the patient DFN is
                        // appended as its argument.
                        System.Data.DataTable dt = DocManager.RPMSDataTable(strReport + "^" + sPatientDFN, "tmp_RegReport");
                        // An earlier tmp_RegReport table is removed first, because a DataSet
                        // rejects a second table with the same name.
                        if (m_dsPatientView.Tables.IndexOf("tmp_RegReport") != -1) m_dsPatientView.Tables.Remove("tmp_RegReport");

                        m_dsPatientView.Tables.Add(dt.Copy());
                        // Only the first row's REPORT_TEXT is shown. An empty result or text that
                        // is only whitespace both show "{No Data Available}".
                        if (dt.Rows.Count > 0)
                        {
                            System.Data.DataRow drRegReport = dt.Rows[0];
                            string strText = drRegReport["REPORT_TEXT"].ToString();
                            if (strText.Trim().Length > 0)
                            {
                                rtbpRegMain.Text = drRegReport["REPORT_TEXT"].ToString();
                            }
                            else { rtbpRegMain.Text = "{No Data Available}"; }
                        }
                        else { rtbpRegMain.Text = "{No Data Available}"; }
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the early return for an empty report command.
                if (dmb != null) { dmb.Dispose(); };
            }
        }

        /// <summary>
        /// Tears down the current register controls and bindings, then has
        /// InitializeRegisterFormWithData_New build the form again from the two tables passed in.
        /// </summary>
        private void RefreshRegisterForm(System.Data.DataTable dtRegData, System.Data.DataTable dtRegDataPacked)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                if (m_dsPatientView.Tables.IndexOf("Register Params") != -1)
                {
                    System.Data.DataTable dtRegParams = m_dsPatientView.Tables["Register Params"];

                    #region Remove controls associated with saved data
                    // i is threaded through the RemoveControl_New calls: each call receives the
                    // previous return value as its index.
                    int i = 0;
                    foreach (System.Data.DataRow drParam in dtRegParams.Rows)
                    {
                        i = RemoveControl_New(drParam, i, pnlRegDataFill);
                    }
                    #endregion
                    // Sweeps out any controls still on the panel after the per-parameter removals,
                    // from the end backwards.
                    i = pnlRegDataFill.Controls.Count - 1;
                    for (; i >= 0; i--)
                        pnlRegDataFill.Controls.RemoveAt(i);

                    // Unbinds bsRegData between SuspendBinding and ResumeBinding, so the rebuild
                    // below starts with no bound source.
                    bsRegData.SuspendBinding();
                    bsRegData.DataSource = null;
                    bsRegData.DataMember = null;
                    bsRegData.ResumeBinding();
                }

                #region Determine register type, parse mult/var and reports, get register name

                System.Data.DataRowView dr = (System.Data.DataRowView)cboRegisters.SelectedItem;
                string strRegister = dr["REGISTER"].ToString();

                #endregion

                InitializeRegisterFormWithData_New(pnlRegDataFill, strRegister, dtRegData, dtRegDataPacked);

                bool blnFirstGB = true;

                // Walks the panel backwards, so the first group box met is the one with the
                // highest index. Only that box is forced open. The type test is an exact match, so
                // subclasses of DBUltraExpandableGroupBox are skipped.
                for (int i = pnlRegDataFill.Controls.Count - 1; i >= 0; i--)
                {
                    System.Windows.Forms.Control cCtrl = pnlRegDataFill.Controls[i];
                    if (cCtrl.GetType() == typeof(DBUltraExpandableGroupBox))
                    {
                        DBUltraExpandableGroupBox gb = (DBUltraExpandableGroupBox)cCtrl;
                        if (blnFirstGB)
                        {
                            gb.Expanded = true;
                            blnFirstGB = false;
                        }

                        // Layout is resumed on the first control inside every group box's panel,
                        // whether or not the box is expanded.
                        gb.Panel.Controls[0].ResumeLayout();

                        if (gb.Expanded)
                        {
                            // Each expanded box, including the one just opened, is collapsed and
                            // re-expanded after its inner layout resumes, so the expand step runs
                            // again with that layout active.
                            gb.Expanded = false;
                            gb.Expanded = true;
                        }
                    }
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Loads the patient's row for strRegister into the shared RegisterData table. It then
        /// refreshes each multiple-item editor's data and its grid value lists. Every step reads
        /// Rows[0], so the command is expected to return at least one row.
        /// </summary>
        private void RefreshRegisterData(string strRegister)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Get Data
                System.Data.DataTable dtRegData = null;

                dtRegData = iCareDocumentManager.Current.RPMSDataTable("BQI GET REG DATA BY PATIENT^" + Patient.DFN.ToString() + "^" + strRegister, "RegisterData");

                // The column is added without a type, so it is a string column. Its value starts
                // as DBNull for the fetched row.
                dtRegData.Columns.Add("VALIDATED");

                // Split text and id fields at the ID SEPARATOR in
                // the RPMS result
                foreach (System.Data.DataColumn dc in dtRegData.Columns)
                {
                    string sValues = iCareUtilities.RowToValStr(dtRegData.Rows[0], dc.ColumnName);
                    // Character 28 separates an ID from its text. A value "A" + FS + "B" is stored
                    // as "A", and values without the separator are left as they are.
                    if (sValues.Contains(((char)28).ToString()))
                    {
                        string[] sSplit = sValues.Split((char)28);
                        // 1st field gets ID
                        dtRegData.Rows[0][dc.ColumnName] = sSplit[0];
                    }
                }

                // Runs after the split, so it works on the ID-only values.
                iCareUtilities.ConvertRowStringEmptytoDBNull(dtRegData.Rows[0], m_dsPatientView.Tables["Register Params"]);

                #region Append data to RegisterData
                // When RegisterData does not exist yet, the fetched table itself becomes
                // RegisterData. The import below then appends a copy of row 0 to that same table.
                if (!m_dsPatientView.Tables.Contains("RegisterData")) m_dsPatientView.Tables.Add(dtRegData);

                m_dsPatientView.Tables["RegisterData"].ImportRow(dtRegData.Rows[0]);
                // Positions bsRegData on its last item, before the old first row is deleted.
                bsRegData.CurrencyManager.Position = bsRegData.Count - 1;

                // On the first load the table holds the fetched row and its imported copy, and
                // deleting row 0 leaves the copy. On later loads the previous row is row 0, and
                // the new row stays. AcceptChanges removes the deleted row from the table.
                m_dsPatientView.Tables["RegisterData"].Rows[0].Delete();
                m_dsPatientView.Tables["RegisterData"].AcceptChanges();
                #endregion

                #region Refresh multiple data ValueLists
                System.Data.DataTable dtRegParams = m_dsPatientView.Tables["Register Params"];
                foreach (System.Data.DataRow dr in dtRegParams.Rows)
                {
                    // Only parameters of code type "M" have a multiple-item editor to refresh.
                    if (iCareUtilities.RowToValStr(dr, "CODE_TYPE") == "M")
                    {
                        string sCode = iCareUtilities.RowToValStr(dr, "CODE");
                        string sDisplayColumn = iCareUtilities.RowToValStr(dr, "DISPLAY_COLUMN");
                        // GetControl looks the editor up on pnlRegDataFill by the parameter's
                        // CODE. A null result skips this parameter.
                        iCareControlLibrary1.MultipleItemEditor miEditor = (iCareControlLibrary1.MultipleItemEditor)this.GetControl(pnlRegDataFill, sCode);
                        if (miEditor != null)
                        {
                            // The parameter's DISPLAY_COLUMN is passed in the register position of
                            // the same data command.
                            string sCommand = "BQI GET REG DATA BY PATIENT^" + Patient.DFN.ToString() + "^" + sDisplayColumn;
                            System.Data.DataTable dt = iCareDocumentManager.Current.RPMSDataTable(sCommand, sCode);
                            System.Data.DataTable dtRefDataUnPacked = dt.Copy();
                            foreach (System.Data.DataRow drData in dt.Rows)
                            {
                                foreach (System.Data.DataColumn dc in dt.Columns)
                                {
                                    string sValues = iCareUtilities.RowToValStr(drData, dc.ColumnName);
                                    if (sValues.Contains(((char)28).ToString()))
                                    {
                                        // For each cell holding the separator, the first part (the
                                        // ID) replaces the cell value. The second part becomes the
                                        // display text in the grid value list below.
                                        string[] sSplit = sValues.Split((char)28);
                                        // 1st field gets ID
                                        drData[dc.ColumnName] = sSplit[0];

                                        // refresh column mapped to ValueList[0] display definition
                                        foreach (System.Data.DataRow dr1 in miEditor.SubDefDataTable.Rows)
                                            if (iCareUtilities.RowToValStr(dr1, "CODE_TYPE") == "T")
                                                if (miEditor.UltraGrid.DisplayLayout.Bands[0].Columns.IndexOf(dc.ColumnName.ToString()) != -1)
                                                {
                                                    // A value list is refreshed only when band 0 of the
                                                    // editor's grid has a column with the same name as
                                                    // the data column.
                                                    Infragistics.Win.UltraWinGrid.UltraGridColumn ugc =
                                                        miEditor.UltraGrid.DisplayLayout.Bands[0].Columns[dc.ColumnName.ToString()];
                                                    if (ugc.ValueList != null)
                                                    {
                                                        // The same check runs once for each "T" row in
                                                        // SubDefDataTable. The found test means an ID is
                                                        // added to a given column's list at most once.
                                                        bool found = false;
                                                        for (int i = 0; i < ugc.ValueList.ItemCount; i++)
                                                        {
                                                            // already there, no adding needed
                                                            if (ugc.ValueList.GetValue(i).ToString() == sSplit[0])
                                                            {
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                        // add new id/display
                                                        if (!found)
                                                        {
                                                            Infragistics.Win.ValueList dvl = (Infragistics.Win.ValueList)ugc.ValueList;
                                                            // For example, a cell "7" + FS + "Insulin" is stored
                                                            // as "7", and the column's list gains 7 → "Insulin"
                                                            // unless 7 is already there. Parts after the second
                                                            // are ignored.
                                                            dvl.ValueListItems.Add(sSplit[0], sSplit[1]);
                                                        }
                                                    }
                                                }
                                    }
                                }
                            }

                            // Replaces the dataset's table for this code with the processed rows,
                            // IDs only.
                            if (m_dsPatientView.Tables.Contains(sCode)) m_dsPatientView.Tables.Remove(sCode);
                            m_dsPatientView.Tables.Add(dt.Copy());

                            // The editor receives its own copy, separate from the dataset table,
                            // and it is accepted so its rows start as unchanged.
                            miEditor.DataSource = m_dsPatientView.Tables[sCode].Copy();
                            ((System.Data.DataTable)miEditor.DataSource).AcceptChanges();
                        }
                    }
                }
                #endregion
            }
            finally
            {
            }
        }

        /// <summary>
        /// Fetches the register's report list and rebuilds the Reports popup on utbmRegMain and the
        /// RegReports popup on utbmPatientMain. Each menu gets one button per report whose type is
        /// not POPULATION.
        /// </summary>
        private void RefreshRegisterReportsMenu(string strRegister)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                #region Get list of reports/population reports for register

                string sCommand = "BQI REPORT LIST^" + strRegister;
                // Drops the previous report-type table before the new list is fetched.
                if (m_dsPatientView.Tables.IndexOf("tmp_RegReportTypes") != -1) m_dsPatientView.Tables.Remove("tmp_RegReportTypes");
                System.Data.DataTable dt = DocManager.RPMSDataTable(sCommand, "tmp_RegReportTypes");

                // refresh reports list
                Infragistics.Win.UltraWinToolbars.PopupMenuTool pmtReports;
                pmtReports = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)utbmRegMain.Tools["Reports"];
                // Clearing the popup removes buttons for reports no longer listed. The button
                // tools themselves stay in the toolbar's Tools collection and are reused by key.
                pmtReports.Tools.Clear();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // The test is an exact, case-sensitive comparison with "POPULATION".
                    if (iCareUtilities.RowToValStr(dr, "REPORT_TYPE") != "POPULATION")
                    {
                        Infragistics.Win.UltraWinToolbars.ButtonTool btReport;
                        // REPORT_NAME is the tool key. Two reports with the same name share one
                        // tool, and that tool holds the Tag row of the last one listed.
                        if (utbmRegMain.Tools.IndexOf(iCareUtilities.RowToValStr(dr, "REPORT_NAME")) == -1)
                        {
                            btReport = new Infragistics.Win.UltraWinToolbars.ButtonTool(iCareUtilities.RowToValStr(dr, "REPORT_NAME"));
                            btReport.SharedProps.Caption = iCareUtilities.RowToValStr(dr, "REPORT_NAME");
                            btReport.SharedProps.DisplayStyle =
                                Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
                            // The report's DataRow is kept in Tag, so the button carries the row
                            // it was built from.
                            btReport.SharedProps.Tag = dr;
                            utbmRegMain.Tools.Add(btReport);
                        }
                        else
                        {
                            btReport = (Infragistics.Win.UltraWinToolbars.ButtonTool)utbmRegMain.Tools[iCareUtilities.RowToValStr(dr, "REPORT_NAME")];
                            btReport.SharedProps.Tag = dr;
                        }
                        // Popup entries are added by key, referring to the tool registered in the
                        // toolbar's collection.
                        pmtReports.Tools.AddTool(btReport.Key.ToString());
                    }
                }

                // The patient toolbar has its own Tools collection, so it gets its own button
                // instances built the same way.
                utbmPatientMain.Tools["RegReports"].SharedProps.Enabled = true;
                Infragistics.Win.UltraWinToolbars.PopupMenuTool pmtPatReports =
                    (Infragistics.Win.UltraWinToolbars.PopupMenuTool)utbmPatientMain.Tools["RegReports"];
                pmtPatReports.Tools.Clear();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    if (iCareUtilities.RowToValStr(dr, "REPORT_TYPE") != "POPULATION")
                    {
                        Infragistics.Win.UltraWinToolbars.ButtonTool btReport;
                        if (utbmPatientMain.Tools.IndexOf(iCareUtilities.RowToValStr(dr, "REPORT_NAME")) == -1)
                        {
                            btReport = new Infragistics.Win.UltraWinToolbars.ButtonTool(iCareUtilities.RowToValStr(dr, "REPORT_NAME"));
                            btReport.SharedProps.Caption = iCareUtilities.RowToValStr(dr, "REPORT_NAME");
                            btReport.SharedProps.DisplayStyle =
                                Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
                            btReport.SharedProps.Tag = dr;
                            utbmPatientMain.Tools.Add(btReport);
                        }
                        else
                        {
                            btReport = (Infragistics.Win.UltraWinToolbars.ButtonTool)utbmPatientMain.Tools[iCareUtilities.RowToValStr(dr, "REPORT_NAME")];
                            btReport.SharedProps.Tag = dr;
                        }
                        pmtPatReports.Tools.AddTool(btReport.Key.ToString());
                    }
                }
                #endregion
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sets up the register toolbar for a form ("F") or report ("R") register. For "F" it also
        /// rebuilds both report menus in the same way as RefreshRegisterReportsMenu. Other type
        /// codes change nothing.
        /// </summary>
        private void RefreshRegisterMainMenu(string strRegister,
            string strRegisterType)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Form registers: Save, Glossary and Reports are available. Refresh, Find, Print
                // and Print Preview are hidden.
                if (strRegisterType == "F")
                {
                    // Modify Main Register toolbar
                    utbmRegMain.Tools["Refresh"].SharedProps.Enabled = false;
                    utbmRegMain.Tools["Refresh"].SharedProps.Visible = false;
                    utbmRegMain.Tools["Find"].SharedProps.Enabled = false;
                    utbmRegMain.Tools["Find"].SharedProps.Visible = false;
                    utbmRegMain.Tools["Print"].SharedProps.Enabled = false;
                    utbmRegMain.Tools["Print"].SharedProps.Visible = false;
                    utbmRegMain.Tools["Print Preview"].SharedProps.Enabled = false;
                    utbmRegMain.Tools["Print Preview"].SharedProps.Visible = false;
                    utbmRegMain.Tools["Save"].SharedProps.Enabled = true;
                    utbmRegMain.Tools["Save"].SharedProps.Visible = true;
                    utbmRegMain.Tools["Glossary"].SharedProps.Enabled = true;
                    utbmRegMain.Tools["Glossary"].SharedProps.Visible = true;
                    utbmRegMain.Tools["Reports"].SharedProps.Enabled = true;
                    utbmRegMain.Tools["Reports"].SharedProps.Visible = true;

                    // Modify Patient Main toolbar
                    utbmPatientMain.Tools["RegSave"].SharedProps.Enabled = true;
                    utbmPatientMain.Tools["RegSave"].SharedProps.Visible = true;

                    // Repeats the report-list fetch and menu rebuild of
                    // RefreshRegisterReportsMenu.
                    string sCommand = "BQI REPORT LIST^" + strRegister;
                    if (m_dsPatientView.Tables.IndexOf("tmp_RegReportTypes") != -1) m_dsPatientView.Tables.Remove("tmp_RegReportTypes");
                    System.Data.DataTable dt = DocManager.RPMSDataTable(sCommand, "tmp_RegReportTypes");

                    // refresh reports list
                    Infragistics.Win.UltraWinToolbars.PopupMenuTool pmtReports;
                    pmtReports = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)utbmRegMain.Tools["Reports"];
                    pmtReports.Tools.Clear();
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        if (iCareUtilities.RowToValStr(dr, "REPORT_TYPE") != "POPULATION")
                        {
                            Infragistics.Win.UltraWinToolbars.ButtonTool btReport;
                            // Tools are keyed by REPORT_NAME and reused across calls. A reused
                            // tool takes the current Tag row.
                            if (utbmRegMain.Tools.IndexOf(iCareUtilities.RowToValStr(dr, "REPORT_NAME")) == -1)
                            {
                                btReport =
                                    new Infragistics.Win.UltraWinToolbars.ButtonTool(iCareUtilities.RowToValStr(dr, "REPORT_NAME"));
                                btReport.SharedProps.Caption = iCareUtilities.RowToValStr(dr, "REPORT_NAME");
                                btReport.SharedProps.DisplayStyle =
                                    Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
                                btReport.SharedProps.Tag = dr;
                                utbmRegMain.Tools.Add(btReport);
                            }
                            else
                            {
                                btReport = (Infragistics.Win.UltraWinToolbars.ButtonTool)utbmRegMain.Tools[iCareUtilities.RowToValStr(dr, "REPORT_NAME")];
                                btReport.SharedProps.Tag = dr;
                            }
                            pmtReports.Tools.AddTool(btReport.Key.ToString());
                        }
                    }

                    utbmPatientMain.Tools["RegReports"].SharedProps.Enabled = true;
                    Infragistics.Win.UltraWinToolbars.PopupMenuTool pmtPatReports =
                        (Infragistics.Win.UltraWinToolbars.PopupMenuTool)utbmPatientMain.Tools["RegReports"];
                    pmtPatReports.Tools.Clear();
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        if (iCareUtilities.RowToValStr(dr, "REPORT_TYPE") != "POPULATION")
                        {
                            Infragistics.Win.UltraWinToolbars.ButtonTool btReport;
                            if (utbmPatientMain.Tools.IndexOf(iCareUtilities.RowToValStr(dr, "REPORT_NAME")) == -1)
                            {
                                btReport =
                                    new Infragistics.Win.UltraWinToolbars.ButtonTool(iCareUtilities.RowToValStr(dr, "REPORT_NAME"));
                                btReport.SharedProps.Caption = iCareUtilities.RowToValStr(dr, "REPORT_NAME");
                                btReport.SharedProps.DisplayStyle =
                                    Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
                                btReport.SharedProps.Tag = dr;
                                utbmPatientMain.Tools.Add(btReport);
                            }
                            else
                            {
                                btReport = (Infragistics.Win.UltraWinToolbars.ButtonTool)utbmPatientMain.Tools[iCareUtilities.RowToValStr(dr, "REPORT_NAME")];
                                btReport.SharedProps.Tag = dr;
                            }
                            pmtPatReports.Tools.AddTool(btReport.Key.ToString());
                        }
                    }
                }
                else if (strRegisterType == "R")
                {
                    // Modify Main Register toolbar
                    utbmRegMain.Tools["Refresh"].SharedProps.Enabled = true;
                    // Report registers: Refresh, Find, Print, Print Preview and Glossary are
                    // available. Save and Reports are hidden.
                    utbmRegMain.Tools["Refresh"].SharedProps.Visible = true;
                    utbmRegMain.Tools["Find"].SharedProps.Enabled = true;
                    utbmRegMain.Tools["Find"].SharedProps.Visible = true;
                    utbmRegMain.Tools["Print"].SharedProps.Enabled = true;
                    utbmRegMain.Tools["Print"].SharedProps.Visible = true;
                    utbmRegMain.Tools["Print Preview"].SharedProps.Enabled = true;
                    utbmRegMain.Tools["Print Preview"].SharedProps.Visible = true;
                    utbmRegMain.Tools["Glossary"].SharedProps.Enabled = true;
                    utbmRegMain.Tools["Glossary"].SharedProps.Visible = true;
                    // This branch leaves the patient toolbar's RegReports popup and its buttons as
                    // they were.
                    utbmRegMain.Tools["Save"].SharedProps.Enabled = false;
                    utbmRegMain.Tools["Save"].SharedProps.Visible = false;
                    utbmRegMain.Tools["Reports"].SharedProps.Enabled = false;
                    utbmRegMain.Tools["Reports"].SharedProps.Visible = false;

                    // Modify Patient Main toolbar
                    utbmPatientMain.Tools["RegSave"].SharedProps.Enabled = false;
                    utbmPatientMain.Tools["RegSave"].SharedProps.Visible = false;
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Fills cboGenRptType with the full report list the first time it runs. Later calls leave
        /// the combo as it is.
        /// </summary>
        private void RefreshSummSupp()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Get combobox list only if this is a new patient
                if (cboGenRptType.DataSource == null)
                {
                    // A null DataSource means the combo was never loaded. The command is sent
                    // without a register argument.
                    string sCommand = "BQI REPORT LIST";
                    if (m_dsPatientView.Tables.IndexOf("tmp_ReportTypes") != -1) m_dsPatientView.Tables.Remove("tmp_ReportTypes");
                    System.Data.DataTable dt = DocManager.RPMSDataTable(sCommand, "tmp_ReportTypes");
                    // The sort applies to the default view that the combo binds to, not to the
                    // order of the table's rows.
                    dt.DefaultView.Sort = "REPORT_NAME";
                    // The dataset receives a copy, while the combo is bound to the original
                    // table's view.
                    m_dsPatientView.Tables.Add(dt.Copy());

                    // The "Loading" tag covers the DataSource and SelectedIndex changes below and
                    // is cleared afterwards.
                    cboGenRptType.Tag = "Loading";
                    cboGenRptType.DisplayMember = "REPORT_NAME";
                    cboGenRptType.DataSource = dt.DefaultView;
                    // Leaves no report selected after binding.
                    cboGenRptType.SelectedIndex = -1;
                    cboGenRptType.Tag = "";
                }
            }
            finally
            {
            }
        }
    }
}
