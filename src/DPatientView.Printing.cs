/*
 * Handles the patient view form's toolbar commands, its two print paths and the filter combos on
 * its tabs. A toolbar click is routed by tool key and then by the selected tab's key (and, for
 * Registers, the nested tab) to restore a grid's saved layout, reload a tab, or open a glossary.
 * The visit record document fetches report text in BeginPrint, and PrintPage lays it out with the
 * shared linesPrinted cursor. uprintDocument prints a rich text control kept in PageBody.Tag,
 * using intCheckPrint as the character offset and intCurrentPage as the page number, both reset in
 * BeginPrint. The combo handlers re-query data with a caret-delimited request string, replace the
 * named table in m_dsPatientView with a copy, and rebind the grid.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using RichTextBoxPrintCtrl;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Summary description for DPatientView.
	/// </summary>
	public partial class DPatientView : System.Windows.Forms.Form
	{
    #region UltraToolbarsManager Events

    /// <summary>
    /// The outer switch is on the tool key. Each branch then switches on the key of the tab
    /// selected in utcPatientView, and for Registers on utcRegisters too, so a tab key not listed
    /// in a branch does nothing.
    /// </summary>
    private void ugdt_ToolClick(object sender, ToolClickEventArgs e)
    {
      UltraGrid objGrid = null;
      UltraStatusBar objSBar = null;

      switch (e.Tool.Key)
      {
        case "Reset View":
          objGrid = null;
          objSBar = null;
          // Each listed tab picks its grid and status bar. An unlisted tab, or a Registers sub-tab
          // other than Reminders, leaves objGrid null, and the method returns at the null check
          // below.
          switch (utcPatientView.SelectedTab.Key.ToString())
          {
            case "Alerts":
              objGrid = ugdAlerts;
              objSBar = ustsFlags;
              break;
            case "Reminders":
              objGrid = ugdReminders;
              objSBar = ustsReminders;
              break;
            case "Patient GPRA":
              objGrid = ugdPatientGPRA;
              objSBar = ustsPatientGPRA;
              break;
            case "Problems":
              objGrid = ugdProblemList;
              objSBar = ustsProblemList;
              break;
            case "Referrals":
              objGrid = ugdRefs;
              objSBar = ustsRefs;
              break;
            case "PCC":
              objGrid = ugdPCC;
              objSBar = ustsPCC;
              break;
            case "Diagnostic Tags":
              objGrid = ugdDxTagFactors;
              objSBar = ustsDxTagFactors;
              break;
            case "Registers":
              switch (utcRegisters.SelectedTab.Key.ToString())
              {
                case "Reminders":
                  objGrid = ugdRegReminders;
                  objSBar = ustsRegReminders;
                  break;
              }
              break;
            case "Family History": //--2.11 RTC 607680
              objGrid = ugdFamilyHistoryTab;
              objSBar = ustsFamilyHistoryTab;
              // The layout is reset and the grid rebound to a fresh copy of PatFamHistTab, and the
              // lookup columns are converted again on that reset layout. The saved DesignTime
              // layout is then loaded below, as it is for the other tabs.
              objGrid.ResetDisplayLayout();
              objGrid.DataSource = m_dsPatientView.Tables["PatFamHistTab"].Copy();
              iCareUtilities.ConvertLookupColumns(ugdFamilyHistoryTab, "BQI GET VFILE DISPLAY^Family History Relations^O", false);//--17-Nov-2011 RTC 1022340
              break;
            case "Treatment Prompts": //--6Oct2014 ~RTC:666165
              objGrid = ugdTxPrompts;
              objSBar = ustsTxPrompts;
              break;
            case "Documents": //--7-Jan-2015 ~RTC:1136969
              objGrid = ugdDocuments;
              objSBar = ustsDocuments;
              break;
          }
          if (objGrid == null) return;
          // The layout saved as DesignTime is loaded with all property categories, and the status
          // bar counts are then refreshed. If no such layout exists, the grid keeps its current
          // layout and the counts are left as they are.
          if (objGrid.Layouts.Exists("DesignTime"))
          {
            objGrid.DisplayLayout.Load(objGrid.Layouts["DesignTime"],
                PropertyCategories.All);
            if (objSBar != null) iCareUtilities.UpdateStatusBarRowCounts(objGrid, objSBar);
          }
          break;
        // Before each tab's refresh method runs, that tab's grid Tag is set to "Refresh".
        // cboRefTimeframe sets "Update" on ugdRefs before the same RefreshReferrals call, so the
        // Tag records which path made the call. The Alerts branch sets no Tag.
        case "Refresh":
          switch (utcPatientView.SelectedTab.Key.ToString())
          {
            case "Alerts":
              RefreshFlags();
              break;
            case "Reminders":
              ugdReminders.Tag = "Refresh";
              RefreshReminders();
              break;
            case "Patient GPRA":
              ugdPatientGPRA.Tag = "Refresh";
              RefreshGPRA();
              break;
            case "Problems":
              ugdProblemList.Tag = "Refresh";
              RefreshProblems();
              break;
            case "Referrals":
              ugdRefs.Tag = "Refresh";
              RefreshReferrals();
              break;
            case "PCC":
              ugdPCC.Tag = "Refresh";
              RefreshPCCView();
              break;
            case "Diagnostic Tags":
              ugdDxTagFactors.Tag = "Refresh";
              RefreshDxTags();
              break;
            case "Family History": //--2.11 RTC 607680
              ugdFamilyHistoryTab.Tag = "Refresh";
              RefreshFamilyHistoryTab();
              // ugdFamilyHistory is a second grid, separate from ugdFamilyHistoryTab, and it is
              // marked after the tab reload.
              ugdFamilyHistory.Tag = "Refresh";
              break;
            case "Registers":
              switch (utcRegisters.SelectedTab.Key.ToString())
              {
                case "Reminders":
                  ugdRegReminders.Tag = "Refresh";
                  RefreshRegReminders();
                  break;
              }
              break;
            case "Treatment Prompts": //--6Oct2014 ~RTC:666165
              ugdTxPrompts.Tag = "Refresh";
              RefreshTxPrompts();
              break;
            case "Documents": //--7-Jan-2015 ~RTC:1136969
              ugdDocuments.Tag = "Refresh";
              RefreshDocumentTab();
              break;
          }
          break;
        // Help opens for Reminders (on either tab), Patient GPRA, Diagnostic Tags and Treatment
        // Prompts. Other tabs do nothing.
        case "Glossary":
          switch (utcPatientView.SelectedTab.Key.ToString())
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
              switch (utcRegisters.SelectedTab.Key.ToString())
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
      }
    }

    #endregion

    #region UltraPrintDocument Events

    /// <summary>
    /// The visit comes from the first selected row of ugdRecentVisits: its VST_IEN builds the
    /// request "BQI GET VISIT RECORD^&lt;ien&gt;". The first result row's REPORT_TEXT is split into
    /// the shared lines array that PrintPage reads. A selected row and a result row are needed.
    /// </summary>
    private void uprintVisitRecordDoc_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      char[] split = { '\n' };
      string dfn = iCareUtilities.UGCToStr(ugdRecentVisits.Selected.Rows[0], "VST_IEN");
      string paramString = "BQI GET VISIT RECORD^" + dfn;
      DataTable dt = iCareDocumentManager.Current.RPMSDataTable(paramString, "tmp_Visit");
      // The text is split on '\n' and then '\r' is trimmed from each end, so "\n" and "\r\n"
      // endings both give clean lines. For example, "A\r\nB" becomes "A" and "B".
      lines = iCareUtilities.RowToValStr(dt.Rows[0], "REPORT_TEXT").Split(split);
      int k = 0;
      char[] trim = { '\r' };
      // Elements of an array may be assigned while it is enumerated with foreach, and k keeps the
      // index in step with line.
      foreach (string line in lines)
      {
        lines[k++] = line.TrimEnd(trim);
      } 
    }

    /// <summary>
    /// Each line is drawn at 15 units below the last in 10-point Courier New, starting from
    /// linesPrinted. Because linesPrinted lives outside the method, each page resumes where the
    /// previous page stopped. It is reset to 0 once every line is drawn, so the next print starts
    /// from the first line.
    /// </summary>
    private void uprintVisitRecordDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
      int left = e.MarginBounds.Left;
      int top = e.MarginBounds.Top;
      int right = e.MarginBounds.Right;
      string lastPrinted = String.Empty;
      
      while (linesPrinted < lines.Length)
		  {
        lastPrinted = lines[linesPrinted++];
        // Width is estimated at 10 units per character. With left 100 and right 750, a
        // 66-character line gives 100 + 660 = 760 > 750, so it is wrapped.
        if ((left + lastPrinted.Length * 10) > right)
        {
          char[] split = { ':' };
          string[] stringSplit = lastPrinted.Split(split);
          // The text before the first colon, plus the colon, becomes a label. Every continuation
          // line is indented by the label's width so the wrapped value stays aligned under it.
          // A line with no colon has no label.
          string firstPart = stringSplit.Length > 1 ? stringSplit[0] + ":" : string.Empty;
          // For "Ward:  North", firstPart is "Ward:" and restOfLine is "  North" before the space
          // loop below.
          string restOfLine = lastPrinted.Substring(firstPart.Length, lastPrinted.Length - firstPart.Length);
          int k = 0;
          // Leading spaces after the colon are moved into the label so wrapped parts line up with
          // the first value character. An empty restOfLine ends the loop.
          while (restOfLine.Length > 0 && restOfLine[0] == ' ')
          {
            firstPart = firstPart + " ";
            restOfLine = restOfLine.Substring(1, restOfLine.Length - 1);
            k++;
          }
          int firstPartLength = firstPart.Length;
          string pad = string.Empty;
          // pad is a run of spaces as long as the label, put in front of each continuation part.
          for (int w = 1; w <= firstPartLength; w++)
            pad = pad + " ";
          // size is the characters per part: right divided by 10, less the label width. For
          // example, right 750 and a 12-character label give 75 - 12 = 63.
          int size = ((right / 10) - firstPartLength);
          // dim is the number of parts. With size 63 and a 130-character restOfLine, 130 / 63 = 2,
          // plus 1 gives 3.
          int dim = (restOfLine.Length / size) + 1;
          string[] lineParts = new string[dim];
          k = 0;
          // Tracing 130 characters at size 63: k=0 takes 0..62, k=1 takes 63..125, and k=2 sees
          // 125 >= 130 fail at the check, so it takes the 4-character remainder from 126. k=3
          // stops, because 189 > 130.
          while ((k * size) <= restOfLine.Length)
          {
            if (((k + 1) * size - 1) >= restOfLine.Length)
              lineParts[k] = restOfLine.Substring(k * size, restOfLine.Length - (k * size));
            else
              lineParts[k] = restOfLine.Substring(k * size, size);
            k++;
          }
          // A wrapped line is never split across pages. If all its parts do not fit and the page
          // already holds other lines, linesPrinted is stepped back so the whole line is retried
          // at the top of the next page.
          if ((top + (dim * 15)) >= e.MarginBounds.Bottom && top > e.MarginBounds.Top)
          {
            linesPrinted--;
            e.HasMorePages = true;
            return;
          }
          // The first part is drawn after the label and later parts after pad, with top advancing
          // 15 per part. The bottom check for a wrapped line happens before it is drawn, above.
          for (int y = 0; y < dim; y++)
          {
            if (y == 0)
              e.Graphics.DrawString(firstPart + lineParts[y], new System.Drawing.Font("Courier New", 10),
              System.Drawing.Brushes.Black, left,
              top);
            else
              e.Graphics.DrawString(pad + lineParts[y], new System.Drawing.Font("Courier New", 10),
              System.Drawing.Brushes.Black, left,
              top);
            top = top + 15;
          }
        }
        else
        {
          // For an unwrapped line, linesPrinted already points past this line when the page fills.
          // The next page therefore starts with the following line, and none is repeated.
          e.Graphics.DrawString(lastPrinted, new System.Drawing.Font("Courier New", 10),
            System.Drawing.Brushes.Black, left,
            top);
          top = top + 15;
          if (top >= e.MarginBounds.Bottom)
          {
            e.HasMorePages = true;
            return;
          }
        }
		  }
      // Reached once every line has been drawn.
      linesPrinted = 0;
      e.HasMorePages = false;
    }

    private void uprintDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      // The character offset and page counter are cleared so each print or preview run starts at
      // the first character and page 1. The left footer is stamped with the current time.
      intCheckPrint = 0;
      intCurrentPage = 0;
      uprintDocument.Footer.TextLeft = "\n\nPrinted On: " + DateTime.Now.ToString(iCareUtilities.DateTimeDispFormat());
    }

    /// <summary>
    /// intCurrentPage is advanced for each page. When a page range is chosen, pages before FromPage
    /// are passed through the control's Print with true as the last argument, which moves
    /// intCheckPrint past their text. With FromPage 3: the counter goes to 1, pages 1 and 2 are run
    /// through the loop, and the counter reaches 3, so the page that follows is page 3.
    /// </summary>
    private void uprintDocument_PagePrinting(object sender, Infragistics.Win.Printing.PagePrintingEventArgs e)
    {
      bool pageRange = (e.PageSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages);

      intCurrentPage++;
      while (pageRange && intCurrentPage < e.PageSettings.PrinterSettings.FromPage)
      {
        // The control's Print takes a PrintPageEventArgs, so one is built from this event's
        // graphics, rectangles and settings.
        System.Drawing.Printing.PrintPageEventArgs x = new System.Drawing.Printing.PrintPageEventArgs(e.Graphics, e.RectInsideMargins, e.RectInsideBorders, e.PageSettings);
        intCheckPrint = ((RichTextBoxPrintCtrl.RichTextBoxPrintCtrl)
          e.Document.PageBody.Tag).Print(intCheckPrint,
          ((RichTextBoxPrintCtrl.RichTextBoxPrintCtrl)
          e.Document.PageBody.Tag).TextLength, x, true);

        intCurrentPage++;
      }
    }

    private void uprintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
      bool pageRange = (e.PageSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages);

      // Printing runs from intCheckPrint to the end of the text, and the returned position becomes
      // the start of the next page.
      intCheckPrint = ((RichTextBoxPrintCtrl.RichTextBoxPrintCtrl)
        uprintDocument.PageBody.Tag).Print(intCheckPrint,
        ((RichTextBoxPrintCtrl.RichTextBoxPrintCtrl)
        uprintDocument.PageBody.Tag).TextLength, e, false);
      uprintDocument.Footer.TextRight = "\n\nPage " + intCurrentPage.ToString();

      // More pages follow while text remains and, under a page range, the current page is before
      // ToPage. With FromPage 3 and ToPage 4, page 3 continues (3 < 4) and page 4 ends the job.
      if (intCheckPrint < ((RichTextBoxPrintCtrl.RichTextBoxPrintCtrl)
        uprintDocument.PageBody.Tag).TextLength
        && (!pageRange || intCurrentPage < e.PageSettings.PrinterSettings.ToPage)) e.HasMorePages = true;
      else e.HasMorePages = false;
    }

    private void uprintDocument_PageFooterPrinting(object sender, Infragistics.Win.Printing.HeaderFooterPrintingEventArgs e)
    {
      uprintDocument.Footer.TextRight = "\n\nPage " + intCurrentPage.ToString();
    }

    private void uprintDocument_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      // The print dialog is set back to all pages with a 1-1 range. A new PrintDocument starts on
      // the system default printer, so its name puts the dialog back on that printer for the next
      // print.
      dlgPrint.PrinterSettings.FromPage = 1;
      dlgPrint.PrinterSettings.ToPage = 1;
      dlgPrint.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
      System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
      dlgPrint.PrinterSettings.PrinterName = pd.PrinterSettings.PrinterName;
    }

    #endregion

    #region UltraPrintPreviewDialog Events

    private void udlgPrintPreview_Printing(object sender, Infragistics.Win.Printing.PrintingEventArgs e)
    {
      // The print dialog is shown before the preview prints. OK refreshes the preview and lets
      // printing go on; any other result cancels it.
      if (dlgPrint.ShowDialog() == DialogResult.OK)
        udlgPrintPreview.Refresh();
      else
        e.Cancel = true;
    }

    private void ugdProblemList_InitializePrint(object sender, CancelablePrintEventArgs e)
    {
      // Free row sizing with multi-line cells lets printed problem rows grow to show all of their
      // text.
      e.PrintLayout.Override.RowSizing = RowSizing.AutoFree;
      e.PrintLayout.Override.CellMultiLine = DefaultableBoolean.True;
    }

    #endregion

		#region TabView Combo Events

		private void cboFlagView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
      this.Update();
      // The method returns if the Alerts table is absent.
      if (m_dsPatientView.Tables["Alerts"] == null) return;

      // "S" and "H" keep rows with that FLAG_STATUS, and "A" clears the filter. Any other value
      // leaves the current filter in place.
      switch (cboFlagView.SelectedValue.ToString())
      {
        case "S": m_dsPatientView.Tables["Alerts"].DefaultView.RowFilter = "FLAG_STATUS='S'";
          break;
        case "H": m_dsPatientView.Tables["Alerts"].DefaultView.RowFilter = "FLAG_STATUS='H'";
          break;
        case "A": m_dsPatientView.Tables["Alerts"].DefaultView.RowFilter = "";
          break;
      }

			// The first visible row is made active, selected and the pivot, so a shift-click range
			// starts from it. The flag actions on both toolbars are then enabled or disabled to
			// match that selection.
			ugdAlerts.Selected.Rows.Clear();
			if (ugdAlerts.Rows.Count > 0)
			{
				ugdAlerts.Rows[0].Activate();
				ugdAlerts.Rows[0].Selected = true;
        ISelectionManager selectedRows;
				selectedRows = ugdAlerts;
				selectedRows.SetPivotItem(ugdAlerts.Rows[0], false);
			}

			iCareUtilities.EnableFlagActions(ugdAlerts, utbmFlags);
			iCareUtilities.EnableFlagActions(ugdAlerts, utbmPatientMain);

			((LabelTool)utbmFlags.Toolbars["utbAlertsTools"].Tools["Total Flags"]).SharedProps.Caption = "";
			iCareUtilities.UpdateStatusBarRowCounts(ugdAlerts, ustsFlags);
		}

		private void cboProbListTimeframe_SelectedIndexChanged(object sender, System.EventArgs e)
		{
      try
      {
        this.Update();
        Cursor.Current = Cursors.WaitCursor;

        string tf = cboProbListTimeframe.SelectedValue.ToString();
        // "ALL" is sent as an empty timeframe. For example, patient 123 with ALL gives "BQI
        // PATIENT PROBLEM LIST^123^".
        if (tf == "ALL")
          tf = "";

        string dfn = m_PtDocument.DFN.ToString();
        string paramString;
        paramString = "BQI PATIENT PROBLEM LIST^" + dfn;
        paramString += "^" + tf;
        DataTable dt = DocManager.RPMSDataTable(paramString, "tmp_PtProbs");

        // DataSet table names must be unique and Add throws on a duplicate, so the old tmp_PtProbs
        // is removed before the copy is added.
        if (m_dsPatientView.Tables.IndexOf("tmp_PtProbs") != -1)
          m_dsPatientView.Tables.Remove("tmp_PtProbs");
        m_dsPatientView.Tables.Add(dt.Copy());

        ugdProblemList.DataSource = m_dsPatientView.Tables["tmp_PtProbs"];
        iCareUtilities.UpdateStatusBarRowCounts(ugdProblemList, ustsProblemList);
        iCareUtilities.SetUGDisplayFormats(ugdProblemList);

        // Each row is sized to fit its text after binding.
        foreach (UltraGridRow row in ugdProblemList.Rows)
          row.PerformAutoSize();
      }
      finally
      {}
		}

		private void cboLastVisit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
      try
      {
        this.Update();
        Cursor.Current = Cursors.WaitCursor;

        string tf = cboLastVisit.SelectedValue.ToString();
        // As for problems, "ALL" becomes an empty timeframe in "BQI PATIENT RECENT
        // VISITS^<dfn>^<tf>".
        if (tf == "ALL")
          tf = "";

        string dfn = m_PtDocument.DFN.ToString();
        string paramString;
        paramString = "BQI PATIENT RECENT VISITS^" + dfn;
        paramString += "^" + tf;
        DataTable dt = DocManager.RPMSDataTable(paramString, "tmp_PtVisits");

        // The old table is removed first, since a duplicate table name cannot be added to the
        // DataSet.
        if (m_dsPatientView.Tables.IndexOf("tmp_PtVisits") != -1)
          m_dsPatientView.Tables.Remove("tmp_PtVisits");
        m_dsPatientView.Tables.Add(dt.Copy());

        ugdRecentVisits.DataSource = m_dsPatientView.Tables["tmp_PtVisits"];
        iCareUtilities.SetUGDisplayFormats(ugdRecentVisits);

        ugdRecentVisits.Selected.Rows.Clear();
        if (ugdRecentVisits.Rows.Count > 0)
        {
          ugdRecentVisits.Rows[0].Activate();
          ugdRecentVisits.Rows[0].Selected = true;
          ISelectionManager selectedRows;
          selectedRows = ugdRecentVisits;
          selectedRows.SetPivotItem(ugdRecentVisits.Rows[0], false);
        }
        // The band's sort is replaced with a single descending sort on VST_DT.
        ugdRecentVisits.Rows.Band.SortedColumns.Clear();
        ugdRecentVisits.Rows.Band.SortedColumns.Add("VST_DT", true);
      }
      finally
      {}
		}

		private void cboNextAppt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
      try
      {
        this.Update();
        Cursor.Current = Cursors.WaitCursor;

        string tf = cboNextAppt.SelectedValue.ToString();
        if (tf == "ALL")
          tf = "T+1000M"; //1000 months from now to cover appts a year away or more

        string dfn = m_PtDocument.DFN.ToString();
        string paramString;
        paramString = "BQI PATIENT SCHEDULED APPTS^" + dfn;
        paramString += "^" + tf;
        DataTable dt = DocManager.RPMSDataTable(paramString, "tmp_PtAppts");

        // The table is replaced the same way as for problems and visits, and then rebound.
        if (m_dsPatientView.Tables.IndexOf("tmp_PtAppts") != -1)
          m_dsPatientView.Tables.Remove("tmp_PtAppts");
        m_dsPatientView.Tables.Add(dt.Copy());

        ugdSchedAppts.DataSource = m_dsPatientView.Tables["tmp_PtAppts"];
        iCareUtilities.SetUGDisplayFormats(ugdSchedAppts);
        // AP_DATE is shown with the date-time display format, not the general format set just
        // above.
        ugdSchedAppts.Rows.Band.Columns["AP_DATE"].Format = iCareUtilities.DateTimeDispFormat();

        ugdSchedAppts.Selected.Rows.Clear();
        if (ugdSchedAppts.Rows.Count > 0)
        {
          ugdSchedAppts.Rows[0].Activate();
          ugdSchedAppts.Rows[0].Selected = true;
          ISelectionManager selectedRows;
          selectedRows = ugdSchedAppts;
          selectedRows.SetPivotItem(ugdSchedAppts.Rows[0], false);
        }
      }
      finally
      {}
		}

    private void cboRefTimeframe_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.Update();
      try
      {
        // "Update" is set here, while the toolbar Refresh sets "Refresh" before the same
        // RefreshReferrals call.
        ugdRefs.Tag = "Update";
        RefreshReferrals();
      }
      finally
      {}
    }

		#endregion

    #region Documents Tab

    private void cboGenRptType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
      this.Update();
      // A non-empty Tag on the type combo stops any loading: the subtype combo is hidden and
      // unbound and the report box cleared.
      if (cboGenRptType.Tag.ToString() != "")
      {
        utbmGenReports.Tools["cboGenRptSubType"].SharedProps.Visible = false;
        cboGenRptSubType.DataSource = null;
        rtbpGenReports.Text = string.Empty;
        return;
      }
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        cboGenRptType.Refresh();
        // SelectedValue is a row view of the report list. A row with a DEFINITION needs a subtype
        // list, while a row without one is run directly through its RPC.
        DataRowView selected = (DataRowView)cboGenRptType.SelectedValue;
        if (selected != null)
        {
          string reportName = selected["REPORT_NAME"].ToString();
          if (selected["DEFINITION"].ToString() != string.Empty)
          {
            switch (reportName)
            {
              case "Health Summary":
                utbmGenReports.Tools["cboGenRptSubType"].SharedProps.Visible = true;
                cboGenRptSubType.DataSource = null;
                cboGenRptSubType.Refresh();
                string paramString;
                paramString = "BQI HEALTH SUMMARY TYPE";
                // Each subtype list is fetched, sorted by its name column through DefaultView,
                // copied into the DataSet, and bound through that view, so items appear sorted.
                if (m_dsPatientView.Tables.IndexOf("tmp_HealthSummTypes") != -1)
                  m_dsPatientView.Tables.Remove("tmp_HealthSummTypes");
                DataTable dt = DocManager.RPMSDataTable(paramString, "tmp_HealthSummTypes");
                dt.DefaultView.Sort = "HEALTH_SUMMARY_TYPE_NM";
                m_dsPatientView.Tables.Add(dt.Copy());
                cboGenRptSubType.DisplayMember = "HEALTH_SUMMARY_TYPE_NM";
                cboGenRptSubType.DataSource = dt.DefaultView;
                this.Update();
                // Health Summary preselects "ADULT REGULAR" if it is in the list. Supplement and
                // wellness set SelectedIndex to -1, so nothing is chosen until the user picks one.
                for (int j = 0; j < cboGenRptSubType.Items.Count; j++)
                {
                  selected = (DataRowView)cboGenRptSubType.Items[j];
                  if (selected["HEALTH_SUMMARY_TYPE_NM"].ToString() == "ADULT REGULAR")
                  {
                    cboGenRptSubType.SelectedIndex = j;
                    break;
                  }
                }
                break;
              case "Supplement":
                utbmGenReports.Tools["cboGenRptSubType"].SharedProps.Visible = true;
                cboGenRptSubType.DataSource = null;
                cboGenRptSubType.Refresh();
                paramString = "BQI SUPPLEMENT TYPE";
                if (m_dsPatientView.Tables.IndexOf("tmp_SupplTypes") != -1)
                  m_dsPatientView.Tables.Remove("tmp_SupplTypes");
                DataTable dt2 = DocManager.RPMSDataTable(paramString, "tmp_SupplTypes");
                dt2.DefaultView.Sort = "SUPPLEMENT_NAME";
                m_dsPatientView.Tables.Add(dt2.Copy());
                cboGenRptSubType.DisplayMember = "SUPPLEMENT_NAME";
                cboGenRptSubType.DataSource = dt2.DefaultView;
                cboGenRptSubType.SelectedIndex = -1;
                this.Update();
                break;
              case "Patient Wellness Handout":
                utbmGenReports.Tools["cboGenRptSubType"].SharedProps.Visible = true;
                cboGenRptSubType.DataSource = null;
                cboGenRptSubType.Refresh();
                paramString = "BQI PATIENT WELLNESS TYPE";
                if (m_dsPatientView.Tables.IndexOf("tmp_WellSummTypes") != -1)
                  m_dsPatientView.Tables.Remove("tmp_WellSummTypes");
                DataTable dt3 = DocManager.RPMSDataTable(paramString, "tmp_WellSummTypes");
                dt3.DefaultView.Sort = "PATIENT_WELLNESS_TYPE_NM";
                m_dsPatientView.Tables.Add(dt3.Copy());
                cboGenRptSubType.DisplayMember = "PATIENT_WELLNESS_TYPE_NM";
                cboGenRptSubType.DataSource = dt3.DefaultView;
                cboGenRptSubType.SelectedIndex = -1;
                this.Update();
                break;
              default:
                // A report with a DEFINITION but no subtype case shown here hides the subtype
                // combo and clears the text.
                utbmGenReports.Tools["cboGenRptSubType"].SharedProps.Visible = false;
                cboGenRptSubType.DataSource = null;
                rtbpGenReports.Text = string.Empty;
                break;
            }
          }
          else
          {
            //----16-Nov-2009 added check for required taxonomy
            if (selected.DataView.Table.Columns.Contains("TAX_CHECK"))
            {
              string ichkTax = selected["TAX_CHECK"].ToString();
              if (ichkTax.Length > 0)
              {
                // If the taxonomy check fails, "{User Cancelled Display}" is shown and the report
                // is not requested.
                if (!iCareUtilities.TaxonomyReportCheck(ichkTax, reportName))
                {
                  utbmGenReports.Tools["cboGenRptSubType"].SharedProps.Visible = false;
                  cboGenRptSubType.DataSource = null;
                  rtbpGenReports.Text = "{User Cancelled Display}";
                  return;
                }
              }
            }
            string paramString;
            // The RPC from the row gets the patient DFN appended; for example "RPC" with DFN 123
            // becomes "RPC^123".
            paramString = selected["RPC"].ToString();
            string dfn = Patient.DFN.ToString();
            paramString += "^" + dfn;
            utbmGenReports.Tools["cboGenRptSubType"].SharedProps.Visible = false;
            cboGenRptSubType.DataSource = null;
            DataTable dt4 = DocManager.RPMSDataTable(paramString, "tmp_Report");
            if (m_dsPatientView.Tables.IndexOf("tmp_Report") != -1)
              m_dsPatientView.Tables.Remove("tmp_Report");
            m_dsPatientView.Tables.Add(dt4.Copy());
            if (dt4.Rows.Count > 0)
            {
              DataRow mydtr = dt4.Rows[0];
              string reportText = mydtr["REPORT_TEXT"].ToString();
              // Text that is only whitespace counts as no data, and so does a result with no rows.
              if (reportText.Trim().Length > 0)
              {
                rtbpGenReports.Text = mydtr["REPORT_TEXT"].ToString();
              }
              else rtbpGenReports.Text = "{No Data Available}";
            }
            else rtbpGenReports.Text = "{No Data Available}";
          }
        }
        else
        {
          // With nothing selected, the subtype combo is hidden and the report cleared.
          utbmGenReports.Tools["cboGenRptSubType"].SharedProps.Visible = false;
          cboGenRptSubType.DataSource = null;
          rtbpGenReports.Text = string.Empty;
        }
      }
      finally
      {}
    }
    #endregion
	}
}
