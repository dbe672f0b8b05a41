using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;


// This class "manages" a set of patients to show a single view (common etc) on.  A "panel" can be a cliniic, policlinic etc.;
namespace GalvoZa.iCare
{
  public partial class DPanelView : System.Windows.Forms.Form
  {
      #region Patient List Tab
      // This function opens all selected Patients.  This exists in addition to the
      // existing mechanism for opening Patients to afford consistency in the user experience.
      private void OpenSelectedGPRAPatients()
      {
          // Open selected Patient(s) if clearances are passed
          UltraGridRow ugrRow;

          foreach (UltraGridRow ugrRow_loopVariable in ugdGPRA.Selected.Rows)
          {
              ugrRow = ugrRow_loopVariable;
              int iDFN = iCareUtilities.UGCToInt(ugrRow, "DFN");
              string sOpenInTab = String.Empty;

              // Do sensitive clearance check
              if (iCareUtilities.UGCToStr(ugrRow, "SENS_FLAG") == "Y")
              {
                  // A failed sensitive-record check skips only this row. The other selected rows
                  // are still processed.
                  if (!iCareUtilities.SensitivePatientCheck(iDFN, iCareUtilities.UGCToStr(ugrRow, "PN"), iCareUtilities.UGCToStr(ugrRow, "HRN")))
                  {
                      continue;
                  }
              }

              // Determine if the Patient was right clicked on a specified column
              UIElement oUIElement = ugdGPRA.DisplayLayout.UIElement.ElementFromPoint(ugdGPRA.PointToClient(new Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y)));
              if (oUIElement != null)
              {
                  UltraGridColumn oUltraGridColumn = (UltraGridColumn)oUIElement.GetContext(typeof(UltraGridColumn), true);
                  if (oUltraGridColumn != null)
                  {
                      // Set the tab to open (if necessary)
                      if (oUltraGridColumn.Key == "GPRM") sOpenInTab = "Patient GPRA";
                  }
              }

              // Error if max exceeded
              if (iCareDocumentManager.Current.Patient_views.Count >= 10)
              {
                  // The cap is checked for each row, before the already-open lookup. Patients
                  // opened earlier in the same loop stay open. Once 10 views exist, the method
                  // stops even for a patient whose view is already open.
                  System.Windows.Forms.MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
                  return;
              }

              // Verify no PatientView with DFN already open
              DPatientView oPatientView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);

              // If not already open, create the document and open it;
              // else use existing document;
              if (oPatientView == null)
              {
                  PtDocument oPatDoc = new PtDocument(iDFN);
                  oPatDoc.PatientName = iCareUtilities.UGCToStr(ugrRow, "PN");
                  oPatDoc.HRN = iCareUtilities.UGCToStr(ugrRow, "HRN");
                  if (sOpenInTab == String.Empty)
                  {
                      oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, false);
                  }
                  else
                  {
                      oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, sOpenInTab, false);
                  }
                // Show the patient view
                oPatientView.InitializeForm();
              }
              else
              {
                  if (sOpenInTab != String.Empty)
                  {
                      // Tabs is indexed by key, so the key must match a tab that exists on
                      // DPatientView.
                      oPatientView.utcPatientView.Tabs[sOpenInTab].Selected = true;
                  }
                  oPatientView.Activate();
              }
          }
      }

    // This function opens all selected Patients.  This exists in addition to the
    // existing mechanism for opening Patients to afford consistency in the user experience.
    private void OpenSelectedRemindersPatients()
    {
      // Open selected Patient(s) if clearances are passed
      UltraGridRow ugrRow;

      foreach (UltraGridRow ugrRow_loopVariable in ugdReminders.Selected.Rows)
      {
        ugrRow = ugrRow_loopVariable;
        int iDFN = iCareUtilities.UGCToInt(ugrRow, "DFN");
        // Rows from the Reminders grid always open on, or switch to, the "Reminders" tab, so the
        // empty-tab branches below never run here.
        string sOpenInTab = "Reminders";

        // Do sensitive clearance check
        if (iCareUtilities.UGCToStr(ugrRow, "SENS_FLAG") == "Y")
        {
          if (!iCareUtilities.SensitivePatientCheck(iDFN, iCareUtilities.UGCToStr(ugrRow, "PN"), iCareUtilities.UGCToStr(ugrRow, "HRN")))
          {
            continue;
          }
        }
        
        // Error if max exceeded
        if (iCareDocumentManager.Current.Patient_views.Count >= 10)
        {
          System.Windows.Forms.MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
          return;
        }

        // Verify no PatientView with DFN already open
        DPatientView oPatientView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);

        // If not already open, create the document and open it;
        // else use existing document;
        if (oPatientView == null)
        {
          PtDocument oPatDoc = new PtDocument(iDFN);
          oPatDoc.PatientName = iCareUtilities.UGCToStr(ugrRow, "PN");
          oPatDoc.HRN = iCareUtilities.UGCToStr(ugrRow, "HRN");
          if (sOpenInTab == String.Empty)
          {
            oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, false);
          }
          else
          {
            oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, sOpenInTab, false);
          }
          // Show the patient view
          oPatientView.InitializeForm();
        }
        else
        {
          if (sOpenInTab != String.Empty)
          {
            oPatientView.utcPatientView.Tabs[sOpenInTab].Selected = true;
          }
          oPatientView.Activate();
        }
      }
    }

    // This function opens all selected Patients.  This exists in addition to the
    // existing mechanism for opening Patients to afford consistency in the user experience.
    private void OpenSelectedMyMeasuresPatients()
    {
      // Open selected Patient(s) if clearances are passed
      UltraGridRow ugrRow;

      foreach (UltraGridRow ugrRow_loopVariable in ugdMyMeasures.Selected.Rows)
      {
        ugrRow = ugrRow_loopVariable;
        int iDFN = iCareUtilities.UGCToInt(ugrRow, "DFN");
        // This grid has no column-specific target, so patients always open in the default view.
        string sOpenInTab = String.Empty;

        // Do sensitive clearance check
        if (iCareUtilities.UGCToStr(ugrRow, "SENS_FLAG") == "Y")
        {
          if (!iCareUtilities.SensitivePatientCheck(iDFN, iCareUtilities.UGCToStr(ugrRow, "PN"), iCareUtilities.UGCToStr(ugrRow, "HRN")))
          {
            continue;
          }
        }
        
        // Error if max exceeded
        if (iCareDocumentManager.Current.Patient_views.Count >= 10)
        {
          System.Windows.Forms.MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
          return;
        }

          // Verify no PatientView with DFN already open
          DPatientView oPatientView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);

          // If not already open, create the document and open it;
          // else use existing document;
          if (oPatientView == null)
          {
              PtDocument oPatDoc = new PtDocument(iDFN);
              oPatDoc.PatientName = iCareUtilities.UGCToStr(ugrRow, "PN");
              oPatDoc.HRN = iCareUtilities.UGCToStr(ugrRow, "HRN");
              if (sOpenInTab == String.Empty)
              {
                  oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, false);
              }
              else
              {
                  oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, sOpenInTab, false);
              }
              // Show the patient view
              oPatientView.InitializeForm();
          }
          else
          {
              if (sOpenInTab != String.Empty)
              {
                  oPatientView.utcPatientView.Tabs[sOpenInTab].Selected = true;
              }
              oPatientView.Activate();
          }
      }
    }

      // This function opens all selected Patients.  This exists in addition to the
      // existing mechanism for opening Patients to afford consistency in the user experience.
      private void OpenSelectedDxTagsPatients()
      {
          // Open selected Patient(s) if clearances are passed
          UltraGridRow ugrRow;

          foreach (UltraGridRow ugrRow_loopVariable in ugdDiagnosticTags.Selected.Rows)
          {
              ugrRow = ugrRow_loopVariable;
              int iDFN = iCareUtilities.UGCToInt(ugrRow, "DFN");
              // Rows from the Diagnostic Tags grid always open on the "Diagnostic Tags" tab.
              string sOpenInTab = "Diagnostic Tags";

              // Do sensitive clearance check
              if (iCareUtilities.UGCToStr(ugrRow, "SENS_FLAG") == "Y")
              {
                  if (!iCareUtilities.SensitivePatientCheck(iDFN, iCareUtilities.UGCToStr(ugrRow, "PATIENT_NAME"), iCareUtilities.UGCToStr(ugrRow, "HRN")))
                  {
                      continue;
                  }
              }

              // Error if max exceeded
              if (iCareDocumentManager.Current.Patient_views.Count >= 10)
              {
                  System.Windows.Forms.MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
                  return;
              }

              // Verify no PatientView with DFN already open
              DPatientView oPatientView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);

              // If not already open, create the document and open it;
              // else use existing document;
              if (oPatientView == null)
              {
                  PtDocument oPatDoc = new PtDocument(iDFN);
                  // This grid has no PN column, so the name comes from PATIENT_NAME.
                  oPatDoc.PatientName = iCareUtilities.UGCToStr(ugrRow, "PATIENT_NAME");  // Dx tag list uses different field name
                  oPatDoc.HRN = iCareUtilities.UGCToStr(ugrRow, "HRN");
                  if (sOpenInTab == String.Empty)
                  {
                      oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, false);
                  }
                  else
                  {
                      oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, sOpenInTab, false);
                  }
                  // Show the patient view
                  oPatientView.InitializeForm();
              }
              else
              {
                  if (sOpenInTab != String.Empty)
                  {
                      oPatientView.utcPatientView.Tabs[sOpenInTab].Selected = true;
                  }
                  oPatientView.Activate();
              }
          }
      }
    #endregion

    #region Register Tab

    // This function opens the active Patient.  This exists in addition to the
    // existing mechanism for opening Patients to afford consistency in the user experience.
    private void OpenSelectedRegisterPatients()
    {
      // Open selected Patient(s) if clearances are passed
      // Get the "active" row (in case multiple selections were made... we only want to open one);
      UltraGridRow ugrRow = ugdRegisterMain.ActiveRow;
      int iDFN = iCareUtilities.UGCToInt(ugrRow, "DFN");
      string sOpenInTab = "Registers";

      // Do sensitive clearance check
      if (iCareUtilities.UGCToStr(ugrRow, "SENS_FLAG") == "Y")
      {
        if (!iCareUtilities.SensitivePatientCheck(iDFN, iCareUtilities.UGCToStr(ugrRow, "PN"), iCareUtilities.UGCToStr(ugrRow, "HRN")))
        {
          return;
        }
      }
      
      // Error if max exceeded
      if (iCareDocumentManager.Current.Patient_views.Count >= 10)
      {
        System.Windows.Forms.MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
        return;
      }

      // Verify no PatientView with DFN already open
      DPatientView oPatientView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);

      // If not already open, create the document and open it;
      // else use existing document;
      if (oPatientView == null)
      {
        PtDocument oPatDoc = new PtDocument(iDFN);
        oPatDoc.PatientName = iCareUtilities.UGCToStr(ugrRow, "PN");
        oPatDoc.HRN = iCareUtilities.UGCToStr(ugrRow, "HRN");
        if (sOpenInTab == String.Empty)
        {
          oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, false);
        }
        else
        {
          oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, sOpenInTab, false);
        }

        // Show the patient view
        oPatientView.InitializeForm();
      }
      else
      {
        if (sOpenInTab != String.Empty)
        {
          oPatientView.utcPatientView.Tabs[sOpenInTab].Selected = true;
        }
        oPatientView.Activate();
      }
    }

    // This function opens all selected Patients.  This exists in addition to the
    // existing mechanism for opening Patients to afford consistency in the user experience.
    private void OpenSelectedRegisterRemindersPatients()
    {
      // Open selected Patient(s) if clearances are passed
      UltraGridRow ugrRow;

      foreach (UltraGridRow ugrRow_loopVariable in ugdRegisterReminders.Selected.Rows)
      {
        ugrRow = ugrRow_loopVariable;
        int iDFN = iCareUtilities.UGCToInt(ugrRow, "DFN");
        // Register reminder rows open on the same "Registers" tab as the main register grid.
        string sOpenInTab = "Registers";

        // Do sensitive clearance check
        if (iCareUtilities.UGCToStr(ugrRow, "SENS_FLAG") == "Y")
        {
          if (!iCareUtilities.SensitivePatientCheck(iDFN, iCareUtilities.UGCToStr(ugrRow, "PN"), iCareUtilities.UGCToStr(ugrRow, "HRN")))
          {
            continue;
          }
        }
        
        // Error if max exceeded
        if (iCareDocumentManager.Current.Patient_views.Count >= 10)
        {
          System.Windows.Forms.MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
          return;
        }

        // Verify no PatientView with DFN already open
        DPatientView oPatientView = iCareDocumentManager.Current.GetPatientViewByDFN(iDFN);

        // If not already open, create the document and open it;
        // else use existing document;
        if (oPatientView == null)
        {
          PtDocument oPatDoc = new PtDocument(iDFN);
          oPatDoc.PatientName = iCareUtilities.UGCToStr(ugrRow, "PN");
          oPatDoc.HRN = iCareUtilities.UGCToStr(ugrRow, "HRN");
          if (sOpenInTab == String.Empty)
          {
            oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, false);
          }
          else
          {
            oPatientView = new DPatientView(iCareDocumentManager.Current, oPatDoc, sOpenInTab, false);
          }
          // Show the patient view
          oPatientView.InitializeForm();
        }
        else
        {
          if (sOpenInTab != String.Empty)
          {
            oPatientView.utcPatientView.Tabs[sOpenInTab].Selected = true;
          }
          oPatientView.Activate();
        }
      }
    }
    #endregion

    #region Panel editing

    /// <summary>
    /// Lets the user pick patients in a dialog and passes their DFNs to the add routine. Cancelling
    /// the dialog or choosing nobody changes nothing.
    /// </summary>
    public void AddSelectedPatients()
    {
        DSelectPatient dlg = new DSelectPatient("", this);
        if (dlg.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        ArrayList alDfnList = dlg.DFNs;

        // If no patients were selected, just return
        if (alDfnList.Count == 0)
        {
            return;
        }

        // Process the patients
        ProcessPatientsSelectedForAdd(alDfnList);

    }

    /// <summary>
    /// Add Patients to the Panel Patient List datatable.
    /// </summary>
    /// <param name="iDFNs">List of patient DFNs to be added.</param>
    public void ProcessPatientsSelectedForAdd(ArrayList iDFNs)
    {
        try
        {
            // First check if any of the patients already exist in the datatable

            bool bDupes = false;
            int dfns = 0;
            for (; dfns < iDFNs.Count; dfns++)
            {
                // Check for the patient for existance
                DataRow oExistingPatRow = Panel.PatientList.Rows.Find(iDFNs[dfns]);
                if (oExistingPatRow != null)
                {
                    // If Hide_manual is R, then turn it back to A, else warn about a dupe
                    if (iCareUtilities.RowToValStr(oExistingPatRow, "HIDE_MANUAL") == "R")
                    {
                        // set the patient to be added.  Since we cannot know if the patient was
                        // shown before, set it to be added.
                        oExistingPatRow.BeginEdit();
                        // Set the flags here by column name to avoid nulls in these columns.
                        if (Panel.PatientList.Columns.IndexOf("MFLG") != -1  ) oExistingPatRow["MFLG"] = "A";
                        // MFLG and PADD may not exist in this table, so each one is written only
                        // if its column is there. HIDE_MANUAL is assumed to always exist.
                        if (Panel.PatientList.Columns.IndexOf("PADD") != -1) oExistingPatRow["PADD"] = iCareUtilities.GetServerDateTime(); // Field not populated by panel list parser
                        oExistingPatRow["HIDE_MANUAL"] = "A"; // This field calculated back/locally in panel list parser, so we need to set directly also via this call;
                        oExistingPatRow.EndEdit();
                        Panel.IsPatListDirty = true;
                        ResetNonPatientListTabs();
                    }
                    else
                    {
                        // The scan stops at the first true duplicate. Any "R" rows after it are
                        // revived later in the server-row loop instead.
                        bDupes = true;
                        break;
                    }
                }
            }

            // if so, either warn (if one patient) or confirm to continue
            if (bDupes)
            {
                // With one requested patient, a duplicate means nothing is left to add, so the
                // user is told and nothing is changed.
                if (iDFNs.Count == 1)
                {
                    System.Windows.Forms.MessageBox.Show("The patient that was selected already exists in this panel.  To avoid duplicate patients in the panel, this patient will not be added.", "Duplicate patient", MessageBoxButtons.OK);
                    return;
                }

                if (System.Windows.Forms.MessageBox.Show("One or more of the patients being added already exist in this panel.  If you choose to continue those patients will be skipped to avoid duplicate patients within the panel. \n\nWould you like to continue adding the other selected patients?", "Duplicate patients", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Batches of more than 5 patients show a wait box and cursor before the server call.
            // The explicit Refresh, Update and this.Update paint it now, because the UI thread is
            // about to block.
            if (iDFNs.Count > 5)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Show a message box about how long this is going to take
                dmb = new DMsgBox("Adding " + iDFNs.Count.ToString() + " patients...\n\nPlease wait...");
                dmb.Show();
                dmb.Refresh();
                dmb.Update();
                this.Update();
            }

            // Build a string of the separated DFNs
            string sDFNList = string.Empty;
            dfns = 0;
            for (; dfns < iDFNs.Count; dfns++)
            {
                if (sDFNList == String.Empty)
                {
                    sDFNList = iDFNs[dfns].ToString();
                }
                else
                {
                    // DFNs are joined with the 0x1C character. For example, DFNs 12, 34 and 56
                    // become "12", 0x1C, "34", 0x1C, "56", with no leading or trailing separator.
                    sDFNList = sDFNList + '\x1c'.ToString() + iDFNs[dfns].ToString();
                }
            }
            //BQI GET PATIENT LIST BY DFN^owner^Panel Ien^DFNs
            string sTCmd = "BQI GET PATIENT LIST BY DFN^" + Panel.Owner.ToString();
            sTCmd = sTCmd + "^" + Panel.PanelIEN.ToString();
            // The command takes caret-separated pieces: name, owner, panel IEN, then the
            // 0x1C-joined DFN list. None of those values may contain "^".
            sTCmd = sTCmd + "^" + sDFNList;

            // The server returns one "Patient" row per DFN it resolves. DFNs it does not return
            // are not added.
            DataTable dtTemp = DocManager.RPMSDataTable(sTCmd, "Patient");

            // If not already exist, add to the datatable.  If already exists and HideManual is "R" clear to "A".
            foreach (DataRow row in dtTemp.Rows)
            {
                // A second existence check is needed because phase one may have stopped early.
                // Rows revived in phase one now read "A", so they fall through both branches and
                // are not imported twice.
                DataRow oExistingPatRow = Panel.PatientList.Rows.Find(iCareUtilities.RowToValStr(row,"DFN")); 
                if (oExistingPatRow == null)
                {
                    // The flags are set on the server row before ImportRow, so the copy placed in
                    // PatientList already carries them.
                    if (Panel.PatientList.Columns.IndexOf("MFLG") != -1) row["MFLG"] = "A";
                    if (Panel.PatientList.Columns.IndexOf("PADD") != -1) row["PADD"] = iCareUtilities.GetServerDateTime(); // Field not populated by panel list parser
                    row["HIDE_MANUAL"] = "A";
                    Panel.PatientList.ImportRow(row);
                    Panel.IsPatListDirty = true;
                    ResetNonPatientListTabs();
                }
                else if (iCareUtilities.RowToValStr(oExistingPatRow, "HIDE_MANUAL") == "R")
                {
                    // set the patient to be added.  Since we cannot know if the patient was
                    // shown before, set it to be added.
                    oExistingPatRow.BeginEdit();
                    // Set the flags here by column name to avoid nulls in these columns.
                    if (Panel.PatientList.Columns.IndexOf("MFLG") != -1) oExistingPatRow["MFLG"] = "A";
                    if (Panel.PatientList.Columns.IndexOf("PADD") != -1) oExistingPatRow["PADD"] = iCareUtilities.GetServerDateTime(); // Field not populated by panel list parser
                    oExistingPatRow["HIDE_MANUAL"] = "A"; // This field calculated back/locally in panel list parser, so we need to set directly also via this call;
                    oExistingPatRow.EndEdit();
                    Panel.IsPatListDirty = true;
                    ResetNonPatientListTabs();
                }
            }

            // Clear the active selected rows before the refresh, because we are going to reselect them. 
			// Do not change, because the selection will highlight (briefly) prior to the selection clearing.
            this.ugdPatients.Selected.Rows.Clear();

            // Suspend layout during re-selection
            this.ugdPatients.SuspendLayout();
            // Reset the ultragrid selected rows for just added patients
            foreach (UltraGridRow row in this.ugdPatients.Rows)
            {
                // Each grid row is compared, as a string, against every requested DFN. The row
                // matching the last DFN in the list also becomes the active row.
                for (dfns = 0; dfns < iDFNs.Count; dfns++)
                {
                    if (iDFNs[dfns].ToString() == iCareUtilities.UGCToStr(row, "DFN"))
                    {
                        row.Selected = true;
                        if (dfns == (iDFNs.Count - 1))
                        {
                            row.Activated = true;
                            // Use the ISelectionManager interface to scroll to the row 
                            ISelectionManager manager = (ISelectionManager)this.ugdPatients;
                            // SetPivotItem makes this row the selection anchor and scrolls the
                            // grid to it.
                            manager.SetPivotItem(row, false);

                        }
                        break;
                    }
                }
            }
            // Sort control to show any patient timestamp adds
            this.ugdPatients.Rows.Band.SortedColumns.RefreshSort(false);
            // Resume Layout after re-selection
            this.ugdPatients.ResumeLayout();
            if (dmb != null)
            {
                dmb.Dispose();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // Update the label showing the patient counts
            iCareUtilities.UpdateStatusBarRowCounts(ugdPatients, ustsPanelView);
            // The total counts grid rows, which follow PatientList through its binding.
            lblTotalPatients.Text = "Total Patients = " + ugdPatients.Rows.Count.ToString(iCareUtilities.IntegerDispFormat());
            Panel.TotalPatients = ugdPatients.Rows.Count;
        }
        finally
        {
            // The finally block resets the wait box and cursor even when the server call or the
            // grid update throws.
            if (dmb != null)
            {
                dmb.Dispose();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

   
    }

    /// <summary>
    /// Remove the selected patients from the patient list datatable
    /// </summary>
    public void RemoveSelectedPatients(bool bConfirm)
    {
        // Cut/Remove option only valid in Write mode
        if (!(((ButtonTool)utbmPanelView.Tools["Remove Patient"]).SharedProps.Visible)) return;

        // Count the rows that are to be removed.
        int iRows = ugdPatients.Selected.Rows.Count;
        // With no rows selected there is nothing to remove, no prompt is shown and the counts stay
        // as they are.
        if (iRows > 0)
        {
            if (bConfirm)
            {
                if (MessageBox.Show("Are you sure you want to remove " + iRows.ToString() + " selected patient(s)?", "Confirm patient remove", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Remove the selected rows and refresh the active panel list
            ProcessPatientsSelectedForRemove();

            // Update the label showing the patient counts
            iCareUtilities.UpdateStatusBarRowCounts(ugdPatients, ustsPanelView);
            lblTotalPatients.Text = "Total Patients = " + ugdPatients.Rows.Count.ToString(iCareUtilities.IntegerDispFormat());
            Panel.TotalPatients = ugdPatients.Rows.Count;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        }
    }

    /// <summary>
    /// Remove the selected patients from the patient datatable and lower tabs.
    /// </summary>
    public void ProcessPatientsSelectedForRemove()
    {
        //  Fill a temp datatable with the rows that are to be removed.
        DataTable removedRows = new DataTable();
        // Clone copies only the schema. The selected rows are copied out now because the grid
        // selection is cleared and replaced further down.
        removedRows = Panel.PatientList.Clone();

        // Populate the clone
        for (int i = 0; i < ugdPatients.Selected.Rows.Count; i++)
        {
          
            // Using a dataview to insure proper cast occurs
            removedRows.ImportRow(((DataRowView)ugdPatients.Selected.Rows[i].ListObject).Row);
        }

        // Need to determine the row to select after removal.  If we were not the after the last 
        // unselect row, we keep that row, otherwise we look for the first previous unselected row.
        UltraGridRow loutLoopRow = ugdPatients.Selected.Rows[ugdPatients.Selected.Rows.Count - 1];
        bool bFoundNext = false;
        bool bFoundPrevious = false;
        UltraGridRow nearestRow = null;
        // The loop ends on either the first unselected sibling or on running out of siblings.
        do
        {
            nearestRow = loutLoopRow.GetSibling(SiblingRow.Next);
            if (nearestRow != null && !nearestRow.Selected)
                bFoundNext = true;
            else if (nearestRow == null)
                bFoundPrevious = true;
            loutLoopRow = nearestRow;
        } while (!bFoundNext && !bFoundPrevious);
        
        // If we need to move up, instead of down, we reverse the loop criteria
        if (bFoundPrevious)
        {
            // bFoundNext is still false here, so the backward loop again stops on the first
            // unselected row or on null.
            bFoundPrevious = false;
            loutLoopRow = ugdPatients.Selected.Rows[ugdPatients.Selected.Rows.Count - 1];
            do
            {
                nearestRow = loutLoopRow.GetSibling(SiblingRow.Previous);
                if (nearestRow != null && !nearestRow.Selected)
                    bFoundNext = true;
                else if (nearestRow == null)
                    bFoundPrevious = true;
                loutLoopRow = nearestRow;
            } while (!bFoundNext && !bFoundPrevious);
        }
        // Clear the active selected rows before the refresh, because we are going to reselect after a move
        // Do not change, because the selection will highlight (briefly) prior to the selection clearing.
        this.ugdPatients.Selected.Rows.Clear();

        // Set the active row to the row closest to our last selected row
        if (nearestRow != null)
        {
            nearestRow.Selected = true;
            nearestRow.Activate();
            ISelectionManager manager = (ISelectionManager)this.ugdPatients;
            // The remaining neighbour becomes the anchor and is scrolled into view before the
            // removed rows change.
            manager.SetPivotItem(nearestRow, false);

        }


        for (int i = 0; i < removedRows.Rows.Count; i++)
        {
            DataRow oRow = removedRows.Rows[i];
            // The cast requires DFN to be stored as Int32 in PatientList.
            Int32 iDfn = (Int32)oRow["DFN"];
            // Need to find the equivalent actual rows and delete them;
            DataRow dRow = Panel.PatientList.Rows.Find(iDfn);
            if (dRow != null)
            {
                // Rows are not deleted. They are flagged "R" so that a later add or paste can find
                // and revive them by key.
                dRow.BeginEdit();
                // Set the flags here by column name to avoid nulls in these columns.
                if (Panel.PatientList.Columns.IndexOf("MFLG") != -1) dRow["MFLG"] = "R";
                dRow["HIDE_MANUAL"] = "R"; // This field calculated back/locally in panel list parser, so we need to set directly also via this call;
                dRow.EndEdit();
                Panel.IsPatListDirty = true;
                ResetNonPatientListTabs();
            }
        }
    }
    #endregion

    #region Copy/Cut/Paste
    /// <summary>
    /// Copy the selected patients to the clipboard for later "paste" functions.
    /// </summary>
    /// <param name="ugdCopySource">UltraGrid on which the selected patients need to be identified.</param>
    public void CopySelectedPatientsToClipboard(UltraGrid ugdCopySource)
    {
        // Stores the DFNs of the selected rows from any grid under the private clipboard format
        // "PatientDFNList", as an ArrayList of strings. Only PastePatientsFromClipboard reads it
        // back.
        try
        {
            if (ugdCopySource.Selected.Rows.Count > 0)
            {
                // Convert the selected Data from the selected UltraGrid to an Arraylist
                ArrayList dfns = new ArrayList();
                foreach (UltraGridRow row in ugdCopySource.Selected.Rows)
                {
                    dfns.Add(iCareUtilities.UGCToStr(row, "DFN"));
                }

                // Define the data format type we will use on the clipboard
                DataFormats.Format format = DataFormats.GetFormat("PatientDFNList");
                // Clear the clipboard
                Clipboard.Clear();
                // Define our data
                IDataObject myData = new DataObject();
                // Attach data in our format to the data object
                myData.SetData(format.Name, false, dfns);
                // Push the data to the clipboard
                Clipboard.SetDataObject(myData, false);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, "There was a problem copying patients to the clipboard.  Operation cancelled.\n\n" + ex.Message, "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // The user is warned, and the exception is then rethrown to the caller.
            throw;
        }
    }

    /// <summary>
    /// Call backend to retrieve a datatable using selected data
    /// stored in the clipboard and add them to the patient
    /// list datatable
    /// </summary>
    private void PastePatientsFromClipboard()
    {
        // Compile list of DFNs from clipboard
        ArrayList alDfnList = new ArrayList();
        try
        {
            System.Windows.Forms.IDataObject oClipboardData = Clipboard.GetDataObject();
            // Clipboard content in any other format leaves the list empty, which leads to the
            // "nothing to paste" message.
            if (oClipboardData.GetDataPresent("PatientDFNList", false))
            {
                alDfnList = (ArrayList)oClipboardData.GetData("PatientDFNList", false);
            }
            if (alDfnList.Count == 0)
            {
                MessageBox.Show(this, "There were not any patients found to paste, please copy patients using \"Copy Patient(s)\" or \"Cut Patient(s)\" first.", "RPMS iCare - Unable to find patients to paste", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // First check if any of the patients already exist in the datatable
            bool bDupes = false;
            int dfns = 0;
            // This follows the same two-phase rule as ProcessPatientsSelectedForAdd: removed rows
            // are revived in place, and the first real duplicate stops the scan.
            for (; dfns < alDfnList.Count; dfns++)
            {
                // Check for the patient for existance
                DataRow oExistingPatRow = Panel.PatientList.Rows.Find(alDfnList[dfns]);
                if (oExistingPatRow != null)
                {
                    // If Hide_manual is R, then turn it back to A, else warn about a dupe
                    if (iCareUtilities.RowToValStr(oExistingPatRow, "HIDE_MANUAL") == "R")
                    {
                        // set the patient to be added.  Since we cannot know if the patient was
                        // shown before, set it to be added.
                        // Set the flags here by column name to avoid nulls in these columns.
                        if (Panel.PatientList.Columns.IndexOf("MFLG") != -1) oExistingPatRow["MFLG"] = "A";
                        if (Panel.PatientList.Columns.IndexOf("PADD") != -1) oExistingPatRow["PADD"] = iCareUtilities.GetServerDateTime(); // Field not populated by panel list parser
                        oExistingPatRow["HIDE_MANUAL"] = "A"; // This field calculated back/locally in panel list parser, so we need to set directly also via this call;
                        Panel.IsPatListDirty = true;
                        ResetNonPatientListTabs();
                    }
                    else
                    {
                        bDupes = true;
                        break;
                    }
                }
            }

            // if so, either warn (if one patient) or confirm to continue
            if (bDupes)
            {
                // With a single pasted patient that is already present, there is nothing to do, so
                // the paste ends here.
                if (alDfnList.Count == 1)
                {
                    MessageBox.Show("The patient that is being pasted already exists in this panel.  To avoid duplicate patients in the panel, this patient will not be pasted.", "Duplicate patient", MessageBoxButtons.OK);
                    return;
                }
                else
                {
                    if (MessageBox.Show("One or more of the patients being pasted already exist in this panel.  If you choose to continue those patients will be skipped to avoid duplicate patients within the panel. \n\nWould you like to continue pasting the other patients?", "Duplicate patients", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }

            // As with adding, only batches of more than 5 patients get the wait box.
            if (alDfnList.Count > 5)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Show a message box about how long this is going to take
                dmb = new DMsgBox("Pasting " + alDfnList.Count.ToString() + " patients...\n\nPlease wait...");
                dmb.Show();
                dmb.Refresh();
                dmb.Update();
                this.Update();
            }

            // Build a string of the separated DFNs
            string sDFNList = string.Empty;
            dfns = 0;
            for (; dfns < alDfnList.Count; dfns++)
            {
                if (sDFNList == String.Empty)
                {
                    sDFNList = alDfnList[dfns].ToString();
                }
                else
                {
                    // The pasted DFNs are joined with the same 0x1C separator, in the same order
                    // as on the clipboard.
                    sDFNList = sDFNList + '\x1c'.ToString() + alDfnList[dfns].ToString();
                }
            }
            //BQI GET PATIENT LIST BY DFN^owner^Panel Ien^DFNs
            string sTCmd = "BQI GET PATIENT LIST BY DFN^" + Panel.Owner.ToString();
            sTCmd = sTCmd + "^" + Panel.PanelIEN.ToString();
            sTCmd = sTCmd + "^" + sDFNList;

            // Only the DFNs the server returns are imported. Rows revived above are matched here
            // but left unchanged, because they no longer read "R".
            DataTable dtTemp = DocManager.RPMSDataTable(sTCmd, "Patient");

            // If not already exist, add to the datatable.  If already exists and HideManual is "R" clear to "A".
            foreach (DataRow row in dtTemp.Rows)
            {
                // Check for the patient for existance
                DataRow oExistingPatRow = Panel.PatientList.Rows.Find(iCareUtilities.RowToValStr(row, "DFN"));
                if (oExistingPatRow == null)
                {
                    if (Panel.PatientList.Columns.IndexOf("MFLG") != -1) row["MFLG"] = "A";
                    if (Panel.PatientList.Columns.IndexOf("PADD") != -1) row["PADD"] = iCareUtilities.GetServerDateTime(); // Field not populated by panel list parser
                    row["HIDE_MANUAL"] = "A";
                    Panel.PatientList.ImportRow(row);
                    Panel.IsPatListDirty = true;
                    ResetNonPatientListTabs();
                }
                else if (iCareUtilities.RowToValStr(oExistingPatRow, "HIDE_MANUAL") == "R")
                {
                    // set the patient to be added.  Since we cannot know if the patient was
                    // shown before, set it to be added.
                    oExistingPatRow.BeginEdit();
                    // Set the flags here by column name to avoid nulls in these columns.
                    if (Panel.PatientList.Columns.IndexOf("MFLG") != -1) oExistingPatRow["MFLG"] = "A";
                    if (Panel.PatientList.Columns.IndexOf("PADD") != -1) oExistingPatRow["PADD"] = iCareUtilities.GetServerDateTime(); // Field not populated by panel list parser
                    oExistingPatRow["HIDE_MANUAL"] = "A"; // This field calculated back/locally in panel list parser, so we need to set directly also via this call;
                    oExistingPatRow.EndEdit();
                    Panel.IsPatListDirty = true;
                    ResetNonPatientListTabs();
                }
            }

            // Clear the active selected rows before the refresh, because we are going to reselect them.
            this.ugdPatients.Selected.Rows.Clear();

            // Suspend layout during re-selection
            this.ugdPatients.SuspendLayout();
            // Reset the ultragrid selected rows for just added patients
            foreach (UltraGridRow row in this.ugdPatients.Rows)
            {
                // The grid row matching the last pasted DFN becomes the active row and is scrolled
                // into view.
                for (dfns = 0; dfns < alDfnList.Count; dfns++)
                {
                    if (alDfnList[dfns].ToString() == iCareUtilities.UGCToStr(row, "DFN"))
                    {
                        row.Selected = true;
                        if (dfns == (alDfnList.Count - 1))
                        {
                            row.Activated = true;
                            // Use the ISelectionManager interface to scroll to the row 
                            ISelectionManager manager = (ISelectionManager)this.ugdPatients;
                            manager.SetPivotItem(row, false);

                        }
                        break;
                    }
                }
            }
            // Sort control to show any patient timestamp adds
            this.ugdPatients.Rows.Band.SortedColumns.RefreshSort(false);
            // Resume Layout after re-selection
            this.ugdPatients.ResumeLayout();
            if (dmb != null)
            {
                dmb.Dispose();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // Update the label showing the patient counts
            iCareUtilities.UpdateStatusBarRowCounts(ugdPatients, ustsPanelView);
            lblTotalPatients.Text = "Total Patients = " + ugdPatients.Rows.Count.ToString(iCareUtilities.IntegerDispFormat());
            Panel.TotalPatients = ugdPatients.Rows.Count;
        }
        finally
        {
            // The wait box and cursor are reset on every exit path, including the early returns
            // for an empty clipboard or duplicates.
            if (dmb != null)
            {
                dmb.Dispose();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
    }
    #endregion

    public void DisplayGPRAHelp()
    {
        iCareUtilities.DisplayGPRAHelp();
    }
  }
}
