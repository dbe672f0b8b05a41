/*
 * Builds the tooltip title and message for the form's grids and stores them in the form fields
 * strToolTipTitle and strToolTipMsg, which callers read after each Create method returns. Most
 * help text comes from global tables fetched through iCareUtilities.RPMSGetGlobalTable: the code
 * copies a table, makes one column its primary key and finds the row by a column key or a MEAS_IEN
 * value, sometimes in two steps. Community cells instead list rows from the open Community Alerts
 * window. Other helpers reset a ToolTip, make bold labels, run a quick patient search, and check a
 * diagnostic tag status change with a server call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Data;

using Microsoft.Win32;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;

namespace GalvoZa.iCare
{
	public partial class DPanelView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Chooses the text by whether a column header (bByCell false) or a cell (bByCell true) is
		/// hovered, then by the grid's Name; oObject must be a ColumnHeader or an UltraGridCell to
		/// match, or the cast throws.
		/// </summary>
		private void CreateToolTipMsg(bool bByCell, System.Object oObject, UltraGrid ugdSender) 
		{
			// Both fields are cleared first, so any grid name, caption or lookup that matches
			// nothing leaves an empty title and message.
			strToolTipMsg = "";
			strToolTipTitle = "";

			string strColKey = ""; 
			string strCode = ""; 
			DataTable table = null; 
			DataColumn column; 
			// One single-slot array is reused as the primary key for every table set up below.
			DataColumn[] PrimaryKeyColumns = new DataColumn[1]; 
			DataRow oDR; 
			ColumnHeader oColHdr; 
			UltraGridCell oCell; 
			string strCommunity; 
			mdiCommunityAlerts oCA; 
			DataTable dtGrid; 


			if (!bByCell)
			{
				oColHdr = (ColumnHeader) oObject;
				
				// Grids whose Name is not listed here get no header tooltip.
				switch (ugdSender.Name) 
				{
				case "ugdReminders":
				case "ugdRegisterReminders": 
					strColKey = oColHdr.Column.Key.ToString(); 
					strCode = ""; 
					// The copy gets its own primary key, so the shared global table is left as it
					// was.
					table = iCareUtilities.RPMSGetGlobalTable("RemindersColumnNames", false).Copy(); 
					column = table.Columns["CODE"];
					PrimaryKeyColumns[0] = column; 
					table.PrimaryKey = PrimaryKeyColumns;
					// First step: the column key is looked up in the CODE column to get the
					// measure's MEAS_IEN. If no row matches, both fields stay empty and the
					// caption is not used.
					oDR = table.Rows.Find(strColKey); 
					if (oDR != null) 
					{
						strCode = iCareUtilities.RowToValStr(oDR, "MEAS_IEN");
						table = iCareUtilities.RPMSGetGlobalTable("RemindersHelp", false).Copy(); 
						column = table.Columns["MEAS_IEN"];
						PrimaryKeyColumns[0] = column; 
						table.PrimaryKey = PrimaryKeyColumns;
						// Second step: the MEAS_IEN value is the key into the help table.
						oDR = table.Rows.Find(strCode); 
						if (oDR != null) 
						{
							// For example, caption "Flu Shot" with CLIN_GROUP "Adult" gives the
							// title "Flu Shot  (Adult)"; the message is the STATUS line, a blank
							// line, then REPORT_TEXT.
							strToolTipTitle = oColHdr.Caption + "  (" + iCareUtilities.RowToValStr(oDR, "CLIN_GROUP") + ")"; 
                            strToolTipMsg = "Status: " + iCareUtilities.RowToValStr(oDR, "STATUS") + "\n\n" + iCareUtilities.RowToValStr(oDR, "REPORT_TEXT");
						}
						else 
						{
							// Measure known but no help row: only the caption is shown, with no
							// title.
							strToolTipMsg = oColHdr.Caption;
						}
					}
					break; 
				case "ugdGPRA":
					strColKey = oColHdr.Column.Key.ToString(); 
					strCode = ""; 
					table = iCareUtilities.RPMSGetGlobalTable("GPRAColumnNames", false).Copy(); 
					column = table.Columns["CODE"];
					PrimaryKeyColumns[0] = column; 
					table.PrimaryKey = PrimaryKeyColumns;
					oDR = table.Rows.Find(strColKey); 
					if (oDR != null) 
					{
						strCode = iCareUtilities.RowToValStr(oDR, "MEAS_IEN");
						table = iCareUtilities.RPMSGetGlobalTable("GPRAHelp", false).Copy(); 
						column = table.Columns["MEAS_IEN"];
						PrimaryKeyColumns[0] = column; 
						table.PrimaryKey = PrimaryKeyColumns;
						oDR = table.Rows.Find(strCode); 
						if (oDR != null) 
						{
							strToolTipTitle = oColHdr.Caption; 
							strToolTipMsg = iCareUtilities.RowToValStr(oDR, "REPORT_TEXT");
							// Empty REPORT_TEXT falls back to the bare caption with no title, as
							// when no help row is found.
							if (strToolTipMsg.Length == 0) 
							{
								strToolTipTitle = ""; 
								strToolTipMsg = oColHdr.Caption;
							} 
						} 
						else 
						{
							strToolTipMsg = oColHdr.Caption;
						}
					}
					break; 
				case "ugdRegisterMain":
					strColKey = oColHdr.Column.Key.ToString(); 
					strCode = ""; 
					// Single-step lookup: the header's column key is found directly in the CODE
					// column of the help table.
					table = iCareUtilities.RPMSGetGlobalTable("CareMgmtMainHelp", false).Copy(); 
					column = table.Columns["CODE"];
					PrimaryKeyColumns[0] = column; 
					table.PrimaryKey = PrimaryKeyColumns;
					oDR = table.Rows.Find(strColKey); 
					if (oDR != null) 
					{
						strToolTipTitle = oColHdr.Caption; 
						strToolTipMsg = iCareUtilities.RowToValStr(oDR, "REPORT_TEXT");
						if (strToolTipMsg.Length == 0) 
						{
							strToolTipTitle = ""; 
							strToolTipMsg = oColHdr.Caption;
						} 
					} 
					else 
					{
						strToolTipMsg = oColHdr.Caption;
					}
					break; 
				case "ugdRemindersAgg": 
					// These headers are matched by their caption text, not their key, so renaming
					// a caption drops its tooltip. The same strings appear in
					// CreateRemindersAggHeaderToolTipMsg, and changing one copy does not change
					// the other.
					switch (oColHdr.Caption) 
					{
					case "# Patients Eligible":
						strToolTipTitle = oColHdr.Caption; 
						strToolTipMsg = "The total number of patients in this panel who need an individual reminder.";
						break; 
					case "# Patients Current": 
						strToolTipTitle = oColHdr.Caption; 
						strToolTipMsg = "\"Current\" is defined as any due date in the future (not including today).";
						break; 
					case "% Current":
						strToolTipTitle = oColHdr.Caption; 
						strToolTipMsg = "The total percentage of patients in this panel who are current for an\n";
						strToolTipMsg += "individual reminder, i.e., [# Patients Current] divided by [# Patients\n";
						strToolTipMsg += "Eligible].  Because of the 1 month \"grace\" period for the overdue definition,\n";
						strToolTipMsg += "the total percentage of Current and Overdue may not equal 100%. ";
						break; 
					case "# Patients Overdue": 
						strToolTipTitle = oColHdr.Caption; 
						strToolTipMsg = "\"Overdue\" is defined as the due date equals or is before [today - 30 days],\n";
						strToolTipMsg += "i.e., the reminder is NOT counted as overdue for purposes of performance until\n";
						strToolTipMsg += "at least a month. The total of the Patients Current and the Patients Overdue\n";
						strToolTipMsg += "may not equal the total Patients Eligible, because of the 1 month \"grace\"\n";
						strToolTipMsg += "period for the overdue definition.";
						break; 
					case "% Overdue":
						strToolTipTitle = oColHdr.Caption; 
						strToolTipMsg = "The total percentage of patients in this panel who are overdue for an\n";
						strToolTipMsg += "individual reminder, i.e., [# Patients Overdue] divided by [# Patients\n";
						strToolTipMsg += "Eligible].  Because of the 1 month \"grace\" period for the overdue definition,\n";
						strToolTipMsg += "the total percentage of Current and Overdue may not equal 100%.";
						break; 
					}
					break; 
				}
			} 
			else 
			{
				// Cell tooltips: each grid below reads its key from named cells in the hovered
				// row, so those columns must exist in that grid.
				oCell = (UltraGridCell) oObject; 
				switch (ugdSender.Name) 
				{
					case "ugdPatients": 
					case "ugdReminders": 
					case "ugdGPRA": 
					case "ugdRegisterReminders": 
						// The row's COM cell text names the community whose alerts are listed.
						strCommunity = oCell.Row.Cells["COM"].Text; 
						// Nothing is shown unless the main window exists and has a CommunityAlerts
						// tab.
						if (iCareDocumentManager.DiCareMain != null) 
						{
							if (iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabsFromKey("CommunityAlerts") != null) 
							{
								oCA = (mdiCommunityAlerts) iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabFromKey("CommunityAlerts").Form;
								if (oCA.ugdCommunityAlerts.DataSource != null) 
								{
									// ToTable makes a separate table, so the RowFilter set next
									// does not change the rows shown in the alerts grid.
									dtGrid = ((DataView) oCA.ugdCommunityAlerts.DataSource).ToTable(); 
									// Single quotes are doubled so the name stays one string
									// literal in the filter expression; for example A'B becomes
									// 'A''B'.
									dtGrid.DefaultView.RowFilter = "COMMUNITY = '" + strCommunity.Replace("'", "''") + "'";
									foreach (DataRowView dr in dtGrid.DefaultView) 
									{
										// A newline goes between entries only, so two alerts give
										// "type - category (n)\ntype - category (n)". If no alert
										// matches, the message stays empty but the title is still
										// set.
										if (strToolTipMsg.Length > 0) strToolTipMsg += "\n"; 
										strToolTipMsg += dr["ALERT_TYPE"].ToString() + " - " + dr["DX_CAT"].ToString() + " (" + dr["NUM_CASES"].ToString() + ")";
									}
								} 
								else 
								{
									// The alert grid has no data source yet, so a prompt to open
									// that tab is shown instead of alerts.
									strToolTipMsg = "Community Alerts have not yet been retrieved from RPMS.  Please access the Community Alerts tab from the Main window.";
								}
								strToolTipTitle = "Community Alerts for " + strCommunity;
							}
						} 
						break; 
					case "ugdDiagnosticTags": 
						// TAG_IEN is matched against DIAG_IEN in the tag help table; the title is
						// the row's TAG_NAME cell.
						strCode = oCell.Row.Cells["TAG_IEN"].Text;
						table = iCareUtilities.RPMSGetGlobalTable("DxTagHelp", false).Copy(); 
						column = table.Columns["DIAG_IEN"];
						PrimaryKeyColumns[0] = column; 
						table.PrimaryKey = PrimaryKeyColumns;
						oDR = table.Rows.Find(strCode); 
						if (oDR != null) 
						{
							strToolTipTitle = oCell.Row.Cells["TAG_NAME"].Text;
							strToolTipMsg = iCareUtilities.RowToValStr(oDR, "DESC_TEXT");
						}
						break; 
					case "ugdRemindersAgg": 
						// The row's MEAS_IEN cell feeds the same one-step help lookup that
						// CreateRemindersAggToolTipMsg performs.
						strCode = oCell.Row.Cells["MEAS_IEN"].Text; 
						table = iCareUtilities.RPMSGetGlobalTable("RemindersHelp", false).Copy(); 
						column = table.Columns["MEAS_IEN"];
						PrimaryKeyColumns[0] = column; 
						table.PrimaryKey = PrimaryKeyColumns;
						oDR = table.Rows.Find(strCode); 
						if (oDR != null) 
						{
							strToolTipTitle = oCell.Row.Cells["REMINDER"].Text + "  (" + iCareUtilities.RowToValStr(oDR, "CLIN_GROUP") + ")";
							strToolTipMsg = iCareUtilities.RowToValStr(oDR, "REPORT_TEXT");
						}
						break; 
					case "ugdGPRAAgg": 
						// Same lookup against the performance help table; the title is the
						// INDICATOR cell, with no clinical group.
						strCode = oCell.Row.Cells["MEAS_IEN"].Text; 
						table = iCareUtilities.RPMSGetGlobalTable("GPRAHelp", false).Copy(); 
						column = table.Columns["MEAS_IEN"];
						PrimaryKeyColumns[0] = column; 
						table.PrimaryKey = PrimaryKeyColumns;
						oDR = table.Rows.Find(strCode); 
						if (oDR != null) 
						{
							strToolTipTitle = oCell.Row.Cells["INDICATOR"].Text;
							strToolTipMsg = iCareUtilities.RowToValStr(oDR, "REPORT_TEXT");
						}
						break; 
					case "ugdRegisterMain": 
						
						// In the register grid, only the COM column shows community alerts; every
						// other column may carry a companion column with the "_HIDDEN" suffix.
						if (oCell.Column.Key.ToString() == "COM") 
						{
							// it is a community cell, so retrieve aggregations for relevant community
							strCommunity = oCell.Row.Cells["COM"].Text; 

							if (iCareDocumentManager.DiCareMain != null) 
							{
								if (iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabsFromKey("CommunityAlerts") != null) 
								{
									oCA = (mdiCommunityAlerts) iCareDocumentManager.DiCareMain.ultraMDIDiCareMain.TabFromKey("CommunityAlerts").Form;
									if (oCA.ugdCommunityAlerts.DataSource != null) 
									{
										dtGrid = ((DataView) oCA.ugdCommunityAlerts.DataSource).ToTable(); 
										dtGrid.DefaultView.RowFilter = "COMMUNITY = '" + strCommunity.Replace("'", "''") + "'";
										foreach (DataRowView dr in dtGrid.DefaultView) 
										{
											if (strToolTipMsg.Length > 0) strToolTipMsg += "\n"; 
											strToolTipMsg += dr["ALERT_TYPE"].ToString() + " - " + dr["DX_CAT"].ToString() + " (" + dr["NUM_CASES"].ToString() + ")";
										}
									} 
									else 
									{
										strToolTipMsg = "Community Alerts have not yet been retrieved from RPMS.  Please access the Community Alerts tab from the Main window.";
									}
									strToolTipTitle = "Community Alerts for " + strCommunity;
								}
							} 
						} 
						else 
						{   // it is an aggregation cell, so retrieve hidden value property as well
							// A cell in column X uses the text of column X_HIDDEN in the same row,
							// and only if the band has that column and its text is not empty.
							if (oCell.Band.Columns.IndexOf(oCell.Column.Key.ToString() + "_HIDDEN") != -1) 
							{
								if (((string) iCareUtilities.UGCToStr(oCell.Row, oCell.Column.Key.ToString() + "_HIDDEN") != "")) 
								{
									string strColHidden = oCell.Column.Key.ToString() + "_HIDDEN";
									string strColCDHidden = (string) iCareUtilities.UGCToStr(oCell.Row, strColHidden); 
									// The message is the hidden text up to the first character
									// built by Convert.ToChar(26); the title stays empty.
									strToolTipMsg = strColCDHidden.Substring(0, strColCDHidden.IndexOf(Convert.ToChar(26), 0));
								}
							}
						}
						break; 
				}
			}
		}

		/// <summary>
		/// Resets the ToolTip before new text is shown. It clears the grid's tip text, sets short
		/// initial and reshow delays of 100 ms, and empties strCurrentToolTipValue. If tt is null,
		/// nothing happens, and strCurrentToolTipValue keeps its value.
		/// </summary>
		private void ClearToolTipMsg(System.Windows.Forms.ToolTip tt, UltraGrid ugd) 
		{
			if (tt != null) 
			{ 
				tt.Active = true;
				tt.SetToolTip(ugd, "");
				tt.AutoPopDelay = 0;
				tt.InitialDelay = 100;
				tt.ReshowDelay = 100;
				strCurrentToolTipValue = "";
			}
		}
 
		/// <summary>
		/// Same two-step lookup as the reminders header branch of CreateToolTipMsg, but the second
		/// step uses the RegisterRemindersHelp table and the message is REPORT_TEXT alone, with no
		/// status line. If either lookup misses, both fields stay empty and the caption is not
		/// used.
		/// </summary>
		private void CreateRegisterRemindersToolTipMsg(ColumnHeader ugColHdr)
		{
			strToolTipMsg = "";
			strToolTipTitle = "";

			string strColKey = ugColHdr.Column.Key.ToString();
            string strCode = "";
            DataTable table = iCareUtilities.RPMSGetGlobalTable("RemindersColumnNames", false).Copy();
            DataColumn column = table.Columns["CODE"];
			DataColumn[] PrimaryKeyColumns = new DataColumn[1]; 
			PrimaryKeyColumns[0] = column; 
			table.PrimaryKey = PrimaryKeyColumns;
            DataRow oDR = table.Rows.Find(strColKey);
			if (oDR != null) 
			{
				strCode = iCareUtilities.RowToValStr(oDR, "MEAS_IEN");

                DataTable table2 = iCareUtilities.RPMSGetGlobalTable("RegisterRemindersHelp", false).Copy(); 
                column = table2.Columns["MEAS_IEN"];
				// A fresh key array is built for the second table instead of reusing the first
				// one.
				PrimaryKeyColumns = new DataColumn[1]; 
				PrimaryKeyColumns[0] = column; 
                table2.PrimaryKey = PrimaryKeyColumns;
                oDR = table2.Rows.Find(strCode); 

				if (oDR != null) 
				{
					strToolTipTitle = ugColHdr.Caption + "  (" + iCareUtilities.RowToValStr(oDR, "CLIN_GROUP") + ")"; 
					strToolTipMsg = iCareUtilities.RowToValStr(oDR, "REPORT_TEXT");
				}
			}
		}

		/// <summary>
		/// Fixed explanations for the reminder summary headers, chosen by exact caption text. Any
		/// other caption leaves both fields empty; the key and code locals are not read.
		/// </summary>
		private void CreateRemindersAggHeaderToolTipMsg(ColumnHeader ugColHdr) 
		{
			strToolTipMsg = "";
			strToolTipTitle = "";

			// NOTE: THIS SUB ONLY FUNCTIONS FOR REMINDER SUMMARY GRID
		
			string strColKey = ugColHdr.Column.Key.ToString(); 
			string strCode = ""; 
            switch (ugColHdr.Caption)
            {
                case "# Patients Eligible":
                    strToolTipTitle = ugColHdr.Caption; 
                    strToolTipMsg = "The total number of patients in this panel who need an individual reminder.";
                    break; 
                case "# Patients Current": 
                    strToolTipTitle = ugColHdr.Caption; 
                    strToolTipMsg = "\"Current\" is defined as any due date in the future (not including today).";
                    break; 
                case "% Current":
                    strToolTipTitle = ugColHdr.Caption; 
                    strToolTipMsg = "The total percentage of patients in this panel who are current for an\n";
                    strToolTipMsg += "individual reminder, i.e., [# Patients Current] divided by [# Patients\n";
                    strToolTipMsg += "Eligible].  Because of the 1 month \"grace\" period for the overdue definition,\n";
                    strToolTipMsg += "the total percentage of Current and Overdue may not equal 100%. ";
                    break; 
                case "# Patients Overdue": 
                    strToolTipTitle = ugColHdr.Caption; 
                    strToolTipMsg = "\"Overdue\" is defined as the due date equals or is before [today - 30 days],\n";
                    strToolTipMsg += "i.e., the reminder is NOT counted as overdue for purposes of performance until\n";
                    strToolTipMsg += "at least a month. The total of the Patients Current and the Patients Overdue\n";
                    strToolTipMsg += "may not equal the total Patients Eligible, because of the 1 month \"grace\"\n";
                    strToolTipMsg += "period for the overdue definition.";
                    break; 
                case "% Overdue":
                    strToolTipTitle = ugColHdr.Caption; 
                    strToolTipMsg = "The total percentage of patients in this panel who are overdue for an\n";
                    strToolTipMsg += "individual reminder, i.e., [# Patients Overdue] divided by [# Patients\n";
                    strToolTipMsg += "Eligible].  Because of the 1 month \"grace\" period for the overdue definition,\n";
                    strToolTipMsg += "the total percentage of Current and Overdue may not equal 100%.";
                    break; 
            }
		}
 
		/// <summary>
		/// Cell tooltip for the reminder summary grid. The row's MEAS_IEN cell is looked up in
		/// RemindersHelp, and the result is the title "REMINDER cell text  (CLIN_GROUP)" with
		/// REPORT_TEXT as the message.
		/// </summary>
		private void CreateRemindersAggToolTipMsg(UltraGridCell ugcCell) 
		{
			strToolTipMsg = "";
			strToolTipTitle = "";

			string strCode = ugcCell.Row.Cells["MEAS_IEN"].Text;

            DataTable table = iCareUtilities.RPMSGetGlobalTable("RemindersHelp", false).Copy();
            DataColumn column = table.Columns["MEAS_IEN"];
			DataColumn[] PrimaryKeyColumns = new DataColumn[1]; 
			PrimaryKeyColumns[0] = column; 
			table.PrimaryKey = PrimaryKeyColumns;
            DataRow oDR = table.Rows.Find(strCode);

			if (oDR != null) 
			{
				strToolTipTitle = ugcCell.Row.Cells["REMINDER"].Text + "  (" + iCareUtilities.RowToValStr(oDR, "CLIN_GROUP") + ")";
				strToolTipMsg = iCareUtilities.RowToValStr(oDR, "REPORT_TEXT");
			}
		}
 
		/// <summary>
		/// Two-step header lookup for a mixed measures grid. MeasuresColumnNames gives both
		/// MEAS_IEN and TYPE, and TYPE chooses which help table the second step searches.
		/// </summary>
		private void CreateMyMeasuresToolTipMsg(ColumnHeader ugColHdr)
		{
			strToolTipMsg = "";
			strToolTipTitle = "";

			string strColKey = ugColHdr.Column.Key.ToString(); 
			string strCode = ""; 
			string strType = "";
            
            DataTable table = iCareUtilities.RPMSGetGlobalTable("MeasuresColumnNames", false).Copy();
            DataColumn column = table.Columns["CODE"];
			DataColumn[] PrimaryKeyColumns = new DataColumn[1]; 
			PrimaryKeyColumns[0] = column; 
            table.PrimaryKey = PrimaryKeyColumns;
			DataRow oDR = table.Rows.Find(strColKey);
			if (oDR != null) 
			{
				strCode = iCareUtilities.RowToValStr(oDR, "MEAS_IEN");
				strType = iCareUtilities.RowToValStr(oDR, "TYPE");

                DataTable table2; 
                // "Reminders" must match exactly, but "PERFORMANCE" is compared after ToUpper, so
                // "Performance" also matches. Any other type returns with both fields empty.
                if (strType == "Reminders")  {
                    table2 = iCareUtilities.RPMSGetGlobalTable("RemindersHelp", false).Copy();
                } else if (strType.ToUpper() ==  "PERFORMANCE") {
                    table2 = iCareUtilities.RPMSGetGlobalTable("GPRAHelp", false).Copy();
                } else return;

                column = table2.Columns["MEAS_IEN"];
				PrimaryKeyColumns = new DataColumn[1]; 
				PrimaryKeyColumns[0] = column; 
				table2.PrimaryKey = PrimaryKeyColumns;
                oDR = table2.Rows.Find(strCode);

				if (oDR != null) 
				{
					strToolTipTitle = ugColHdr.Caption; 
					// Only reminder measures add the clinical group to the title; performance
					// measures show the caption alone.
					if (strType == "Reminders") strToolTipTitle = strToolTipTitle + "  (" + iCareUtilities.RowToValStr(oDR, "CLIN_GROUP") + ")";
					strToolTipMsg = iCareUtilities.RowToValStr(oDR, "REPORT_TEXT");
				}
			}
		}

        /// <summary>
        /// Makes a transparent, bold, left-anchored label named "lbl" plus strName. With AutoSize
        /// on, the label sizes itself to its text after the fixed height is set.
        /// </summary>
        private System.Windows.Forms.Label CreateLabel(string strName, string strLabel) 
        {
            System.Windows.Forms.Label oLbl = new System.Windows.Forms.Label();
            oLbl.Name = "lbl" + strName;
            oLbl.AutoSize = true;
            oLbl.Height = 20;
            oLbl.Text = strLabel;
            oLbl.Anchor = (System.Windows.Forms.AnchorStyles.Left);
            oLbl.BackColor = System.Drawing.Color.Transparent;
            oLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            return oLbl; 
        }

        /// <summary>
        /// Searches the patient grid from the toolbar search box. Blank text is refused with a
        /// message unless bAllowBlank is true.
        /// </summary>
        private void PanelQuickSearch(bool bAllowBlank)
        {
            string strSearch = ((TextBoxTool)this.utbmPanelView.Tools["txtPatientSearch"]).Text;

            if ((strSearch != "") || ((strSearch == "") && (bAllowBlank)))
            {
                // The search settings object and the dialog's own controls are both set, so the
                // dialog shows the same start-of-field, any-direction, case-insensitive search
                // when it opens.
                m_PnlSearch.SearchGrid = ugdPatients;
                m_PnlSearch.SearchInfo.searchDirection = PanelSearchDirectionEnum.All;
                m_PnlSearch.SearchInfo.searchContent = PanelSearchContentEnum.StartOfField;
                m_PnlSearch.SearchInfo.bMatchCase = false;
                m_PnlSearch.SearchInfo.strSearchString = strSearch;
                // initialize search dialog
                m_PnlSearch.cboSearchDirection.SelectedIndex = 2;
                m_PnlSearch.cboMatch.SelectedIndex = 2;
                m_PnlSearch.cboLookIn.SelectedIndex = 0;
                m_PnlSearch.chkMatchCase.Checked = false;
                m_PnlSearch.cboFindWhat.Text = strSearch;

                // For an allowed blank search, QuietSearch is skipped and the dialog opens
                // directly. Otherwise it opens only if QuietSearch reports a match, after
                // switching to the Patient List tab.
                if ((strSearch == "" && bAllowBlank) || m_PnlSearch.QuietSearch())
                {
                    if (this.utcPanelView.SelectedTab.Key != "Patient List")
                    {
                        this.utcPanelView.SelectedTab = this.utcPanelView.Tabs["Patient List"];
                    }
                    m_PnlSearch.ShowMe();
                }
                else
                {
                    // With no match in this panel, the user can run the main window's QuickSearch
                    // over all patients instead; choosing No does nothing further.
                    if (MessageBox.Show(this, "No matching patients were found within this panel, would you like to search all of RPMS?", "RPMS iCare", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        iCareDocumentManager.DiCareMain.QuickSearch(strSearch, this);
                        iCareDocumentManager.DiCareMain.Update();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "Please enter search text, before clicking the Find button.");
            }
        }

        /// <summary>
        /// Asks the server whether a tag status change is allowed and returns true only if it may
        /// go ahead. The call is one caret-delimited string, for example "BQI DX TAG
        /// VALIDATION^123^7^P" for DFN 123, tag 7 and status P. Only the first result row is read.
        /// </summary>
        private bool ValidateTagStatusUpdate(string strDFN, string strTagIEN, string strNewStatus) 
        {
            bool bResult = true;
            string strRPCCall = "BQI DX TAG VALIDATION^" + strDFN + "^" + strTagIEN + "^" + strNewStatus;
            DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPCCall, "tmp_TagValidation");
            // An empty result table counts as a refusal.
            if (dt.Rows.Count > 0) {
                DataRow row = dt.Rows[0];
                // RESULT 1 means the change is valid, and true is returned with no prompt.
                // Otherwise HANDLER decides what happens.
                if (iCareUtilities.RowToValInt(row, "RESULT") != 1) {
                    string strDiagnosticStatus = iCareUtilities.RowToValStr(row, "HANDLER");
                    string strMessage = iCareUtilities.RowToValStr(row, "MSG");
                    // "O" lets the user override the failed check with OK; Cancel or closing the
                    // box returns false.
                    if (strDiagnosticStatus == "O") {
                        if (MessageBox.Show(strMessage + "\nDo you wish to proceed and override this status change?", "RPMS iCare", MessageBoxButtons.OKCancel) != DialogResult.OK)    {
                            bResult=false;
                        }
                    } else if (strDiagnosticStatus == "W") {
                        MessageBox.Show(strMessage, "RPMS iCare", MessageBoxButtons.OK);
                        bResult = false;
                    } else {bResult = false;}
                }  // end if (iCareUtilities.RowToValInt(row, "RESULT") != 1)
            } else {bResult = false;}

            return bResult;
        }


	}

}
