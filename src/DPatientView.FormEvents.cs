/*
 * Handles the patient view form's window, grid, toolbar and checklist events. Layout handlers
 * suspend and resume layout in matched pairs, and split containers are refreshed by two methods
 * that call each other down through nested panels. The grid handlers of each multiple-item editor
 * let a user edit or delete a row only when the row's owner column is empty or equals
 * DocManager.ConnectInfo.DUZ. The form's Load, KeyPress and FormClosing handlers choose the
 * opening tab, react to Enter and Escape, and block closing while register data is unsaved or the
 * patient lock cannot be released. The clinical group checklist rebuilds the reminders grid's row
 * filter and uses its Tag as a flag shared by three handlers.
 */
#region using
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

// Infragistics API's
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Documents.Report;
using Infragistics.Shared;

// iCare specific includes
using iCareControlLibrary1; // PiCare specific controls

#endregion

namespace GalvoZa.iCare
{
    #region public partial class DPatientView : Form
    public partial class DPatientView : Form
    {
        #region private Events
        #region private void RefreshSplitContainer(SplitContainer splCtrl)
        /// <summary>
        /// Relayouts both panels of a split container. It calls RefreshSplitterPanel, which calls
        /// back here for any nested SplitContainer, so a whole tree of splitters is walked depth
        /// first.
        /// </summary>
        private void RefreshSplitContainer(SplitContainer splCtrl)
        {
            // The finally block makes sure ResumeLayout runs even if a nested refresh throws;
            // otherwise the container would stay suspended and stop laying out.
            try
            {
                splCtrl.SuspendLayout();
                RefreshSplitterPanel(splCtrl.Panel1);
                RefreshSplitterPanel(splCtrl.Panel2);
            }
            finally
            {
                // Passing true performs the layout that was held back while both panels were
                // refreshed.
                splCtrl.ResumeLayout(true);
            }
        }
        #endregion

        #region private void RefreshSplitterPanel(SplitterPanel spnlCtrl)
        /// <summary>
        /// Walks the direct child controls of one splitter panel, forcing each expandable group box
        /// to relayout and recursing into nested split containers. Other control types are left
        /// alone.
        /// </summary>
        private void RefreshSplitterPanel(SplitterPanel spnlCtrl)
        {
            try
            {
                spnlCtrl.SuspendLayout();

                foreach (Control ctl in spnlCtrl.Controls)
                {
                    // The check compares exact types, so a control derived from
                    // UltraExpandableGroupBox or SplitContainer is not matched and is skipped.
                    if (ctl.GetType() == typeof(UltraExpandableGroupBox))
                    {
                        UltraExpandableGroupBox uegbCtrl = (UltraExpandableGroupBox)ctl;

                        try
                        {
                            uegbCtrl.SuspendLayout();
                            // Toggling Expanded twice leaves the box in its first state but makes
                            // it lay out its contents again at the current size. For example, an
                            // expanded box collapses and then expands back.
                            uegbCtrl.Expanded = !uegbCtrl.Expanded;
                            uegbCtrl.Expanded = !uegbCtrl.Expanded;
                        }
                        finally
                        {
                            // Resumed inside its own finally so that a failure while toggling one
                            // box does not leave that box suspended.
                            uegbCtrl.ResumeLayout(true);
                        }
                    }
                    else if (ctl.GetType() == typeof(SplitContainer))
                    {
                        RefreshSplitContainer((SplitContainer)ctl);
                    }
                }
            }
            finally
            {
                // Resuming the panel last lets it lay out after all of its children have been
                // updated.
                spnlCtrl.ResumeLayout(true);
            }
        }
        #endregion

        #region private void pnlPatientSnapshot_Fill_Panel_SizeChanged(object sender, EventArgs e)
        /// <summary>
        /// Keeps splSnapShot filling the snapshot panel's client area, then refreshes every split
        /// container that is a direct child of that panel so the group boxes inside fit the new
        /// size.
        /// </summary>
        private void pnlPatientSnapshot_Fill_Panel_SizeChanged(object sender, EventArgs e)
        {
            // The size is set before the refresh so that the nested controls lay out against the
            // new dimensions.
            splSnapShot.Size = pnlPatientSnapshot_Fill_Panel.ClientSize;

            foreach (Control ctl in pnlPatientSnapshot_Fill_Panel.Controls)
            {
                if (ctl.GetType() == typeof(SplitContainer))
                {
                    RefreshSplitContainer((SplitContainer)ctl);
                }
            }
        }
        #endregion

        #region private void splCoverSheet_SplitterMoved(object sender, SplitterEventArgs e)
        private void splCoverSheet_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }
        #endregion

        #region private void splSnapShot_SplitterMoved(object sender, SplitterEventArgs e)
        private void splSnapShot_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }
        #endregion

        #region private void UltraGrid_AfterRowInsert(object sender, RowEventArgs e)
        /// <summary>
        /// After a row is added to a multiple-item editor grid, moves focus to the first visible
        /// cell of the new row and puts the editor's grid into edit mode, so the user can type
        /// straight away.
        /// </summary>
        private void UltraGrid_AfterRowInsert(object sender, RowEventArgs e)
        {
            // Get the reference to the UltraGrid
            UltraGrid ugdCtrl = sender as UltraGrid;

            // Get a reference to the MultiItemEditor
            MultipleItemEditor miEditor = ugdCtrl.Parent.Parent as MultipleItemEditor;

            // Get a reference to the UltraGridRow
            UltraGridRow ugrCtrl = e.Row;

            // Set a reference to the data row and Exit Method if we can't
            DataRow dr = ((DataRowView)ugrCtrl.ListObject).Row;
            // A null data row ends the handler before any cell is activated.
            if (dr == null) return;

            // Ensure we select the first cell in the active row
            if (ugrCtrl.Band.Columns.Count > 0)
            {
                // Columns are scanned left to right by index and the first column that is not
                // Hidden is used. If every column is hidden, no cell is activated, but edit mode
                // is still requested.
                for (int i = 0; i < ugrCtrl.Band.Columns.Count; i++)
                {
                    if (!ugrCtrl.Cells[i].Column.Hidden)
                    {
                        ugrCtrl.Cells[i].Activate();
                        break;
                    }
                }
                // The editor is found two parent levels up from the grid. Edit mode is requested
                // on that editor's UltraGrid, after the cell has been activated.
                bool blnRet = miEditor.UltraGrid.PerformAction(UltraGridAction.EnterEditMode);
            }
        }
        #endregion

        #region private void UltraGrid_AfterRowActivate(object sender, EventArgs e)
        /// <summary>
        /// On row activation, selects the row and, if the current user owns it or it has no owner
        /// yet, activates its first visible cell and starts editing. Rows owned by someone else are
        /// only selected.
        /// </summary>
        private void UltraGrid_AfterRowActivate(object sender, EventArgs e)
        {
            // Get the reference to the UltraGrid
            UltraGrid ugdCtrl = sender as UltraGrid;

            // Get a reference to the MultiItemEditor
            MultipleItemEditor miEditor = ugdCtrl.Parent.Parent as MultipleItemEditor;

            // Get a reference to the UltraGridRow
            UltraGridRow ugrCtrl = ugdCtrl.ActiveRow;

            // Set a reference to the data row and Exit Method if we can't
            DataRow dr = ((DataRowView)ugrCtrl.ListObject).Row;
            // A null data row stops the handler before the row is selected.
            if (dr == null) return;

            // Highlight Selections
            ugdCtrl.ActiveRow.Selected = true;

            // If this row isn't a new row or an Enterer match
            if (ugdCtrl.DisplayLayout.Bands[0].Columns.IndexOf("BKMHTAWH") != -1)
            {
                // BKMHTAWH takes precedence; BKMHCWHO is looked at only when the grid has no
                // BKMHTAWH column. An empty owner value counts as a row nobody owns yet and falls
                // through to editing. A value that differs from DUZ returns early, leaving the row
                // selected but not in edit mode.
                if (iCareUtilities.RowToValStr(dr, "BKMHTAWH").Length > 0 && iCareUtilities.RowToValStr(dr, "BKMHTAWH") != DocManager.ConnectInfo.DUZ)
                {
                    // Don't start editing a row entered by another user
                    return;
                }
            }
            else if (ugdCtrl.DisplayLayout.Bands[0].Columns.IndexOf("BKMHCWHO") != -1)
            {
                // Same ownership rule as above, applied to the BKMHCWHO column. It applies only
                // when the BKMHTAWH column is absent.
                if (iCareUtilities.RowToValStr(dr, "BKMHCWHO").Length > 0 && iCareUtilities.RowToValStr(dr, "BKMHCWHO") != DocManager.ConnectInfo.DUZ)
                {
                    return;
                }
            }


            // Ensure we select the first cell in the active row
            if (ugrCtrl.Band.Columns.Count > 0)
            {
                // Same first-visible-cell search as in the row insert handler. It runs only after
                // the ownership checks have passed.
                for (int i = 0; i < ugrCtrl.Band.Columns.Count; i++)
                {
                    if (!ugrCtrl.Cells[i].Column.Hidden)
                    {
                        ugrCtrl.Cells[i].Activate();
                        break;
                    }
                }
                // Edit mode is requested on the editor's grid, found through the grid's parent's
                // parent.
                bool blnRet = miEditor.UltraGrid.PerformAction(UltraGridAction.EnterEditMode);
            }
        }
        #endregion

        #region private void UltraGrid_AfterCellUpdate(object sender, CellEventArgs e)
        /// <summary>
        /// Links two cells of a row in one editor: in BQIHRTA, changing BKMHTAST controls whether
        /// BKMHTNAR can be edited. Updates to any other editor or column return without changes.
        /// </summary>
        private void UltraGrid_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Cast the Send Object back to the appropriate type
            UltraGrid ultraGrid = sender as UltraGrid;

            // Privately cache reference to objects causing at cell update event
            UltraGridRow ugrRow = e.Cell.Row;
            // The editor name and the column key are both checked before the cell value is read.
            UltraGridColumn ugcCol = e.Cell.Column;

            // Get a reference to the MultiItemEditor
            MultipleItemEditor miEditor = ultraGrid.Parent.Parent as MultipleItemEditor;

            // Behavior customized for the Clinical Health Factors field
            // Allow the narrative only when the review status is "N"; otherwise clear and disable it
            if (miEditor.Name != "BQIHRTA") return;
            if (ugcCol.Key != "BKMHTAST") return;
            // Only the exact string "N" enables the narrative cell. Any other value, including "n"
            // or an empty string, clears the narrative and disables it.
            if (e.Cell.Value.ToString() != "N") 
            {
                // The value is cleared before the cell is disabled, so no earlier narrative stays
                // stored behind a cell the user can no longer edit.
                ugrRow.Cells["BKMHTNAR"].Value = null;
                ugrRow.Cells["BKMHTNAR"].Activation = Activation.Disabled;
            } else {
                ugrRow.Cells["BKMHTNAR"].Activation = Activation.AllowEdit;
                // Selecting the cell points the user to the field that has just become editable.
                ugrRow.Cells["BKMHTNAR"].Selected = true;
            }
        }
        #endregion
        
        #region private void UltraGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        /// <summary>
        /// Guards row deletion in multiple-item editor grids. A delete is cancelled when the grid
        /// does not have focus, or when any selected row belongs to another user.
        /// </summary>
        private void UltraGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Get the reference to the UltraGrid
            UltraGrid ugdCtrl = sender as UltraGrid;
            // Get a reference to the MultiItemEditor
            MultipleItemEditor miEditor = ugdCtrl.Parent.Parent as MultipleItemEditor;

            // Ensure that we are in the proper grid
            // Cancel any delete row that doesn't belong to current user
            if (!ugdCtrl.Focused)
            {
                // Cancelling while unfocused stops deletes that reach the grid from elsewhere, for
                // example a toolbar Delete shortcut used while another control has focus.
                e.Cancel = true;
                return;
            }

            // Get a reference to each UltraGridRow
            foreach (UltraGridRow ugrCtrl in e.Rows)
            {
                // Set a reference to the data row and skip the row if we can't
                DataRow dr = ((DataRowView)ugrCtrl.ListObject).Row;
                // Rows with no data row are skipped rather than blocking the delete.
                if (dr == null) continue;

                // If this row isn't a new row or an Enterer match
                if (ugdCtrl.DisplayLayout.Bands[0].Columns.IndexOf("BKMHTAWH") != -1)
                {
                    // One row owned by another user cancels the whole delete, including rows the
                    // user does own. The message is shown once and the loop stops. An empty
                    // BKMHTAWH counts as deletable.
                    if (iCareUtilities.RowToValStr(dr, "BKMHTAWH").Length > 0 && iCareUtilities.RowToValStr(dr, "BKMHTAWH") != DocManager.ConnectInfo.DUZ)
                    {
                        MessageBox.Show("Users may only delete their own entries");
                        e.Cancel = true;
                        return;
                    }
                }
                else if (ugdCtrl.DisplayLayout.Bands[0].Columns.IndexOf("BKMHCWHO") != -1)
                {
                    // Checked only when the grid has no BKMHTAWH column. It applies the same
                    // one-row-cancels-all rule to BKMHCWHO.
                    if (iCareUtilities.RowToValStr(dr, "BKMHCWHO").Length > 0 && iCareUtilities.RowToValStr(dr, "BKMHCWHO") != DocManager.ConnectInfo.DUZ)
                    {
                        MessageBox.Show("Users may only delete their own entries");
                        e.Cancel = true;
                        return;
                    }
                }
            }


            
        }
        #endregion

        #region private void UltraGrid_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        /// <summary>
        /// Blocks activation of any cell in a row owned by another user, which stops all editing of
        /// that row. The message appears on every attempt.
        /// </summary>
        private void UltraGrid_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // Get the reference to the UltraGrid
            UltraGrid ugdCtrl = sender as UltraGrid;

            // Get a reference to the MultiItemEditor
            MultipleItemEditor miEditor = ugdCtrl.Parent.Parent as MultipleItemEditor;

            // Get a reference to the UltraGridRow
            UltraGridRow ugrCtrl = e.Cell.Row;

            // Set a reference to the data row and Exit Method if we can't
            DataRow dr = ((DataRowView)ugrCtrl.ListObject).Row;
            // A null data row ends the handler, so activation goes ahead.
            if (dr == null) return;

            // If this row isn't a new row or an Enterer match
            if (ugdCtrl.DisplayLayout.Bands[0].Columns.IndexOf("BKMHTAWH") != -1)
            {
                // Cancelling activation here is what enforces the ownership rule. The row
                // activation handler only avoids starting edit mode, but a user could still click
                // a cell.
                if (iCareUtilities.RowToValStr(dr, "BKMHTAWH").Length > 0 && iCareUtilities.RowToValStr(dr, "BKMHTAWH") != DocManager.ConnectInfo.DUZ)
                {
                    // Disable the editing of the non-owned row
                    MessageBox.Show("Users may only edit their own entries");
                    e.Cancel = true;
                }
            }
            else if (ugdCtrl.DisplayLayout.Bands[0].Columns.IndexOf("BKMHCWHO") != -1)
            {
                // Fallback ownership check on BKMHCWHO, used only when BKMHTAWH is not a column of
                // the first band.
                if (iCareUtilities.RowToValStr(dr, "BKMHCWHO").Length > 0 && iCareUtilities.RowToValStr(dr, "BKMHCWHO") != DocManager.ConnectInfo.DUZ)
                {
                    // Disable the editing of the non-owned row
                    MessageBox.Show("Users may only edit their own entries");
                    e.Cancel = true;
                }
            }
        }
        #endregion
        #region DPatientView_Resize(object sender, EventArgs e)
        /// <summary>
        /// After the form is resized, scrolls the tab strip so the selected tab stays in view.
        /// Nothing happens when no tab is selected.
        /// </summary>
        private void DPatientView_Resize(object sender, EventArgs e)
        {
            // If this is a issue for enabling users to see the selected tab, then lets resize the tab so it is
            // visible within the visible region
            if (utcPatientView.SelectedTab != null && !utcPatientView.SelectedTab.IsInView)
            {
                utcPatientView.SelectedTab.EnsureTabInView();
            }
        }
        #endregion

        #region private void pnlRegDataFill_Resize(object sender, EventArgs e)
        private void pnlRegDataFill_Resize(object sender, EventArgs e)
        {
        }
        #endregion

        #region private void Flags_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        /// <summary>
        /// Before a context menu drops down over a grid, selects the row under the mouse pointer so
        /// the menu acts on that row. A row that is already selected keeps the current multi-row
        /// selection.
        /// </summary>
        private void Flags_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // Ensure this is initiated by an Ultra Grid
            if (e.SourceControl != null && e.SourceControl.GetType() == typeof(UltraGrid))
            {
                //  Get a reference to the element user right-clicked on
                UIElement uieCtrl = ((UltraGrid)e.SourceControl).DisplayLayout.UIElement.ElementFromPoint(ugdAlerts.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y)));
                // Get the reference to the UltraGridRow user right-clicked on
                UltraGridRow ultGRow;

                // If the reference isn't null, set the GridRow value
                if (uieCtrl != null)
                {
                    // GetContext with true searches the element and its parents for the owning
                    // row, so a click on a cell still resolves to its row. A click on a header or
                    // empty area gives null and nothing changes.
                    ultGRow = (UltraGridRow)uieCtrl.GetContext(typeof(UltraGridRow), true);
                    if (ultGRow != null && !ultGRow.Selected)
                    {
                        // Clear any selections
                        ugdAlerts.Selected.Rows.Clear();
                        // Set the active row
                        ugdAlerts.ActiveRow = ultGRow;
                        // Select the active row
                        ultGRow.Selected = true;
                        // Set the pivot
                        ISelectionManager iSM = ugdAlerts;
                        // Setting the pivot makes a later Shift-click extend the selection from
                        // this row instead of from an earlier anchor.
                        iSM.SetPivotItem((ISelectableItem)ultGRow, false);
                    }
                }
            }
        }
        #endregion

        #region private void ugdProblemList_AfterRowInsert(object sender, RowEventArgs e)
        /// <summary>
        /// Resizes a newly inserted problem row so its height fits its contents.
        /// </summary>
        private void ugdProblemList_AfterRowInsert(object sender, RowEventArgs e)
        {
            e.Row.PerformAutoSize();
        }
        #endregion

        #region private void DPatientView_KeyPress(object sender, KeyPressEventArgs e)
        /// <summary>
        /// Form-level key handling that is skipped while the patient search box is being edited.
        /// Enter opens the selected visit when the recent visits grid has focus, and Escape closes
        /// the form.
        /// </summary>
        private void DPatientView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // If user presses enter and patient search is not active
            if (e.KeyChar == 13 && !((TextBoxTool)utbmPatientMain.Tools["txtPatientSearch"]).IsInEditMode)
            {
                // Handled starts as false so Enter keeps its normal processing unless the recent
                // visits branch consumes it.
                e.Handled = false;  // Ensure bubbling is always on just in case

                if (ugdRecentVisits.Focused)
                {
                    // Enter in the recent visits grid opens the selected visit. The key is then
                    // marked handled so it is not processed again.
                    ViewSelectedVisit();
                    e.Handled = true;
                }
                else
                {

                }
            }
            else if (e.KeyChar == 27 && !((TextBoxTool)utbmPatientMain.Tools["txtPatientSearch"]).IsInEditMode)
            {
                // Escape is marked handled before Close so the key is consumed. FormClosing may
                // still cancel the close.
                e.Handled = true;
                this.Close();
            }
        }
        #endregion
        #region private void DPatientView_FormClosing(object sender, FormClosingEventArgs e)
        /// <summary>
        /// Runs before the form closes. It closes the search text window, and on the register Main
        /// subtab with an editable register panel it commits pending edits, refuses to close while
        /// data is unsaved, and releases the patient lock for that register.
        /// </summary>
        private void DPatientView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Always unload the Search text if it is still showing
            if (m_dstSearchText.Visible)
            {
                // The search text window is closed and disposed only when it is visible.
                m_dstSearchText.Close();
                m_dstSearchText.Dispose();
            }

            // Get the register & section info for this view.
            if (utcPatientView.SelectedTab != null)
            {
                // The save and unlock checks run only when the Registers tab and its Main subtab
                // are selected, a register is chosen, rtbpRegMain is hidden and pnlRegDataFill is
                // enabled. In any other state the form closes without them.
                if (utcPatientView.SelectedTab.Key == "Registers")
                {
                    if (utcRegisters.SelectedTab.Key == "Main")
                    {
                        if (cboRegisters.SelectedIndex != -1)
                        {
                            if (rtbpRegMain.Visible == false)
                            {
                                if (pnlRegDataFill.Enabled == true)
                                {
                                    // EndEdit pushes the current edit into the data source first,
                                    // so the unsaved data check sees the latest value.
                                    bsRegData.EndEdit();
                                    // A null result from UnSavedDataExists is treated as unsaved
                                    // data, so the close is cancelled unless the method clearly
                                    // reports false.
                                    if (UnSavedDataExists() ?? true)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    else
                                    {
                                        e.Cancel = false;
                                    }
                                    DataRowView Selection = (DataRowView)cboRegisters.SelectedItem; 
                                    if (Selection != null)
                                    {
                                        string strRegister = Selection["REGISTER"].ToString();
                                        // The IENS value comes from the first row of RegisterData.
                                        // When it is empty, "0" is sent in its place.
                                        string strIEN = iCareUtilities.RowToValStr(m_dsPatientView.Tables["RegisterData"].Rows[0], "BKMIENS");
                                        if (strIEN.Length == 0) strIEN = "0";
                                        // The unlock call gets the patient DFN, the register name
                                        // from the selected combo item, and the IEN. If it returns
                                        // false, the form stays open.
                                        if (!iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY REGISTER", this.Patient.DFN.ToString(), strRegister, strIEN))
                                        {
                                            e.Cancel = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region private void utbmPatientMain_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
        /// <summary>
        /// Allows the Delete shortcut only on the Problems tab while the patient search box is not
        /// being edited. Every other shortcut passes through unchanged.
        /// </summary>
        private void utbmPatientMain_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
        {
            if (e.Tool.ShortcutResolved != Shortcut.Del) return;
            // Checking the search box first lets Delete edit text in the search box instead of
            // firing the toolbar's delete tool.
            if (((TextBoxTool)utbmPatientMain.Tools["txtPatientSearch"]).IsInEditMode || utcPatientView.SelectedTab.Key != "Problems")
            {
                ((System.ComponentModel.CancelEventArgs)(e)).Cancel = true;
                return;
            }
        }
        #endregion

        #region private void utbmFlags_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
        /// <summary>
        /// Limits the F3 and F4 shortcuts of the flags toolbar to the Alerts tab. Every other
        /// shortcut is left alone.
        /// </summary>
        private void utbmFlags_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
        {
            if ((e.Tool.ShortcutResolved == Shortcut.F3 || e.Tool.ShortcutResolved == Shortcut.F4) && utcPatientView.SelectedTab.Key != "Alerts")
            {
                ((System.ComponentModel.CancelEventArgs)(e)).Cancel = true;
                return;
            }
        }
        #endregion

        #region private void UltraToolBarManager_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
        /// <summary>
        /// Shared Delete shortcut filter for toolbar managers. Delete is blocked while the search
        /// box is being edited and on every tab except Problems and Registers. On Registers it is
        /// allowed only when the editor's grid has focus.
        /// </summary>
        private void UltraToolBarManager_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
        {

            if (e.Tool.ShortcutResolved == Shortcut.Del)
            {
                if (((TextBoxTool)utbmPatientMain.Tools["txtPatientSearch"]).IsInEditMode)
                {
                    ((System.ComponentModel.CancelEventArgs)(e)).Cancel = true;
                    return;
                }
                else if (utcPatientView.SelectedTab.Key != "Problems" && utcPatientView.SelectedTab.Key != "Registers")
                {
                    ((System.ComponentModel.CancelEventArgs)(e)).Cancel = true;
                    return;
                }
                else if (utcPatientView.SelectedTab.Key == "Registers")
                {
                    // The sender is expected to be a toolbar manager docked inside a
                    // MultipleItemEditor, and the focus test uses that editor's grid.
                    UltraToolbarsManager curUTBM = sender as UltraToolbarsManager;
                    MultipleItemEditor miEdit = curUTBM.DockWithinContainer as MultipleItemEditor;
                    // Requiring focus on the editor's grid keeps Delete from removing rows while
                    // the user is typing in another control on the Registers tab.
                    if (!miEdit.UltraGrid.Focused)
                    {
                        ((System.ComponentModel.CancelEventArgs)(e)).Cancel = true;
                    }
                }

            }
        }
        #endregion

        #region private void ugdLastRoutineEvents_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        private void ugdLastRoutineEvents_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
        }
        #endregion

        #region private void ugdLastRoutineEvents_InitializeRow(object sender, InitializeRowEventArgs e)
        /// <summary>
        /// Formats each last routine event row once, when the row is first initialized.
        /// </summary>
        private void ugdLastRoutineEvents_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Rows that are only re-initialized, for example after a value change, are skipped.
            if (!e.ReInitialize)
            {
                // Handle Last Visit Date/Time Underline Formatting
                if (iCareUtilities.UGCToStr(e.Row, "LASTDATE") != string.Empty)
                {
                    // The date is shown as an underlined link with a hand cursor only when both
                    // LASTDATE and VISIT_IEN have values, so rows without a visit do not look
                    // clickable.
                    if (iCareUtilities.UGCToStr(e.Row, "VISIT_IEN") != string.Empty)
                    {
                        e.Row.Cells["LASTDATE"].Appearance.FontData.Underline = DefaultableBoolean.True;
                        e.Row.Cells["LASTDATE"].Appearance.Cursor = Cursors.Hand;
                    }
                }
            }
        }
        #endregion

        #region private void DPatientView_Load(object sender, EventArgs e)
        /// <summary>
        /// Opens the form on a requested tab. If a register parameter is given, it also loads the
        /// register list, picks the register whose IEN matches, and then selects the requested
        /// register subtab.
        /// </summary>
        private void DPatientView_Load(object sender, EventArgs e)
        {
            // An empty m_strTab leaves the default tab as it is.
            if (m_strTab != string.Empty)
            {
                // Force data to refresh
                utcPatientView.Tag = null;

                // Set active tab
                utcPatientView.Tabs[m_strTab].Selected = true;

                // Select the register
                if (m_strTabParam.Length > 0)
                {
                    // The register combo is filled before the search so its Items list holds the
                    // current registers.
                    RefreshRegisters();
                    for (int itmCt = 0; itmCt < cboRegisters.Items.Count; itmCt++)
                    {
                        DataRowView drvCol = (DataRowView)cboRegisters.Items[itmCt];
                        // The IEN column is compared as a string. The first match is selected. If
                        // none matches, the combo selection is left unchanged.
                        if (drvCol["IEN"].ToString() == m_strTabParam)
                        {
                            cboRegisters.SelectedIndex = itmCt;
                            break;
                        }
                    }
                    // Select the right subtab
                    if (m_strSubTab.Length > 0)
                    {
                        // The subtab is selected after the register, and only when a register
                        // parameter was given.
                        utcRegisters.Tabs[m_strSubTab].Selected = true;
                    }
                }
            }
        }
        #endregion

        #region private void DPatientView_ResizeBegin(object sender, EventArgs e)
        /// <summary>
        /// Suspends layout on the form and both tab controls for the length of a drag resize.
        /// DPatientView_ResizeEnd must resume all three, or they stop laying out.
        /// </summary>
        private void DPatientView_ResizeBegin(object sender, EventArgs e)
        {
            // Turn off most of the painting to assist with resize
            this.SuspendLayout();
            // Suspended after the form, outer tab control first.
            utcPatientView.SuspendLayout();
            utcRegisters.SuspendLayout();
        }
        #endregion
        #region private void DPatientView_ResizeEnd(object sender, EventArgs e)
        /// <summary>
        /// Resumes layout in the reverse order of ResizeBegin, inner tab control first, so the
        /// form's final layout sees its children's new sizes.
        /// </summary>
        private void DPatientView_ResizeEnd(object sender, EventArgs e)
        {
            // Turn back on painting
            utcRegisters.ResumeLayout(true);
            utcPatientView.ResumeLayout(true);
            // The form is resumed last and lays out once for the whole resize.
            this.ResumeLayout(true);
        }
        #endregion
        #endregion

        #region private void ubtnDemoEdit_Click(object sender, EventArgs e)
        /// <summary>
        /// Opens the generic edit dialog for patient demographics. The user needs the editor key or
        /// the package manager key; without either, a message is shown and nothing is opened.
        /// </summary>
        private void ubtnDemoEdit_Click(object sender, EventArgs e)
        {
            if (!iCareUtilities.CurrentUserHasEditorKey() && !iCareUtilities.CurrentUserHasPackageManagerKey())
            {
                MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                try
                {
                    // The dialog is set up entirely through its GenEditControl before
                    // InitializeForm is called. The RPC texts define the form type, the field
                    // list, the loading of the patient's data by DFN and the save call.
                    DGenEditForm frmGenEdit = new DGenEditForm();
                    frmGenEdit.Text = "Edit Patient Demographic Fields";

                    frmGenEdit.GenEditControl.Patient = Patient;
                    frmGenEdit.GenEditControl.FormEditMode = DGenEdit.FormEditModes.SingleRecordAddEdit;
                    frmGenEdit.GenEditControl.ExternalRPCText.FormType = "Patient Edit";
                    frmGenEdit.GenEditControl.ExternalRPCText.FieldDefinitionCall = "BQI GET VFILE DISPLAY^Patient Edit^O";
                    frmGenEdit.GenEditControl.ExternalRPCText.LoadDatatoEditCall = "BQI PATIENT EDIT DATA^" + Patient.DFN.ToString();
                    frmGenEdit.GenEditControl.ExternalRPCText.SaveDataCall = "BQI UPDATE PATIENT^" + Patient.DFN.ToString();
                    // FormDataTable is set to null before InitializeForm, along with the other
                    // settings above.
                    frmGenEdit.GenEditControl.FormDataTable = null;
                    frmGenEdit.GenEditControl.InitializeForm();

                    // The RACE editor is fetched from the layout panel after InitializeForm has
                    // run. Its own load, save and delete calls are then replaced with templates
                    // that use {DFN} and {RACE_IEN} placeholders.
                    MultipleItemEditor miPtSel = (MultipleItemEditor)(frmGenEdit.GenEditControl.TableLayoutPanel.Controls["RACE"]);
                    miPtSel.ExternalRPCText.LoadDatatoEditCall = "BQI PATIENT RACE^{DFN}";
                    miPtSel.ExternalRPCText.SaveDataCall = "BQI UPDATE PATIENT RACE^{DFN}^{RACE_IEN}";
                    miPtSel.ExternalRPCText.DeleteDataCall = "BQI UPDATE PATIENT RACE^{DFN}^{RACE_IEN}^RACE=@";

                    // The dialog is modal to this form. Demographics are reloaded for any result
                    // other than Cancel.
                    DialogResult dr = frmGenEdit.ShowDialog(this);
                    if (dr != DialogResult.Cancel)
                    {
                        RefreshDemographics();
                    }

                }
                finally
                {

                }
            }
        }
        #endregion

        #region private void lblWorkPhone_Click(object sender, EventArgs e)
        private void lblWorkPhone_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region private void ubtnDPCPEdit_Click(object sender, EventArgs e)
        /// <summary>
        /// Runs the provider edit click handler, then always reloads demographics, whatever that
        /// handler did.
        /// </summary>
        private void ubtnDPCPEdit_Click(object sender, EventArgs e)
        {
            ubtnProviderEdit_Click(this, new EventArgs());
            RefreshDemographics();
        }
        #endregion
        #region private void ubtnEditDemo_Click(object sender, EventArgs e)
        /// <summary>
        /// Demographics are reloaded only when EditDemographicInfo returns true.
        /// </summary>
        private void ubtnEditDemo_Click(object sender, EventArgs e)
        {
            if (EditDemographicInfo()) RefreshDemographics();
        }
        #endregion
    
        #region private void clstClinicalGroup_ItemCheck(object sender, ItemCheckEventArgs e)
        /// <summary>
        /// Rebuilds the reminders grid's row filter from the clinical groups that will be checked
        /// once this change applies. When a newly checked register does not include the patient, it
        /// shows a message, leaves the filter unchanged and stores the item index in Tag so a later
        /// handler can uncheck it.
        /// </summary>
        private void clstClinicalGroup_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Any non-null Tag makes this one ItemCheck event skip filtering and clears the Tag.
            // This stops the SetItemChecked call in the SelectedValueChanged and KeyPress handlers
            // from rebuilding the filter again.
            if (clstClinicalGroup.Tag != null)
            {
                clstClinicalGroup.Tag = null;
                return;
            }
            else
            {
                clstClinicalGroup.Update();
                Cursor.Current = Cursors.WaitCursor;
                // This Tag marks the grid as being refiltered while the RowFilter changes, and it
                // is cleared at the end.
                ugdReminders.Tag = "RowFilterChange";

                DataView dvCur = (DataView)ugdReminders.DataSource;
                int intRowCt = dvCur.Count;
                string strRowFiltExpr = string.Empty;
                bool blnRetMsg = false;     // False Implies no messages; true implies messages
                if (clstClinicalGroup.Items.Count > 0)
                {
                    string strCategory = string.Empty;
                    string strClinGroup = string.Empty;
                    int intCurrGroup = 0;
                    for (int ictr = 0; ictr < clstClinicalGroup.Items.Count; ictr++)
                    {
                        // ItemCheck fires before the checked state changes. The item being changed
                        // is therefore read from e.NewValue, and every other item from
                        // GetItemChecked.
                        if (e.Index != ictr)
                        {
                            if (!clstClinicalGroup.GetItemChecked(ictr)) continue;

                            // Remove the "Or" if we aren't in our original statement
                            if (intCurrGroup > 0) 
                            {
                                // " OR " is added only after at least one term, so the expression
                                // never starts with OR.
                                strRowFiltExpr += " OR ";
                            }

                            if (clstClinicalGroup.Items[ictr].ToString() == "HEALTH SUMMARY")
                            {
                                strRowFiltExpr += "(CATEGORY = 'HEALTH SUMMARY')";
                                intCurrGroup++;
                            }
                            else
                            {
                                // The category and clinical group are read from RegisterTabList by
                                // matching the item text against REGISTER. If several rows match,
                                // the last one wins. If none match, the values left from the
                                // previous item are used.
                                DataTable dtTmp = m_dsPatientView.Tables["RegisterTabList"].Copy();
                                DataRow drTmp;
                                foreach (object objRow in dtTmp.Rows)
                                {
                                    drTmp = (DataRow)objRow;
                                    if (clstClinicalGroup.Items[ictr].ToString() == iCareUtilities.RowToValStr(drTmp, "REGISTER"))
                                    {
                                        strCategory = iCareUtilities.RowToValStr(drTmp, "REMINDER_CATEGORY");
                                        strClinGroup = iCareUtilities.RowToValStr(drTmp, "REMINDER_CLIN_GROUP");
                                    }
                                }
                                // Single quotes are doubled to escape them inside the DataView
                                // filter. For example, checking HEALTH SUMMARY and one register
                                // gives "(CATEGORY = 'HEALTH SUMMARY') OR (CATEGORY ='c' AND
                                // CLIN_GROUP='g')", where c and g come from that register's row.
                                strRowFiltExpr += "(CATEGORY ='" + strCategory.Replace("'", "''") + "' AND CLIN_GROUP='" + strClinGroup.Replace("'", "''") + "')";
                                intCurrGroup++;
                            }
                        }
                        else
                        {
                            // An item that is being unchecked adds no term.
                            if (e.NewValue != CheckState.Checked) continue;
                            // Remove the "Or" if we aren't in our original statement
                            if (intCurrGroup > 0) 
                            {
                                strRowFiltExpr += " OR ";
                            }

                            if (clstClinicalGroup.Items[ictr].ToString() == "HEALTH SUMMARY")
                            {
                                strRowFiltExpr += "(CATEGORY = 'HEALTH SUMMARY')";
                                intCurrGroup++;
                            }
                            else
                            {
                                DataTable dtTmp = m_dsPatientView.Tables["RegisterTabList"].Copy();
                                DataRow drTmp;
                                foreach (object objRow in dtTmp.Rows)
                                {
                                    // For the item being checked, the search stops at the first
                                    // matching register row.
                                    drTmp = (DataRow)objRow;
                                    if (clstClinicalGroup.Items[ictr].ToString() == iCareUtilities.RowToValStr(drTmp, "REGISTER"))
                                    {
                                        strCategory = iCareUtilities.RowToValStr(drTmp, "REMINDER_CATEGORY");
                                        strClinGroup = iCareUtilities.RowToValStr(drTmp, "REMINDER_CLIN_GROUP");

                                        // Ensure that this patient is in the denominator for the charted register
                                        if (clstClinicalGroup.Items[e.Index].ToString() == iCareUtilities.RowToValStr(drTmp, "REGISTER"))
                                        {
                                            if (!IsPatientInDenominator(iCareUtilities.RowToValStr(drTmp, "REGISTER")))
                                            {
                                                MessageBox.Show(strClinGroup + " Reminders will not display for this patient because he/she does not have a diagnostic tag or register status for " + iCareUtilities.RowToValStr(drTmp, "REGISTER") + ".");
                                                // With the message flag set, the filter built in
                                                // this pass is thrown away below. The term for this
                                                // register is still appended, but it is never
                                                // applied.
                                                blnRetMsg = true;   // Implies messages were returned
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                                strRowFiltExpr += "(CATEGORY ='" + strCategory.Replace("'", "''") + "' AND CLIN_GROUP='" + strClinGroup.Replace("'", "''") + "')";
                                intCurrGroup++;
                            }
                        }
                    }
                    // When nothing ends up checked, the filter becomes CATEGORY = '^', which hides
                    // every row whose category is not exactly "^".
                    if (strRowFiltExpr.Length == 0) strRowFiltExpr = "CATEGORY = '^'";
                }
                else
                {
                    strRowFiltExpr = "CATEGORY = '^'";
                }

                if (blnRetMsg)
                {
                    // The index is kept in Tag instead of applying the filter.
                    // SelectedValueChanged or a spacebar KeyPress then unchecks that item.
                    clstClinicalGroup.Tag = e.Index;
                }
                else
                {
                    // The filter is applied only when no denominator message was shown.
                    dvCur.RowFilter = strRowFiltExpr;
                }
                ugdReminders.Tag = null;
                // The status bar counts are updated in both cases, after the grid Tag has been
                // cleared.
                iCareUtilities.UpdateStatusBarRowCounts(ugdReminders, ustsReminders);
            }
        }
        #endregion

        #region private void clstClinicalGroup_SelectedValueChanged(object sender, EventArgs e)
        /// <summary>
        /// Intercept change of item selection as value is reverted back to old state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clstClinicalGroup_SelectedValueChanged(object sender, EventArgs e)
        {
            
            // Tag is null when there is nothing to undo. The string "Initializing" is also ignored
            // here.
            if (clstClinicalGroup.Tag == null) return;
            if (clstClinicalGroup.Tag.ToString() == "Initializing") return;
            if (iCareUtilities.IsInteger(clstClinicalGroup.Tag))
            {
                // Unchecking the stored item raises ItemCheck, which sees the Tag still set,
                // clears it and returns without refiltering. The Tag is then set to null here as
                // well.
                int intSelected = Convert.ToInt16(clstClinicalGroup.Tag);
                if ((clstClinicalGroup.GetItemChecked(intSelected))) clstClinicalGroup.SetItemChecked(intSelected, false);
                clstClinicalGroup.Tag = null;
            }
        }
        #endregion

        #region private void clstClinicalGroup_KeyPress(object sender, KeyPressEventArgs e)
        /// <summary>
        /// Intercept change by keypress as value is reverted back to old state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clstClinicalGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Intercept a spacebar press
            if (e.KeyChar != ' ') return;
            // Only the spacebar is handled. It uses the same Tag rules as SelectedValueChanged.
            if (clstClinicalGroup.Tag == null) return;
            if (clstClinicalGroup.Tag.ToString() == "Initializing") return;
            if (iCareUtilities.IsInteger(clstClinicalGroup.Tag))
            {
                int intSelected = Convert.ToInt16(clstClinicalGroup.Tag);
                // Unchecks the item stored by the ItemCheck handler. The reentrant ItemCheck is
                // skipped because Tag is still set while SetItemChecked runs.
                if ((clstClinicalGroup.GetItemChecked(intSelected))) clstClinicalGroup.SetItemChecked(intSelected, false);
                clstClinicalGroup.Tag = null;
            }
        }
        #endregion
    }
    #endregion
}
