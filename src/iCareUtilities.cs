/*
 * Static helpers that the iCare forms share. Null-safe readers turn data-row and grid-cell values
 * into strings, ints, decimals and dates, with "", 0 or DateTime.MinValue as fallbacks. Most other
 * regions build on these readers. Server lookups go through iCareDocumentManager.Current and keep
 * reusable tables in its GlobalDataSet under their table name or call text, so later calls skip
 * the round trip unless a refresh is asked for. Grid, status bar and toolbar helpers take those
 * tables and the FS/GS-delimited "code FS text" values and turn them into captions, drop-downs,
 * formats and counts. A session log buffers lines in a static builder until the document manager
 * exists, then appends them to the manager's log text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Appearance = Infragistics.Win.Appearance;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Shared helpers: null-safe readers of data rows and grid cells, display formats, grid and
    /// status bar formatting, the cached global tables, server checks, help windows and the
    /// session log.
    /// </summary>
    public static class iCareUtilities
    {
        /// <summary>
        /// Field separator control character: it joins records in RPC strings and splits a pointer
        /// value "internal FS external".
        /// </summary>
        private const char FS = '\u001C';
        /// <summary>
        /// Group separator control character: it joins the several values of one key, and the sort
        /// columns and directions built by PCCSortOrder and PCCSortDirection.
        /// </summary>
        private const char GS = '\u001D';
        /// <summary>
        /// Holds log lines written while iCareDocumentManager.Current is still null.
        /// UpdateDebugLogText moves them into the manager's log on its first call after the manager
        /// exists.
        /// </summary>
        private static StringBuilder m_sbEarlyLog = new StringBuilder();

        #region Row and cell readers

        /// <summary>
        /// Returns null, not an exception, for a null row, a null name or a column the table lacks.
        /// All the typed readers turn null into their fallback value.
        /// </summary>
        private static object RowValue(DataRow row, string strColumn)
        {
            if (row == null || strColumn == null || !row.Table.Columns.Contains(strColumn))
                return null;
            // Reading the current version of a deleted row throws, so the value it had before
            // deletion is read instead.
            if (row.RowState == DataRowState.Deleted)
                return row[strColumn, DataRowVersion.Original];
            // A detached row without a default version has no value to read, so it gives null like
            // a missing column.
            if (row.RowState == DataRowState.Detached && !row.HasVersion(DataRowVersion.Default))
                return null;
            return row[strColumn];
        }

        private static object CellValue(UltraGridRow row, string strColumn)
        {
            // Exists guards the indexer, so an unknown key gives null instead of an exception from
            // the cells collection.
            if (row == null || strColumn == null || row.Cells == null || !row.Cells.Exists(strColumn))
                return null;
            return row.Cells[strColumn].Value;
        }

        private static string ToStr(object value)
        {
            // DBNull and null both read as "", so callers can test Length or compare with "" and
            // never need a null check.
            return (value == null || value == DBNull.Value) ? string.Empty : value.ToString();
        }

        private static int ToInt(object value)
        {
            // Boxed numbers and bools go through Convert.ToInt32, which rounds to even: a double
            // 2.7 gives 3 and 2.5 gives 2. Strings go through parsing.
            if (value == null || value == DBNull.Value)
                return 0;
            if (value is int)
                return (int)value;
            // Strings and DateTime are IConvertible too, but are kept out here: a string may need
            // trimming and the double fallback, and Convert.ToInt32 of a DateTime throws.
            if (value is IConvertible && !(value is string) && !(value is DateTime))
                return Convert.ToInt32(value);
            string s = value.ToString().Trim();
            int i;
            if (int.TryParse(s, out i))
                return i;
            double d;
            // A string with a fraction fails int.TryParse and is truncated by the cast: "2.7"
            // gives 2, unlike a boxed 2.7. Text that is no number, or is out of int range, gives
            // 0.
            if (double.TryParse(s, out d) && d <= int.MaxValue && d >= int.MinValue)
                return (int)d;
            return 0;
        }

        private static DateTime ToDT(object value)
        {
            if (value == null || value == DBNull.Value)
                return DateTime.MinValue;
            if (value is DateTime)
                return (DateTime)value;
            DateTime dt;
            // Parses with the current culture. Text that is no date gives DateTime.MinValue, which
            // callers such as SharedAccess treat as "no date".
            return DateTime.TryParse(value.ToString().Trim(), out dt) ? dt : DateTime.MinValue;
        }

        private static decimal ToDec(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0m;
            // Boxed numbers, including a bool (1 or 0), convert directly. Strings are trimmed and
            // lose a trailing percent sign, so "12.5%" gives 12.5 and "abc" gives 0.
            if (value is IConvertible && !(value is string) && !(value is DateTime))
                return Convert.ToDecimal(value);
            decimal d;
            return decimal.TryParse(value.ToString().Trim().TrimEnd('%'), out d) ? d : 0m;
        }

        /// <summary>
        /// Text of a column; "" for a null row, a missing column or DBNull. A deleted row is read
        /// from its original version.
        /// </summary>
        public static string RowToValStr(this DataRow row, string strColumn)
        {
            return ToStr(RowValue(row, strColumn));
        }

        /// <summary>
        /// Same fallbacks as RowToValStr: 0 for a missing or null value, truncation for a
        /// fractional string.
        /// </summary>
        public static int RowToValInt(this DataRow row, string strColumn)
        {
            return ToInt(RowValue(row, strColumn));
        }

        /// <summary>
        /// DateTime of a column; DateTime.MinValue when there is no usable date.
        /// </summary>
        public static DateTime RowToValDT(this DataRow row, string strColumn)
        {
            return ToDT(RowValue(row, strColumn));
        }

        /// <summary>
        /// Reads a grid cell. A row without the column gives "", just as a data row without it
        /// does.
        /// </summary>
        public static string UGCToStr(this UltraGridRow row, string strColumn)
        {
            return ToStr(CellValue(row, strColumn));
        }

        /// <summary>
        /// 0 when the cell is missing or empty. Numeric cell values round to even, while text
        /// values truncate, as in ToInt.
        /// </summary>
        public static int UGCToInt(UltraGridRow row, string strColumn)
        {
            return ToInt(CellValue(row, strColumn));
        }

        /// <summary>
        /// Accepts a trailing percent sign in text cells; 0 when the cell is missing or does not
        /// parse.
        /// </summary>
        public static decimal UGCToDec(UltraGridRow row, string strColumn)
        {
            return ToDec(CellValue(row, strColumn));
        }

        /// <summary>
        /// DateTime.MinValue when the cell is missing, empty or not a date.
        /// </summary>
        public static DateTime UGCToDT(UltraGridRow row, string strColumn)
        {
            return ToDT(CellValue(row, strColumn));
        }

        /// <summary>
        /// True for the integral boxed types listed here. Anything else must parse as a long with
        /// only a leading sign allowed.
        /// </summary>
        public static bool IsInteger(object value)
        {
            if (value == null || value == DBNull.Value)
                return false;
            if (value is int || value is short || value is long || value is byte)
                return true;
            // The string check allows no decimal point or group separator: " -42 " is true, while
            // "1,000", "4.0" and a boxed 4.0m are false.
            long l;
            return long.TryParse(value.ToString().Trim(), NumberStyles.AllowLeadingSign, CultureInfo.CurrentCulture, out l);
        }

        /// <summary>
        /// NumberStyles.Float accepts a sign, a decimal point and an exponent in the current
        /// culture but no group separator. So "1e3" and "-0.5" are true and "1,000" is false; null
        /// or "" is false.
        /// </summary>
        public static bool IsNumeric(string value)
        {
            double d;
            return !string.IsNullOrEmpty(value) && double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out d);
        }

        /// <summary>
        /// Null or "" is false without parsing. Other text is trimmed and parsed in the current
        /// culture.
        /// </summary>
        public static bool IsDateTime(string value)
        {
            DateTime dt;
            return !string.IsNullOrEmpty(value) && DateTime.TryParse(value.Trim(), out dt);
        }

        #endregion

        #region Formats

        /// <summary>
        /// Short month name, two-digit day and four-digit year. SetUGDisplayFormats and date lookup
        /// columns use it for grid columns.
        /// </summary>
        public static string DateDispFormat()
        {
            return "MMM dd, yyyy";
        }

        /// <summary>
        /// Like DateDispFormat plus a 24-hour time. ConvertLookupColumns uses it for date columns
        /// whose code contains DATETIME.
        /// </summary>
        public static string DateTimeDispFormat()
        {
            return "MMM dd, yyyy HH:mm";
        }

        /// <summary>
        /// 12-hour time with the AM/PM designator, where DateTimeDispFormat uses a 24-hour clock.
        /// </summary>
        public static string DateConfDispFormat()
        {
            return "MMM dd, yyyy hh:mm tt";
        }

        /// <summary>
        /// Group separators and no decimals: 12345 shows as "12,345" where the culture groups with
        /// commas. Used for integer columns and the status bar counts.
        /// </summary>
        public static string IntegerDispFormat()
        {
            return "#,##0";
        }

        /// <summary>
        /// Date for an RPC parameter, read back by Convert.ToDateTime: MM/dd/yyyy, with the time
        /// when there is one.
        /// </summary>
        public static string FormatDTforRPC(DateTime value)
        {
            // A value at exactly midnight is sent as a date only; any other time is sent to the
            // minute and its seconds are dropped.
            string strFormat = value.TimeOfDay == TimeSpan.Zero ? "MM/dd/yyyy" : "MM/dd/yyyy HH:mm";
            // The invariant culture keeps "/" as a literal slash; the current culture could swap
            // in its own date separator.
            return value.ToString(strFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Splits a list of records (FS-joined), the inverse of PnlFilters.BuildRPCString.
        /// </summary>
        public static string[] ParseRPCstring(string value)
        {
            // Null is read as "", so the result always has at least one element, an empty string
            // when there is no input.
            return (value ?? string.Empty).Split(FS);
        }

        /// <summary>
        /// Splits the values of one key (GS-joined).
        /// </summary>
        public static string[] ParseRPCmultiple(string value)
        {
            // Same null handling as ParseRPCstring, so one GS-free value gives a one-element
            // array.
            return (value ?? string.Empty).Split(GS);
        }

        #endregion

        #region Table values

        /// <summary>
        /// Pointer values sent as "internal FS external" are replaced by their external text, and
        /// the rows are accepted so the table starts unchanged.
        /// </summary>
        public static void UpdateTableValues(DataTable table)
        {
            // Every writable string cell holding FS is cut to the text after its first FS. For
            // example "12" FS "Main Clinic" becomes "Main Clinic".
            if (table == null)
                return;
            foreach (DataRow dr in table.Rows)
            {
                foreach (DataColumn dc in table.Columns)
                {
                    // Other types cannot hold the joined text, and assigning to a read-only column
                    // throws, so both are skipped.
                    if (dc.DataType != typeof(string) || dc.ReadOnly)
                        continue;
                    string s = RowToValStr(dr, dc.ColumnName);
                    int iPos = s.IndexOf(FS);
                    if (iPos >= 0)
                        dr[dc] = s.Substring(iPos + 1);
                }
            }
            // Accepting the whole table makes these rewrites look like loaded data. It also
            // accepts any pending edits the table had before the call.
            table.AcceptChanges();
        }

        /// <summary>
        /// Empty strings in the fields listed (by CODE) in the definition table become DBNull.
        /// </summary>
        public static void ConvertRowStringEmptytoDBNull(DataRow row, DataTable defTable)
        {
            if (row == null || defTable == null)
                return;
            // Recorded before any change so the row can be put back to Unchanged and the
            // conversion is not seen as a user edit.
            bool bUnchanged = row.RowState == DataRowState.Unchanged;
            foreach (DataRow drDef in defTable.Rows)
            {
                string strCode = RowToValStr(drDef, "CODE");
                // Definition rows without a code, or naming a column the row's table lacks, are
                // skipped.
                if (strCode.Length == 0 || !row.Table.Columns.Contains(strCode))
                    continue;
                if (row[strCode] is string && (string)row[strCode] == string.Empty)
                {
                    // The column must allow DBNull or the assignment throws. This changes the
                    // schema of the whole table, not just this row.
                    row.Table.Columns[strCode].AllowDBNull = true;
                    row[strCode] = DBNull.Value;
                }
            }
            if (bUnchanged)
                row.AcceptChanges();
        }

        /// <summary>
        /// Sets FLAG_STATUS and FLAG_ACTION of the matching flag rows after a Clear (hide) or
        /// Show action.
        /// </summary>
        public static void UpdateFlagRow(DataTable flags, string strFlagDefIEN, string strFlagIEN, string strDFN, string strAction)
        {
            if (flags == null)
                return;
            // "Clear" or "H" hides the flag; any other action shows it.
            bool bHide = strAction == "Clear" || strAction == "H";
            foreach (DataRow dr in flags.Rows)
            {
                // Deleted rows cannot be read or written in their current version, so they are
                // left out.
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                // All three keys are compared as strings, and every matching row is updated, not
                // only the first.
                if (RowToValStr(dr, "FLAG_DEF_IEN") == strFlagDefIEN && RowToValStr(dr, "FLAG_IEN") == strFlagIEN
                    && RowToValStr(dr, "DFN") == strDFN)
                {
                    // FLAG_ACTION holds the action now available. A hidden flag can be shown (S)
                    // and a shown one hidden (H); this is what EnableFlagActions reads to enable
                    // the toolbar buttons.
                    dr["FLAG_STATUS"] = bHide ? "H" : "S";
                    dr["FLAG_ACTION"] = bHide ? "S" : "H";
                }
            }
        }

        #endregion

        #region Grid formatting

        private static DataTable SourceTable(object dataSource)
        {
            // Resolves whatever a grid is bound to into one table: a view gives its table, and a
            // data set its first table. Other sources, or a data set with no tables, give null.
            if (dataSource is DataView)
                return ((DataView)dataSource).Table;
            if (dataSource is DataTable)
                return (DataTable)dataSource;
            if (dataSource is DataSet && ((DataSet)dataSource).Tables.Count > 0)
                return ((DataSet)dataSource).Tables[0];
            return null;
        }

        /// <summary>
        /// Date columns show as dates and every header shows its caption as a tool tip.
        /// </summary>
        public static void SetUGDisplayFormats(UltraGrid grid)
        {
            // Only the root band is formatted; child bands keep their defaults.
            if (grid == null || grid.DataSource == null)
                return;
            foreach (UltraGridColumn col in grid.DisplayLayout.Bands[0].Columns)
            {
                if (col.DataType == typeof(DateTime))
                    col.Format = DateDispFormat();
                // The tool tip repeats the caption, which shows the full name when the header is
                // too narrow for it.
                col.Header.ToolTipText = col.Header.Caption;
            }
        }

        public static void SetUGGroupByFormat(UltraGrid grid)
        {
            if (grid == null)
                return;
            // The group-by row, box, prompt and band labels all take system colours, so the grid
            // follows the Windows colour scheme.
            Appearance appGroupByRow = new Appearance();
            appGroupByRow.BackColor = SystemColors.Control;
            appGroupByRow.BackColor2 = SystemColors.ControlLight;
            appGroupByRow.BackGradientStyle = GradientStyle.Vertical;
            appGroupByRow.ForeColor = SystemColors.ControlText;
            grid.DisplayLayout.Override.GroupByRowAppearance = appGroupByRow;

            Appearance appBox = new Appearance();
            appBox.BackColor = SystemColors.ControlDark;
            grid.DisplayLayout.GroupByBox.Appearance = appBox;
            Appearance appPrompt = new Appearance();
            appPrompt.ForeColor = SystemColors.GrayText;
            grid.DisplayLayout.GroupByBox.PromptAppearance = appPrompt;
            Appearance appBand = new Appearance();
            appBand.BackColor = SystemColors.Control;
            grid.DisplayLayout.GroupByBox.BandLabelAppearance = appBand;
            grid.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
        }

        /// <summary>
        /// The first iColumns visible columns merge equal neighbouring cells while they are
        /// sorted; all other columns never merge.
        /// </summary>
        public static void SetUGMergeColFormat(UltraGrid grid, int iColumns)
        {
            // Nothing happens without a data source, since the root band then has no bound
            // columns.
            if (grid == null || grid.DataSource == null)
                return;
            List<UltraGridColumn> lstVisible = new List<UltraGridColumn>();
            foreach (UltraGridColumn col in grid.DisplayLayout.Bands[0].Columns)
            {
                // Every column is reset first, so a later call with a smaller count undoes merges
                // set by an earlier one.
                col.MergedCellStyle = MergedCellStyle.Never;
                if (!col.Hidden)
                    lstVisible.Add(col);
            }
            // "First" means leftmost on screen. For example, with iColumns 2 and visible positions
            // 3, 0 and 5, the columns at positions 0 and 3 merge.
            lstVisible.Sort((a, b) => a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition));
            // A count larger than the number of visible columns merges all of them; 0 or less
            // merges none.
            for (int i = 0; i < iColumns && i < lstVisible.Count; i++)
            {
                lstVisible[i].MergedCellContentArea = MergedCellContentArea.VirtualRect;
                lstVisible[i].MergedCellEvaluationType = MergedCellEvaluationType.MergeSameValue;
                lstVisible[i].MergedCellStyle = MergedCellStyle.OnlyWhenSorted;
            }
        }

        public static void SetIntColDispFormat(UltraGrid grid, string strColumn)
        {
            // A missing column or an unbound grid is left alone instead of throwing on the
            // indexer.
            if (grid == null || grid.DataSource == null || !grid.DisplayLayout.Bands[0].Columns.Exists(strColumn))
                return;
            UltraGridColumn col = grid.DisplayLayout.Bands[0].Columns[strColumn];
            col.Format = IntegerDispFormat();
            col.CellAppearance.TextHAlign = HAlign.Right;
        }

        /// <summary>
        /// Height in pixels that shows the header and every row of the grid.
        /// </summary>
        public static int CalcTotalGridDisplayHeight(UltraGrid grid)
        {
            // Each row gets the font height plus 6 pixels. For a 13-pixel font and 10 rows this
            // gives (10 + 1) * 19 + 4 = 213, where the extra row is the header.
            int iRowHeight = grid.Font.Height + 6;
            return (grid.Rows.Count + 1) * iRowHeight + 4;
        }

        /// <summary>
        /// Gives the column a drop-down (a value list with bValueList) that shows each value by its
        /// text: a cell value "code FS text" is changed to its code, which the list shows as text.
        /// </summary>
        public static void ConvertCellValuestoColValueListItems(UltraGridColumn column, bool bValueList = false)
        {
            if (column == null)
                return;
            // Reads the table behind the grid, not the grid rows, so filtered-out rows also give
            // list items. A column with no table column of the same key is left alone.
            DataTable dtSource = SourceTable(column.Band.Layout.Grid.DataSource);
            if (dtSource == null || !dtSource.Columns.Contains(column.Key))
                return;
            DataTable dtList = new DataTable(column.Key);
            dtList.Columns.Add("VALUE");
            dtList.Columns.Add("DISPLAY");
            // VALUE is the key, so Rows.Find can check for duplicates. The first text seen for a
            // code is the one kept.
            dtList.PrimaryKey = new DataColumn[] { dtList.Columns["VALUE"] };
            // Items of an existing value list are copied first, so earlier items stay when the
            // method runs again.
            ValueList vlOld = column.ValueList as ValueList;
            if (vlOld != null)
                foreach (ValueListItem vliOld in vlOld.ValueListItems)
                    dtList.Rows.Add(vliOld.DataValue, vliOld.DisplayText);
            UltraDropDown uddOld = column.ValueList as UltraDropDown;
            // An existing drop-down is only reused when it is bound to a view with VALUE and
            // DISPLAY, the shape this method itself builds.
            if (uddOld != null && uddOld.DataSource is DataView && ((DataView)uddOld.DataSource).Table.Columns.Contains("VALUE"))
                foreach (DataRow drOld in ((DataView)uddOld.DataSource).Table.Rows)
                    dtList.Rows.Add(drOld["VALUE"], drOld["DISPLAY"]);
            foreach (DataRow dr in dtSource.Rows)
            {
                // Deleted rows are skipped because their current value cannot be written.
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                string strValue = RowToValStr(dr, column.Key);
                int iPos = strValue.IndexOf(FS);
                string strKey = iPos >= 0 ? strValue.Substring(0, iPos) : strValue;
                if (iPos >= 0)
                {
                    // The cell keeps the internal value; the list shows the text after FS.
                    bool bUnchanged = dr.RowState == DataRowState.Unchanged;
                    dr[column.Key] = strKey;
                    // A row that was unchanged is accepted again, so replacing the joined value
                    // with its code is not seen as an edit.
                    if (bUnchanged) dr.AcceptChanges();
                }
                // Empty codes are not listed, and a code already present keeps its first text. A
                // value without FS is listed with itself as its text.
                if (strKey.Length == 0 || dtList.Rows.Find(strKey) != null)
                    continue;
                dtList.Rows.Add(strKey, iPos >= 0 ? strValue.Substring(iPos + 1) : strValue);
            }
            if (bValueList)
            {
                // With bValueList the items go into a plain ValueList, which other code can add
                // items to later.
                ValueList vlList = new ValueList(column.Key);
                foreach (DataRow drList in dtList.Rows)
                    vlList.ValueListItems.Add(drList["VALUE"], drList["DISPLAY"].ToString());
                column.ValueList = vlList;
                return;
            }
            // Otherwise an UltraDropDown is bound to the list table's view and shows DISPLAY while
            // the cell stores VALUE.
            UltraDropDown uddList = new UltraDropDown();
            uddList.Name = "udd" + column.Key;
            uddList.DataSource = dtList.DefaultView;
            uddList.ValueMember = "VALUE";
            uddList.DisplayMember = "DISPLAY";
            column.ValueList = uddList;
        }

        /// <summary>
        /// This overload always fetches the definitions again, replacing the cached copy.
        /// </summary>
        public static void ConvertLookupColumns(UltraGrid grid, string strFieldDefRPC)
        {
            ConvertLookupColumns(grid, strFieldDefRPC, true);
        }

        /// <summary>
        /// Field definitions from strFieldDefRPC applied to the grid; bRefresh false reuses the
        /// definitions fetched earlier in this session.
        /// </summary>
        public static void ConvertLookupColumns(UltraGrid grid, string strFieldDefRPC, bool bRefresh)
        {
            // FieldDefs caches the definitions in GlobalDataSet under the full call text.
            ConvertLookupColumns(grid, FieldDefs(strFieldDefRPC, bRefresh));
        }

        /// <summary>
        /// Choice columns (C) get the choice texts, table columns (T) show the text of their
        /// "code FS text" values, date columns (D) get the date formats.
        /// </summary>
        public static void ConvertLookupColumns(UltraGrid grid, DataTable defTable)
        {
            // Needs a bound grid and a definition table. Codes with no matching root-band column
            // are skipped.
            if (grid == null || grid.DataSource == null || defTable == null)
                return;
            ColumnsCollection cols = grid.DisplayLayout.Bands[0].Columns;
            foreach (DataRow drDef in defTable.Rows)
            {
                string strCode = RowToValStr(drDef, "CODE");
                if (strCode.Length == 0 || !cols.Exists(strCode))
                    continue;
                UltraGridColumn col = cols[strCode];
                switch (RowToValStr(drDef, "CODE_TYPE"))
                {
                    case "C":
                        // Each choice column makes its own server call with its VFILE_NAME and
                        // code. The result table takes the TABLE name when there is one, otherwise
                        // the code.
                        DataTable dtChoice = iCareDocumentManager.Current.RPMSDataTable("BQI GET VFILE CHOICE^"
                            + RowToValStr(drDef, "VFILE_NAME") + "^" + strCode, RowToValStr(drDef, "TABLE") == string.Empty ? strCode : RowToValStr(drDef, "TABLE"));
                        ValueList vlChoice = new ValueList();
                        foreach (DataRow drChoice in dtChoice.Rows)
                            vlChoice.ValueListItems.Add(RowToValStr(drChoice, "CHOICE_CODE"), RowToValStr(drChoice, "CHOICE_TEXT"));
                        // The cell's CHOICE_CODE value shows as its CHOICE_TEXT.
                        col.ValueList = vlChoice;
                        break;
                    case "T":
                        // A value list: the BKMLOC lookup (DPanelView.AddListItem) adds its choice to it.
                        ConvertCellValuestoColValueListItems(col, true);
                        break;
                    // Other code types leave the column as it is.
                    case "D":
                        // A code containing DATETIME shows date and time; every other date column
                        // shows the date only.
                        col.Format = strCode.Contains("DATETIME") ? DateTimeDispFormat() : DateDispFormat();
                        break;
                }
            }
        }

        /// <summary>
        /// The selection is drawn in the highlight colours while the grid has focus;
        /// ugd_Leave_Common switches them back.
        /// </summary>
        public static void ugd_Enter_Common(UltraGrid grid)
        {
            Appearance app = new Appearance();
            app.BackColor = SystemColors.Highlight;
            app.ForeColor = SystemColors.HighlightText;
            grid.DisplayLayout.Override.SelectedRowAppearance = app;
        }

        /// <summary>
        /// The selection of a grid without focus is drawn in the inactive colours.
        /// </summary>
        public static void ugd_Leave_Common(UltraGrid grid)
        {
            Appearance app = new Appearance();
            app.BackColor = SystemColors.InactiveCaption;
            app.ForeColor = SystemColors.InactiveCaptionText;
            grid.DisplayLayout.Override.SelectedRowAppearance = app;
        }

        /// <summary>
        /// Names the columns of the custom filter dialog's conditions grid.
        /// </summary>
        public static void ugd_BeforeCustomFilterDialog_Common(UltraGrid grid, BeforeCustomRowFilterDialogEventArgs e)
        {
            // The conditions grid is found by its place in the dialog's control tree: the first
            // child of the dialog's sixth control.
            if (e == null || e.CustomRowFiltersDialog == null || e.CustomRowFiltersDialog.Controls[5] == null)
                return;
            UltraGrid ugConditions = e.CustomRowFiltersDialog.Controls[5].Controls[0] as UltraGrid;
            // Needs at least the two columns renamed below, otherwise nothing is changed.
            if (ugConditions == null || ugConditions.DisplayLayout.Bands[0].Columns.Count < 2)
                return;
            ugConditions.DisplayLayout.Bands[0].Columns[0].Header.Caption = "Condition";
            ugConditions.DisplayLayout.Bands[0].Columns[1].Header.Caption = "Value";
        }

        /// <summary>
        /// Rows hidden by the new filter are deselected and the counts are updated.
        /// </summary>
        public static void AfterRowFilterChanged_Common(UltraGrid grid, UltraStatusBar statusBar)
        {
            if (grid == null)
                return;
            List<UltraGridRow> lstHidden = new List<UltraGridRow>();
            // The filtered-out rows are collected first and deselected in a second loop, since
            // changing Selected would alter the collection being enumerated.
            foreach (UltraGridRow row in grid.Selected.Rows)
            {
                if (row.IsFilteredOut)
                    lstHidden.Add(row);
            }
            foreach (UltraGridRow row in lstHidden)
                row.Selected = false;
            // Refreshes the counts, since both the visible and the selected numbers may have
            // changed.
            UpdateStatusBarRowCounts(grid, statusBar);
        }

        #endregion

        #region Status bar and flag tools

        private static void SetPanelText(UltraStatusBar statusBar, string strKey, string strText)
        {
            // A missing panel is ignored, so status bars with only some of the keyed panels still
            // work.
            if (statusBar != null && statusBar.Panels.Exists(strKey))
                statusBar.Panels[strKey].Text = strText;
        }

        /// <summary>
        /// Total, visible (filtered in) and selected row counts in the status panels keyed
        /// "Total", "Visible" and "Selected".
        /// </summary>
        public static void UpdateStatusBarRowCounts(UltraGrid grid, UltraStatusBar statusBar)
        {
            if (grid == null || statusBar == null)
                return;
            // An unbound grid counts 0 total and 0 visible. The selected count is read either way.
            int iTotal = grid.DataSource == null ? 0 : grid.Rows.Count;
            int iVisible = grid.DataSource == null ? 0 : grid.Rows.FilteredInRowCount;
            int iSelected = grid.Selected.Rows.Count;
            // Counts use the integer format, so 1234 shows as "Total Rows: 1,234".
            SetPanelText(statusBar, "Total", "Total Rows: " + iTotal.ToString(IntegerDispFormat()));
            SetPanelText(statusBar, "Visible", "Visible Rows: " + iVisible.ToString(IntegerDispFormat()));
            SetPanelText(statusBar, "Selected", "Selected Rows: " + iSelected.ToString(IntegerDispFormat()));
        }

        /// <summary>
        /// Names the layout of the given type in the "Layout" status panel; blank for Unknown.
        /// </summary>
        public static void UpdateStatusBarLayout(ViewLayoutType layoutType, PnlDocument panel, UltraStatusBar statusBar)
        {
            string strText = string.Empty;
            // Unknown, no panel or no layouts leave strText empty, and that empty text clears the
            // panel.
            if (layoutType != ViewLayoutType.Unknown && panel != null && panel.Layouts != null)
            {
                foreach (PnlLayout layout in panel.Layouts)
                {
                    if (layout.LayoutType == layoutType)
                    {
                        // An edited layout reads as edited even when it started from a template.
                        if (layout.IsLayoutDirty)
                            strText = "Current Layout: Customized (edited)";
                        else if (!string.IsNullOrEmpty(layout.TemplateName))
                            strText = "Current Layout: " + layout.TemplateName;
                        else
                            strText = "Current Layout: Customized";
                        // The first layout of the type decides the text.
                        break;
                    }
                }
            }
            SetPanelText(statusBar, "Layout", strText);
        }

        /// <summary>
        /// "Clear" is enabled when a selected flag can be hidden (action H), "Show" when one can
        /// be shown again (action S).
        /// </summary>
        public static void EnableFlagActions(UltraGrid grid, UltraToolbarsManager toolbars)
        {
            // A mixed selection enables both buttons; an empty selection disables both.
            bool bClear = false;
            bool bShow = false;
            foreach (UltraGridRow row in grid.Selected.Rows)
            {
                string strAction = UGCToStr(row, "FLAG_ACTION");
                bClear |= strAction == "H";
                bShow |= strAction == "S";
            }
            // Each button is set only if the manager has it, so toolbars without one of them do
            // not throw.
            if (toolbars.Tools.Exists("Clear"))
                toolbars.Tools["Clear"].SharedProps.Enabled = bClear;
            if (toolbars.Tools.Exists("Show"))
                toolbars.Tools["Show"].SharedProps.Enabled = bShow;
        }

        #endregion

        #region Form parts

        /// <summary>
        /// The container of a form's components (toolbars, tab manager, tool tips), disposed with the form.
        /// </summary>
        public static System.ComponentModel.IContainer NewComponents(Form form)
        {
            System.ComponentModel.Container components = new System.ComponentModel.Container();
            // The form's Disposed event disposes the container, so components created with it,
            // such as the manager from NewToolbarsManager, are released with the form.
            form.Disposed += delegate { components.Dispose(); };
            return components;
        }

        /// <summary>
        /// A read-only list grid filling its container: row filters, multi-column sort by header
        /// click, and a click selects whole rows, several at a time.
        /// </summary>
        public static UltraGrid NewGrid(string strName)
        {
            UltraGrid ugd = new UltraGrid();
            ugd.Name = strName;
            ugd.Dock = DockStyle.Fill;
            // Cells cannot be edited; the grid is for viewing, filtering, sorting and selecting.
            ugd.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            ugd.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            ugd.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            ugd.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            // Extended selection lets Ctrl and Shift clicks select several rows.
            ugd.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
            return ugd;
        }

        /// <summary>
        /// The grid toolbar (search, export, print, copy) of a grid, at the right of its header row.
        /// </summary>
        public static ultraGridToolbar NewGridToolbar(string strName, UltraGrid ugd, int iWidth)
        {
            ultraGridToolbar ugdt = new ultraGridToolbar();
            ugdt.Name = strName;
            // The toolbar acts on this grid.
            ugdt.ultraGridBinding = ugd;
            ugdt.IsAutoPositioning = false;
            ugdt.Dock = DockStyle.Right;
            // The width comes from the caller; the height is fixed at 26.
            ugdt.Size = new Size(iWidth, 26);
            return ugdt;
        }

        public static Infragistics.Win.Misc.UltraLabel NewUltraLabel(string strName)
        {
            Infragistics.Win.Misc.UltraLabel ulbl = new Infragistics.Win.Misc.UltraLabel();
            ulbl.Name = strName;
            ulbl.Dock = DockStyle.Left;
            // AutoSize with left docking lets the label take the width of its text.
            ulbl.AutoSize = true;
            return ulbl;
        }

        /// <summary>
        /// A read-only text box of tab-formatted text filling its page, out of the tab order.
        /// </summary>
        public static iCareControlLibrary1.TabFormattedTextBox NewTabText(string strName)
        {
            iCareControlLibrary1.TabFormattedTextBox tft = new iCareControlLibrary1.TabFormattedTextBox();
            tft.Name = strName;
            tft.Dock = DockStyle.Fill;
            tft.ReadOnly = true;
            tft.TabStop = false;
            return tft;
        }

        /// <summary>
        /// Adds the page to the tab control under a tab of the given key and text.
        /// </summary>
        public static void AddTab(Infragistics.Win.UltraWinTabControl.UltraTabControl utc, Infragistics.Win.UltraWinTabControl.UltraTabPageControl page,
            string strKey, string strText)
        {
            Infragistics.Win.UltraWinTabControl.UltraTab tab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tab.Key = strKey;
            tab.Text = strText;
            tab.TabPage = page;
            // The page is added to the tab control's controls before the tab referring to it is
            // registered.
            utc.Controls.Add(page);
            utc.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { tab });
        }

        /// <summary>
        /// A toolbars manager docked within the container, its toolbars locked, without the quick-customize button,
        /// its small images from the image list (null: none).
        /// </summary>
        public static UltraToolbarsManager NewToolbarsManager(System.ComponentModel.IContainer components, ScrollableControl ctlContainer, ImageList ilSmall)
        {
            // Built with the form's container, so it is disposed along with the form (see
            // NewComponents).
            UltraToolbarsManager utbm = new UltraToolbarsManager(components);
            utbm.ImageListSmall = ilSmall;
            utbm.DockWithinContainer = ctlContainer;
            utbm.LockToolbars = true;
            utbm.ShowQuickCustomizeButton = false;
            return utbm;
        }

        /// <summary>
        /// The dock area at the top of a form or page that shows the manager's toolbars.
        /// </summary>
        public static UltraToolbarsDockArea NewDockArea(string strName, UltraToolbarsManager utbm)
        {
            // The usual top dock area; the other overload places it at any side.
            return NewDockArea(strName, utbm, DockedPosition.Top, DockStyle.Top);
        }

        public static UltraToolbarsDockArea NewDockArea(string strName, UltraToolbarsManager utbm, DockedPosition position, DockStyle dock)
        {
            UltraToolbarsDockArea area = new UltraToolbarsDockArea();
            area.Name = strName;
            area.DockedPosition = position;
            area.ToolbarsManager = utbm;
            area.Dock = dock;
            return area;
        }

        public static ButtonTool NewButtonTool(string strKey, string strCaption)
        {
            ButtonTool tool = new ButtonTool(strKey);
            tool.SharedProps.Caption = strCaption;
            return tool;
        }

        public static PopupMenuTool NewPopupTool(string strKey, string strCaption)
        {
            PopupMenuTool tool = new PopupMenuTool(strKey);
            tool.SharedProps.Caption = strCaption;
            return tool;
        }

        public static LabelTool NewLabelTool(string strKey, string strCaption)
        {
            LabelTool tool = new LabelTool(strKey);
            tool.SharedProps.Caption = strCaption;
            return tool;
        }

        /// <summary>
        /// Shows the manager's tools of the given keys, in that order, on a toolbar or menu.
        /// </summary>
        public static void AddToolKeys(ToolsCollectionBase tools, params string[] strKeys)
        {
            foreach (string strKey in strKeys)
            {
                // AddTool by key adds an instance of a tool already in the manager's Tools
                // collection, so each key must be registered there first.
                tools.AddTool(strKey);
            }
        }

        public static void AddPopupKeys(UltraToolbarsManager utbm, string strPopup, params string[] strKeys)
        {
            // The tool under strPopup must be a PopupMenuTool; the cast fails for any other tool
            // type.
            AddToolKeys(((PopupMenuTool)utbm.Tools[strPopup]).Tools, strKeys);
        }

        /// <summary>
        /// An empty status bar panel; the one keyed "Cancel" is a button.
        /// </summary>
        public static UltraStatusPanel NewStatusPanel(string strKey, PanelSizingMode mode)
        {
            UltraStatusPanel panel = new UltraStatusPanel();
            panel.Key = strKey;
            panel.SizingMode = mode;
            panel.Text = string.Empty;
            // Only the panel keyed "Cancel" is a clickable button; every other key gives a text
            // panel.
            if (strKey == "Cancel") panel.Style = PanelStyle.Button;
            return panel;
        }

        /// <summary>
        /// The drop-down list of an edit form's field: named by its code, the field's definition
        /// row as its tag, left-anchored and 220 wide.
        /// </summary>
        public static ComboBox NewFieldComboBox(string strCode, int iTabIndex, DataRow dr)
        {
            ComboBox cbo = new ComboBox();
            cbo.Name = strCode;
            cbo.TabIndex = iTabIndex;
            cbo.Tag = dr;
            cbo.Anchor = AnchorStyles.Left;
            cbo.Size = new Size(220, 20);
            // DropDownList lets the user only pick listed items, never type free text.
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            return cbo;
        }

        #endregion

        #region Server data

        /// <summary>
        /// Every server call below goes through the current document manager.
        /// </summary>
        private static iCareDocumentManager DocMgr
        {
            get { return iCareDocumentManager.Current; }
        }

        public static DataTable RPMSGetGlobalTable(string strTableName)
        {
            return RPMSGetGlobalTable(strTableName, false);
        }

        /// <summary>
        /// A named site table, fetched once with "BQI GET TABLE^name" and kept in the document
        /// manager's GlobalDataSet; bRefresh fetches it again. A table with an IEN column is keyed
        /// on it.
        /// </summary>
        public static DataTable RPMSGetGlobalTable(string strTableName, bool bRefresh)
        {
            // The shared data set is created on first use.
            if (DocMgr.GlobalDataSet == null)
                DocMgr.GlobalDataSet = new DataSet("GlobalDataSet");
            DataSet ds = DocMgr.GlobalDataSet;
            if (ds.Tables.Contains(strTableName))
            {
                // A cached table is returned as it is. A refresh removes it so the new copy can be
                // added under the same name.
                if (!bRefresh)
                    return ds.Tables[strTableName];
                ds.Tables.Remove(strTableName);
            }
            DataTable dt = DocMgr.RPMSDataTable("BQI GET TABLE^" + strTableName, strTableName);
            // A DataTable can belong to only one DataSet, so a table that already has one is
            // copied before it is added here.
            if (dt.DataSet != null)
                dt = dt.Copy();
            dt.TableName = strTableName;
            if (dt.Columns.Contains("IEN") && dt.PrimaryKey.Length == 0)
                dt.PrimaryKey = new DataColumn[] { dt.Columns["IEN"] };
            ds.Tables.Add(dt);
            return dt;
        }

        /// <summary>
        /// Field definitions returned by a "BQI GET VFILE DISPLAY" call, kept in GlobalDataSet
        /// under the call text.
        /// </summary>
        private static DataTable FieldDefs(string strRPC, bool bRefresh)
        {
            if (DocMgr.GlobalDataSet == null)
                DocMgr.GlobalDataSet = new DataSet("GlobalDataSet");
            DataSet ds = DocMgr.GlobalDataSet;
            if (ds.Tables.Contains(strRPC))
            {
                if (!bRefresh)
                    return ds.Tables[strRPC];
                ds.Tables.Remove(strRPC);
            }
            // Always copied before caching. The table is named after the full call text, so each
            // distinct call, such as "BQI GET VFILE DISPLAY^^R", gets its own cache entry.
            DataTable dt = DocMgr.RPMSDataTable(strRPC, "FieldDefs").Copy();
            dt.TableName = strRPC;
            ds.Tables.Add(dt);
            return dt;
        }

        /// <summary>
        /// The server's current date and time ("BQI GET SERVER DATETIME", column DATETIME).
        /// </summary>
        public static DateTime GetServerDateTime()
        {
            // Asks the server every time; nothing is cached.
            DataTable dt = DocMgr.RPMSDataTable("BQI GET SERVER DATETIME", "ServerDateTime");
            return RowToValDT(dt.Rows[0], "DATETIME");
        }

        public static DateTime GetServerDateNoon()
        {
            // Noon of the server's current day: a server time of 08:15 gives the same date at
            // 12:00.
            return GetServerDateTime().Date.AddHours(12);
        }

        private static bool CurrentUserHasKey(string strKey)
        {
            // Asks the server for the user's roles on every call. Each role is a column named by
            // its key, and "Y" grants it.
            DataTable dt = DocMgr.RPMSDataTable("BQI GET USER ROLES^" + DocMgr.ConnectInfo.DUZ, "Single User Roles");
            // No rows, or a missing column, means the user does not have the key.
            return dt.Rows.Count > 0 && RowToValStr(dt.Rows[0], strKey) == "Y";
        }

        public static bool CurrentUserHasEditorKey()
        {
            // The editor key.
            return CurrentUserHasKey("BQIZCMED");
        }

        public static bool CurrentUserHasPackageManagerKey()
        {
            // The package manager key.
            return CurrentUserHasKey("BQIZMGR");
        }

        public static bool CurrentUserHasTaxonomyEditorKey()
        {
            // The taxonomy editor key.
            return CurrentUserHasKey("BQIZTXED");
        }

        /// <summary>
        /// Asks before a sensitive record is opened; true when the user goes on.
        /// </summary>
        public static bool SensitivePatientCheck(int iDFN, string strPatientName, string strHRN)
        {
            // The HRN is shown in parentheses only when it is not empty.
            string strMsg = "The record of " + strPatientName + (strHRN.Length > 0 ? " (HRN " + strHRN + ")" : string.Empty)
                + " is marked sensitive.\n\nDo you want to open this patient's record?";
            // No (Button2) is the default button, so pressing Enter does not open the record.
            bool bOpen = MessageBox.Show(strMsg, "RPMS iCare - Sensitive Patient", MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            // The decision is written to the session log with the patient's DFN.
            UpdateDebugLogText("Sensitive record DFN " + iDFN + (bOpen ? " opened" : " not opened"));
            return bOpen;
        }

        /// <summary>
        /// Site-populated taxonomies that have no entries, among those whose name or register is
        /// one of the keys.
        /// </summary>
        private static List<string> EmptyTaxonomies(List<string> lstKeys)
        {
            List<string> lstEmpty = new List<string>();
            // All taxonomies come in one call and are filtered here.
            DataTable dt = DocMgr.RPMSDataTable("BQI GET TAXONOMY LIST", "tmp_TaxList");
            foreach (DataRow dr in dt.Rows)
            {
                string strName = RowToValStr(dr, "TAXONOMY_NAME");
                // A row counts when its name or its register is a key, it is site-defined ("YES"),
                // it has no items (TAX_ITEMS is not "YES"), and its name is not listed yet.
                if ((lstKeys.Contains(strName) || lstKeys.Contains(RowToValStr(dr, "REGISTER")))
                    && RowToValStr(dr, "TAX_SITE_DEFINED") == "YES" && RowToValStr(dr, "TAX_ITEMS") != "YES"
                    && !lstEmpty.Contains(strName))
                    lstEmpty.Add(strName);
            }
            return lstEmpty;
        }

        /// <summary>
        /// Warns when taxonomies the report needs (TAX_CHECK: register or taxonomy names) are
        /// empty; true when they are all populated or the user goes on.
        /// </summary>
        public static bool TaxonomyReportCheck(string strTaxCheck, string strReportName)
        {
            // Keys may be split by semicolons, commas, FS or GS, and empty pieces are dropped.
            // Null gives no keys, so nothing matches and the check passes without a prompt.
            List<string> lstKeys = new List<string>((strTaxCheck ?? string.Empty).Split(new char[] { ';', ',', FS, GS }, StringSplitOptions.RemoveEmptyEntries));
            List<string> lstEmpty = EmptyTaxonomies(lstKeys);
            if (lstEmpty.Count == 0)
                return true;
            string strMsg = "The report '" + strReportName + "' uses the following site-populated taxonomies, which have no entries:\n\n   "
                + string.Join("\n   ", lstEmpty.ToArray()) + "\n\nThe report may be incomplete. Do you want to continue?";
            return MessageBox.Show(strMsg, "RPMS iCare - Taxonomy Check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /// <summary>
        /// Tells the user which taxonomies of the diagnostic tags are site-populated but empty.
        /// </summary>
        public static void TaxonomyDxTagCheck()
        {
            List<string> lstKeys = new List<string>();
            // The first column of the cached DxCats table holds the keys to check.
            foreach (DataRow dr in RPMSGetGlobalTable("DxCats").Rows)
                lstKeys.Add(RowToValStr(dr, "Column1"));
            List<string> lstEmpty = EmptyTaxonomies(lstKeys);
            // A message is shown only when something is empty; otherwise the check is silent.
            if (lstEmpty.Count > 0)
                MessageBox.Show("The following site-populated taxonomies used by the diagnostic tags have no entries, so patients cannot be tagged through them:\n\n   "
                    + string.Join("\n   ", lstEmpty.ToArray()), "RPMS iCare - Taxonomy Check", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// End of the last flag generation run; DateTime.MinValue when none is recorded.
        /// </summary>
        public static DateTime GetFlagLastRunDT()
        {
            DataTable dt = DocMgr.RPMSDataTable("BQI GET LAST FLAG RUN", "CommunityAlertsLastUpdated");
            // No rows, or an empty date, gives DateTime.MinValue.
            return dt.Rows.Count == 0 ? DateTime.MinValue : RowToValDT(dt.Rows[0], "LAST_RUN_END_DATETIME");
        }

        /// <summary>
        /// The user's flag sources that are on, each with its timeframe, or "None".
        /// </summary>
        public static string FlagSettings()
        {
            List<string> lstOn = new List<string>();
            // One row per flag source. An empty PARMS means the source is off, and it is left out.
            DataTable dt = DocMgr.RPMSDataTable("BQI GET FLAG PREFS", "tmp_UserFlagPrefs");
            DataTable dtTF = RPMSGetGlobalTable("RelFlagTimeframes");
            foreach (DataRow dr in dt.Rows)
            {
                string strParms = RowToValStr(dr, "PARMS");
                if (strParms.Length == 0)
                    continue;
                string strTF = string.Empty;
                foreach (string strParm in ParseRPCstring(strParms))
                {
                    // PARMS is FS-joined. The text after "TMFRAME=" (8 characters) is the
                    // timeframe code, and the last such entry wins.
                    if (strParm.StartsWith("TMFRAME="))
                        strTF = strParm.Substring(8);
                }
                foreach (DataRow drTF in dtTF.Rows)
                {
                    // The code is swapped for its description from RelFlagTimeframes. A code with
                    // no match is shown as it is, and an empty one adds no parentheses.
                    if (RowToValStr(drTF, "REL_TF_CODE") == strTF)
                    {
                        strTF = RowToValStr(drTF, "REL_TF_DESC");
                        break;
                    }
                }
                lstOn.Add(RowToValStr(dr, "SOURCE_NAME") + (strTF.Length > 0 ? " (" + strTF + ")" : string.Empty));
            }
            // Entries are comma-joined, for example "A (desc), B"; with none the text is "None".
            return lstOn.Count == 0 ? "None" : string.Join(", ", lstOn.ToArray());
        }

        /// <summary>
        /// True when the user owns no panel of that name (case ignored).
        /// </summary>
        public static bool UniquePanelName(string strName)
        {
            // Only panels owned by the current user (OWNER equal to DUZ) count against the name.
            string strDUZ = DocMgr.ConnectInfo.DUZ;
            DataTable dt = DocMgr.RPMSDataTable("BQI GET PANEL LIST", "tmp_PanelList");
            foreach (DataRow dr in dt.Rows)
            {
                // Both names are trimmed and compared ordinally ignoring case, so "My Panel "
                // clashes with "my panel".
                if (RowToValStr(dr, "OWNER") == strDUZ
                    && string.Compare(RowToValStr(dr, "PANEL_NAME").Trim(), (strName ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase) == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when the stored patient list has a manually added or removed patient.
        /// </summary>
        public static bool ManualPatientsExist(string strOwner, string strPanelIEN)
        {
            DataTable dt = DocMgr.RPMSDataTable("BQI GET PATIENT LIST BY PANEL^" + strOwner + "^" + strPanelIEN, "PatientList");
            foreach (DataRow dr in dt.Rows)
            {
                // Any non-empty HIDE_MANUAL marks a patient added or removed by hand; the first
                // one found decides.
                if (RowToValStr(dr, "HIDE_MANUAL") != string.Empty)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The user's access to a panel: "O" owner, the share's SHARE_ACCESS ("R", "RW") while
        /// the share is in its dates, "I" otherwise.
        /// </summary>
        public static string SharedAccess(string strOwner, string strPanelIEN)
        {
            string strDUZ = DocMgr.ConnectInfo.DUZ;
            // The owner gets "O" without a server call.
            if (strOwner == strDUZ)
                return "O";
            DataTable dt = DocMgr.RPMSDataTable("BQI GET SHARE LIST BY PANEL^" + strOwner + "^" + strPanelIEN, "ShareList");
            foreach (DataRow dr in dt.Rows)
            {
                // The first share row for the current user decides the result.
                if (RowToValStr(dr, "SHARE_DUZ") != strDUZ)
                    continue;
                DateTime dtStart = RowToValDT(dr, "SHARE_START_DT");
                DateTime dtEnd = RowToValDT(dr, "SHARE_END_DT");
                // The server date is fetched only when the share has a start or end date. A
                // missing date means that side is open.
                if (dtStart != DateTime.MinValue || dtEnd != DateTime.MinValue)
                {
                    DateTime dtToday = GetServerDateTime().Date;
                    // Dates are compared by day. A share whose end date is before today, or whose
                    // start date is after today, gives "I".
                    if ((dtStart != DateTime.MinValue && dtToday < dtStart.Date) || (dtEnd != DateTime.MinValue && dtToday > dtEnd.Date))
                        return "I";
                }
                return RowToValStr(dr, "SHARE_ACCESS");
            }
            // A user with no share row has no access.
            return "I";
        }

        /// <summary>
        /// Lists the panels that use this panel as a filter ("BQI GET FILTER PANELS").
        /// </summary>
        public static void DisplayFilteredPanels(string strOwner, string strPanelIEN, string strPanelName, Form frmOwner, string strMode)
        {
            DataTable dt = DocMgr.RPMSDataTable("BQI GET FILTER PANELS^" + strOwner + "^" + strPanelIEN, "FilteredBy");
            // Nothing is shown when no panel uses this one as a filter.
            if (dt.Rows.Count == 0)
                return;
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
                sb.Append("\n   " + RowToValStr(dr, "PANEL_NAME"));
            // In mode "REPOP" the message adds that the dependent panels are repopulated with this
            // one.
            string strMsg = strMode == "REPOP"
                ? "The following panels use panel '" + strPanelName + "' as a filter. Their patient lists follow this panel's population and are repopulated with it:\n"
                : "The following panels use panel '" + strPanelName + "' as a filter:\n";
            MessageBox.Show(frmOwner, strMsg + sb.ToString(), "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// OK saves and repopulates the panel in the background; Cancel goes back to editing.
        /// </summary>
        public static DialogResult CancellablePromptAsyncPopulate(bool bIsDefDirty)
        {
            // The first sentence depends on whether the definition itself changed; the rest is the
            // same.
            string strMsg = (bIsDefDirty ? "The panel definition has changed, so the patient list must be repopulated." : "The patient list must be repopulated.")
                + "\n\nThe panel is repopulated in the background and its patient list is updated when the repopulation is done."
                + "\n\nClick OK to save and repopulate, or Cancel to return to the panel definition.";
            return MessageBox.Show(strMsg, "RPMS iCare - Repopulate Panel", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        #endregion

        #region Column names, sizes and order

        private static DataRow FindRow(DataTable dt, string strColumn, string strValue)
        {
            // A null table or a missing column gives null. RowToValStr and RowToValInt then read
            // "" and 0, so callers get "" or 0 for an unknown code.
            if (dt == null || !dt.Columns.Contains(strColumn))
                return null;
            foreach (DataRow dr in dt.Rows)
            {
                // Values are compared as strings, and the first match wins.
                if (RowToValStr(dr, strColumn) == strValue)
                    return dr;
            }
            return null;
        }

        /// <summary>
        /// Caption of a column code: DISPLAY_NAME in the ...ColumnNames tables, DISPLAY_COLUMN in
        /// tables shaped like field definitions.
        /// </summary>
        private static string CodeName(string strTable, string strCode)
        {
            DataTable dt = RPMSGetGlobalTable(strTable);
            // The caption column is picked from the cached table's shape. An unknown code gives
            // "".
            return RowToValStr(FindRow(dt, "CODE", strCode), dt.Columns.Contains("DISPLAY_NAME") ? "DISPLAY_NAME" : "DISPLAY_COLUMN");
        }

        private static int CodeSize(string strTable, string strCode)
        {
            // SIZE of the code's row; 0 when the code is unknown or has no size.
            return RowToValInt(FindRow(RPMSGetGlobalTable(strTable), "CODE", strCode), "SIZE");
        }

        public static string PtCodetoDisplayName(string strCode)
        {
            return CodeName("PatientColumnNames", strCode);
        }

        public static int PtCodetoColSize(string strCode)
        {
            return CodeSize("PatientColumnNames", strCode);
        }

        public static string GPRACodetoDisplayName(string strCode)
        {
            return CodeName("GPRAColumnNames", strCode);
        }

        public static int GPRACodetoColSize(string strCode)
        {
            return CodeSize("GPRAColumnNames", strCode);
        }

        public static string ReminderCodetoDisplayName(string strCode)
        {
            return CodeName("RemindersColumnNames", strCode);
        }

        public static int ReminderCodetoColSize(string strCode)
        {
            return CodeSize("RemindersColumnNames", strCode);
        }

        public static string MeasureCodetoDisplayName(string strCode)
        {
            return CodeName("MeasuresColumnNames", strCode);
        }

        public static string FamilyHistorytoDisplayName(string strCode)
        {
            return CodeName("FamilyHistoryNames", strCode);
        }

        // The register's own fields are named in its field definitions; its patient columns (PN, HRN, AGE) as in the patient list.
        public static string RegisterCodetoDisplayName(string strCode)
        {
            DataRow dr = FindRow(FieldDefs("BQI GET VFILE DISPLAY^^R", false), "CODE", strCode);
            return dr != null ? RowToValStr(dr, "DISPLAY_COLUMN") : PtCodetoDisplayName(strCode);
        }

        public static int RegisterCodetoColSize(string strCode)
        {
            // Unlike the display name, an unknown code gets no fallback to the patient columns and
            // gives 0.
            return RowToValInt(FindRow(FieldDefs("BQI GET VFILE DISPLAY^^R", false), "CODE", strCode), "SIZE");
        }

        /// <summary>
        /// Comma list of the definition's columns shown in the view ("V": COL_TYPE_VIEW = S) or
        /// in the edit grid ("P": COL_TYPE_PEND = S), in definition order.
        /// </summary>
        private static string ColumnOrder(DataTable dtDefs, string strVFile, string strKeyColumn, string strKind)
        {
            List<string> lstCols = new List<string>();
            // Any kind other than "P" reads the view flag.
            string strFlag = strKind == "P" ? "COL_TYPE_PEND" : "COL_TYPE_VIEW";
            foreach (DataRow dr in dtDefs.Rows)
            {
                // A null strVFile takes rows of every VFILE_NAME. For example, rows A, B and C
                // where only A and C have the flag "S" give "A,C".
                if ((strVFile == null || RowToValStr(dr, "VFILE_NAME") == strVFile) && RowToValStr(dr, strFlag) == "S")
                    lstCols.Add(RowToValStr(dr, strKeyColumn));
            }
            return string.Join(",", lstCols.ToArray());
        }

        private static DataRow PCCRow(string strPCCType, string strColumn)
        {
            // The first row matching both the PCC type and the internal column name.
            foreach (DataRow dr in RPMSGetGlobalTable("PCCColumnNames").Rows)
            {
                if (RowToValStr(dr, "VFILE_NAME") == strPCCType && RowToValStr(dr, "INTERNAL_COLUMN") == strColumn)
                    return dr;
            }
            return null;
        }

        public static string PCCColumnOrder(string strPCCType, string strKind)
        {
            return ColumnOrder(RPMSGetGlobalTable("PCCColumnNames"), strPCCType, "INTERNAL_COLUMN", strKind);
        }

        public static string PCCInternaltoDisplayName(string strPCCType, string strColumn)
        {
            return RowToValStr(PCCRow(strPCCType, strColumn), "DISPLAY_COLUMN");
        }

        /// <summary>
        /// Width of a PCC column: its SIZE, 100 when none is defined.
        /// </summary>
        public static int PCCColumnSize(string strPCCType, string strColumn)
        {
            int iSize = RowToValInt(PCCRow(strPCCType, strColumn), "SIZE");
            // A missing row or a SIZE of 0 falls back to 100.
            return iSize > 0 ? iSize : 100;
        }

        /// <summary>
        /// Rows of the PCC type that carry a SORT_DIRECTION, in definition order.
        /// </summary>
        private static List<DataRow> PCCSortRows(string strPCCType)
        {
            List<DataRow> lstRows = new List<DataRow>();
            foreach (DataRow dr in RPMSGetGlobalTable("PCCColumnNames").Rows)
            {
                // Rows without a SORT_DIRECTION take no part in sorting.
                if (RowToValStr(dr, "VFILE_NAME") == strPCCType && RowToValStr(dr, "SORT_DIRECTION").Length > 0)
                    lstRows.Add(dr);
            }
            return lstRows;
        }

        public static string PCCSortOrder(string strPCCType)
        {
            List<string> lstCols = new List<string>();
            foreach (DataRow dr in PCCSortRows(strPCCType))
                lstCols.Add(RowToValStr(dr, "INTERNAL_COLUMN"));
            // GS-joined, in the same row order as PCCSortDirection, so the n-th column pairs with
            // the n-th direction.
            return string.Join(GS.ToString(), lstCols.ToArray());
        }

        public static string PCCSortDirection(string strPCCType)
        {
            List<string> lstDirs = new List<string>();
            foreach (DataRow dr in PCCSortRows(strPCCType))
                lstDirs.Add(RowToValStr(dr, "SORT_DIRECTION") == "D" ? "D" : "A");
            return string.Join(GS.ToString(), lstDirs.ToArray());
        }

        public static string ProblemColumnOrder(string strListName, string strKind)
        {
            // The "^O" variant of the display call. Definitions are cached per list name and not
            // refetched.
            return ColumnOrder(FieldDefs("BQI GET VFILE DISPLAY^" + strListName + "^O", false), null, "CODE", strKind);
        }

        public static string ProblemCodetoDisplayName(string strListName, string strCode)
        {
            // "" when the list has no definition with this code.
            return RowToValStr(FindRow(FieldDefs("BQI GET VFILE DISPLAY^" + strListName + "^O", false), "CODE", strCode), "DISPLAY_COLUMN");
        }

        public static string ProvidersColumnOrder(string strListName, string strKind)
        {
            // Definitions without the "^O" suffix, cached per list name.
            return ColumnOrder(FieldDefs("BQI GET VFILE DISPLAY^" + strListName, false), null, "CODE", strKind);
        }

        public static string ProvidersCodetoDisplayName(string strListName, string strCode)
        {
            // "" when the list has no definition with this code.
            return RowToValStr(FindRow(FieldDefs("BQI GET VFILE DISPLAY^" + strListName, false), "CODE", strCode), "DISPLAY_COLUMN");
        }

        #endregion

        #region Help, glossaries and session log

        private static string Rtf(string strText)
        {
            // Backslashes are escaped first, so the backslashes added for braces are not doubled.
            // CRLF becomes LF first, so each line break gives one \par: "a{b}\r\nc" becomes
            // "a\{b\}\par c".
            return strText.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}")
                .Replace("\r\n", "\n").Replace("\n", "\\par ");
        }

        /// <summary>
        /// Shows the rows as a glossary: each heading in bold, then its text.
        /// </summary>
        private static void ShowHelp(string strTitle, IEnumerable<DataRow> rows, Func<DataRow, string> head, Func<DataRow, string> text)
        {
            StringBuilder sb = new StringBuilder(@"{\rtf1\ansi ");
            int iCount = 0;
            foreach (DataRow dr in rows)
            {
                string strHead = head(dr);
                string strText = text(dr);
                // Rows with neither a heading nor text are left out of the count.
                if (strHead.Length == 0 && strText.Length == 0)
                    continue;
                // A row may have text without a heading; then only its text is written.
                if (strHead.Length > 0)
                    sb.Append(@"\b " + Rtf(strHead) + @"\b0\par ");
                sb.Append(Rtf(strText) + @"\par\par ");
                iCount++;
            }
            // With no usable rows the dialog still opens and says no help is available.
            if (iCount == 0)
                sb.Append("No help text is available.");
            sb.Append("}");
            // The default cursor is set back before the modal dialog opens.
            Cursor.Current = Cursors.Default;
            DTextView dlg = new DTextView("RPMS iCare - " + strTitle, sb.ToString(), true);
            dlg.ShowDialog();
        }

        private static IEnumerable<DataRow> Rows(DataTable dt)
        {
            // Turns DataRowCollection into IEnumerable<DataRow> for ShowHelp; rows are read only
            // as they are enumerated.
            foreach (DataRow dr in dt.Rows)
                yield return dr;
        }

        private static IEnumerable<DataRow> RowsWhere(DataTable dt, string strColumn, string strValue)
        {
            foreach (DataRow dr in dt.Rows)
            {
                // An empty value or a missing column selects every row. So a register with no
                // REMINDER_CLIN_GROUP shows all reminder help.
                if (strValue.Length == 0 || !dt.Columns.Contains(strColumn) || RowToValStr(dr, strColumn) == strValue)
                    yield return dr;
            }
        }

        public static void DisplayGPRAHelp()
        {
            ShowHelp("National Measures Glossary", Rows(RPMSGetGlobalTable("GPRAHelp")),
                dr => RowToValStr(dr, "CLIN_GROUP"), dr => RowToValStr(dr, "REPORT_TEXT"));
        }

        public static void DisplayRemindersHelp()
        {
            ShowHelp("Reminders Glossary", Rows(RPMSGetGlobalTable("RemindersHelp")),
                dr => RowToValStr(dr, "CLIN_GROUP"), dr => RowToValStr(dr, "REPORT_TEXT"));
        }

        public static void DisplayDxTagHelp()
        {
            ShowHelp("Diagnostic Tag Glossary", Rows(RPMSGetGlobalTable("DxTagHelp")),
                dr => RowToValStr(dr, "DIAG_CAT"), dr => RowToValStr(dr, "DESC_TEXT"));
        }

        public static void DisplayTxPromptsHelp()
        {
            ShowHelp("Treatment Prompts Glossary", Rows(RPMSGetGlobalTable("TxPromptsTooltips")),
                dr => RowToValStr(dr, "PROMPT"), dr => RowToValStr(dr, "REPORT_TEXT"));
        }

        public static void DisplayCommunityAlertsGlossary()
        {
            ShowHelp("Community Alerts Glossary", Rows(RPMSGetGlobalTable("CommunityAlertsGlossary")),
                dr => string.Empty, dr => RowToValStr(dr, "TEXT"));
        }

        public static void DisplayAsthmaGlossary()
        {
            // The Asthma and HIV glossaries filter the same help table by register and take their
            // headings from the register field definitions.
            ShowHelp("Asthma Glossary", RowsWhere(RPMSGetGlobalTable("CareMgmtMainHelp"), "REGISTER", "Asthma"),
                dr => RegisterCodetoDisplayName(RowToValStr(dr, "CODE")), dr => RowToValStr(dr, "REPORT_TEXT"));
        }

        public static void DisplayHMSGlossary()
        {
            ShowHelp("HIV Management System Glossary", RowsWhere(RPMSGetGlobalTable("CareMgmtMainHelp"), "REGISTER", "HIV Management System"),
                dr => RegisterCodetoDisplayName(RowToValStr(dr, "CODE")), dr => RowToValStr(dr, "REPORT_TEXT"));
        }

        public static void DisplayRegisterMainHelp(string strRegister)
        {
            ShowHelp(strRegister + " Glossary", RowsWhere(RPMSGetGlobalTable("RegisterMainHelp"), "REGISTER", strRegister ?? string.Empty),
                dr => RegisterCodetoDisplayName(RowToValStr(dr, "CODE")), dr => RowToValStr(dr, "HELP_TEXT"));
        }

        /// <summary>
        /// The register's reminders are those of its clinical group in RegisterTabList.
        /// </summary>
        public static void DisplayRegisterRemindersHelp(string strRegister)
        {
            // An unknown register gives "", and RowsWhere then shows all rows.
            string strClinGroup = RowToValStr(FindRow(RPMSGetGlobalTable("RegisterTabList"), "REGISTER", strRegister), "REMINDER_CLIN_GROUP");
            ShowHelp(strRegister + " Reminders Glossary", RowsWhere(RPMSGetGlobalTable("RegisterRemindersHelp"), "CLIN_GROUP", strClinGroup),
                dr => RowToValStr(dr, "CLIN_GROUP"), dr => RowToValStr(dr, "REPORT_TEXT"));
        }

        /// <summary>
        /// Each measure's help comes from the reminders or national measures help by MEAS_IEN.
        /// </summary>
        public static void DisplayMyMeasuresHelp()
        {
            DataTable dtRemHelp = RPMSGetGlobalTable("RemindersHelp");
            DataTable dtGPRAHelp = RPMSGetGlobalTable("GPRAHelp");
            ShowHelp("My Measures Glossary", Rows(RPMSGetGlobalTable("MeasuresColumnNames")),
                dr => MeasureCodetoDisplayName(RowToValStr(dr, "CODE")),
                dr => RowToValStr(FindRow(RowToValStr(dr, "TYPE") == "Reminders" ? dtRemHelp : dtGPRAHelp, "MEAS_IEN", RowToValStr(dr, "MEAS_IEN")), "REPORT_TEXT"));
        }

        /// <summary>
        /// Adds a timed line to the session log kept by the document manager.
        /// </summary>
        public static void UpdateDebugLogText(string strText)
        {
            // Each line is stamped with the local time to the millisecond and ends with a newline.
            string strLine = DateTime.Now.ToString("HH:mm:ss.fff") + "  " + strText + Environment.NewLine;
            iCareDocumentManager dm = iCareDocumentManager.Current;
            if (dm == null)
            {
                // Before the manager exists the line waits in the static buffer.
                m_sbEarlyLog.Append(strLine);
                return;
            }
            if (m_sbEarlyLog.Length > 0)
            {
                // Buffered lines go ahead of the new one, so the log keeps the order in which
                // lines were written. The buffer is then emptied.
                strLine = m_sbEarlyLog.ToString() + strLine;
                m_sbEarlyLog.Length = 0;
            }
            dm.DebugLogText += strLine;
        }

        public static void DisplayDebugLogText()
        {
            // Lines still in the buffer are shown after the manager's log, since they were written
            // later or there is no manager yet.
            string strLog = m_sbEarlyLog.ToString();
            if (iCareDocumentManager.Current != null)
                strLog = iCareDocumentManager.Current.DebugLogText + strLog;
            DTextView dlg = new DTextView("RPMS iCare - Session Log", strLog, false);
            dlg.ShowDialog();
        }

        #endregion
    }
}
