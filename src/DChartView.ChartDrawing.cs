#region namespaces

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinGrid;

#endregion namespaces

namespace GalvoZa.iCare
{
	public partial class DChartView : System.Windows.Forms.Form
	{
		private void RefreshUltraChart()
		{


			LineChartAppearance lapNewLineChart = new LineChartAppearance();
			ChartTextAppearance textApp = new ChartTextAppearance();

			textApp.ChartTextFont = new Font("Arial", 7);
			// With -2 as both Row and Column, the label is applied to every data point rather than
			// to one row or column.
			textApp.Column = -2; //no accumulation on this axis
			textApp.ItemFormatString = "<DATA_VALUE:00.00>";
			textApp.Row = -2; //no accumulation on this axis
			lapNewLineChart.ChartText.Add(textApp);

			

			/*Set and customize chart title*/

			if (cbTitle.Checked)
			{
				ucGeneric.TitleTop.Visible = true;
			}
			else
			{
				ucGeneric.TitleTop.Visible = false;
			}


			/*Set widths of chart line, markers, and icons*/
			LineAppearance lapLine = new LineAppearance();
			if (cbLinesVisible.Checked)
			{
				lapLine.Thickness = 3;
			}
			else
			{
				lapLine.Thickness = 0;

			}

			// Forcing a selection keeps SelectedItem non-null for the switch below.
			if (cboIconType.SelectedIndex == -1)
			{
				cboIconType.SelectedItem = "None";
			}

			// Random is what remains if the combo text matches none of the cases below, because
			// the default case leaves it unchanged.
			SymbolIcon sicDataPointIcon = SymbolIcon.Random;

			switch (cboIconType.SelectedItem.ToString())
			{
				case "Circle":
					sicDataPointIcon = SymbolIcon.Circle;
					break;
				case "Diamond":
					sicDataPointIcon = SymbolIcon.Diamond;
					break;
				case "None":
					sicDataPointIcon = SymbolIcon.None;
					break;
				case "Plus":
					sicDataPointIcon = SymbolIcon.Plus;
					break;
				case "Square":
					sicDataPointIcon = SymbolIcon.Square;
					break;
				case "Triangle":
					sicDataPointIcon = SymbolIcon.Triangle;
					break;
				case "Upside Down Triangle":
					sicDataPointIcon = SymbolIcon.UpsideDownTriangle;
					break;
				case "X":
					sicDataPointIcon = SymbolIcon.X;
					break;
				default:

					break;
			}

			lapLine.IconAppearance.Icon = sicDataPointIcon;

			PaintElement peIconElement = new PaintElement();
			// With an element type of None, the marker is drawn without a fill.
			peIconElement.ElementType = PaintElementType.None;
			lapLine.IconAppearance.PE = peIconElement;

			/*end of setting widths and icons*/

			/* Set chart appearance from appearance drop down selection*/

			if (cboChartType.SelectedIndex == -1)
			{
				cboChartType.SelectedItem = "Line Chart";
			}
			switch (cboChartType.SelectedItem.ToString())
			{
				case "Bar Chart":
					ucGeneric.ChartType = ChartType.BarChart;
					break;
				case "Bar Chart 3D":
					ucGeneric.ChartType = ChartType.BarChart3D;
					break;
				case "Line Chart":
					ucGeneric.ChartType = ChartType.LineChart;
					// Tension 0 draws straight segments between points. Spline Chart uses 1.0 to
					// get curves. Other types keep the default tension.
					lapLine.SplineTension = 0.0F;
					break;
				case "Line Chart 3D":
					ucGeneric.ChartType = ChartType.LineChart3D;
					break;
				case "Spline Chart":
					ucGeneric.ChartType = ChartType.SplineChart;
					lapLine.SplineTension = 1.0F;
					break;
				case "Scatter Chart":
					ucGeneric.ChartType = ChartType.ScatterChart;
					break;
				case "Scatter Line Chart":
					ucGeneric.ChartType = ChartType.ScatterLineChart;
					break;
				// Scatter Area Chart is shown as a spline chart. Its tension stays at the default
				// because it is not set here.
				case "Scatter Area Chart":
					ucGeneric.ChartType = ChartType.SplineChart;
					break;

			}

			/* end of setting chart appearance */


			/* Set and customize chart chart legend*/
			lapNewLineChart.LineAppearances.Add(lapLine);
			ucGeneric.LineChart = lapNewLineChart;




			ucGeneric.Data.SwapRowsAndColumns = true; //Set chart configuration so that X axis is date and Y axis is value.

			ucGeneric.VerticalScroll.Enabled = true;
			ucGeneric.HorizontalScroll.Enabled = true;

			// With dates treated as values, points are spaced by elapsed time. Uneven gaps between
			// visits stay visible instead of being evenly spaced.
			ucGeneric.LineChart.TreatDateTimeAsString = false; //So that dates are shown properly in X axis and the range is set to a number so that axis is linear rather than showing just the unique dates.

			/* Set X axis tickmark interval from 'Date Range' */

			switch (cboXaxisDateRange.SelectedItem.ToString())
			{
				case "Not Set":
					ucGeneric.Axis.X.TickmarkInterval = 1;
					ucGeneric.Axis.X.TickmarkStyle = AxisTickStyle.Smart;
					ucGeneric.Axis.X.TickmarkIntervalType = AxisIntervalType.Ticks;
					break;
				case "Weeks":
					ucGeneric.Axis.X.TickmarkInterval = 1;
					ucGeneric.Axis.X.TickmarkStyle = AxisTickStyle.Smart;
					ucGeneric.Axis.X.TickmarkIntervalType = AxisIntervalType.Weeks;
					break;
				case "Days":
					ucGeneric.Axis.X.TickmarkInterval = 1;
					ucGeneric.Axis.X.TickmarkStyle = AxisTickStyle.Smart;
					ucGeneric.Axis.X.TickmarkIntervalType = AxisIntervalType.Days;
					break;
				case "Months":
					ucGeneric.Axis.X.TickmarkInterval = 1;
					ucGeneric.Axis.X.TickmarkStyle = AxisTickStyle.Smart;
					ucGeneric.Axis.X.TickmarkIntervalType = AxisIntervalType.Months;
					break;
				case "Years":
					ucGeneric.Axis.X.TickmarkInterval = 1;
					ucGeneric.Axis.X.TickmarkStyle = AxisTickStyle.Smart;
					ucGeneric.Axis.X.TickmarkIntervalType = AxisIntervalType.Years;
					break;
				// Any unlisted X interval falls back to percentage ticks. The interval type is
				// left as it was.
				default:
					ucGeneric.Axis.X.TickmarkInterval = 1;
					ucGeneric.Axis.X.TickmarkStyle = AxisTickStyle.Percentage;
					break;
			}

			/* Set Y axis to have a linear spread from 0 to max rather than having the smallest Y axis value as the min and max value as the max. */
			if (cbZero.Checked)
			{
				ucGeneric.Axis.Y.RangeType = AxisRangeType.Automatic;
				ucGeneric.Data.ZeroAligned =true;
			}
			else
			{
				// With a custom Y range type and ZeroAligned off, the Y axis is not forced to
				// include zero.
				ucGeneric.Axis.Y.RangeType = AxisRangeType.Custom;
				ucGeneric.Data.ZeroAligned = false;
			}

			/* Show chart values */
			if (cbValues.Checked)
			{
				// textApp was added to the chart text collection above, and its visibility is set
				// afterwards on that same object.
				textApp.Visible = true;
			}
			else
			{
				textApp.Visible = false;
			}

			/* Set up chart grid */

			if (cbGrid.Checked)
			{
				ucGeneric.Axis.X.MinorGridLines.Visible = true;
				ucGeneric.Axis.X.MajorGridLines.Visible = true;
				ucGeneric.Axis.X.MajorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.X.MinorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.X.MajorGridLines.Thickness = 2;
				ucGeneric.Axis.X.MinorGridLines.Thickness = 2;
				ucGeneric.Axis.Y.MinorGridLines.Visible = true;
				ucGeneric.Axis.Y.MajorGridLines.Visible = true;
				ucGeneric.Axis.Y.MajorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.Y.MinorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.Y.MajorGridLines.Thickness = 2;
				ucGeneric.Axis.Y.MinorGridLines.Thickness = 2;
				ucGeneric.Axis.Z.MinorGridLines.Visible = true;
				ucGeneric.Axis.Z.MajorGridLines.Visible = true;
				ucGeneric.Axis.Z.MajorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.Z.MinorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.Z.MajorGridLines.Thickness = 2;
				ucGeneric.Axis.Z.MinorGridLines.Thickness = 2;
			}
			else
			{
				ucGeneric.Axis.X.MinorGridLines.Visible = false;
				ucGeneric.Axis.X.MajorGridLines.Visible = false;
				ucGeneric.Axis.X.MajorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.X.MinorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.X.MajorGridLines.Thickness = 2;
				ucGeneric.Axis.X.MinorGridLines.Thickness = 2;
				ucGeneric.Axis.Y.MinorGridLines.Visible = false;
				ucGeneric.Axis.Y.MajorGridLines.Visible = false;
				ucGeneric.Axis.Y.MajorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.Y.MinorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.Y.MajorGridLines.Thickness = 2;
				ucGeneric.Axis.Y.MinorGridLines.Thickness = 2;
				ucGeneric.Axis.Z.MinorGridLines.Visible = false;
				ucGeneric.Axis.Z.MajorGridLines.Visible = false;
				ucGeneric.Axis.Z.MajorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.Z.MinorGridLines.DrawStyle = LineDrawStyle.Solid;
				ucGeneric.Axis.Z.MajorGridLines.Thickness = 2;
				ucGeneric.Axis.Z.MinorGridLines.Thickness = 2;

			}
			//first use query to only display requested data so that chart and grid displays show the same data.
			string strQuery = "";
			// A combo with nothing selected defaults to "Ever", which means no filter.
			// SelectedItem is read below, so it must not stay null.
			if (cboTimeInterval.SelectedIndex == -1)
			{
				cboTimeInterval.SelectedItem = "Ever";
			}

			// When the selected rows option is on, no time window is applied and the whole table
			// is charted.
			if (!cbSelectedRows.Checked)
			{
				switch (cboTimeInterval.SelectedItem.ToString())
				{
					case "1 week":
						// The upper bound is tomorrow's date so that rows from earlier today,
						// which carry a time of day, still pass a "<=" test against a date-only
						// value. The dates are inserted as ToShortDateString text, so the filter
						// depends on the current culture's short date format being parsed back by
						// the DataTable expression.
						strQuery = "["+FormWorkDataTable.Columns[0].ColumnName.ToString()+"] <= '" + DateTime.Now.AddDays(1).ToShortDateString() + "' AND [" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] >= '" + DateTime.Now.AddDays(-7).ToShortDateString() + "'";
						break;
					case "2 weeks":
						strQuery = "[" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] <= '" + DateTime.Now.AddDays(1).ToShortDateString() + "' AND [" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] >= '" + DateTime.Now.AddDays(-14).ToShortDateString() + "'";
						break;
					case "1 month":
						// AddMonths keeps the day of the month and clamps it when needed. For
						// example, 31 Mar minus one month gives 28 or 29 Feb.
						strQuery = "[" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] <= '" + DateTime.Now.AddDays(1).ToShortDateString() + "' AND [" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] >= '" + DateTime.Now.AddMonths(-1).ToShortDateString() + "'";
						break;
					case "3 months":
						strQuery = "[" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] <= '" + DateTime.Now.AddDays(1).ToShortDateString() + "' AND [" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] >= '" + DateTime.Now.AddMonths(-3).ToShortDateString() + "'";
						break;
					case "6 months":
						strQuery = "[" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] <= '" + DateTime.Now.AddDays(1).ToShortDateString() + "' AND [" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] >= '" + DateTime.Now.AddMonths(-6).ToShortDateString() + "'";
						break;
					case "1 year":
						strQuery = "[" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] <= '" + DateTime.Now.AddDays(1).ToShortDateString() + "' AND [" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] >= '" + DateTime.Now.AddYears(-1).ToShortDateString() + "'";
						break;
					case "2 years":
						strQuery = "[" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] <= '" + DateTime.Now.AddDays(1).ToShortDateString() + "' AND [" + FormWorkDataTable.Columns[0].ColumnName.ToString() + "] >= '" + DateTime.Now.AddYears(-2).ToShortDateString() + "'";
						break;
					case "Ever":
						strQuery = "";
						break;
					// "Date Range" builds no filter here, so it shows every row, the same as
					// "Ever".
					case "Date Range":
						strQuery = "";
						break;
				}
			}
			else
			{
				strQuery = "";
				//don't allow the dates to be filtered since they're not in the same order as the results.
			}
			/* Set display column headers and data for the grid */
			DataTable dtRawData = FormWorkDataTable;
			// Sets the filter on the shared table's DefaultView, so it also applies to anything
			// else bound to that view until the next refresh replaces it. An empty string clears
			// the filter.
			dtRawData.DefaultView.RowFilter = strQuery;

			// ToTable copies only the rows that pass the filter. The chart and grid bind to this
			// copy, so both show the same rows.
			DataTable dtData = dtRawData.DefaultView.ToTable();
			// With no rows the loop never runs, so both dates stay at the current time and the
			// axis spans two days around now.
			DateTime dtMinDate = DateTime.Now;
			DateTime dtMaxDate = DateTime.Now;
			int intRowCount = 0;
			foreach (DataRow drRow in dtData.Rows)
			{
				intRowCount = intRowCount + 1;
				// Min and max are taken from the first and last filtered rows, so the axis range
				// is right only when the rows arrive in ascending date order. A middle row never
				// changes them. With a single row both dates come from that row.
				if (intRowCount == 1)
				{
					dtMinDate = iCareUtilities.RowToValDT(drRow, "Event/Visit Date/Time");
				}
				
				if (intRowCount == dtData.Rows.Count)
				{
					dtMaxDate = iCareUtilities.RowToValDT(drRow, "Event/Visit Date/Time");
				}
			}

			ucGeneric.Axis.X.RangeType = AxisRangeType.Custom;
			// Widens the X range by a day on each side. For example, rows from 3 Mar to 10 Mar
			// give an axis from 2 Mar to 11 Mar, in ticks, so the end points are not drawn on the
			// border.
			ucGeneric.Axis.X.RangeMin = dtMinDate.AddDays(-1).Ticks; 
			ucGeneric.Axis.X.RangeMax = dtMaxDate.AddDays(1).Ticks; 
			//adding 1 day before max date solves several chart errors and causes no ill effects.

			if (dtData.Rows.Count > 0)
			{
				ucGeneric.Visible = true; //may make it visible after it's been hidden in a subsequent refresh.
				ucGeneric.DataSource = dtData.DefaultView;
				lblNoData.Visible = false; //may make it false if it's been made visible in a subsequent refresh.

				/*Tell toolbars to allow:   save chart as pdf, save chart for office, PNG, BMP, JPEG, GIF, PDF, Print, Print preview (but not save as)*/
				utbmTextViewMainMenu.Tools["Save As"].SharedProps.Enabled = false;
				utbmTextViewMainMenu.Tools["Save chart as PDF"].SharedProps.Enabled = true;
				utbmTextViewMainMenu.Tools["Save chart for Office"].SharedProps.Enabled = true;
				utbmTextViewMainMenu.Tools["Png"].SharedProps.Enabled = true;
				utbmTextViewMainMenu.Tools["Bmp"].SharedProps.Enabled = true;
				utbmTextViewMainMenu.Tools["Jpeg"].SharedProps.Enabled = true;
				utbmTextViewMainMenu.Tools["Gif"].SharedProps.Enabled = true;
				utbmTextViewMainMenu.Tools["PDF"].SharedProps.Enabled = true;
				utbmTextViewMainMenu.Tools["Print"].SharedProps.Enabled = true;
				utbmTextViewMainMenu.Tools["Print Preview"].SharedProps.Enabled = true;
				utbmChartMenu.Tools["Print"].SharedProps.Enabled = true;
			}
			else{
				ucGeneric.Visible =false;  //So that the chart won't display Data when there is no data.
				// When no rows match, the chart is still bound, to the unfiltered table, but it is
				// hidden and the "no data" label is shown instead.
				ucGeneric.DataSource = FormWorkDataTable; //because it requires a bind to data to fill the controls properly (on initialization will not have a bind )
				lblNoData.Visible = true;

				/*Tell toolbars not to allow:   save as, save chart as pdf, save chart for office, PNG, BMP, JPEG, GIF, PDF, Print, Print preview*/
				utbmTextViewMainMenu.Tools["Save As"].SharedProps.Enabled = false;
				utbmTextViewMainMenu.Tools["Save chart as PDF"].SharedProps.Enabled = false;
				utbmTextViewMainMenu.Tools["Save chart for Office"].SharedProps.Enabled = false;
				utbmTextViewMainMenu.Tools["Png"].SharedProps.Enabled = false;
				utbmTextViewMainMenu.Tools["Bmp"].SharedProps.Enabled = false;
				utbmTextViewMainMenu.Tools["Jpeg"].SharedProps.Enabled = false;
				utbmTextViewMainMenu.Tools["Gif"].SharedProps.Enabled = false;
				utbmTextViewMainMenu.Tools["PDF"].SharedProps.Enabled = false;
				utbmTextViewMainMenu.Tools["Print"].SharedProps.Enabled = false;
				utbmTextViewMainMenu.Tools["Print Preview"].SharedProps.Enabled = false;
				utbmChartMenu.Tools["Print"].SharedProps.Enabled = false;
			}




			/*Show chart lines*/
			if (cbLinesVisible.Checked)
			{
				// This sets the thickness again at chart level, after the LineAppearance thickness
				// above, to match the lines checkbox.
				ucGeneric.LineChart.Thickness = 3; 
			}
			else
			{
				ucGeneric.LineChart.Thickness = 0;
			}

			/*Show legend*/
			if (cbChartLegend.Checked)
			{
				ucGeneric.Legend.Visible = true;
				if (cboChartLegendPosition.SelectedIndex == -1)
				{
					cboChartLegendPosition.SelectedItem = "Top";
				}
				switch (cboChartLegendPosition.SelectedItem.ToString())
				{
					case "Top":
						ucGeneric.Legend.Location = LegendLocation.Top;
						break;
					case "Bottom":
						ucGeneric.Legend.Location = LegendLocation.Bottom;
						break;
					case "Left":
						ucGeneric.Legend.Location = LegendLocation.Left;
						break;
					case "Right":
						ucGeneric.Legend.Location = LegendLocation.Right;
						break;
					default:

						break;
				}
			}
			else
			{
				ucGeneric.Legend.Visible = false;
			}


			// The chart redraws its layers after all the settings above have been applied.
			ucGeneric.InvalidateLayers(); //refresh setup of chart. Tell chart layers to reset themselves with any changed data.
			ucGeneric.FillSceneGraph -= new Infragistics.UltraChart.Shared.Events.FillSceneGraphEventHandler(ucGeneric_FillSceneGraph);
			ucGeneric.FillSceneGraph += new Infragistics.UltraChart.Shared.Events.FillSceneGraphEventHandler(ucGeneric_FillSceneGraph);

			/* end of chart legend set up */ 
		}
		private void SetColumnHeaders()
		{
			// In this mode every column stays visible, and only the underscores in its header are
			// replaced.
			if (RemoveUnderlines)
			{
				foreach (UltraGridColumn colColumn in ugdGeneric.Rows.Band.Columns)
				{
					colColumn.Header.Caption=colColumn.Header.Caption.Replace("_", " ");
				
					//replace underlines from database field names with spaces in the output
					colColumn.PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
				}
				
			}
			else
			{
				//show only the columns that need to be shown.The controller class is aware of which columns need to be hidden and will set that as a property.Also replace underlines with spaces.
				DataTable dtForm = FormDefTable;

				foreach (UltraGridColumn colColumn in ugdGeneric.Rows.Band.Columns)
				{
					// Each column starts hidden. It becomes visible only when FormDefTable has a
					// row whose CODE equals the column key and whose DISPLAY_COLUMN is not empty.
					colColumn.Hidden = true;
					string strColumnCode = colColumn.Key.ToString();
					DataColumn[] dcPrimaryKeyColumns = new DataColumn[1];
					// Find requires a primary key. The CODE values must be unique, or setting the
					// key throws.
					dcPrimaryKeyColumns[0] = dtForm.Columns["CODE"];
					dtForm.PrimaryKey = dcPrimaryKeyColumns;
					// Find returns null when no row has that code, and the column then stays
					// hidden.
					DataRow drMatch=dtForm.Rows.Find(strColumnCode); //trying out using a primary key to make the search method run faster
					if (drMatch!=null)
					{
						string strDisplayColumn = drMatch["DISPLAY_COLUMN"].ToString();
						if (strDisplayColumn.Length > 0)
						{
							colColumn.Header.Caption = strDisplayColumn;
							colColumn.Hidden = false;
							// Columns are sized to their visible rows after the caption changes,
							// so the new header text is taken into account.
							colColumn.PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
						}
					}
				}
			}
		}
	}
}
