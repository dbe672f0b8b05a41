using System;
using System.Data;
using System.Drawing;
using System.Reflection.Emit;
using System.Windows.Forms;
using Infragistics.Documents.Excel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using iCareControlLibrary1;


namespace GalvoZa.iCare
{
    public partial class DPanelView : System.Windows.Forms.Form
    {
        private void AsyncRegDataProcessComplete(DataTable dtTarget, bool bOrigDirtyFlagValue)
        {
            SetControlStatusDuringLoad(false, "Registers");

            DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
            string sRegisterType = drv["REGISTER"].ToString();

            DataTable dt = dtTarget;
            dtTarget.TableName = "tmp_RegisterMain";

            // Clone copies the schema with no rows. Column types can still be changed here because
            // the clone is empty; DataColumn.DataType cannot be changed once the table holds data.
            DataTable dtTarget1 = dt.Clone();
            //handle embedded code columns

            //foreach column that contains embedded code delimiter create two new columns,
            //one of the expected datatype for display and one "hidden" to contain the 
            //original column value with embedded code

            //find the columns                
            foreach (DataRow row in dt.Rows)
            {
                foreach (DataColumn col in dt.Columns)
                {
                    // The first pass only shapes the cloned schema. Any row whose value holds the
                    // 0x1A delimiter marks that column for a retype and a _HIDDEN companion. The
                    // rows are copied in a second pass, so every row is checked before the column
                    // types are fixed.
                    if (iCareUtilities.RowToValStr(row, col.ColumnName).Contains(Convert.ToChar(0x1A).ToString()))
                    {
                        DataColumn colTarget = dtTarget1.Columns[col.ColumnName];

                        string sTemp = iCareUtilities.RowToValStr(row, col.ColumnName);
                        string[] aVal = sTemp.Split(Convert.ToChar(0x1A));
                        // Only the part before the first 0x1A decides the type. For "42" plus 0x1A
                        // and a code, the column becomes Int32. A later row whose leading part is
                        // a date will retype the same column to DateTime, so the last matching row
                        // decides the final type.
                        if (iCareUtilities.IsInteger(aVal[0]))
                        {
                            if (colTarget.DataType != typeof(System.Int32))
                            {
                                colTarget.DataType = typeof(System.Int32);
                                colTarget.AllowDBNull = true;
                            }
                        }
                        else if (iCareUtilities.IsDateTime(aVal[0]))
                        {
                            // A date-looking value containing "/" becomes DateTime only if it has
                            // exactly three slash parts. "1/2/2020" qualifies; "1/2020" is left as
                            // the column's current type.
                            if ((aVal[0].Contains("/") && aVal[0].Split('/').GetLength(0) != 3) == false)
                            {    
                                if (colTarget.DataType != typeof(System.DateTime))
                                {
                                    colTarget.DataType = typeof(System.DateTime);
                                    colTarget.AllowDBNull = true;
                                }
                            }
                        }
                        
                        //if hidden column doesn't exist then add it
                        if (dtTarget1.Columns.IndexOf(col.ColumnName.ToString() + "_HIDDEN") == -1)
                        {
                            dtTarget1.Columns.Add(col.ColumnName.ToString() + "_HIDDEN");
                        }
                    }
                }
            }
            dtTarget1.AcceptChanges();

            foreach (DataRow row in dt.Rows)
            {
                //iterate thru one column at a time to find and handle embedded codes
                DataRow row1 = dtTarget1.NewRow();
                foreach (DataColumn col in dt.Columns)
                {
                    if (iCareUtilities.RowToValStr(row, col.ColumnName).Contains(Convert.ToChar(0x1A).ToString()))
                    {
                        string sTemp = iCareUtilities.RowToValStr(row, col.ColumnName);
                        string[] aVal = sTemp.Split(Convert.ToChar(0x1A));
                        // Embedded-code values are three parts split on 0x1A: the display value
                        // first, then two parts rejoined with 0x1A into the _HIDDEN column. A
                        // value with only one 0x1A has no third part, so aVal[2] throws.
                        string sNew = aVal[1] + Convert.ToChar(0x1A).ToString() + aVal[2];

                        // The display part is assigned to a column that may now be Int32 or
                        // DateTime. DataRow conversion applies, so a later row whose leading part
                        // does not parse to that type throws here.
                        row1[col.ColumnName] = aVal[0];
                        row1[col.ColumnName.ToString() + "_HIDDEN"] = sNew;
                    }
                    else
                    {
                        // A plain value in a column that has a _HIDDEN companion is copied when it
                        // fits the retyped column. Otherwise that cell stays null.
                        if (dtTarget1.Columns.IndexOf(col.ColumnName.ToString() + "_HIDDEN") == -1)
                        {
                            row1[col.ColumnName] = row[col.ColumnName];
                        }
                        else
                        {
                            try
                            {
                                row1[col.ColumnName] = row[col.ColumnName];
                            }
                            catch (ArgumentException)
                            {
                            }
                        }
                    }
                }
                dtTarget1.Rows.Add(row1);
            }
            dtTarget1.AcceptChanges();

            //We use the tmp_RegisterData dataset only to provide the dataview to 
            //bind the grid to and to apparently satisfy a obscure null reference
            //exception that occurs when we remind only (bulk reminder process) 
            //without opening the register first.
            //The following mechanism is designed to break the grid to 
            //dataview link, refresh the dataview, then reset the link - because
            //the exception is caused by condition where the datasetchanged event
            //is not being raised in the dataview. "remove" deletes all references
            //in the grid to the NoGroupByRowsCollection and data and forces them 
            //to refresh from data.

            if (m_dsPanelView.Tables.IndexOf("tmp_RegisterMain") != -1)
                m_dsPanelView.Tables.Remove("tmp_RegisterMain");

            // dtTarget1 is named tmp_RegisterMain through the Clone of dtTarget, which was renamed
            // above. Removing any earlier table of that name first avoids a duplicate-name
            // exception on Add.
            m_dsPanelView.Tables.Add(dtTarget1);

            //this forces a dataset "remove" of all row/col rererences to grid becuase
            //we encountered a obscure null referencing exception that would occur on the 
            //very first access to this dataview. this is a 'safe' workaround.
            m_dsPanelView.Tables["tmp_RegisterMain"].DefaultView.RowFilter = "PN IS NOT NULL";

            DateTime dtTimePoint1 = DateTime.Now;
            // ToTable gives the grid a detached copy filtered to rows with a PN. Edits in the grid
            // therefore do not flow back into m_dsPanelView.
            ugdRegisterMain.DataSource = m_dsPanelView.Tables["tmp_RegisterMain"].DefaultView.ToTable();
            iCareUtilities.UpdateDebugLogText("Setting ugdRegisterMain.DataSource duration was " +
                                              DateTime.Now.Subtract(dtTimePoint1));

            //this flag is used by the grid null row check routine.
            ugdRegisterMain.Tag = "Loaded";

            iCareUtilities.UpdateStatusBarRowCounts(ugdRegisterMain, ustsPanelView);

            //format the columns - when formatting is built into the grid in the 
            //design environment, we don't need this code. howere, the grid designer
            //doesn't lend itself to grid inheritence to a single class and it is  
            //much easier to use this code loop to control the detailed formatting
            iCareUtilities.SetUGDisplayFormats(ugdRegisterMain);

            //add special sort comparer for new "Patient Age" column.
            //forcing each grid column instance to refer to the related 
            //class instance seems to be the only way to make sure the
            //sort is valid after all of the column insert operations are
            //completed. 
            //we are not calling settags, because design time layout loads
            //after the tag would be set.
            if (ugdRegisterMain.DisplayLayout.Bands[0].Columns.Exists("AGE"))
            {
                ugdRegisterMain.DisplayLayout.Bands[0].Columns["AGE"].SortComparer =
                    new AgeSortComparer();
                ugdRegisterMain.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer =
                    new AgeFilterComparer();
            }

            //handle data applying current customized layout if one exists
            string sColOrder = string.Empty;
            string sSortOrder = string.Empty;
            string sSortDir = string.Empty;
            bool bCustomLayout = false;

            //get the data for any register type-specific report selections
            DataTable dtTarget2 = iCareDocumentManager.Current.RPMSDataTable(
                "BQI GET TABLE^CARE", "RegisterType");
            dtTarget2.DefaultView.RowFilter = "REGISTER = " +
                                              "'" + sRegisterType + "'";
            DataTable dtTarget3 = dtTarget2.DefaultView.ToTable();
            dtTarget3.TableName = "RegisterType";
            // This assumes the RegisterType table holds a row for the selected register. An empty
            // filter result throws here. row2 is not read further in this method.
            DataRow row2 = dtTarget3.Rows[0];

            //check to see if a customized layout exists
            ViewLayoutType vlt = ViewLayoutType.Unknown;
            // Only these two register names map to a layout type. Any other register keeps
            // Unknown, and it only matches a saved layout whose type is also Unknown.
            switch (sRegisterType)
            {
                case "Asthma":
                    vlt = ViewLayoutType.Asthma;
                    break;
                case "HIV Management System":
                    vlt = ViewLayoutType.HMSRegister;
                    break;
            }

            foreach (PnlLayout pL in Panel.Layouts)
            {
                if (pL.LayoutType == vlt)
                {
                    //if a customized layout exists apply it - note that we lose it if
                    //we don't save it before paging or changing tabs
                    sColOrder = pL.ColumnOrder;

                    sSortOrder = pL.SortOrder;
                    sSortDir = pL.SortDir;

                    if (pL.IsLayoutDirty)
                        ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized (edited)";
                    else
                    {
                        if (pL.TemplateName.Length > 0)
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: " + pL.TemplateName;
                        else
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized";
                    }

                    break;
                }
            }

            //build the grid columns defaults from the table
            string[] aColOrder = sColOrder.Split(Convert.ToChar(0x1D));
            foreach (UltraGridColumn col in this.ugdRegisterMain.Rows.Band.Columns)
            {
                col.Hidden = true;
            }

            int iColOrder = 0;

            // The flag column takes visible position 0 and is fixed. Layout columns are numbered
            // after it, which keeps the flag column leftmost.
            if (ShowFlagIndicator())
            {
                // This assumes the result always has a FLAG_INDICATOR column. Indexing a missing
                // key on the grid's column collection throws.
                ugdRegisterMain.Rows.Band.Columns["FLAG_INDICATOR"].Hidden = false;
                ugdRegisterMain.Rows.Band.Columns["FLAG_INDICATOR"].Header.VisiblePosition = iColOrder++;
                ugdRegisterMain.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = true;
            }
            else
            {
                ugdRegisterMain.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = false;
            }
            foreach (string colName in aColOrder)
            {
                if (colName.Length > 0)
                {
                    //we sometimes get code that isn't used or doesn't exist - need to handle gracefully
                    if (ugdRegisterMain.Rows.Band.Columns.Exists(colName))
                    {
                        UltraGridColumn col = ugdRegisterMain.Rows.Band.Columns[colName];
                        col.Hidden = false;
                        string sDispName = iCareUtilities.RegisterCodetoDisplayName(colName);
                        int iDispWidth = iCareUtilities.RegisterCodetoColSize(colName);
                        if (sDispName.Length > 0)
                        {
                            if (col.Header.Appearance.Image == null)  // image appears to not matter
                            {
                                col.Header.Caption = sDispName;
                            }
                        }
                        if (iDispWidth > 0)
                            col.Width = iDispWidth;

                        //column data type = datetime currently width = 125 and format is not already set.
                        if (col.DataType == typeof(DateTime) && col.Width == 125)
                        {
                            col.Format = iCareUtilities.DateTimeDispFormat();
                        }

                        if (colName == "PN")
                        {
                            col.PerformAutoResize(PerformAutoSizeType.VisibleRows, false);
                            if (iDispWidth > 0)
                            {
                                // PN is auto-sized to the visible rows but kept at no less than
                                // half its configured width. With a configured width of 200, it is
                                // never narrower than 100.
                                if (col.Width < iDispWidth / 2)
                                    col.Width = iDispWidth / 2;
                            }
                        }

                        col.Header.VisiblePosition = iColOrder++;
                    }
                }
            }

            UpdateColOrder(ugdRegisterMain);


            //build the sort indicators.
            ugdRegisterMain.Rows.Band.ResetSortedColumns();

            string[] aSortOrder = sSortOrder.Split(Convert.ToChar(0x1D));
            string[] aSortDir = sSortDir.Split(Convert.ToChar(0x1D));
            int iResort = 0;
            
            foreach (string colName in aSortOrder)
            {
                if (colName.Length > 0)
                {
                    if (ugdRegisterMain.Rows.Band.Columns.Exists(colName))
                    {
                        bool bDesc = false;
                        // Sort directions pair with sort columns by position. iResort advances for
                        // every non-empty name, even one that no longer exists, so later names
                        // keep their own direction. Any code other than "A" means descending.
                        // Fewer direction entries than names throws.
                        if (aSortDir[iResort] != "A")
                            bDesc = true;

                        ugdRegisterMain.Rows.Band.SortedColumns.Add(colName, bDesc);
                    }
                    iResort++;
                }
            }

            UpdateSortOrder(ugdRegisterMain);

            //as a result of using the layout manager code in the data load process that
            //restored the remindersgrid layout, the new layout is making the form dirty.
            Panel.IsRegisterMainLayoutDirty = false;

            // The lookup RPC is keyed by register type with the "R" suffix. It runs after the sort
            // is built, on the final column set.
            iCareUtilities.ConvertLookupColumns(ugdRegisterMain, "BQI GET VFILE DISPLAY^" + sRegisterType + "^R");

            //create a named layout when it is the first "load" of this layout definition
            //defined baseline for later possible "Export Layout"
            if (!ugdRegisterMain.Layouts.Exists("DesignTime"))
            {
                ugdRegisterMain.Layouts.Add("DesignTime");
                ugdRegisterMain.Layouts["DesignTime"].Load(ugdRegisterMain.DisplayLayout,
                    PropertyCategories.All);
            }

            //based on which if any current custom register layout exists, adjust the 
            //register layout dirty flag accordingly.
            foreach (PnlLayout pL in Panel.Layouts)
            {
                if (pL.LayoutType == vlt)
                {
                    // Restoring the layout above can mark it dirty. Resetting the flag to the
                    // value captured before the load keeps a plain reload from showing the layout
                    // as edited.
                    pL.IsLayoutDirty = bOrigDirtyFlagValue;
                    if (pL.IsLayoutDirty)
                        ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized (edited)";
                    else
                    {
                        if (pL.TemplateName.Length > 0)
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: " + pL.TemplateName;
                        else
                            ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized";
                    }
                    break;
                }
            }

            //import reports by register specific data then clone the menu(s) 
            string sSQL = "BQI REPORT LIST^" + sRegisterType;

            if (m_dsPanelView.Tables.IndexOf("tmp_RegReportTypes") != -1)
                m_dsPanelView.Tables.Remove("tmp_RegReportTypes");

            DataTable dt4 = DocManager.RPMSDataTable(sSQL, "tmp_RegReportTypes");

            PopupMenuTool registerReports = (PopupMenuTool)utbmRegisterMain.
                Tools["Reports"];
            // Clearing the popup removes only its references. The tools stay registered in the
            // manager, which is why their existence is checked before adding.
            registerReports.Tools.Clear();
            foreach (DataRow dr in dt4.Rows)
            {
                // PATIENT reports are left out of both register report menus.
                if (iCareUtilities.RowToValStr(dr, "REPORT_TYPE") != "PATIENT")
                {
                    ButtonTool listTool = new ButtonTool(iCareUtilities.RowToValStr(dr, "REPORT_NAME"));
                    listTool.SharedProps.Caption = iCareUtilities.RowToValStr(dr, "REPORT_NAME");
                    listTool.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                    listTool.SharedProps.Tag = dr;

                    // Toolbar tools are keyed by report name. An existing tool is reused and takes
                    // the current Tag row, while the new listTool instance is dropped. Two reports
                    // with the same name give one menu entry.
                    if (!utbmRegisterMain.Tools.Exists(iCareUtilities.RowToValStr(dr, "REPORT_NAME")))
                    {
                        utbmRegisterMain.Tools.Add(listTool);
                    }
                    else
                    {
                        utbmRegisterMain.Tools[iCareUtilities.RowToValStr(dr, "REPORT_NAME")].SharedProps.Tag = dr;
                    }
                    registerReports.Tools.AddTool(listTool.Key.ToString());
                }
            }

            // An empty report list disables the menu instead of showing an empty popup.
            if (registerReports.Tools.Count > 0)
                registerReports.SharedProps.Enabled = true;
            else
                registerReports.SharedProps.Enabled = false;

            //import report menu to statusbar
            PopupMenuTool regName = (PopupMenuTool)utbmPanelView.Tools[
                "Register Reports"];

            regName.Tools.Clear();
            foreach (DataRow dr in dt4.Rows)
            {
                if (iCareUtilities.RowToValStr(dr, "REPORT_TYPE") != "PATIENT")
                {
                    ButtonTool rtd;
                    // Unlike the menu above, an existing tool is fetched and reused here, so its
                    // Tag still refers to the DataRow from the load that created it.
                    if (utbmPanelView.Tools.IndexOf(iCareUtilities.RowToValStr(dr, "REPORT_NAME")) == -1)
                    {
                        rtd = new ButtonTool(iCareUtilities.RowToValStr(dr, "REPORT_NAME"));
                        rtd.SharedProps.Caption = iCareUtilities.RowToValStr(dr, "REPORT_NAME");
                        rtd.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                        rtd.SharedProps.Tag = dr;

                        utbmPanelView.Tools.Add(rtd);
                    }
                    else
                    {
                        rtd = (ButtonTool)utbmPanelView.Tools[iCareUtilities.RowToValStr(dr, "REPORT_NAME")];
                        rtd.SharedProps.Tag = dr;
                    }

                    regName.Tools.AddTool(rtd.Key.ToString());
                }
            }

            if (regName.Tools.Count > 0)
                regName.SharedProps.Enabled = true;
            else
                regName.SharedProps.Enabled = false;
        }

        private void AsyncRegRemindersProcessComplete(DataTable dtTarget, bool bOrigDirtyFlagValue)
        {
            SetControlStatusDuringLoad(false, "RegisterReminders");

            DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
            string sRegisterType = drv["REGISTER"].ToString();

            //load reminders

            string sSQLString = "BQI REGISTER REMIND BY PANEL^";
            // This string is built but later overwritten and never sent; the reminder data arrives
            // already loaded in dtTarget.
            sSQLString = sSQLString + this.Panel.Owner + "^" +
            this.Panel.PanelIEN + "^" + this.cboRegisters.Text;

            DataTable dtTarget2 = dtTarget;
            dtTarget.TableName = "tmp_RegisterReminders";

            //We use the tmp_RegisterReminders dataset only to provide the dataview to 
            //bind the grid to and to apparently satisfy a obscure null reference
            //exception that occurs when we remind only (bulk reminder process) 
            //without opening the register first.
            //The following mechanism is designed to break the grid to 
            //dataview link, refresh the dataview, then reset the link - because
            //the exception is caused by condition where the datasetchanged event
            //is not being raised in the dataview. "remove" deletes all references
            //in the grid to the NoGroupByRowsCollection and data and forces them 
            //to refresh from data.

            if (m_dsPanelView.Tables.IndexOf("tmp_RegisterReminders") != -1)
                m_dsPanelView.Tables.Remove("tmp_RegisterReminders");

            m_dsPanelView.Tables.Add(dtTarget);

            //this forces a dataset "remove" of all row/col rererences to grid becuase
            //we encountered a obscure null referencing exception that would occur on the 
            //very first accesss to this dataview. this is a 'safe' workaround.
            m_dsPanelView.Tables["tmp_RegisterReminders"].DefaultView.RowFilter = "PN IS NOT NULL";

            DateTime dtTimePoint2 = DateTime.Now;
            // Reminders bind to the live DefaultView, not a copy as the register grid does. The PN
            // filter set above therefore stays active on the grid's source.
            ugdRegisterReminders.DataSource = m_dsPanelView.Tables["tmp_RegisterReminders"].DefaultView;
            iCareUtilities.UpdateDebugLogText("Setting ugdRegisterReminders.DataSource duration was " +
                                              DateTime.Now.Subtract(dtTimePoint2));

            //this flag is used by the grid null row check routine.
            ugdRegisterReminders.Tag = "Loaded";

            iCareUtilities.UpdateStatusBarRowCounts(ugdRegisterReminders, ustsPanelView);

            //format the columns - when formatting is built into the grid in the 
            //design environment, we don't need this code. howere, the grid designer
            //doesn't lend itself to grid inheritence to a single class and it is  
            //much easier to use this code loop to control the detailed formatting
            iCareUtilities.SetUGDisplayFormats(ugdRegisterReminders);

            //add special sort comparer for new "Patient Age" column.
            //forcing each grid column instance to refer to the related 
            //class instance seems to be the only way to make sure the
            //sort is valid after all of the column insert operations are
            //completed. 
            //we are not calling settags, because design time layout loads
            //after the tag would be set.
            if (ugdRegisterReminders.DisplayLayout.Bands[0].Columns.Exists("AGE"))
            {
                ugdRegisterReminders.DisplayLayout.Bands[0].Columns["AGE"].SortComparer =
                    new AgeSortComparer();
                ugdRegisterReminders.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer =
                    new AgeFilterComparer();
            }

            //hide flag column, may be used in the future
            foreach (UltraGridColumn col in this.ugdRegisterReminders.Rows.Band.Columns)
            {
                col.Hidden = true;
            }

            int iColOrder = 0;
            // This follows the same flag-column rule as the register grid: position 0 and fixed
            // when shown.
            if (ShowFlagIndicator())
            {
                ugdRegisterReminders.Rows.Band.Columns["FLAG_INDICATOR"].Hidden = false;
                ugdRegisterReminders.Rows.Band.Columns["FLAG_INDICATOR"].Header.VisiblePosition = iColOrder++;
                ugdRegisterReminders.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = true;
            }
            else
            {
                ugdRegisterReminders.Rows.Band.Columns["FLAG_INDICATOR"].Header.Fixed = false;
            }

            //build the grid columns
            DataTable dtReminderColumns = iCareUtilities.RPMSGetGlobalTable("RemindersColumnNames",
                                                                            false);
            DataColumn[] colPK = new DataColumn[1];
            // Keying the reminder column table on CODE lets Rows.Find test whether a grid column
            // is a known reminder column. Duplicate CODE values make the PrimaryKey assignment
            // throw.
            DataColumn colPK0 = dtReminderColumns.Columns["CODE"];
            colPK[0] = colPK0;
            dtReminderColumns.PrimaryKey = colPK;


            foreach (UltraGridColumn col in this.ugdRegisterReminders.DisplayLayout.Bands[0].Columns)
            {
                string sColName = col.Key.ToString();
                // Columns not listed in RemindersColumnNames stay hidden. The order comes from the
                // existing grid column order, not from the table.
                if (dtReminderColumns.Rows.Find(sColName) != null)
                {
                    col.Hidden = false;
                    string sDispName = iCareUtilities.ReminderCodetoDisplayName(sColName);
                    int iDispWidth = iCareUtilities.ReminderCodetoColSize(sColName);
                    if (sDispName.Length > 0)
                    {
                        if (col.Header.Appearance.Image == null)  // image appears to not matter
                        {
                            col.Header.Caption = sDispName;
                        }
                    }
                    if (iDispWidth > 0)
                        col.Width = iDispWidth;

                    //column data type = datetime currently width = 125 and format is not already set.
                    if (col.DataType == typeof(DateTime) && col.Width == 125)
                    {
                        col.Format = iCareUtilities.DateTimeDispFormat();
                    }

                    if (sColName == "PN")
                    {
                        col.PerformAutoResize(PerformAutoSizeType.VisibleRows, false);
                        if (iDispWidth > 0)
                        {
                            if (col.Width < iDispWidth / 2)
                                col.Width = iDispWidth / 2;

                        }
                    }

                    // Non-Patient columns are reminder-status columns and get the
                    // reminder-specific row filter comparer. Patient columns keep the default one.
                    if (iCareUtilities.RowToValStr(dtReminderColumns.Rows.Find(sColName), "TYPE") != "Patient")
                    {
                        col.RowFilterComparer = new ReminderFilterComparer();
                    }
                }
            }

            //eliminate old sort settings - done outside the loop incase the
            //column hasn't been created. Force the main column to sort ascending
            //by PN.
            ugdRegisterReminders.Rows.Band.ResetSortedColumns();

            // The sort is fixed to PN ascending. It reuses the 0x1D split loop so the format
            // matches saved layouts.
            string sSortOrderTemp = "PN";
            string sSortDirTemp = "A";

            string[] aSortOrder = sSortOrderTemp.Split(Convert.ToChar(0x1D));
            string[] aSortDir = sSortDirTemp.Split(Convert.ToChar(0x1D));
            int iResort = 0;
            foreach (string colName in aSortOrder)
            {
                if (colName.Length > 0)
                {
                    if (ugdRegisterReminders.Rows.Band.Columns.Exists(colName))
                    {
                        bool bDesc = false;
                        if (aSortDir[iResort] != "A")
                            bDesc = true;

                        ugdRegisterReminders.Rows.Band.SortedColumns.Add(colName, bDesc);
                    }
                    iResort++;
                }
            }

            //create a named layout when it is the first "load" of this layout definition
            //defined baseline for later possible "Export Layout"
            if (!ugdRegisterReminders.Layouts.Exists("DesignTime"))
            {
                ugdRegisterReminders.Layouts.Add("DesignTime");
                ugdRegisterReminders.Layouts["DesignTime"].Load(ugdRegisterReminders.DisplayLayout,
                                                                PropertyCategories.All);
            }

            //after reminder process completes select the first row : sometimes
            //the bulk process would complete and place the cell cursor in the
            //middle of the data and the user would have to click the first row
            //in order to activate a remind; a real annoyance.
            ugdRegisterReminders.Selected.Rows.Clear();
            // The first row is activated, selected and set as the pivot only when rows exist.
            // Shift-click range selection then starts from row 0.
            if (ugdRegisterReminders.Rows.Count > 0)
            {
                ugdRegisterReminders.Rows[0].Activate();
                ugdRegisterReminders.Rows[0].Selected = true;
                ISelectionManager selMgr = ugdRegisterReminders;
                selMgr.SetPivotItem(ugdRegisterReminders.Rows[0], false);
            }

            //ok now we can update the current remind date

            sSQLString = "BQI GET LAST REMINDER RUN";

            DataTable dt1 = DocManager.RPMSDataTable(sSQLString, "tmp_RemindersRun");


            string sDt1 = "{Not Available}";
            // Any count other than exactly one row, or a MinValue date, leaves the text as {Not
            // Available}.
            if (dt1.Rows.Count == 1)
            {
                if (iCareUtilities.RowToValDT(dt1.Rows[0], "LAST_RUN_START_DATETIME") != DateTime.MinValue)
                {
                    sDt1 = iCareUtilities.RowToValDT(dt1.Rows[0], "LAST_RUN_START_DATETIME").ToString(iCareUtilities.DateTimeDispFormat());
                }
            }
            this.ulblRegisterRemindersHeader.Text = "";
            this.tftCareMgmtReminders.Text = "Reminders data current as of:  " + sDt1;

        }

        public void RefreshLastPopulated()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //update panel info 
                string sOwner = Convert.ToString(Panel.Owner);
                string sPanelIEN = Convert.ToString(Panel.PanelIEN);
                string sSQL = "BQI GET PANEL DEF^" + sOwner + "^" + sPanelIEN;
                DataTable dtPanel = iCareDocumentManager.Current.RPMSDataTable(sSQL, "PanelDef");
                // This assumes the panel definition RPC always returns a row. An empty result
                // throws, and the finally block still restores the cursor.
                DataRow drPanel = dtPanel.Rows[0];

                // Empty fields leave the existing panel values unchanged rather than clearing
                // them.
                if (iCareUtilities.RowToValStr(drPanel,"DT_LAST_POPULATED") != "")
                    Panel.DTLastPopulated = iCareUtilities.RowToValDT(drPanel,"DT_LAST_POPULATED");
                if (iCareUtilities.RowToValStr(drPanel, "POPULATED_BY") != "")
                    Panel.LastPopulatedBy = iCareUtilities.RowToValStr(drPanel, "POPULATED_BY");
            }
            finally
            {
                // dmb is disposed even when the lookup throws; the null check covers the case
                // where it was never created.
                if (dmb != null)
                {
                    dmb.Dispose();
                }
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
