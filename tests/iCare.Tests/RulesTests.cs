/*
 * Tests the program's grid comparers by binding small string tables to an UltraGrid and reading
 * back each row's text after a sort or filter, and also tests the reminder date data filter and
 * the panel filter RPC strings. Grid builds the table, and Sorted or Filtered puts one comparer on
 * a column, sets a single sort or filter condition and returns the visible text. Each test builds
 * its own grid, so the helpers share no state.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace GalvoZa.iCare.Tests
{
    /// <summary>
    /// The sort and filter comparers on bound grids, the reminder date data filter and the panel
    /// filter RPC string.
    /// In the program's collection, so that the program's UI thread makes the first control of
    /// the process: Mono's WindowsFormsSynchronizationContext posts to a control made by the
    /// first thread that makes one, and a grid built here first would take every panel load's
    /// completion to this thread, where nothing reads it.
    /// </summary>
    [Collection("Program")]
    public class RulesTests
    {
        /// <summary>
        /// Cells are given row by row, and each run of cols.Length values makes one row: "N,T" with
        /// eight cells gives four rows. Columns are added untyped, so values are stored as strings,
        /// and a null cell reads back as "" text.
        /// </summary>
        private static UltraGrid Grid(string strCols, params object[] cells)
        {
            DataTable dt = new DataTable("T");
            string[] cols = strCols.Split(',');
            foreach (string col in cols)
                dt.Columns.Add(col);
            // Skip and Take cut out one row's slice, so a short final group would make a row with
            // fewer values.
            for (int i = 0; i < cells.Length; i += cols.Length)
                dt.Rows.Add(cells.Skip(i).Take(cols.Length).ToArray());
            UltraGrid g = new UltraGrid();
            g.DataSource = dt;
            return g;
        }

        /// <summary>
        /// The comparer is set before the column is added to SortedColumns, so the sort uses it.
        /// Clearing first leaves this column as the only sort key, and false asks for ascending
        /// order. strRead lets a caller sort through one column and read another, and it defaults
        /// to the sorted column.
        /// </summary>
        private static string[] Sorted(UltraGrid g, string strCol, IComparer cmp, string strRead = null)
        {
            UltraGridBand band = g.DisplayLayout.Bands[0];
            band.Columns[strCol].SortComparer = cmp;
            band.SortedColumns.Clear();
            band.SortedColumns.Add(band.Columns[strCol], false);
            return g.Rows.Select(r => r.Cells[strRead ?? strCol].Text).ToArray();
        }

        /// <summary>
        /// The conditions are cleared before one is added, so calling this again on the same grid
        /// replaces the earlier filter instead of stacking on it. Only rows that the condition
        /// keeps are returned.
        /// </summary>
        private static string[] Filtered(UltraGrid g, string strCol, IComparer cmp, FilterComparisionOperator op, object value)
        {
            UltraGridBand band = g.DisplayLayout.Bands[0];
            band.Columns[strCol].RowFilterComparer = cmp;
            band.ColumnFilters[strCol].FilterConditions.Clear();
            band.ColumnFilters[strCol].FilterConditions.Add(op, value);
            return g.Rows.GetFilteredInNonGroupByRows().Select(r => r.Cells[strCol].Text).ToArray();
        }

        [Fact]
        public void AgeSortComparer_OrdersDaysMonthsYearsByLength()
        {
            // The expected order is by length of time across units: the empty cell, then 20 days,
            // 1 month, 40 days, 11 months, 1 year and 2 years. 40 DYS falls between months, not
            // after them.
            UltraGrid g = Grid("AGE", "2 YRS", "11 MOS", "40 DYS", "1 YRS", "1 MOS", null, "20 DYS");
            Assert.Equal(new[] { "", "20 DYS", "1 MOS", "40 DYS", "11 MOS", "1 YRS", "2 YRS" }, Sorted(g, "AGE", new AgeSortComparer()));
        }

        [Fact]
        public void AgeFilterComparer_ComparesAcrossUnitsAndLetterEntries()
        {
            UltraGrid g = Grid("AGE", "6 MOS", "18 MOS", "2 YRS", "400 DYS", "300 DYS", "365 DYS", null);
            // Greater than one year keeps 18 MOS, 2 YRS and 400 DYS. 365 DYS is not greater, and
            // the empty cell is not kept.
            Assert.Equal(new[] { "18 MOS", "2 YRS", "400 DYS" }, Filtered(g, "AGE", new AgeFilterComparer(), FilterComparisionOperator.GreaterThan, "1 YRS"));
            // "12 M" shows that a letter unit is accepted. The empty cell counts as less, and 365
            // DYS is not less than 12 months.
            Assert.Equal(new[] { "6 MOS", "300 DYS", "" }, Filtered(g, "AGE", new AgeFilterComparer(), FilterComparisionOperator.LessThan, "12 M"));
            // Ages less than one year apart are not equal: 2 years is greater than 18 months.
            Assert.Equal(new[] { "2 YRS" }, Filtered(g, "AGE", new AgeFilterComparer(), FilterComparisionOperator.GreaterThan, "18 MOS"));
        }

        [Fact]
        public void AgeFilterComparer_BadAgeThrowsAgeFilterArgumentException()
        {
            // "42" has no unit. Reading IsFilteredOut runs the comparer, which throws an
            // ArgumentException whose message begins "Age Filter:".
            UltraGrid g = Grid("AGE", "42", "4 YRS");
            UltraGridBand band = g.DisplayLayout.Bands[0];
            band.Columns["AGE"].RowFilterComparer = new AgeFilterComparer();
            band.ColumnFilters["AGE"].FilterConditions.Add(FilterComparisionOperator.GreaterThan, "1 YRS");
            ArgumentException noUnit = Assert.Throws<ArgumentException>(() => g.Rows[0].IsFilteredOut);
            Assert.StartsWith("Age Filter:", noUnit.Message);
            band.ColumnFilters["AGE"].FilterConditions.Clear();
            // "old" has no number, and it fails through the same exception.
            band.ColumnFilters["AGE"].FilterConditions.Add(FilterComparisionOperator.GreaterThan, "old");
            ArgumentException noNumber = Assert.Throws<ArgumentException>(() => g.Rows[1].IsFilteredOut);
            Assert.StartsWith("Age Filter:", noNumber.Message);
        }

        [Fact]
        public void ReminderSortComparer_SortsByDateWithMarkersFirst()
        {
            UltraGrid g = Grid("DUE", "Mar 01, 2007", "Feb 15, 2008", "N/A", "Jan 10, 2007");
            // "N/A" sorts ahead of every date. Dates sort by calendar and not as text, so Mar 2007
            // comes before Feb 2008.
            Assert.Equal(new[] { "N/A", "Jan 10, 2007", "Mar 01, 2007", "Feb 15, 2008" }, Sorted(g, "DUE", new ReminderSortComparer()));
        }

        [Fact]
        public void ReminderFilterComparer_OrdersMarkersNdaThenDThenNaBeforeDates()
        {
            UltraGrid g = Grid("DUE", "NDA", "{D}", "N/A", "Jan 05, 2008", "xyz", null);
            // Together with the next assertion, this shows the ranking NDA < {D} < N/A < dates.
            // Unreadable text and the empty cell fall below N/A.
            Assert.Equal(new[] { "N/A", "Jan 05, 2008" }, Filtered(g, "DUE", new ReminderFilterComparer(), FilterComparisionOperator.GreaterThan, "{D}"));
            Assert.Equal(new[] { "NDA", "{D}", "xyz", "" }, Filtered(g, "DUE", new ReminderFilterComparer(), FilterComparisionOperator.LessThan, "N/A"));
        }

        [Fact]
        public void ColumnSortComparer_NumericWhenBothIntegersElseText()
        {
            // The rows are (10,5), (9,40.5), (100,abc) and (-2,b). Column N holds only integers,
            // so it sorts numerically. In T, 40.5 is not an integer, so the whole column compares
            // as text: "40.5" < "5" < "abc" < "b".
            UltraGrid g = Grid("N,T", "10", "5", "9", "40.5", "100", "abc", "-2", "b");
            Assert.Equal(new[] { "-2", "9", "10", "100" }, Sorted(g, "N", new ColumnSortComparer("N")));
            Assert.Equal(new[] { "40.5", "5", "abc", "b" }, Sorted(g, "T", new ColumnSortComparer("T")));
        }

        [Fact]
        public void ColumnFilterComparer_ComparesTypedValuesAsText()
        {
            DataTable dt = new DataTable("T");
            dt.Columns.Add("N", typeof(int));
            foreach (object v in new object[] { 10, 9, 100, DBNull.Value })
                dt.Rows.Add(v);
            UltraGrid g = new UltraGrid();
            g.DataSource = dt;
            // The int values are compared as text. "10" and "100" sort below "9", as does the
            // DBNull cell shown as "". 9 itself is equal, so it is excluded.
            Assert.Equal(new[] { "10", "100", "" }, Filtered(g, "N", new ColumnFilterComparer(), FilterComparisionOperator.LessThan, "9"));
        }

        [Fact]
        public void PercentSortComparers_SortByTheirOwnColumnAsDecimals()
        {
            // Each comparer sits on NAME but orders by its own percent column as decimals. PERCENT
            // (9, 10.5, 100) gives A,B,C, PER_CURRENT (50, 5, 7.5) gives B,C,A and PER_OVERDUE
            // (100, 20, 3) gives C,B,A.
            UltraGrid g = Grid("NAME,PERCENT,PER_CURRENT,PER_OVERDUE", "A", "9", "50", "100", "B", "10.5", "5", "20", "C", "100", "7.5", "3");
            Assert.Equal(new[] { "A", "B", "C" }, Sorted(g, "NAME", new PercentMetSortComparer()));
            Assert.Equal(new[] { "B", "C", "A" }, Sorted(g, "NAME", new PercentCurrentSortComparer()));
            Assert.Equal(new[] { "C", "B", "A" }, Sorted(g, "NAME", new PercentOverdueSortComparer()));
        }

        [Fact]
        public void PCCMeasurementSortComparer_NumbersFirstThenTextIgnoringCase()
        {
            UltraGrid g = Grid("VALUE", "10", "9.5", "abd", "ABC", "-3", "100", "abc");
            // Numbers come first in numeric order, then text compared without regard to case.
            Assert.Equal(new[] { "-3", "9.5", "10", "100", "ABC", "abc", "abd" }, Sorted(g, "VALUE", new PCCMeasurementSortComparer()));
        }

        [Fact]
        public void PCCMeasurementSortComparer2_SortsRowsByLeadingNumberOfValue()
        {
            UltraGrid g = Grid("DATE,VALUE", "d1", "120/80", "d2", "98.6 F", "d3", "5.6 mg");
            // The comparer is on DATE but orders by the leading number of VALUE: 5.6 < 98.6 < 120.
            Assert.Equal(new[] { "d3", "d2", "d1" }, Sorted(g, "DATE", new PCCMeasurementSortComparer2()));
            UltraGridRow[] rows = Grid("DATE,VALUE", "d4", "abc", "d1", "120/80").Rows.ToArray();
            // A VALUE with no leading number ("abc") compares below one that has a number.
            Assert.True(new PCCMeasurementSortComparer2().Compare(rows[0].Cells["DATE"], rows[1].Cells["DATE"]) < 0);
        }

        [Fact]
        public void ReminderDateDataFilter_MarkersRoundTripAndDatesPassThrough()
        {
            // The filter type is looked up by name in the program's assembly and used only through
            // IEditorDataFilter.
            IEditorDataFilter f = (IEditorDataFilter)Activator.CreateInstance(typeof(AgeSortComparer).Assembly.GetType("GalvoZa.iCare.ReminderDateDataFilter"));
            foreach (string strMarker in new[] { "N/A", "NDA", "{D}" })
            {
                EditorDataFilterConvertArgs a = new EditorDataFilterConvertArgs(ConversionDirection.EditorToOwner, strMarker);
                object owner = f.Convert(a);
                Assert.True(a.Handled);
                // Every marker maps to DateTime.MinValue's date and is handled. Because converting
                // back returns the same marker, the three owner values share that date and can
                // differ only in their time of day.
                Assert.Equal(DateTime.MinValue.Date, Convert.ToDateTime(owner).Date);
                Assert.Equal(strMarker, f.Convert(new EditorDataFilterConvertArgs(ConversionDirection.OwnerToEditor, Convert.ToDateTime(owner))));
            }
            DateTime dt = new DateTime(2008, 1, 5);
            // A real date passes through unchanged in both directions: as a string toward the
            // owner and as a DateTime toward the editor.
            Assert.Equal("Jan 05, 2008", f.Convert(new EditorDataFilterConvertArgs(ConversionDirection.EditorToOwner, "Jan 05, 2008")));
            Assert.Equal(dt, f.Convert(new EditorDataFilterConvertArgs(ConversionDirection.OwnerToEditor, dt)));
        }

        [Fact]
        public void PnlFilters_RPCStringRoundTrip()
        {
            PnlFilters filters = new PnlFilters();
            filters.Add(new PnlFilter("SEX", typeof(string), new[] { "F" }));
            filters.Add(new PnlFilter("AGE", typeof(string), new[] { ">=40YRS", "<65YRS" }));
            string strRPC = filters.BuildRPCString();
            Assert.Equal("SEX=F\u001CAGE=>=40YRS\u001D<65YRS", strRPC);
            Assert.Equal(new[] { "SEX=F", "AGE=>=40YRS\u001D<65YRS" }, iCareUtilities.ParseRPCstring(strRPC));
            Assert.Equal(new[] { ">=40YRS", "<65YRS" }, iCareUtilities.ParseRPCmultiple(">=40YRS\u001D<65YRS"));
            PnlFilters back = new PnlFilters();
            back.ParseRPCString(strRPC);
            Assert.Equal(new[] { "SEX", "AGE" }, back.Cast<PnlFilter>().Select(p => p.FilterName));
            Assert.Equal(new[] { "F" }, back["SEX"].FilterValues.Values);
            Assert.Equal(new[] { ">=40YRS", "<65YRS" }, back["AGE"].FilterValues.Values);
            // A value read by its index is the string stored.
            Assert.Equal<object>("<65YRS", back["AGE"].FilterValues[1]);
        }

        [Fact]
        public void PnlFilters_ParseDropsNamelessEntriesAndAppends()
        {
            PnlFilters filters = new PnlFilters();
            filters.Add(new PnlFilter("SEX", typeof(string), new[] { "M" }));
            // "=x" has an empty name and "noequals" has no '=', so both are dropped. SEX=F is
            // appended as a second entry rather than replacing the existing SEX, and the name
            // lookup returns the first entry.
            filters.ParseRPCString("=x\u001Cnoequals\u001CSEX=F");
            Assert.Equal(2, filters.Count);
            Assert.Equal(new[] { "M" }, filters["SEX"].FilterValues.Values);
            Assert.Equal(new[] { "F" }, filters[1].FilterValues.Values);
        }

        [Fact]
        public void PnlFilters_CloneCopiesValueLists()
        {
            PnlFilters filters = new PnlFilters();
            filters.Add(new PnlFilter("SEX", typeof(string), new[] { "F" }));
            PnlFilters copy = (PnlFilters)filters.Clone();
            // The clone has its own value list, so adding M to the copy leaves the original's list
            // as just "F".
            copy[0].FilterValues.Add("M");
            Assert.Equal(new[] { "F" }, filters[0].FilterValues.Values);
            Assert.Equal("SEX=F\u001DM", copy.BuildRPCString());
        }
    }
}
