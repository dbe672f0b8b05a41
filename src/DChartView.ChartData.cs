using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    public partial class DChartView : Form
    {
        private const string ChartDateColumn = "Event/Visit Date/Time";

        /// <summary>
        /// Rebuilds the working table from FormDataTable for the measurement now chosen and binds
        /// it to the grid. Column 0 is the date, column 1 the value as shown; blood pressures also
        /// get their two numbers in columns 2 and 3. The chart is then redrawn; it applies the time
        /// window to the working table's view, so grid and chart show the same rows.
        /// </summary>
        private void RefreshView()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.Text = HeaderText;
                ugtbGeneric.ExcelExportDocumentTitle = HeaderText;

                // The information table maps the shown name (Display) to the data column (Field).
                string strField = DefaultMeasurementType;
                if (FormDataInformationTable != null)
                {
                    foreach (DataRow drInfo in FormDataInformationTable.Rows)
                    {
                        if (iCareUtilities.RowToValStr(drInfo, "Display") == DefaultMeasurementType)
                        {
                            strField = iCareUtilities.RowToValStr(drInfo, "Field");
                            break;
                        }
                    }
                }
                string strType = DefaultMeasurementType.ToUpper();
                bool bPressure = strType == "BLOOD PRESSURE" || strType == "ANKLE BLOOD PRESSURE";

                DataTable dtWork = new DataTable("ChartData");
                dtWork.Columns.Add(ChartDateColumn, typeof(DateTime));
                // Named by the measurement, as the other columns are by what they show: the chart's legend takes the names.
                dtWork.Columns.Add(DefaultMeasurementType, bPressure ? typeof(string) : typeof(double));
                if (bPressure)
                {
                    dtWork.Columns.Add("Systolic", typeof(short));
                    dtWork.Columns.Add("Diastolic", typeof(short));
                }

                if (FormDataTable != null && FormDataTable.Columns.Contains(strField))
                {
                    string strDateCol = FormDataTable.Columns.Contains(ChartDateColumn) ? ChartDateColumn : FormDataTable.Columns[0].ColumnName;
                    foreach (DataRow dr in FormDataTable.Rows)
                    {
                        if (dr.RowState == DataRowState.Deleted) continue;
                        DateTime dtEvent;
                        if (!DateTime.TryParse(dr[strDateCol].ToString(), out dtEvent)) continue;
                        string strVal = dr[strField].ToString().Trim();
                        if (strVal == "") continue;
                        DataRow drNew = dtWork.NewRow();
                        drNew[0] = dtEvent;
                        if (bPressure)
                        {
                            // "120/80" gives 120 and 80; a value that is not two numbers is left out.
                            string[] parts = strVal.Split('/');
                            short iSys, iDia;
                            if (parts.Length < 2 || !short.TryParse(parts[0].Trim(), out iSys) || !short.TryParse(parts[1].Trim(), out iDia)) continue;
                            drNew[1] = strVal;
                            drNew[2] = iSys;
                            drNew[3] = iDia;
                        }
                        else
                        {
                            double dVal;
                            if (!double.TryParse(strVal, NumberStyles.Float, CultureInfo.CurrentCulture, out dVal)) continue;
                            drNew[1] = dVal;
                        }
                        dtWork.Rows.Add(drNew);
                    }
                }

                // Sorted by date, because RefreshUltraChart takes the axis range from the first
                // and last rows.
                dtWork.DefaultView.Sort = ChartDateColumn;
                FormWorkDataTable = dtWork.DefaultView.ToTable();
                FormWorkDataTable.AcceptChanges();

                ugdGeneric.DataSource = FormWorkDataTable.DefaultView;
                if (RemoveUnderlines || FormDefTable != null)
                {
                    SetColumnHeaders();
                }
                iCareUtilities.SetUGDisplayFormats(ugdGeneric);
                RefreshUltraChart();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
