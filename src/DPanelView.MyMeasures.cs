using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
    public partial class DPanelView : Form
    {
        public void RefreshMyMeasures()
        {

            try
            {
                // The wait cursor is also reset in the finally block, so it is restored even when
                // the load fails.
                Cursor.Current = Cursors.WaitCursor;

                dmb = new DMsgBox("Opening My Measures\n\nPlease wait...");
                dmb.Show();
                dmb.Refresh();
                dmb.Update();
                this.Update();

                string strItem = "BQI GET MY MEASURES BY PANEL^";
                strItem = strItem + Panel.Owner + "^" + Panel.PanelIEN;
                DataTable tmpDataTable = DocManager.RPMSDataTable(strItem, "tmp_MyMeasures");
                // A DataSet rejects a second table with the same name, so the previous result is
                // removed first. The copy is added because a DataTable can belong to only one
                // DataSet.
                if (m_dsPanelView.Tables.IndexOf("tmp_MyMeasures") != -1) m_dsPanelView.Tables.Remove("tmp_MyMeasures");
                m_dsPanelView.Tables.Add(tmpDataTable.Copy());

                DateTime timerStart;
                timerStart = System.DateTime.Now;
                ugdMyMeasures.DataSource = m_dsPanelView.Tables["tmp_MyMeasures"];
                
                // Only the DataSource binding is timed, not the server call before it.
                iCareUtilities.UpdateDebugLogText("Setting ugdMyMeasures.DataSource duration was " + System.DateTime.Now.Subtract(timerStart));

                strItem = "BQI GET MEASURES LIST^";
                DataTable MeasuresColumnNames = DocManager.RPMSDataTable(strItem, "MeasuresColumnNames");
                DataColumn dc = MeasuresColumnNames.Columns["CODE"];
                DataColumn[] dcKeys = new DataColumn[1];
                dcKeys[0] = dc;
                // Rows.Find below needs a primary key on CODE. Without a key, Find throws.
                MeasuresColumnNames.PrimaryKey = dcKeys;

                ugdMyMeasures.Tag = "Loaded";
                iCareUtilities.UpdateStatusBarRowCounts(ugdMyMeasures, ustsPanelView);

                iCareUtilities.SetUGDisplayFormats(ugdMyMeasures);
                // AGE gets its own comparers, so sorting and filtering on that column go through
                // AgeSortComparer and AgeFilterComparer rather than the default comparison.
                if (ugdMyMeasures.DisplayLayout.Bands[0].Columns.Exists("AGE"))
                {
                    ugdMyMeasures.DisplayLayout.Bands[0].Columns["AGE"].SortComparer = new AgeSortComparer();
                    ugdMyMeasures.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer = new AgeFilterComparer();
                }

                /* Set column order.
                 */
                string[] strColOrder = Panel.MyMeasuresColumnOrder.Split(new Char[] { '\u001D' });
                UltraGridColumn ugc;

                // set all columns hidden
                foreach (UltraGridColumn ugColOrder in ugdMyMeasures.Rows.Band.Columns) ugColOrder.Hidden = true;
                
                // set select columns visible and position visible
                int intCurrentPosition = 0;  // visible position must start counting at 0

                // fixed FLAG_INDICATOR column
                if (ShowFlagIndicator())
                {
                    // When shown, FLAG_INDICATOR takes position 0 and stays fixed during
                    // horizontal scrolling. Measure columns then start at position 1.
                    ugdMyMeasures.Rows.Band.Columns["FLAG_INDICATOR"].Hidden = false;
                    ugdMyMeasures.Rows.Band.Columns["FLAG_INDICATOR"].Header.VisiblePosition = intCurrentPosition++;
                    ugdMyMeasures.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = true;
                }
                else
                {
                    // The header is unfixed whenever the flag column is not shown. A leftover
                    // fixed header here affects the header order of the other columns.
                    ugdMyMeasures.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = false; // fix for header order jumping
                }

                // set ValueList for special columns, like reminders
                ValueList vlReminders = new ValueList();
                    // Stored reminder codes are shown as words in the grid, and N/A is shown as
                    // itself.
                    vlReminders.ValueListItems.Add("O", "OVERDUE");
                    vlReminders.ValueListItems.Add("C", "CURRENT");
                    vlReminders.ValueListItems.Add("F", "FUTURE");
                    vlReminders.ValueListItems.Add("N/A", "N/A");

                foreach (string strCode in strColOrder)
                {
                    // Codes with no display name stay hidden. This also skips the empty entry
                    // produced by splitting an empty saved order.
                    if (iCareUtilities.MeasureCodetoDisplayName(strCode) != "")
                    {
                        if (ugdMyMeasures.Rows.Band.Columns.Exists(strCode))
                        {
                            ugc = ugdMyMeasures.Rows.Band.Columns[strCode];
                            ugc.Hidden = false;
                            if (iCareUtilities.MeasureCodetoDisplayName(strCode) != "")
                            {
                                // Headers that show an image keep their existing caption.
                                if (ugc.Header.Appearance.Image == null)
                                {
                                    ugc.Header.Caption = iCareUtilities.MeasureCodetoDisplayName(strCode);
                                }
                            }
                            // Positions follow the saved order exactly, one after another, from
                            // the first slot left after the flag column.
                            ugc.Header.VisiblePosition = intCurrentPosition++;

                            DataRow dr;
                            dr = MeasuresColumnNames.Rows.Find(strCode);
                            if (dr != null)
                            {
                                if (iCareUtilities.RowToValStr(dr, "TYPE") == "Reminders")
                                {
                                    // One shared value list serves every reminder column. A column
                                    // that already has a list keeps it.
                                    if (ugc.ValueList == null)  ugc.ValueList = vlReminders;
                                }
                            }
                        }
                    }
                }
                UpdateColOrder(ugdMyMeasures);

                /* Set sort columns.
                */
                ugdMyMeasures.Rows.Band.ResetSortedColumns();
                string[] strSortOrder = Panel.MyMeasuresSortOrder.Split(new Char[] { '\u001D' });
                string[] strSortDir = Panel.MyMeasuresSortDir.Split(new Char[] { '\u001D' });
                bool blnDescending;
                int intIndex = 0;
                foreach (string strSortCol in strSortOrder)
                {
                    if (strSortCol != "")
                    {
                        if (ugdMyMeasures.Rows.Band.Columns.Exists(strSortCol))
                        {
                            if (iCareUtilities.MeasureCodetoDisplayName(strSortCol) != "")
                            {
                                blnDescending = false;
                                // Any direction flag other than "A" sorts descending, so a blank
                                // or unknown flag gives a descending sort.
                                if (strSortDir[intIndex] != "A") blnDescending = true;
                                ugdMyMeasures.Rows.Band.SortedColumns.Add(strSortCol, blnDescending);
                            }
                        }
                        // The index moves on for every non-empty sort code, including codes
                        // skipped because the column is missing. This keeps each direction paired
                        // with its code by position. For example, with order "AGE|X|NAME" and
                        // directions "A|D|D", if X is not a column, NAME still gets "D".
                        intIndex = intIndex + 1;
                    }
                }               
                UpdateSortOrder(ugdMyMeasures);

                // The dirty flag is cleared only after the saved order and sort have been applied
                // and written back, so loading the panel does not count as a user change.
                Panel.IsMeasuresLayoutDirty = false;
                ugdMyMeasures.Selected.Rows.Clear();

                // An empty result leaves no row active or selected.
                if (ugdMyMeasures.Rows.Count > 0)
                {
                    ugdMyMeasures.Rows[0].Activate();
                    ugdMyMeasures.Rows[0].Selected = true;
                    ugdMyMeasures.SetPivotItem(ugdMyMeasures.Rows[0], false);
                }

                Cursor.Current = Cursors.Default;

            }
            finally
            {
                // The message box is disposed whether or not loading succeeded.
                if (dmb != null)
                {
                    dmb.Dispose();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true at the first patient row with a non-empty HIDE_MANUAL value. Returns false
        /// when there is no patient list or the list has no rows.
        /// </summary>
        private bool ManualPatientsExist()
        {
            bool blnReturn = false;

            if (Panel.PatientList != null)
            {
                foreach (DataRow dr in Panel.PatientList.Rows)
                {
                    if (dr["HIDE_MANUAL"].ToString() != "")
                    {
                        blnReturn = true;
                        break;
                    }
                }
            }
            return blnReturn;
        }

        /* Saves current column order to Panel document's GPRAColumnOrder property. */
        private void UpdateGPRAPanelColOrder()
        {
            // First create an array to hold the GPRA column names,ordered by position
            string[] astrColOrder = new string[ugdGPRA.Rows.Band.Columns.Count];

            foreach (UltraGridColumn ugcColOrder in ugdGPRA.Rows.Band.Columns)
            {
                if (!ugcColOrder.Hidden)
                {
                    if (ugcColOrder.Key != "FLAG_INDICATOR")
                    {
                        // The array slot is the column's VisiblePosition. Hidden columns and
                        // FLAG_INDICATOR leave their slots null. For example, visible measure
                        // columns at positions 1, 3 and 4 fill only those slots and are joined in
                        // that order.
                        astrColOrder[ugcColOrder.Header.VisiblePosition] = ugcColOrder.Key.ToString();
                    }
                }
            }

            // Next, put the column names into a single long string, with '\u001D' delimiters separating the individual column names.
            String strReturn = "";
            String strColName = String.Empty;
            // GetUpperBound is inclusive, so every slot, including the last position, is read.
            for (int i = 0; i <= astrColOrder.GetUpperBound(0); i++)
            {
                strColName = astrColOrder[i];
                // Null slots are skipped so the saved string has no empty entries between
                // delimiters.
                if (strColName != null)
                {
                    if (strReturn == "") strReturn = strColName;
                    else strReturn = strReturn + '\u001D' + strColName;
                }
            }

            Panel.GPRAColumnOrder = strReturn;
        }

        /* Saves current sort order to Panel document's GPRASortOrder and GPRASortDir properties. */
        private void UpdateGPRAPanelSortOrder()
        {
            String strSortOrder = "";
            String strSortDir = "";
            String strModifier;

            foreach (UltraGridColumn ugc in ugdGPRA.Rows.Band.SortedColumns)
            {
                if (ugc.Key.ToString() != "FLAG_INDICATOR")
                {
                    if (strSortOrder == "") strSortOrder = ugc.Key.ToString();
                    else strSortOrder = strSortOrder + '\u001D' + ugc.Key.ToString();

                    strModifier = "A";
                    // The sort indicator is compared by its enum name. Anything other than
                    // Descending, including no indicator, is saved as "A".
                    if (ugc.SortIndicator.ToString() == "Descending") strModifier = "D";

                    if (strSortDir == "") strSortDir = strModifier;
                    else strSortDir = strSortDir + '\u001D' + strModifier;
                }
            }
            Panel.GPRASortOrder = strSortOrder;
            Panel.GPRASortDir = strSortDir;
        }

        /* Saves current column order to Panel document's RemindersColumnOrder property. */
        private void UpdateRemindersPanelColOrder()
        {
            // First create an array to hold the Reminder column names,ordered by position
            string[] astrColOrder = new string[ugdReminders.Rows.Band.Columns.Count];

            foreach (UltraGridColumn ugcColOrder in ugdReminders.Rows.Band.Columns)
            {
                if (!ugcColOrder.Hidden)
                {
                    if (ugcColOrder.Key != "FLAG_INDICATOR")
                    {
                        // This follows the same rule as the GPRA grid: the slot is
                        // VisiblePosition, and hidden columns and FLAG_INDICATOR leave nulls.
                        astrColOrder[ugcColOrder.Header.VisiblePosition] = ugcColOrder.Key.ToString();
                    }
                }
            }

            // Next, put the column names into a single long string, with '\u001D' delimiters separating the individual column names.
            String strReturn = "";
            String strColName = String.Empty;
            for (int i = 0; i <= astrColOrder.GetUpperBound(0); i++)
            {
                strColName = astrColOrder[i];
                if (strColName != null)
                {
                    if (strReturn == "") strReturn = strColName;
                    else strReturn = strReturn + '\u001D' + strColName;
                }
            }

            Panel.RemindersColumnOrder = strReturn;
        }

        /* Saves current sort order to Panel document's RemindersSortOrder and RemindersSortDir properties. */
        private void UpdateRemindersPanelSortOrder()
        {
            String strSortOrder = "";
            String strSortDir = "";
            String strModifier;

            foreach (UltraGridColumn ugc in ugdReminders.Rows.Band.SortedColumns)
            {
                if (ugc.Key.ToString() != "FLAG_INDICATOR")
                {
                    if (strSortOrder == "") strSortOrder = ugc.Key.ToString();
                    else strSortOrder = strSortOrder + '\u001D' + ugc.Key.ToString();

                    strModifier = "A";
                    // This uses the same mapping as the GPRA grid: only Descending is saved as
                    // "D".
                    if (ugc.SortIndicator.ToString() == "Descending") strModifier = "D";

                    if (strSortDir == "") strSortDir = strModifier;
                    else strSortDir = strSortDir + '\u001D' + strModifier;
                }
            }
            Panel.RemindersSortOrder = strSortOrder;
            Panel.RemindersSortDir = strSortDir;
        }

        #region Tool Tips
        /* Create the tool tip message for GPRA cell content that was clicked */
        private void CreateGPRAAggToolTipMsg(UltraGridCell ugcCell)
        {
            strToolTipMsg = string.Empty;
            strToolTipTitle = string.Empty;

            // Set up reading the help table
            string strMeasIEN = (string)ugcCell.Row.Cells["MEAS_IEN"].Text;
            // The global table is copied so that setting a primary key here does not change the
            // shared table.
            DataTable dtGPRAHelp = iCareUtilities.RPMSGetGlobalTable("GPRAHelp", false).Copy();

            // Create primary key for searching tales
            DataColumn dc = dtGPRAHelp.Columns["MEAS_IEN"];
            DataColumn[] dcKeys = new DataColumn[1];
            dcKeys[0] = dc;
            dtGPRAHelp.PrimaryKey = dcKeys;

            // Search to find help description by measure IEN
            DataRow dr = dtGPRAHelp.Rows.Find(strMeasIEN);
            // When no help row matches, the title and message both stay empty.
            if (dr != null)
            {
                // First comes the Measure Name
                strToolTipTitle = (string)ugcCell.Row.Cells["INDICATOR"].Text;
                // Now comes the Measure Description
                strToolTipMsg = iCareUtilities.RowToValStr(dr, "REPORT_TEXT");
            }
        }

        /* Create the tool tip message for diagnostic tag content that was clicked */
        private void CreateDiagnosticTagToolTipMsg(UltraGridCell ugcCell)
        {
            strToolTipMsg = string.Empty;
            strToolTipTitle = string.Empty;

            // Set up reading the help table
            string strDiagIEN = (string)ugcCell.Row.Cells["TAG_IEN"].Text;
            // The cell's TAG_IEN value is matched against the help table's DIAG_IEN column.
            DataTable dtDxTagHelp = iCareUtilities.RPMSGetGlobalTable("DxTagHelp", false).Copy();

            // Create primary key for searching tales
            DataColumn dc = dtDxTagHelp.Columns["DIAG_IEN"];
            DataColumn[] dcKeys = new DataColumn[1];
            dcKeys[0] = dc;
            dtDxTagHelp.PrimaryKey = dcKeys;

            // Search to find help description by Diagnostic tag IEN
            DataRow dr = dtDxTagHelp.Rows.Find(strDiagIEN);
            // When no tag help exists, the title and message both stay empty.
            if (dr != null)
            {
                // First comes the Tag name
                strToolTipTitle = (string)ugcCell.Row.Cells["TAG_NAME"].Text;
                // Now comes the tag Description
                strToolTipMsg = iCareUtilities.RowToValStr(dr, "DESC_TEXT");
            }
        }

        /* Create the tool tip message for GPRA column heading that was clicked */
        private void CreateGPRAToolTipMsg(Infragistics.Win.UltraWinGrid.ColumnHeader ugColHdr)
        {
            strToolTipMsg = string.Empty;
            strToolTipTitle = string.Empty;

            // Get the code for the column clicked, so we can determine MEAS_IEN
            string strColCode = (string)ugColHdr.Column.Key.ToString();

            // First read translation table to find MEAS_IEN
            string strMeasIEN = string.Empty;
            DataTable dtColName = iCareUtilities.RPMSGetGlobalTable("GPRAColumnNames", false).Copy();
            DataColumn dc = dtColName.Columns["CODE"];
            DataColumn[] dcKeys = new DataColumn[1];
            dcKeys[0] = dc;
            dtColName.PrimaryKey = dcKeys;

            DataRow dr = dtColName.Rows.Find(strColCode);
            // Header help is a two-step lookup: column code to MEAS_IEN, then MEAS_IEN to help
            // text. A miss at either step leaves the tooltip empty.
            if (dr != null)
            {
                strMeasIEN = iCareUtilities.RowToValStr(dr, "MEAS_IEN");

                // Next, look up help text using the MEAS_IEN
                DataTable dtGPRAHelp = iCareUtilities.RPMSGetGlobalTable("GPRAHelp", false).Copy();
                // Create primary key for searching tales
                dc = dtGPRAHelp.Columns["MEAS_IEN"];
                dcKeys = new DataColumn[1];
                dcKeys[0] = dc;
                dtGPRAHelp.PrimaryKey = dcKeys;

                // Search to find help description by measure IEN
                dr = dtGPRAHelp.Rows.Find(strMeasIEN);
                // The title is set only when both lookups succeed.
                if (dr != null)
                {
                    // First comes the column caption
                    strToolTipTitle = ugColHdr.Caption;
                    // Now comes the measure Description
                    strToolTipMsg = iCareUtilities.RowToValStr(dr, "REPORT_TEXT");
                }
            }
        }

        /* Create the tool tip message for Register Main column heading that was clicked */
        private void CreateRegisterMainToolTipMsg(Infragistics.Win.UltraWinGrid.ColumnHeader ugColHdr)
        {
            strToolTipMsg = string.Empty;
            strToolTipTitle = string.Empty;

            // Get the code for the column clicked
            string strCode = (string)ugColHdr.Column.Key.ToString();

            // Next, look up help text using Column Names
            string strHelpIEN = string.Empty;
            DataTable HelpTable = iCareUtilities.RPMSGetGlobalTable("RegisterMainHelp", false).Copy();
            // Create primary key for searching tales
            DataColumn dc = HelpTable.Columns["CODE"];
            DataColumn[] dcKeys = new DataColumn[1];
            dcKeys[0] = dc;
            HelpTable.PrimaryKey = dcKeys;

            // Search to find help description by column code
            DataRow dr = HelpTable.Rows.Find(strCode);
            if (dr != null)
            {
                // First comes the column caption
                strToolTipTitle = ugColHdr.Caption;
                // Now comes the help text
                strToolTipMsg = iCareUtilities.RowToValStr(dr, "HELP_TEXT");
            }
        }

        /* Create the tool tip message for Reminders column heading that was clicked */
        private void CreateRemindersToolTipMsg(Infragistics.Win.UltraWinGrid.ColumnHeader ugColHdr)
        {
            strToolTipMsg = string.Empty;
            strToolTipTitle = string.Empty;

            // Get the code for the column clicked, so we can determine MEAS_IEN
            string strColCode = (string)ugColHdr.Column.Key.ToString();

            // First read translation table to find MEAS_IEN
            string strMeasIEN = string.Empty;
            DataTable dtColName = iCareUtilities.RPMSGetGlobalTable("RemindersColumnNames", false).Copy();
            DataColumn dc = dtColName.Columns["CODE"];
            DataColumn[] dcKeys = new DataColumn[1];
            dcKeys[0] = dc;
            dtColName.PrimaryKey = dcKeys;

            DataRow dr = dtColName.Rows.Find(strColCode);
            // This is the same two-step lookup as the GPRA headers, using the reminder tables.
            if (dr != null)
            {
                strMeasIEN = iCareUtilities.RowToValStr(dr, "MEAS_IEN");

                // Next, look up help text using the MEAS_IEN
                DataTable dtHelp = iCareUtilities.RPMSGetGlobalTable("RemindersHelp", false).Copy();
                // Create primary key for searching tales
                dc = dtHelp.Columns["MEAS_IEN"];
                dcKeys = new DataColumn[1];
                dcKeys[0] = dc;
                dtHelp.PrimaryKey = dcKeys;

                // Search to find help description by measure IEN
                dr = dtHelp.Rows.Find(strMeasIEN);
                if (dr != null)
                {
                    // First comes the column caption and clinical group
                    strToolTipTitle = ugColHdr.Caption + "  (" + iCareUtilities.RowToValStr(dr, "CLIN_GROUP") + ")";
                    // Now comes the status and Description
                    strToolTipMsg = "Status: " + iCareUtilities.RowToValStr(dr, "STATUS") + "\n\n" + iCareUtilities.RowToValStr(dr, "REPORT_TEXT");
                }
            }
        }
        #endregion // Tool Tips
    }
}
