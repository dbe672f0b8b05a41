/*
 * Runs a panel view form's grid tool tips, its save prompt on closing, its Enter-key handling and
 * its tab switching. SelectedTabChanging suspends layout and cancels any switch while
 * TabChangeProcessing is set. SelectedTabChanged sets that flag, saves a dirty patient list, loads
 * the new tab's grid the first time or after such a save, updates the status bar, clears the flag,
 * then resumes layout. FormClosing also refuses to close while the flag is set, and otherwise
 * offers to save dirty layouts. The mouse handlers share the fields ttpPanelView, strToolTipTitle
 * and strToolTipMsg with the message builders.
 */
namespace GalvoZa.iCare
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinStatusBar;

    /// <summary>
    /// Class DPanelView.
    /// </summary>
    public partial class DPanelView : Form
    {
        /// <summary>
        /// Shows a tool tip for the grid element under the mouse.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">UIElementEventArgs.</param>
        private void ugd_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            // blnDoUG allows tips over the grid's cells and blnDoHeader allows tips over its
            // column headers. When the grid's name matches neither, both stay false and any tip is
            // cleared.
            bool blnDoUG = false;
            bool blnDoHeader = false;
            UltraGridCell theCell = null;
            Infragistics.Win.UltraWinGrid.ColumnHeader theHeader = null;

            // This handler serves several grids, so every later decision is keyed on the sending
            // grid's Name.
            UltraGrid theUG = (UltraGrid)sender;

            // Make sure it's a grid we're displaying tool tips for.
            switch (theUG.Name)
            {
                // Cell tips only: ugdPatients, ugdGPRAAgg and ugdDiagnosticTags. Both kinds:
                // ugdReminders, ugdRemindersAgg, ugdGPRA and ugdRegisterMain. Header tips only:
                // ugdRegisterReminders. Any other grid gets neither.
                case "ugdPatients":
                    blnDoUG = true;
                    break;
                case "ugdReminders":
                    blnDoUG = true;
                    blnDoHeader = true;
                    break;
                case "ugdRemindersAgg":
                    blnDoUG = true;
                    blnDoHeader = true;
                    break;
                case "ugdGPRA":
                    blnDoUG = true;
                    blnDoHeader = true;
                    break;
                case "ugdGPRAAgg":
                    blnDoUG = true;
                    break;
                case "ugdDiagnosticTags":
                    blnDoUG = true;
                    break;
                case "ugdRegisterMain":
                    blnDoUG = true;
                    blnDoHeader = true;
                    break;
                case "ugdRegisterReminders":
                    blnDoHeader = true;
                    break;
            }

            // If the grid isn't one of them, get out.
            if (!blnDoUG)
            {
                // Neither kind of tip is allowed for this grid, so the current tip is cleared and
                // nothing more is done.
                if (!blnDoHeader)
                {
                    ClearToolTipMsg(this.ttpPanelView, theUG);
                    return;
                }
                else
                {
                    // This is a header-only grid. Over a filter cell or a data cell the tip is
                    // cleared. Any other element goes on to the header lookup below.
                    if (e.Element.GetType() != typeof(HeaderUIElement) &&
                        (e.Element.GetType() == typeof(FilterCellUIElement) ||
                        e.Element.GetType() == typeof(CellUIElement)))
                    {
                        ClearToolTipMsg(this.ttpPanelView, theUG);
                        return;
                    }

                    // GetContext finds the column header that owns the element under the mouse.
                    // When there is none, the method returns and leaves the existing tip as it
                    // was, without clearing it.
                    theHeader = e.Element.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader)) as Infragistics.Win.UltraWinGrid.ColumnHeader;
                    if (theHeader == null) return;
                }
            }
            else 
            {
                // Try to get the cell.
                theCell = e.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                // A cell was found, so a chain of exclusions decides whether it earns a tip. A
                // cell that survives every test reaches CreateToolTipMsg below.
                if (theCell != null)
                {
                    // On the aggregate GPRA grid, only the INDICATOR column shows a tip.
                    if (theUG.Name == "ugdGPRAAgg" && theCell.Column.Key != "INDICATOR")
                    {
                        ClearToolTipMsg(this.ttpPanelView, theUG);
                        return;
                    }
                    else if (theUG.Name == "ugdDiagnosticTags" && theCell.Column.Key != "TAG_NAME")
                    {
                        // On the diagnostic tags grid, only the TAG_NAME column shows a tip.
                        ClearToolTipMsg(this.ttpPanelView, theUG);
                        return;
                    }
                    // If it's the patient, reminder or GPRA grid, only the COM column need show a message.
                    else if ((theUG.Name == "ugdPatients" || theUG.Name == "ugdReminders" || theUG.Name == "ugdGPRA") &&
                        theCell.Column.Key != "COM")
                    {
                        ClearToolTipMsg(this.ttpPanelView, theUG);
                        return;
                    }
                    else if ((theUG.Name == "ugdPatients" || theUG.Name == "ugdReminders" || theUG.Name == "ugdGPRA") &&
                        theCell.Column.Key == "COM" && theCell.Row.Cells["COMM_FLAG"].Value.ToString() == "Y" &&
                        e.Element.GetType() != typeof(ImageUIElement))
                    {
                        // In a COM cell whose row has COMM_FLAG "Y", the tip shows only while the
                        // mouse is over the cell's image element. Elsewhere in that cell it is
                        // cleared. When COMM_FLAG is anything else, the whole COM cell keeps its
                        // tip.
                        ClearToolTipMsg(this.ttpPanelView, theUG);
                        return;
                    }
                    else if (theUG.Name == "ugdRegisterMain" && theCell.Column.Key == "COM" && theCell.Row.Cells["COMM_FLAG"].Value.ToString() == "Y" &&
                        e.Element.GetType() != typeof(ImageUIElement))
                    {
                        // ugdRegisterMain applies the same image-only rule to its COM column. Its
                        // other columns are not filtered by this test.
                        ClearToolTipMsg(this.ttpPanelView, theUG);
                        return;
                    }
                    // For register rows that have a Hidden column (REM_NAME_HIDDEN, e.g.) which is empty, get out.
                    else if (theUG.Name == "ugdRegisterMain" && theUG.Rows.Band.Columns.IndexOf(theCell.Column.Key.ToString() + "_HIDDEN") != -1 && 
                        iCareUtilities.UGCToStr(theCell.Row, theCell.Column.Key.ToString() + "_HIDDEN") == string.Empty)
                    {
                        // IndexOf returns -1 when the band has no column named key plus "_HIDDEN".
                        // Columns without such a companion therefore fall through and keep their
                        // tip. Only an empty companion value suppresses it.
                        ClearToolTipMsg(this.ttpPanelView, theUG);
                        return;
                    }
                }
                else if (blnDoHeader)
                {
                    // No cell was under the mouse, but this grid allows header tips. The
                    // fixed-header indicator and the filter drop-down button inside a header are
                    // excluded, so the tip is cleared over them.
                    if (e.Element.GetType() != typeof(HeaderUIElement) &&
                        (e.Element.GetType() == typeof(FixedHeaderIndicatorUIElement) ||
                        e.Element.GetType() == typeof(FilterDropDownButtonUIElement)))
                    {
                        ClearToolTipMsg(this.ttpPanelView, theUG);
                        return;
                    }

                    // As in the header-only branch, when no column header is found the method
                    // returns without touching the current tip.
                    theHeader = e.Element.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader)) as Infragistics.Win.UltraWinGrid.ColumnHeader;
                    if (theHeader == null) return;
                }
                else
                {
                    // This grid allows cell tips only, and the mouse is not over a cell, so the
                    // tip is cleared.
                    ClearToolTipMsg(this.ttpPanelView, theUG);
                    return;
                }
            }

            // If it's a cell over which we want to display a message, do so.
            if (blnDoUG)
            {
                // A cell takes priority over a header. In both branches the first argument to
                // CreateToolTipMsg is true for a cell and false for a header, since !blnDoUG is
                // false here.
                if (theCell != null)
                    CreateToolTipMsg(blnDoUG, theCell, theUG);
                else if (theHeader != null)
                    CreateToolTipMsg(!blnDoUG, theHeader, theUG);
            }
            else if (blnDoHeader)
            {
                // On a header-only grid blnDoUG is false, so the header call again receives false.
                if (theHeader != null)
                    CreateToolTipMsg(blnDoUG, theHeader, theUG);
            }

            // Time to tell the grid about the tool tip.
            if (this.ttpPanelView == null)
            {
                // MouseLeaveElement disposes the tool tip and sets it to null, so it is rebuilt
                // here on the next entry.
                this.ttpPanelView = new System.Windows.Forms.ToolTip();
            }

            // The title and message fields are read only after the CreateToolTipMsg call above. On
            // paths that reach this line without calling it, the fields keep whatever they held
            // before.
            ttpPanelView.ToolTipTitle = strToolTipTitle;
            // The tip is attached to the whole grid control, not to a single cell. Its text is
            // therefore replaced each time the mouse enters a different element.
            ttpPanelView.SetToolTip(theUG, strToolTipMsg);

            // And here's where a bit of magic happens.  The tip will be held open for 32 seconds.
            ttpPanelView.AutoPopDelay = 32000;
            // It will appear after one-tenth of a second.
            ttpPanelView.InitialDelay = 100;
            // And it will remain hidden for one-tenth of a second if moving from one cell to another.
            ttpPanelView.ReshowDelay = 100;
        }

        /// <summary>
        /// Removes the tool tip when the mouse leaves a grid element.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">UIElementEventArgs.</param>
        private void ugd_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            // Clean up.
            if (this.ttpPanelView != null)
            {
                // The tip's text is blanked, the tool tip is disposed and the field is set to
                // null. The next MouseEnterElement then builds a fresh ToolTip.
                this.ttpPanelView.SetToolTip(this, string.Empty);
                this.ttpPanelView.Dispose();
                this.ttpPanelView = null;
            }
        }

        /// <summary>
        /// Ds the panel view_ form closing.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">FormClosingEventArgs.</param>
        private void DPanelView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Is the panel currently dirty?
            bool blnSomeLayoutDirty = false;
            // strMsg collects one entry per dirty layout, separated by commas and newlines. For
            // example, a customized Reminders layout followed by a Patient List layout using
            // template "X" gives "\nReminders (Customized),\nPatient List (X)".
            string strMsg = string.Empty;
            bool blnUsesTemplates = false;

            // The finally block runs on every exit, including the early returns for a cancelled
            // close. The background worker is therefore always waited for.
            try
            {
                // A tab switch is still running. Any wait box is disposed and the close is
                // cancelled, so the form stays open.
                if (this.TabChangeProcessing)
                {
                    if (this.dmb != null)
                    {
                        this.dmb.Dispose();
                    }

                    e.Cancel = true;
                    return;
                }

                // The layouts are visited in the order Panel.Layouts returns them. That same order
                // is the order they appear in the dialog.
                foreach (PnlLayout plLayout in this.Panel.Layouts)
                {
                    if (plLayout.IsLayoutDirty)
                    {
                        string strCode;
                        blnSomeLayoutDirty = true;


                        // A layout type without its own case is listed as "Unknown".
                        switch (plLayout.LayoutType)
                        {
                            case ViewLayoutType.Asthma:
                                strCode = "Asthma";
                                break;
                            case ViewLayoutType.GPRA:
                                strCode = "Natl Measures";
                                break;
                            case ViewLayoutType.HMSRegister:
                                strCode = "HIV/AIDS";
                                break;
                            case ViewLayoutType.PatientList:
                                strCode = "Patient List";
                                break;
                            case ViewLayoutType.Reminders:
                                strCode = "Reminders";
                                break;
                            default:
                                strCode = "Unknown";
                                break;
                        }

                        // A layout with a non-empty TemplateName is shown with that name in
                        // brackets. Any other layout is shown as "(Customized)". Any template use
                        // sets blnUsesTemplates, which adds a warning line and the clearing step
                        // on save.
                        if (plLayout.TemplateName.Length > 0)
                        {
                            blnUsesTemplates = true;
                            strCode += " (" + plLayout.TemplateName + ")";
                        }
                        else
                        {
                            strCode += " (Customized)";
                        }

                        if (strMsg.Length > 0)
                        {
                            strMsg += ",";
                        }

                        strMsg += "\n" + strCode;
                    }
                }

                // With a clean patient list and no dirty layout, no dialog appears and the form
                // simply closes.
                if (this.Panel.IsPatListDirty || blnSomeLayoutDirty)
                {
                    string strDirtyMessage = "Panel view has been changed.";

                    if (this.Panel.IsPatListDirty)
                    {
                        strDirtyMessage += "\nPatients have been added or removed.";
                    }

                    if (blnSomeLayoutDirty)
                    {
                        strDirtyMessage += "\nThe following layout(s) were edited:\n" + strMsg;
                    }

                    if (blnUsesTemplates)
                    {
                        strDirtyMessage += "\nLayouts originally using a template (or System Default)\nwill be converted to Customized on save.";
                    }

                    strDirtyMessage += "\n\nDo you want to save changes?";

                    // The dialog is modal to this form, offers Yes, No and Cancel, and has Yes as
                    // the default button.
                    DialogResult selChoice = MessageBox.Show(
                        this,
                        strDirtyMessage, 
                        "Panel Save?",
                        MessageBoxButtons.YesNoCancel, 
                        MessageBoxIcon.Exclamation, 
                        MessageBoxDefaultButton.Button1);

                    switch (selChoice)
                    {
                        case DialogResult.Yes:
                            Cursor.Current = Cursors.WaitCursor;

                            // Dirty layouts lose their TemplateName before saving, so they are
                            // stored as Customized, which matches the warning shown in the dialog.
                            if (blnUsesTemplates)
                            {
                                foreach (PnlLayout plLayout in this.Panel.Layouts)
                                {
                                    if (plLayout.IsLayoutDirty)
                                    {
                                        if (plLayout.TemplateName.Length > 0)
                                        {
                                            plLayout.TemplateName = string.Empty;
                                        }
                                    }
                                }
                            }

                            // After the panel is saved, the main window's view is refreshed. Clean
                            // layouts keep their template names.
                            this.Panel.Save(true, false, false);
                            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
                            break;
                        case DialogResult.Cancel:
                            // Cancel stops the close, but the finally block still waits on the
                            // worker.
                            e.Cancel = true;
                            return;
                        // Any other result closes the form without saving. From a Yes/No/Cancel
                        // dialog, only No is expected here.
                        case DialogResult.Abort:
                        case DialogResult.Ignore:
                        case DialogResult.No:
                        case DialogResult.None:
                        case DialogResult.OK:
                        case DialogResult.Retry:
                        default:
                            break;
                    }
                }
            }
            finally
            {
                // The wait cursor covers the worker shutdown and is reset to the default cursor at
                // the end of the block.
                Cursor.Current = Cursors.WaitCursor;

                // Clean up any pending threads.
                if (this.bw1.IsBusy)
                {
                    // CancelAsync only requests cancellation. The worker stops only if its own
                    // code checks CancellationPending.
                    this.bw1.CancelAsync();
                }

                // The loop polls every 100 ms. DoEvents lets the worker's completion events reach
                // the UI thread. intTry++ > 50 first holds when intTry is 51, so at most 52 sleeps
                // (about 5.2 s) pass, and the form closes even if the worker is still busy.
                int intTry = 0;
                while (this.bw1.IsBusy)
                {
                    System.Threading.Thread.Sleep(100);

                    Application.DoEvents();
                    if (intTry++ > 50)
                    {
                        break;
                    }
                }

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Ds the panel view_ key press.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">KeyPressEventArgs.</param>
        private void DPanelView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // If user presses Return in the text box, select all grid rows in the grid on the active tab.
            if (e.KeyChar == '\r')
            {
                // If in the patient search tool's entry, don't change anything.
                if (!((Infragistics.Win.UltraWinToolbars.TextBoxTool)this.utbmPanelView.Tools["txtPatientSearch"]).IsInEditMode)
                {
                    // Enter is marked handled at first. Handled is set back to false wherever no
                    // grid can be chosen, so only a resolved grid consumes the key.
                    e.Handled = true;
                    UltraGrid theGrid = null;

                    // GPRA Agg, Reminders Agg and My Measures fall to the default case, so Enter
                    // is not handled on those tabs.
                    switch (this.utcPanelView.SelectedTab.Key)
                    {
                        case "Patient List":
                            theGrid = this.ugdPatients;
                            break;
                        case "Alerts":
                            theGrid = this.ugdAlerts;
                            break;
                        case "GPRA":
                            theGrid = this.ugdGPRA;
                            break;
                        case "Reminders":
                            theGrid = this.ugdReminders;
                            break;
                        case "Diagnostic Tags":
                            theGrid = this.ugdDiagnosticTags;
                            break;
                        case "Registers":
                            // On the Registers tab, the "Main" sub-tab chooses the main register
                            // grid and any other sub-tab chooses the register reminders grid. With
                            // no sub-tab selected, the key is left unhandled.
                            if (this.utcRegister.SelectedTab != null)
                            {
                                // 3.5
                                if (this.utcRegister.SelectedTab.Key == "Main")
                                {
                                    theGrid = this.ugdRegisterMain;
                                }
                                else
                                {
                                    theGrid = this.ugdRegisterReminders;
                                }
                            }
                            else
                            {
                                e.Handled = false;
                            }

                            break;
                        default:
                            e.Handled = false;
                            break;
                    }

                    if (e.Handled && theGrid != null)
                    {
                        // Only reached when a grid was chosen and Handled is still true. The
                        // chosen grid is passed to OpenSelectedPatients.
                        this.OpenSelectedPatients(theGrid);
                    }
                }
            }
        }

        /// <summary>
        /// Ds the panel view_ shown.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void DPanelView_Shown(object sender, EventArgs e)
        {
            // Activates the form once it has first been displayed.
            this.Select();
        }

        /// <summary>
        /// Creates the patient list tool tip MSG.
        /// </summary>
        /// <param name="ugcCell">UltraGridCell.</param>
        private void CreatePatientListToolTipMsg(UltraGridCell ugcCell)
        {
            // Both fields are reset first. When the main window or its Community Alerts tab is
            // missing, the message and the title both stay empty.
            this.strToolTipMsg = string.Empty;
            this.strToolTipTitle = string.Empty;

            // The community is read from the displayed text of the row's COM cell, not from its
            // underlying value.
            string strCommunity = ugcCell.Row.Cells["COM"].Text;

            // Find the Community Alerts tab.  If it's there, get the data for the particular community (i.e., ugcCell.Row.Cells["COM"]).
            if (iCareDocumentManager.DiCareMain != null)
            {
                // TabsFromKey returns null when no tab has the key "CommunityAlerts". In that case
                // no alert lookup is attempted.
                if (iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabsFromKey("CommunityAlerts") != null)
                {
                    // The tab's form is cast to mdiCommunityAlerts to reach its alerts grid.
                    mdiCommunityAlerts dcaAlerts =
                        (mdiCommunityAlerts)iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabFromKey("CommunityAlerts").Form;

                    // A null DataSource on the alerts grid takes the else branch, which gives the
                    // "not yet been retrieved" message.
                    if (dcaAlerts.ugdCommunityAlerts.DataSource != null)
                    {
                        // ToTable copies the rows into a new table. Filtering that copy's
                        // DefaultView therefore leaves the alerts grid's own view untouched.
                        DataTable dtbCommAlerts = ((DataView)dcaAlerts.ugdCommunityAlerts.DataSource).ToTable();

                        // Single quotes are doubled so the community name stays one RowFilter
                        // literal. For example, AB'C becomes COMMUNITY = 'AB''C'.
                        dtbCommAlerts.DefaultView.RowFilter = "COMMUNITY = '" + strCommunity.Replace("'", "''") + "'";

                        foreach (DataRowView drvRow in dtbCommAlerts.DefaultView)
                        {
                            if (this.strToolTipMsg.Length > 0)
                            {
                                this.strToolTipMsg += "\n";
                            }

                            // Each matching alert adds a line of the form "ALERT_TYPE - DX_CAT
                            // (NUM_CASES)", with lines joined by newlines. When no row matches,
                            // the message stays empty while the title is still set.
                            this.strToolTipMsg += drvRow["ALERT_TYPE"] + " - " + drvRow["DX_CAT"] + " (" +
                                drvRow["NUM_CASES"] + ")";
                        }
                    }
                    else
                    {
                        // This text is used when the alerts grid has no data source yet.
                        this.strToolTipMsg = "Community Alerts have not yet been retrieved from RPMS.  Please access the Community Alerts tab " +
                            "from the Main window.";
                    }

                    // The title is set whenever the Community Alerts tab exists, whether the
                    // message came from data or from the not-retrieved text.
                    this.strToolTipTitle = "Community Alerts for " + strCommunity;
                }
            }
        }

        /// <summary>
        /// Utcs the panel view_ selected tab changed.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">SelectedTabChangedEventArgs.</param>
        private void utcPanelView_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // If the form is being disposed, get out.
            if (this.Disposing || this == null) { return; }

            // Any wait box left over from an earlier switch is disposed before this switch starts.
            if (this.dmb != null)
            {
                this.dmb.Dispose();
            }

            bool blnRefresh = false;

            // The flag is set before any work begins. While it is set, SelectedTabChanging cancels
            // further switches and FormClosing cancels closing. Every case clears it, either
            // directly or in a finally block.
            this.TabChangeProcessing = true;

            // Each tab key has its own case. Every case updates the menus, then most cases save a
            // dirty patient list, load their grid when needed, and update the status bar.
            switch (e.Tab.Key.ToString())
            {
                case "Patient List":
                    // The thirteen flags passed to UpdateTabRelatedMenuOptions differ from tab to
                    // tab. The Patient List tab loads nothing and only updates the status bar.
                    this.UpdateTabRelatedMenuOptions(true, true, false, false, true, false, false, false, false, true, false, true, true);
                    iCareUtilities.UpdateStatusBarRowCounts(this.ugdPatients, this.ustsPanelView);
                    iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.PatientList, this.Panel, this.ustsPanelView);
                    this.TabChangeProcessing = false;
                    break;
                case "Alerts":
                    try
                    {
                        this.UpdateTabRelatedMenuOptions(true, false, true, false, true, false, false, false, false, true, false, true, true);
                        Cursor.Current = Cursors.WaitCursor;
                        // Update repaints the form before the long work starts, so the new tab and
                        // the wait cursor are visible during it.
                        this.Update();

                        // When the patient list is dirty, a wait box is shown and the panel is
                        // saved. The last-populated data, this view and the main window are then
                        // refreshed, and blnRefresh forces this tab's grid to reload even if it
                        // was already loaded.
                        if (this.Panel.IsPatListDirty)
                        {
                            // Show, Refresh and Update paint the wait box before the save blocks
                            // the UI thread.
                            this.dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
                            this.dmb.Show();
                            this.dmb.Refresh();
                            this.dmb.Update();

                            this.Panel.Save(true, true, false, false);
                            this.RefreshLastPopulated();
                            this.RefreshView();
                            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
                            blnRefresh = true;
                        }

                        // DATA
                        // Populate the FlagViewOptions if it hasn't been done already.
                        if (this.ugdAlerts.Tag == null)
                        {
                            // The flag-view choices are fetched once and bound by code and
                            // description. Selecting index 0 gives RefreshFlags a view to use on
                            // the first load.
                            if (this.cboFlagView.DataSource == null)
                            {
                                DataTable dtbData = iCareUtilities.RPMSGetGlobalTable("FlagViewOptions", false);
                                this.cboFlagView.DisplayMember = "FLAG_VIEW_DESC";
                                this.cboFlagView.ValueMember = "FLAG_VIEW_CODE";
                                this.cboFlagView.DataSource = dtbData.DefaultView;
                            }

                            this.cboFlagView.SelectedIndex = 0;

                            this.RefreshFlags();
                        }
                        else
                        {
                            if (blnRefresh)
                            {
                                this.RefreshFlags();
                            }
                        }

                        iCareUtilities.UpdateStatusBarRowCounts(this.ugdAlerts, this.ustsPanelView);
                        iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.Unknown, this.Panel, this.ustsPanelView);
                    }
                    finally
                    {
                        if (this.dmb != null)
                        {
                            this.dmb.Dispose();
                        }

                        Cursor.Current = Cursors.Default;
                        this.TabChangeProcessing = false;
                    }

                    break;
                case "GPRA":
                    this.UpdateTabRelatedMenuOptions(true, false, false, true, true, false, false, false, false, true, true, true, true);
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        this.Update();

                        // The GPRA layout dirty flag is saved here and restored after loading.
                        // Opening the tab therefore leaves IsGPRALayoutDirty as it was before.
                        bool blnOldDirty = this.Panel.IsGPRALayoutDirty;

                        if (this.Panel.IsPatListDirty)
                        {
                            this.dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
                            this.dmb.Show();
                            this.dmb.Refresh();
                            this.dmb.Update();

                            this.Panel.Save(true, true, false, false);
                            this.RefreshLastPopulated();
                            this.RefreshView();
                            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
                            blnRefresh = true;
                        }

                        if (this.ugdGPRA.Tag == null)
                        {
                            this.RefreshGPRA();
                        }
                        else
                        {
                            if (blnRefresh)
                            {
                                this.RefreshGPRA();
                            }
                        }

                        // This restores the GPRA layout dirty flag captured before the save and
                        // load.
                        this.Panel.IsGPRALayoutDirty = blnOldDirty;
                        iCareUtilities.UpdateStatusBarRowCounts(this.ugdGPRA, this.ustsPanelView);
                        iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.GPRA, this.Panel, this.ustsPanelView);
                    }
                    finally
                    {
                        if (this.dmb != null)
                        {
                            this.dmb.Dispose();
                        }

                        Cursor.Current = Cursors.Default;
                        this.TabChangeProcessing = false;
                    }

                    break;
                case "GPRA Agg":
                    // The aggregate GPRA tab uses the same save-then-load pattern but does not
                    // preserve any layout dirty flag.
                    this.UpdateTabRelatedMenuOptions(true, false, false, false, true, false, false, false, false, false, true, true, true);
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        this.Update();

                        if (this.Panel.IsPatListDirty)
                        {
                            this.dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
                            this.dmb.Show();
                            this.dmb.Refresh();
                            this.dmb.Update();

                            this.Panel.Save(true, true, false, false);
                            this.RefreshLastPopulated();
                            this.RefreshView();
                            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
                            blnRefresh = true;
                        }

                        // DATA
                        // Populate the Group layouts if they exist.
                        if (this.ugdGPRAAgg.Tag == null)
                        {
                            this.RefreshGPRAAgg();
                        }
                        else
                        {
                            if (blnRefresh)
                            {
                                this.RefreshGPRAAgg();
                            }
                        }

                        iCareUtilities.UpdateStatusBarRowCounts(this.ugdGPRAAgg, this.ustsPanelView);
                        iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.Unknown, this.Panel, this.ustsPanelView);
                    }
                    finally
                    {
                        if (this.dmb != null)
                        {
                            this.dmb.Dispose();
                        }

                        Cursor.Current = Cursors.Default;
                        this.TabChangeProcessing = false;
                    }

                    break;
                case "Reminders":
                    this.UpdateTabRelatedMenuOptions(true, false, false, false, true, true, false, false, false, true, true, true, true);
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        this.Update();

                        // The Reminders layout dirty flag is preserved across the save and load in
                        // the same way as the GPRA flag.
                        bool blnOldDirty = this.Panel.IsRemindersLayoutDirty;

                        if (this.Panel.IsPatListDirty)
                        {
                            this.dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
                            this.dmb.Show();
                            this.dmb.Refresh();
                            this.dmb.Update();

                            this.Panel.Save(true, true, false, false);
                            this.RefreshLastPopulated();
                            this.RefreshView();
                            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
                            blnRefresh = true;
                        }

                        if (this.ugdReminders.Tag == null)
                        {
                            this.RefreshReminders();
                        }
                        else
                        {
                            if (blnRefresh)
                            {
                                this.RefreshReminders();
                            }
                        }

                        // This restores the Reminders layout dirty flag captured before the save
                        // and load.
                        this.Panel.IsRemindersLayoutDirty = blnOldDirty;
                        iCareUtilities.UpdateStatusBarRowCounts(this.ugdReminders, this.ustsPanelView);
                        iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.Reminders, this.Panel, this.ustsPanelView);
                    }
                    finally
                    {
                        if (this.dmb != null)
                        {
                            this.dmb.Dispose();
                        }

                        Cursor.Current = Cursors.Default;
                        this.TabChangeProcessing = false;
                    }

                    break;
                case "Reminders Agg":
                    // The Reminders Agg tab follows the same pattern as GPRA Agg, without
                    // preserving a layout dirty flag.
                    this.UpdateTabRelatedMenuOptions(true, false, false, false, true, false, false, false, false, false, true, true, true);
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        this.Update();

                        if (this.Panel.IsPatListDirty)
                        {
                            this.dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
                            this.dmb.Show();
                            this.dmb.Refresh();
                            this.dmb.Update();

                            this.Panel.Save(true, true, false, false);
                            this.RefreshLastPopulated();
                            this.RefreshView();
                            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
                            blnRefresh = true;
                        }
                        
                        // DATA
                        // Populate the Group layouts if they exist.
                        if (this.ugdRemindersAgg.Tag == null)
                        {
                            this.RefreshRemindersAgg();
                        }
                        else
                        {
                            if (blnRefresh)
                            {
                                this.RefreshRemindersAgg();
                            }
                        }

                        iCareUtilities.UpdateStatusBarRowCounts(this.ugdRemindersAgg, this.ustsPanelView);
                        iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.Unknown, this.Panel, this.ustsPanelView);
                    }
                    finally
                    {
                        if (this.dmb != null)
                        {
                            this.dmb.Dispose();
                        }

                        Cursor.Current = Cursors.Default;
                        this.TabChangeProcessing = false;
                    }

                    break;
                case "My Measures":
                    this.UpdateTabRelatedMenuOptions(true, false, false, false, true, false, true, false, false, true, true, true, true);
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        this.Update();

                        // The My Measures layout dirty flag is preserved across the save and load,
                        // as on the GPRA and Reminders tabs.
                        bool blnOldDirty = this.Panel.IsMeasuresLayoutDirty;

                        if (this.Panel.IsPatListDirty)
                        {
                            this.dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
                            this.dmb.Show();
                            this.dmb.Refresh();
                            this.dmb.Update();

                            this.Panel.Save(true, true, false, false);
                            this.RefreshLastPopulated();
                            this.RefreshView();
                            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
                            blnRefresh = true;
                        }

                        if (this.ugdMyMeasures.Tag == null)
                        {
                            this.RefreshMyMeasures();
                        }
                        else
                        {
                            if (blnRefresh)
                            {
                                this.RefreshMyMeasures();
                            }
                        }

                        // This restores the My Measures layout dirty flag captured before the save
                        // and load.
                        this.Panel.IsMeasuresLayoutDirty = blnOldDirty;
                        iCareUtilities.UpdateStatusBarRowCounts(this.ugdMyMeasures, this.ustsPanelView);
                        iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.Unknown, this.Panel, this.ustsPanelView);
                    }
                    finally
                    {
                        if (this.dmb != null)
                        {
                            this.dmb.Dispose();
                        }

                        Cursor.Current = Cursors.Default;
                        this.TabChangeProcessing = false;
                    }

                    break;
                case "Diagnostic Tags":
                    // The Diagnostic Tags tab follows the same pattern: save a dirty patient list,
                    // then load the grid once or after a save.
                    this.UpdateTabRelatedMenuOptions(true, false, false, false, true, false, false, false, true, true, true, true, true);
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        this.Update();

                        if (this.Panel.IsPatListDirty)
                        {
                            this.dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
                            this.dmb.Show();
                            this.dmb.Refresh();
                            this.dmb.Update();

                            this.Panel.Save(true, true, false, false);
                            this.RefreshLastPopulated();
                            this.RefreshView();
                            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
                            blnRefresh = true;
                        }

                        // DATA
                        // Populate the Diagnostic Tags page if it hasn't been done already.
                        if (this.ugdDiagnosticTags.Tag == null)
                        {
                            this.RefreshDiagnosticTags();
                        }
                        else
                        {
                            if (blnRefresh)
                            {
                                this.RefreshDiagnosticTags();
                            }
                        }

                        iCareUtilities.UpdateStatusBarRowCounts(this.ugdDiagnosticTags, this.ustsPanelView);
                        iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.Unknown, this.Panel, this.ustsPanelView);
                    }
                    finally
                    {
                        if (this.dmb != null)
                        {
                            this.dmb.Dispose();
                        }

                        Cursor.Current = Cursors.Default;
                        this.TabChangeProcessing = false;
                    }

                    break;
                case "Registers":
                    this.UpdateTabRelatedMenuOptions(true, false, false, false, true, false, false, true, false, true, true, true, true);

                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        this.Update();

                        bool blnOldDirty = this.Panel.IsRegisterMainLayoutDirty;

                        if (this.Panel.IsPatListDirty)
                        {
                            this.dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
                            this.dmb.Show();
                            this.dmb.Refresh();
                            this.dmb.Update();

                            this.Panel.Save(true, true, false);
                            this.RefreshLastPopulated();
                            this.RefreshView();
                            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
                            blnRefresh = true;
                        }

                        // A null DataSource on cboRegisters marks the first visit to the Registers
                        // tab. The combo is bound on this visit, but no register grid is loaded.
                        if (this.cboRegisters.DataSource == null)
                        {
                            // The CareMgmtGroups table is added to the form's data set only once,
                            // as a copy, so the data set holds its own table. It is then sorted by
                            // LAYOUT.
                            if (this.m_dsPanelView.Tables.IndexOf("CareMgmtGroups") == -1)
                            {
                                this.m_dsPanelView.Tables.Add(iCareUtilities.RPMSGetGlobalTable("CareMgmtGroups", false).Copy());
                                this.m_dsPanelView.Tables["CareMgmtGroups"].DefaultView.Sort = "LAYOUT";
                            }

                            // The combo's Tag holds "Initializing" only while the combo is being
                            // bound, and is cleared afterwards. SelectedIndex -1 then leaves no
                            // register chosen.
                            this.cboRegisters.Tag = "Initializing";
                            this.cboRegisters.DisplayMember = "LAYOUT";
                            this.cboRegisters.ValueMember = "IEN";
                            this.cboRegisters.DataSource = this.m_dsPanelView.Tables["CareMgmtGroups"].DefaultView;
                            this.cboRegisters.Tag = null;
                            this.cboRegisters.SelectedIndex = -1;

                            iCareUtilities.UpdateStatusBarRowCounts(this.ugdRegisterMain, this.ustsPanelView);
                            iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.Unknown, this.Panel, this.ustsPanelView);
                        }
                        else
                        {
                            iCareUtilities.UpdateStatusBarLayout(ViewLayoutType.Unknown, this.Panel, this.ustsPanelView);

                            // On later visits, a grid is refreshed only when a register is
                            // selected and a register sub-tab exists. Otherwise only the status
                            // bar's layout is updated.
                            if (this.cboRegisters.SelectedIndex != -1)
                            {
                                if (this.utcRegister.SelectedTab != null)
                                {
                                    // 3.5
                                    if (this.utcRegister.SelectedTab.Key.ToString() == "Main")
                                    {
                                        // The main register grid reloads when it was never loaded
                                        // or after a patient list save. Otherwise it keeps its
                                        // data, and the status bar layout is set from the selected
                                        // register.
                                        if (this.ugdRegisterMain.Tag == null || blnRefresh)
                                        {
                                            this.RefreshRegisterMain();
                                        }
                                        else
                                        {
                                            DataRowView drvRow = (DataRowView)this.cboRegisters.SelectedItem;
                                            string strValue = drvRow["REGISTER"].ToString();

                                            ViewLayoutType vltType = ViewLayoutType.Unknown;

                                            // The status bar layout comes from the REGISTER value:
                                            // "Asthma" maps to Asthma and "HIV Management System"
                                            // maps to HMSRegister. Any other value stays Unknown,
                                            // as already set above.
                                            switch (strValue)
                                            {
                                                case "Asthma":
                                                    vltType = ViewLayoutType.Asthma;
                                                    break;
                                                case "HIV Management System":
                                                    vltType = ViewLayoutType.HMSRegister;
                                                    break;
                                                default:
                                                    break;
                                            }

                                            iCareUtilities.UpdateStatusBarLayout(vltType, this.Panel, this.ustsPanelView);
                                        }

                                        iCareUtilities.UpdateStatusBarRowCounts(this.ugdRegisterMain, this.ustsPanelView);
                                    }
                                    else
                                    {
                                        // Register reminders load once and, like the other tabs,
                                        // are reloaded after a patient list save.
                                        if (this.ugdRegisterReminders.Tag == null || blnRefresh)
                                        {
                                            this.RefreshRegisterReminders();
                                        }

                                        iCareUtilities.UpdateStatusBarRowCounts(this.ugdRegisterReminders, this.ustsPanelView);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (this.dmb != null)
                        {
                            this.dmb.Dispose();
                        }

                        Cursor.Current = Cursors.Default;
                        this.TabChangeProcessing = false;
                    }

                    break;
                default:
                    this.TabChangeProcessing = false;
                    break;
            }

            // RestoreTabOrder and ResumeLayout run after every case, pairing with the
            // SuspendLayout call made in SelectedTabChanging.
            this.utcPanelView.RestoreTabOrder();
            this.utcPanelView.ResumeLayout();
        }

        /// <summary>
        /// Utcs the panel view_ selected tab changing.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">SelectedTabChangingEventArgs.</param>
        private void utcPanelView_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
        {
            // Layout is suspended before every switch, including one that is about to be
            // cancelled. SelectedTabChanged resumes it.
            this.utcPanelView.SuspendLayout();
            // A switch requested while another is still processing is refused, so the two cannot
            // overlap.
            if (this.TabChangeProcessing == true)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Releases the form's components, data set and grids.
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is true, the component container, the data set and seven of the grids
            // are disposed before the base form. When disposing is false, only the base Dispose
            // runs.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                if (this.m_dsPanelView != null)
                {
                    this.m_dsPanelView.Dispose();
                }

                if (this.ugdPatients != null)
                {
                    this.ugdPatients.Dispose();
                }

                if (this.ugdAlerts != null)
                {
                    this.ugdAlerts.Dispose();
                }

                if (this.ugdGPRA != null)
                {
                    this.ugdGPRA.Dispose();
                }

                if (this.ugdGPRAAgg != null)
                {
                    this.ugdGPRAAgg.Dispose();
                }

                if (this.ugdReminders != null)
                {
                    this.ugdReminders.Dispose();
                }

                if (this.ugdRemindersAgg != null)
                {
                    this.ugdRemindersAgg.Dispose();
                }

                if (this.ugdMyMeasures != null)
                {
                    this.ugdMyMeasures.Dispose();
                }
            }

            // The base Form disposal runs last, whether disposing is true or false.
            base.Dispose(disposing);
        }
    }
}
