using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    public partial class DPanelView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the view for an open panel and registers it with the document manager. The
        /// view becomes an MDI child when the main window is an MDI container. With bInitForm the
        /// tabs, menus and patient list are loaded at once; the caller shows the form.
        /// </summary>
        public DPanelView(iCareDocumentManager docMgr, PnlDocument docPnl, bool bInitForm)
        {
            InitializeComponent();
            DocManager = docMgr;
            Panel = docPnl;
            if (iCareDocumentManager.DiCareMain != null && iCareDocumentManager.DiCareMain.IsMdiContainer)
            {
                this.MdiParent = iCareDocumentManager.DiCareMain;
                // Binding positions of its own: a child shares the main window's, so every view's box on the one cached view table would move together.
                this.BindingContext = new BindingContext();
            }
            DocManager.RegisterDPanelView(this, Panel);
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (bInitForm) InitializeForm();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Binds the panel's patient list to the Patient List grid. A panel without a list (new,
        /// or cleared by a refresh) has it loaded from the server first. Removed patients
        /// (HIDE_MANUAL = 'R') stay hidden.
        /// </summary>
        private void RefreshViewDisplay()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (Panel.PatientList == null)
                {
                    Panel.LoadPatients();
                }
                if (ugdPatients.DataSource != Panel.PatientList.DefaultView)
                {
                    BindPatientList();
                }
                iCareUtilities.UpdateStatusBarRowCounts(ugdPatients, ustsPanelView);
                lblTotalPatients.Text = "Total Patients = " + ugdPatients.Rows.Count.ToString(iCareUtilities.IntegerDispFormat());
                Panel.TotalPatients = ugdPatients.Rows.Count;
                UpdateWindowTitle();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The IEN the last BKMLOC lookup chose.
        /// </summary>
        private string KeyValue;

        /// <summary>
        /// The BKMLOC lookup of the register grid: LabelLookup's lookup dialog, its chosen row
        /// added to the BKMLOC value list and kept as KeyValue (the cell's value when none is chosen).
        /// </summary>
        private void ExecuteLookup(string strTable, string strTableScreen, string strScreen)
        {
            LabelLookup llBkmLoc = new LabelLookup(null, null);
            DataTable dtBkmLoc = new DataTable("BKMLOC");
            dtBkmLoc.Columns.Add("IEN");
            dtBkmLoc.Columns.Add("LOOK_DISPLAY");
            llBkmLoc.ValueMember = "IEN";
            llBkmLoc.DisplayMember = "LOOK_DISPLAY";
            llBkmLoc.DataSource = dtBkmLoc;
            llBkmLoc.ExecuteLookup(strTable, strTableScreen, strScreen);
            foreach (DataRow drBkmLoc in dtBkmLoc.Rows) this.AddListItem(drBkmLoc[0].ToString(), drBkmLoc[1].ToString());
            // Cancel, or OK with no match, keeps the cell's value.
            KeyValue = llBkmLoc.KeyValue ?? this.ugdRegisterMain.ActiveCell.Value as string;
        }

        /// <summary>
        /// Shows the menu and toolbar commands that apply to the active tab. The flags follow the
        /// tab order of the callers: patient list, flags, national measures, reminders, my
        /// measures, registers and diagnostic tags each have their own; the rest cover printing,
        /// grid tools, patient rows, glossary, refresh and reset.
        /// </summary>
        private void UpdateTabRelatedMenuOptions(bool bPrint, bool bPatient, bool bFlags, bool bGPRA, bool bToolsTable, bool bReminders,
            bool bMyMeasures, bool bRegisters, bool bDxTags, bool bPatientRows, bool bGlossary, bool bRefresh, bool bResetView)
        {
            SetToolState(bPrint, false, "Print", "Print Preview", "Page Setup");
            SetToolState(bPatient, true, "Patient");
            SetToolState(bFlags, true, "Flags");
            SetToolState(bGPRA, true, "Natl Measures");
            SetToolState(bToolsTable, true, "GridSearch", "GridExcelExport", "GridPrint", "GridCopy", "Select All", "Deselect All");
            SetToolState(bReminders, true, "Reminders");
            SetToolState(bMyMeasures, true, "My Measures");
            SetToolState(bRegisters, true, "Registers");
            SetToolState(bDxTags, true, "Diagnostic Tags", "Activity");
            SetToolState(bPatientRows, true, "Copy Patient(s)", "Mail Merge");
            SetToolState(bGlossary, true, "Glossary");
            SetToolState(bRefresh, true, "Refresh Tab");
            SetToolState(bResetView, true, "Reset View");

            // The tag actions are shared with the register menu. There they follow the register
            // toolbar, which cboRegisters sets from the chosen register.
            foreach (string strTool in new string[] { "Accept", "Not Accept", "Propose", "Add Tag" })
            {
                bool bShow = bDxTags || (bRegisters && this.utbmRegisterMain.Tools[strTool].SharedProps.Visible);
                SetToolState(bShow, true, strTool);
            }
        }

        private void SetToolState(bool bOn, bool bAlsoVisible, params string[] strTools)
        {
            foreach (string strTool in strTools)
            {
                this.utbmPanelView.Tools[strTool].SharedProps.Enabled = bOn;
                if (bAlsoVisible) this.utbmPanelView.Tools[strTool].SharedProps.Visible = bOn;
            }
        }

        /// <summary>
        /// While a tab loads on bw1, the other tabs are locked and the status bar offers Cancel;
        /// when the load completes everything is unlocked again. Register loads also lock the
        /// register picker and the register tabs.
        /// </summary>
        private void SetControlStatusDuringLoad(bool bLoading, string strTab)
        {
            string strTabKey = (strTab == "RegisterReminders") ? "Registers" : strTab;
            foreach (UltraTab utTab in this.utcPanelView.Tabs)
            {
                utTab.Enabled = !bLoading || utTab.Key == strTabKey;
            }
            if (strTabKey == "Registers")
            {
                this.cboRegisters.Enabled = !bLoading;
                this.utcRegister.Enabled = !bLoading;
            }
            this.uprgPanelView.Value = 0;
            this.ustsPanelView.Panels["Cancel"].Text = bLoading ? "Cancel" : string.Empty;
            if (!bLoading)
            {
                this.UpdateWindowTitle();
            }
        }

        /// <summary>
        /// Sets the window title from the panel name, noting a panel owned by another user and
        /// the share access level.
        /// </summary>
        private void UpdateWindowTitle()
        {
            string strTitle = "RPMS iCare - " + this.Panel.PanelName + " - Panel View";
            if (this.DocManager.ConnectInfo.DUZ != this.Panel.Owner.ToString()) strTitle += " (Shared)";
            if (this.ShareAccessLevel == "R" || this.ShareAccessLevel == "I")
            {
                strTitle += " (Read Only)";
            }
            else if (this.ShareAccessLevel == "RW")
            {
                strTitle += " (Read/Write)";
            }
            this.Text = strTitle;
        }

        /// <summary>
        /// Opens the help topic for the active tab.
        /// </summary>
        private void ShowPanelViewHelp()
        {
            string strTopic;
            switch (this.utcPanelView.SelectedTab == null ? string.Empty : this.utcPanelView.SelectedTab.Key)
            {
                case "Alerts": strTopic = "Flags_Tab.htm"; break;
                case "GPRA": strTopic = "Natl_Measures_Tab.htm"; break;
                case "GPRA Agg": strTopic = "Natl_Measures_Aggregated_Tab.htm"; break;
                case "Reminders": strTopic = "Reminders_Tab.htm"; break;
                case "Reminders Agg": strTopic = "Reminders_Aggregated_Tab.htm"; break;
                case "My Measures": strTopic = "My_Measures_Tab.htm"; break;
                case "Diagnostic Tags": strTopic = "Diagnostic_Tags_Tab.htm"; break;
                case "Registers": strTopic = "Registers_Tab.htm"; break;
                default: strTopic = "Patient_List_Tab.htm"; break;
            }
            Help.ShowHelp(this, this.helpProviderPanelView.HelpNamespace, strTopic);
        }

        /// <summary>
        /// Before the Patient menu opens from a right-click on the patient grid, an unselected row
        /// under the pointer becomes the only selection. The row commands are enabled only when
        /// rows are selected; tools hidden by the share level stay as they are.
        /// </summary>
        private void Patients_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            SelectRowUnderCursor(e.SourceControl as UltraGrid);
            bool bRows = this.ugdPatients.Selected.Rows.Count > 0;
            foreach (string strTool in new string[] { "Open Patient", "Remove Patient", "Cut Patient(s)" })
            {
                if (this.utbmPanelView.Tools[strTool].SharedProps.Visible)
                {
                    this.utbmPanelView.Tools[strTool].SharedProps.Enabled = bRows;
                }
            }
        }

        /// <summary>
        /// Before the Flags menu opens from a right-click on the flag grid, an unselected row
        /// under the pointer becomes the only selection; Show and Clear then follow the selected
        /// flags.
        /// </summary>
        private void Flags_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            SelectRowUnderCursor(e.SourceControl as UltraGrid);
            iCareUtilities.EnableFlagActions(this.ugdAlerts, this.utbmAlerts);
        }

        /// <summary>
        /// A pick in the Flags tab's view box shows the flags of that view at once, as Refresh Tab does.
        /// </summary>
        private void cboFlagView_SelectedIndexChanged(object sender, EventArgs e)
        {
            mdiAlerts.ApplyFlagView(m_dsPanelView, this.cboFlagView);
            ((LabelTool)this.utbmAlerts.Toolbars["utbAlertsTools"].Tools["Total Flags"]).SharedProps.Caption = "Total Flags: " + this.ugdAlerts.Rows.Count.ToString(iCareUtilities.IntegerDispFormat());
            iCareUtilities.UpdateStatusBarRowCounts(this.ugdAlerts, this.ustsPanelView);
        }

        private void SelectRowUnderCursor(UltraGrid ugd)
        {
            if (ugd == null) return;
            UIElement uieCtrl = ugd.DisplayLayout.UIElement.ElementFromPoint(ugd.PointToClient(Cursor.Position));
            if (uieCtrl == null) return;
            UltraGridRow ultGRow = (UltraGridRow)uieCtrl.GetContext(typeof(UltraGridRow), true);
            if (ultGRow != null && !ultGRow.Selected)
            {
                ugd.Selected.Rows.Clear();
                ugd.ActiveRow = ultGRow;
                ultGRow.Selected = true;
                ((ISelectionManager)ugd).SetPivotItem(ultGRow, false);
            }
        }
    }
}
