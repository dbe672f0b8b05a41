using System;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
	/// <summary>
	/// This is a simple form to edit the PCC data records
	/// </summary>	
	public partial class DPccEdit : System.Windows.Forms.Form
	{
        #region Private Methods

        /// <summary>
        /// OnDateTimeEditor_Validated
        /// When the user modified the date, this event handler clears the dependent fields and fills
        /// empty fields whose default refers to this field.
        /// </summary>
        private void OnDateTimeEditor_Validated(object sender, System.EventArgs e)
        {

            // Tag holds this field's definition row from "Event Params"; the USERMOD, CLEAR_FIELDS
            // and CODE columns below are read from it.
            Infragistics.Win.UltraWinEditors.UltraDateTimeEditor de = (Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)sender;

            // Validated also fires when focus merely passes through, so only a "Y" left by
            // OnDateTimeEditor_TextChanged counts as a user edit. Resetting it right away makes
            // the next plain focus change do nothing.
            if (iCareUtilities.RowToValStr((DataRow)de.Tag, "USERMOD") == "Y")
            {
                ((DataRow)de.Tag)["USERMOD"] = "";
                MarkCurrentModified();

                if (de.Tag != null && de.Tag.GetType() == typeof(DataRow))
                {
                    // CLEAR_FIELDS is passed to ClearFields as the list of fields that depend on
                    // this date, so they are reset before new defaults are applied.
                    ClearFields(iCareUtilities.RowToValStr((DataRow)de.Tag, "CLEAR_FIELDS"));
                }
               
                foreach (DataRow dr in m_dsPCCEdit.Tables["Event Params"].Rows)
                {
                   // A parameter depends on this date when its DEFAULT contains this field's CODE
                   // in braces. For CODE "X", a DEFAULT containing "{X}" matches.
                   if (iCareUtilities.RowToValStr(dr, "DEFAULT").Contains("{" + iCareUtilities.RowToValStr((DataRow)de.Tag, "CODE") + "}"))
                    {
                        
                        //If no value has been entered into control
                        if (String.IsNullOrEmpty(GetControlValue(tblpPCCPanel.Controls[iCareUtilities.RowToValStr(dr, "CODE")])))
                        {
                            // Controls are looked up by name equal to their CODE. Only empty
                            // controls take this date's value, so a value the user already entered
                            // is never overwritten.
                            SetControlValue(tblpPCCPanel.Controls[iCareUtilities.RowToValStr(dr, "CODE")], GetControlValue(tblpPCCPanel.Controls[iCareUtilities.RowToValStr((DataRow)de.Tag, "CODE")]));                          
                        }

                    }
                }
               
            }
        }

        /// <summary>
        /// OnDateTimeEditor_TextChanged
        /// This event handler is required to mark the record as being modified. In the above validated event handler we use the USERMOD column in order to
        /// determine if the user actually modified the date for the particular date field or if it's just a validated event that was raised with the form
        /// </summary>
        private void OnDateTimeEditor_TextChanged(object sender, System.EventArgs e)
        {
            // Sets the USERMOD marker that the Validated handler checks and clears.
            Infragistics.Win.UltraWinEditors.UltraDateTimeEditor de = (Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)sender;
            ((DataRow)de.Tag)["USERMOD"] = "Y";
            MarkCurrentModified();
        }

        /// <summary>
        /// Event Handler for ToolClicks on the Main toolbar
        /// </summary>
        private void utbmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Add, Remove and Save run only when this is exactly false; null is treated the same
            // as true. Close, About and the grid tools run regardless.
            bool? bChangeInProgress = UncommittedDataExists();
            switch (e.Tool.Key)
            {
                case "Close":
                    Close();
                    break;
                case ("About iCare"):
                    iCareDocumentManager.DiCareMain.ShowAboutBox();
                    break;
                case ("iCare Help"):
                    break;
                case ("GridSearch"):
                    ugdtPCC.FindInUG();
                    break;
                case ("GridExcelExport"):
                    ugdtPCC.ExportUG();
                    break;
                case ("GridPrint"):
                    ugdtPCC.PrintUG();
                    break;
                case ("GridCopy"):
                    ugdtPCC.CopySelectedRows();
                    break;
                // These are events from the edit window
                case ("Add Event"):
                    if (bChangeInProgress == false)
                    {
                        // EndEdit commits the blank row right away, so bsPCC.Current refers to a
                        // real DataRowView whose Row can be written below.
                        bsPCC.Position = bsPCC.IndexOf(bsPCC.AddNew()); // Mono: AddNew stays on the current row where .NET moves to the new one
                        bsPCC.EndEdit();
                        ((DataRowView)bsPCC.Current).Row["MODIFIED"] = "";//Clear the value if an external process is setting the flag
                        UpdateEditWindowButtons();
                        
                        break;
                    }
                    else
                    {
                        break;
                    }
                case ("Remove Event"):
                    if (bChangeInProgress == false)
                    {
                        int iCountRowsToRemove = ugdPCC.Selected.Rows.Count;
                        if (iCountRowsToRemove > 0)
                        {
                            // The count in the prompt is taken from the selection at the time of
                            // the click.
                            if (MessageBox.Show("Are you sure you want to remove " + iCountRowsToRemove.ToString() + " selected records(s)?", "Confirm remove", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Switch to a wait cursor
                                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                                // Walks from the last selected row to the first. If a removal
                                // drops entries from Selected.Rows, the lower indexes still to be
                                // visited stay valid.
                                for (int i = ugdPCC.Selected.Rows.Count - 1; i >= 0; i--)
                                {
                                    Infragistics.Win.UltraWinGrid.UltraGridRow dr = ugdPCC.Selected.Rows[i];
                                    DataRowView dr2 = (DataRowView)dr.ListObject;
                                    RemoveCurrentwithCheck(dr2);
                                }
                            }
                            // Runs after both Yes and No, so the cursor is restored either way.
                            Cursor.Current = System.Windows.Forms.Cursors.Default;
                        }
                    }
                    break;
                case ("Save Events"):
                    if (bChangeInProgress == false)
                    {
                        Save(true);
                    }
                    else
                    {
                        break;
                    }
                    break;
                default:
                    break;
            } // switch (e.Tool.Key)
        }

        /// <summary>
        /// Event Handler for ToolClicks on the PCC Specific toolbar
        /// </summary>
        private void utbmPccEdit_ToolClick(object sender, ToolClickEventArgs e)
        {
            bool? bChangeInProgress = UncommittedDataExists();
            switch (e.Tool.Key)
            {
                // These are events from the edit window
                case ("Add Event"):
                    if (bChangeInProgress == false)
                    {
                        bsPCC.Position = bsPCC.IndexOf(bsPCC.AddNew()); // Mono: AddNew stays on the current row where .NET moves to the new one
                        bsPCC.EndEdit();
                        ((DataRowView)bsPCC.Current).Row["MODIFIED"] = "";//Clear the value if an external process is setting the flag
                        UpdateEditWindowButtons();

                        break;
                    }
                    else
                    {
                        break;
                    }
                case ("Remove Event"):
                    if (bChangeInProgress == false)
                    {
                        int iCountRowsToRemove = ugdPCC.Selected.Rows.Count;
                        if (iCountRowsToRemove > 0)
                        {
                            if (MessageBox.Show("Are you sure you want to remove " + iCountRowsToRemove.ToString() + " selected records(s)?", "Confirm remove", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Switch to a wait cursor
                                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                                // Same as the main toolbar's remove, except the single-record case
                                // below.
                                for (int i = ugdPCC.Selected.Rows.Count - 1; i >= 0; i--)
                                {
                                    Infragistics.Win.UltraWinGrid.UltraGridRow dr = ugdPCC.Selected.Rows[i];
                                    DataRowView dr2 = (DataRowView)dr.ListObject;
                                    // With only one record left in bsPCC, removal goes through
                                    // RemoveCurrentwithCheck. Otherwise the grid row is deleted
                                    // directly, and Delete(false) suppresses the grid's own
                                    // confirmation because the prompt above was already shown.
                                    if (bsPCC.Count == 1)
                                        RemoveCurrentwithCheck(dr2);
                                    else // Else, just remove it from the grid and RPMS
                                        dr.Delete(false);
                                }
                            }
                            Cursor.Current = System.Windows.Forms.Cursors.Default;
                        }
                    }
                    break;
                case ("Save Events"):
                    if (bChangeInProgress == false)
                    {
                        Save(true);
                    }
                    else
                    {
                        break;
                    }
                    break;
                default:
                    break;
            } // switch (e.Tool.Key)
        }

        /// <summary>
        /// Even Handler for the form closing event
        /// </summary>
        private void DPccEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono: a field left empty cancels the close; with AutoValidate EnableAllowFocusChange .NET lets the form close
            e.Cancel = false;
            // Auto commit any edited set of data in the grids
            bsPCC.EndEdit();

            // Runs after the EndEdit above, so an edit still open in the grid counts as committed
            // before this check.
            bool? bChangeInProgress = UncommittedDataExists();
            // A null result keeps the form open, just like true.
            if (bChangeInProgress == null || bChangeInProgress == true)
            {
                e.Cancel = true;
            }
            else
            {
                bChangeInProgress = UnSavedDataExists();
                if (bChangeInProgress == null || bChangeInProgress == true)
                {
                    e.Cancel = true;
                }
                else if (m_bAddDuringSession)
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// Event handler for apply button click
        /// </summary>
        private void ubtnApply_Click(object sender, System.EventArgs e)
        {
            // A new blank record is appended only if ApplyFormToGrid succeeds, so a failed apply
            // leaves the current record in the editor.
            if (ApplyFormToGrid())
            {
                bsPCC.Position = bsPCC.IndexOf(bsPCC.AddNew()); // Mono: AddNew stays on the current row where .NET moves to the new one
                bsPCC.EndEdit();
                ((DataRowView)bsPCC.Current).Row["MODIFIED"] = "";//Clear the value if an external process is setting the flag
                UpdateEditWindowButtons();
            }
        }

        /// <summary>
        /// Event handler for apply and add button click on the PCC Edit Form
        /// </summary>
        private void ubtnApplyAndAdd_Click(object sender, System.EventArgs e)
        {
            // Performs the same steps as ubtnApply_Click.
            if (ApplyFormToGrid())
            {
                bsPCC.Position = bsPCC.IndexOf(bsPCC.AddNew()); // Mono: AddNew stays on the current row where .NET moves to the new one
                bsPCC.EndEdit();
                ((DataRowView)bsPCC.Current).Row["MODIFIED"] = "";//Clear the value if an external process is setting the flag
                UpdateEditWindowButtons();
            }
        }

        /// <summary>
        /// Event handler for cancel button click
        /// </summary>
        private void ubtnCancel_Click(object sender, System.EventArgs e)
        {
            // Drops the record being edited, then starts a new one. This AddNew has no EndEdit, so
            // the new row stays in edit state.
            DataRowView drv = (DataRowView)bsPCC.Current;
            RemoveCurrentwithCheck(drv);
            bsPCC.AddNew();
        }
        #endregion

        #region Control Event Handlers
        /// <summary>
        /// DialogPccEdit_ResizeBegin
        /// This function suspends both the PCC and any internal panel layouts for the form.
        /// </summary>
        private void DPccEdit_ResizeBegin(object sender, EventArgs e)
        {
            // Paired with the ResumeLayout calls in DPccEdit_ResizeEnd, so layout is not
            // recalculated on every step of a drag.
            this.SuspendLayout();
            tblpPCCPanel.SuspendLayout();
        }

        /// <summary>
        /// DPccEdit_Resize
        /// Unless the form is minimized, this function updates the size of the separator lines on the dialog
        /// and the splitter position.
        /// </summary>
        private void DPccEdit_Resize(object sender, EventArgs e)
        {
            // Skipped while minimized, so the widths and splitter are never computed from a
            // collapsed window.
            if (WindowState != FormWindowState.Minimized)
            {
                int iWidth = tblpPCCPanel.Width;

                //This line adjust the separator line lengths
                Label lblTemp = (Label)tblpPCCPanel.Controls["lblVisitSep"];
                // The separator labels are found by name and may be absent, hence each null check.
                if (lblTemp != null)
                    lblTemp.Width = iWidth;
                lblTemp = (Label)tblpPCCPanel.Controls["lblEventSep"];
                if (lblTemp != null)
                    lblTemp.Width = iWidth;
                lblTemp = (Label)tblpPCCPanel.Controls["lblGroupSep"];
                if (lblTemp != null)
                    lblTemp.Width = iWidth;

                tblpPCCPanel.Update();
                this.Update();
                // The splitter sits 24 pixels below the edit panel plus buttons. With a panel 300
                // high and buttons 40 high, it is placed at 364.
                scPCCEdit.SplitterDistance = tblpPCCPanel.Height + pnlButtons.Height + 24;
            }
        }

        /// <summary>
        /// DialogPccEdit_ResizeEnd
        /// This function resumes both the PCC and any internal panel layouts for the form. It also updates the size of the separator lines on the dialog.
        /// </summary>
        private void DPccEdit_ResizeEnd(object sender, EventArgs e)
        {
            // Layout is resumed before the widths are read, so they reflect the final size.
            this.ResumeLayout(true);
            tblpPCCPanel.ResumeLayout(true);
            int iWidth = tblpPCCPanel.Width;

            //This line adjust the separator line lengths
            Label lblTemp = (Label)tblpPCCPanel.Controls["lblVisitSep"];
            if (lblTemp != null)
                lblTemp.Width = iWidth;
            lblTemp = (Label)tblpPCCPanel.Controls["lblEventSep"];
            if (lblTemp != null)
                lblTemp.Width = iWidth;
            lblTemp = (Label)tblpPCCPanel.Controls["lblGroupSep"];
            if (lblTemp != null)
                lblTemp.Width = iWidth;

            // This line make sure the min form size is adhered to
            scPCCEdit.SplitterDistance = tblpPCCPanel.MinimumSize.Height + pnlButtons.Height + 24;
        }

        /// <summary>
        /// Event handler for when the control enters focus
        /// </summary>
        private void ugdPCC_Enter(object sender, EventArgs e)
        { 
            iCareUtilities.ugd_Enter_Common((Infragistics.Win.UltraWinGrid.UltraGrid)sender);
        }

        /// <summary>
        /// Event handler for when the control leaves focus
        /// </summary>
        private void ugdPCC_Leave(object sender, EventArgs e)
        {
            iCareUtilities.ugd_Leave_Common((Infragistics.Win.UltraWinGrid.UltraGrid)sender);
        }

        /// <summary>
        /// Event handler for grid initialize row
        /// 
        /// On initialize use a check for the validated column which tells UI whether the event
        /// has been validated. If yes then it shows event.
        /// </summary>
        private void ugdPCC_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // Any VALIDATED value other than "Y", including empty, hides the row.
            string strValidated = iCareUtilities.UGCToStr(e.Row, "VALIDATED");
            if (strValidated != "Y")
            {
                e.Row.Hidden = true;
            }
            else
            {
                e.Row.Hidden = false;
            }
        }

        /// <summary>
        /// Event handler for change cell. By default we always want the column to be active one
        /// so we select the column.
        /// </summary>
        private void ugdPCC_BeforeCellActivate(object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGrid ug = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;
            // Cancelling keeps cells from ever becoming active or editable. The click selects the
            // whole row instead, replacing the previous selection.
            e.Cancel = true;
            ug.Selected.Rows.Clear();
            e.Cell.Row.Selected = true;
            Infragistics.Win.ISelectionManager iS = ug;
            // Makes this row the anchor for a following range selection.
            iS.SetPivotItem(e.Cell.Row, false);
        }

        private void ugdPCC_BeforeRowActivate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
            iCareUtilities.UpdateDebugLogText("BeforeRowActivate Called");
            // Stays true from BeforeRowActivate until ugdPCC_AfterRowActivate clears it, marking
            // the window in which the bound record is switching.
            this.IsBoundRecordChanging = true;
        }

        private void ugdPCC_AfterRowActivate(object sender, EventArgs e)
        {
            iCareUtilities.UpdateDebugLogText("AfterRowActivateCalled");
            this.IsBoundRecordChanging = false;
        }

        #endregion

        private void DPccEdit_Load(object sender, EventArgs e)
        {
            InitializeForm();
        }

    }
}
