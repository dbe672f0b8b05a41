using System;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using iCareControlLibrary1;

namespace GalvoZa.iCare
{
	public partial class DPanelView : System.Windows.Forms.Form
	{


		#region delegates
		private delegate void delOpenWindowFromList(string strWindowKey);
		private delegate void delPanelbwComplete(DataTable dtTarget, bool bOrigDirtyFlagValue);
		private delegate void delRefreshView(bool bRefreshPanelList, bool bRefreshFlagList, bool bResetStartupScreen, bool bRefreshCommunityAlerts);
		#endregion

        #region event handlers
        #region Register toobar events
        /// <summary>
        /// Sets the toolbars and register tabs for the register chosen in cboRegisters. It reads
        /// the chosen register's RegisterType row for three flags, then shows or hides tools on
        /// both utbmRegisterMain and utbmPanelView. cboRegisters.Tag stores the register name from
        /// the last handled selection, and the handler compares against it to decide whether the
        /// register changed. Only a change, or a first selection, leads to the per-register header
        /// text and a call to RefreshRegisterMain.
        /// </summary>
        private void cboRegisters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Defaults cover the case where nothing is selected: reminders read as "N", and the
            // empty TAG and FORM values hide the report and update tools below.
            string strRemindersCheck = "N";
            string strReportCheck = "";
            string rpcTag = string.Empty;
			DataRowView dr = null;

            if (cboRegisters.SelectedIndex != -1)
            {
                dr = (DataRowView)cboRegisters.SelectedItem;
                string strIEN = dr["IEN"].ToString();
                // The RegisterType table is fetched on every selection and narrowed to the row
                // whose IEN matches the selected combo row.
                DataTable dtRegisterType = iCareDocumentManager.Current.RPMSDataTable("BQI GET TABLE^CARE", "RegisterType");
                // The IEN is compared as a quoted string literal in the row filter expression.
                dtRegisterType.DefaultView.RowFilter = "IEN = '" + strIEN + "'";
                // ToTable copies only the rows that pass the filter into a new table, so the row
                // read next is the matching register.
                DataTable dtRegisterTypeCopy = dtRegisterType.DefaultView.ToTable();
                dtRegisterTypeCopy.TableName = "RegisterType";
                // Exactly one RegisterType row is expected per IEN, and only the first is read; an
                // IEN with no row leaves Rows empty and indexing it throws.
                DataRow drRegisterType = dtRegisterTypeCopy.Rows[0];

                strRemindersCheck = iCareUtilities.RowToValStr(drRegisterType, "REMINDERS");
                strReportCheck = iCareUtilities.RowToValStr(drRegisterType, "TAG");
                rpcTag = iCareUtilities.RowToValStr(drRegisterType, "FORM");
            }
            // A non-empty TAG value turns on the four tagging tools on both toolbars; an empty
            // one, including the no-selection case, hides and disables them all.
            if (strReportCheck != "")
            {
                this.utbmRegisterMain.Tools["Accept"].SharedProps.Enabled = true;
                this.utbmRegisterMain.Tools["Accept"].SharedProps.Visible = true;
                this.utbmRegisterMain.Tools["Not Accept"].SharedProps.Enabled = true;
                this.utbmRegisterMain.Tools["Not Accept"].SharedProps.Visible = true;

                this.utbmRegisterMain.Tools["Propose"].SharedProps.Enabled = true;
                this.utbmRegisterMain.Tools["Propose"].SharedProps.Visible = true;
                this.utbmRegisterMain.Tools["Add Tag"].SharedProps.Enabled = true;
                this.utbmRegisterMain.Tools["Add Tag"].SharedProps.Visible = true;
                
                this.utbmPanelView.Tools["Accept"].SharedProps.Enabled = true;
                this.utbmPanelView.Tools["Accept"].SharedProps.Visible = true;
                this.utbmPanelView.Tools["Not Accept"].SharedProps.Enabled = true;
                this.utbmPanelView.Tools["Not Accept"].SharedProps.Visible = true;

                this.utbmPanelView.Tools["Propose"].SharedProps.Enabled = true;
                this.utbmPanelView.Tools["Propose"].SharedProps.Visible = true;
                this.utbmPanelView.Tools["Add Tag"].SharedProps.Enabled = true;
                this.utbmPanelView.Tools["Add Tag"].SharedProps.Visible = true;
            }
            else
            {
                this.utbmRegisterMain.Tools["Accept"].SharedProps.Enabled = false;
                this.utbmRegisterMain.Tools["Accept"].SharedProps.Visible = false;
                this.utbmRegisterMain.Tools["Not Accept"].SharedProps.Enabled = false;
                this.utbmRegisterMain.Tools["Not Accept"].SharedProps.Visible = false;

                this.utbmRegisterMain.Tools["Propose"].SharedProps.Enabled = false;
                this.utbmRegisterMain.Tools["Propose"].SharedProps.Visible = false;
                this.utbmRegisterMain.Tools["Add Tag"].SharedProps.Enabled = false;
                this.utbmRegisterMain.Tools["Add Tag"].SharedProps.Visible = false;

                this.utbmPanelView.Tools["Accept"].SharedProps.Enabled = false;
                this.utbmPanelView.Tools["Accept"].SharedProps.Visible = false;
                this.utbmPanelView.Tools["Not Accept"].SharedProps.Enabled = false;
                this.utbmPanelView.Tools["Not Accept"].SharedProps.Visible = false;

                this.utbmPanelView.Tools["Propose"].SharedProps.Enabled = false;
                this.utbmPanelView.Tools["Propose"].SharedProps.Visible = false;
                this.utbmPanelView.Tools["Add Tag"].SharedProps.Enabled = false;
                this.utbmPanelView.Tools["Add Tag"].SharedProps.Visible = false;
            }
            // A non-empty FORM value turns on the register update tool, which has the key "Update"
            // on the register toolbar and "Register Update" on the panel toolbar.
            if (rpcTag.Length > 0)
            {
                this.utbmRegisterMain.Tools["Update"].SharedProps.Enabled = true;
                this.utbmRegisterMain.Tools["Update"].SharedProps.Visible = true;
                this.utbmPanelView.Tools["Register Update"].SharedProps.Enabled = true;
                this.utbmPanelView.Tools["Register Update"].SharedProps.Visible = true;
            }
            else
            {
                this.utbmRegisterMain.Tools["Update"].SharedProps.Enabled = false;
                this.utbmRegisterMain.Tools["Update"].SharedProps.Visible = false;
                this.utbmPanelView.Tools["Register Update"].SharedProps.Enabled = false;
                this.utbmPanelView.Tools["Register Update"].SharedProps.Visible = false;
            }

			// This stays true unless the same register is selected again, and in that case the
			// refresh at the end is skipped.
			bool changeRegister = true;
			dr = null;
			// With a null Tag, any selection counts as a change, and its register name is stored
			// for later comparisons.
			if (cboRegisters.Tag == null) // first time in register
			{
				if (cboRegisters.SelectedIndex != -1)
				{
                    dr = (DataRowView)cboRegisters.SelectedItem;
					cboRegisters.Tag = dr["REGISTER"].ToString();
                    this.utbmPanelView.Tools["Register Main"].SharedProps.Enabled = true;
                    if (strRemindersCheck == "Y")
                    {
                        this.utbmPanelView.Tools["Register Reminders"].SharedProps.Enabled = true;
                        this.utbmPanelView.Tools["Register Reminders"].SharedProps.Visible = true;
                    }
                    else
                    {
                        this.utbmPanelView.Tools["Register Reminders"].SharedProps.Enabled = false;
                        this.utbmPanelView.Tools["Register Reminders"].SharedProps.Visible = false;
                    }
				}
			} 
			else // not first time
			{
				// A Tag of "Initializing" makes the handler disable the register tab control and
				// its tools, then return before any refresh.
				if (cboRegisters.Tag.ToString() == "Initializing") // special mode
				{
					utcRegister.Enabled = false;
					this.utbmPanelView.Tools["Register Main"].SharedProps.Enabled = false;
					this.utbmPanelView.Tools["Register Reminders"].SharedProps.Enabled = false;
					this.utcRegister.Tabs["Reminders"].Visible = true; // do for all modes
					return;
				} // end special mode

				if (cboRegisters.SelectedIndex != -1)
				{
                    dr = (DataRowView)cboRegisters.SelectedItem;
					// Selecting the register already named in Tag leaves Tag unchanged and clears
					// changeRegister, which avoids a second refresh.
					if (cboRegisters.Tag.ToString() == dr["REGISTER"].ToString())
						changeRegister = false;
					else
						cboRegisters.Tag = dr["REGISTER"].ToString();
					// The Register Reminders tool follows the register's REMINDERS flag, as on the first selection.
					this.utbmPanelView.Tools["Register Reminders"].SharedProps.Enabled = strRemindersCheck == "Y";
					this.utbmPanelView.Tools["Register Reminders"].SharedProps.Visible = strRemindersCheck == "Y";
				} 
				else
				{
					// With a register previously chosen but no current selection, the register
					// view is disabled and the handler returns. Tag keeps the old name, so
					// selecting that register again counts as no change.
					utcRegister.Enabled = false;
					this.utbmPanelView.Tools["Register Main"].SharedProps.Enabled = false;
					if (strRemindersCheck == "Y")
					{
						this.utbmPanelView.Tools["Register Reminders"].SharedProps.Enabled = true;
                        this.utbmPanelView.Tools["Register Reminders"].SharedProps.Visible = true;
                        this.utcRegister.Tabs["Reminders"].Visible = true;
                    }
                    else
                    {
                        this.utbmPanelView.Tools["Register Reminders"].SharedProps.Enabled = false;
                        this.utbmPanelView.Tools["Register Reminders"].SharedProps.Visible = false;
                        this.utcRegister.Tabs["Reminders"].Visible = false;
                    }
                    return;
				}
			} // end not first time
			// The switch runs for a reselected register as well as a new one, so the header text
			// and help tools are set on every pass that gets this far.
			if (cboRegisters.Tag != null)
			{
				string dataFunction = string.Empty;
				switch (cboRegisters.Tag.ToString())
				{
					case "Asthma":
						dataFunction = "BQI GET LAST CARE MGT RUN";
						DataTable dtCareMgmt = DocManager.RPMSDataTable(dataFunction, "tmp_CareMgmt");
						string strCareMgmtRunDateTime = "{Not Available}";
						// A run time shows only when the query returns exactly one row whose
						// LAST_RUN_DATETIME is not DateTime.MinValue; anything else leaves "{Not
						// Available}".
						if (dtCareMgmt.Rows.Count == 1 && iCareUtilities.RowToValDT(dtCareMgmt.Rows[0], "LAST_RUN_DATETIME") != DateTime.MinValue)
							strCareMgmtRunDateTime = iCareUtilities.RowToValDT(dtCareMgmt.Rows[0], "LAST_RUN_DATETIME").ToString(iCareUtilities.DateTimeDispFormat());
						tftCareMgmt.Text = "Asthma Data Current as of:  " + strCareMgmtRunDateTime;
						// For this register, the Reminders tool and tab are hidden even if the
						// REMINDERS flag turned them on above.
						this.utbmPanelView.Tools["Register Reminders"].SharedProps.Enabled = false;
						this.utbmPanelView.Tools["Register Reminders"].SharedProps.Visible = false;
						this.utcRegister.Tabs["Reminders"].Visible = false;
						this.utbmPanelView.Tools["HMS Help"].SharedProps.Enabled = false;
						this.utbmPanelView.Tools["HMS Help"].SharedProps.Visible = false;
						break;
					case "HIV Management System":
						this.utcRegister.Tabs["Reminders"].Visible = true;
						tftCareMgmt.Text = "";
						dataFunction = "BQI GET LAST REMINDER RUN";
						DataTable dtReminders = DocManager.RPMSDataTable(dataFunction, "tmp_RemindersRun");
						string strRemindersRun = "{Not Available}";
						// The run time appears under the same rule as the Asthma case: exactly one
						// row with a LAST_RUN_START_DATETIME other than DateTime.MinValue.
						if (dtReminders.Rows.Count == 1 && iCareUtilities.RowToValDT(dtReminders.Rows[0], "LAST_RUN_START_DATETIME") != DateTime.MinValue)
							strRemindersRun = iCareUtilities.RowToValDT(dtReminders.Rows[0], "LAST_RUN_START_DATETIME").ToString(iCareUtilities.DateTimeDispFormat());
						ulblRegisterRemindersHeader.Text = "";
						tftCareMgmtReminders.Text = "Reminders data current as of:  " + strRemindersRun;
						this.utbmPanelView.Tools["HMS Help"].SharedProps.Enabled = true;
						this.utbmPanelView.Tools["HMS Help"].SharedProps.Visible = true;
						break;
					default:
                        this.utcRegister.Tabs["Reminders"].Visible = true;
                        this.utbmPanelView.Tools["HMS Help"].SharedProps.Enabled = false;
                        this.utbmPanelView.Tools["HMS Help"].SharedProps.Visible = false;
						break;
				} // end switch cbo.tag
			}
			if (changeRegister)
			{
				// A register change sends the tab control back to its first tab whenever the
				// selected tab's key is not "Main", and then reloads the main register data.
				if (utcRegister.SelectedTab.Key.ToString() != "Main") // special
				{
					utcRegister.SelectedTab = utcRegister.Tabs[0];
				} // end special
				RefreshRegisterMain();
			}
        }

        /// <summary>
        /// Runs one report row from the register's report list. It builds the call string from the
        /// row's RPC value and, for reports that have a DEFINITION, adds "^"-separated parameters
        /// from a parameter dialog, in the order of that dialog's table columns. Example: an RPC
        /// value "R" with columns VALIDATED, A = "5" and an empty DFN, plus strDFNList "L", gives
        /// "R^5^L" for population codes "R" or "P", and "R^5^" for "D". Results with DISPLAY_TYPE
        /// "T" open a text window, and any other result opens a grid dialog.
        /// </summary>
        private void DisplayReport(string strDFNList, DataRow drReport)
        {
            Cursor.Current = Cursors.WaitCursor;
            string strRPC = iCareUtilities.RowToValStr(drReport, "RPC");

            string strReportDefinition = iCareUtilities.RowToValStr(drReport, "DEFINITION");
            string strReportName = iCareUtilities.RowToValStr(drReport, "REPORT_NAME");
            DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
            // The register name comes from the combo's current selection, so a register must be
            // selected when this is called.
            string appName = drv["REGISTER"].ToString();

            // When the taxonomy check returns false, nothing is queried or shown, and only the
            // cursor is reset at the end.
            if (iCareUtilities.TaxonomyReportCheck(appName, strReportName))
            {
                // A report with an empty DEFINITION skips the dialog and is called with its RPC
                // value unchanged.
                if (strReportDefinition.Length > 0)
                {
                    DGenEditForm Def = new DGenEditForm();
                    Def.Text = strReportName;
                    Def.GenEditControl.FormEditMode = DGenEdit.FormEditModes.ReportParameterEntry;
                    Def.GenEditControl.ExternalRPCText.FormType = strReportName;
                    // The dialog's fields come from the display definition named after the report,
                    // with the "^P" suffix, as built in this string.
                    Def.GenEditControl.ExternalRPCText.FieldDefinitionCall = "BQI GET VFILE DISPLAY^" + strReportName + "^P";
                    Def.GenEditControl.InitializeForm();

                    if (strReportName == "Quality of Care")
                    {
                        Control BKMRPOP = Def.GenEditControl.TableLayoutPanel.Controls["BKMRPOP"];
                        DataView popChoices = (DataView)((ComboBox)BKMRPOP).DataSource;
                        // With grid rows selected, the "P" population choice shows the count, e.g.
                        // three rows give "... (3 selected)". Two or more selected rows also
                        // preselect "P", while exactly one only changes the label.
                        if (this.ugdRegisterMain.Selected.Rows.Count > 0)
                        {
                            foreach (DataRowView choice in popChoices)
                            {
                                if (choice["CHOICE_CODE"].ToString() == "P")
                                {
                                    choice["CHOICE_TEXT"] = choice["CHOICE_TEXT"] + " (" + this.ugdRegisterMain.Selected.Rows.Count.ToString() + " selected)";
                                }
                            }
                            if (this.ugdRegisterMain.Selected.Rows.Count > 1)
                            {
                                DataTable dt = Def.GenEditControl.FormDataTable;
                                dt.Rows[0]["BKMRPOP"] = "P";
                                // Mono: a bound combo does not follow a value set directly in its row, so the combo is set too.
                                ((ComboBox)BKMRPOP).SelectedValue = "P";
                            }
                        }
                        else
                            popChoices.RowFilter = "CHOICE_CODE <> 'P'";
                    }

                    // Cancel ends the method before any report call is made.
                    DialogResult dr = Def.ShowDialog();
                    if (dr == DialogResult.Cancel)
                    {
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    DataTable dtDefine = Def.GenEditControl.FormDataTable;
                    // Only these two report names get parameters appended. Any other report with a
                    // definition still shows the dialog, but it is called with its bare RPC value.
                    switch (strReportName)
                    {
                        case "Quality of Care":
                            // The population code picks which loop builds the parameters; a value
                            // that matches no case appends nothing.
                            switch (iCareUtilities.RowToValStr(dtDefine.Rows[0], "BKMRPOP"))
                            {
                                case "D":
                                    foreach (DataColumn darrc in dtDefine.Columns)
                                    {
                                        DataColumn dc = (DataColumn)darrc;
                                        string s = iCareUtilities.RowToValStr(dtDefine.Rows[0], dc.ColumnName.ToString());
                                        switch (dc.ColumnName.ToString())
                                        {
                                            // VALIDATED and MODIFIED are bookkeeping columns of
                                            // the form table and add no parameter, so they leave
                                            // no empty slot in the string.
                                            case "VALIDATED":
                                            case "MODIFIED":
                                                break;
                                            case "BKMEDT":
                                                // BKMEDT must parse as a date, or Convert.ToDateTime
                                                // throws. It is sent in the current culture's short
                                                // date format.
                                                strRPC += "^" + Convert.ToDateTime(s).ToShortDateString();
                                                break;
                                            case "PLIEN":
                                                // PLIEN and OWNR take their values from the current
                                                // Panel, not from what was typed in the dialog.
                                                strRPC += "^" + Panel.PanelIEN;
                                                break;
                                            case "OWNR":
                                                strRPC += "^" + Panel.Owner;
                                                break;
                                            case "DFN":
                                                // For code "D", the DFN slot is sent empty, keeping
                                                // its position in the string.
                                                strRPC += "^";
                                                break;
                                            case "BKMTAG":
                                                strRPC += "^" + iCareUtilities.RowToValStr(dtDefine.Rows[0], "BKMTAG");
                                                break;
                                            default:
                                                strRPC += "^" + s;
                                                break;
                                        }
                                    }
                                    break;
                                case "R":
                                    foreach (DataColumn darrc in dtDefine.Columns)
                                    {
                                        DataColumn dc = (DataColumn)darrc;
                                        string s = iCareUtilities.RowToValStr(dtDefine.Rows[0], dc.ColumnName.ToString());
                                        switch (dc.ColumnName.ToString())
                                        {
                                            case "VALIDATED":
                                            case "MODIFIED":
                                                break;
                                            case "BKMEDT":
                                                strRPC += "^" + Convert.ToDateTime(s).ToShortDateString();
                                                break;
                                            case "PLIEN":
                                                strRPC += "^" + Panel.PanelIEN;
                                                break;
                                            case "OWNR":
                                                strRPC += "^" + Panel.Owner;
                                                break;
                                            case "DFN":
                                                // For code "R", an empty DFN field falls back to the
                                                // list passed in by the caller.
                                                if (s == string.Empty)
                                                {
                                                    s = strDFNList;
                                                }
                                                strRPC += "^" + s;
                                                break;
                                            case "BKMTAG":
                                                strRPC += "^" + iCareUtilities.RowToValStr(dtDefine.Rows[0], "BKMTAG");
                                                break;
                                            default:
                                                strRPC += "^" + s;
                                                break;
                                        }
                                    }
                                    break;
                                case "P":
                                    foreach (DataColumn darrc in dtDefine.Columns)
                                    {
                                        DataColumn dc = (DataColumn)darrc;
                                        string s = iCareUtilities.RowToValStr(dtDefine.Rows[0], dc.ColumnName.ToString());
                                        switch (dc.ColumnName.ToString())
                                        {
                                            case "VALIDATED":
                                            case "MODIFIED":
                                                break;
                                            case "BKMEDT":
                                                strRPC += "^" + Convert.ToDateTime(s).ToShortDateString();
                                                break;
                                            case "PLIEN":
                                                strRPC += "^" + Panel.PanelIEN;
                                                break;
                                            case "OWNR":
                                                strRPC += "^" + Panel.Owner;
                                                break;
                                            case "DFN":
                                                // For code "P", an empty DFN field likewise falls
                                                // back to the caller's list.
                                                if (s == string.Empty)
                                                {
                                                    s = strDFNList;
                                                }
                                                strRPC += "^" + s;
                                                break;
                                            case "BKMTAG":
                                                strRPC += "^" + iCareUtilities.RowToValStr(dtDefine.Rows[0], "BKMTAG");
                                                break;
                                            default:
                                                strRPC += "^" + s;
                                                break;
                                        }
                                    }
                                    break;
                            }
                            break;
                        case "Due/Overdue":
                            // Due/Overdue uses the BQIPOPC column for its population code instead
                            // of BKMRPOP, and it has no BKMTAG case.
                            switch (iCareUtilities.RowToValStr(dtDefine.Rows[0], "BQIPOPC"))
                            {
                                case "P":
                                    foreach (DataColumn darrc in dtDefine.Columns)
                                    {
                                        DataColumn dc = (DataColumn)darrc;
                                        string s = iCareUtilities.RowToValStr(dtDefine.Rows[0], dc.ColumnName.ToString());
                                        switch (dc.ColumnName.ToString())
                                        {
                                            case "VALIDATED":
                                            case "MODIFIED":
                                                break;
                                            case "BKMEDT":
                                                strRPC += "^" + Convert.ToDateTime(s).ToShortDateString();
                                                break;
                                            case "PLIEN":
                                                strRPC += "^" + Panel.PanelIEN;
                                                break;
                                            case "OWNR":
                                                strRPC += "^" + Panel.Owner;
                                                break;
                                            case "DFN":
                                                // For code "P", the panel's IEN and owner are
                                                // substituted and DFN is sent empty.
                                                strRPC += "^";
                                                break;
                                            default:
                                                strRPC += "^" + s;
                                                break;
                                        }
                                    }
                                    break;
                                // For "S" and for any other code, PLIEN and OWNR are not
                                // substituted and pass through the default case with their form
                                // values, while an empty DFN takes the caller's list.
                                case "S":
                                default:
                                    foreach (DataColumn darrc in dtDefine.Columns)
                                    {
                                        DataColumn dc = (DataColumn)darrc;
                                        string s = iCareUtilities.RowToValStr(dtDefine.Rows[0], dc.ColumnName.ToString());
                                        switch (dc.ColumnName.ToString())
                                        {
                                            case "VALIDATED":
                                            case "MODIFIED":
                                                break;
                                            case "BKMEDT":
                                                strRPC += "^" + Convert.ToDateTime(s).ToShortDateString();
                                                break;
                                            case "DFN":
                                                if (s == string.Empty)
                                                {
                                                    s = strDFNList;
                                                }
                                                strRPC += "^" + s;
                                                break;
                                            default:
                                                strRPC += "^" + s;
                                                break;
                                        }
                                    }
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }

                DataTable dtReport;
                try
                {
                    // The table is named "tmp_Item".
                    dtReport = iCareDocumentManager.Current.RPMSDataTable(strRPC, "tmp_Item");
                }
                catch (Exception ex)
                {
                    // Failures whose message begins with the 16-character prefix "RPC Call
                    // Failed:" show the rest of the message and end the method. Any other
                    // exception is rethrown to the caller.
                    if (ex.Message.StartsWith("RPC Call Failed:"))
                    {
                        string s = ex.Message.Substring(16);
                        MessageBox.Show(s);
                        return;
                    }
                    else
                        throw;
                }
                // An empty result shows "No Data Available" instead of opening a window.
                if (dtReport.Rows.Count > 0)
                {
                    // A text report reads only REPORT_TEXT from the first row. A blank or
                    // whitespace-only text is treated as no data, and the text window opens
                    // modeless.
                    if (iCareUtilities.RowToValStr(drReport, "DISPLAY_TYPE") == "T")
                    {
                        string reportSource = iCareUtilities.RowToValStr(dtReport.Rows[0], "REPORT_TEXT");
                        if (reportSource.Trim().Length > 0)
                        {
                            string caption = this.Text + " - " + strReportName;
                            DTextView dt = new DTextView(caption, reportSource, false);
                            Cursor.Current = Cursors.Default;
                            dt.Show();
                        }
                        else
                            System.Windows.Forms.MessageBox.Show("No Data Available", "RPMS iCare");
                    }
                    else
                    {
                        DataTable dtFieldDefinition;
                        // Due/Overdue output uses its own display definition, which differs from
                        // the one used for its parameter dialog above. Other reports reuse the
                        // definition named after the report.
                        if (strReportName == "Due/Overdue")
                        {
                            dtFieldDefinition = iCareDocumentManager.Current.RPMSDataTable("BQI GET VFILE DISPLAY^Due Overdue Report Display^P", "tmp_FieldDefinition");
                        }
                        else
                            dtFieldDefinition = iCareDocumentManager.Current.RPMSDataTable("BQI GET VFILE DISPLAY^" + strReportName + "^P", "tmp_FieldDefinition");
                        DGridView dg = new DGridView();
                        dg.Text = strReportName;
                        dg.PreventHeader = false;
                        dg.FormDataTable = dtReport;
                        dg.RemoveUnderlines = false;
                        dg.FormDefTable = dtFieldDefinition;
                        // The same export title text is set for every grid report, built from the
                        // panel name.
                        dg.PrintExcelTitle = "Due/Overdue report for panel: " + Panel.PanelName;
                        dg.InitializeForm();
                        // The grid opens as a modal dialog, so the method continues only after it
                        // closes.
                        dg.ShowDialog();
                    }

                }
                else
                    System.Windows.Forms.MessageBox.Show("No Data Available", "RPMS iCare");
            }
            // Resetting the cursor here covers the grid path, the no-data paths and the failed
            // taxonomy check.
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region grid events
        private void ugdRemindersAgg_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (!e.ReInitialize)
            {
            }
        }

        /// <summary>
        /// Before a filter dropdown opens, the panel tooltip is switched off, and date-like entries
        /// in the list get typed values.
        /// </summary>
        private void ugdReminders_BeforeRowFilterDropDown(object sender, Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownEventArgs e)
        {
            if (ttpPanelView != null)
            {
                ttpPanelView.Active = false;
            }
            // Entries whose text parses as a date become DateTime values, so ascending-by-value
            // order is by date, not by text. As text, "10..." would sort before "9...".
            if (e.Column.ValueList != null)
            {
                DateTime dt;

                foreach (ValueListItem vl in e.ValueList.ValueListItems)
                {
                    if (DateTime.TryParse(vl.DataValue.ToString(), out dt))
                    {
                       vl.DataValue = dt;
                    }
                }

                e.ValueList.SortStyle = Infragistics.Win.ValueListSortStyle.AscendingByValue;
            }
        }
        #endregion

        #region various preliminary screen handlers
        private void DPanelView_Load(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region ultraGrid EventHandlers
        private void ugdReminders_BeforeCustomRowFilterDialog(object sender, Infragistics.Win.UltraWinGrid.BeforeCustomRowFilterDialogEventArgs e)
		{
			// The grid is found by position, as the first child of the dialog's sixth control, so
			// the code depends on that control layout.
			UltraGrid ug = (UltraGrid)e.CustomRowFiltersDialog.Controls[5].Controls[0];
			// Only the first two columns of the condition grid get new captions.
			ug.DisplayLayout.Bands[0].Columns[0].Header.Caption = "Condition";
			ug.DisplayLayout.Bands[0].Columns[1].Header.Caption = "Value";
		}
        #endregion

        #region Event handlers for ultraToolbar   
        private void _DPanelView_Toolbars_Dock_Area_Top_Click(object sender, System.EventArgs e)
        {
        }
        #endregion
        #endregion

        #region "methods"
        #region Panel View Help Event handler
        /// <summary>
        /// The F1 help request shows the panel view help.
        /// </summary>
        private void DPanelView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowPanelViewHelp();
            // Setting Handled stops the help request from passing to parent controls.
            hlpevent.Handled = true;
        }
        #endregion 
        #endregion
    }
}
