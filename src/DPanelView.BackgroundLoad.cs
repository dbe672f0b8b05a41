/*
 * Handles the register grid's toolbar commands and its lookup-based cell edit, provides a label
 * control bound to a lookup table, builds value lists for the diagnostic tag grid, and loads tab
 * data in the background. The caller starts bw1 with ProgressiveLoadBWStartArgs.
 * bw1_DoWork_LoadTab fetches the panel's DFN list and calls the tab's RPC in batches of DFNs,
 * merging the batches into one table. It reports progress to bw1_ProgressChanged, which updates
 * the progress bar and window title. bw1_RunWorkerCompleted then resets the UI after a cancel,
 * passes errors to the global handler, or invokes the completion delegate with the merged table.
 * The status bar button cancels a running load or restarts it, and the connection handed to the
 * worker is closed when the work ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.Threading;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinStatusBar;
using GalvoZa.BMXNet;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    public partial class DPanelView : Form
    {
        /// <summary>
        /// Reads the register name from the selected combo item before dispatching on the tool key,
        /// so every key runs that read, even keys that do not use it. Keys that match no case fall
        /// to default, which treats the tool's Tag as a report row.
        /// </summary>
        private void utbmRegisterSpecificData_ToolClick(object sender, ToolClickEventArgs e)
        {
            DataRowView rv = (DataRowView)this.cboRegisters.SelectedItem;
            string strRegister = iCareUtilities.RowToValStr(rv.Row, "REGISTER");

            switch (e.Tool.Key)
            {
                case "Copy Patient(s)":
                    CopySelectedPatientsToClipboard(this.ugdRegisterMain);
                    break;
                // This key has no action in this handler.
                case "Specific Data Help":
                    break;
                case "Refresh":
                    this.RefreshRegisterMain();
                    break;
                case "Register Help":
                    // Two registers have their own glossary; every other register gets the generic
                    // help, looked up by its name.
                    if (strRegister == "HIV Management System")
                    {
                        iCareUtilities.DisplayHMSGlossary();
                    }
                    else if (strRegister == "Asthma")
                    {
                        iCareUtilities.DisplayAsthmaGlossary();
                    }
                    else
                    {
                        iCareUtilities.DisplayRegisterMainHelp(strRegister);
                    }
                    break;
                case "Update":
                    UpdateRegData(this.ugdRegisterMain.Selected, strRegister);
                    break;
                case "Layout":

                    // Unsaved patient-list changes are saved and the views refreshed before the
                    // layout dialog opens, so the dialog sees the stored panel. Refresh and Update
                    // make the wait box paint before the save blocks the UI thread.
                    if (this.Panel.IsPatListDirty)
                    {
                        dmb = new DMsgBox("Updating Main.\n\nPlease wait.");
                        dmb.Show();
                        dmb.Refresh();
                        dmb.Update();
                        this.Panel.Save(true, false, false, false);
                        this.RefreshLastPopulated();
                        this.RefreshView();
                        iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
                    }

                    // Only these two register names map to a layout type; any other register keeps
                    // Unknown.
                    ViewLayoutType vl = ViewLayoutType.Unknown;
                    switch (strRegister)
                    {
                        case "Asthma":
                            vl = ViewLayoutType.Asthma;
                            break;
                        case "HIV Management System":
                            vl = ViewLayoutType.HMSRegister;
                            break;
                    }
                    // Stops at the first layout of the chosen type. If that layout has unsaved
                    // edits, its template name is cleared so it is no longer tied to a named
                    // template.
                    foreach (PnlLayout pl in this.Panel.Layouts)
                    {
                        if (pl.LayoutType == vl)
                        {
                            if (pl.IsLayoutDirty)
                            {
                                pl.TemplateName = string.Empty;
                            }
                            break;
                        }
                    }

                    DViewLayout dvsc = new DViewLayout(vl, this.Panel);
                    DialogResult dr = dvsc.ShowDialog(this);
                    // On OK, the grid's stored "DesignTime" layout, if present, is removed before
                    // RefreshRegisterMain rebuilds the grid.
                    if (dr == DialogResult.OK)
                    {
                        if (this.ugdRegisterMain.Layouts.Exists("DesignTime"))
                        {
                            this.ugdRegisterMain.Layouts.Remove(this.ugdRegisterMain.Layouts["DesignTime"]);
                        }
                        this.RefreshRegisterMain();
                    }

                    break;
                // Accept, Not Accept and Propose differ only in the one-letter status code sent
                // with the selected rows: A, N or P.
                case "Accept":
                    this.UpdateCareMgmtDxTag(this.ugdRegisterMain.Selected, "A");
                    break;
                case "Not Accept":
                    this.UpdateCareMgmtDxTag(this.ugdRegisterMain.Selected, "N");
                    break;
                case "Propose":
                    this.UpdateCareMgmtDxTag(this.ugdRegisterMain.Selected, "P");
                    break;
                case "Add Tag":
                    this.AddCareMgmtDxTag(this.ugdRegisterMain.Selected);
                    break;
                default:
                    // A tool with a DataRow tag is a report entry. The DFN values of the selected
                    // rows are joined with character 28 between them, so rows with DFN 12 and 40
                    // give "12", char 28, "40". With no rows selected the string stays empty.
                    if (e.Tool.SharedProps.Tag != null)
                    {
                        DataRow dataRow = (DataRow)e.Tool.SharedProps.Tag;
                        string strPatients = string.Empty;
                        foreach (UltraGridRow ugr in this.ugdRegisterMain.Selected.Rows)
                        {
                            if (strPatients.Length > 0) strPatients += (char)28;
                            strPatients += iCareUtilities.UGCToStr(ugr, "DFN");
                        }
                        this.DisplayReport(strPatients, dataRow);
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces in-place editing of the BKMLOC cell with a lookup dialog; other columns edit as
        /// usual. Returns early when no cell is active or the cell has no UI element in the active
        /// scroll regions.
        /// </summary>
        private void ugdRegisterSpecificData_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            UltraGridCell cell = this.ugdRegisterMain.ActiveCell;
            if (cell == null) return;
            CellUIElement cellElement = (CellUIElement)cell.GetUIElement(this.ugdRegisterMain.ActiveRowScrollRegion, this.ugdRegisterMain.ActiveColScrollRegion);
            if (cellElement == null) return;

            int left = cellElement.RectInsideBorders.Location.X + this.ugdRegisterMain.Location.X;
            int top = cellElement.RectInsideBorders.Location.Y + this.ugdRegisterMain.Location.Y;
            int width = cellElement.RectInsideBorders.Width;
            int height = cellElement.RectInsideBorders.Height;

            if (cell.Column.Key == "BKMLOC")
            {
                // The register parameters are filtered to the row for the current register name
                // and this column code. The first row of the filtered copy supplies the lookup
                // table and its screen.
                DataTable dt = iCareDocumentManager.Current.RPMSDataTable("BQI GET VFILE DISPLAY^^R", "RegisterParams");
                string strRegisterName = this.cboRegisters.Text;
                dt.DefaultView.RowFilter = "VFILE_NAME = '" + strRegisterName + "' AND CODE = '" + cell.Column.Key + "'";
                DataTable dtReference = dt.DefaultView.ToTable();
                dtReference.TableName = "Register Params";

                DataRow dr = dtReference.Rows[0];
                string strTable = iCareUtilities.RowToValStr(dr, "TABLE");
                string strTableScreen = iCareUtilities.RowToValStr(dr, "TABLE_SCREEN");
                // The cell's current text goes to the lookup as its third argument.
                string strScreen = cell.Text;

                this.ExecuteLookup(strTable, strTableScreen, strScreen);

                // KeyValue holds the IEN picked in the lookup. Setting e.Cancel stops the grid
                // from opening its own editor.
                cell.Value = this.KeyValue;
                e.Cancel = true;
                return;
            }
        }
    }

    public partial class LabelLookup : UserControl
    {

        /// <summary>
        /// Shows DTableLookup modally with its clear button enabled, and acts only when the result
        /// is OK with exactly one row. The display text comes from LOOK_DISPLAY if the band has
        /// that column, otherwise from the band's second column (index 1). The IEN and that text
        /// are added as a list item, and the IEN becomes KeyValue. A cancelled dialog, or a result
        /// with zero or several rows, changes nothing.
        /// </summary>
        public void ExecuteLookup(string strTable, string strTableScreen, string strScreen)
        {
            DTableLookup dtl = new DTableLookup(strTableScreen, strTable, strScreen, false);
            dtl.EnableClearButton = true;
            if (dtl.ShowDialog() == DialogResult.OK)
            {
                ArrayList a = dtl.LookupResults;
                if (a.Count == 1)
                {
                    UltraGridRow ugr = (UltraGridRow)a[0];
                    if (ugr.Band.Columns.Exists("LOOK_DISPLAY"))
                    {
                        this.AddListItem(iCareUtilities.UGCToStr(ugr, "IEN"), iCareUtilities.UGCToStr(ugr, "LOOK_DISPLAY"));
                    }
                    else
                    {
                        this.AddListItem(iCareUtilities.UGCToStr(ugr, "IEN"), iCareUtilities.UGCToStr(ugr, ugr.Band.Columns[1].Key));
                    }
                    this.KeyValue = iCareUtilities.UGCToStr(ugr, "IEN");
                }
            }
        }

        #region Event Stuff

        public event LabelLookupValueEditedEventHandler Value_Edited
        {
            // Synchronized on an instance accessor locks on this instance, so add and remove calls
            // from different threads run one at a time.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.d += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.d -= value;
            }
        }
        /// <summary>
        /// Invokes the handler field only when it is non-null, so raising the event with nothing
        /// attached does nothing.
        /// </summary>
        protected virtual void OnValueEdited(LabelLookupValueEditedEventArgs e)
        {
            if (this.d != null)
            {
                this.d(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the value member column name from the DataSource to use as the return value.
        /// </summary>
        [DefaultValue(""), Category("Data")]
        public string ValueMember
        {
            get
            {
                return this.m_ValueMember;
            }

            // Setting this column does not re-run the KeyValue search; only later KeyValue
            // assignments compare against the new column.
            set
            {
                this.m_ValueMember = value;
            }
        }

        #region KeyValue_Changed Event Stuff

        public event LabelLookupKeyValueChangedEventHandler KeyValue_Changed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.f += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.f -= value;
            }
        }
        protected virtual void OnKeyValueChanged(LabelLookupKeyValueEventArgs e)
        {
            if (this.f != null)
            {
                this.f(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the internal identifier displayed for the current record
        /// </summary>
        public string KeyValue
        {
            get
            {
                return this.m_strKeyValue;
            }

            // Assigning the current value does nothing. A new value is stored first, and the bound
            // list is then scanned in order for the first row whose ValueMember column equals it.
            // That row becomes current, which moves the bound label text, and KeyValue_Changed
            // fires with a null old value passed as "". With keys "5" and "9" in the list, setting
            // "9" moves Position to 1. If no row matches, the value is still stored but Position
            // stays put and no event fires.
            set
            {
                string strOldValue = this.m_strKeyValue;
                if (this.m_strKeyValue != value)
                {
                    this.m_strKeyValue = value;

                    for (int i = 0; i < this.m_bs.List.Count; i++)
                    {
                        // The cast requires the binding source to list DataRowView items, as it
                        // does for a DataTable or DataView source.
                        DataRowView rowView = (DataRowView)this.m_bs.List[i]; //getting the bindingsource row
                        DataRow row = rowView.Row;
                        if (iCareUtilities.RowToValStr(row, this.ValueMember) == this.m_strKeyValue)
                        {
                            this.m_bs.Position = i;

                            if (strOldValue == null) strOldValue = "";
                            LabelLookupKeyValueEventArgs d = new LabelLookupKeyValueEventArgs(strOldValue, this.m_strKeyValue);

                            this.OnKeyValueChanged(d);
                            break;
                        }
                    }
                }
            }
        }

        [TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design"), Category("Data")]
        [DefaultValue(null)]
        public object DataSource
        {
            get
            {
                return this.m_bs.DataSource;
            }
            // Assigning the same source again is ignored. A null source clears the label bindings
            // before the source itself, and any other source is set and then rebound.
            set
            {
                if (this.m_bs.DataSource != value)
                {
                    if (value == null)
                    {
                        this.lblLabel.DataBindings.Clear();
                        this.m_bs.DataSource = value;
                        return;
                    }
                    this.m_bs.DataSource = value;
                    tryDataBinding();
                }
                return;
            }
        }

        /// <summary>
        /// Binds the label's Text to the source's second column (index 1) through the
        /// BindingSource, so the label follows Position changes made by KeyValue. Old bindings are
        /// cleared first because Windows Forms rejects a second binding of the same property. The
        /// cast requires the source to be a DataTable.
        /// </summary>
        private void tryDataBinding()
        {
            if (this.DataSource == null) return;
            if (this.lblLabel.DataBindings.Count != 0)
            {
                this.lblLabel.DataBindings.Clear();
            }
            this.lblLabel.DataBindings.Add("Text", this.m_bs, ((DataTable)this.DataSource).Columns[1].ColumnName);
        }

        /// <summary>
        /// Gets or sets the display member column name from the DataSource.
        /// </summary>
        [DefaultValue(""), Category("Data")]
        public string DisplayMember
        {
            get
            {
                return this.m_DisplayMember;
            }

            set
            {
                this.m_DisplayMember = value;
            }
        }
    }

    public partial class DPanelView
    {

        /// <summary>
        /// Adds one key and display pair to the ValueList already set on the register grid's BKMLOC
        /// column, so a cell holding that key can show its text.
        /// </summary>
        internal void AddListItem(string strKeyVal, string strDisplayVal)
        {
            ValueList bkm = (ValueList)this.ugdRegisterMain.Rows.Band.Columns["BKMLOC"].ValueList;
            bkm.ValueListItems.Add(strKeyVal, strDisplayVal);
        }


        /// <summary>
        /// Each value list is built only when the column exists and has none yet, so repeated
        /// layout runs add no second copy. A list is reused if the layout already holds one by
        /// that name.
        /// </summary>
        private void ugdDiagnosticTags_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ValueList valueList;
            ValueListItem vli;
            if (e.Layout.Bands[0].Columns.Exists("FLAG_INDICATOR"))
            {
                if (e.Layout.Bands[0].Columns["FLAG_INDICATOR"].ValueList == null)
                {
                    if (e.Layout.ValueLists.Exists("FLAG_INDICATOR"))
                    {
                        valueList = e.Layout.ValueLists["FLAG_INDICATOR"];
                    }
                    else
                    {
                        valueList = e.Layout.ValueLists.Add("FLAG_INDICATOR");
                        valueList.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;

                        // Only the value Y gets an item. It carries both text and picture, shown
                        // according to DisplayStyle.
                        vli = valueList.ValueListItems.Add("Y", "Yes");
                        vli.Appearance.Image = this.imageListPanelView.Images[30];
                        vli.Appearance.ImageVAlign = VAlign.Middle;
                    }

                    e.Layout.Bands[0].Columns["FLAG_INDICATOR"].ValueList = valueList;
                }
            }

            if (e.Layout.Bands[0].Columns.Exists("STATUS"))
            {
                if (e.Layout.Bands[0].Columns["STATUS"].ValueList == null)
                {
                    if (e.Layout.ValueLists.Exists("STATUS"))
                    {
                        valueList = e.Layout.ValueLists["STATUS"];
                    }
                    else
                    {
                        valueList = e.Layout.ValueLists.Add("STATUS");
                        // Status items use the CODE column as their data value and Column1 as
                        // their text, from the TagStatuses global table.
                        DataTable dtStatuses = iCareUtilities.RPMSGetGlobalTable("TagStatuses", false);
                        foreach (DataRow dataRow in dtStatuses.Rows)
                        {
                            vli = valueList.ValueListItems.Add(iCareUtilities.RowToValStr(dataRow, "CODE"), iCareUtilities.RowToValStr(dataRow, "Column1"));
                        }
                    }
                    e.Layout.Bands[0].Columns["STATUS"].ValueList = valueList;
                }
            }

            if (e.Layout.Bands[0].Columns.Exists("COMMENT"))
            {
                if (e.Layout.Bands[0].Columns["COMMENT"].ValueList == null)
                {
                    if (e.Layout.ValueLists.Exists("COMMENT"))
                    {
                        valueList = e.Layout.ValueLists["COMMENT"];
                    }
                    else
                    {
                        valueList = e.Layout.ValueLists.Add("COMMENT");
                        // Comment items are keyed by IEN rather than CODE, with Column1 as their
                        // text.
                        DataTable dtComments = iCareUtilities.RPMSGetGlobalTable("TagComments", false);
                        foreach (DataRow dataRow in dtComments.Rows)
                        {
                            vli = valueList.ValueListItems.Add(iCareUtilities.RowToValStr(dataRow, "IEN"), iCareUtilities.RowToValStr(dataRow, "Column1"));
                        }
                    }
                    e.Layout.Bands[0].Columns["COMMENT"].ValueList = valueList;
                }
            }
        }

        private void ultraToolbarsManager2_ToolClick(object sender, ToolClickEventArgs e)
        {

        }

        private void ugdDiagnosticTags_InitializeRow(object sender, InitializeRowEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the worker thread, and its argument must be a ProgressiveLoadBWStartArgs. If the
        /// sender is a BackgroundWorker, that worker is used; if the form calls this directly as
        /// sender, bw1 is used. With no connection info, the work is cancelled before any RPC runs.
        /// Otherwise progress 0 is reported first.
        /// </summary>
        private void bw1_DoWork_LoadTab(object sender, DoWorkEventArgs e)
        {
            ProgressiveLoadBWStartArgs pl = (ProgressiveLoadBWStartArgs)e.Argument;

            BMXNetConnectInfo ci = pl.BMXNetConnectInfo;
            string strRPCCallText = pl.RPCCallText;
            DataTable dtFinalResult = null;

            try
            {
                BackgroundWorker bw = null;

                if (sender.GetType() == typeof(BackgroundWorker))
                {
                    bw = sender as BackgroundWorker;
                }
                else if (sender.GetType() == typeof(DPanelView))
                {
                    bw = this.bw1;
                }

                if (ci == null)
                {
                    bw.CancelAsync();
                    e.Cancel = true;
                    return;
                }

                //notify that we are starting
                bw.ReportProgress(0);

                // Fields are joined with ^: owner, then panel IEN. Owner 17 and IEN 3 give "BQI
                // GET DFN LIST BY PANEL^17^3".
                string strGetDFNRPCCallText = "BQI GET DFN LIST BY PANEL^";
                strGetDFNRPCCallText += this.Panel.Owner.ToString() + "^";
                strGetDFNRPCCallText += this.Panel.PanelIEN.ToString();

                DataTable dt = this.DocManager.RPMSDataTable(strGetDFNRPCCallText, "DFN List", ci);

                // With no DFNs, the tab RPC runs once without a DFN list. If it is the
                // patient-list RPC and the panel has no list yet, the table becomes the panel's
                // PatientList keyed on DFN and the result stays null; otherwise the table is the
                // result.
                if (dt.Rows.Count == 0)
                {
                    DataTable dtInitialResult;

                    string rpc;
                    rpc = strRPCCallText;
                    dtInitialResult = this.DocManager.RPMSDataTable(rpc, "TableData", ci);

                    if (strRPCCallText.StartsWith("BQI GET PATIENT LIST BY DFN") && this.Panel.PatientList == null)
                    {
                        this.Panel.PatientList = dtInitialResult;
                        DataColumn c = this.Panel.PatientList.Columns["DFN"];
                        DataColumn[] k = { c };
                        this.Panel.PatientList.PrimaryKey = k;
                    }
                    else
                    {
                        dtFinalResult = dtInitialResult;
                    }
                }
                else
                {
                    // The batch size is one fiftieth of the row count, held between 5 and 100. For
                    // example, 120 rows give 2, raised to 5; 2,000 rows give 40; 10,000 rows give
                    // 200, cut to 100.
                    int top = dt.Rows.Count / 50;
                    if (top > 100) top = 100;
                    if (top < 5) top = 5;
                    int counter = 0;
                    string strDFNList = string.Empty;
                    //loop through each DFN and perform the RPC
                    for (int i = 1; i <= dt.Rows.Count; i++)
                    {
                        if (bw.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        counter++;
                        if (strDFNList == string.Empty)
                        {
                            strDFNList = iCareUtilities.RowToValStr(dt.Rows[i - 1], "DFN");
                        }
                        else
                        {
                            strDFNList += ((char)28) + iCareUtilities.RowToValStr(dt.Rows[i - 1], "DFN");
                        }

                        // A call is made when the batch is full or the last row is reached, so a
                        // short final batch is still sent. The DFN list is appended to the RPC
                        // text after a ^.
                        if (counter == top || i == dt.Rows.Count)
                        {
                            string rpc;
                            rpc = strRPCCallText;
                            rpc = rpc + "^" + strDFNList;

                            DataTable dtRow = this.DocManager.RPMSDataTable(rpc, "TabData", ci);

                            // The first batch's table becomes the result. ImportRow copies each
                            // row of later batches into that table.
                            if (dtFinalResult == null)
                            {
                                dtFinalResult = dtRow;
                            }
                            else
                            {
                                foreach (DataRow dr in dtRow.Rows)
                                {
                                    dtFinalResult.ImportRow(dr);
                                }
                            }

                            // Progress is the percentage of rows batched so far. With 300 rows and
                            // batches of 6, the first call reports 6 × 100 / 300 = 2.
                            // Convert.ToInt32 rounds to the nearest integer, so 7/300 gives 2.33
                            // and reports 2.
                            bw.ReportProgress(Convert.ToInt32((Convert.ToDouble(i) * 100.0) / Convert.ToDouble(dt.Rows.Count)));
                            counter = 0;
                            strDFNList = string.Empty;
                        }
                    }
                }

                //perform the final call to pass the important data to the next step
                e.Result = new ProgressiveLoadBWCompleteArgs(dtFinalResult, pl.ProcessingCompleteDelegate, pl.OrigDirtyFlagValue);
            }
            finally
            {
                // Runs on every exit, whether the work finished, was cancelled or threw. A
                // still-connected connection is closed and the manager's count drops by one, but
                // never below zero.
                if (ci != null && ci.Connected)
                {
                    ci.CloseConnection();

                    if (iCareDocumentManager.Current.CurrentConnectionCount > 0)
                    {
                        iCareDocumentManager.Current.CurrentConnectionCount = iCareDocumentManager.Current.CurrentConnectionCount - 1;
                    }
                }
            }
            return;
        }

        private void bw1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.uprgPanelView.Value = e.ProgressPercentage;

            string strTitle = "RPMS iCare - " + this.Panel.PanelName + " - Panel View";
            if (this.DocManager.ConnectInfo.DUZ != this.Panel.Owner.ToString()) strTitle += " (Shared)";
            if (!string.IsNullOrEmpty(this.ShareAccessLevel))
            {
                if (this.ShareAccessLevel == "R" || this.ShareAccessLevel == "I")
                {
                    strTitle += " (Read Only)";
                }
                else if (this.ShareAccessLevel == "RW")
                {
                    strTitle += " (Read/Write)";
                }
            }

            if (this.utcPanelView.ActiveTab != null)
            {
                strTitle += " - Loading " + this.utcPanelView.ActiveTab.Text + " Data... (" + e.ProgressPercentage.ToString() + "%)";
            }
            else
            {
                strTitle += " - Loading Data... (" + e.ProgressPercentage.ToString() + "%)";
            }

            this.Text = strTitle;
        }

        /// <summary>
        /// Cancelled is checked first because reading e.Result after a cancel throws
        /// InvalidOperationException. A cancel on the Patient List tab closes the form. On any
        /// other tab the bar resets, the Cancel panel becomes Restart, all tabs are enabled and the
        /// title is restored.
        /// </summary>
        private void bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                if (this.utcPanelView.ActiveTab.Key == "Patient List")
                {
                    this.Close();
                }
                else
                {
                    this.uprgPanelView.Value = 0;
                    this.ustsPanelView.Panels["Cancel"].Text = "Restart";
                    foreach (UltraTab utAllTabs in this.utcPanelView.Tabs)
                    {
                        utAllTabs.Enabled = true;
                    }
                    this.UpdateWindowTitle();
                }
            }
            else if (e.Error != null)
            {
                iCareDocumentManager.HandleUnhandledException(e.Error);
            }
            else
            {
                // On success the bar is set to 100 and the thread sleeps 200 ms before the title
                // is restored. The completion delegate then receives the merged table and the
                // original dirty flag.
                this.uprgPanelView.Value = 100;
                System.Threading.Thread.Sleep(200);
                this.UpdateWindowTitle();
                ProgressiveLoadBWCompleteArgs e1 = e.Result as ProgressiveLoadBWCompleteArgs;
                this.Invoke(e1.ProcessingCompleteDelegate, new object[] { e1.TargetDataTable, e1.OrigDirtyFlagValue });
            }
        }

        /// <summary>
        /// The panel's text sets the mode. "Cancel" asks for confirmation and then requests
        /// cancellation, which DoWork sees at its next row check. Any other text, such as Restart
        /// after a cancel, reruns the tab-change handler for the active tab to reload it, and the
        /// label returns to Cancel.
        /// </summary>
        private void ustsPanelView_ButtonClick(object sender, PanelEventArgs e)
        {
            if (e.Panel.Text == "Cancel")
            {
                DialogResult dr = MessageBox.Show("Are you sure you want to cancel loading this data?", "Cancel display of data?", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    this.bw1.CancelAsync();
                }
            }
            else
            {
                utcPanelView_SelectedTabChanged(this.utcPanelView.ActiveTab, new SelectedTabChangedEventArgs(this.utcPanelView.ActiveTab, null));
                this.ustsPanelView.Panels["Cancel"].Text = "Cancel";
            }
        }
    }
}
