/*
 * Loads report text and recalculated results for the current patient from the RPMS server and
 * pushes them into the form's grids, text box and menus. Every server call goes through
 * DocManager.RPMSDataTable with a caret-delimited request, the RPC name followed by "^" and the
 * patient's DFN, plus a subtype when one is needed. Each Recalc method asks the server to
 * recompute one category. When the first row's RESULT is 1, it tags the matching grid "Refresh" if
 * a data source is already bound, then calls the matching Refresh method. The Reset*View methods
 * reload each grid's saved "DesignTime" layout. InitializeForm loads demographics, titles the grid
 * toolbars with the patient caption, builds the Web Links menu from server rows, and then shows
 * and activates the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


using Infragistics.Documents.Report.Report;
using Infragistics.Documents.Report.Text;

using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    public partial class DPatientView : Form
    {
        #region "Private Methods/Functions"
        /// <summary>
        /// Fetches the text for the report type chosen in cboGenRptType and shows it in
        /// rtbpGenReports. Example: an RPC column of "X", DFN 123 and a subtype value of "7"
        /// produce the request "X^123^7". Report types with an empty DEFINITION send only "X^123".
        /// If the report-type combo has no selection, nothing happens.
        /// </summary>
        private void RefreshSummSuppData()
        {
            try
            {
                // The wait cursor is set here and not restored anywhere in this method.
                Cursor.Current = Cursors.WaitCursor;

                // Stays true unless a required subtype is missing, no subtype column matches the
                // report name, or the taxonomy check is declined; only then is the server request
                // skipped.
                bool handle = true;
                // SelectedValue is cast straight to DataRowView, so the combo must be bound to a
                // DataView-backed source for this cast to succeed.
                DataRowView selREPORT_NAME = (DataRowView)this.cboGenRptType.SelectedValue;
                if (selREPORT_NAME != null)
                {
                    string report_name = selREPORT_NAME["REPORT_NAME"].ToString();
                    string strRPC = selREPORT_NAME["RPC"].ToString();
                    strRPC = strRPC + "^" + this.Patient.DFN.ToString();

                    string suppType = String.Empty;
                    // A non-empty DEFINITION marks a report type that needs a subtype from
                    // cboGenRptSubType.
                    if ((selREPORT_NAME["DEFINITION"].ToString() != String.Empty))
                    {
                        DataRowView selRPT = (DataRowView)this.cboGenRptSubType.SelectedValue;
                        if (selRPT != null)
                        {
                            // The subtype column depends on the report name. Any other name leaves
                            // suppType empty, which turns handle off just below.
                            switch (report_name)
                            {
                                case "Health Summary":
                                    suppType = selRPT["HEALTH_SUMMARY_TYPE"].ToString();
                                    break;
                                case "Supplement":
                                    suppType = selRPT["SUPPLEMENT_IEN"].ToString();
                                    break;
                                case "Patient Wellness Handout":
                                    suppType = selRPT["PATIENT_WELLNESS_TYPE"].ToString();
                                    break;
                            }

                            if (suppType != String.Empty)
                            {
                                // TAX_CHECK is only present in some subtype tables, so the column
                                // is checked first, because reading a missing column from a
                                // DataRowView throws.
                                if (((DataTable)selRPT.DataView.Table).Columns.Contains("TAX_CHECK"))
                                {
                                    string taxList = selRPT["TAX_CHECK"].ToString();
                                    if (taxList.Length > 0)
                                    {
                                        string reportName = selRPT["SUPPLEMENT_NAME"].ToString();
                                        // When TaxonomyReportCheck returns false, the text box
                                        // shows a cancellation note and no request is sent.
                                        if (!iCareUtilities.TaxonomyReportCheck(taxList, reportName))
                                        {
                                            this.rtbpGenReports.Text = "{User Cancelled Display}";
                                            handle = false;
                                        }
                                    }
                                }

                                // The subtype is appended whatever the taxonomy outcome; handle
                                // alone decides whether the request goes out.
                                strRPC = strRPC + "^" + suppType;
                            }
                            else
                                handle = false;
                        }
                        else
                            handle = false;
                    }

                    if (handle)
                    {
                        DataTable results = this.DocManager.RPMSDataTable(strRPC, "tmp_Report");
                        // Any earlier tmp_Report table is removed first, because
                        // DataSet.Tables.Add throws DuplicateNameException for a name that already
                        // exists. A Copy is added, which has no owning DataSet, while results
                        // itself is read below.
                        if (!(this.m_dsPatientView.Tables.IndexOf("tmp_Report") == -1)) this.m_dsPatientView.Tables.Remove("tmp_Report");
                        this.m_dsPatientView.Tables.Add(results.Copy());

                        // An empty result set and whitespace-only REPORT_TEXT both display "{No
                        // Data Available}". Only the first row's text is shown.
                        if (results.Rows.Count > 0)
                        {
                            DataRow row = results.Rows[0];
                            string strRESULT_TEXT = row["REPORT_TEXT"].ToString();
                            if (strRESULT_TEXT.Trim().Length > 0)
                            {
                                this.rtbpGenReports.Text = row["REPORT_TEXT"].ToString();
                            }
                            else
                                this.rtbpGenReports.Text = "{No Data Available}";
                        }
                        else
                            this.rtbpGenReports.Text = "{No Data Available}";
                    }
                }
            }
            finally
            {
            }
        }
        #endregion "Private Methods/Functions"

        #region "Public Methods/Functions"
        /// <summary>
        /// Asks the server to rebuild best practice prompts for this patient. Rows[0] throws when
        /// the result is empty, and the cast requires RESULT to hold an Int32. Any value other than
        /// 1 leaves the grid untouched.
        /// </summary>
        public void RecalcTxPrompts()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string patIEN = this.Patient.DFN.ToString();
                string rpc = "BQI REFRESH PAT TRMT PROMPTS^" + patIEN;
                DataTable results = this.DocManager.RPMSDataTable(rpc, "tmp_Result");
                DataRow row = results.Rows[0];
                int rslt = (int)row["RESULT"];
                if (rslt == 1)
                {
                    // The tag is set only on a grid that already has a data source, and before
                    // RefreshTxPrompts runs. A grid that was never bound stays untagged.
                    if (this.ugdTxPrompts.DataSource != null)
                        this.ugdTxPrompts.Tag = "Refresh";
                    this.RefreshTxPrompts();
                }
            }
            finally
            {
            }

        }
        /// <summary>
        /// Same request-and-check pattern as RecalcTxPrompts, but it tags both reminder grids. Only
        /// the one currently on screen is refreshed at once: the Reminders tab, or the Reminders
        /// subtab of Registers. The other keeps its tag.
        /// </summary>
        public void RecalcReminders()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string patIEN = this.Patient.DFN.ToString();
                string rpc = "BQI REFRESH PATIENT REMINDERS^" + patIEN;
                DataTable results = this.DocManager.RPMSDataTable(rpc, "tmp_Result");
                DataRow row = results.Rows[0];
                int rslt = (int)row["RESULT"];
                if (rslt == 1)
                {
                    if (this.ugdReminders.DataSource != null)
                        this.ugdReminders.Tag = "Refresh";
                    if (this.ugdRegReminders.DataSource != null)
                        this.ugdRegReminders.Tag = "Refresh";

                    // If neither reminders view is visible, no Refresh method is called here.
                    if (this.utcPatientView.SelectedTab.Key == "Reminders")
                        this.RefreshReminders();
                    else if ((this.utcPatientView.SelectedTab.Key == "Registers") &&
                         (this.utcRegisters.SelectedTab.Key == "Reminders"))
                        this.RefreshRegReminders();
                }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Same pattern with the GPRA populate request. On a RESULT of 1, RefreshGPRA runs
        /// whichever tab is showing.
        /// </summary>
        public void RecalcGPRA()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string patIEN = this.Patient.DFN.ToString();
                string rpc = "BQI GPRA POPULATE BY PATIENT^" + patIEN;
                DataTable results = this.DocManager.RPMSDataTable(rpc, "tmp_Result");
                DataRow row = results.Rows[0];
                int rslt = (int)row["RESULT"];
                if (rslt == 1)
                {
                    if (this.ugdPatientGPRA.DataSource != null)
                        this.ugdPatientGPRA.Tag = "Refresh";
                    this.RefreshGPRA();
                }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Same pattern for diagnostic tag categories. RefreshDxTags is called whenever the server
        /// reports success.
        /// </summary>
        public void RecalcDxTags()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string patIEN = this.Patient.DFN.ToString();
                string rpc = "BQI POPULATE DX CAT BY PATIENT^" + patIEN;
                DataTable results = this.DocManager.RPMSDataTable(rpc, "tmp_Result");
                DataRow row = results.Rows[0];
                int rslt = (int)row["RESULT"];
                if (rslt == 1)
                {
                    if (this.ugdDxTagFactors.DataSource != null)
                        this.ugdDxTagFactors.Tag = "Refresh";
                    this.RefreshDxTags();
                }
            }
            finally
            {
            }
        }
        /// <summary>
        /// This sub resets the layout associated to activation of the register Reminders toolbar item.
        /// </summary>
        private void ResetRegRemindersView()
        {
            // Without a saved "DesignTime" layout, the grid keeps its current layout and the
            // status bar counts are left as they are.
            if (this.ugdRegReminders.Layouts.Exists("DesignTime"))
            {
                // PropertyCategories.All restores every saved layout category. The status bar
                // counts are recomputed after this load.
                this.ugdRegReminders.DisplayLayout.Load(this.ugdRegReminders.Layouts["DesignTime"], PropertyCategories.All);
                iCareUtilities.UpdateStatusBarRowCounts(this.ugdRegReminders, this.ustsRegReminders);
            }
        }
        /// <summary>
        /// This sub resets the layout associated to activation of the best practice prompts toolbar item.
        /// </summary>
        private void ResetTxPromptsView()
        {
            if (this.ugdTxPrompts.Layouts.Exists("DesignTime"))
            {
                this.ugdTxPrompts.DisplayLayout.Load(this.ugdTxPrompts.Layouts["DesignTime"], PropertyCategories.All);
                iCareUtilities.UpdateStatusBarRowCounts(this.ugdTxPrompts, this.ustsTxPrompts);
            }
        }
        /// <summary>
        /// This sub resets the layout associated to activation of the Reminders toolbar item.
        /// </summary>
        private void ResetRemindersView()
        {
            if (this.ugdReminders.Layouts.Exists("DesignTime"))
            {
                this.ugdReminders.DisplayLayout.Load(this.ugdReminders.Layouts["DesignTime"], PropertyCategories.All);
                iCareUtilities.UpdateStatusBarRowCounts(this.ugdReminders, this.ustsReminders);
            }
        }
        /// <summary>
        /// This sub resets the layout associated to activation of the Documents toolbar item.
        /// </summary>
        private void ResetDocumentsView()
        {
            if (this.ugdDocuments.Layouts.Exists("DesignTime"))
            {
                this.ugdDocuments.DisplayLayout.Load(this.ugdDocuments.Layouts["DesignTime"], PropertyCategories.All);
                iCareUtilities.UpdateStatusBarRowCounts(this.ugdDocuments, this.ustsDocuments);
            }
        }
        /// <summary>
        /// This sub resets the layout associated with activation of the PCC tool button
        /// </summary>
        private void ResetPCCView()
        {
            if (this.ugdPCC.Layouts.Exists("DesignTime"))
            {
                this.ugdPCC.DisplayLayout.Load(this.ugdPCC.Layouts["DesignTime"], PropertyCategories.All);
                iCareUtilities.UpdateStatusBarRowCounts(this.ugdPCC, this.ustsPCC);
            }
        }
        /// <summary>
        /// This sub resets the layout associated with activation of the Problem List tool button
        /// </summary>
        private void ResetProbListView()
        {
            if (this.ugdProblemList.Layouts.Exists("DesignTime"))
            {
                this.ugdProblemList.DisplayLayout.Load(this.ugdProblemList.Layouts["DesignTime"], PropertyCategories.All);
                iCareUtilities.UpdateStatusBarRowCounts(this.ugdProblemList, this.ustsProblemList);
            }
        }
        /// <summary>
        /// This sub resets the layout associated with activation of the Diagnostic Tags tool button
        /// </summary>
        private void ResetDxTagView()
        {
            if (this.ugdDxTagFactors.Layouts.Exists("DesignTime"))
            {
                this.ugdDxTagFactors.DisplayLayout.Load(this.ugdDxTagFactors.Layouts["DesignTime"], PropertyCategories.All);
                iCareUtilities.UpdateStatusBarRowCounts(this.ugdDxTagFactors, this.ustsDxTagFactors);
            }
        }
        /// <summary>
        /// Unlike the other Reset methods, this one reloads the layout without updating any status
        /// bar row counts.
        /// </summary>
        private void ResetFamilyHistoryTabView()
        {
            if (this.ugdFamilyHistoryTab.Layouts.Exists("DesignTime"))
            {
                this.ugdFamilyHistoryTab.DisplayLayout.Load(this.ugdFamilyHistoryTab.Layouts["DesignTime"], PropertyCategories.All);
            }
        }
        /// <summary>
        /// Prepares the form for the current patient and then displays it. The order matters:
        /// demographics are loaded before the caption is built from the name and HRN labels, and
        /// the menu and option refreshes finish before Show.
        /// </summary>
        public void InitializeForm()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // These "Initializing" tags are set before any data loads and are not cleared
                // anywhere in this method.
                this.utcPatientView.Tag = "Initializing";
                this.utcPatientView.Tabs["Cover Sheet"].Tag = "Initializing";
                this.utcPatientView.Tabs["Patient Snapshot"].Tag = "Initializing";

                ((PopupMenuTool)this.utbmFlags.Tools["Flags"]).BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(Flags_BeforeToolDropdown);

                // Must run before the caption below is built, since that caption reads
                // lblPatientName and lblHRNData.
                this.RefreshDemographics();

                // The Tag holds "Initializing" only while the first filter item is selected, and
                // it goes back to null straight after.
                this.cboBPPromptFilter.Tag = "Initializing";
                this.cboBPPromptFilter.SelectedIndex = 0;
                this.cboBPPromptFilter.Tag = null;

                Cursor.Current = Cursors.WaitCursor;

                string patIEN = Convert.ToString(this.Patient.DFN);

                // Line breaks in the HRN label become commas. Example: name "NAME" and HRN lines
                // "111" and "222" give "NAME (111,222)".
                string strx = this.lblPatientName.Text + " (" + this.lblHRNData.Text.Replace("\n", ",") + ")";

                // Each grid toolbar gets a title ending in the patient caption. The snapshot grids
                // in this group pass true followed by three falses.
                InitUltraGridToolbar(this.ugdtInsurance, "Insurance list for: " + strx, true, false, false, false);
                InitUltraGridToolbar(this.ugdtProviders, "Provider list for: " + strx, true, false, false, false);
                InitUltraGridToolbar(this.ugdtRecentVisits, "Recent visit list for: " + strx, true, false, false, false);
                InitUltraGridToolbar(this.ugdtSchedAppts, "Scheduled appointments for: " + strx, true, false, false, false);
                InitUltraGridToolbar(this.ugdtPanels, "Panel membership list for: " + strx, true, false, false, false);
                InitUltraGridToolbar(this.ugdtRegisters, "Register membership list for: " + strx, true, false, false, false);
                InitUltraGridToolbar(this.ugdtSnapDiagTags, "Diagnostic Tags for: " + strx, true, false, false, false);
                InitUltraGridToolbar(this.ugdtFamilyHistory, "Family History for: " + strx, true, false, false, false);
                InitUltraGridToolbar(this.ugdtLastMeasurements, "Last Measurements for: " + strx, true, false, false, false);
                InitUltraGridToolbar(this.ugdtLastRoutineEvents, "Last Routine Events for: " + strx, true, false, false, false);
                InitUltraGridToolbar(this.ugdtReproductiveFactors, "Reproductive Factors for: " + strx, true, false, false, false);

                // These grids pass false, true, true, and a last flag that differs from grid to
                // grid.
                InitUltraGridToolbar(this.ugdtAlerts, "Flag list for: " + strx, false, true, true, false);
                InitUltraGridToolbar(this.ugdtGPRA, "National Performance Measures Detail for: " + strx, false, true, true, true);
                InitUltraGridToolbar(this.ugdtReminders, "Reminders for: " + strx, false, true, true, true);
                InitUltraGridToolbar(this.ugdtProblemList2, "Problem list for: " + strx, false, true, true, false);
                InitUltraGridToolbar(this.ugdtPCC, "PCC for: " + strx, false, true, true, false);
                InitUltraGridToolbar(this.ugdtDxTagFactors, "Diagnostic Tags for: " + strx, false, true, true, true);
                InitUltraGridToolbar(this.ugdtRefs, "Referrals for: " + strx, false, true, true, false);

                InitUltraGridToolbar(this.ugdtRegReminders, "Register Reminders for: " + strx, false, true, true, true);
                InitUltraGridToolbar(this.ugdtTxPrompts, "Best Practice Prompts for: " + strx, false, true, true, true);
                InitUltraGridToolbar(this.ugdtFamilyHistoryTab, "Family History for: " + strx, false, true, true, false);
                InitUltraGridToolbar(this.ugdtDocuments, "Documents for: " + strx, false, true, true, false);

                #region Populate Web Links
                // Cursor.Current is set again because WinForms resets it once pending messages are
                // processed.
                Cursor.Current = Cursors.WaitCursor;

                string reff = "BQI GET ICARE WEB LINKS";
                // The old links table is dropped by name before the new fetch.
                if (!(this.m_dsPatientView.Tables.IndexOf("tmp_ClinicalLinks") == -1)) this.m_dsPatientView.Tables.Remove("tmp_ClinicalLinks");
                DataTable tbl = this.DocManager.RPMSDataTable(reff, "tmp_ClinicalLinks");
                // Sorting by CATEGORY then TOPIC puts rows of one category next to each other. The
                // grouping loop compares each row only with the previous category, so an unsorted
                // table could add the same submenu to the menu more than once.
                tbl.DefaultView.Sort = "CATEGORY ASC, TOPIC ASC";
                DataTable dvLnks = tbl.DefaultView.ToTable();
                PopupMenuTool menu = (PopupMenuTool)this.utbmPatientMain.Tools["Web Links"];
                // Only the Web Links menu's own entries are cleared. Root tools stay in
                // utbmPatientMain, which is why each Add below is guarded by Exists.
                menu.Tools.Clear();
                string strC = "";
                string strPrevC = "";
                foreach (DataRow row in dvLnks.Rows)
                {
                    strC = iCareUtilities.RowToValStr(row, "CATEGORY");
                    // Rows with an empty CATEGORY are skipped entirely.
                    if (strC != "")
                    {
                        if (strPrevC != strC)
                        {
                            strPrevC = strC;
                            // A new PopupMenuTool is built for each new category, but it is only
                            // registered when the "CG" key is not already present. On a repeat
                            // run, the tool that is already registered is used.
                            PopupMenuTool toolC = new PopupMenuTool("CG" + strC);
                            toolC.SharedProps.Caption = strC;

                            if (!this.utbmPatientMain.Tools.Exists("CG" + strC))
                            {
                                this.utbmPatientMain.Tools.Add(toolC);
                            }
                            // AddTool by key places an instance of the root tool into the Web
                            // Links menu.
                            menu.Tools.AddTool("CG" + strC);
                        }

                        // The submenu is looked up from the manager, not taken from toolC, so it
                        // always refers to the registered instance.
                        PopupMenuTool toolG = (PopupMenuTool)this.utbmPatientMain.Tools["CG" + strC];

                        // A row with an empty LINK adds no button, though its category submenu may
                        // already exist.
                        if (iCareUtilities.RowToValStr(row, "LINK") != "")
                        {
                            // The key is "WebLinks" followed by the URL, so two rows with the same
                            // link share one root tool. The caption and Tag of whichever row
                            // registered it first are the ones kept.
                            ButtonTool toolI = new ButtonTool("WebLinks" + iCareUtilities.RowToValStr(row, "LINK"));
                            toolI.SharedProps.Caption = iCareUtilities.RowToValStr(row, "TOPIC");
                            // The whole DataRow is kept in the tool's Tag. DescriptionOnMenu is
                            // set to anchor markup that shows the link text.
                            toolI.SharedProps.Tag = row;
                            toolI.SharedProps.DescriptionOnMenu = "<a href='" + iCareUtilities.RowToValStr(row, "LINK") + "'>" + iCareUtilities.RowToValStr(row, "LINK") + "</a>";
                            if (!this.utbmPatientMain.Tools.Exists("WebLinks" + iCareUtilities.RowToValStr(row, "LINK")))
                            {
                                this.utbmPatientMain.Tools.Add(toolI);
                            }

                            toolG.Tools.AddTool(toolI.Key.ToString());
                        }
                    }
                }
                // The option refreshes run after the menu is built, and DoEvents then handles
                // pending messages.
                this.RefreshOptionsRequiringAccessKey();
                this.RefreshOptionsDependantOnPatchVersion();
                Application.DoEvents();
                #endregion Populate Web Links

                Cursor.Current = Cursors.WaitCursor;
                // Show followed by DoEvents lets the form handle pending messages before the wait
                // cursor is set again and the form is brought to the front and activated.
                this.Show();
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                this.BringToFront();
                this.Activate();
            }
            finally
            {
            }
        }
        #endregion "Public Methods/Functions"
    }
}
