/*
 * Handles the user events of the measurement chart form. Toolbar commands close the form, print,
 * preview and set up pages, save the chart as an image or a PDF, and pass grid commands to the
 * grid toolbar helper. Most option controls just call RefreshUltraChart to redraw. The time
 * interval and measurement type selectors first store a new default and call RefreshView when the
 * value changed. The selected-rows checkbox rebuilds FormWorkDataTable from the grid's selected
 * rows; unchecking it, directly or by changing the grid selection, reloads the full view. Other
 * handlers size the splitters on expand, collapse or resize, and draw a reference line on blood
 * pressure charts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Reflection;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;

namespace GalvoZa.iCare
{
    /// <summary>
    /// View and chart Clinical Measurements.
    /// </summary>
    public partial class DChartView : Form
    {
        /// <summary>
        /// Reads and writes m_strFormRPC directly, with no checking or change notification, so null
        /// is stored as given.
        /// </summary>
        public string FormRPC
        {
            get { return m_strFormRPC; }
            set { m_strFormRPC = value; }
        }

        #region Ultra Grid Toolbar events
        /// <summary>
        /// Acts on the tool key, and a key not listed here does nothing. The first print-related
        /// command binds psDialog1 to the chart's PrintDocument with landscape and 75 margins on
        /// each side, which is three quarters of an inch because printing margins are in hundredths
        /// of an inch. Later commands skip that setup, so the settings the user picks in Page Setup
        /// are kept.
        /// </summary>
        public virtual void utbm_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key) {
                case "Close":
                    Close();
                    return;

                case "Print Preview":
                    try {
                        ultraPrintPreviewDialog1.Document = ucGeneric.PrintDocument;
                        if (psDialog1.Document == null) {
                            psDialog1.Document = ucGeneric.PrintDocument;
                            psDialog1.Document.DefaultPageSettings.Margins.Top = 75;
                            psDialog1.Document.DefaultPageSettings.Margins.Left = 75;
                            psDialog1.Document.DefaultPageSettings.Margins.Bottom = 75;
                            psDialog1.Document.DefaultPageSettings.Margins.Right = 75;
                            psDialog1.Document.DefaultPageSettings.Landscape = true;
                        }
                        // Copies the page setup dialog's settings into the preview document before
                        // the preview opens, so the preview uses the current margins and
                        // orientation.
                        ultraPrintPreviewDialog1.Document.DefaultPageSettings = psDialog1.PageSettings;
                        ultraPrintPreviewDialog1.ShowDialog(this);
                    } catch {
                        // Any exception while setting up or showing the preview ends in this one
                        // message; nothing is rethrown.
                        MessageBox.Show("A problem was encountered while trying to print.");
                    }

                    break;
                case "Page Setup":
                    try {
                        if (psDialog1.Document == null) {
                            psDialog1.Document = ucGeneric.PrintDocument;
                            psDialog1.Document.DefaultPageSettings.Margins.Top = 75;
                            psDialog1.Document.DefaultPageSettings.Margins.Left = 75;
                            psDialog1.Document.DefaultPageSettings.Margins.Bottom = 75;
                            psDialog1.Document.DefaultPageSettings.Margins.Right = 75;
                            psDialog1.Document.DefaultPageSettings.Landscape = true;
                        }
                        // Settings are written back to the chart's print document only when the
                        // dialog is not cancelled.
                        if (psDialog1.ShowDialog() != DialogResult.Cancel) {
                            ucGeneric.PrintDocument.DefaultPageSettings = psDialog1.PageSettings;
                        }
                    } catch {
                        MessageBox.Show("A problem was encountered while trying to print.");
                    }
                    return;

                case "Print":
                    try {
                        printDialog1.Document = ucGeneric.PrintDocument;
                        if (psDialog1.Document == null) {
                            psDialog1.Document = ucGeneric.PrintDocument;
                            psDialog1.Document.DefaultPageSettings.Margins.Top = 75;
                            psDialog1.Document.DefaultPageSettings.Margins.Left = 75;
                            psDialog1.Document.DefaultPageSettings.Margins.Bottom = 75;
                            psDialog1.Document.DefaultPageSettings.Margins.Right = 75;
                            psDialog1.Document.DefaultPageSettings.Landscape = true;
                        }
                        printDialog1.Document.DefaultPageSettings = psDialog1.PageSettings;
                        // The document prints only when the user confirms with OK; any other
                        // result leaves it unprinted.
                        if (printDialog1.ShowDialog(this) == DialogResult.OK) {
                            printDialog1.Document.Print();
                        }
                    } catch {
                        MessageBox.Show("A problem was encountered while trying to print.");
                    }
                    return;

                case "Save Chart for Office":
                    // The image format is chosen from the extension of the name the user enters.
                    // FilterIndex is one-based, so 3 preselects the JPG entry.
                    saveFileDialog1.FileName = "untitled1";
                    saveFileDialog1.Filter = "BMP Windows Bitmap (*.bmp)|*.bmp" +
                        "|GIF Graphics Interchange Format (*.gif)|*.gif" +
                        "|JPG JPEG (*.jpeg)|*.jpg" +
                        "|PNG Portable Network Graphics (*.png)|*.png";
                    saveFileDialog1.FilterIndex = 3;
                    saveFileDialog1.Title = "Save Chart for Office";

                    if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) {
                        // EndsWith is case-sensitive here, so a name such as "chart.PNG" matches
                        // none of these checks and no file is written. Each format is fetched by
                        // name through reflection on the static ImageFormat property of the same
                        // name.
                        if (saveFileDialog1.FileName.EndsWith("png")) {
                            PropertyInfo prop1 = typeof(System.Drawing.Imaging.ImageFormat).GetProperty("Png");
                            ucGeneric.SaveTo(saveFileDialog1.FileName, (System.Drawing.Imaging.ImageFormat)prop1.GetValue(null, null));
                        }

                        if (saveFileDialog1.FileName.EndsWith("gif")) {
                            PropertyInfo prop2 = typeof(System.Drawing.Imaging.ImageFormat).GetProperty("Gif");
                            ucGeneric.SaveTo(saveFileDialog1.FileName, (System.Drawing.Imaging.ImageFormat)prop2.GetValue(null, null));
                        }

                        if (saveFileDialog1.FileName.EndsWith("jpeg") || saveFileDialog1.FileName.EndsWith("jpg")) {
                            PropertyInfo prop3 = typeof(System.Drawing.Imaging.ImageFormat).GetProperty("Jpeg");
                            ucGeneric.SaveTo(saveFileDialog1.FileName, (System.Drawing.Imaging.ImageFormat)prop3.GetValue(null, null));
                        }

                        if (saveFileDialog1.FileName.EndsWith("bmp")) {
                            PropertyInfo prop4 = typeof(System.Drawing.Imaging.ImageFormat).GetProperty("Bmp");
                            ucGeneric.SaveTo(saveFileDialog1.FileName, (System.Drawing.Imaging.ImageFormat)prop4.GetValue(null, null));
                        }
                    }
                    return;

                case "Png":
                    // The single-format commands limit the filter to one type and always save in
                    // the format named by the key, whatever extension the user types.
                    saveFileDialog1.FileName = "untitled1.png";
                    saveFileDialog1.Filter = "PNG (*.png)|*.png";

                    if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) {
                        PropertyInfo prop = typeof(System.Drawing.Imaging.ImageFormat).GetProperty("Png");
                        ucGeneric.SaveTo(saveFileDialog1.FileName, (System.Drawing.Imaging.ImageFormat)prop.GetValue(null, null));
                    }
                    return;

                case "Gif":
                    saveFileDialog1.FileName = "untitled1.gif";
                    saveFileDialog1.Filter = "GIF (*.gif)|*.gif";

                    if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) {
                        PropertyInfo prop = typeof(System.Drawing.Imaging.ImageFormat).GetProperty("Gif");
                        ucGeneric.SaveTo(saveFileDialog1.FileName, (System.Drawing.Imaging.ImageFormat)prop.GetValue(null, null));
                    }
                    return;
                case "Jpeg":
                    saveFileDialog1.FileName = "untitled1.Jpeg";
                    saveFileDialog1.Filter = "JPEG (*.Jpeg)|*.Jpeg";

                    if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) {
                        PropertyInfo prop = typeof(System.Drawing.Imaging.ImageFormat).GetProperty("Jpeg");
                        ucGeneric.SaveTo(saveFileDialog1.FileName, (System.Drawing.Imaging.ImageFormat)prop.GetValue(null, null));
                    }
                    return;

                case "Bmp":
                    saveFileDialog1.FileName = "untitled1.bmp";
                    saveFileDialog1.Filter = "BMP (*.bmp)|*.bmp";

                    if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) {
                        PropertyInfo prop = typeof(System.Drawing.Imaging.ImageFormat).GetProperty("Bmp");
                        ucGeneric.SaveTo(saveFileDialog1.FileName, (System.Drawing.Imaging.ImageFormat)prop.GetValue(null, null));
                    }
                    return;

                case "Save Chart as PDF":
                    // Builds a one-section Letter report in landscape with margins of 50 on every
                    // side. It draws the chart onto a canvas scaled to the usable area, and only
                    // then asks for a file name. If the user cancels, the drawn report is
                    // discarded.
                    Report chartReport = new Report();
                    ISection chartSection = chartReport.AddSection();
                    chartSection.PageSize = PageSizes.Letter;
                    chartSection.PageOrientation = PageOrientation.Landscape;
                    chartSection.PageMargins.All = 50;

                    //Calculate the page width and height.
                    double pageWidth;
                    // PageSize gives portrait dimensions, so for landscape the usable width comes
                    // from the page height less the top and bottom margins. The usable height
                    // comes from the page width less the left and right margins.
                    if (chartSection.PageOrientation == PageOrientation.Portrait) {
                        pageWidth = chartSection.PageSize.Width - chartSection.PageMargins.Left - chartSection.PageMargins.Right;
                    } else {
                        pageWidth = chartSection.PageSize.Height - chartSection.PageMargins.Top - chartSection.PageMargins.Bottom;
                    }
                    double pageHeight = chartSection.PageOrientation == PageOrientation.Portrait ? chartSection.PageSize.Height - chartSection.PageMargins.Top - chartSection.PageMargins.Bottom : chartSection.PageSize.Width - chartSection.PageMargins.Left - chartSection.PageMargins.Right;
                    // X and Y are scaled separately, so the chart is stretched to fill the area
                    // without keeping its aspect ratio. For example, a chart of 800 by 400 and an
                    // area of 692 by 512 give scales of 0.865 and 1.28, and the chart is drawn at
                    // 692 by 512.
                    double pageFitScaleX = pageWidth / this.ucGeneric.Width;
                    double pageFitScaleY = pageHeight / this.ucGeneric.Height;
                    ICanvas c = chartSection.AddCanvas();
                    System.Drawing.Graphics imgObj = c.CreateGraphics();
                    try {
                        // Rendering, the save dialog and publishing share one try block. Any
                        // exception among them, including one while writing the PDF, shows this
                        // message.
                        ucGeneric.RenderPdfFriendlyGraphics(imgObj, (int)Math.Floor(this.ucGeneric.Width * pageFitScaleX), (int)Math.Floor(this.ucGeneric.Height * pageFitScaleY));

                        //Save and publish chart report to pdf file.
                        saveFileDialog1.FileName = "untitled1";
                        saveFileDialog1.Filter = "PDF (*.pdf)|*.pdf";

                        if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) {
                            chartReport.Publish(saveFileDialog1.FileName, FileFormat.PDF);
                        }
                    } catch {
                        MessageBox.Show("Unable to save chart as PDF file.");
                    }
                    return;

                case "GridSearch":
                    // The grid commands are handed to ugtbGeneric, which works on the grid itself.
                    ugtbGeneric.FindInUG();
                    return;

                case "GridExcelExport":
                    ugtbGeneric.ExportUG();
                    return;

                case "GridCopy":
                    ugtbGeneric.CopySelectedRows();
                    return;

                case "GridPrint":
                    ugtbGeneric.PrintUG();
                    return;
            }
        }
        #endregion

        #region CheckedChanged Events
        /// <summary>
        /// Display options only change how the current data is drawn, so a redraw is enough and the
        /// data is not reloaded.
        /// </summary>
        private void cbValues_CheckedChanged(object sender, System.EventArgs e)
        {
            RefreshUltraChart();
        }
        private void cbZero_CheckedChanged(object sender, EventArgs e)
        {
            RefreshUltraChart();
        }
        private void cbLinesVisible_CheckedChanged(object sender, EventArgs e)
        {
            RefreshUltraChart();
        }
        #endregion 

        #region SelectedIndexChanged Events
        private void cboIconType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshUltraChart();
        }
        #endregion 

        #region Chart options
        private void cbChartLegend_CheckedChanged(object sender, EventArgs e)
        {
            RefreshUltraChart();
        }
        private void cboChartLegendPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshUltraChart();
        }
        #endregion 

        #region Chart intervals
        private void cboTimeInterval_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // While Tag holds any value, selection changes are ignored. Otherwise a selected
            // interval becomes the default, and RefreshView reloads data only when the interval
            // actually changed. The chart refresh and the exit from selected-rows mode also run
            // again after the inner block, and they run alone when no item is selected.
            if (cboTimeInterval.Tag == null) {
                if (cboTimeInterval.SelectedIndex != -1) {
                    string sNewInterval = cboTimeInterval.SelectedItem.ToString();
                    if (this.DefaultTimeInterval != sNewInterval) {
                        this.DefaultTimeInterval = sNewInterval;
                        RefreshView();
                    }
                    RefreshUltraChart();
                    cbSelectedRows.Checked = false;
                }
                RefreshUltraChart();
                cbSelectedRows.Checked = false;
            }
        }
        private void cbGrid_CheckedChanged(object sender, EventArgs e)
        {
            RefreshUltraChart();
        }
        #endregion 

        private void uegbChartData_ExpandedStateChanging(object sender, CancelEventArgs e)
        {
            // ExpandedStateChanging fires before the state flips, so Expanded being false means
            // the group is about to expand. Expanding reserves 150 pixels for the lower panel, cut
            // down so the upper panel keeps at least 25. For example, a height of 160 gives 135
            // and a splitter at 25. Collapsing shrinks the lower panel to 25.
            if (uegbChartData.Expanded == false) {
                int iSplitLoc = 150;
                if ((scTop.Height - 150) < 25) {
                    iSplitLoc = scTop.Height - 25;
                }
                scTop.Panel2MinSize = iSplitLoc;
                scTop.SplitterDistance = (scTop.Height - iSplitLoc);
            }
            else {
                scTop.Panel2MinSize = 25;
                scTop.SplitterDistance = (scTop.Height - 25);
            }
        }
        private void cbTitle_CheckedChanged(object sender, EventArgs e)
        {
            RefreshUltraChart();
        }
        private void cboXaxisDateRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // As with the interval box, a non-null Tag suppresses the redraw.
            if (cboXaxisDateRange.Tag == null) {
                RefreshUltraChart();
            }
        }
        private void lbMeasurementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is bound to rows, so the selected item is a DataRowView whose "Display"
            // column names the type. RefreshView runs only when that type differs from the current
            // default. The chart is then redrawn and selected-rows mode is cleared.
            if (lbMeasurementType.Tag == null)
            {
                if (lbMeasurementType.SelectedIndex != -1) {
                    string sNewMeasurementType;
                    DataRowView slctRow = (DataRowView)(lbMeasurementType.SelectedItem);
                    sNewMeasurementType = slctRow["Display"].ToString();
                    if (this.DefaultMeasurementType != sNewMeasurementType) {
                        this.DefaultMeasurementType = sNewMeasurementType;
                        RefreshView();
                    }
                    RefreshUltraChart();
                    cbSelectedRows.Checked = false;
                }
            }
        }
        private void ucGeneric_FillSceneGraph(object sender, FillSceneGraphEventArgs e)
        {
            //draw lines on Y axis at critical values
            if (DefaultMeasurementType.ToUpper() == "BLOOD PRESSURE" || DefaultMeasurementType.ToUpper() == "ANKLE BLOOD PRESSURE")
            {
                double dblLineVal = 90;
                Infragistics.UltraChart.Core.IAdvanceAxis yAxis = e.Grid["Y"] as Infragistics.UltraChart.Core.IAdvanceAxis;
                Infragistics.UltraChart.Core.IAdvanceAxis xAxis = e.Grid["X"] as Infragistics.UltraChart.Core.IAdvanceAxis;
                // Map turns the data value 90 into a pixel position on the Y axis. The line is
                // drawn red and 3 wide at that height.
                int iLine = (int)yAxis.Map(dblLineVal);
                // The line runs the full pixel width of the plot, from the X axis minimum to its
                // maximum mapping.
                int iPlotBottom = (int)xAxis.MapMinimum;
                int iPlotTop = (int)xAxis.MapMaximum;
                Infragistics.UltraChart.Core.Primitives.Line critLine = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(iPlotBottom, iLine), new System.Drawing.Point(iPlotTop, iLine));
                critLine.PE.Stroke = System.Drawing.Color.Red;
                critLine.PE.StrokeWidth = 3;
                e.SceneGraph.Add(critLine);
            }
        }
        private void uegbChartOptions_ExpandedStateChanging(object sender, CancelEventArgs e)
        {
            // Same before-change logic as the data group. Expanding gives the options panel 250
            // pixels and the default header. Collapsing shrinks it to 25 and moves the header
            // inside the right border with horizontal text.
            if (uegbChartOptions.Expanded == false) {
                scBottom.Panel1MinSize = 250;
                scBottom.SplitterDistance = 250;
                uegbChartOptions.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.Default;
                uegbChartOptions.VerticalTextOrientation = Infragistics.Win.Misc.GroupBoxVerticalTextOrientation.Default;
            } else {
                scBottom.Panel1MinSize = 25;
                scBottom.SplitterDistance = 25;
                uegbChartOptions.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.RightInsideBorder;
                uegbChartOptions.VerticalTextOrientation = Infragistics.Win.Misc.GroupBoxVerticalTextOrientation.Horizontal;
            }
        }
        private void trkbrXAxis_Scroll(object sender, EventArgs e)
        {
            // The trackbar works in tenths, so a value of 5 sets scale 0.5 and 20 sets 2.0. The Y
            // handler below uses the same mapping.
            ucGeneric.Axis.X.ScrollScale.Scale = (trkbrXAxis.Value) / 10d;
        }
        private void trkbrYAxis_Scroll(object sender, EventArgs e)
        {
            ucGeneric.Axis.Y.ScrollScale.Scale = (trkbrYAxis.Value) / 10d;
        }
        private void cbSelectedRows_CheckedChanged(object sender, EventArgs e)
        {
            // Checking replaces FormWorkDataTable with the selected rows only and disables the
            // interval picker. Unchecking re-enables it, rebuilds the full data through
            // RefreshView and redraws.
            if (cbSelectedRows.Checked) {
                //disable chart option controls
                cboTimeInterval.Enabled = false;
                if (ugdGeneric.Selected.Rows.Count == 0) {
                    // With nothing selected a warning is shown. Either button ends here with no
                    // chart change, and the box stays checked with the interval picker disabled.
                    if (MessageBox.Show(this, "You must selected at least 1 row to graph.\nDo you wish to continue?", "RPMS iCare", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
                } else {
                    //Create a work table that can hold only selected chart data
                    Cursor.Current = Cursors.WaitCursor;
                    // Clone copies the columns but no rows, so the work table starts empty with
                    // the same schema. Column 0 holds the date and column 1 the value.
                    DataTable dtSelectedChartData = FormWorkDataTable.Clone();
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow grdRow in ugdGeneric.Selected.Rows) {
                        DataRow rowToAdd = dtSelectedChartData.NewRow();
                        DateTime parsedDateTime;
                        // A row whose date text cannot be parsed ends the handler at once. The
                        // rows gathered so far are dropped and FormWorkDataTable stays as it was.
                        if (DateTime.TryParse(grdRow.Cells[FormWorkDataTable.Columns[0].ColumnName].Value.ToString(), out parsedDateTime)) {
                            rowToAdd[0] = parsedDateTime;
                        } else {
                            return;
                        }
                        string compareType = this.DefaultMeasurementType.ToUpper();
                        switch (compareType) {
                            case "BLOOD PRESSURE":
                            case "ANKLE BLOOD PRESSURE":
                                // Blood pressure cells hold "systolic/diastolic". For example,
                                // "120/80" puts 120 into column 2 and 80 into column 3. A cell
                                // without a number on both sides of the slash is left out of the chart.
                                string[] sSplitVal = grdRow.Cells[FormWorkDataTable.Columns[1].ColumnName].Value.ToString().Split('/');
                                short iSystolic, iDiastolic;
                                if (sSplitVal[0] != "" && sSplitVal.Length > 1 && short.TryParse(sSplitVal[0], out iSystolic) && short.TryParse(sSplitVal[1], out iDiastolic)) {
                                    rowToAdd[2] = iSystolic;
                                    rowToAdd[3] = iDiastolic;
                                    dtSelectedChartData.Rows.Add(rowToAdd);
                                    dtSelectedChartData.AcceptChanges();
                                }
                                break;
                            // For other measurement types, the cell text goes into column 1
                            // unchanged.
                            default:
                                rowToAdd[1] = grdRow.Cells[FormWorkDataTable.Columns[1].ColumnName].Value.ToString();
                                dtSelectedChartData.Rows.Add(rowToAdd);
                                dtSelectedChartData.AcceptChanges();
                                break;
                        }
                    }
                    // Sorting the view by the date column and calling ToTable gives a new table in
                    // date order. That table replaces FormWorkDataTable before the redraw.
                    dtSelectedChartData.DefaultView.Sort = "Event/Visit Date/Time";
                    FormWorkDataTable = dtSelectedChartData.DefaultView.ToTable();
                    RefreshUltraChart();
                }
            }
            else {
                //enable chart option controls
                cboTimeInterval.Enabled = true;
                RefreshView();
                RefreshUltraChart();
            }
        }
        private void ugdGeneric_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            // Any change of grid selection leaves selected-rows mode. CheckedChanged fires only if
            // the box was checked, and in that case the full data is restored.
            cbSelectedRows.Checked = false;
        }
        private void DChartView_Resize(object sender, EventArgs e)
        {
            // Above 600 pixels tall, the list height follows the options group: 140 when expanded
            // and 45 when collapsed, with the splitter at 250 or 25. At 600 or less only the
            // expanded case is adjusted, with the list at 45; the collapsed layout is left alone.
            if (this.Size.Height > 600) {
                if (uegbChartOptions.Expanded == true) {
                    scBottom.Panel1MinSize = 250;
                    scBottom.SplitterDistance = 250;
                    lbMeasurementType.Height = 140;
                } else {
                    scBottom.Panel1MinSize = 25;
                    scBottom.SplitterDistance = 25;
                    lbMeasurementType.Height = 45;
                }
            } else {
                if (uegbChartOptions.Expanded == true) {
                    scBottom.Panel1MinSize = 250;
                    scBottom.SplitterDistance = 250;
                    lbMeasurementType.Height = 45;
                }
            }
        }
        private void ultraPrintPreviewDialog1_Printing(object sender, Infragistics.Win.Printing.PrintingEventArgs e)
        {
            // Shows the extended print dialog on the previewed document before printing. Any
            // result other than OK cancels the print.
            dlgPrint.UseEXDialog = true;
            dlgPrint.Document = ultraPrintPreviewDialog1.Document;
            if (dlgPrint.ShowDialog() == DialogResult.OK) {
                //do nothing
            }
            else e.Cancel = true;
        }
        private void cboChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshUltraChart();
        }
        private void cbScrollY_CheckedChanged(object sender, EventArgs e)
        {
            RefreshUltraChart();
        }
        private void cbZoomScroll_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the scroll-scale bars and enables the trackbars together, then resets
            // both axes to full scale 1.
            ucGeneric.Axis.X.ScrollScale.Visible = cbZoomScroll.Checked;
            ucGeneric.Axis.Y.ScrollScale.Visible = cbZoomScroll.Checked;
            trkbrXAxis.Enabled = cbZoomScroll.Checked;
            trkbrYAxis.Enabled = cbZoomScroll.Checked;
            ucGeneric.Axis.X.ScrollScale.Scale = 1d;
            ucGeneric.Axis.Y.ScrollScale.Scale = 1d;
            // The cast applies to the scale before the multiply, so a scale of 1.0 sets the
            // trackbar to 10. That matches the divide-by-ten mapping in the scroll handlers.
            trkbrXAxis.Value = (int)ucGeneric.Axis.X.ScrollScale.Scale * 10;
            trkbrYAxis.Value = (int)ucGeneric.Axis.Y.ScrollScale.Scale * 10;
        }

        /// <summary>
        /// The body is empty, so clicks on the chart menu toolbar do nothing here.
        /// </summary>
        private void utbmChartMenu_ToolClick(object sender, ToolClickEventArgs e)
        {
        }
    }
}
