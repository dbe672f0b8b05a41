using System;
using System.Data;
using System.Globalization;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace GalvoZa.iCare.Tests
{
    /// <summary>
    /// iCareUtilities: the null-safe row and cell readers, the value checks and the date formats.
    /// In the program's collection, because touching iCareUtilities first on the test thread
    /// would build the program's main window there, before the fixture starts the program.
    /// </summary>
    [Collection("Program")]
    public class UtilitiesTests
    {
        private static DataRow[] Rows(params object[] values)
        {
            DataTable dt = new DataTable("T");
            dt.Columns.Add("V", typeof(object));
            foreach (object v in values)
                dt.Rows.Add(v);
            dt.AcceptChanges();
            DataRow[] rows = new DataRow[dt.Rows.Count];
            dt.Rows.CopyTo(rows, 0);
            return rows;
        }

        [Fact]
        public void RowToValStr_EmptyForNullRowMissingColumnDbNull_DeletedRowReadsOriginal()
        {
            DataRow[] r = Rows("abc", DBNull.Value, 5);
            Assert.Equal("", iCareUtilities.RowToValStr(null, "V"));
            Assert.Equal("", r[0].RowToValStr("NOPE"));
            Assert.Equal("", r[1].RowToValStr("V"));
            Assert.Equal("abc", r[0].RowToValStr("V"));
            Assert.Equal("5", r[2].RowToValStr("V"));
            r[0].Delete();
            Assert.Equal("abc", r[0].RowToValStr("V"));
        }

        [Fact]
        public void RowToValInt_ParsesTextAndTypedValues_ZeroOtherwise()
        {
            DataRow[] r = Rows("12", " 7 ", "3.9", "abc", DBNull.Value, 5L, "");
            Assert.Equal(new[] { 12, 7, 3, 0, 0, 5, 0 }, Array.ConvertAll(r, dr => dr.RowToValInt("V")));
            Assert.Equal(0, r[0].RowToValInt("NOPE"));
        }

        [Fact]
        public void RowToValDT_ParsesTypedAndText_MinValueOtherwise()
        {
            DateTime dt = new DateTime(2008, 1, 5, 14, 7, 0);
            DataRow[] r = Rows(dt, "Jan 05, 2008", "junk", DBNull.Value);
            Assert.Equal(dt, r[0].RowToValDT("V"));
            Assert.Equal(dt.Date, r[1].RowToValDT("V"));
            Assert.Equal(DateTime.MinValue, r[2].RowToValDT("V"));
            Assert.Equal(DateTime.MinValue, r[3].RowToValDT("V"));
            Assert.Equal(DateTime.MinValue, iCareUtilities.RowToValDT(null, "V"));
        }

        [Fact]
        public void GridCellReaders_ReadBoundCells_DefaultForMissingColumnAndDbNull()
        {
            DataTable dt = new DataTable("T");
            dt.Columns.Add("V");
            dt.Rows.Add("45.5%");
            dt.Rows.Add("Jan 05, 2008");
            dt.Rows.Add(DBNull.Value);
            UltraGrid g = new UltraGrid();
            g.DataSource = dt;
            UltraGridRow r0 = g.Rows[0], r1 = g.Rows[1], r2 = g.Rows[2];
            Assert.Equal(45.5m, iCareUtilities.UGCToDec(r0, "V"));
            Assert.Equal(new DateTime(2008, 1, 5), iCareUtilities.UGCToDT(r1, "V"));
            Assert.Equal("", r2.UGCToStr("V"));
            Assert.Equal(0m, iCareUtilities.UGCToDec(r2, "V"));
            Assert.Equal("", r0.UGCToStr("NOPE"));
            Assert.Equal(0, iCareUtilities.UGCToInt(r0, "NOPE"));
            Assert.Equal(DateTime.MinValue, iCareUtilities.UGCToDT(null, "V"));
        }

        [Fact]
        public void IsInteger_WholeNumbersOnly()
        {
            Assert.False(iCareUtilities.IsInteger(null));
            Assert.False(iCareUtilities.IsInteger(DBNull.Value));
            Assert.False(iCareUtilities.IsInteger(""));
            Assert.True(iCareUtilities.IsInteger(" -12 "));
            Assert.True(iCareUtilities.IsInteger("99999999999"));
            Assert.True(iCareUtilities.IsInteger(7L));
            Assert.False(iCareUtilities.IsInteger("1.5"));
            Assert.False(iCareUtilities.IsInteger("12abc"));
        }

        [Fact]
        public void IsNumericAndIsDateTime_EdgeCases()
        {
            Assert.False(iCareUtilities.IsNumeric(null));
            Assert.False(iCareUtilities.IsNumeric(""));
            Assert.True(iCareUtilities.IsNumeric(" -2.5 "));
            Assert.True(iCareUtilities.IsNumeric("1e3"));
            Assert.False(iCareUtilities.IsNumeric("12abc"));
            Assert.False(iCareUtilities.IsDateTime(null));
            Assert.False(iCareUtilities.IsDateTime(""));
            Assert.True(iCareUtilities.IsDateTime("Jan 05, 2008"));
            Assert.True(iCareUtilities.IsDateTime("01/05/2008 14:07"));
            Assert.False(iCareUtilities.IsDateTime("13/45/2008"));
            Assert.False(iCareUtilities.IsDateTime("abc"));
        }

        [Fact]
        public void DisplayFormats_ShowAndParseBack()
        {
            DateTime dt = new DateTime(2008, 1, 5, 14, 7, 0);
            string strDate = dt.ToString(iCareUtilities.DateDispFormat(), CultureInfo.InvariantCulture);
            string strDateTime = dt.ToString(iCareUtilities.DateTimeDispFormat(), CultureInfo.InvariantCulture);
            string strConf = dt.ToString(iCareUtilities.DateConfDispFormat(), CultureInfo.InvariantCulture);
            Assert.Equal("Jan 05, 2008", strDate);
            Assert.Equal("Jan 05, 2008 14:07", strDateTime);
            Assert.Equal("Jan 05, 2008 02:07 PM", strConf);
            Assert.Equal(dt.Date, DateTime.Parse(strDate, CultureInfo.InvariantCulture));
            Assert.Equal(dt, DateTime.Parse(strDateTime, CultureInfo.InvariantCulture));
            Assert.Equal(dt, DateTime.Parse(strConf, CultureInfo.InvariantCulture));
            Assert.Equal("12,345", 12345.ToString(iCareUtilities.IntegerDispFormat(), CultureInfo.InvariantCulture));
        }

        [Fact]
        public void FormatDTforRPC_DateAloneAtMidnight_TimeOtherwise_ReadBack()
        {
            DateTime dt = new DateTime(2008, 1, 5, 14, 7, 0);
            Assert.Equal("01/05/2008", iCareUtilities.FormatDTforRPC(dt.Date));
            Assert.Equal("01/05/2008 14:07", iCareUtilities.FormatDTforRPC(dt));
            Assert.Equal(dt, Convert.ToDateTime(iCareUtilities.FormatDTforRPC(dt), CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// iCareUtilities rules read from the stand-in server's data (user 1 MANAGER,MARY owns panels
    /// 1 and 2; panel 2^1 of PROVIDER,PAUL is shared to her read-only).
    /// </summary>
    [Collection("Program")]
    public class UtilitiesServerTests
    {
        public UtilitiesServerTests(ProgramFixture fixture)
        {
        }

        private static T Ui<T>(Func<T> f)
        {
            return ProgramFixture.OnUi(ProgramFixture.MainWindow, f);
        }

        [Fact]
        public void UniquePanelName_OwnPanelsOnly_CaseAndSpacesIgnored()
        {
            Assert.False(Ui(() => iCareUtilities.UniquePanelName("Diabetes Clinic")));
            Assert.False(Ui(() => iCareUtilities.UniquePanelName(" diabetes CLINIC ")));
            Assert.True(Ui(() => iCareUtilities.UniquePanelName("My Patients")));
            Assert.True(Ui(() => iCareUtilities.UniquePanelName("Diabetes Clinic 2")));
        }

        [Fact]
        public void ManualPatientsExist_OnlyForPanelWithManualPatients()
        {
            Assert.True(Ui(() => iCareUtilities.ManualPatientsExist("1", "1")));
            Assert.False(Ui(() => iCareUtilities.ManualPatientsExist("1", "2")));
        }

        [Fact]
        public void SharedAccess_OwnerShareInDatesOrInactive()
        {
            Assert.Equal("O", Ui(() => iCareUtilities.SharedAccess("1", "1")));
            Assert.Equal("R", Ui(() => iCareUtilities.SharedAccess("2", "1")));
            DateTime today = DateTime.Today;
            Func<DateTime, DateTime, string> accessWith = (start, end) => Ui(() =>
            {
                iCareDocumentManager.Current.RPMSDataTable("BQI UPDATE SHARE LIST BY PANEL^2^1^1^U^R^" + iCareUtilities.FormatDTforRPC(start)
                    + "^" + iCareUtilities.FormatDTforRPC(end) + "^Y", "Share");
                return iCareUtilities.SharedAccess("2", "1");
            });
            try
            {
                Assert.Equal("I", accessWith(today.AddDays(-20), today.AddDays(-5)));
                Assert.Equal("I", accessWith(today.AddDays(3), today.AddDays(30)));
                Assert.Equal("R", accessWith(today, today));
            }
            finally
            {
                accessWith(today.AddDays(-10), today.AddDays(355));
            }
        }
    }
}
