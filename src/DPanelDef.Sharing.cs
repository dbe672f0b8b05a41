/*
 * Handles the sharing and view-layout parts of the panel definition form. Picking a user in
 * cboUser sets which share controls are enabled. If that user already has a row in
 * Panel.ShareList, the matching grid row is selected and its access, dates and layout flag are
 * loaded into the controls. The edit button writes the controls back into that ShareList row, and
 * the context Remove deletes the selected grid rows; both report the change through
 * panelIsShareListDirty. When either date field loses focus, the end date is pulled up to the
 * start date if it falls before it. Each layout button saves the dirty flags, opens a DViewLayout
 * dialog for one view, and on any result other than OK puts the saved flags back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace GalvoZa.iCare
{
  /// <summary>
  /// Summary description for DPanelDef.
  /// </summary>
  public partial class DPanelDef : System.Windows.Forms.Form
  {
    /// <summary>
    /// Groups a lower bound, an upper bound and a default value, each held as a string.
    /// </summary>
    private struct ParamSettings
    {
      public string lower;
      public string upper;
      public string dflt;
    }//ParamSettings

    /// <summary>
    /// Copies the control values into the Panel.ShareList row whose key equals the selected user's
    /// IEN. Rows.Find needs ShareList to have a primary key. An IEN of "0" and combo index 0 both
    /// count as no user, so nothing is written for them. The access code is "R", "RW" or "I" from
    /// the radios, and stays empty if none is checked.
    /// </summary>
    private void ubtnEdit_Click(object sender, System.EventArgs e)
    {
      if (ugdShared.Selected.Rows.Count != 1)
      {
        MessageBox.Show(this, "Please select only one item to edit at a time.",
          "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      // Index 0 is handled like no selection, so the first combo entry can never be edited.
      if (cboUser.SelectedIndex == -1 || cboUser.SelectedIndex == 0) return;

      DataRowView dataRowView = (DataRowView)this.cboUser.SelectedValue;
      string sIEN = dataRowView["IEN"].ToString();
      string sName = "";
      string sAccess = "";
      string sStartDate = "";
      string sEndDate = "";
      // Layout sharing is stored as "Y" or "N"; it stays "N" unless chkShareLayouts is checked.
      string sShareLayouts = "N";

      if (sIEN != "0")
      {
        sName = dataRowView["Column1"].ToString();
        if (radReadOnly.Checked) sAccess = "R";
        if (radReadWrite.Checked) sAccess = "RW";
        if (radInactive.Checked) sAccess = "I";

        // Dates are kept only for a temporary share; otherwise both stay empty and become DBNull
        // below.
        if (chkTemp.Checked)
        {
          // The editor values are passed on as text, so the row's column type decides how they are
          // converted.
          sStartDate = udtShareStartDt.Value.ToString();
          sEndDate = udtShareEndDt.Value.ToString();
        }//if

        if (chkShareLayouts.Checked) sShareLayouts = "Y";

        if (Panel.ShareList.Rows.Find(sIEN) != null)
        {
          DataRow drShareRow = Panel.ShareList.Rows.Find(sIEN);
          // BeginEdit/EndEdit suspend the row's change events until all columns are set, so they
          // are raised once for the whole update.
          drShareRow.BeginEdit();
          drShareRow["SHARE_DUZ"] = sIEN;
          drShareRow["SHARE_USER_NAME"] = sName;
          drShareRow["SHARE_ACCESS"] = sAccess;
          if (sStartDate != "")
            drShareRow["SHARE_START_DT"] = sStartDate;
          else
            drShareRow["SHARE_START_DT"] = DBNull.Value;
          if (sEndDate != "")
            drShareRow["SHARE_END_DT"] = sEndDate;
          else
            drShareRow["SHARE_END_DT"] = DBNull.Value;
          drShareRow["SHARE_LAYOUTS"] = sShareLayouts;
          drShareRow.EndEdit();

          // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the defaults
          // that handler would apply are set here by hand. Edit and Remove stay off until another
          // user is chosen.
          cboUser.SelectedIndex = 0;
          radReadOnly.Checked = true;
          chkTemp.Checked = false;
          udtShareStartDt.Value = DateTime.Today;
          // The end editor's MinDate follows the start date; with both at today the end sits at
          // its lower bound.
          udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
          udtShareEndDt.Value = DateTime.Today;

          this.ubtnEdit.Enabled = false;
          this.ubtnRemove.Enabled = false;
        }//if
      }//if

      // Runs whether or not a row was found, so the grid never keeps a stale selection after the
      // button.
      ugdShared.Selected.Rows.Clear();
      panelIsShareListDirty(sender, e);
    }//ubtnEdit_Click

    /// <summary>
    /// Sets the share controls for the user just committed in the combo. There are three cases. The
    /// placeholder, no selection or IEN "0" disables and resets everything. A user not yet in
    /// ShareList (or a null ShareList) enables Add with default values. A user already shared
    /// enables Edit and Remove, selects that user's grid row and loads its stored values.
    /// </summary>
    private void cboUsers_OnSelectionChangeCommitted(object sender, System.EventArgs e)
    {
      if (cboUser.SelectedIndex == -1 || cboUser.SelectedIndex == 0)
      {
        this.ubtnAdd.Enabled = false;
        this.ubtnEdit.Enabled = false;
        this.ubtnRemove.Enabled = false;
        this.radReadOnly.Enabled = false;
        this.radReadWrite.Enabled = false;
        this.radInactive.Enabled = false;
        this.radReadOnly.Checked = true;
        this.chkTemp.Enabled = false;
        this.chkTemp.Checked = false;
        udtShareStartDt.Value = DateTime.Today;
        udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
        udtShareEndDt.Value = DateTime.Today;
        this.chkShareLayouts.Enabled = false;
        this.chkShareLayouts.Checked = false;
      }
      else
      {
        DataRowView dataRowView = (DataRowView)this.cboUser.SelectedValue;
        string sIEN = dataRowView["IEN"].ToString();
        string sAccess = "";

        if (sIEN != "0")
        {
          this.radReadOnly.Enabled = true;
          this.radReadWrite.Enabled = true;
          this.radInactive.Enabled = true;
          this.chkTemp.Enabled = true;
          this.chkShareLayouts.Enabled = true;

          // A null ShareList is handled the same as a user missing from it, so the first share can
          // be added.
          if (Panel.ShareList == null)
          {
            this.ubtnAdd.Enabled = true;
            this.ubtnEdit.Enabled = false;
            this.ubtnRemove.Enabled = false;
            this.radReadOnly.Checked = true;
            this.chkTemp.Checked = false;
            udtShareStartDt.Value = DateTime.Today;
            udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
            udtShareEndDt.Value = DateTime.Today;
            this.chkShareLayouts.Enabled = true;
            this.chkShareLayouts.Checked = false;
          }
          else
          {
            if (Panel.ShareList.Rows.Find(sIEN) == null)
            {
              this.ubtnAdd.Enabled = true;
              this.ubtnEdit.Enabled = false;
              this.ubtnRemove.Enabled = false;
              this.radReadOnly.Checked = true;
              this.chkTemp.Checked = false;
              udtShareStartDt.Value = DateTime.Today;
              udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
              udtShareEndDt.Value = DateTime.Today;
              this.chkShareLayouts.Enabled = true;
              this.chkShareLayouts.Checked = false;
            }
            else
            {
              this.ubtnEdit.Enabled = true;
              this.ubtnAdd.Enabled = false;
              this.ubtnRemove.Enabled = true;

              // Walks the top-level grid rows through their sibling links and compares the
              // SHARE_DUZ cell text with the IEN. The first match ends the method; if none
              // matches, the radios, dates and layout box keep whatever values they already had.
              for (UltraGridRow ugrLoopRow = ugdShared.GetRow(ChildRow.First); ugrLoopRow!=null; ugrLoopRow = ugrLoopRow.GetSibling(SiblingRow.Next))
              {
                UltraGridColumn ugc = this.ugdShared.DisplayLayout.Bands[0].Columns["SHARE_DUZ"];
                if (ugrLoopRow.Cells[ugc.Key].Value.ToString() == sIEN)
                {
                  // Only the matched row stays selected, and it becomes the pivot, so a later
                  // range selection starts from it.
                  ugdShared.Selected.Rows.Clear();
                  ugdShared.ActiveRow = ugrLoopRow;
                  ugdShared.ActiveRow.Selected = true;
                  ((ISelectionManager)ugdShared).SetPivotItem(ugrLoopRow, false);

                  sAccess = iCareUtilities.UGCToStr(ugrLoopRow, "SHARE_ACCESS");
                  switch (sAccess)
                  {
                    case "R": radReadOnly.Checked = true;
                      break;
                    case "RW": radReadWrite.Checked = true;
                      break;
                    case "I": radInactive.Checked = true;
                      break;
                  }//switch

                  // A start date equal to DateTime.MinValue is taken as no date limit; the
                  // temporary box is then cleared and the date fields reset to today.
                  if (iCareUtilities.UGCToDT(ugrLoopRow, "SHARE_START_DT") != DateTime.MinValue)
                  {
                    // MinDate is taken from the stored start date before the stored end date is
                    // assigned to the end editor.
                    udtShareStartDt.Value = iCareUtilities.UGCToDT(ugrLoopRow, "SHARE_START_DT") ;
                    udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
                    udtShareEndDt.Value = iCareUtilities.UGCToDT(ugrLoopRow, "SHARE_END_DT");
                    this.chkTemp.Checked = true;
                  }
                  else
                  {
                    this.chkTemp.Checked = false;
                    udtShareStartDt.Value = DateTime.Today;
                    udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
                    udtShareEndDt.Value = DateTime.Today;
                  }//if

                  string sShareLayouts = iCareUtilities.UGCToStr(ugrLoopRow, "SHARE_LAYOUTS");
                  if (sShareLayouts == "Y")
                  {
                    this.chkShareLayouts.Checked = true;
                  }
                  else
                    this.chkShareLayouts.Checked = false;
                  // The layout box is locked for an existing share, so ubtnEdit_Click writes back
                  // the stored Y/N value unchanged.
                  this.chkShareLayouts.Enabled = false;

                  return;
                }//if
              }//for
            }//if
          }//if
        }
        else
        {
          // IEN "0" is handled like the placeholder: every share control is disabled and reset.
          this.ubtnAdd.Enabled = false;
          this.ubtnEdit.Enabled = false;
          this.ubtnRemove.Enabled = false;
          this.radReadOnly.Enabled = false;
          this.radReadWrite.Enabled = false;
          this.radInactive.Enabled = false;
          this.radReadOnly.Checked = true;
          this.chkTemp.Enabled = false;
          this.chkTemp.Checked = false;
          udtShareStartDt.Value = DateTime.Today;
          udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
          udtShareEndDt.Value = DateTime.Today;
          this.chkShareLayouts.Enabled = false;
          this.chkShareLayouts.Checked = false;
        }//if
      }//if
    }//cboUsers_OnSelectionChangeCommitted

    /// <summary>
    /// Selects the combo item whose text exactly matches what was typed. FindStringExact ignores
    /// case and returns -1 when no item matches. A partial name therefore leaves no selection, and
    /// the share controls are disabled and reset.
    /// </summary>
    private void cboUser_TextChanged(object sender, System.EventArgs e)
    {
      ComboBox cbo = (ComboBox)sender;
      // Assigning SelectedIndex here does not raise SelectionChangeCommitted, so a typed exact
      // match does not by itself enable Add or Edit.
      cbo.SelectedIndex = cbo.FindStringExact(cbo.Text);

      if (cbo.SelectedIndex == -1)
      {
        this.ubtnAdd.Enabled = false;
        this.ubtnEdit.Enabled = false;
        this.ubtnRemove.Enabled = false;
        this.radReadOnly.Enabled = false;
        this.radReadWrite.Enabled = false;
        this.radInactive.Enabled = false;
        this.radReadOnly.Checked = true;
        this.chkTemp.Enabled = false;
        this.chkTemp.Checked = false;
        udtShareStartDt.Value = DateTime.Today;
        udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
        udtShareEndDt.Value = DateTime.Today;
        this.chkShareLayouts.Enabled = false;
        this.chkShareLayouts.Checked = false;
      }
    }//cboUser_TextChanged

    private void mnuContextEdit_Click(object sender, System.EventArgs e)
    {
      EditSelectedUser();
    }//mnuContextEdit_Click

    /// <summary>
    /// Deletes the selected grid rows, then puts the combo back on its first entry and resets the
    /// controls to defaults.
    /// </summary>
    private void mnuContextRemove_Click(object sender, System.EventArgs e)
    {
      ugdShared.DeleteSelectedRows(true);
      // The count check keeps index 0 from being set on an empty combo.
      if (cboUser.Items.Count > 0) this.cboUser.SelectedIndex = 0;
      this.ubtnAdd.Enabled = false;
      this.ubtnEdit.Enabled = false;
      this.ubtnRemove.Enabled = false;
      this.radReadOnly.Checked = true;
      this.chkTemp.Checked = false;
      udtShareStartDt.Value = DateTime.Today;
      udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
      udtShareEndDt.Value = DateTime.Today;

      panelIsShareListDirty(sender, e);
    }//mnuContextRemove_Click

    /// <summary>
    /// Refreshes the row counts in the status bar, then hands the new selection to
    /// EditSelectedUser.
    /// </summary>
    private void ugdShared_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
    {
      iCareUtilities.UpdateStatusBarRowCounts(ugdShared, ustsSharing);
      EditSelectedUser();
    }//ugdShared_AfterSelectChange

    private void ugdShared_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
    {
      iCareUtilities.UpdateStatusBarRowCounts(ugdShared, ustsSharing);
    }//ugdShared_AfterRowFilterChanged

    private void ugdShared_BindingContextChanged(object sender, System.EventArgs e)
    {
      iCareUtilities.UpdateStatusBarRowCounts(ugdShared, ustsSharing);
    }//ugdShared_BindingContextChanged

    /// <summary>
    /// Cancelling cell activation stops single cells from being entered. A click instead selects
    /// only that cell's row and makes it the pivot for range selection.
    /// </summary>
    private void ugdShared_BeforeCellActivate(object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
    {
      e.Cancel = true;
      ugdShared.Selected.Rows.Clear();
      e.Cell.Row.Selected = true;
      ((ISelectionManager)ugdShared).SetPivotItem(e.Cell.Row, false);
    }//ugdShared_BeforeCellActivate

    /// <summary>
    /// Keeps the end date from falling before the start date when the start field loses focus. For
    /// example, start 10 and end 5 gives a warning, and the end is set to 10. An empty end takes
    /// the start value, and an empty start clears the end.
    /// </summary>
    private void udtShareStartDt_Leave(object sender, System.EventArgs e)
    {
      if (udtShareStartDt.Value != null)
      {
        if (udtShareEndDt.Value != null)
        {
          DateTime sStart = Convert.ToDateTime(udtShareStartDt.Value);
          DateTime sEnd = Convert.ToDateTime(udtShareEndDt.Value);
          if (sStart > sEnd)
          {
            MessageBox.Show(this, "The share end date cannot be before the start date.",
              "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            udtShareEndDt.Value = udtShareStartDt.Value;
          }//if
        }
        else
        {
          DateTime sEndDt = Convert.ToDateTime(udtShareEndDt.Value);
          udtShareEndDt.Value = udtShareStartDt.Value;
        }//if
      }
      else
        udtShareEndDt.Value = null;
    }//udtShareStartDt_Leave

    /// <summary>
    /// Does the same check when the end field loses focus. An empty end is first filled with the
    /// start date, so it then passes the comparison. An end of 3 with a start of 7 warns and
    /// becomes 7.
    /// </summary>
    private void udtShareEndDt_Leave(object sender, System.EventArgs e)
    {
      DateTime dt;

      if (udtShareStartDt.Value != null && udtShareEndDt.Value == null)
      {
        dt = Convert.ToDateTime(udtShareEndDt.Value);
        udtShareEndDt.Value = udtShareStartDt.Value;
      }//if

      if (udtShareStartDt.Value != null && udtShareEndDt.Value != null)
      {
        dt = Convert.ToDateTime(udtShareEndDt.Value);
        DateTime sStart = Convert.ToDateTime(udtShareStartDt.Value);
        if (dt < sStart)
        {
          MessageBox.Show(this, "The share end date cannot be before the start date.",
            "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          udtShareEndDt.Value = udtShareStartDt.Value;
        }//if
      }//if
    }//udtShareEndDt_Leave

    /// <summary>
    /// Shows the nightly and at-login radios only while auto-refresh is checked, then marks the
    /// definition dirty.
    /// </summary>
    private void chkAutoRefresh_CheckedChanged(object sender, System.EventArgs e)
    {
      try
      {
        // The try/finally puts the cursor back to default even if panelIsDefDirty throws.
        Cursor.Current = Cursors.WaitCursor;

        if (chkAutoRefresh.Checked)
        {
          radRefreshNightly.Visible = true;
          radRefreshAtLogin.Visible = true;
        }//if
        else
        {
          radRefreshNightly.Visible = false;
          radRefreshAtLogin.Visible = false;
        }//if

        panelIsDefDirty(sender, e, false);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }//chkAutoRefresh_CheckedChanged

    /// <summary>
    /// Each refresh-timing radio only marks the definition dirty, with the wait cursor shown
    /// meanwhile.
    /// </summary>
    private void radRefreshNightly_CheckedChanged(object sender, System.EventArgs e)
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        panelIsDefDirty(sender, e, false);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }//radRefreshNightly_CheckedChanged

    private void radRefreshAtLogin_CheckedChanged(object sender, System.EventArgs e)
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        panelIsDefDirty(sender, e, false);
        Cursor.Current = Cursors.Default;
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }//radRefreshAtLogin_CheckedChanged

    private void radRefreshBoth_CheckedChanged(object sender, System.EventArgs e)
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        panelIsDefDirty(sender, e, false);
        Cursor.Current = Cursors.Default;
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }//radRefreshBoth_CheckedChanged

    /// <summary>
    /// Edits the patient-list layout in a DViewLayout dialog. Both flags are read before the dialog
    /// opens so that any result other than OK restores them to these values.
    /// </summary>
    private void ubtnPatListLayout_Click(object sender, System.EventArgs e)
    {
      bool bPrevPanelState = IsPanelDirty;
      bool bPrevLayoutState = Panel.IsLayoutDirty;

      DViewLayout frmViewLayout = new DViewLayout(ViewLayoutType.PatientList, Panel);
      DialogResult dlgRes = frmViewLayout.ShowDialog(this);
      switch (dlgRes)
      {
        case DialogResult.OK:

          // All three values must be non-null, or an OK result changes nothing.
          if (frmViewLayout.ColumnOrder != null && frmViewLayout.SortOrder != null && frmViewLayout.SortDirection != null)
          {
            Panel.ColumnOrder = frmViewLayout.ColumnOrder;
            Panel.SortOrder = frmViewLayout.SortOrder;
            Panel.SortDir = frmViewLayout.SortDirection;
            panelIsLayoutDirty(sender, e);

            // m_bNewColumn stays true once any layout dialog has reported a new column.
            m_bNewColumn = m_bNewColumn || frmViewLayout.NewColumn;
            // Patients are reloaded on exit if a reload was already pending or a new column
            // has been added in this or an earlier layout edit.
            m_bLoadPatientsOnExit = m_bLoadPatientsOnExit || m_bNewColumn;
          }//if

          break;

        default:
          IsPanelDirty = bPrevPanelState;
          Panel.IsLayoutDirty = bPrevLayoutState;
          break;
      }//switch

    }//ubtnPatListLayout_Click

    /// <summary>
    /// Edits the reminders layout. It touches only the reminders order fields and the reminders
    /// dirty flag, and it never schedules a patient reload.
    /// </summary>
    private void ubtnRemindersLayout_Click(object sender, System.EventArgs e)
    {
      bool bPrevPanelState = IsPanelDirty;
      bool bPrevLayoutState = Panel.IsRemindersLayoutDirty;

      DViewLayout frmViewLayout = new DViewLayout(ViewLayoutType.Reminders, Panel);
      DialogResult dlgRes = frmViewLayout.ShowDialog(this);
      switch (dlgRes)
      {
        case DialogResult.OK:

          if (frmViewLayout.ColumnOrder != null && frmViewLayout.SortOrder != null && frmViewLayout.SortDirection != null)
          {
            Panel.RemindersColumnOrder = frmViewLayout.ColumnOrder;
            Panel.RemindersSortOrder = frmViewLayout.SortOrder;
            Panel.RemindersSortDir = frmViewLayout.SortDirection;
            panelIsRemindersDirty(sender, e);
          }//if

          break;

        default:
          IsPanelDirty = bPrevPanelState;
          Panel.IsRemindersLayoutDirty = bPrevLayoutState;
          break;
      }//switch
    }//ubtnRemindersLayout_Click

    /// <summary>
    /// Edits the national performance layout, copying its orders into the GPRA fields of Panel on
    /// OK.
    /// </summary>
    private void ubtnNatlPerfLayout_Click(object sender, System.EventArgs e)
    {
      bool bPrevPanelState = IsPanelDirty;
      bool bPrevLayoutState = Panel.IsGPRALayoutDirty;

      DViewLayout frmViewLayout = new DViewLayout(ViewLayoutType.GPRA, Panel);
      DialogResult dlgRes = frmViewLayout.ShowDialog(this);
      switch (dlgRes)
      {
        case DialogResult.OK:

          if (frmViewLayout.ColumnOrder != null && frmViewLayout.SortOrder != null && frmViewLayout.SortDirection != null)
          {
            Panel.GPRAColumnOrder = frmViewLayout.ColumnOrder;
            Panel.GPRASortOrder = frmViewLayout.SortOrder;
            Panel.GPRASortDir = frmViewLayout.SortDirection;
            panelIsGPRADirty(sender, e);
          }//if
          break;

        default:
          IsPanelDirty = bPrevPanelState;
          Panel.IsGPRALayoutDirty = bPrevLayoutState;
          break;
      }//switch

    }//ubtnNatlPerfLayout_Click

    /// <summary>
    /// Opens the HMS register layout dialog. On OK it marks the layout dirty and may schedule a
    /// patient reload, but it copies no column or sort order into Panel here.
    /// </summary>
    private void ubtnHIVAIDSLayout_Click(object sender, System.EventArgs e)
    {
      bool bPrevPanelState = IsPanelDirty;
      bool bPrevLayoutState = Panel.IsLayoutDirty;

      DViewLayout frmViewLayout = new DViewLayout(ViewLayoutType.HMSRegister, Panel);
      DialogResult dlgRes = frmViewLayout.ShowDialog(this);
      switch (dlgRes)
      {
        case DialogResult.OK:

          if (frmViewLayout.ColumnOrder != null && frmViewLayout.SortOrder != null && frmViewLayout.SortDirection != null)
          {
            panelIsLayoutDirty(sender, e);

            m_bNewColumn = m_bNewColumn || frmViewLayout.NewColumn;
            m_bLoadPatientsOnExit = m_bLoadPatientsOnExit || m_bNewColumn;
          }//if

          break;

        default:
          IsPanelDirty = bPrevPanelState;
          Panel.IsLayoutDirty = bPrevLayoutState;
          break;
      }//switch

    }//ubtnHIVAIDSLayout_Click

    /// <summary>
    /// Opens the panel-creation topic in the help file named by hlpPanelDef. Handled is set so the
    /// help request is not passed on to the parent.
    /// </summary>
    private void DPanelDef_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      Help.ShowHelp(this, hlpPanelDef.HelpNamespace, "Creating_Patient_Panels.htm");
      hlpevent.Handled = true;
    }//DPanelDef_HelpRequested

    /// <summary>
    /// Opens the asthma layout dialog. On OK it marks the layout dirty and may schedule a patient
    /// reload, without copying orders into Panel here.
    /// </summary>
    private void ubtnAsthmaLayout_Click(object sender, System.EventArgs e)
    {
      bool bPrevPanelState = IsPanelDirty;
      bool bPrevLayoutState = Panel.IsLayoutDirty;

      DViewLayout frmViewLayout = new DViewLayout(ViewLayoutType.Asthma, Panel);
      DialogResult dlgRes = frmViewLayout.ShowDialog(this);
      switch (dlgRes)
      {
        case DialogResult.OK:

          if (frmViewLayout.ColumnOrder != null && frmViewLayout.SortOrder != null && frmViewLayout.SortDirection != null)
          {
            panelIsLayoutDirty(sender, e);

            m_bNewColumn = m_bNewColumn || frmViewLayout.NewColumn;
            m_bLoadPatientsOnExit = m_bLoadPatientsOnExit || m_bNewColumn;
          }//if

          break;

        default:
          IsPanelDirty = bPrevPanelState;
          Panel.IsLayoutDirty = bPrevLayoutState;
          break;
      }//switch

    }//ubtnAsthmaLayout_Click
  }//end of DPanelDef class
}//end of GalvoZa.iCare namespace
