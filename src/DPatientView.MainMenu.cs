/*
 * Routes every tool click from the patient view's main toolbar manager to the matching action for
 * the current tab. Keys that start with "WebLinks" are opened through the shell. All other keys go
 * through one switch on the tool key, and many cases branch again on the selected top-level tab
 * and, for Registers, on the selected sub-tab. Grid commands go through the helper returned by
 * GetActiveugtb, and text commands go through GetActivertbp. Server work runs as caret-delimited
 * command strings through the document manager. The handler shares state with the rest of the form
 * through m_dsPatientView tables, bsRegData, and grid Tag values set to "Refresh".
 */
using System;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Threading;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;


namespace GalvoZa.iCare
{
    public partial class DPatientView : System.Windows.Forms.Form
    {
        //Toolbar clicked
        private void utbmPatientMain_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Web link keys are checked before the switch, so a key that starts with "WebLinks"
            // never reaches the report handling in the default case.
            if (e.Tool.Key.StartsWith("WebLinks"))
            {
                // Replace removes every occurrence of "WebLinks", not just the prefix, so a key of
                // "WebLinksABC" yields "ABC". Process.Start then passes that text to the shell,
                // which opens it with its registered handler.
                string strLink = e.Tool.Key.Replace(@"WebLinks", "");
                System.Diagnostics.Process.Start(strLink);
            }
            else
            {
                // Every other key must match a case exactly. Keys with no case fall to the default
                // branch, which treats the tool's SharedProps.Tag as a report row.
                switch (e.Tool.Key)
                {
                    #region File Menu
                    // The patient view only hands the request to the main window, which owns panel
                    // creation.
                    case "New Panel":
                        //open new panel window to edit panel details
                        iCareDocumentManager.DiCareMain.CreateNewPanel();
                        break;
                    // Print chooses its target from the top-level tab. Rich text report panels
                    // print through uprintDocument, with the panel placed in PageBody.Tag. Grid
                    // tabs print through the active grid toolbar helper instead.
                    case "Print":
                        switch ( this.utcPatientView.ActiveTab.Key )
                        {
                            case "Summ/Supp":
                                // The panel is stored in PageBody.Tag before Print is called, so
                                // one uprintDocument can print either the Summ/Supp panel or the
                                // register Main panel.
                                uprintDocument.PageBody.Tag = this.rtbpGenReports;
                                uprintDocument.Print();
                                break;
                            case "Registers":
                                // On the Registers tab, nothing prints when no sub-tab is active.
                                // The Main sub-tab prints its report panel only while that panel
                                // is visible. Any other case prints the active grid, if there is
                                // one.
                                if (this.utcRegisters.ActiveTab != null)
                                {
                                    if (this.utcRegisters.ActiveTab.Key == "Main" &&
                                        this.rtbpRegMain.Visible)
                                    {
                                        uprintDocument.PageBody.Tag = this.rtbpRegMain;
                                        uprintDocument.Print();
                                    }
                                    else
                                    {
                                        // When GetActiveugtb yields null, no grid toolbar applies
                                        // to the current view and the command does nothing.
                                        if ( GetActiveugtb() != null) GetActiveugtb().PrintUG();
                                    }
                                }
                                break;
                            default:
                                // Tabs without a rich text report print only through the grid
                                // helper.
                                if ( GetActiveugtb() != null) GetActiveugtb().PrintUG();
                                break;
                        }
                        break;
                    // Print Preview follows the same tab rules as Print. For report panels, the
                    // preview dialog's Document and the PageBody.Tag are both set before
                    // ShowDialog, because the dialog builds its pages when shown. Grid tabs still
                    // call PrintUG here.
                    case "Print Preview":
                        switch (this.utcPatientView.ActiveTab.Key)
                        {
                            case "Summ/Supp":
                                udlgPrintPreview.Document = uprintDocument;
                                uprintDocument.PageBody.Tag = this.rtbpGenReports;
                                udlgPrintPreview.ShowDialog();
                                break;
                            case "Registers":
                                if (this.utcRegisters.ActiveTab != null)
                                {
                                    // The visibility check matches the Print branch, so a hidden
                                    // Main panel falls through to the grid helper.
                                    if (this.utcRegisters.ActiveTab.Key == "Main" && 
                                        this.rtbpRegMain.Visible)
                                    {
                                        udlgPrintPreview.Document = uprintDocument;
                                        uprintDocument.PageBody.Tag = this.rtbpRegMain;
                                        udlgPrintPreview.ShowDialog();
                                    }
                                    else
                                    {
                                        if ( GetActiveugtb() != null) GetActiveugtb().PrintUG();
                                    }
                                }
                                break;
                            default:
                                if ( GetActiveugtb() != null) GetActiveugtb().PrintUG();
                                break;
                        }
                        break;
                    // Select All acts on the active grid and the active rich text panel, whichever
                    // exist. GetFilteredInNonGroupByRows returns only data rows that pass the
                    // current filters, so filtered-out rows and group-by header rows are never
                    // added to the selection.
                    case "Select All":
                        if ( GetActiveugtb() != null) GetActiveugtb().ultraGridBinding.Selected.Rows.AddRange(GetActiveugtb().ultraGridBinding.Rows.GetFilteredInNonGroupByRows());
                        if ( GetActivertbp() != null) 
                        {
                            // SelectAll highlights all text in the panel, and Select then moves
                            // input focus to it.
                            GetActivertbp().SelectAll();
                            GetActivertbp().Select();
                        }
                        break;
                    // Deselect All clears the grid row selection and the panel's text selection
                    // independently. Either one may be absent.
                    case "Deselect All":
                        if ( GetActiveugtb() != null) GetActiveugtb().ultraGridBinding.Selected.Rows.Clear();
                        if ( GetActivertbp() != null) GetActivertbp().DeselectAll();
                        break;
                    case "Page Setup":
                        // Margins are in hundredths of an inch, so 75 means 0.75 inch on each
                        // side. They are reset before every display of the dialog, so it always
                        // opens with these margins.
                        pageSetupDialogHS.Document.DefaultPageSettings.Margins.Top = 75;
                        pageSetupDialogHS.Document.DefaultPageSettings.Margins.Left = 75;
                        pageSetupDialogHS.Document.DefaultPageSettings.Margins.Bottom = 75;
                        pageSetupDialogHS.Document.DefaultPageSettings.Margins.Right = 75;

                        // Any result other than Cancel applies the chosen page settings to each
                        // listed grid's print document, so later grid printing uses them.
                        if (pageSetupDialogHS.ShowDialog() != DialogResult.Cancel)
                        {
                            ugdtInsurance.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtProviders.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtRecentVisits.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtSchedAppts.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtRegisters.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtPanels.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtAlerts.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtGPRA.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtReminders.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtAlerts.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtProblemList2.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtTxPrompts.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtFamilyHistoryTab.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                            ugdtRegReminders.PrintDocument.DefaultPageSettings = pageSetupDialogHS.PageSettings;
                        }
                        break;
                    // Clear and Show act only on the Alerts tab. The tool key itself is passed as
                    // the action name to ActUponSelectedFlag.
                    case "Clear":
                        if (this.utcPatientView.SelectedTab != null)
                        {
                            // The null check on SelectedTab guards the key lookup. Any other tab
                            // ignores the command.
                            if (this.utcPatientView.SelectedTab.Key.ToString() == "Alerts")
                            {
                                this.ActUponSelectedFlag("Clear");
                            }
                        }
                        break;
                    case "Show":
                        if (this.utcPatientView.SelectedTab != null)
                        {
                            if (this.utcPatientView.SelectedTab.Key.ToString() == "Alerts")
                            {
                                this.ActUponSelectedFlag("Show");
                            }
                        }
                        break;
                    // The Grid* commands pass straight to the active grid toolbar helper for
                    // search, spreadsheet export, printing, or copying the selected rows.
                    case "GridSearch":
                        if ( GetActiveugtb() != null) GetActiveugtb().FindInUG();
                        break;
                    case "GridExcelExport":
                        if ( GetActiveugtb() != null) GetActiveugtb().ExportUG();
                        break;
                    case "GridPrint":
                        if ( GetActiveugtb() != null) GetActiveugtb().PrintUG();
                        break;
                    case "GridCopy":
                        if ( GetActiveugtb() != null) GetActiveugtb().CopySelectedRows();
                        break;
                    // Closing the form ends this patient view. Any close handling elsewhere in the
                    // form still runs.
                    case "Close":
                        this.Close();
                        break;
                    #endregion File Menu

                    #region Edit Menu
                    // An empty search string and this form as owner are passed, so the search
                    // starts blank.
                    case "Quick Patient Search":
                        iCareDocumentManager.DiCareMain.QuickSearch("", this);
                        break;
                    #endregion Edit Menu

                    #region Tools Menu
                    case "User Preferences...":
                        iCareDocumentManager.DiCareMain.OpenUserPreferences();
                        break;
                    // Whether the dialog returns OK or not, the handler ends here, because no code
                    // follows the switch.
                    case "Background Jobs":
                        {
                            DBackProcProperties dgBPP = new DBackProcProperties();
                            if (dgBPP.ShowDialog(this) != DialogResult.OK) return;
                            break;
                        }
                    #endregion Tools Menu

                    #region Help Menu
                    // Help entries open fixed glossaries through shared utility methods,
                    // regardless of the selected tab.
                    case "iCare Help":
                        this.ShowPatientViewHelp();
                        break;
                    case "GPRA Glossary":
                        iCareUtilities.DisplayGPRAHelp();
                        break;
                    case "Diagnostic Tag Glossary":
                        iCareUtilities.DisplayDxTagHelp();
                        break;
                    case "Reminders Glossary":
                        iCareUtilities.DisplayRemindersHelp();
                        break;
                    case "Treatment Prompts Glossary":
                        iCareUtilities.DisplayTxPromptsHelp();
                        break;
                    case "HMS Register Glossary":
                        iCareUtilities.DisplayHMSGlossary();
                        break;
                    case "Asthma Glossary":
                        iCareUtilities.DisplayAsthmaGlossary();
                        break;
                    case "About iCare":
                        iCareDocumentManager.DiCareMain.ShowAboutBox();
                        break;
                    #endregion Help Menu

                    // The search text is read from the txtPatientSearch text box tool at click
                    // time. Only the exact empty string triggers the prompt, so text made only of
                    // spaces is still passed to QuickSearch.
                    case "btnPatientSearchGo":
                        {
                            string strSearch = ((Infragistics.Win.UltraWinToolbars.TextBoxTool)this.utbmPatientMain.Tools["txtPatientSearch"]).Text;
                            if (strSearch != "")
                            {
                                iCareDocumentManager.DiCareMain.QuickSearch(strSearch, this);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(this,"Please enter search text, before clicking the Find button.");
                            }
                            break;
                        }

                    case "Help":
                        break;

                    case "AddToPanel":
                        System.Windows.Forms.MessageBox.Show(this,"Display Panel List selection here", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    // Update repaints this form first. The window open is then queued with
                    // BeginInvoke on the main window, so it runs after this click handler has
                    // returned. The selected list item's key names the window to open.
                    case "OpenWindowList":
                        this.Update();
                        string strWindowName = ((Infragistics.Win.UltraWinToolbars.ListTool)e.Tool).SelectedItem.Key;                                                
                        iCareDocumentManager.DiCareMain.BeginInvoke(new delOpenWindowFromList(iCareDocumentManager.DiCareMain.OpenSelectedWindowFromList), new object[] { strWindowName });
                        break;

                    // Find opens the text search dialog on the Summ/Supp report panel, or on the
                    // register Main panel while it is visible. Other tabs and sub-tabs do nothing.
                    case "Find":                        
                        switch (this.utcPatientView.ActiveTab.Key)
                        {
                            case "Summ/Supp":
                                m_dstSearchText.ShowMe(rtbpGenReports);
                                break;
                            case "Registers":
                                if (this.utcRegisters.ActiveTab != null)
                                {
                                    if (utcRegisters.ActiveTab.Key == "Main" && 
                                        this.rtbpRegMain.Visible )
                                    {
                                        m_dstSearchText.ShowMe(rtbpRegMain);
                                    }
                                }
                                break;
                        }
                        break;

                    // Accept, Not Accept and Propose pass the current diagnostic tag grid
                    // selection to UpdateDxTag with the status codes "A", "N" and "P".
                    case "Accept":
                        UpdateDxTag(ugdDxTagFactors.Selected, "A");
                        break;
                    case "Not Accept":
                        UpdateDxTag(ugdDxTagFactors.Selected, "N");
                        break;
                    case "Propose":
                        UpdateDxTag(ugdDxTagFactors.Selected, "P");
                        break;
                    // Add opens the diagnostic tag add path. It does not depend on the grid
                    // selection.
                    case "Add":
                        AddDxTag();
                        break;
                    // Activity looks up a diagnostic category id for the history dialog. Exactly
                    // one selected row supplies the id directly. Otherwise, if rows pass the
                    // filters and the DIAG_CAT_IEN column has exactly one Equals condition, the
                    // first row not filtered out supplies it. Every other case leaves the id
                    // empty.
                    case "Activity":
                        {
                            string diagCatIen = string.Empty;
                            // For example, two selected rows with no DIAG_CAT_IEN filter fall
                            // through both branches and leave diagCatIen as string.Empty.
                            if (this.ugdDxTagFactors.Selected.Rows.Count == 1)
                            {
                                UltraGridRow ugrSelected = this.ugdDxTagFactors.Selected.Rows[0];
                                diagCatIen = iCareUtilities.UGCToStr(ugrSelected, "DIAG_CAT_IEN");
                            }
                            else if (this.ugdDxTagFactors.Rows.FilteredInRowCount > 0)
                            {
                                //check for filters
                                if (this.ugdDxTagFactors.Rows.ColumnFilters.IndexOf("DIAG_CAT_IEN") != -1)
                                {
                                    ColumnFilter cfSystem = this.ugdDxTagFactors.Rows.ColumnFilters["DIAG_CAT_IEN"];
                                    // A filter with two conditions, or with any operator other
                                    // than Equals, can leave rows with different categories
                                    // visible, so no single id is chosen.
                                    if (cfSystem.FilterConditions.Count == 1)
                                    {
                                        FilterCondition filterCondition = cfSystem.FilterConditions[0];
                                        if (filterCondition.ComparisionOperator == FilterComparisionOperator.Equals)
                                        {
                                            // The single Equals condition on DIAG_CAT_IEN makes
                                            // every visible row carry that category, so the first
                                            // unfiltered row is enough and the loop breaks there.
                                            foreach (UltraGridRow ugrFiltered in this.ugdDxTagFactors.Rows)
                                            {
                                                if (!ugrFiltered.IsFilteredOut)
                                                {
                                                    diagCatIen = iCareUtilities.UGCToStr(ugrFiltered, "DIAG_CAT_IEN");
                                                    break;
                                                }
                                            }
                                        }

                                    }
                                }
                            }


                            // The dialog title is the patient name followed by the HRN in
                            // parentheses, with line breaks in the HRN turned into commas. For
                            // example, HRN "A\nB" becomes "(A,B)".
                            int intPatientDFN = Patient.DFN;
                            DTagHistory dm = new DTagHistory(intPatientDFN.ToString(), diagCatIen, Patient.PatientName.ToString() + " (" + Patient.HRN.Replace("\n", ",") + ")");

                            // The history dialog is modal, so the handler waits here until it
                            // closes.
                            dm.ShowDialog(this);
                            break;
                        }
                    // RegSave runs four steps in order: ask for confirmation, validate child
                    // controls, mark the current register row as validated, then save and reload.
                    // Either a No answer or a failed validation stops it before anything is
                    // written.
                    case "RegSave":
                        {
                            if (System.Windows.Forms.MessageBox.Show("This Care Mgmt data will be saved to the patient's Care Mgmt record in RPMS.\n\nDo you want to continue?", "Confirm save to Care Mgmt",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return;
                            }

                            // ValidateChildren runs the Validating handlers of the child controls.
                            // If any of them fails, the save stops and the user is told to fix the
                            // flagged fields.
                            if (!this.ValidateChildren())
                            {
                                System.Windows.Forms.MessageBox.Show("Validation failed - please correct fields with error icons");
                                return;
                            }

                            //end edit of any open cell
                            this.bsRegData.EndEdit();
                            // EndEdit runs first so the current row holds the last edited value
                            // before VALIDATED is set and the row is sent to the server.
                            DataRowView drvRegData = (DataRowView)this.bsRegData.Current;
                            DataRow drRegData = drvRegData.Row;
                            // VALIDATED is set to "Y" on the bound row before SaveRegDataToRPMS,
                            // so the flag is part of the saved data.
                            drRegData["VALIDATED"] = "Y";

                            this.SaveRegDataToRPMS();

                            //Refresh data for this register
                            DataRowView drvCurrReg = (DataRowView)this.cboRegisters.SelectedItem;
                            // The register name from the combo box selects what to reload, so the
                            // form shows the data as the server now holds it.
                            string registerName = drvCurrReg["REGISTER"].ToString();
                            this.RefreshRegisterData(registerName);
                            break;
                        }
                    // Reset View chooses a grid and status bar from the selected tab. Under
                    // Registers, only the Reminders sub-tab has a grid here. A tab with no match
                    // leaves both null, and then nothing is reset.
                    case "Reset View":

                        UltraGrid ugdResetView;
                        UltraStatusBar ustsReset;
                        ugdResetView = null;
                        ustsReset = null;

                        switch (this.utcPatientView.SelectedTab.Key.ToString())
                        {
                            case "Alerts":
                                ugdResetView = this.ugdAlerts;
                                ustsReset = this.ustsFlags;
                                break;
                            case "Reminders":
                                ugdResetView = this.ugdReminders;
                                ustsReset = this.ustsReminders;
                                break;
                            case "Patient GPRA":
                                ugdResetView = this.ugdPatientGPRA;
                                ustsReset = this.ustsPatientGPRA;
                                break;
                            case "Problems":
                                ugdResetView = this.ugdProblemList;
                                ustsReset = this.ustsProblemList;
                                break;
                            case "Referrals":
                                ugdResetView = this.ugdRefs;
                                ustsReset = this.ustsRefs;
                                break;
                            case "PCC":
                                ugdResetView = this.ugdPCC;
                                ustsReset = this.ustsPCC;
                                break;
                            case "Diagnostic Tags":
                                ugdResetView = this.ugdDxTagFactors;
                                ustsReset = this.ustsDxTagFactors;
                                break;
                            case "Registers":
                                switch (this.utcRegisters.SelectedTab.Key.ToString())
                                {
                                    case "Reminders":
                                        ugdResetView = this.ugdRegReminders;
                                        ustsReset = this.ustsRegReminders;
                                        break;
                                }
                                break;
                            case "Treatment Prompts":
                                ugdResetView = this.ugdTxPrompts;
                                ustsReset = this.ustsTxPrompts;
                                break;
                            // The Family History grid gets its display layout cleared and is
                            // rebound to a fresh copy of the PatFamHistTab table, so the grid does
                            // not edit the dataset's own table. ConvertLookupColumns then runs
                            // again for the new data source.
                            case "Family History":
                                ugdResetView = this.ugdFamilyHistoryTab;
                                ustsReset = this.ustsFamilyHistoryTab;
                                //Family History - rebind a copy of the data
                                ugdResetView.ResetDisplayLayout();
                                ugdResetView.DataSource = this.m_dsPatientView.Tables["PatFamHistTab"].Copy();
                                iCareUtilities.ConvertLookupColumns(this.ugdFamilyHistoryTab, "BQI GET VFILE DISPLAY^Family History Relations^O", false);
                                break;
                        }

                        // A null grid means the selected tab or sub-tab has no resettable grid.
                        if (ugdResetView != null)
                        {
                            //Reset Display Layout
                            if (ugdResetView.Layouts.Exists("DesignTime"))
                            {
                                ugdResetView.DisplayLayout.Load(ugdResetView.Layouts["DesignTime"], PropertyCategories.All);
                                if (ustsReset != null) iCareUtilities.UpdateStatusBarRowCounts(ugdResetView, ustsReset);
                            }
                        }
                        break;
                    // Add Event loads the patient document and opens the event editor for the type
                    // chosen in cboType, read from its "Column1" field. A result other than OK
                    // returns before any refresh.
                    case "Add Event":
                        DataRowView drSelType = (DataRowView)this.cboType.SelectedItem;

                        PtDocument pccDoc = new PtDocument(Patient.DFN);
                        pccDoc.Load(Patient.DFN);
                        DPccEdit pccDlg = new DPccEdit(this.DocManager, pccDoc, drSelType["Column1"].ToString());

                        if (pccDlg.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }

                        // Refresh data
                        this.RefreshPCCView();
                        // After an event is saved, three server commands recompute reminders,
                        // diagnostic categories and performance measures for this patient. Each
                        // returns a one-row table, and its RESULT must be an Int32 for the cast to
                        // succeed.
                        var intPatDFNAEvt = Patient.DFN;
                        string strPatDFNAEvt = intPatDFNAEvt.ToString();
                        // Each command is a name, a caret, then the patient DFN. For DFN 123 this
                        // gives "BQI REFRESH PATIENT REMINDERS^123".
                        string strPatLockCmdAEvt = "BQI REFRESH PATIENT REMINDERS^" + strPatDFNAEvt;
                        System.Data.DataTable dtPatLockAEvt = this.DocManager.RPMSDataTable(strPatLockCmdAEvt, "tmp_Result");
                        DataRow drResultAEvt = dtPatLockAEvt.Rows[0];
                        int iResultAEvt = (int)drResultAEvt["RESULT"];
                        // A RESULT of 1 marks the grid for refresh, but only if the grid already
                        // has a data source. Grids on tabs that have not been loaded yet stay
                        // unmarked.
                        if ((iResultAEvt == 1))
                        {
                            // Setting Tag to "Refresh" only marks the grid. This handler does not
                            // start a reload.
                            if (this.ugdReminders.DataSource != null) this.ugdReminders.Tag = "Refresh";
                        }
                        strPatLockCmdAEvt = "BQI POPULATE DX CAT BY PATIENT^" + strPatDFNAEvt;
                        dtPatLockAEvt = this.DocManager.RPMSDataTable(strPatLockCmdAEvt, "tmp_Result");
                        drResultAEvt = dtPatLockAEvt.Rows[0];
                        iResultAEvt = (int)drResultAEvt["RESULT"];
                        if ((iResultAEvt == 1))
                        {
                            if (this.ugdDxTagFactors.DataSource != null) this.ugdDxTagFactors.Tag = "Refresh";
                        }
                        strPatLockCmdAEvt = "BQI GPRA POPULATE BY PATIENT^" + strPatDFNAEvt;
                        dtPatLockAEvt = this.DocManager.RPMSDataTable(strPatLockCmdAEvt, "tmp_Result");
                        drResultAEvt = dtPatLockAEvt.Rows[0];
                        iResultAEvt = (int)drResultAEvt["RESULT"];
                        if ((iResultAEvt == 1))
                        {
                            if (this.ugdPatientGPRA.DataSource != null) this.ugdPatientGPRA.Tag = "Refresh";
                        }
                        break;
                    case "Graph It!":
                        {
                            this.GraphIt();
                            break;
                        }
                    // Refresh Tab sets each grid's Tag to "Refresh" just before calling that
                    // grid's refresh method. Alerts and Summ/Supp are refreshed without a mark.
                    // Under Registers, only the Reminders sub-tab is handled.
                    case "Refresh Tab":
                        switch (this.utcPatientView.SelectedTab.Key.ToString())
                        {
                            case "Alerts":
                                this.RefreshFlags();
                                break;
                            case "Reminders":
                                this.ugdReminders.Tag = "Refresh";
                                this.RefreshReminders();
                                break;
                            case "Patient GPRA":
                                this.ugdPatientGPRA.Tag = "Refresh";
                                this.RefreshGPRA();
                                break;
                            case "Problems":
                                this.ugdProblemList.Tag = "Refresh";
                                this.RefreshProblems();
                                break;
                            case "Referrals":
                                this.ugdRefs.Tag = "Refresh";
                                this.RefreshReferrals();
                                break;
                            case "PCC":
                                this.ugdPCC.Tag = "Refresh";
                                this.RefreshPCCView();
                                break;
                            case "Diagnostic Tags":
                                this.ugdDxTagFactors.Tag = "Refresh";
                                this.RefreshDxTags();
                                break;
                            case "Registers":
                                switch (this.utcRegisters.SelectedTab.Key.ToString())
                                {
                                    case "Reminders":
                                        this.ugdRegReminders.Tag = "Refresh";
                                        this.RefreshRegReminders();
                                        break;
                                }
                                break;
                            case "Treatment Prompts":
                                this.ugdTxPrompts.Tag = "Refresh";
                                this.RefreshTxPrompts();
                                break;
                            case "Summ/Supp":
                                this.RefreshSummSuppData();
                                break;
                            case "Family History":
                                this.ugdFamilyHistoryTab.Tag = "Refresh";
                                // The Family History tab grid is marked and reloaded.
                                this.RefreshFamilyHistoryTab();

                                // Also flag the family history grid for refresh
                                this.ugdFamilyHistory.Tag = "Refresh";
                                break;
                        }
                        break;
                   // Glossary opens the help that matches the selected tab. Tabs without a
                   // glossary, and Registers sub-tabs other than Reminders, do nothing.
                   case "Glossary":
                        switch (this.utcPatientView.SelectedTab.Key.ToString())
                        {
                            case "Reminders":
                                    iCareUtilities.DisplayRemindersHelp();
                                    break;
                            case "Patient GPRA":
                                iCareUtilities.DisplayGPRAHelp();
                                break;
                            case "Diagnostic Tags":
                                iCareUtilities.DisplayDxTagHelp();
                                break;
                            case "Registers":
                                switch (this.utcRegisters.SelectedTab.Key.ToString())
                                {
                                    case "Reminders":
                                        iCareUtilities.DisplayRemindersHelp();
                                        break;
                                }
                                break;
                            case "Treatment Prompts":
                                iCareUtilities.DisplayTxPromptsHelp();
                                break;
                        }
                        break;
                    // Recalc asks for recalculation of the selected tab's data. Register reminders
                    // reuse RecalcReminders, and tabs not listed are ignored.
                    case "Recalc":
                        switch (this.utcPatientView.SelectedTab.Key.ToString())
                        {
                            case "Reminders":
                                this.RecalcReminders();
                                break;
                            case "Patient GPRA":
                                this.RecalcGPRA();
                                break;
                            case "Diagnostic Tags":
                                this.RecalcDxTags();
                                break;
                            case "Registers":
                                switch (this.utcRegisters.SelectedTab.Key.ToString())
                                {
                                    case "Reminders":
                                        this.RecalcReminders();
                                        break;
                                }
                                break;
                            case "Treatment Prompts":
                                this.RecalcTxPrompts();
                                break;
                        }
                        break;
                    // RegEnterData needs a selected register and the editor or package manager
                    // security key. Without the key, it shows a message and returns before any
                    // lock or data load.
                    case "RegEnterData":
                        try
                        {
                            if (this.cboRegisters.SelectedIndex != -1)
                            {
                                DataRowView drvCurrReg = (DataRowView)this.cboRegisters.SelectedItem;
                                string registerName = drvCurrReg["REGISTER"].ToString();
                                bool blnIsLocked = false;
                                if (!iCareUtilities.CurrentUserHasEditorKey() && 
                                    !iCareUtilities.CurrentUserHasPackageManagerKey())
                                {
                                    MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    return;
                                }

                                //Lock Patient/Register for Edit
                                if (!iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK PATIENT BY REGISTER",
                                                                   Patient.DFN.ToString(),
                                                                   registerName, "0"))
                                {
                                    // A failed lock is not treated as an error. The register still
                                    // loads, but later in this case the form and both save buttons
                                    // are disabled.
                                    blnIsLocked = true; //Not an exception, just not available
                                }

                                // After data entry starts, both Enter buttons are hidden and the
                                // register sub-tabs are enabled.
                                this.utbmRegisters.Tools["Enter"].SharedProps.Visible = false;
                                this.utbmPatientMain.Tools["RegEnterData"].SharedProps.Visible = false;

                                this.utcRegisters.Enabled = true;


                                var intPatDFN = Patient.DFN;
                                string strPatDFN = intPatDFN.ToString();
                                // The patient's register data arrives as a table that the code
                                // reads through Rows[0], so at least one row is required.
                                // dtOriginal is copied before any values are trimmed, so it keeps
                                // the full field values.
                                DataTable dt = iCareDocumentManager.Current.RPMSDataTable("BQI GET REG DATA BY PATIENT^" + strPatDFN + "^" + registerName, "RegisterData");
                                DataTable dtOriginal = dt.Copy();

                                foreach (DataColumn dc in dt.Columns)
                                {
                                    string strColumn = iCareUtilities.RowToValStr(dt.Rows[0], dc.ColumnName);
                                    // A field value can hold several parts separated by the 0x1C
                                    // control character. Only the first part stays in the working
                                    // table. For example, "X", 0x1C, "Y" becomes "X".
                                    if (strColumn.Contains(((char)0x1C).ToString()))
                                    {
                                        string[] strAryColumn = strColumn.Split(((char)0x1C));
                                        dt.Rows[0][dc.ColumnName] = strAryColumn[0];
                                    }
                                }

                                // The register parameter table is rebuilt each time data is
                                // entered, so the filter below always matches the register
                                // being opened.
                                if (m_dsPatientView.Tables.IndexOf("Register Params") != -1)
                                    m_dsPatientView.Tables.Remove("Register Params");
                                // The display parameters are filtered to rows whose VFILE_NAME
                                // equals the register name. ToTable makes a standalone table,
                                // which is renamed "Register Params", given an empty PROPOSED
                                // column, and added to the dataset.
                                DataTable dtRegParams = iCareDocumentManager.Current.RPMSDataTable("BQI GET VFILE DISPLAY^" + registerName + "^R", "RegisterParams");
                                dtRegParams.DefaultView.RowFilter = "VFILE_NAME = '" + registerName + "'";
                                DataTable dtRegParamsForVFile = dtRegParams.DefaultView.ToTable();
                                dtRegParamsForVFile.TableName = "Register Params";
                                dtRegParamsForVFile.Columns.Add("PROPOSED");
                                m_dsPatientView.Tables.Add(dtRegParamsForVFile);
                                // Empty strings in the register row are turned into DBNull
                                // according to the register parameters. This happens before the
                                // row's table is added to the dataset.
                                iCareUtilities.ConvertRowStringEmptytoDBNull(dt.Rows[0], m_dsPatientView.Tables["Register Params"]);

                                //Remove tables if exist - then add new, refresh and triggers
                                if (m_dsPatientView.Tables.Contains("RegisterData"))
                                    m_dsPatientView.Tables.Remove("RegisterData");
                                // Any earlier RegisterData table is removed first, because a
                                // DataSet cannot hold two tables with the same name.
                                m_dsPatientView.Tables.Add(dt);

                                // The form is filled from the new and original tables before the
                                // triggers run, since the triggers act on the filled form.
                                this.RefreshRegisterForm(dt, dtOriginal);
                                this.ProcessRegMainTriggers();

                                this.bsRegData.EndEdit();
                                // AcceptChanges marks the values set while loading and running
                                // triggers as the unchanged baseline, so only edits the user makes
                                // afterwards show as pending changes.
                                this.m_dsPatientView.Tables["RegisterData"].AcceptChanges();

                                if (blnIsLocked)
                                {
                                    // pnlRegDataFill.Tag records the lock state as "Locked" or
                                    // "Unlocked". A locked register opens read-only, with the Save
                                    // tool on both toolbars disabled.
                                    this.pnlRegDataFill.Tag = "Locked";
                                    this.EnableRegMainForm(false);
                                    this.utbmRegMain.Tools["Save"].SharedProps.Enabled = false;
                                    this.utbmPatientMain.Tools["RegSave"].SharedProps.Enabled = false;
                                }
                                else
                                {
                                    this.pnlRegDataFill.Tag = "Unlocked";
                                    this.EnableRegMainForm(true);
                                    this.utbmRegMain.Tools["Save"].SharedProps.Enabled = true;
                                    this.utbmPatientMain.Tools["RegSave"].SharedProps.Enabled = true;
                                }

                                // The register reports menu is rebuilt for the register just
                                // opened.
                                this.RefreshRegisterReportsMenu(registerName);
                            }
                        }
                        finally
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        }
                        break;
                    // RegAddTag reads the caret-delimited tag info for the selected register and
                    // passes its second field, the tag IEN, to AddAssocDxTag. Fewer than four
                    // fields throws IndexOutOfRangeException at indexing. For example, "S^12^D^N"
                    // gives IEN "12".
                    case "RegAddTag":
                        {
                            //Get the associated dx tag info of the selected register
                            DataRowView drvCurrReg = (DataRowView)this.cboRegisters.SelectedItem;
	                        string registerName = drvCurrReg["REGISTER"].ToString();
	                        string assocDxTagInfo = GetAssocDxTagInfo(registerName);
	                        char[] assocDxTagSep = new char[] {'^'};
	                        string[] assocDxTagArr = assocDxTagInfo.Split(assocDxTagSep);
	                        string diagSysCat = assocDxTagArr[0];
	                        string assocDxTagIEN = assocDxTagArr[1];
	                        string assocDxTagDL = assocDxTagArr[2];
	                        string assocDxTagNode = assocDxTagArr[3];
	                        //Run the dx category add

                            this.AddAssocDxTag(assocDxTagIEN);
                            break;
                        }
                    // RegAcceptTag parses the same four fields and accepts the tag with status
                    // "A", passing the fourth field as the node. For "S^12^D^N" it sends IEN "12"
                    // and node "N".
                    case "RegAcceptTag":
                        {
                            //Get the associated dx tag info of the selected register
                            DataRowView drvCurrReg = (DataRowView)this.cboRegisters.SelectedItem;
	                        string registerName = drvCurrReg["REGISTER"].ToString();
	                        string assocDxTagInfo = GetAssocDxTagInfo(registerName);
	                        char[] assocDxTagSep = new char[] {'^'};
	                        string[] assocDxTagArr = assocDxTagInfo.Split(assocDxTagSep);
	                        string diagSysCat = assocDxTagArr[0];
	                        string assocDxTagIEN = assocDxTagArr[1];
	                        string assocDxTagDL = assocDxTagArr[2];
	                        string assocDxTagNode = assocDxTagArr[3];
	                        //Accept the dx category

	                        this.UpdateAssocDxTag(assocDxTagIEN, "A", assocDxTagNode);
	                        break;
	                    }
                    // Add, Edit and Delete Problem act only while the Problems tab is selected.
                    case "Add Problem":
                        if (this.utcPatientView.SelectedTab != null)
                        {
                            if (this.utcPatientView.SelectedTab.Key.ToString() == "Problems")
                            {
                                this.AddProblem();
                            }
                        }
                        break;
                    case "Edit Problem":
                        if (this.utcPatientView.SelectedTab != null)
                        {
                            if (this.utcPatientView.SelectedTab.Key.ToString() == "Problems")
                            {
                                this.EditSelectedProblem();
                            }
                        }
                        break;
                    // Delete Problem checks, in order, for the security key, for at least one
                    // selected row, and for a confirmation that defaults to No (Button2). Only
                    // then does it take the record lock.
                    case "Delete Problem":
                        if (this.utcPatientView.SelectedTab != null)
                        {
                            if (this.utcPatientView.SelectedTab.Key.ToString() == "Problems")
                            {
                                // Check if user has the proper right - iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR)
                                if (!iCareUtilities.CurrentUserHasEditorKey() &&
                                    !iCareUtilities.CurrentUserHasPackageManagerKey())
                                {
                                    MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    return;
                                }

                                if (this.ugdProblemList.Selected.Rows.Count == 0)
                                {
                                    System.Windows.Forms.MessageBox.Show("Please select at least one problem to delete.");
                                    return;
                                }
                                // The message names the number of rows and adds a plural "s" only
                                // when more than one problem is selected.
                                if (System.Windows.Forms.MessageBox.Show("Are you sure that you would like to permanently delete the " +
                                    this.ugdProblemList.Selected.Rows.Count + " selected problem" + (this.ugdProblemList.Selected.Rows.Count > 1 ? "s" : "") +
                                    " from the RPMS server?", "Confirm problem record delete",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    return;
                                }

                                // One lock covers the whole batch. If the lock is not obtained,
                                // nothing is deleted and the handler ends without a message. The
                                // finally block releases the lock only when it was taken, even if
                                // a delete throws.
                                bool blnIsRecordLocked = iCareDocumentManager.Current.AttemptPatientLock(
                                            "BQI LOCK RECORD BY TYPE", Patient.DFN.ToString(),
                                            "Problem List", string.Empty);
                                try
                                {
                                    if (blnIsRecordLocked)
                                    {
                                        foreach (UltraGridRow ugrSelected in this.ugdProblemList.Selected.Rows)
                                        {
                                            string problemIEN = string.Empty;
                                            // A row with no PBLIEN column, or with an empty value,
                                            // gets a message and is skipped, while the remaining
                                            // rows are still processed.
                                            if (ugrSelected.Band.Columns.Exists("PBLIEN"))
                                            {
                                                problemIEN = iCareUtilities.UGCToStr(ugrSelected, "PBLIEN");
                                            }
                                            if (string.IsNullOrEmpty(problemIEN))
                                            {
                                                System.Windows.Forms.MessageBox.Show("Unable to delete the selected problem due to problem with it's internal ID value.");
                                            }
                                            else
                                            {
                                                // For DFN 123 and problem IEN 45, the command is
                                                // "BQI UPDATE PROBLEM LIST^123^D^45", where "D"
                                                // requests deletion.
                                                string cmd = "BQI UPDATE PROBLEM LIST^" + Patient.DFN.ToString() + "^D^" + problemIEN;
                                                System.Data.DataTable dtDelete = iCareDocumentManager.Current.RPMSDataTable(cmd, "DeleteResult");
                                                if (dtDelete.Rows.Count > 0)
                                                {
                                                    DataRow drDeleteResult = dtDelete.Rows[0];
                                                    // Any RESULT other than "1" shows the server's MSG
                                                    // text, and the loop continues with the next
                                                    // selected row.
                                                    if (iCareUtilities.RowToValStr(drDeleteResult, "RESULT") != "1")
                                                    {
                                                        System.Windows.Forms.MessageBox.Show(this, "Unable to delete the record from RPMS.\nRPMS Error: " +
                                                            iCareUtilities.RowToValStr(drDeleteResult, "MSG"), string.Empty, MessageBoxButtons.OK);
                                                    }
                                                }
                                            }
                                        }
                                        // The grid is marked and reloaded after the loop, even if
                                        // some deletes failed, so it shows what the server now
                                        // holds.
                                        this.ugdProblemList.Tag = "Refresh";
                                        this.RefreshProblems();
                                    }
                                }
                                finally
                                {
                                    if (blnIsRecordLocked)
                                    {
                                        iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK RECORD BY TYPE",
                                            Patient.DFN.ToString(), "Problem List", string.Empty);
                                    }
                                }
                            }
                        }
                        break;
                    // View Multiple Notes fetches the report text of each selected document by its
                    // TIUDA value and joins the texts into one string for a single viewer dialog.
                    // With no selection, a message is shown instead.
                    case "View Multiple Notes":
                        string strDocContents = "";
                        if (this.ugdDocuments.Selected.Rows.Count >= 1)
                        {
                            for (int i = 0; i < this.ugdDocuments.Selected.Rows.Count; i++)
                            {
                                string strTADAdocNum = iCareUtilities.UGCToStr(this.ugdDocuments.Selected.Rows[i], "TIUDA");
                                string strGetCmd = "BQI GET TIU DOC TEXT^" + strTADAdocNum;
                                DataTable dtGetTIUDoc = iCareDocumentManager.Current.RPMSDataTable(strGetCmd, "tmp_Document");
                                // The blank-line separator goes before every note except the
                                // first, so three notes are joined with two separators.
                                if (i > 0) strDocContents += "\n\n";
                                strDocContents += iCareUtilities.RowToValStr(dtGetTIUDoc.Rows[0], "REPORT_TEXT");
                            }
                            DTextView dlgTextView = new DTextView("Multiple Notes", strDocContents, false);
                            dlgTextView.ShowDialog(this);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this, "Document information not found for the selected item.", "RPMS iCare");
                        }
                        break;
                    // The Family HX commands pass directly to the form's family history methods,
                    // which decide what applies.
                    case "Add Family HX":
                        this.AddFamHx();
                        break;
                    case "Edit Family HX":
                        this.EditFamHx();
                        break;
                    case "Delete Family HX":
                        this.DeleteFamHx();
                        break;
                    case "Reassign Condition":
                        this.ReassignFamHxCond();
                        break;
                    case "RegRefresh":
                        RefreshRegisterMain();
                        break;
                    // This opens a fixed topic page from the help file set in
                    // hlpPrvPatientView.HelpNamespace.
                    case "HMS Help":
                        System.Windows.Forms.Help.ShowHelp(this, this.hlpPrvPatientView.HelpNamespace, "HIV_AIDS_Management_in_iCare.htm");
                        break;
                    // Report tools have no case of their own. Each carries its report definition
                    // as a DataRow in SharedProps.Tag, and the cast requires that type. A tool
                    // whose Tag is null is ignored.
                    default:
                        {
                            //Wait for Reports
                            if (e.Tool.SharedProps.Tag != null)
                            {
                                DataRow drReport = (DataRow)e.Tool.SharedProps.Tag;
                                var intPatientDFN = Patient.DFN;
                                this.DisplayReport(intPatientDFN.ToString(), drReport);
                            }
                            break;
                        }
                }
            }
        }
    }
}
