/*
 * Shows the signed-in user's flags in a grid, with a view box, a toolbar and a status bar.
 * RefreshView loads every flag from the server into the form's own data set, and the view box only
 * changes the row filter of that table's default view, so switching views makes no server call.
 * The grid selection decides which toolbar actions are enabled and drives the Selected, Visible
 * and Total counts. Show and Clear send one update for each qualifying selected flag and leave the
 * regridding to iCareDocumentManager. Double-click or Open Patient opens the selected patients,
 * asking first about sensitive ones.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    /// <summary>
    /// The main window's Flags tab: every flag of the signed-in user, with Show and Clear. A flag
    /// change goes through iCareDocumentManager.RefreshSessionFlags, which also updates this grid.
    /// </summary>
    public class mdiAlerts : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private UltraToolbarsManager utbmAlerts;
        private UltraToolbarsDockArea _mdiAlerts_Toolbars_Dock_Area_Top;
        private ComboBox cboFlagView;
        private Label lblFlagHeader;
        private System.Windows.Forms.Panel pnlHeader;
        public UltraGrid ugdAlerts;
        private UltraStatusBar ustsAlerts;
        /// <summary>
        /// Holds at most one table, named Alerts, which is replaced on each RefreshView;
        /// ApplyFlagView and the grid work on its default view.
        /// </summary>
        private DataSet m_dsAlerts = new DataSet();

        public mdiAlerts()
        {
            InitializeComponent();
        }

        public UltraStatusBar FlagStatusBar
        {
            get { return ustsAlerts; }
        }

        private void InitializeComponent()
        {
            this.components = iCareUtilities.NewComponents(this);
            this.SuspendLayout();

            this.ugdAlerts = iCareUtilities.NewGrid("ugdAlerts");
            this.ugdAlerts.InitializeLayout += new InitializeLayoutEventHandler(ugdAlerts_InitializeLayout);
            this.ugdAlerts.AfterSelectChange += new AfterSelectChangeEventHandler(this.ugdAlerts_AfterSelectChange);
            this.ugdAlerts.AfterRowFilterChanged += new AfterRowFilterChangedEventHandler(this.ugdAlerts_AfterRowFilterChanged);
            this.ugdAlerts.DoubleClickRow += new DoubleClickRowEventHandler(this.ugdAlerts_DoubleClickRow);

            this.cboFlagView = new ComboBox();
            this.cboFlagView.Name = "cboFlagView";
            this.cboFlagView.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFlagView.Dock = DockStyle.Right;
            this.cboFlagView.Width = 160;
            DataTable dtView = new DataTable("FlagView");
            dtView.Columns.Add("CODE");
            dtView.Columns.Add("TEXT");
            dtView.Rows.Add("S", "Show Active Flags");
            dtView.Rows.Add("H", "Show Hidden Flags");
            dtView.Rows.Add("A", "Show All Flags");
            this.cboFlagView.DisplayMember = "TEXT";
            this.cboFlagView.ValueMember = "CODE";
            this.cboFlagView.DataSource = dtView;
            this.cboFlagView.SelectedIndexChanged += new EventHandler(this.cboFlagView_SelectedIndexChanged);

            this.lblFlagHeader = new Label();
            this.lblFlagHeader.Name = "lblFlagHeader";
            this.lblFlagHeader.Dock = DockStyle.Fill;
            this.lblFlagHeader.TextAlign = ContentAlignment.MiddleLeft;

            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Height = 26;
            this.pnlHeader.Controls.Add(this.lblFlagHeader);
            this.pnlHeader.Controls.Add(this.cboFlagView);

            this.utbmAlerts = iCareUtilities.NewToolbarsManager(this.components, this, null);
            this.utbmAlerts.Tools.AddRange(new ToolBase[] { iCareUtilities.NewButtonTool("Show", "Show"), iCareUtilities.NewButtonTool("Clear", "Clear"),
                iCareUtilities.NewButtonTool("Open Patient", "Open Patient"), iCareUtilities.NewButtonTool("Refresh", "Refresh") });
            UltraToolbar utbAlerts = new UltraToolbar("utbAlerts");
            this.utbmAlerts.Toolbars.AddRange(new UltraToolbar[] { utbAlerts });
            iCareUtilities.AddToolKeys(utbAlerts.Tools, "Show", "Clear", "Open Patient", "Refresh");
            this.utbmAlerts.ToolClick += new ToolClickEventHandler(this.utbmAlerts_ToolClick);
            this._mdiAlerts_Toolbars_Dock_Area_Top = iCareUtilities.NewDockArea("_mdiAlerts_Toolbars_Dock_Area_Top", this.utbmAlerts);

            this.ustsAlerts = new UltraStatusBar();
            this.ustsAlerts.Name = "ustsAlerts";
            this.ustsAlerts.Dock = DockStyle.Bottom;
            this.ustsAlerts.Panels.AddRange(new UltraStatusPanel[] { iCareUtilities.NewStatusPanel("Spring", PanelSizingMode.Spring),
                iCareUtilities.NewStatusPanel("Selected", PanelSizingMode.Automatic), iCareUtilities.NewStatusPanel("Visible", PanelSizingMode.Automatic),
                iCareUtilities.NewStatusPanel("Total", PanelSizingMode.Automatic) });

            this.Controls.Add(this.ugdAlerts);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.ustsAlerts);
            this.Controls.Add(this._mdiAlerts_Toolbars_Dock_Area_Top);
            this.ClientSize = new Size(900, 600);
            this.Name = "mdiAlerts";
            this.Text = "Flags";
            this.FormClosing += new FormClosingEventHandler(this.mdiAlerts_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reloads the user's flags (all of them; the view box filters shown, hidden or all).
        /// </summary>
        public void RefreshView()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataTable dtFlags = iCareDocumentManager.Current.RPMSDataTable("BQI GET FLAGS^A", "Alerts");
                if (m_dsAlerts.Tables.IndexOf("Alerts") != -1)
                {
                    // A DataSet cannot hold two tables with the same name, so the old Alerts table
                    // is removed before the new one is added.
                    m_dsAlerts.Tables.Remove("Alerts");
                }
                // A copy is stored so the form owns the table it filters and binds, separate from
                // the table the document manager returned.
                m_dsAlerts.Tables.Add(dtFlags.Copy());
                // The filter is applied before binding, so the grid first shows only the rows of
                // the chosen view.
                ApplyFlagView(m_dsAlerts, this.cboFlagView);
                this.ugdAlerts.DataSource = m_dsAlerts.Tables["Alerts"].DefaultView;
                // The AGE comparers are set after binding, because the band's columns come from
                // the bound table; when the reply has no AGE column, they are left out.
                if (this.ugdAlerts.DisplayLayout.Bands[0].Columns.Exists("AGE"))
                {
                    this.ugdAlerts.DisplayLayout.Bands[0].Columns["AGE"].SortComparer = new AgeSortComparer();
                    this.ugdAlerts.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer = new AgeFilterComparer();
                }
                iCareUtilities.SetUGDisplayFormats(this.ugdAlerts);
                this.ugdAlerts.Selected.Rows.Clear();
                // When there are rows, the first one is made active, selected and the pivot for
                // Shift-click range selection, so the action and count updates below see a
                // selection; an empty grid keeps none.
                if (this.ugdAlerts.Rows.Count > 0)
                {
                    this.ugdAlerts.Rows[0].Activate();
                    this.ugdAlerts.Rows[0].Selected = true;
                    ((ISelectionManager)this.ugdAlerts).SetPivotItem(this.ugdAlerts.Rows[0], false);
                }
                DateTime dtLastRun = iCareUtilities.GetFlagLastRunDT();
                this.lblFlagHeader.Text = "Flag data current as of: "
                    + (dtLastRun == DateTime.MinValue ? "{Not Available}" : dtLastRun.ToString(iCareUtilities.DateTimeDispFormat()));
                iCareUtilities.EnableFlagActions(this.ugdAlerts, this.utbmAlerts);
                iCareUtilities.UpdateStatusBarRowCounts(this.ugdAlerts, this.ustsAlerts);
            }
            finally
            {
                // The wait cursor is reset even when the server call or the binding throws.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the data set's flags of the view box's value (S active, H hidden, A all); the panel
        /// window's Flags tab uses it too.
        /// </summary>
        internal static void ApplyFlagView(DataSet dsAlerts, ComboBox cboFlagView)
        {
            // Does nothing before the first RefreshView has added the table, or while the view box
            // has no selected value.
            if (dsAlerts.Tables.IndexOf("Alerts") == -1 || cboFlagView.SelectedValue == null)
            {
                return;
            }
            string strView = cboFlagView.SelectedValue.ToString();
            // For S the filter is FLAG_STATUS='S' and for H it is FLAG_STATUS='H'; A clears the
            // filter so every row shows.
            dsAlerts.Tables["Alerts"].DefaultView.RowFilter = (strView == "A") ? string.Empty : "FLAG_STATUS='" + strView + "'";
        }

        /// <summary>
        /// The flag grid's layout, also of the panel window's Flags tab: the IDs hidden, captions,
        /// the codes shown as words, newest first.
        /// </summary>
        internal static void ugdAlerts_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Each column is touched only if the reply has it, so a missing column is skipped
            // rather than throwing.
            UltraGridBand band = e.Layout.Bands[0];
            foreach (string strCol in new string[] { "FLAG_DEF_IEN", "FLAG_IEN", "DFN", "SENS_FLAG" })
            {
                if (band.Columns.Exists(strCol)) band.Columns[strCol].Hidden = true;
            }
            string[,] captions = { { "FLAG_DATE", "Flag Date" }, { "PATIENT_NAME", "Patient Name" }, { "HRN", "HRN" }, { "AGE", "Age" },
                { "FLAG_DESC", "Flag Description" }, { "FLAG_STATUS", "Status" }, { "FLAG_ACTION", "Action" } };
            for (int i = 0; i < captions.GetLength(0); i++)
            {
                if (band.Columns.Exists(captions[i, 0])) band.Columns[captions[i, 0]].Header.Caption = captions[i, 1];
            }
            if (band.Columns.Exists("FLAG_STATUS"))
            {
                // The value lists keep the S and H codes in the data and change only what the
                // cells display.
                ValueList vlStatus = new ValueList();
                vlStatus.ValueListItems.Add("S", "Active");
                vlStatus.ValueListItems.Add("H", "Hidden");
                band.Columns["FLAG_STATUS"].ValueList = vlStatus;
            }
            if (band.Columns.Exists("FLAG_ACTION"))
            {
                ValueList vlAction = new ValueList();
                vlAction.ValueListItems.Add("S", "Show");
                vlAction.ValueListItems.Add("H", "Hide");
                band.Columns["FLAG_ACTION"].ValueList = vlAction;
            }
            if (band.Columns.Exists("FLAG_DATE"))
            {
                // The second argument sorts descending.
                band.SortedColumns.Add("FLAG_DATE", true);
            }
        }

        private void cboFlagView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the local row filter changes, so the counts are recomputed but no server call
            // is made.
            ApplyFlagView(m_dsAlerts, this.cboFlagView);
            iCareUtilities.UpdateStatusBarRowCounts(this.ugdAlerts, this.ustsAlerts);
        }

        private void ugdAlerts_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            iCareUtilities.EnableFlagActions(this.ugdAlerts, this.utbmAlerts);
            iCareUtilities.UpdateStatusBarRowCounts(this.ugdAlerts, this.ustsAlerts);
        }

        private void ugdAlerts_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            iCareUtilities.AfterRowFilterChanged_Common(this.ugdAlerts, this.ustsAlerts);
        }

        private void ugdAlerts_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            OpenSelectedPatients();
        }

        private void utbmAlerts_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Show":
                case "Clear":
                    // Show and Clear share one handler, which receives the tool key itself.
                    ActUponSelectedFlags(e.Tool.Key);
                    break;
                case "Open Patient":
                    OpenSelectedPatients();
                    break;
                case "Refresh":
                    RefreshView();
                    break;
            }
        }

        /// <summary>
        /// Shows or hides each selected flag whose pending action matches (Clear hides, Show
        /// shows); RefreshSessionFlags then updates this grid and every other open flag list.
        /// </summary>
        private void ActUponSelectedFlags(string strAction)
        {
            // Clear acts only on rows whose FLAG_ACTION is H, and Show only on rows whose
            // FLAG_ACTION is S. A selected row with the other code, for example an S row under
            // Clear, is skipped without a message.
            string strWanted = (strAction == "Clear") ? "H" : "S";
            // The selected rows' DataRows are collected first, because RefreshSessionFlags changes
            // this grid while the loop runs.
            DataRow[] rows = new DataRow[this.ugdAlerts.Selected.Rows.Count];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = ((DataRowView)this.ugdAlerts.Selected.Rows[i].ListObject).Row;
            }
            foreach (DataRow dr in rows)
            {
                if (iCareUtilities.RowToValStr(dr, "FLAG_ACTION") != strWanted)
                {
                    continue;
                }
                string strDefIEN = iCareUtilities.RowToValStr(dr, "FLAG_DEF_IEN");
                string strFlagIEN = iCareUtilities.RowToValStr(dr, "FLAG_IEN");
                string strDFN = iCareUtilities.RowToValStr(dr, "DFN");
                DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable("BQI UPDATE FLAGS^" + strDefIEN + "^" + strFlagIEN + "^" + strDFN + "^" + strWanted, "FlagAction");
                // The other lists are updated only when the reply's first row has RESULT 1; any
                // other reply, or an empty one, leaves that flag as it is shown.
                if (dtResult.Rows.Count > 0 && iCareUtilities.RowToValInt(dtResult.Rows[0], "RESULT") == 1)
                {
                    // RefreshSessionFlags is passed the tool key (Clear or Show), not the H or S
                    // code.
                    iCareDocumentManager.Current.RefreshSessionFlags(strDefIEN, strFlagIEN, strDFN, strAction);
                }
            }
            // The actions and counts are updated once, after all flags, for whatever selection is
            // left after the refreshes.
            iCareUtilities.EnableFlagActions(this.ugdAlerts, this.utbmAlerts);
            iCareUtilities.UpdateStatusBarRowCounts(this.ugdAlerts, this.ustsAlerts);
        }

        private void OpenSelectedPatients()
        {
            foreach (UltraGridRow row in this.ugdAlerts.Selected.Rows)
            {
                int iDFN = iCareUtilities.UGCToInt(row, "DFN");
                // The sensitive-patient check runs only for a row marked SENS_FLAG Y whose patient
                // is not already open. When the check returns false, that patient is skipped and
                // the loop moves to the next row. The && order keeps the lookup and the check from
                // running for other rows.
                if (iCareUtilities.UGCToStr(row, "SENS_FLAG") == "Y"
                    && iCareDocumentManager.Current.GetPatientViewByDFN(iDFN) == null
                    && !iCareUtilities.SensitivePatientCheck(iDFN, iCareUtilities.UGCToStr(row, "PATIENT_NAME"), iCareUtilities.UGCToStr(row, "HRN")))
                {
                    continue;
                }
                iCareDocumentManager.DiCareMain.OpenPatient(iDFN);
            }
        }

        private void mdiAlerts_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Flags tab stays for the whole session; other code looks it up by its key.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
    }
}
