/*
 * Handles panel-level actions of the panel view form: editing the open panel definition, loading
 * and changing patient flags in the alerts grid, showing panel properties, trimming toolbars by
 * share level and repopulating the panel. Flag data lives in the "Alerts" table of m_dsPanelView,
 * which RefreshFlags replaces from the "BQI GET FLAGS" request and binds to ugdAlerts through its
 * DefaultView. ActUponSelectedFlag edits rows of that same table in place after each successful
 * "BQI UPDATE FLAGS" call, so the grid shows the change without a reload. After a successful edit
 * or synchronous repopulation the main window is refreshed through
 * iCareDocumentManager.DiCareMain; when AsyncRepopOnExit is true this form closes instead of
 * rebuilding its own tabs.
 */
namespace GalvoZa.iCare
{
   using System;
   using System.Data;
   using System.Windows.Forms;
   using Infragistics.Win;
   using Infragistics.Win.UltraWinGrid;
   using Infragistics.Win.UltraWinStatusBar;
   using Infragistics.Win.UltraWinToolbars;
   using Infragistics.Win.UltraWinTabControl;
   using Infragistics.Win.Misc;
   
   public partial class DPanelView : System.Windows.Forms.Form
   {
      // Panel layout functions/methods
      private void ModifyOpenPanel(string strStartTab)
      {

         // Opens the panel definition dialog on the current Panel with strStartTab selected; only
         // an OK result goes on to swap in the edited panel held in frm.Panel.
         DPanelDef frm = new DPanelDef(Panel, strStartTab, true);
         
         DialogResult dlgRes = frm.ShowDialog(this);
         if(dlgRes != DialogResult.OK)
            return;

         // Unregisters under the old Panel.PanelID before Panel is replaced further down; once
         // Panel points to frm.Panel, the old ID is no longer reachable here.
         iCareDocumentManager.Current.UnregisterDPanelView(Panel.PanelID);
         
         iCareDocumentManager.LockResultEnum lErr = iCareDocumentManager.Current.AttemptPanelLock(frm.Panel.Owner.ToString(), frm.Panel.PanelIEN.ToString(), frm.Panel.PanelName, false);
         // If the lock is not obtained the form is closed and the method returns without
         // registering or reloading.
         if(lErr != iCareDocumentManager.LockResultEnum.Success)
         {
            this.Close();
            return;
         }
         
         // Registration uses the edited panel, and Panel takes the same object right after, so
         // this form and its registration refer to frm.Panel.
         iCareDocumentManager.Current.RegisterDPanelView(this, frm.Panel);

         Panel = frm.Panel;
         // When AsyncRepopOnExit is set, the main window is refreshed and this form closes instead
         // of reloading its own tabs.
         if(AsyncRepopOnExit)
         {
            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
            this.Close();
         }
         else
         {
            // Otherwise the form returns to the Patient List tab and clears the other tabs before
            // rebuilding.
            utcPanelView.Tabs["Patient List"].Selected = true;
            
            this.ResetNonPatientListTabs();
            
            //Removing Design Row Layout if present
            if(this.ugdPatients.Layouts.Exists("DesignTime"))
            {
               this.ugdPatients.Layouts.Remove(this.ugdPatients.Layouts["DesignTime"]);
            }
            //Removing Design Row Layout if present
            if(this.ugdReminders.Layouts.Exists("DesignTime"))
            {
               this.ugdReminders.Layouts.Remove(this.ugdReminders.Layouts["DesignTime"]);
            }
            //Removing Design Row Layout if present
            if(this.ugdGPRA.Layouts.Exists("DesignTime"))
            {
               this.ugdGPRA.Layouts.Remove(this.ugdGPRA.Layouts["DesignTime"]);
            }
            //Removing Design Row Layout if present
            if(this.ugdRegisterMain.Layouts.Exists("DesignTime"))
            {
               this.ugdRegisterMain.Layouts.Remove(this.ugdRegisterMain.Layouts["DesignTime"]);
            }

            // RefreshView runs only after the saved DesignTime layouts of the patient, reminder,
            // GPRA and register grids are gone, so none of the earlier snapshots survive into the
            // rebuilt view; the alerts grid keeps its own, which RefreshFlags creates only when
            // absent.
            this.RefreshView();
            
            iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
         }
      }
      // Flag Functions
      public void ActUponSelectedFlag(string strAction)
      {
         // Nothing happens without a selection. "Clear" acts only on rows whose FLAG_ACTION is "H"
         // and "Show" only on "S", while any other strAction passes every row with a non-empty
         // FLAG_ACTION.
         if(this.ugdAlerts.Selected.Rows.Count == 0)
            return;

         //Create a table that only contains the selected rows.
         DataTable tblSelectedFlags = new DataTable();
         // Clone copies only the Alerts schema, so the table starts empty and receives copies of
         // the selected rows; the loop below then reads these copies while the live Alerts rows
         // are edited and the filtered view changes.
         tblSelectedFlags = m_dsPanelView.Tables["Alerts"].Clone();
         
         SelectedRowsCollection selectedRows = new SelectedRowsCollection();
         for(int x=0; x<ugdAlerts.Selected.Rows.Count; x++)
         {
            // Each grid row is bound to a DataRowView of the Alerts DefaultView, so its ListObject
            // leads back to the underlying DataRow.
            tblSelectedFlags.ImportRow(((DataRowView)ugdAlerts.Selected.Rows[x].ListObject).Row);
         }

         //Determine the siblings that should be selected after the dispositions have bene made.
         UltraGridRow currentRow=ugdAlerts.Selected.Rows[this.ugdAlerts.Selected.Rows.Count-1];
         // The row to select afterwards is found before any update: starting at the last selected
         // row, the loop walks forward over selected siblings until it meets an unselected one or
         // runs off the end.
         bool bDowardSibling = false;
         bool bsearchLastRow = false;
         UltraGridRow sibRow=null;
         while(!bDowardSibling && !bsearchLastRow)
         {
            sibRow = currentRow.GetSibling(SiblingRow.Next);
            if(sibRow != null  && !sibRow.Selected)
               bDowardSibling=true;
            else if(sibRow==null)
               bsearchLastRow=true;

            currentRow=sibRow;
         }
         
         // With no unselected row after the selection, the search restarts from the last selected
         // row and walks backward. Example: five rows with rows 3 and 4 selected; forward from 4
         // finds nothing, and backward skips selected row 3 and stops at row 2. If every row is
         // selected, sibRow ends null.
         if(bsearchLastRow)
         {
            bsearchLastRow = false;
            currentRow=ugdAlerts.Selected.Rows[this.ugdAlerts.Selected.Rows.Count-1];
            while(!bDowardSibling && !bsearchLastRow)
            {
               sibRow = currentRow.GetSibling(SiblingRow.Previous);
               if(sibRow != null  && !sibRow.Selected)
                  bDowardSibling=true;
               else if(sibRow==null)
                  bsearchLastRow=true; 

               currentRow=sibRow;
            }
         }

         //Calling the RPC for each selected flag.
         bool bSelectFlag=true;
         // bSelectFlag stays true only if every selected row passes its check and its request
         // returns RESULT 1; one skipped or failed row leaves the selection unchanged.
         for(int x=0; x<tblSelectedFlags.Rows.Count; x++)
         {
            DataRow dr=tblSelectedFlags.Rows[x];
            // The casts expect FLAG_DEF_IEN, FLAG_IEN and DFN to hold int values and the two flag
            // columns to hold strings.
            int iFlagTypeIEN=(int)dr["FLAG_DEF_IEN"];
            int iFlagIEN=(int)dr["FLAG_IEN"];
            int iDFN=(int)dr["DFN"];
            string strOldAction=(string)dr["FLAG_ACTION"];
            string strOldStatus=(string)dr["FLAG_STATUS"];

            // A row with an empty FLAG_ACTION has no action to send and is skipped.
            if(strOldAction=="")
            {
               bSelectFlag=false;
               continue;
            }
            else if(strAction=="Clear" && strOldAction != "H")
            {
               bSelectFlag=false;
               continue;
            }
            else if(strAction=="Show" && strOldAction != "S")
            {
               bSelectFlag=false;
               continue;
            }
            
            // The request sends the row's current FLAG_ACTION, not strAction; for flag type 12,
            // flag 34, patient 567 and action H it reads "BQI UPDATE FLAGS^12^34^567^H".
            string strRPCString = "BQI UPDATE FLAGS^";
            strRPCString += iFlagTypeIEN.ToString() + "^";
            strRPCString += iFlagIEN.ToString() + "^";
            strRPCString += iDFN.ToString() + "^";
            strRPCString += strOldAction;
            DataTable dtRetFlagInfo = iCareDocumentManager.Current.RPMSDataTable(strRPCString, "FlagAction");
            // Only the first returned row is read, and its RESULT must be 1 for the local data to
            // change.
            DataRow drNew = dtRetFlagInfo.Rows[0];
            
            if(iCareUtilities.RowToValInt(drNew, "RESULT") == 1)
            {
               //Updating m_dsPanelViewData
               foreach(DataRow row in m_dsPanelView.Tables["Alerts"].Rows)
               {
                  // Every Alerts row matching the flag type, flag and patient is updated, so
                  // duplicate rows for the same flag all change together.
                  if(iFlagTypeIEN == iCareUtilities.RowToValInt(row, "FLAG_DEF_IEN") &&
                     iFlagIEN == iCareUtilities.RowToValInt(row, "FLAG_IEN") &&
                     iDFN == iCareUtilities.RowToValInt(row, "DFN"))
                  {
                     row.BeginEdit();
                     // The old action becomes the status and the old status becomes the action,
                     // swapping the two values so the row next offers the opposite choice.
                     row["FLAG_STATUS"] = strOldAction;//Will be new
                     row["FLAG_ACTION"] = strOldStatus;
                     row.EndEdit();
                  }
               }

               //Update the session flags to reflect the new flag disposition
               iCareDocumentManager.Current.RefreshSessionFlags(iFlagTypeIEN.ToString(), iFlagIEN.ToString(), iDFN.ToString(), strAction);
            }
            else
               bSelectFlag=false;
         }
         
         // Under the "S" or "H" filter the updated rows can stop matching FLAG_STATUS and drop out
         // of the view, so the selection moves to the sibling found earlier; under "A" the rows
         // stay visible and keep their selection.
         if(bSelectFlag && this.cboFlagView.SelectedValue.ToString() != "A")
         {
            this.ugdAlerts.Selected.Rows.Clear();
            if(sibRow != null)
            {
               sibRow.Selected = true;
               sibRow.Activate();
               ((ISelectionManager)this.ugdAlerts).SetPivotItem(sibRow, false);
            }
         }
         
         // Toolbar flag actions are recomputed from the selection as it stands now.
         iCareUtilities.EnableFlagActions(this.ugdAlerts, this.utbmAlerts);
      }
      /// <summary>
      /// Always reloads, even when the alerts grid has never been loaded.
      /// </summary>
      public void RefreshFlags()
      {
         RefreshFlags(true);
      }
      public void RefreshFlags(bool bRefreshWhenUnopened)
      {
         try
         {
            // With false, an unloaded grid is left alone; ugdAlerts.Tag becomes non-null only
            // after a completed load below.
            if(bRefreshWhenUnopened==false)
            {
               //Only do this if it has been loaded from DB before.
               if(this.ugdAlerts.Tag == null)
                  return;
            }
            // The wait cursor and message box are shown and painted now because the request below
            // runs synchronously and returns its table only when done.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            this.dmb = new DMsgBox("Opening Flags\n\nPlease wait...");
            dmb.Show();
            dmb.Refresh();
            dmb.Update();
            this.Update();
            
            // The request carries "A", then the panel owner and panel IEN, e.g. "BQI GET
            // FLAGS^A^5^12" for owner 5 and IEN 12.
            string strRPCString = "BQI GET FLAGS^A^" + Panel.Owner.ToString() + "^" + Panel.PanelIEN.ToString();
            DataTable tblFlags = iCareDocumentManager.Current.RPMSDataTable(strRPCString, "Alerts");
            // The old Alerts table is removed first because a DataSet cannot hold two tables with
            // the same name; the copy takes its place.
            if(m_dsPanelView.Tables.IndexOf("Alerts") != -1)
               m_dsPanelView.Tables.Remove("Alerts");
            m_dsPanelView.Tables.Add(tblFlags.Copy());            
            System.DateTime starttime1 = System.DateTime.Now;
            // Binding the DefaultView lets the RowFilter set further down filter the grid
            // directly.
            this.ugdAlerts.DataSource = m_dsPanelView.Tables["Alerts"].DefaultView;
            iCareUtilities.UpdateDebugLogText("Setting ugdAlerts.DataSource duration was " + System.DateTime.Now.Subtract(starttime1));

            foreach(UltraGridColumn column in this.ugdAlerts.Rows.Band.Columns)
            {
               if (column.Hidden != true)
                  column.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows, true);
            }
            
            if(this.ugdAlerts.DisplayLayout.Bands[0].Columns.Exists("AGE"))
            {
               // AGE values get their own comparers for sorting and filtering instead of the
               // default ones.
               this.ugdAlerts.DisplayLayout.Bands[0].Columns["AGE"].SortComparer = new AgeSortComparer();
               this.ugdAlerts.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer = new AgeFilterComparer();
            }
            
            this.ugdAlerts.Tag="Loaded";
            iCareUtilities.UpdateStatusBarRowCounts(this.ugdAlerts, this.ustsPanelView);

            iCareUtilities.SetUGDisplayFormats(this.ugdAlerts);
            string strStatus=this.cboFlagView.SelectedValue.ToString();
            // "S" and "H" show only rows with that FLAG_STATUS and "A" shows all; any other value
            // leaves the freshly copied table's view unfiltered.
            switch(strStatus)
            {
               case "S":
                  m_dsPanelView.Tables["Alerts"].DefaultView.RowFilter = "FLAG_STATUS='S'";
                  break;
               case "H":
                  m_dsPanelView.Tables["Alerts"].DefaultView.RowFilter = "FLAG_STATUS='H'";
                  break;
               case "A":
                  m_dsPanelView.Tables["Alerts"].DefaultView.RowFilter = "";
                  break;
            }
            // Set Flag Action Ulc to a dropdown
            ValueList valListFlagActions = new ValueList();
            // Both columns store the codes S and H; the value lists display them as Show/Hide for
            // the action and Active/Hidden for the status.
            valListFlagActions.ValueListItems.Add("S", "Show");
            valListFlagActions.ValueListItems.Add("H", "Hide");
            this.ugdAlerts.Layouts.Grid.Rows.Band.Columns["FLAG_ACTION"].ValueList = valListFlagActions;
            ValueList valListFlagStatus = new ValueList();
            valListFlagStatus.ValueListItems.Add("S", "Active");
            valListFlagStatus.ValueListItems.Add("H", "Hidden");
            this.ugdAlerts.Layouts.Grid.Rows.Band.Columns["FLAG_STATUS"].ValueList = valListFlagStatus;
            
            // Sort by Date, Pt Name, Flag
            this.ugdAlerts.Rows.Band.ResetSortedColumns();
            // Newest flag date first, since true sorts descending, then patient name and flag
            // description ascending.
            this.ugdAlerts.Rows.Band.SortedColumns.Add("FLAG_DATE", true);
            this.ugdAlerts.Rows.Band.SortedColumns.Add("PATIENT_NAME", false);
            this.ugdAlerts.Rows.Band.SortedColumns.Add("FLAG_DESC", false);
            
            // The DesignTime layout snapshots the grid's display settings only the first time;
            // later loads keep the existing snapshot.
            if(!this.ugdAlerts.Layouts.Exists("DesignTime"))
            {
               this.ugdAlerts.Layouts.Add("DesignTime");
               this.ugdAlerts.Layouts["DesignTime"].Load(this.ugdAlerts.DisplayLayout, PropertyCategories.All);
            }
            
            // Selection resets to the first row of the sorted, filtered grid, or to nothing when
            // it is empty, and that row becomes the pivot for range selection.
            this.ugdAlerts.Selected.Rows.Clear();
            if(this.ugdAlerts.Rows.Count > 0)
            {
               this.ugdAlerts.Rows[0].Activate();
               this.ugdAlerts.Rows[0].Selected = true;
               ((ISelectionManager)this.ugdAlerts).SetPivotItem(this.ugdAlerts.Rows[0], false);
            }
            
            // The Total Flags caption set next counts the grid's rows, which after the RowFilter
            // are only the rows shown.
            iCareUtilities.EnableFlagActions(this.ugdAlerts, this.utbmAlerts);
            
            // Update toolbar counters
            ((LabelTool)this.utbmAlerts.Toolbars["utbAlertsTools"].Tools["Total Flags"]).SharedProps.Caption = "Total Flags: " + this.ugdAlerts.Rows.Count.ToString(iCareUtilities.IntegerDispFormat());
            this.lblFlagHeader.Text = "";
            // Flag As Of
            this.tftFlags.Text = "Flag data current as of: " + (iCareUtilities.GetFlagLastRunDT() == DateTime.MinValue ? "{Not Available}\n" : iCareUtilities.GetFlagLastRunDT().ToString(iCareUtilities.DateTimeDispFormat()) + "\n");
            this.tftFlags.Text += "Flag Setup=" + iCareUtilities.FlagSettings();

            ugdtAlerts.MoveToDefaultPos();
         }
         finally
         {
            // The message box is disposed and the cursor restored even when the request or binding
            // throws.
            if(dmb!=null)
            {
               dmb.Dispose();
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
         }
      }
      
      public void PanelProperties()
      {
         try
         {
            // The dialog is built from the "BQI GET PANEL DEF" request for this panel's owner and
            // IEN; its result only decides the early return, and the finally block refreshes the
            // main window and resets the cursor either way.
            string strRPCString = "BQI GET PANEL DEF^" + Convert.ToString(Panel.Owner) + "^" + 
               Convert.ToString(Panel.PanelIEN);

            DPanelProperties frm = new DPanelProperties(strRPCString);
            if(frm.ShowDialog(this) != DialogResult.OK)
               return;
         }
         finally
         {
            iCareDocumentManager.DiCareMain.Update();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
         }
      }

      /// <summary>
      /// Removes certain toolbar functions available based on sharing level
      /// </summary>
      public void UpdateOptionsForShareLevel(string strSharedAccess)
      {
         string[] strTools;
         // "R" and "I" access hide and disable seven editing tools on both toolbar managers; the
         // panel-view set names the properties tool "Edit Panel Properties" and the patient-list
         // set names it "Panel Properties".
         if(strSharedAccess == "R" || strSharedAccess == "I")
         {
            strTools = new string[] {"Share Panel", "Add Patient", "Remove Patient",
                                       "Cut Patient(s)", "Paste Patient(s)",
                                       "Edit Panel Properties", "Repopulate"};
            foreach(string strToolINH in strTools)
            {
               this.utbmPanelView.Tools[strToolINH].SharedProps.Visible=false;
               this.utbmPanelView.Tools[strToolINH].SharedProps.Enabled=false;
            }

            strTools = new string[] {"Share Panel", "Add Patient", "Remove Patient",
                                       "Cut Patient(s)", "Paste Patient(s)",
                                       "Panel Properties", "Repopulate"};
            foreach(string strToolINH in strTools)
            {
               this.utbmPatientList.Tools[strToolINH].SharedProps.Visible=false;
               this.utbmPatientList.Tools[strToolINH].SharedProps.Enabled=false;
            }

            // Marking View Layout as first in its group places a group separator before it on the
            // first patient-list toolbar.
            ToolBase toolRemove = this.utbmPatientList.Toolbars[0].Tools["View Layout"];
            toolRemove.InstanceProps.IsFirstInGroup = true;
         }
         else if(strSharedAccess == "RW")
         {
            // "RW" access keeps every editing tool and hides only Share Panel; any other access
            // value changes nothing.
            strTools = new string[] {"Share Panel"};
            foreach(string strToolINH in strTools)
            {
               this.utbmPanelView.Tools[strToolINH].SharedProps.Visible=false;
               this.utbmPanelView.Tools[strToolINH].SharedProps.Enabled=false;
            }

            strTools = new string[] {"Share Panel"};
            foreach(string strToolINH in strTools)
            {
               this.utbmPatientList.Tools[strToolINH].SharedProps.Visible=false;
               this.utbmPatientList.Tools[strToolINH].SharedProps.Enabled=false;
            }
         }
      }
      #region Repopulate Panel

      private void RepopulateOpenPanel()
      {
         try
         {
            // Each dirty layout adds a line to the save prompt, in the order of Panel.Layouts.
            // Example: an edited Asthma layout using template T and a customized Patient List give
            // "\nAsthma (T),\nPatient List (Customized)".
            bool bLayoutsChanged = false;
            string strLayoutsList = string.Empty;
            bool bUsedTemplate = false;
            foreach (PnlLayout layout in Panel.Layouts)
            {
               if (layout.IsLayoutDirty)
               {
                  bLayoutsChanged = true;
                  string layoutDesc = string.Empty;
                  switch (layout.LayoutType)
                  {
                     case ViewLayoutType.Asthma : layoutDesc = "Asthma"; break;
                     case ViewLayoutType.GPRA : layoutDesc = "Natl Measures"; break;
                     case ViewLayoutType.HMSRegister : layoutDesc = "HIV/AIDS"; break;
                     case ViewLayoutType.PatientList : layoutDesc = "Patient List"; break;
                     case ViewLayoutType.Reminders : layoutDesc = "Reminders"; break;
                     default : layoutDesc = "Unknown"; break;
                  }

                  // A non-empty TemplateName marks the layout as template-based, which adds the
                  // note that saving converts it to Customized.
                  if (layout.TemplateName.Length > 0)
                  {
                     bUsedTemplate = true;
                     layoutDesc += " (" + layout.TemplateName + ")";
                  }
                  else layoutDesc += " (Customized)";

                  if (strLayoutsList.Length > 0)
                  {
                     strLayoutsList += ",";
                  }
                  strLayoutsList += "\n" + layoutDesc;
               }
            }
            // Unsaved patient-list or layout changes must be saved before repopulating; answering
            // No or Cancel both leave the method without repopulating.
            if (Panel.IsPatListDirty || bLayoutsChanged)
            {
               string strMessage = "Panel view has been changed.";
               if (bLayoutsChanged) strMessage += "\nThe following layout(s) were edited:\n" + strLayoutsList;
               if (bUsedTemplate) strMessage += "\nLayouts originally using a template (or System Default)\nwill be converted to Customized on save.";
               strMessage += "\n\nDo you want to save changes?";
               DialogResult dlgResult = MessageBox.Show(this, strMessage, "Panel Save?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
               if(dlgResult!=DialogResult.Yes)
               {
                  return;
               }
               System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
               // The panel is saved and the main view refreshed before the repopulation prompt, so
               // the saved state is what gets repopulated.
               Panel.Save(true, false, false);
               iCareDocumentManager.DiCareMain.RefreshView(true, false, false, false);
               System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

            if(System.Windows.Forms.MessageBox.Show(this, "The patient list for this panel may be updated during repopulation and cannot be undone.\nDo you want to continue?",
               "Repopulate Panel", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
               return;

            // NeedsPopulate is set before the manual-changes prompt, so it stays true even if that
            // prompt is cancelled.
            Panel.NeedsPopulate = true;
           
            bool bManualExists = false;
            // Yes keeps manually added or removed patients, No lets repopulation replace them, and
            // Cancel stops here.
            if(this.ManualPatientsExist())
            {
              DialogResult dlgResult=MessageBox.Show(this, "This panel has been edited manually (patients added or removed).  Do you want to keep your manual changes while repopulating?\nAnswer 'Yes' if you want to keep the manually added or removed patients.\nAnswer 'No' if you want the patient list repopulated.", "Maintain Manual Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
              if(dlgResult==DialogResult.Yes)
                 bManualExists=true;
              if(dlgResult==DialogResult.Cancel)
                 return;
            }
            
            this.Update();
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            this.Update();
            
            // Any source type other than "M" repopulates asynchronously, and the manual-changes
            // choice is kept in AsyncRepopKeepManual.
            if (Panel.SourceType!="M")
            {
               AsyncRepopOnExit=true;
               AsyncRepopKeepManual=bManualExists;
            }

            iCareUtilities.DisplayFilteredPanels(Panel.Owner.ToString(), Panel.PanelIEN.ToString(), Panel.PanelName, this, "REPOP");
            
            //Opening pop up.
            if(AsyncRepopOnExit)
               dmb = new DMsgBox("Submitting request to repopulate\n\nPlease wait...");
            else 
               dmb = new DMsgBox("Repopulating panel.\n\nPlease wait...");
            
            dmb.Show();
            dmb.Refresh();
            dmb.Update();
            this.Update();

            // The third argument tells Populate whether to run asynchronously; in that case the
            // main window is refreshed and this form closes without rebuilding its own view.
            Panel.Populate(bManualExists, true, AsyncRepopOnExit);
            if(AsyncRepopOnExit)
            {
               iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
               this.Close();
               return;
            }
            
            // For a synchronous repopulation the main view refresh is queued with BeginInvoke, so
            // it runs once control returns to the message loop. Meanwhile this form updates its
            // last-populated info, hides patients whose HIDE_MANUAL is R and rebuilds through
            // RefreshView.
            this.RefreshLastPopulated();
            iCareDocumentManager.DiCareMain.BeginInvoke(new delRefreshView(iCareDocumentManager.DiCareMain.RefreshView), new object[] { true, false, false, true });
            Panel.PatientList.DefaultView.RowFilter="NOT (HIDE_MANUAL = 'R')";
            this.Update();
            if(dmb!=null)
            {
               dmb.Dispose();
            }
            this.RefreshView();
            
         }
         finally
         {
            // On every exit path, including the early returns after the prompts, the message box
            // is disposed and the cursor restored.
            if(dmb!=null)
            {
               dmb.Dispose();
            }
            
            this.Update();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
         }

      }
      #endregion
   }
}
