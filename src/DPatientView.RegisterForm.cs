/*
 * Runs the patient view form's toolbar, its diagnostic tag edits and a register data entry form
 * that it builds at run time. On a tab change, one flag per menu group goes to
 * UpdateTabRelatedMenuOptions, which shows or hides and enables the matching tools. The tag
 * methods build a one-row DFN/PATIENT_NAME table and open a DTagReason dialog; on OK they set the
 * tag grids' Tag to "Refresh", and afterwards they release a patient lock keyed by the tag. The
 * register methods fetch field definitions by RPC, keep them as "Register Params" in
 * m_dsPatientView, merge in proposed values, and lay out fields through CreateControl, which
 * returns the running slot count the callers use for spacing.
 */
namespace GalvoZa.iCare
{
    using Infragistics.Win;
    using Infragistics.Win.UltraWinDataSource;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinStatusBar;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinTabbedMdi;
    using Infragistics.Win.UltraWinToolbars;
    using iCareControlLibrary1;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public partial class DPatientView : Form
    {
        /// <summary>
        /// Sets each named tool on utbmPatientMain from the flag for its menu group, through
        /// SharedProps, so every instance of that tool follows the change. Most flags set both
        /// Enabled and Visible, but bPrint only enables or disables Print, Print Preview and Page
        /// Setup, so those three stay visible. Each cast assumes the tool stored under that key is
        /// the stated type (ButtonTool or PopupMenuTool); a key holding the other type throws
        /// InvalidCastException. bToolsTable drives GridPrint, GridExcelExport and GridCopy
        /// together, and GridSearch has its own flag, so a tab can offer table export without
        /// search.
        /// </summary>
        private void UpdateTabRelatedMenuOptions(bool bPrint, bool bResetView, bool bFlags, bool bToolsTable, bool bToolsTableSearch, bool bToolsFind, bool bReminders, bool bDxTags, bool bRegisters, bool bPCC, bool bToolsRefresh, bool bTxPrompts, bool bToolsGlossary, bool bProbList, bool bNotes, bool bFamilyHX)
        {
            ((ButtonTool) utbmPatientMain.Tools["Print"]).SharedProps.Enabled = bPrint;
            ((ButtonTool) utbmPatientMain.Tools["Print Preview"]).SharedProps.Enabled = bPrint;
            ((ButtonTool) utbmPatientMain.Tools["Page Setup"]).SharedProps.Enabled = bPrint;
            ((ButtonTool) utbmPatientMain.Tools["Reset View"]).SharedProps.Enabled = bResetView;
            ((ButtonTool) utbmPatientMain.Tools["Reset View"]).SharedProps.Visible = bResetView;

            ((PopupMenuTool) utbmPatientMain.Tools["Flags"]).SharedProps.Enabled = bFlags;
            ((PopupMenuTool) utbmPatientMain.Tools["Flags"]).SharedProps.Visible = bFlags;

            ((ButtonTool) utbmPatientMain.Tools["GridPrint"]).SharedProps.Enabled = bToolsTable;
            ((ButtonTool) utbmPatientMain.Tools["GridExcelExport"]).SharedProps.Enabled = bToolsTable;
            ((ButtonTool) utbmPatientMain.Tools["GridCopy"]).SharedProps.Enabled = bToolsTable;
            ((ButtonTool) utbmPatientMain.Tools["Reset View"]).SharedProps.Enabled = bToolsTable;

            ((ButtonTool) utbmPatientMain.Tools["GridPrint"]).SharedProps.Visible = bToolsTable;
            ((ButtonTool) utbmPatientMain.Tools["GridExcelExport"]).SharedProps.Visible = bToolsTable;
            ((ButtonTool) utbmPatientMain.Tools["GridCopy"]).SharedProps.Visible = bToolsTable;

            ((ButtonTool) utbmPatientMain.Tools["GridSearch"]).SharedProps.Enabled = bToolsTableSearch;
            ((ButtonTool) utbmPatientMain.Tools["GridSearch"]).SharedProps.Visible = bToolsTableSearch;

            ((ButtonTool) utbmPatientMain.Tools["Find"]).SharedProps.Enabled = bToolsFind;
            ((ButtonTool) utbmPatientMain.Tools["Find"]).SharedProps.Visible = bToolsFind;
            ((ButtonTool) utbmPatientMain.Tools["Refresh Tab"]).SharedProps.Enabled = bToolsRefresh;
            ((ButtonTool) utbmPatientMain.Tools["Refresh Tab"]).SharedProps.Visible = bToolsRefresh;

            ((ButtonTool) utbmPatientMain.Tools["Glossary"]).SharedProps.Enabled = bToolsGlossary;
            ((ButtonTool) utbmPatientMain.Tools["Glossary"]).SharedProps.Visible = bToolsGlossary;

            ((PopupMenuTool) utbmPatientMain.Tools["Reminders"]).SharedProps.Enabled = bReminders;
            ((PopupMenuTool) utbmPatientMain.Tools["Reminders"]).SharedProps.Visible = bReminders;

            ((PopupMenuTool) utbmPatientMain.Tools["Diagnostic Tags"]).SharedProps.Enabled = bDxTags;
            ((PopupMenuTool) utbmPatientMain.Tools["Diagnostic Tags"]).SharedProps.Visible = bDxTags;

            ((PopupMenuTool) utbmPatientMain.Tools["Registers"]).SharedProps.Enabled = bRegisters;
            ((PopupMenuTool) utbmPatientMain.Tools["Registers"]).SharedProps.Visible = bRegisters;

            ((PopupMenuTool) utbmPatientMain.Tools["PCC"]).SharedProps.Enabled = bPCC;
            ((PopupMenuTool) utbmPatientMain.Tools["PCC"]).SharedProps.Visible = bPCC;

            ((PopupMenuTool) utbmPatientMain.Tools["Treatment Prompts"]).SharedProps.Enabled = bTxPrompts;
            ((PopupMenuTool) utbmPatientMain.Tools["Treatment Prompts"]).SharedProps.Visible = bTxPrompts;

            ((PopupMenuTool) utbmPatientMain.Tools["Problem List"]).SharedProps.Enabled = bProbList;
            ((PopupMenuTool) utbmPatientMain.Tools["Problem List"]).SharedProps.Visible = bProbList;

            ((PopupMenuTool) utbmPatientMain.Tools["Notes"]).SharedProps.Enabled = bNotes;
            ((PopupMenuTool) utbmPatientMain.Tools["Notes"]).SharedProps.Visible = bNotes;

            ((PopupMenuTool) utbmPatientMain.Tools["Family HX"]).SharedProps.Enabled = bFamilyHX;
            ((PopupMenuTool) utbmPatientMain.Tools["Family HX"]).SharedProps.Visible = bFamilyHX;
        }

        /// <summary>
        /// Changes the status of exactly one selected diagnostic tag. It checks the selection,
        /// skips a no-op change, takes a patient lock keyed by the tag, validates, and then hands
        /// the edit to a DTagReason dialog.
        /// </summary>
        private void UpdateDxTag(Selected ugSelected, string strNewStatus)
        {
            // Multi-selection and empty selection are both refused with a message before any lock
            // is tried, so the dialog only ever sees a single row.
            if (ugSelected.Rows.Count > 1)
            {
                MessageBox.Show("Operation Cancelled - Update only one diagnostic tag at a time");
            }
            else if (ugSelected.Rows.Count == 0)
            {
                MessageBox.Show("Operation Cancelled - No diagnostic tag is selected");
            }
            else
            {
                UltraGridRow uRow = ugSelected.Rows[0];
                string strCurrentStatus = iCareUtilities.UGCToStr(uRow, "STATUS");

                // Comparing the row's STATUS with the requested status stops a change that would
                // do nothing, for example choosing "A" for a tag already at "A".
                if (strCurrentStatus == strNewStatus)
                {
                    MessageBox.Show("Operation Cancelled - Diagnostic tag is already in the selected status");
                }
                else
                {
                    string strDFN = this.Patient.DFN.ToString();
                    string patientName = this.Patient.PatientName;

                    string strKeyDiagIEN = uRow.Cells["DIAG_CAT_IEN"].Text;	// for lock
                    string strDxTagIEN = iCareUtilities.UGCToStr(uRow, "DIAG_CAT_IEN"); // for storing info in temp lock data array

                    try
                    {
                        // The lock call takes the lock command name, the patient DFN and the tag
                        // key; the validation and the dialog only run when it returns true.
                        if (iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK PATIENT BY DX TAG", strDFN, strKeyDiagIEN, string.Empty))
                        {
                            // ValidateTagStatusUpdate is called only while the lock is held; if it
                            // returns false, the method falls through to the finally block without
                            // opening the dialog.
                            if (this.ValidateTagStatusUpdate(strDFN, strDxTagIEN, strNewStatus))
                            {
                                // DTagReason receives the patient as a one-row table with DFN and
                                // PATIENT_NAME columns, the same shape the other tag methods
                                // build.
                                DataTable tagTable = new DataTable();
                                tagTable.Columns.Add("DFN");
                                tagTable.Columns.Add("PATIENT_NAME");
                                DataRow tagRow = tagTable.NewRow();
                                tagRow["DFN"] = strDFN;
                                tagRow["PATIENT_NAME"] = patientName;
                                tagTable.Rows.Add(tagRow);

                                // This overload also passes the tag IEN, the requested status and
                                // the current status, so the dialog knows both ends of the change.
                                DTagReason DTagsForm = new DTagReason(tagTable, strDxTagIEN, strNewStatus, strCurrentStatus);
                                if (DTagsForm.ShowDialog(this) == DialogResult.OK)
                                {
                                    // The factor grid's Tag is set to "Refresh" before
                                    // RefreshDxTags runs. The snapshot grid is only given the same
                                    // Tag here and is not reloaded by this method.
                                    this.ugdDxTagFactors.Tag = "Refresh";
                                    this.RefreshDxTags();
                                    this.ugdSnapDiagTags.Tag = "Refresh";
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The finally block sends the unlock for the same DFN and key on every
                        // exit from the try block, including an exception, a failed validation or
                        // a cancelled dialog. The result of the call is not acted on.
                        if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY DX TAG", strDFN, strKeyDiagIEN, string.Empty))
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens DTagReason with only the patient table so a new tag can be chosen. This method
        /// takes no lock itself; it unlocks using the tag name the dialog reports.
        /// </summary>
        private void AddDxTag()
        {
            // The key starts empty so that, if anything throws before the dialog's name is read,
            // the finally block skips the unlock.
            string strDxTagKey = string.Empty;
            string strDFN = this.Patient.DFN.ToString();
            try
            {
                DataTable tagTable = new DataTable();
                tagTable.Columns.Add("DFN");
                tagTable.Columns.Add("PATIENT_NAME");
                DataRow tagRow = tagTable.NewRow();
                tagRow["DFN"] = strDFN;
                tagRow["PATIENT_NAME"] = this.Patient.PatientName;
                tagTable.Rows.Add(tagRow);

                // The single-argument constructor is the add path; the other methods pass a tag
                // IEN and status codes.
                DTagReason DTagsForm = new DTagReason(tagTable);
                // On OK the tag grids are flagged and the tag list is refreshed; on any other
                // result nothing is reloaded, but the unlock below still runs when the dialog
                // reports a name.
                if (DTagsForm.ShowDialog(this) == DialogResult.OK)
                {
                    this.ugdDxTagFactors.Tag = "Refresh";
                    this.RefreshDxTags();
                    this.ugdSnapDiagTags.Tag = "Refresh";
                }

                // DxTagName is read after the dialog closes, whatever button closed it, and
                // becomes the lock key for the unlock.
                strDxTagKey = DTagsForm.DxTagName;	// for unlock
            }
            finally
            {
                // An empty name means the dialog gives no tag to release, so no unlock is sent.
                if (strDxTagKey.Length > 0)
                {
                    if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY DX TAG", strDFN, strDxTagKey, string.Empty))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Adds an existing tag, identified by strDxTagIEN, with status code "A" for the current
        /// patient. It follows the same dialog and unlock pattern as AddDxTag.
        /// </summary>
        private void AddAssocDxTag(string strDxTagIEN)
        {
            string strDxTagKey = string.Empty;
            string strDFN = this.Patient.DFN.ToString();
            try
            {
                DataTable tagTable = new DataTable();
                tagTable.Columns.Add("DFN");
                tagTable.Columns.Add("PATIENT_NAME");
                DataRow tagRow = tagTable.NewRow();
                tagRow["DFN"] = strDFN;
                tagRow["PATIENT_NAME"] = this.Patient.PatientName;
                tagTable.Rows.Add(tagRow);

                // The three-argument constructor passes the fixed "A" code; UpdateAssocDxTag
                // passes both the new and the current code instead.
                DTagReason DTagsForm = new DTagReason(tagTable, strDxTagIEN, "A");
                // After OK, this path rebuilds the register toolbar instead of calling
                // RefreshDxTags; the tag grids are only flagged with a "Refresh" Tag.
                if (DTagsForm.ShowDialog(this) == DialogResult.OK)
                {
                    this.ugdDxTagFactors.Tag = "Refresh";
                    this.ugdSnapDiagTags.Tag = "Refresh";
                    this.RefreshRegisterToolbar();
                }

                // As in AddDxTag, the unlock key comes from the dialog, so unlocking depends on
                // DTagReason setting DxTagName.
                strDxTagKey = DTagsForm.DxTagName;	// for unlock
            }
            finally
            {
                if (strDxTagKey.Length > 0)
                {
                    if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY DX TAG", strDFN, strDxTagKey, string.Empty))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Changes an associated tag from strCurrentStatusCode to strDxTagStatusCode through
        /// DTagReason. It takes no lock and checks nothing itself before opening the dialog, unlike
        /// UpdateDxTag.
        /// </summary>
        private void UpdateAssocDxTag(string strDxTagIEN, string strDxTagStatusCode, string strCurrentStatusCode)
        {
            string strDxTagKey = string.Empty;
            string strDFN = this.Patient.DFN.ToString();
            try
            {
                DataTable tagTable = new DataTable();
                tagTable.Columns.Add("DFN");
                tagTable.Columns.Add("PATIENT_NAME");
                DataRow tagRow = tagTable.NewRow();
                tagRow["DFN"] = strDFN;
                tagRow["PATIENT_NAME"] = this.Patient.PatientName;
                tagTable.Rows.Add(tagRow);

                // The four-argument constructor is the same one UpdateDxTag uses, so both status
                // codes reach the dialog.
                DTagReason DTagsForm = new DTagReason(tagTable, strDxTagIEN, strDxTagStatusCode, strCurrentStatusCode);
                if (DTagsForm.ShowDialog(this) == DialogResult.OK)
                {
                    this.ugdDxTagFactors.Tag = "Refresh";
                    this.ugdSnapDiagTags.Tag = "Refresh";
                    // On OK the register toolbar is rebuilt so its entries reflect the new tag
                    // status.
                    this.RefreshRegisterToolbar();
                }

                strDxTagKey = DTagsForm.DxTagName;	// for unlock
            }
            finally
            {
                // The unlock is sent only when the dialog reports a tag name.
                if (strDxTagKey.Length > 0)
                {
                    if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY DX TAG", strDFN, strDxTagKey, string.Empty))
                    {
                    }
                }
            }
        }

        

        /// <summary>
        /// Builds a register form in a single layout panel. Non-multiple fields are laid out first
        /// and multiple-item fields last, with the slot counter iCount carried across both passes.
        /// </summary>
        public void InitializeRegisterFormWithData(DBLayoutPanel tlpTarget, string strRegister, DataTable dtRegData, DataTable dtRegDataPacked)
        {
            try
            {
                // iCount counts label/editor slots placed so far. Its parity tells whether the
                // current row already holds one field.
                int iCount = 0;
                // The request string joins the command, the register name and "R" with '^'. The
                // result is then narrowed to rows whose VFILE_NAME equals the register name.
                DataTable dtRegisterParams = iCareDocumentManager.Current.RPMSDataTable("BQI GET VFILE DISPLAY^" + strRegister + "^R", "RegisterParams");
                // The filter is built by concatenation, so a register name containing a single
                // quote would break the filter expression.
                dtRegisterParams.DefaultView.RowFilter = "VFILE_NAME = '" + strRegister + "'";
                // ToTable copies the filtered view into a new table, so the later PROPOSED column
                // and values do not touch dtRegisterParams.
                DataTable dtThisRegParams = dtRegisterParams.DefaultView.ToTable();
                dtThisRegParams.TableName = "Register Params";
                dtThisRegParams.Columns.Add("PROPOSED");

                // DataSet.Tables.Add throws if a table named "Register Params" already exists, so
                // any table left from an earlier register is removed first.
                if (this.m_dsPatientView.Tables.Contains("Register Params")) this.m_dsPatientView.Tables.Remove("Register Params");
                this.m_dsPatientView.Tables.Add(dtThisRegParams);

                DataTable dtProposed = null;
                // INIT_TRIGGER_RPC is read only from the first parameter row. An empty value, or
                // no rows at all, leaves dtProposed null and no proposed values are shown.
                if (dtThisRegParams.Rows.Count > 0)
                {
                    string strTrigger = iCareUtilities.RowToValStr(dtThisRegParams.Rows[0], "INIT_TRIGGER_RPC");
                    if (strTrigger.Length > 0)
                    {
                        // The trigger command gets "^" and the patient DFN appended; the rows it
                        // returns are matched to fields by their SOURCE column.
                        dtProposed = iCareDocumentManager.Current.RPMSDataTable(strTrigger + "^" + this.Patient.DFN.ToString(), "ProposedData");
                    }
                }

                // Add column to received data to hold validations
                dtRegData.Columns.Add("VALIDATED");

                // The binding source is pointed at the "RegisterData" table of m_dsPatientView, so
                // that table must already be in the dataset when this runs. The column added to
                // dtRegData just above must not already exist, or Add throws.
                this.bsRegData.DataMember = "RegisterData";
                this.bsRegData.DataSource = this.m_dsPatientView;

                foreach (DataRow dr in dtThisRegParams.Rows)
                {
                    // add proposed data as needed
                    if (dtProposed != null)
                    {
                        // The first proposal whose SOURCE equals the field's CODE wins, and its
                        // PROP_VALUE is written to PROPOSED; any later duplicates for the same
                        // code are ignored.
                        foreach (DataRow drProposed in dtProposed.Rows)
                        {
                            if (iCareUtilities.RowToValStr(drProposed, "SOURCE") == iCareUtilities.RowToValStr(dr, "CODE"))
                            {
                                dr["PROPOSED"] = iCareUtilities.RowToValStr(drProposed, "PROP_VALUE");
                                break;
                            }
                        }
                    }
                    // For groups - verify correct spacing and create control
                    if (iCareUtilities.RowToValStr(dr, "CODE_TYPE") != "M")		// Multiple type is laid out separately
                    {
                        // A field with GROUP "Y" must begin a fresh row. With iCount at 3, for
                        // example, one field already sits on the row, so a blank label spanning
                        // two columns fills the gap and iCount becomes 4 before the field is
                        // placed.
                        if (iCareUtilities.RowToValStr(dr, "GROUP") == "Y")
                        {
                            if (iCount % 2 == 1)
                            {
                                Label lblSpacer = this.CreateLabel("Spacer" + iCount.ToString(), "");
                                tlpTarget.Controls.Add(lblSpacer);
                                tlpTarget.SetColumnSpan(lblSpacer, 2);
                                iCount++;
                            }
                        }
                        // CreateControl returns the slot count, increased by one when it placed a
                        // field and unchanged when it skipped the row.
                        iCount = this.CreateControl(dr, iCount, strRegister, tlpTarget, dtRegDataPacked);
                    }
                }

                // This second pass places only the multiple-item fields, so they appear after all
                // other fields while keeping the same group spacing rule.
                foreach (DataRow dr in dtThisRegParams.Rows)
                {
                    if (iCareUtilities.RowToValStr(dr, "CODE_TYPE") == "M")		// Multiple types are laid out separately
                    {
                        if (iCareUtilities.RowToValStr(dr, "GROUP") == "Y")
                        {
                            if (iCount % 2 == 1)
                            {
                                Label lblSpacer = this.CreateLabel("Spacer" + iCount.ToString(), "");
                                tlpTarget.Controls.Add(lblSpacer);
                                tlpTarget.SetColumnSpan(lblSpacer, 2);
                                iCount++;
                            }
                        }
                        iCount = this.CreateControl(dr, iCount, strRegister, tlpTarget, dtRegDataPacked);
                    }
                }
                // AcceptChanges marks every RegisterData row as unchanged, so row states from here
                // on reflect only edits made in the form.
                this.m_dsPatientView.Tables["RegisterData"].AcceptChanges();
                // Setting MinimumSize to the finished size keeps the panel from shrinking below
                // the layout that was just built.
                tlpTarget.MinimumSize = tlpTarget.Size;
            }
            finally
            {
            }
        }


        /// <summary>
        /// Builds the register form as expandable group boxes in pnlRegDataFill, one per run of
        /// rows sharing a GROUP_NAME, each holding its own layout panel. Fields are placed in
        /// parameter order, with no separate pass for multiple-item fields.
        /// </summary>
        public void InitializeRegisterFormWithData_New(Panel pnlTarget, string strRegister, DataTable dtRegData, DataTable dtRegDataPacked)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Here iCount counts groups created and is passed to the group box and panel
                // creators; iGrpCount tracks slots within the current group.
                int iCount = 0;
                DataTable dtRegisterParams = iCareDocumentManager.Current.RPMSDataTable("BQI GET VFILE DISPLAY^" + strRegister + "^R", "RegisterParams");
                dtRegisterParams.DefaultView.RowFilter = "VFILE_NAME = '" + strRegister + "'";
                DataTable dtThisRegParams = dtRegisterParams.DefaultView.ToTable();
                dtThisRegParams.TableName = "Register Params";
                dtThisRegParams.Columns.Add("PROPOSED");

                if (this.m_dsPatientView.Tables.Contains("Register Params")) this.m_dsPatientView.Tables.Remove("Register Params");
                this.m_dsPatientView.Tables.Add(dtThisRegParams);

                DataTable dtProposed = null;
                if (dtThisRegParams.Rows.Count > 0)
                {
                    string strTrigger = iCareUtilities.RowToValStr(dtThisRegParams.Rows[0], "INIT_TRIGGER_RPC");
                    if (strTrigger.Length > 0)
                    {
                        dtProposed = iCareDocumentManager.Current.RPMSDataTable(strTrigger + "^" + this.Patient.DFN.ToString(), "ProposedData");
                    }
                }

                // Add column to received data to hold validations
                dtRegData.Columns.Add("VALIDATED");

                this.bsRegData.DataMember = "RegisterData";
                this.bsRegData.DataSource = this.m_dsPatientView;

                // The starting value "^" makes the first row open a group unless the group name
                // itself is "^".
                string strGroup = "^";
                string strNewGroup = string.Empty;
                int iGrpCount = 0;

                DBUltraExpandableGroupBox dbgbThisGroup;
                DBLayoutPanel dbtpThisGroup;
                foreach (DataRow dr in dtThisRegParams.Rows)
                {
                    // add proposed data as needed
                    if (dtProposed != null)
                    {
                        foreach (DataRow drProposed in dtProposed.Rows)
                        {
                            if (iCareUtilities.RowToValStr(drProposed, "SOURCE") == iCareUtilities.RowToValStr(dr, "CODE"))
                            {
                                dr["PROPOSED"] = iCareUtilities.RowToValStr(drProposed, "PROP_VALUE");
                                break;
                            }
                        }
                    }

                    // Spaces in GROUP_NAME become underscores, and an empty name falls back to
                    // "General", so "Visit Data" is compared as "Visit_Data".
                    strNewGroup = iCareUtilities.RowToValStr(dr, "GROUP_NAME").Replace(' ', '_');
                    if (strNewGroup.Length == 0) strNewGroup = "General";
                    // A new box is made whenever the name differs from the previous row's, so rows
                    // of one group must be adjacent; a group name that returns later produces a
                    // second box.
                    if (strNewGroup != strGroup)
                    {
                        dbgbThisGroup = this.CreateDBUltraExpandableGroupBox(iCareUtilities.RowToValStr(dr, "GROUP_NAME"), iCount);
                        this.pnlRegDataFill.Controls.Add(dbgbThisGroup);
                        dbgbThisGroup.BringToFront();

                        dbtpThisGroup = this.CreateDBLayoutPanel(iCareUtilities.RowToValStr(dr, "GROUP_NAME"), iCount);
                        dbtpThisGroup.SuspendLayout();
						dbgbThisGroup.Panel.Controls.Add(dbtpThisGroup);
                        // strGroup takes the box's Name, so the comparison and the lookups in the
                        // else branch only match if CreateDBUltraExpandableGroupBox names the box
                        // with the underscored group name, and its panel "dblp" plus that name.
                        strGroup = dbgbThisGroup.Name;
                        // Slot counting restarts for each group, because every group has its own
                        // layout panel.
                        iGrpCount = 0;
                        iCount++;
                    }
                    else
                    {
                        dbgbThisGroup = (DBUltraExpandableGroupBox) this.pnlRegDataFill.Controls[strGroup];
                        dbtpThisGroup = (DBLayoutPanel) dbgbThisGroup.Panel.Controls["dblp" + strGroup];
                    }
                    
                    // For groups - verify correct spacing and create control
                    if (iCareUtilities.RowToValStr(dr, "GROUP") == "Y")
                    {
                        // Same spacing rule as the single-panel version, applied per group: an odd
                        // iGrpCount gets a two-column blank label so the GROUP "Y" field starts a
                        // new row.
                        if (iGrpCount % 2 == 1)
                        {
                            Label lblSpacer = this.CreateLabel("Spacer" + iGrpCount.ToString(), "");
                            dbtpThisGroup.Controls.Add(lblSpacer);
                            dbtpThisGroup.SetColumnSpan(lblSpacer, 2);
                            iGrpCount++;
                        }
                    }

                    // The BKMOP field always gets a two-column blank label before it, whatever the
                    // parity. With iGrpCount at 2, for example, the spacer takes slot 2 and the
                    // field lands in slot 3.
                    if (iCareUtilities.RowToValStr(dr, "CODE") == "BKMOP")		// current alto location
                    {
                        Label lblSpacer = this.CreateLabel("LocSpacer", string.Empty);
                        dbtpThisGroup.Controls.Add(lblSpacer);
                        dbtpThisGroup.SetColumnSpan(lblSpacer, 2);
                        iGrpCount++;
                    }

                    // The returned count feeds the next row's parity check within the same group.
                    iGrpCount = this.CreateControl(dr, iGrpCount, strRegister, dbtpThisGroup, dtRegDataPacked);
                }

                this.m_dsPatientView.Tables["RegisterData"].AcceptChanges();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Adds the label and editor for one field definition row and returns the slot count plus
        /// one. It returns the count unchanged when ACTION is empty or COL_TYPE_PEND is "H", in
        /// which case nothing is added.
        /// </summary>
        private int CreateControl(DataRow dr, int iCount, string strPCCType, DBLayoutPanel tlpTarget, DataTable dtRegDataPacked)
        {
            string strVar = iCareUtilities.RowToValStr(dr, "INTERNAL_COLUMN");
            string strField = iCareUtilities.RowToValStr(dr, "CODE");
            string strDest = string.Empty;
            bool isReqOpt = false;
            if (iCareUtilities.RowToValStr(dr, "ACTION") != string.Empty && iCareUtilities.RowToValStr(dr, "COL_TYPE_PEND") != "H")
            {
                // The label text is built in steps. DISPLAY_COLUMN "Status" with REQ_OPT "R" and
                // PROPOSED "A" gives "Status*:" followed by a line reading "<Proposed = A>".
                string strLabel = iCareUtilities.RowToValStr(dr, "DISPLAY_COLUMN");
                if (iCareUtilities.RowToValStr(dr, "REQ_OPT") == "R")
                {
                    strLabel = strLabel + "*";
                    isReqOpt = true;
                }
                strLabel = strLabel + ":";

                if (iCareUtilities.RowToValStr(dr, "PROPOSED").Length > 0)
                {
                    strLabel = strLabel + "\n<Proposed = " + iCareUtilities.RowToValStr(dr, "PROPOSED") + ">";
                    isReqOpt = true;		// need to change color for proposed, goes same as required
                }
                // The label is named by the field's CODE and added before the editor, so in the
                // layout panel each field's label precedes its editor.
                Label lblTemp = CreateLabel(iCareUtilities.RowToValStr(dr, "CODE"), strLabel);
                tlpTarget.Controls.Add(lblTemp);
                // A multiple-item field's label spans four columns, and the editor below also
                // spans four, so both take full rows.
                if (iCareUtilities.RowToValStr(dr, "CODE_TYPE") == "M") // multi item
                {
                    tlpTarget.SetColumnSpan(lblTemp, 4);
                }

                // CODE_TYPE selects the editor. isReqOpt is passed to the combo box and
                // multiple-item creators but not to the text, date or lookup creators. An unlisted
                // type adds only the label, yet still counts as a slot.
                switch (iCareUtilities.RowToValStr(dr, "CODE_TYPE"))
                {
                    case "C": //("YES/NO", "0")
                        ComboBox cboTemp = CreateComboBox(iCount, isReqOpt, strPCCType, dr);
                        tlpTarget.Controls.Add(cboTemp);
                        this.ttpRegister.SetToolTip(cboTemp, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        break;
                    case "D": //				    //("DATE", "D") 
                        // The date editor is created with DateTime.Now for two of its arguments
                        // and DateTime.MinValue for another.
                        UltraDateTimeEditor cDate = CreateUltraDateTimeEditor(iCount, DateTime.Now, DateTime.MinValue, DateTime.Now, true, dr);
                        tlpTarget.Controls.Add(cDate);
                        this.ttpRegister.SetToolTip(cDate, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        break;
                    case "X": //				    //("EXTERNAL VALUE", "X")
                        TextBox txtBox = CreateTextBox(iCount, false, dr);
                        tlpTarget.Controls.Add(txtBox);
                        this.ttpRegister.SetToolTip(txtBox, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        break;
                    case "T": //				    //("SET", "T")
                        // A set field without table lookup becomes a combo box; TABLE_LOOKUP "Y"
                        // gives a lookup control instead.
                        if (iCareUtilities.RowToValStr(dr, "TABLE_LOOKUP") != "Y")
                        {
                            ComboBox cboTempSet = CreateComboBox(iCount, isReqOpt, strPCCType, dr);
                            tlpTarget.Controls.Add(cboTempSet);
                            this.ttpRegister.SetToolTip(cboTempSet, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                            break;
                        }
                        else
                        {
                            LabelLookup llTemp = CreateLabelLookup(iCount, dr);

                            // added for register timeout override ==> set <== code_types
                            string strCurrentItem = iCareUtilities.RowToValStr(dtRegDataPacked.Rows[0], strField);
                            // A value holding the U+001C separator is split, and its first two
                            // parts become the lookup's code and display, for example "12" and
                            // "Clinic". The Contains check guarantees Split yields at least two
                            // parts.
                            if (strCurrentItem.Contains('\u001C'.ToString()))
                            {
                                string[] strTemp = strCurrentItem.Split('\u001C');
                                string code = strTemp[0];
                                string disp = strTemp[1];
                                llTemp.AddListItem(code, disp);
                            }
                            tlpTarget.Controls.Add(llTemp);
                            // The tooltip is attached to the lookup's button, not to the lookup
                            // control itself.
                            this.ttpRegister.SetToolTip(llTemp.ubtnButton, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                            break;
                        }
                    case "N"://				    //("NUMERIC", "N") 
                        TextBox intTemp = CreateTextBox(iCount, false, dr);
                        tlpTarget.Controls.Add(intTemp);
                        this.ttpRegister.SetToolTip(intTemp, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        break;
                    case "W"://				    //("WORD PROCESSING", "W")
                        RichTextBox rtbTemp = CreateRichTextBox(iCount, true, dr);
                        tlpTarget.Controls.Add(rtbTemp);
                        this.ttpRegister.SetToolTip(rtbTemp, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        break;
                    case "M"://				    //("MULTIPLE", "M")
                        // The multiple-item editor spans four columns and is docked to fill, so it
                        // sits on its own full-width row beneath its label.
                        MultipleItemEditor meTemp = CreateMultipleItemEditor(iCount, isReqOpt, strPCCType, dr);
                        tlpTarget.Controls.Add(meTemp);
                        tlpTarget.SetColumnSpan(meTemp, 4);
                        meTemp.Dock = DockStyle.Fill;
                        this.ttpRegister.SetToolTip(meTemp, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        break;
                }
                // One slot is counted for the whole label/editor pair, which is why the callers'
                // parity checks treat two fields as one row.
                iCount += 1;
            }
            return iCount;
        }
    }
}
