/*
 * Handles the events of an edit control that pairs a grid of records, bound through bsGenEdit,
 * with a form panel for the current record. Toolbar clicks and buttons go through shared helpers:
 * UncommittedDataExists gates adding, removing and saving, ApplyFormToGrid pushes form values into
 * the grid row, and Save writes out after OnBeforeSaveClick gives subscribers a chance to cancel.
 * FormEditMode decides whether an apply starts a new record, closes the parent form or stays on
 * the row, and whether toolbar shortcut keys run. Resize handlers suspend layout and split the
 * spare height among MultipleItemEditor grids. Closing is refused while uncommitted or unsaved
 * data exists.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using iCareControlLibrary1;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDataSource;

namespace GalvoZa.iCare
{
	public partial class DGenEdit : UserControl
	{

		/// <summary>
		/// Chooses how apply, resize, closing and shortcut handling behave; the explicit numbers
		/// keep each member's value fixed if the members are reordered.
		/// </summary>
		public enum FormEditModes
		{
			SingleRecordAddEdit = 0,
			MultipleRecordAddEdit = 1,
			MultipleRecordEditOnly = 2,
			ReportParameterEntry = 3,
		}

		/// <summary>
		/// Validating handler for a MultipleItemEditor. Setting e.Cancel keeps focus in the editor
		/// until the error is corrected, and the message names the field from the DISPLAY_COLUMN of
		/// the DataRow held in mie.Tag.
		/// </summary>
		private void OnMultiItem_Validating(object sender, CancelEventArgs e)
		{
			MultipleItemEditor mie = (MultipleItemEditor)sender;
			UltraGrid ugd = mie.UltraGrid;

			//apply pending updates by iterating through all grid rows
			if (mie.UpdateList != null && mie.UpdateList.Rows.Count > 0)
			{
				// Pending edits are replayed only when UpdateList has rows. The handler is called
				// directly with a new RowEventArgs, so each Added or Modified row goes through the
				// same method as a real row update before errors are checked.
				foreach (UltraGridRow ugr in ugd.Rows)
				{
					if (((DataRowView)ugr.ListObject).Row.RowState == DataRowState.Added
						|| ((DataRowView)ugr.ListObject).Row.RowState == DataRowState.Modified)
					{
						 UltraGrid_AfterRowUpdate(ugd, new RowEventArgs(ugr));
					}
				}
			}

			//iterate through all grid rows to see if errors exist in data
			bool bErrorFound = false;
			UltraGridRow ugrError = null;
			// Stops at the first row with HasErrors, so only that row is selected and reported.
			foreach (UltraGridRow ugr in ugd.Rows)
			{
				DataRow dr = ((DataRowView)ugr.ListObject).Row;
				if (dr.HasErrors)
				{
					bErrorFound = true;
					ugrError = ugr;
					break;
				}
			}

			//error found so cancel saving
			if (bErrorFound)
			{
				MessageBox.Show("Errors were found in the " + iCareUtilities.RowToValStr((DataRow)mie.Tag, "DISPLAY_COLUMN") + " field.  Please correct before saving.");
				ugd.Selected.Rows.Clear();
				ugd.Selected.Rows.Add(ugrError);
				e.Cancel = true;
			}
		}

		private void utbmMain_ToolClick(object sender, ToolClickEventArgs e)
		{
			// Computed once before the switch. Add, Remove and Save proceed only on an explicit
			// false, so both true and null block them.
			bool? bUncommitted = UncommittedDataExists();
			switch (e.Tool.Key)
			{
				case "Close":
					this.ParentForm.Close();
					break;
				case "About iCare":
					iCareDocumentManager.DiCareMain.ShowAboutBox();
					break;
				case "GridSearch":
					this.ugdtGenEdit.FindInUG();
					break;
				case "GridExcelExport":
					this.ugdtGenEdit.ExportUG();
					break;
				case "GridPrint":
					this.ugdtGenEdit.PrintUG();
					break;
				case "GridCopy":
					this.ugdtGenEdit.CopySelectedRows();
					break;
				case "Add Event":
					if (bUncommitted == false)
					{
						// AddNew followed by EndEdit commits a blank row and makes it current.
						// IsCurrentRecordModified is then cleared so the blank row is not treated
						// as a user edit.
						bsGenEdit.AddNew();
						bsGenEdit.EndEdit();
						IsCurrentRecordModified = false;
						UpdateEditWindowButtons();
					}
					break;
				case "Remove Event":
					if (bUncommitted == false)
					{
						int iCount = this.ugdGenEdit.Selected.Rows.Count;
						if (iCount > 0)
						{
							if (MessageBox.Show("Are you sure you want to remove " + iCount.ToString() + " selected records(s)?", "Confirm remove"
								, MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								Cursor.Current = Cursors.WaitCursor;
								// Walks the selection from the last index down, so a removal
								// cannot shift the indexes that are still to be visited.
								for (int i = this.ugdGenEdit.Selected.Rows.Count - 1; i >= 0; i--)
								{
									UltraGridRow ugr = this.ugdGenEdit.Selected.Rows[i];
									DataRowView drv = (DataRowView)ugr.ListObject;
									RemoveCurrentwithCheck(drv);
								}
							}
							// Runs whenever at least one row was selected, whether or not the user
							// confirmed. It adds a fresh blank record and restores the default
							// cursor.
							bsGenEdit.AddNew();
							bsGenEdit.EndEdit();
							IsCurrentRecordModified = false;
							UpdateEditWindowButtons();
							Cursor.Current = Cursors.Default;
						}
					}
				

					break;
				case "Save Events":
					if (bUncommitted == false)
					{
						CancelEventArgs c = new CancelEventArgs();
						// A subscriber that sets Cancel stops the save. The parent form closes
						// only after Save(true) returns.
						OnBeforeSaveClick(c); //raise before save event
						if (c.Cancel) return;

						Save(true);

						if (this.ParentForm != null) ParentForm.Close();
					}
					break;
			}
		}

		/// <summary>
		/// Handles the edit toolbar's Add, Remove and Save keys with the same steps as the matching
		/// cases in utbmMain_ToolClick. Any other key does nothing.
		/// </summary>
		private void utbmGenEdit_ToolClick(object sender, ToolClickEventArgs e)
		{
			bool? bUncommitted = UncommittedDataExists();
			switch (e.Tool.Key)
			{
				case "Add Event":
					if (bUncommitted == false)
					{
						bsGenEdit.AddNew();
						bsGenEdit.EndEdit();
						IsCurrentRecordModified = false;
						UpdateEditWindowButtons();
					}
					break;
				case "Remove Event":
					if (bUncommitted == false)
					{
						int iCount = ugdGenEdit.Selected.Rows.Count;
						if (iCount > 0)
						{
							if (MessageBox.Show("Are you sure you want to remove " + iCount.ToString() + " selected records(s)?", "Confirm remove"
								, MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								Cursor.Current = Cursors.WaitCursor;
								for (int i = ugdGenEdit.Selected.Rows.Count - 1; i >= 0; i--)
								{
									UltraGridRow ugr = ugdGenEdit.Selected.Rows[i];
									DataRowView drv = (DataRowView)ugr.ListObject;
									RemoveCurrentwithCheck(drv);
								}
							}
							bsGenEdit.AddNew();
							bsGenEdit.EndEdit();
							IsCurrentRecordModified = false;
							UpdateEditWindowButtons();
							Cursor.Current = Cursors.Default;
						}
					}
					break;
				case "Save Events":
					if (bUncommitted == false)
					{
						CancelEventArgs c = new CancelEventArgs();
						OnBeforeSaveClick(c); //raise before save event
						if (c.Cancel) return;

						Save(true);

						if (this.ParentForm != null) ParentForm.Close();
					}
					break;
			}
		}

		/// <summary>
		/// Toolbar shortcut keys work only in MultipleRecordAddEdit mode; in every other mode the
		/// key is cancelled before its tool fires.
		/// </summary>
		private void utbmGenEdit_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
		{
			if (FormEditMode != FormEditModes.MultipleRecordAddEdit)
				e.Cancel = true;
		}

		/// <summary>
		/// EndEdit flushes pending binding edits before the checks run. A true or null from either
		/// check cancels the close. Otherwise, outside report parameter entry, DialogResult is OK
		/// only if m_bAddDuringSession is set.
		/// </summary>
		private void DGenEdit_FormClosing(object sender, FormClosingEventArgs e)
		{
			bsGenEdit.EndEdit();
			if (UncommittedDataExists() != false) e.Cancel = true;

			else if (UnSavedDataExists() != false) e.Cancel = true;

			else if (FormEditMode != FormEditModes.ReportParameterEntry)
			{
				if (m_bAddDuringSession)
					this.ParentForm.DialogResult = DialogResult.OK;
				else
					this.ParentForm.DialogResult = DialogResult.Cancel;
			}
		}

		private void ubtnCancel_Click(object sender, EventArgs e)
		{
			// Does nothing when the control is not hosted in a form.
			if (this.ParentForm != null)
			{
				this.ParentForm.DialogResult = DialogResult.Cancel;
				this.ParentForm.Close();
			}
		}

		/// <summary>
		/// Nothing happens unless ApplyFormToGrid returns true. Report parameter entry closes at
		/// once with OK. Single-record mode raises before-save, validates the child controls and
		/// saves. Other modes stay open, add a blank record unless the mode is edit-only, and
		/// re-sort the grid.
		/// </summary>
		private void ubtnApply_Click(object sender, EventArgs e)
		{
			if (ApplyFormToGrid())
			{
				if (FormEditMode == FormEditModes.ReportParameterEntry && this.ParentForm != null)
				{
					this.ParentForm.DialogResult = DialogResult.OK;
					this.ParentForm.Close();
					return;
				}

				if (FormEditMode == FormEditModes.SingleRecordAddEdit)
				{
					CancelEventArgs c = new CancelEventArgs();
					OnBeforeSaveClick(c); //raise before save event
					if (c.Cancel) return;

					if(!ValidateChildren()){
						return;//This method validates against IUIValidation implementation
					}
					Save(true);

					// A single-record edit with no parent form falls through to the add and sort
					// steps below.
					if (this.ParentForm != null)
					{
						this.ParentForm.DialogResult = DialogResult.OK;
						// Mono: Close validates every field again, after the save (a name just saved reads as taken); the result closes a modal form.
						if (!this.ParentForm.Modal) this.ParentForm.Close();
						return;
					}
				}

				if (FormEditMode != FormEditModes.MultipleRecordEditOnly)
				{
					bsGenEdit.AddNew();
				}

				// EndEdit commits the current or newly added row before RefreshSort re-orders the
				// rows by the band's sorted columns.
				bsGenEdit.EndEdit();
				ugdGenEdit.Rows.Band.SortedColumns.RefreshSort(false);
				IsCurrentRecordModified = false;
				UpdateEditWindowButtons();
			}
		}

		/// <summary>
		/// Same as the tail of apply, except that it always adds a new record, even in
		/// MultipleRecordEditOnly, and never saves or closes.
		/// </summary>
		private void ubtnApplyAndAdd_Click(object sender, EventArgs e)
		{
			if (ApplyFormToGrid())
			{
				bsGenEdit.AddNew();
				bsGenEdit.EndEdit();
				ugdGenEdit.Rows.Band.SortedColumns.RefreshSort(false);
				IsCurrentRecordModified = false;
				UpdateEditWindowButtons();
			}
		}

		/// <summary>
		/// Suspends layout on both this control and the table panel while the user drags.
		/// DGenEdit_ResizeEnd resumes both, so the two handlers must stay paired.
		/// </summary>
		private void DGenEdit_ResizeBegin(object sender, EventArgs e)
		{
			this.SuspendLayout();
			tblpGenEditPanel.SuspendLayout();
		}

		private void DGenEdit_Resize(object sender, EventArgs e)
		{
			//remember state
			bool bScSplit1AutoScroll = scGenEdit.Panel1.AutoScroll;
			// Auto-scroll on the four containers is turned off while sizes change and set back to
			// these saved values at the end.
			bool bScSplit2AutoScroll = scGenEdit.Panel2.AutoScroll;
			bool bScRuleAutoScroll = pnlSpacer.AutoScroll;
			bool bTblGenAutoScroll = tblpGenEditPanel.AutoScroll;

			//turn off auto-scroll
			scGenEdit.Panel1.AutoScroll = false;
			scGenEdit.Panel2.AutoScroll = false;
			pnlSpacer.AutoScroll = false;
			tblpGenEditPanel.AutoScroll = false;

			// Skipped while the parent form is minimized or there is no parent form.
			if (ParentForm != null && ParentForm.WindowState != FormWindowState.Minimized)
			{
				Label lblEvent = (Label)tblpGenEditPanel.Controls["lblEventSep"];
				if (lblEvent != null) lblEvent.Width = tblpGenEditPanel.Width;

				tblpGenEditPanel.Update();
				this.Update();


				//Refigure available space and resize multipleditors to split space
				if (FormEditMode == FormEditModes.MultipleRecordAddEdit || FormEditMode == FormEditModes.MultipleRecordEditOnly)
				{
					// In multi-record modes the splitter sits below the form table and the button
					// panel plus a 24-pixel margin. For example, a table of 300 and buttons of 40
					// give 364.
					scGenEdit.SplitterDistance = tblpGenEditPanel.Height + pnlButtons.Height + 24;
				}
			}

			//calculate size for MultipleItemEditors by taking panel height and allocating equally
			int iCount = 0;
			foreach (Control ctl in tblpGenEditPanel.Controls)
			{
				if (ctl.GetType() == typeof(MultipleItemEditor))
				{
					MultipleItemEditor mie = ctl as MultipleItemEditor;
					if (mie.Visible) iCount++;
				}
			}

			int iAvailable = 0;
			int iPerMediumRow = 0;
			if (iCount > 0)
			{
				// The height below the splitter, less 80 pixels, is shared equally. For example,
				// Height 600 and SplitterDistance 364 give 156, and two visible editors get 78
				// each. At 10 or less each share stays 0.
				iAvailable = Height - scGenEdit.SplitterDistance - 80;
                System.Diagnostics.Debug.WriteLine("intAvailable = " + iAvailable.ToString());

				if (iAvailable > 10)
					iPerMediumRow = iAvailable / iCount;

				foreach (Control ctl in tblpGenEditPanel.Controls)
				{
					if (ctl.GetType() == typeof(MultipleItemEditor))
					{
						MultipleItemEditor mie = ctl as MultipleItemEditor;

						// Every MultipleItemEditor, whether visible or not, is set to its minimum
						// height plus the share. Both grid scrollbars are enabled for content that
						// no longer fits.
						mie.Size = new Size(mie.Size.Width, mie.MinimumSize.Height + iPerMediumRow);

						mie.UltraGrid.DisplayLayout.Scrollbars = Scrollbars.Both;
					}
				}
			}

			//restore states
			scGenEdit.Panel1.AutoScroll = bScSplit1AutoScroll;
			scGenEdit.Panel2.AutoScroll = bScSplit2AutoScroll;
			pnlSpacer.AutoScroll = bScRuleAutoScroll;
			tblpGenEditPanel.AutoScroll = bTblGenAutoScroll;
		}

		/// <summary>
		/// Resumes the two layouts suspended in ResizeBegin. It then re-widens the separator label,
		/// looked up here in this control's own Controls, and resets the splitter in every mode
		/// except report parameter entry.
		/// </summary>
		private void DGenEdit_ResizeEnd(object sender, EventArgs e)
		{
			this.ResumeLayout(true);
			tblpGenEditPanel.ResumeLayout(true);

			Label lblEvent = (Label)Controls["lblEventSep"];
			if (lblEvent != null) lblEvent.Width = tblpGenEditPanel.Width;

			if (FormEditMode != FormEditModes.ReportParameterEntry)
			{
				scGenEdit.SplitterDistance = tblpGenEditPanel.Height + pnlButtons.Height + 24;
			}
		}

		private void ugdGenEdit_Enter(object sender, EventArgs e)
		{
			iCareUtilities.ugd_Enter_Common(((UltraGrid)sender));
		}

		private void ugdGenEdit_Leave(object sender, EventArgs e)
		{
			iCareUtilities.ugd_Leave_Common(((UltraGrid)sender));
		}

		private void ugdGenEdit_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			// Any VALIDATED value other than "Y" hides the row. The else branch unhides a row that
			// is validated when it is initialized again.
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
		/// Cancels cell activation so no cell enters editing. Instead the clicked row becomes the
		/// only selected row and is set as the pivot for range selection.
		/// </summary>
		private void ugdGenEdit_BeforeCellActivate(object sender, CancelableCellEventArgs e)
		{
			UltraGrid ug = (UltraGrid)sender;
			e.Cancel = true;
			ug.Selected.Rows.Clear();
			e.Cell.Row.Selected = true;
			((Infragistics.Win.ISelectionManager)ug).SetPivotItem(e.Cell.Row, false);
		}

		/// <summary>
		/// Binding is resumed if it was suspended. IsBoundRecordChanging stays true from here until
		/// AfterRowActivate clears it.
		/// </summary>
		private void ugdGenEdit_BeforeRowActivate(object sender, RowEventArgs e)
		{
			if (bsGenEdit.IsBindingSuspended)
			{
				bsGenEdit.ResumeBinding();
			}
			IsBoundRecordChanging = true;
		}

		private void ugdGenEdit_AfterRowActivate(object sender, EventArgs e)
		{
			if (bsGenEdit.IsBindingSuspended)
			{
				bsGenEdit.ResumeBinding();
			}
			IsBoundRecordChanging = false;
		}

		/// <summary>
		/// Invokes c with this control and the same args object when c is not null. Each caller
		/// checks e.Cancel afterwards to decide whether to save.
		/// </summary>
		protected virtual void OnBeforeSaveClick(CancelEventArgs e)
		{
			if (c != null)
				c(this, e);
		}

		/// <summary>
		/// A null from UncommittedDataExists keeps the current row active. A true applies the form
		/// to the grid, after which the row deactivates whatever ApplyFormToGrid returns. A false
		/// leaves the row freely.
		/// </summary>
		private void ugdGenEdit_BeforeRowDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool? bUncommitted = UncommittedDataExists();
			if (bUncommitted != false)
			{
				if (bUncommitted == null) e.Cancel = true;
				else ApplyFormToGrid();
			}
		}


	}
}
