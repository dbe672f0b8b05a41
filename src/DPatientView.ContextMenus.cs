/*
 * Builds tooltip text for the patient view's grids and opens detail dialogs for a selected grid
 * row. Each tooltip method clears the form's strToolTipMsg and strToolTipTitle fields and then
 * fills them, either from cells of the hovered row, from a back-end call made through
 * RPMSDataTable, or from a cached table returned by RPMSGetGlobalTable. Whoever calls these
 * methods reads the two fields afterwards. The context-menu viewers need exactly one selected row.
 * They read a visit, problem or factor identifier from that row, send a caret-delimited call
 * string when a report is needed, and show the result in a modal DTextView or DTaxonomyMaint
 * dialog owned by this form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using System.Data;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace GalvoZa.iCare
{
   public partial class DPatientView : System.Windows.Forms.Form
   {


      #region ToolTips

      /// <summary>
      /// Picks what to build by matching the exact grid name, and for some grids also the column
      /// key of the hovered cell. A grid name with no case, or a column with no branch, leaves both
      /// the message and the title empty.
      /// </summary>
      private void CreateToolTipMsg(string strUltraGridName, UltraGridCell ugcCell)
      {
         // Both fields are cleared first because most branches append with +=. Without this reset,
         // text from the previous hover would pile up in front of the new text.
         strToolTipMsg = string.Empty;
         strToolTipTitle = string.Empty;

         switch (strUltraGridName)
         {
            case "ugdPatAllergies":

               // The allergy tooltip ignores which column was hovered. It always shows four lines
               // made from the displayed text of named cells in the same row.
               strToolTipMsg += "Causative Agent: " + ugcCell.Row.Cells["AGENT"].Text;
               strToolTipMsg += "\nReaction: " + ugcCell.Row.Cells["REACTION"].Text;
               strToolTipMsg += "\nDate of Onset: " + ugcCell.Row.Cells["DATE_OF_ONSET"].Text;
               strToolTipMsg += "\nHistorical or Observed: " + ugcCell.Row.Cells["OBSERVED/HISTORICAL"].Text;
               break;

            case "ugdDxCats":

               // For the category identifier column, the cell value becomes the only argument
               // after the caret. The title is that identifier and the message is DESC_TEXT from
               // the first returned row. If the call returns no rows, both fields stay empty.
               if (ugcCell.Column.Key == "DIAG_CAT_IEN")
               {
                  string strDxCatIEN = ugcCell.Value.ToString();
                  string strCall = "BQI GET DX CAT HELP TEXT^" + strDxCatIEN;
                  DataTable dtb = DocManager.RPMSDataTable(strCall, "DxCatHelp");
                  if (dtb.Rows.Count > 0)
                  {
                     strToolTipTitle = strDxCatIEN;
                     strToolTipMsg = iCareUtilities.RowToValStr(dtb.Rows[0], "DESC_TEXT");
                  }
               }
               else if (ugcCell.Column.Key == "FACTOR")
               {
                  // The tabs line up the values of the two lines. Both values come from hidden or
                  // visible cells of the hovered row, not from a server call.
                  strToolTipMsg += "Compliance Value: \t" + ugcCell.Row.Cells["COMPLIANCE_VALUE"].Text;
                  strToolTipMsg += "\nLast Updated: \t\t" + ugcCell.Row.Cells["CAT_LAST_UPDATED"].Text;
               }
               break;

            case "ugdSnapDiagTags":

               // This grid shares the compliance lines and the help-text call with ugdDxCats.
               // Here, though, the title comes from the returned DIAG_CAT column instead of the
               // identifier, and a TAG_STATUS branch is added.
               if (ugcCell.Column.Key == "FACTOR")
               {
                  strToolTipMsg += "Compliance Value: \t" + ugcCell.Row.Cells["COMPLIANCE_VALUE"].Text;
                  strToolTipMsg += "\nLast Updated: \t\t" + ugcCell.Row.Cells["CAT_LAST_UPDATED"].Text;
               }
               else if (ugcCell.Column.Key == "DIAG_CAT_IEN")
               {
                  string strDIEN = ugcCell.Value.ToString();
                  string strDCall = "BQI GET DX CAT HELP TEXT^" + strDIEN;
                  DataTable dtbDesc2 = DocManager.RPMSDataTable(strDCall, "SnapDiagTagsHelp");
                  if (dtbDesc2.Rows.Count > 0)
                  {
                     strToolTipTitle = iCareUtilities.RowToValStr(dtbDesc2.Rows[0], "DIAG_CAT");
                     strToolTipMsg = iCareUtilities.RowToValStr(dtbDesc2.Rows[0], "DESC_TEXT");
                  }
               }
               else
               {
                  if (ugcCell.Column.Key == "TAG_STATUS")
                  {
                     // The status tooltip lists when and by whom the tag status last changed, plus
                     // the reason and free comment, each taken from the same row.
                     strToolTipMsg += "Last updated: \t\t" + ugcCell.Row.Cells["STATUS_LASTUPDATE"].Text;
                     strToolTipMsg += "\nUpdated by: \t\t" + ugcCell.Row.Cells["UPDATED_BY"].Text;
                     strToolTipMsg += "\nStatus Change Reason: \t" + ugcCell.Row.Cells["COMMENT"].Text;
                     strToolTipMsg += "\nStatus Comment: \t" + ugcCell.Row.Cells["OTHER_COMMENT"].Text;
                  }
               }
               break;

            case "ugdDiagnosisCategories":

               if (ugcCell.Column.Key == "DIAG_CAT")
               {
                  string strDiagCat = ugcCell.Value.ToString();
                  // This call sends the category value plus one more fixed caret-separated
                  // argument. The title is the hovered cell's own value.
                  string strCall = "BQI GET DX CAT HELP TEXT^" + strDiagCat + "^132";
                  DataTable dtbDesc = DocManager.RPMSDataTable(strCall, "DiagnosisCategoriesHelp");
                  if (dtbDesc.Rows.Count > 0)
                  {
                     strToolTipTitle = strDiagCat;
                     // The message is still empty at this point, so += has the same effect as
                     // plain assignment.
                     strToolTipMsg += iCareUtilities.RowToValStr(dtbDesc.Rows[0], "DESC_TEXT");
                  }
               }
               break;

            case "ugdRecentVisits":

               // VST_ICD holds one diagnosis per line. The text is split on '\n', and each piece
               // loses any trailing '\r' so CRLF text prints cleanly. Trace for "A\r\nB": pieces
               // are "A\r" and "B", the message becomes "Diagnoses: \tA\n\t\tB\n", the final
               // newline is trimmed, and the provider line is appended.
               char[] recordSeperator = new char[] { '\n' };
               char[] unitSeperator = new char[] { '\r' };
               // lines is a form-level field and is overwritten on every hover of this grid.
               lines = ugcCell.Row.Cells["VST_ICD"].Text.Split(recordSeperator);
               strToolTipMsg += "Diagnoses: ";
               // GetUpperBound(0) is the last index, so the loop covers every piece. Split always
               // returns at least one element, so empty cell text still produces a single empty
               // diagnosis line.
               for (int i = 0; i <= lines.GetUpperBound(0); i++)
               {
                  // Lines after the first get one extra tab so they sit under the first diagnosis,
                  // which follows the "Diagnoses: " label.
                  if (i > 0) strToolTipMsg += "\t";
                  strToolTipMsg += "\t" + lines[i].TrimEnd(unitSeperator) + "\n";
               }
               // This drops the newline left by the last loop pass, so the provider line follows
               // without a blank line between them.
               strToolTipMsg = strToolTipMsg.TrimEnd(recordSeperator);
               strToolTipMsg += "\nProvider: \t" + ugcCell.Row.Cells["VST_PROV"].Text;
               break;

            case "ugdSchedAppts":

               // The appointment, panel, register and family history tooltips show fixed cells of
               // the hovered row, whichever column is hovered.
               strToolTipMsg += "Default Provider: \t" + ugcCell.Row.Cells["DEF_PRV"].Text;
               break;

            case "ugdPanels":

               strToolTipMsg += "Description: \t" + ugcCell.Row.Cells["PANEL_DESCRIPTION"].Text;
               break;

            case "ugdRegisters":

               strToolTipMsg += "Status: \t\t" + ugcCell.Row.Cells["REG_STAT"].Text;
               strToolTipMsg += "\nStatus Date: \t" + ugcCell.Row.Cells["REG_STATDT"].Text;
               strToolTipMsg += "\nCategory: \t" + ugcCell.Row.Cells["REG_CAT"].Text;
               break;

            case "ugdFamilyHistory":

               strToolTipMsg += "Diagnosis Code: " + ugcCell.Row.Cells["FHXDXN"].Text;
               strToolTipMsg += "\nDate Noted: " + ugcCell.Row.Cells["FHXDTNT"].Text;
               break;

            case "ugdDxTagFactors":

               if (ugcCell.Column.Key == "DIAG_CAT_IEN")
               {
                  // This works like ugdDiagnosisCategories, with the same extra call argument. The
                  // difference is that the title is the DIAG_CAT value from the returned row.
                  // Hovering TAG_STATUS shows the same status history as ugdSnapDiagTags.
                  string strDiagCat = ugcCell.Value.ToString();
                  string strCall = "BQI GET DX CAT HELP TEXT^" + strDiagCat + "^132";
                  DataTable dtbDesc = DocManager.RPMSDataTable(strCall, "DiagnosisCategoriesHelp");
                  if (dtbDesc.Rows.Count > 0)
                  {
                     strToolTipTitle = iCareUtilities.RowToValStr(dtbDesc.Rows[0], "DIAG_CAT");
                     strToolTipMsg = iCareUtilities.RowToValStr(dtbDesc.Rows[0], "DESC_TEXT");
                  }
               }
               else
               {
                  if (ugcCell.Column.Key == "TAG_STATUS")
                  {
                     strToolTipMsg += "Last updated: \t\t" + ugcCell.Row.Cells["STATUS_LASTUPDATE"].Text;
                     strToolTipMsg += "\nUpdated by: \t\t" + ugcCell.Row.Cells["UPDATED_BY"].Text;
                     strToolTipMsg += "\nStatus Change Reason: \t" + ugcCell.Row.Cells["COMMENT"].Text;
                     strToolTipMsg += "\nStatus Comment: \t" + ugcCell.Row.Cells["OTHER_COMMENT"].Text;
                  }
               }
               break;

            case "ugdTxPrompts":

               if (ugcCell.Column.Key == "PROMPT")
               {
                  string clin_group = ugcCell.Value.ToString();

                  // The cached table is copied so the RowFilter set below changes the copy's
                  // DefaultView, not the view of the shared cached table.
                  DataTable dtbAll = iCareUtilities.RPMSGetGlobalTable("TxPromptsTooltips", false).Copy();
                  // Single quotes are doubled so that prompt text containing an apostrophe still
                  // forms a valid filter literal. For example, Pt's becomes 'Pt''s'.
                  dtbAll.DefaultView.RowFilter = "PROMPT = '" + clin_group.Replace("'", "''") + "'";
                  // ToTable turns only the rows that pass the filter into a new table, so Rows[0]
                  // below is the first matching prompt.
                  DataTable tempTable = dtbAll.DefaultView.ToTable();

                  // This uses the first row that matches the hovered prompt. If none matches,
                  // the tooltip is left empty.
                  if (tempTable.Rows.Count > 0)
                  {
                     string reportText = iCareUtilities.RowToValStr(tempTable.Rows[0], "REPORT_TEXT");
                     strToolTipTitle = clin_group.ToString();
                     strToolTipMsg = reportText.ToString();
                  }
               }
               break;

         // Any grid name not listed leaves both fields empty because of the reset at the top.
         default:
            break;
         }
      }

      /// <summary>
      /// Looks up the hovered measure's help by the row's MEAS_IEN. The title is the row's TEXT
      /// cell and the message is the help row's REPORT_TEXT. If no help row matches, both fields
      /// stay empty.
      /// </summary>
      private void CreateGPRAAggToolTipMsg(UltraGridCell ugcCell)
      {
         strToolTipMsg = string.Empty;
         strToolTipTitle = string.Empty;


         string strMeasIEN = ugcCell.Row.Cells["MEAS_IEN"].Text;

         // The table is copied before a primary key is set, so the cached table is not altered.
         // Setting the key throws if the MEAS_IEN column holds duplicate values.
         DataTable dtbAll = iCareUtilities.RPMSGetGlobalTable("GPRAHelp", false).Copy();
         DataColumn c = dtbAll.Columns["MEAS_IEN"];
         dtbAll.PrimaryKey = new DataColumn[] { c };
         // Rows.Find needs the primary key set above. It returns null when no row has this measure
         // identifier.
         DataRow r = dtbAll.Rows.Find(strMeasIEN);
         if (r != null)
         {
            strToolTipTitle = ugcCell.Row.Cells["TEXT"].Text;
            strToolTipMsg = iCareUtilities.RowToValStr(r, "REPORT_TEXT");
         }
      }

      /// <summary>
      /// Looks up reminder help by the row's REM_CODE against the CODE column of a copied cached
      /// table, using the same key-then-Find pattern as the measure tooltip.
      /// </summary>
      private void CreateReminderToolTipMsg(UltraGridCell ugcCell)
      {
         strToolTipMsg = string.Empty;
         strToolTipTitle = string.Empty;


         string strReminderCode = ugcCell.Row.Cells["REM_CODE"].Text;

         DataTable dtbAll = iCareUtilities.RPMSGetGlobalTable("RemindersHelp", false).Copy();
         DataColumn c = dtbAll.Columns["CODE"];
         dtbAll.PrimaryKey = new DataColumn[] { c };
         DataRow r = dtbAll.Rows.Find(strReminderCode);
         if (r != null)
         {
            // The title joins the reminder description and the help row's CLIN_GROUP, with two
            // spaces before the parenthesised group.
            strToolTipTitle = ugcCell.Row.Cells["REM_DESC"].Text + "  (" + iCareUtilities.RowToValStr(r, "CLIN_GROUP") + ")";
            // The message puts a status line first, then a blank line, then the report text.
            strToolTipMsg = "Status: " + iCareUtilities.RowToValStr(r, "STATUS") + "\n\n" + iCareUtilities.RowToValStr(r, "REPORT_TEXT");
         }
      }

      private void CreatePCCToolTipMsg(UltraGridCell ugcCell)
      {
         strToolTipMsg = string.Empty;
         strToolTipTitle = string.Empty;

         if (ugcCell.Column.Key == "DATE")
            strToolTipMsg = "Testing ";

         string strReminderCode = ugcCell.Row.Cells["REM_CODE"].Text;

         // This uses the same CODE-keyed lookup as the reminder tooltip but against the PCC help
         // table. A matching row sets the title with the clinical group and sets the message to
         // REPORT_TEXT only, with no status line.
         DataTable dtbAll = iCareUtilities.RPMSGetGlobalTable("PCCHelp", false).Copy();
         DataColumn c = dtbAll.Columns["CODE"];
         dtbAll.PrimaryKey = new DataColumn[] { c };
         DataRow r = dtbAll.Rows.Find(strReminderCode);
         if (r != null)
         {
            strToolTipTitle = ugcCell.Row.Cells["REM_DESC"].Text + "  (" + iCareUtilities.RowToValStr(r, "CLIN_GROUP") + ")";
            strToolTipMsg = iCareUtilities.RowToValStr(r, "REPORT_TEXT");
         }
      }


      /// <summary>
      /// Builds a community's alert summary from data already loaded in the Community Alerts
      /// window. Nothing is fetched from the server. If the main window or that tab is absent, both
      /// fields stay empty.
      /// </summary>
      private void CreatePatientListToolTipMsg(string strCommunity)
      {
         strToolTipMsg = string.Empty;
         strToolTipTitle = string.Empty;

         // Find the community alerts tab
         if (iCareDocumentManager.DiCareMain != null)
         {
            // The tab key is checked before the tab's form is cast. The cast assumes that form is
            // an mdiCommunityAlerts and throws otherwise.
            if (iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabsFromKey("CommunityAlerts") != null)
            {
               mdiCommunityAlerts dlgCommunityAlerts = (mdiCommunityAlerts)iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabFromKey("CommunityAlerts").Form;

               // Then generate the tooltip
               if (dlgCommunityAlerts.ugdCommunityAlerts.DataSource != null)
               {
                  // The grid's DataSource is cast to DataView. ToTable gives an independent table,
                  // so the filter set next does not change what the alerts grid shows.
                  DataTable dtbAll = ((DataView)dlgCommunityAlerts.ugdCommunityAlerts.DataSource).ToTable();
                  // Quotes in the community name are doubled for the filter literal, as in the
                  // prompt tooltip.
                  dtbAll.DefaultView.RowFilter = "COMMUNITY = '" + strCommunity.Replace("'", "''") + "'";
                  foreach (DataRowView row in dtbAll.DefaultView)
                  {
                     // A newline separator is added only before the second and later alerts. Each
                     // alert reads "type - category (cases)". If no rows match, the message stays
                     // empty but the title is still set.
                     if (strToolTipMsg.Length > 0) strToolTipMsg += "\n";
                     strToolTipMsg += row["ALERT_TYPE"].ToString() + " - " + row["DX_CAT"].ToString() + " (" + row["NUM_CASES"].ToString() + ")";
                  }
               }
               else
                  strToolTipMsg = "Community Alerts have not yet been retrieved from RPMS.  Please access the Community Alerts tab from the Main window.";

               strToolTipTitle = "Community Alerts for " + strCommunity;
            }
         }
      }
      #endregion







      #region ContextMenus

      /// <summary>
      /// Requires exactly one selected provider row, with separate messages for none and for
      /// several. An empty VIEN cell means nothing happens. Otherwise the visit report is fetched
      /// and shown modally.
      /// </summary>
      private void ViewSelectedProviderVisit()
      {
         if (ugdProviders.Selected.Rows.Count != 1)
         {
            if (ugdProviders.Selected.Rows.Count == 0)
               MessageBox.Show(this, "No visits were selected for display", "RPMS iCare");
            else
               MessageBox.Show(this, "Please only select one visit at a time for display.", "RPMS iCare");
         }
         else
         {
            if (iCareUtilities.UGCToStr(ugdProviders.Selected.Rows[0], "VIEN") != "")
            {

               string strVientry = iCareUtilities.UGCToStr(ugdProviders.Selected.Rows[0], "VIEN");
               string strCall = "BQI GET VISIT RECORD^" + strVientry;
               DataTable dtb = iCareDocumentManager.Current.RPMSDataTable(strCall, "tmp_Visit");
               // Only the first returned row is read. Rows[0] throws if the call returns no rows.
               string strReportText = iCareUtilities.RowToValStr(dtb.Rows[0], "REPORT_TEXT");

               DTextView dlg = new DTextView(this.Text + " - Visit Detail", strReportText, false);

               dlg.ShowDialog(this);
            }
         }
      }

      private void ViewSelectedLastMeasurementsVisit()
      {

         // This uses the same one-row rule and visit lookup as the provider viewer, but reads the
         // VISIT_IEN column of the last-measurements grid.
         if (ugdLastMeasurements.Selected.Rows.Count != 1)
         {
            if (ugdLastMeasurements.Selected.Rows.Count == 0)
               MessageBox.Show(this, "No visits were selected for display", "RPMS iCare");
            else
               MessageBox.Show(this, "Please only select one visit at a time for display.", "RPMS iCare");
         }
         else
         {
            string strVientry = iCareUtilities.UGCToStr(ugdLastMeasurements.Selected.Rows[0], "VISIT_IEN");
            if (strVientry != "")
            {
               string strCall = "BQI GET VISIT RECORD^" + strVientry;
               DataTable dtb = iCareDocumentManager.Current.RPMSDataTable(strCall, "tmp_Visit");
               string strReportText = iCareUtilities.RowToValStr(dtb.Rows[0], "REPORT_TEXT");

               DTextView dlg = new DTextView(this.Text + " - Visit Detail", strReportText, false);

               dlg.ShowDialog(this);
            }
         }
      }

      private void ViewSelectedLastRoutineEventsVisit()
      {

         // This uses the same one-row rule and visit lookup as the other visit viewers, reading
         // VISIT_IEN. The wait cursor is set only once a visit identifier is known.
         if (ugdLastRoutineEvents.Selected.Rows.Count != 1)
         {
            if (ugdLastRoutineEvents.Selected.Rows.Count == 0)
               MessageBox.Show(this, "No visits were selected for display", "RPMS iCare");
            else
               MessageBox.Show(this, "Please only select one visit at a time for display.", "RPMS iCare");
         }
         else
         {
            string strVientry = iCareUtilities.UGCToStr(ugdLastRoutineEvents.Selected.Rows[0], "VISIT_IEN");
            if (strVientry != "")
            {
               Cursor.Current = Cursors.WaitCursor;

               string strCall = "BQI GET VISIT RECORD^" + strVientry;
               DataTable dtb = iCareDocumentManager.Current.RPMSDataTable(strCall, "tmp_Visit");
               string strReportText = iCareUtilities.RowToValStr(dtb.Rows[0], "REPORT_TEXT");

               DTextView dlg = new DTextView(this.Text + " - Visit Detail", strReportText, false);

               dlg.ShowDialog(this);
            }
         }
      }

      /// <summary>
      /// Unlike the other visit viewers, this one has no empty check. The VST_IEN text is appended
      /// after the caret as-is.
      /// </summary>
      private void ViewSelectedVisit()
      {
         if (ugdRecentVisits.Selected.Rows.Count != 1)
         {
            if (ugdRecentVisits.Selected.Rows.Count == 0)
               MessageBox.Show(this, "No visits were selected for display", "RPMS iCare");
            else
               MessageBox.Show(this, "Please only select one visit at a time for display.", "RPMS iCare");
         }
         else
         {
            string strVientry = iCareUtilities.UGCToStr(ugdRecentVisits.Selected.Rows[0], "VST_IEN");
            string strCall = "BQI GET VISIT RECORD^" + strVientry;
            DataTable dtb = iCareDocumentManager.Current.RPMSDataTable(strCall, "tmp_Visit");
            string strReportText = iCareUtilities.RowToValStr(dtb.Rows[0], "REPORT_TEXT");

            DTextView dlg = new DTextView(this.Text + " - Visit Detail", strReportText, false);

            dlg.ShowDialog(this);
         }
      }

      private void ViewSelectedPCCVisit()
      {
         try
         {
            Cursor.Current = Cursors.WaitCursor;

            // The type combo's selected item must be a DataRowView whose Column1 holds the PCC
            // type name. A different item type makes this cast throw.
            DataRowView drv = (DataRowView)cboType.SelectedItem;
            string pcctype;

            pcctype = drv["Column1"].ToString();
            string strObjCol = "";

            // Every listed type maps to VISIT_IEN. A type not listed leaves strObjCol empty, and
            // the method returns before any selection check or message.
            switch (pcctype)
            {
               case "Patient Education":
                  strObjCol = "VISIT_IEN";
                  break;
               case "Elder Care":
                  strObjCol = "VISIT_IEN";
                  break;
               case "Exams":
                  strObjCol = "VISIT_IEN";
                  break;
               case "Health Factors":
                  strObjCol = "VISIT_IEN";
                  break;
               case "Immunizations":
                  strObjCol = "VISIT_IEN";
                  break;
               case "Lab":
                  strObjCol = "VISIT_IEN";
                  break;
               case "Measurement":
                  strObjCol = "VISIT_IEN";
                  break;
               case "Medication":
                  strObjCol = "VISIT_IEN";
                  break;
               case "Procedures":
                  strObjCol = "VISIT_IEN";
                  break;
               case "Radiology":
                  strObjCol = "VISIT_IEN";
                  break;
               case "Skin Test":
                  strObjCol = "VISIT_IEN";
                  break;

            }
            if (string.IsNullOrEmpty(strObjCol)) return;


            // The row-count check runs only after the type is known, so an unsupported type never
            // shows a selection message.
            if (ugdPCC.Selected.Rows.Count != 1)
            {
               if (ugdPCC.Selected.Rows.Count == 0)
                  MessageBox.Show(this, "No visits were selected for display", "RPMS iCare");
               else
                  MessageBox.Show(this, "Please only select one visit at a time for display.", "RPMS iCare");
               return;
            }

            string strVientry = iCareUtilities.UGCToStr(ugdPCC.Selected.Rows[0], strObjCol);
            string strCall = "BQI GET VISIT RECORD^" + strVientry;
            DataTable dtb = iCareDocumentManager.Current.RPMSDataTable(strCall, "tmp_Visit");

            // Only an exact single-row result is shown. Zero rows, or more than one, gives the
            // not-found message instead of an index error.
            if (dtb.Rows.Count == 1)
            {
               string strReportText = iCareUtilities.RowToValStr(dtb.Rows[0], "REPORT_TEXT");
               DTextView dlg = new DTextView(this.Text + " - Visit Detail", strReportText, false);
               dlg.ShowDialog(this);
            }
            else
            {
               MessageBox.Show(this, "Visit information not found for the selected item.", "RPMS iCare");
            }
         }
         finally
         {
         }
      }


      /// <summary>
      /// Shows either a visit report or a problem report for the one selected row of the given
      /// grid. PROB_VISIT_IEN holds a prefix letter followed by an identifier: V for a visit, P for
      /// a problem.
      /// </summary>
      private void ViewSelectedDiagnosisCategoriesDetail(UltraGrid ugdSender)
      {
         try
         {
            // The user may select just one row at a time for viewing the details in the Diagnosis Categories tab


            if (ugdSender.Selected.Rows.Count != 1)
            {
               if (ugdSender.Selected.Rows.Count == 0)
                  MessageBox.Show(this, "No visit or problem detail was selected for display", "RPMS iCare");
               else
                  MessageBox.Show(this, "Please only select one visit or problem at a time for display.", "RPMS iCare");
               return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // Retrieve a visit detail or problem detail
            string strVienOrProblem = iCareUtilities.UGCToStr(ugdSender.Selected.Rows[0], "PROB_VISIT_IEN");
            string strCall = "";
            string strReportText = "";
            string strDlgTitle = "";
            // An empty identifier gets its own message and ends the method before any dialog is
            // built.
            if (strVienOrProblem != string.Empty)
            {
               if (strVienOrProblem.StartsWith("V"))
               {
                  // This is for a visit
                  strVienOrProblem = strVienOrProblem.Substring(1, strVienOrProblem.Length - 1);
                  strCall = "BQI GET VISIT RECORD^" + strVienOrProblem;
                  DataTable dtbVisit = iCareDocumentManager.Current.RPMSDataTable(strCall, "tmp_Item");
                  strReportText = iCareUtilities.RowToValStr(dtbVisit.Rows[0], "REPORT_TEXT");
                  strDlgTitle = this.Text + " - Visit Detail";
               }
               else
                  if (strVienOrProblem.StartsWith("P"))
                  {
                     // This is for a problem
                     strVienOrProblem = strVienOrProblem.Substring(1, strVienOrProblem.Length - 1);
                     // The problem identifier goes in the fourth caret-separated field, after
                     // three empty ones. For example, "P678" sends "BQI PATIENT PROBLEM
                     // LIST^^^678".
                     strCall = "BQI PATIENT PROBLEM LIST^^^" + strVienOrProblem;

                     DataTable dtbProblem = iCareDocumentManager.Current.RPMSDataTable(strCall, "tmp_Item");
                     DataRow r = dtbProblem.Rows[0];

                     string strFormat = "";
                     string strDescription = "";

                     // Header labels are padded to 24 characters so the values form a column. The
                     // values come from the form's patient labels, not from the call.
                     strReportText = strReportText + "Patient Name:".PadRight(24) + lblPatientName.Text;
                     strReportText += "\n" + "HRN:".PadRight(24) + lblHRNData.Text;
                     strReportText += "\n" + "Date of Birth:".PadRight(24) + lblDOBData.Text;
                     strReportText += "\n" + "Sex:".PadRight(24) + lblGenderData.Text;
                     strReportText += "\n" + "Problem IEN:".PadRight(24) + strVienOrProblem;
                     strReportText += "\n\n=============== Problem Detail ===============\n";

                     // Each column returned by the problem call becomes one report line, in the
                     // table's column order, labelled through ProblemCodetoDisplayName.
                     foreach (DataColumn col in dtbProblem.Columns)
                     {
                        if (col.ColumnName == "PROB_DT" ||
                           col.ColumnName == "DT_UPDATED")
                        {
                           // These two columns are cast straight to DateTime. A null or non-date
                           // value throws instead of printing blank.
                           strFormat = ((DateTime)r[col.ColumnName]).ToString(iCareUtilities.DateDispFormat());
                        }
                        else
                           if (col.ColumnName == "PROB_ONSET")
                           {
                              // Onset text is split on '/'. Three parts means a full date, which
                              // is formatted from the DateTime value. Two parts means month/year,
                              // which is shown with month and year only. Any other count keeps the
                              // raw text.
                              strFormat = iCareUtilities.RowToValStr(r, col.ColumnName.ToString());
                              char[] seperator = new char[] { '/' };
                              string[] arrtmp = strFormat.Split(seperator);
                              if (arrtmp.GetLength(0) == 3)
                                 strFormat = ((DateTime)r[col.ColumnName.ToString()]).ToString(iCareUtilities.DateDispFormat());
                              else
                                 if (arrtmp.GetLength(0) == 2)
                                 {
                                    // Day 01 is inserted so the month/year can be parsed.
                                    // Convert.ToDateTime uses the current culture. "03/2019"
                                    // becomes "03/01/2019", and if the display format starts with
                                    // a three-letter month such as "Mar 01, 2019", the result is
                                    // "Mar, 2019".
                                    string strtmp = arrtmp[0] + "/01/" + arrtmp[1];
                                    DateTime dtb = Convert.ToDateTime(strtmp);
                                    strFormat = dtb.ToString(iCareUtilities.DateDispFormat());
                                    strFormat = strFormat.Substring(0, 3) + ", " + arrtmp[1];
                                 }
                           }
                           else
                              if (col.ColumnName == "PROB_NOTES")
                              {
                                 // Notes start on the line below their label, because free text
                                 // may be long.
                                 strFormat = "\n" + iCareUtilities.RowToValStr(r, col.ColumnName.ToString());
                              }
                              else
                              {
                                 strFormat = iCareUtilities.RowToValStr(r, col.ColumnName.ToString());
                              }

                        // The display name plus a colon is padded to 24 characters to match the
                        // header alignment.
                        strDescription = iCareUtilities.ProblemCodetoDisplayName("Problem List", col.ColumnName.ToString()) + ":";
                        strReportText += "\n" + strDescription.PadRight(24) + strFormat;
                     }

                     strDlgTitle = this.Text + " - Problem Detail";
                  }
            }
            else
            {
               MessageBox.Show(this, "There is no visit or problem to display for this item.", "RPMS iCare");
               return;
            }

            // A single dialog call serves both branches, using whichever title and text the branch
            // set.
            DTextView dlg = new DTextView(strDlgTitle, strReportText, false);
            dlg.ShowDialog(this);
         }
         finally
         {

         }
      }

      /// <summary>
      /// Decodes PROB_VISIT_IEN for the snapshot diagnosis tags grid in the same way as the
      /// diagnosis categories viewer. Here each branch opens its own dialog, and a prefix other
      /// than V or P gets the no-item message.
      /// </summary>
      private void ViewSelectedSnapDiagTagDetail()
      {
         try
         {
            // The user may select just one row at a time for viewing the details in the Diagnosis Categories tab
            if (ugdSnapDiagTags.Selected.Rows.Count != 1)
            {
               if (ugdSnapDiagTags.Selected.Rows.Count == 0)
                  MessageBox.Show(this, "No visit or problem detail was selected for display", "RPMS iCare");
               else
                  MessageBox.Show(this, "Please only select one visit or problem at a time for display.", "RPMS iCare");
               return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // Retrieve a visit detail or problem detail
            string strVienOrProblem = iCareUtilities.UGCToStr(ugdSnapDiagTags.Selected.Rows[0], "PROB_VISIT_IEN");
            string strCall = "";
            string strReportText = "";
            if (strVienOrProblem != string.Empty)
            {
               if (strVienOrProblem.StartsWith("V"))
               {
                  // This is for a visit
                  strVienOrProblem = strVienOrProblem.Substring(1, strVienOrProblem.Length - 1);
                  strCall = "BQI GET VISIT RECORD^" + strVienOrProblem;
                  DataTable dtbVisit = iCareDocumentManager.Current.RPMSDataTable(strCall, "tmp_Item");
                  strReportText = iCareUtilities.RowToValStr(dtbVisit.Rows[0], "REPORT_TEXT");
                  string strDlgTitle = this.Text + " - Visit Detail";
                  DTextView dlg = new DTextView(strDlgTitle, strReportText, false);
                  dlg.ShowDialog(this);
               }
               else
                  if (strVienOrProblem.StartsWith("P"))
                  {
                     // This is for a problem
                     strVienOrProblem = strVienOrProblem.Substring(1, strVienOrProblem.Length - 1);
                     // The problem identifier goes in the fourth caret field, as in the diagnosis
                     // categories viewer.
                     strCall = "BQI PATIENT PROBLEM LIST^^^" + strVienOrProblem;

                     DataTable dtbProblem = iCareDocumentManager.Current.RPMSDataTable(strCall, "tmp_Item");
                     DataRow r = dtbProblem.Rows[0];

                     string strFormat = "";
                     string strDescription = "";

                     strReportText = strReportText + "Patient Name:".PadRight(24) + lblPatientName.Text;
                     strReportText += "\n" + "HRN:".PadRight(24) + lblHRNData.Text;
                     strReportText += "\n" + "Date of Birth:".PadRight(24) + lblDOBData.Text;
                     strReportText += "\n" + "Sex:".PadRight(24) + lblGenderData.Text;
                     strReportText += "\n" + "Problem IEN:".PadRight(24) + strVienOrProblem;
                     strReportText += "\n\n=============== Problem Detail ===============\n";

                     foreach (DataColumn col in dtbProblem.Columns)
                     {
                        if (col.ColumnName == "PROB_DT" ||
                              col.ColumnName == "DT_UPDATED")
                        {
                           // The date columns must hold DateTime values for this cast to succeed.
                           strFormat = ((DateTime)r[col.ColumnName]).ToString(iCareUtilities.DateDispFormat());
                        }
                        else 
                           if (col.ColumnName == "PROB_ONSET")
                        {
                           // The onset text follows the same three-part and two-part handling as
                           // the diagnosis categories viewer, where month/year is shown as a
                           // three-character month plus the year.
                           strFormat = iCareUtilities.RowToValStr(r, col.ColumnName.ToString());
                           char[] seperator = new char[] { '/' };
                           string[] arrtmp = strFormat.Split(seperator);
                           if (arrtmp.GetLength(0) == 3)
                              strFormat = ((DateTime)r[col.ColumnName.ToString()]).ToString(iCareUtilities.DateDispFormat());
                           else
                              if (arrtmp.GetLength(0) == 2)
                              {
                                 string strtmp = arrtmp[0] + "/01/" + arrtmp[1];
                                 DateTime dtb = Convert.ToDateTime(strtmp);
                                 strFormat = dtb.ToString(iCareUtilities.DateDispFormat());
                                 strFormat = strFormat.Substring(0, 3) + ", " + arrtmp[1];
                              }
                        }
                        else
                           if (col.ColumnName == "PROB_NOTES")
                           {
                              strFormat = "\n" + iCareUtilities.RowToValStr(r, col.ColumnName.ToString());
                           }
                           else
                           {
                              strFormat = iCareUtilities.RowToValStr(r, col.ColumnName.ToString());
                           }

                        strDescription = iCareUtilities.ProblemCodetoDisplayName("Problem List", col.ColumnName) + ":";
                        strReportText += "\n" + strDescription.PadRight(24) + strFormat;

                     }

                     // The problem report is shown here, inside the branch, rather than after the
                     // if chain.
                     DTextView dlg = new DTextView(this.Text + " - Problem Detail", strReportText, false);
                     dlg.ShowDialog(this);
                  }
                  else
                  {
                     MessageBox.Show(this, "There is no visit or problem to display for this item.", "RPMS iCare");
                     return;
                  }
            }
            else
            {
               MessageBox.Show(this, "There is no visit or problem to display for this item.", "RPMS iCare");
               return;
            }
         }
         finally
         {

         }
      }

      /// <summary>
      /// Opens taxonomy maintenance for the FACTOR of the one selected row. With no selection, or
      /// with several, the user gets a message. An empty factor cell does nothing.
      /// </summary>
      private void ViewSelectedTagDefinitionDetail(UltraGrid ugdSender)
      {
         try
         {
            // The user may select just one row at a time for viewing the details in the Factor Definition Tab
            if (ugdSender.Selected.Rows.Count != 1)
            {
               if (ugdSender.Selected.Rows.Count == 0)
                  MessageBox.Show(this, "No factor defintion item was selected.", "RPMS iCare");
               else
                  MessageBox.Show(this, "Please only select one item at a time for display.", "RPMS iCare");
               return;
            }


            Cursor.Current = Cursors.WaitCursor;

            string strTag = iCareUtilities.UGCToStr(ugdSender.Selected.Rows[0], "FACTOR");

            if (strTag != string.Empty)
            {
               // The factor text is passed to the dialog's constructor, which is shown modally
               // with this form as its owner.
               DTaxonomyMaint dlg = new DTaxonomyMaint(strTag);

               dlg.ShowDialog(this);
            }
         }
         finally
         {

         }
      }
      #endregion
   }
}
