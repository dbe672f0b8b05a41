using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    public partial class DPanelView
    {
        #region Fields
        private System.ComponentModel.IContainer components;
        private iCareDocumentManager m_DocManager;
        private PnlDocument m_PnlDocument;
        private string m_ShareAccessLevel = string.Empty;
        private bool m_bAsyncRepopOnExit = false;
        private bool m_bAsyncRepopKeepManual = false;
        private bool m_bTabChangeProcessing = false;
        private DataSet m_dsPanelView = new DataSet();
        private DPanelSearch m_PnlSearch = new DPanelSearch();
        private object lockOpenPanel = new object();
        private DMsgBox dmb;
        private string strCurrentToolTipValue = string.Empty;
        private string strToolTipMsg = string.Empty;
        private string strToolTipTitle = string.Empty;

        private BackgroundWorker bw1;
        private ImageList imageListPanelView;
        private ImageList imageListAlerts;
        private HelpProvider helpProviderPanelView;
        private PageSetupDialog pageSetupDialog1;
        private ToolTip ttpPanelView;
        internal UltraToolbarsManager utbmPanelView;
        private UltraToolbarsManager utbmPatientList;
        private UltraToolbarsManager utbmAlerts;
        private UltraToolbarsManager utbmRegisterMain;
        private UltraToolbarsManager utbmRegisterReminders;
        private UltraToolbarsDockArea _DPanelView_Toolbars_Dock_Area_Top;
        private UltraStatusBar ustsPanelView;
        private UltraProgressBar uprgPanelView;
        private UltraTabControl utcPanelView;
        private UltraTabControl utcRegister;
        private UltraGrid ugdPatients;
        internal UltraGrid ugdAlerts;
        private UltraGrid ugdGPRA;
        private UltraGrid ugdGPRAAgg;
        private UltraGrid ugdReminders;
        private UltraGrid ugdRemindersAgg;
        private UltraGrid ugdMyMeasures;
        private UltraGrid ugdDiagnosticTags;
        private UltraGrid ugdRegisterMain;
        private UltraGrid ugdRegisterReminders;
        private ultraGridToolbar ugdtPatients;
        private ultraGridToolbar ugdtAlerts;
        private ultraGridToolbar ugdtGPRA;
        private ultraGridToolbar ugdtGPRAAgg;
        private ultraGridToolbar ugdtReminders;
        private ultraGridToolbar ugdtRemindersAgg;
        private ultraGridToolbar ugdtMyMeasures;
        private ultraGridToolbar ugdtDiagnosticTags;
        private ultraGridToolbar ugdtRegisterMain;
        private ultraGridToolbar ugdtRegisterReminders;
        private ComboBox cboFlagView;
        private ComboBox cboRegisters;
        private Label lblTotalPatients;
        private Label lblFlagHeader;
        private Label lblGPRAHeader;
        private Label lblGPRAAggHeader;
        private UltraLabel ulblRemindersHeader;
        private UltraLabel ulblRemindersAggHeader;
        private UltraLabel ulblDiagnosticTagsHeader;
        private UltraLabel ulblRegisterRemindersHeader;
        private iCareControlLibrary1.TabFormattedTextBox tftFlags;
        private iCareControlLibrary1.TabFormattedTextBox tftNatlMeasures;
        private iCareControlLibrary1.TabFormattedTextBox tftNatlAgg;
        private iCareControlLibrary1.TabFormattedTextBox tftReminders;
        private iCareControlLibrary1.TabFormattedTextBox tftRemindersAgg;
        private iCareControlLibrary1.TabFormattedTextBox tftDiagTags;
        private iCareControlLibrary1.TabFormattedTextBox tftCareMgmt;
        private iCareControlLibrary1.TabFormattedTextBox tftCareMgmtReminders;
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            this.bw1 = new BackgroundWorker();
            this.bw1.WorkerReportsProgress = true;
            this.bw1.WorkerSupportsCancellation = true;
            this.bw1.DoWork += new DoWorkEventHandler(this.bw1_DoWork_LoadTab);
            this.bw1.ProgressChanged += new ProgressChangedEventHandler(this.bw1_ProgressChanged);
            this.bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bw1_RunWorkerCompleted);

            // Images are blank placeholders; the code reads index 0, 30 and 34 and the keys below.
            this.imageListPanelView = NewImageList(35);
            this.imageListPanelView.Images.SetKeyName(1, "envelope.bmp");
            this.imageListPanelView.Images.SetKeyName(2, "radar2.gif");
            this.imageListAlerts = NewImageList(6);
            this.helpProviderPanelView = new HelpProvider();
            this.helpProviderPanelView.HelpNamespace = "iCare_Population_Management_GUI.chm";
            this.pageSetupDialog1 = new PageSetupDialog();
            this.ttpPanelView = new ToolTip(this.components);

            #region Grids and grid toolbars
            this.ugdPatients = iCareUtilities.NewGrid("ugdPatients");
            this.ugdAlerts = iCareUtilities.NewGrid("ugdAlerts");
            this.ugdGPRA = iCareUtilities.NewGrid("ugdGPRA");
            this.ugdGPRAAgg = iCareUtilities.NewGrid("ugdGPRAAgg");
            this.ugdReminders = iCareUtilities.NewGrid("ugdReminders");
            this.ugdRemindersAgg = iCareUtilities.NewGrid("ugdRemindersAgg");
            this.ugdMyMeasures = iCareUtilities.NewGrid("ugdMyMeasures");
            this.ugdDiagnosticTags = iCareUtilities.NewGrid("ugdDiagnosticTags");
            this.ugdRegisterMain = iCareUtilities.NewGrid("ugdRegisterMain");
            this.ugdRegisterReminders = iCareUtilities.NewGrid("ugdRegisterReminders");
            this.ugdRegisterMain.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            this.ugdRegisterMain.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;

            this.ugdAlerts.InitializeLayout += new InitializeLayoutEventHandler(mdiAlerts.ugdAlerts_InitializeLayout);
            this.ugdDiagnosticTags.InitializeLayout += new InitializeLayoutEventHandler(this.ugdDiagnosticTags_InitializeLayout);
            this.ugdDiagnosticTags.InitializeRow += new InitializeRowEventHandler(this.ugdDiagnosticTags_InitializeRow);
            this.ugdRemindersAgg.InitializeRow += new InitializeRowEventHandler(this.ugdRemindersAgg_InitializeRow);
            this.ugdReminders.BeforeRowFilterDropDown += new BeforeRowFilterDropDownEventHandler(this.ugdReminders_BeforeRowFilterDropDown);
            this.ugdReminders.BeforeCustomRowFilterDialog += new BeforeCustomRowFilterDialogEventHandler(this.ugdReminders_BeforeCustomRowFilterDialog);
            this.ugdRegisterMain.BeforeEnterEditMode += new CancelEventHandler(this.ugdRegisterSpecificData_BeforeEnterEditMode);
            foreach (UltraGrid ugd in new UltraGrid[] { this.ugdPatients, this.ugdAlerts, this.ugdGPRA, this.ugdGPRAAgg, this.ugdReminders,
                this.ugdRemindersAgg, this.ugdMyMeasures, this.ugdDiagnosticTags, this.ugdRegisterMain, this.ugdRegisterReminders })
            {
                WireGrid(ugd);
            }

            this.ugdtPatients = iCareUtilities.NewGridToolbar("ugdtPatients", this.ugdPatients, 100);
            this.ugdtAlerts = iCareUtilities.NewGridToolbar("ugdtAlerts", this.ugdAlerts, 100);
            this.ugdtGPRA = iCareUtilities.NewGridToolbar("ugdtGPRA", this.ugdGPRA, 100);
            this.ugdtGPRAAgg = iCareUtilities.NewGridToolbar("ugdtGPRAAgg", this.ugdGPRAAgg, 100);
            this.ugdtReminders = iCareUtilities.NewGridToolbar("ugdtReminders", this.ugdReminders, 100);
            this.ugdtRemindersAgg = iCareUtilities.NewGridToolbar("ugdtRemindersAgg", this.ugdRemindersAgg, 100);
            this.ugdtMyMeasures = iCareUtilities.NewGridToolbar("ugdtMyMeasures", this.ugdMyMeasures, 100);
            this.ugdtDiagnosticTags = iCareUtilities.NewGridToolbar("ugdtDiagnosticTags", this.ugdDiagnosticTags, 100);
            this.ugdtRegisterMain = iCareUtilities.NewGridToolbar("ugdtRegisterMain", this.ugdRegisterMain, 100);
            this.ugdtRegisterReminders = iCareUtilities.NewGridToolbar("ugdtRegisterReminders", this.ugdRegisterReminders, 100);
            #endregion

            #region Labels, combos and text boxes
            this.lblTotalPatients = NewLabel("lblTotalPatients", DockStyle.Fill);
            this.lblFlagHeader = NewLabel("lblFlagHeader", DockStyle.Left);
            this.lblGPRAHeader = NewLabel("lblGPRAHeader", DockStyle.Left);
            this.lblGPRAAggHeader = NewLabel("lblGPRAAggHeader", DockStyle.Left);
            this.ulblRemindersHeader = iCareUtilities.NewUltraLabel("ulblRemindersHeader");
            this.ulblRemindersAggHeader = iCareUtilities.NewUltraLabel("ulblRemindersAggHeader");
            this.ulblDiagnosticTagsHeader = iCareUtilities.NewUltraLabel("ulblDiagnosticTagsHeader");
            this.ulblRegisterRemindersHeader = iCareUtilities.NewUltraLabel("ulblRegisterRemindersHeader");
            this.tftFlags = iCareUtilities.NewTabText("tftFlags");
            this.tftNatlMeasures = iCareUtilities.NewTabText("tftNatlMeasures");
            this.tftNatlAgg = iCareUtilities.NewTabText("tftNatlAgg");
            this.tftReminders = iCareUtilities.NewTabText("tftReminders");
            this.tftRemindersAgg = iCareUtilities.NewTabText("tftRemindersAgg");
            this.tftDiagTags = iCareUtilities.NewTabText("tftDiagTags");
            this.tftCareMgmt = iCareUtilities.NewTabText("tftCareMgmt");
            this.tftCareMgmtReminders = iCareUtilities.NewTabText("tftCareMgmtReminders");

            this.cboFlagView = new ComboBox();
            this.cboFlagView.Name = "cboFlagView";
            this.cboFlagView.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFlagView.Dock = DockStyle.Left;
            this.cboFlagView.Width = 160;
            this.cboFlagView.SelectedIndexChanged += new EventHandler(this.cboFlagView_SelectedIndexChanged);
            this.cboRegisters = new ComboBox();
            this.cboRegisters.Name = "cboRegisters";
            this.cboRegisters.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboRegisters.Dock = DockStyle.Left;
            this.cboRegisters.Width = 250;
            this.cboRegisters.SelectedIndexChanged += new EventHandler(this.cboRegisters_SelectedIndexChanged);
            #endregion

            #region Panel view menu and toolbar
            this.utbmPanelView = iCareUtilities.NewToolbarsManager(this.components, this, this.imageListPanelView);
            this.utbmPanelView.Tools.AddRange(new ToolBase[] {
                iCareUtilities.NewPopupTool("File", "File"), iCareUtilities.NewPopupTool("Panel", "Panel"), iCareUtilities.NewPopupTool("Patient", "Patient"), iCareUtilities.NewPopupTool("View", "View"), iCareUtilities.NewPopupTool("Tools", "Tools"), iCareUtilities.NewPopupTool("Help", "Help"),
                iCareUtilities.NewPopupTool("Flags", "Flags"), iCareUtilities.NewPopupTool("Natl Measures", "Natl Measures"), iCareUtilities.NewPopupTool("Reminders", "Reminders"), iCareUtilities.NewPopupTool("My Measures", "My Measures"), iCareUtilities.NewPopupTool("Diagnostic Tags", "Diagnostic Tags"),
                iCareUtilities.NewPopupTool("Registers", "Registers"), iCareUtilities.NewPopupTool("Register Main", "Register Main"), iCareUtilities.NewPopupTool("Register Reminders", "Register Reminders"), iCareUtilities.NewPopupTool("Register Reports", "Register Reports"),
                iCareUtilities.NewPopupTool("Web Links", "Web Links"), iCareUtilities.NewPopupTool("Window", "Window"), new ListTool("OpenWindowList"),
                iCareUtilities.NewLabelTool("Patient Search Label", "Patient Search:"), new TextBoxTool("txtPatientSearch"), iCareUtilities.NewButtonTool("btnPatientSearchGo", "Go") });
            AddButtons(this.utbmPanelView, "New Panel", "Save", "Print", "Print Preview", "Page Setup", "Close",
                "Edit Panel Properties", "Share Panel", "Repopulate", "Properties", "View Layout",
                "Open Patient", "Add Patient", "Remove Patient", "Cut Patient(s)", "Copy Patient(s)", "Paste Patient(s)", "Quick Patient Search",
                "Refresh Tab", "Reset View", "Select All", "Deselect All",
                "GridSearch", "GridExcelExport", "GridPrint", "GridCopy", "Glossary", "Mail Merge", "Background Jobs", "User Preferences...",
                "Show", "Clear", "GPRA Layout", "GPRA Help", "Reminders Layout", "Reminders Help", "My Measures Layout", "My Measures Help",
                "Accept", "Not Accept", "Propose", "Add Tag", "Activity", "Register Update", "Register Layout",
                "iCare Help", "HMS Help", "GPRA Glossary", "Diagnostic Tag Glossary", "HMS Register Glossary", "Asthma Glossary",
                "Treatment Prompts Glossary", "About iCare");
            this.utbmPanelView.Tools["Paste Patient(s)"].SharedProps.Shortcut = Shortcut.CtrlV;
            this.utbmPanelView.Tools["Print"].SharedProps.Shortcut = Shortcut.CtrlP;
            this.utbmPanelView.Tools["Refresh Tab"].SharedProps.Shortcut = Shortcut.F5;
            this.utbmPanelView.Tools["txtPatientSearch"].SharedProps.Width = 150;
            // Register-only tools start hidden until a register that offers them is chosen.
            foreach (string strTool in new string[] { "HMS Help", "Register Update" })
            {
                this.utbmPanelView.Tools[strTool].SharedProps.Visible = false;
                this.utbmPanelView.Tools[strTool].SharedProps.Enabled = false;
            }
            this.utbmPanelView.Tools["Register Main"].SharedProps.Enabled = false;
            this.utbmPanelView.Tools["Register Reminders"].SharedProps.Enabled = false;
            UltraToolbar utbMenu = new UltraToolbar("Menu");
            utbMenu.IsMainMenuBar = true;
            UltraToolbar utbPanelTools = new UltraToolbar("utbPanelTools");
            utbPanelTools.DockedRow = 1;
            this.utbmPanelView.Toolbars.AddRange(new UltraToolbar[] { utbMenu, utbPanelTools });
            iCareUtilities.AddToolKeys(utbMenu.Tools, "File", "Panel", "Patient", "View", "Tools", "Flags", "Natl Measures", "Reminders", "My Measures",
                "Diagnostic Tags", "Registers", "Web Links", "Window", "Help");
            iCareUtilities.AddToolKeys(utbPanelTools.Tools, "Print", "Refresh Tab", "Reset View", "Patient Search Label", "txtPatientSearch", "btnPatientSearchGo");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "File", "New Panel", "Save", "Print", "Print Preview", "Page Setup", "Close");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Panel", "Edit Panel Properties", "Share Panel", "Repopulate", "Properties", "View Layout");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Patient", "Open Patient", "Add Patient", "Remove Patient", "Cut Patient(s)", "Paste Patient(s)");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "View", "Refresh Tab", "Reset View", "Select All", "Deselect All", "Copy Patient(s)", "Quick Patient Search");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Tools", "GridSearch", "GridExcelExport", "GridPrint", "GridCopy", "Glossary", "Mail Merge",
                "Background Jobs", "User Preferences...");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Flags", "Show", "Clear");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Natl Measures", "GPRA Layout", "GPRA Help", "GPRA Glossary");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Reminders", "Reminders Layout", "Reminders Help");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "My Measures", "My Measures Layout", "My Measures Help");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Diagnostic Tags", "Accept", "Not Accept", "Propose", "Add Tag", "Activity");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Registers", "Register Main", "Register Reminders");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Register Main", "Register Update", "Register Layout", "Register Reports",
                "Accept", "Not Accept", "Propose", "Add Tag");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Register Reminders", "Refresh Tab", "Copy Patient(s)");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Window", "OpenWindowList");
            iCareUtilities.AddPopupKeys(this.utbmPanelView, "Help", "iCare Help", "HMS Help", "GPRA Glossary", "Diagnostic Tag Glossary",
                "HMS Register Glossary", "Asthma Glossary", "Treatment Prompts Glossary", "About iCare");
            this.utbmPanelView.ToolClick += new ToolClickEventHandler(this.utbmPanelView_ToolClick);
            this._DPanelView_Toolbars_Dock_Area_Top = iCareUtilities.NewDockArea("_DPanelView_Toolbars_Dock_Area_Top", this.utbmPanelView);
            this._DPanelView_Toolbars_Dock_Area_Top.Click += new EventHandler(this._DPanelView_Toolbars_Dock_Area_Top_Click);
            #endregion

            #region Tabs
            this.utcPanelView = NewTabControl("utcPanelView");
            UltraTabPageControl pgPatients = AddTab(this.utcPanelView, "Patient List", "Patient List");
            UltraTabPageControl pgAlerts = AddTab(this.utcPanelView, "Alerts", "Flags");
            UltraTabPageControl pgGPRA = AddTab(this.utcPanelView, "GPRA", "Natl Measures");
            UltraTabPageControl pgGPRAAgg = AddTab(this.utcPanelView, "GPRA Agg", "Natl Measures Agg");
            UltraTabPageControl pgReminders = AddTab(this.utcPanelView, "Reminders", "Reminders");
            UltraTabPageControl pgRemindersAgg = AddTab(this.utcPanelView, "Reminders Agg", "Reminders Agg");
            UltraTabPageControl pgMyMeasures = AddTab(this.utcPanelView, "My Measures", "My Measures");
            UltraTabPageControl pgDxTags = AddTab(this.utcPanelView, "Diagnostic Tags", "Diagnostic Tags");
            UltraTabPageControl pgRegisters = AddTab(this.utcPanelView, "Registers", "Registers");

            // Patient List: panel toolbar, patient count and the grid.
            this.utbmPatientList = iCareUtilities.NewToolbarsManager(this.components, pgPatients, this.imageListPanelView);
            AddButtons(this.utbmPatientList, "Repopulate", "Share Panel", "Add Patient", "Remove Patient", "Cut Patient(s)", "Paste Patient(s)",
                "Panel Properties", "View Layout");
            this.utbmPatientList.Tools["Paste Patient(s)"].SharedProps.Shortcut = Shortcut.CtrlV;
            UltraToolbar utbPatientList = new UltraToolbar("utbPatientList");
            this.utbmPatientList.Toolbars.AddRange(new UltraToolbar[] { utbPatientList });
            iCareUtilities.AddToolKeys(utbPatientList.Tools, "Repopulate", "Share Panel", "Add Patient", "Remove Patient", "Cut Patient(s)", "Paste Patient(s)",
                "Panel Properties", "View Layout");
            this.utbmPatientList.ToolClick += new ToolClickEventHandler(this.utbmPanelView_ToolClick);
            FillPage(pgPatients, this.ugdPatients, this.utbmPatientList, this.ugdtPatients, this.lblTotalPatients);

            // Alerts: flag actions, flag view filter and the flag grid.
            this.utbmAlerts = iCareUtilities.NewToolbarsManager(this.components, pgAlerts, this.imageListPanelView);
            this.utbmAlerts.Tools.AddRange(new ToolBase[] { iCareUtilities.NewPopupTool("Flags", "Flags"), iCareUtilities.NewLabelTool("Total Flags", "Total Flags: 0") });
            AddButtons(this.utbmAlerts, "Show", "Clear");
            UltraToolbar utbAlertsTools = new UltraToolbar("utbAlertsTools");
            this.utbmAlerts.Toolbars.AddRange(new UltraToolbar[] { utbAlertsTools });
            iCareUtilities.AddToolKeys(utbAlertsTools.Tools, "Flags", "Total Flags");
            iCareUtilities.AddPopupKeys(this.utbmAlerts, "Flags", "Show", "Clear");
            this.utbmAlerts.ToolClick += new ToolClickEventHandler(this.utbmPanelView_ToolClick);
            FillPage(pgAlerts, this.ugdAlerts, this.utbmAlerts, this.ugdtAlerts, this.tftFlags, this.lblFlagHeader, this.cboFlagView);

            FillPage(pgGPRA, this.ugdGPRA, null, this.ugdtGPRA, this.tftNatlMeasures, this.lblGPRAHeader);
            FillPage(pgGPRAAgg, this.ugdGPRAAgg, null, this.ugdtGPRAAgg, this.tftNatlAgg, this.lblGPRAAggHeader);
            FillPage(pgReminders, this.ugdReminders, null, this.ugdtReminders, this.tftReminders, this.ulblRemindersHeader);
            FillPage(pgRemindersAgg, this.ugdRemindersAgg, null, this.ugdtRemindersAgg, this.tftRemindersAgg, this.ulblRemindersAggHeader);
            FillPage(pgMyMeasures, this.ugdMyMeasures, null, this.ugdtMyMeasures);
            FillPage(pgDxTags, this.ugdDiagnosticTags, null, this.ugdtDiagnosticTags, this.tftDiagTags, this.ulblDiagnosticTagsHeader);

            // Registers: register picker above an inner tab control with Main and Reminders.
            this.utcRegister = NewTabControl("utcRegister");
            UltraTabPageControl pgRegMain = AddTab(this.utcRegister, "Main", "Main");
            UltraTabPageControl pgRegReminders = AddTab(this.utcRegister, "Reminders", "Reminders");
            FillPage(pgRegisters, this.utcRegister, null, null, this.tftCareMgmt, this.cboRegisters);

            this.utbmRegisterMain = iCareUtilities.NewToolbarsManager(this.components, pgRegMain, this.imageListPanelView);
            this.utbmRegisterMain.Tools.AddRange(new ToolBase[] { iCareUtilities.NewPopupTool("Reports", "Reports") });
            AddButtons(this.utbmRegisterMain, "Accept", "Not Accept", "Propose", "Add Tag", "Update", "Layout", "Refresh", "Copy Patient(s)",
                "Register Help", "Specific Data Help");
            foreach (string strTool in new string[] { "Accept", "Not Accept", "Propose", "Add Tag", "Update" })
            {
                this.utbmRegisterMain.Tools[strTool].SharedProps.Visible = false;
                this.utbmRegisterMain.Tools[strTool].SharedProps.Enabled = false;
            }
            UltraToolbar utbRegisterMain = new UltraToolbar("utbRegisterMain");
            this.utbmRegisterMain.Toolbars.AddRange(new UltraToolbar[] { utbRegisterMain });
            iCareUtilities.AddToolKeys(utbRegisterMain.Tools, "Accept", "Not Accept", "Propose", "Add Tag", "Update", "Reports", "Layout", "Refresh",
                "Copy Patient(s)", "Register Help");
            this.utbmRegisterMain.ToolClick += new ToolClickEventHandler(this.utbmRegisterSpecificData_ToolClick);
            FillPage(pgRegMain, this.ugdRegisterMain, this.utbmRegisterMain, this.ugdtRegisterMain);

            this.utbmRegisterReminders = iCareUtilities.NewToolbarsManager(this.components, pgRegReminders, this.imageListPanelView);
            AddButtons(this.utbmRegisterReminders, "Copy Patient(s)", "Help", "Refresh");
            UltraToolbar utbRegisterReminders = new UltraToolbar("utbRegisterReminders");
            this.utbmRegisterReminders.Toolbars.AddRange(new UltraToolbar[] { utbRegisterReminders });
            iCareUtilities.AddToolKeys(utbRegisterReminders.Tools, "Copy Patient(s)", "Help", "Refresh");
            this.utbmRegisterReminders.ToolClick += new ToolClickEventHandler(this.utbmRegisterReminders_ToolClick);
            FillPage(pgRegReminders, this.ugdRegisterReminders, this.utbmRegisterReminders, this.ugdtRegisterReminders,
                this.tftCareMgmtReminders, this.ulblRegisterRemindersHeader);
            #endregion

            #region Status bar and progress bar
            this.uprgPanelView = new UltraProgressBar();
            this.uprgPanelView.Name = "uprgPanelView";
            this.uprgPanelView.Dock = DockStyle.Bottom;
            this.uprgPanelView.Height = 12;
            this.ustsPanelView = new UltraStatusBar();
            this.ustsPanelView.Name = "ustsPanelView";
            this.ustsPanelView.Dock = DockStyle.Bottom;
            this.ustsPanelView.Panels.AddRange(new UltraStatusPanel[] {
                iCareUtilities.NewStatusPanel("Layout", PanelSizingMode.Automatic), iCareUtilities.NewStatusPanel("Spring", PanelSizingMode.Spring),
                iCareUtilities.NewStatusPanel("Selected", PanelSizingMode.Automatic), iCareUtilities.NewStatusPanel("Visible", PanelSizingMode.Automatic),
                iCareUtilities.NewStatusPanel("Total", PanelSizingMode.Automatic), iCareUtilities.NewStatusPanel("Cancel", PanelSizingMode.Automatic) });
            this.ustsPanelView.ButtonClick += new PanelEventHandler(this.ustsPanelView_ButtonClick);
            #endregion

            // Fill first, then the bottom and top bars, so docking leaves the tabs the middle.
            // Tab events are wired last, once every control their handlers touch exists.
            this.utcPanelView.SelectedTabChanging += new SelectedTabChangingEventHandler(this.utcPanelView_SelectedTabChanging);
            this.utcPanelView.SelectedTabChanged += new SelectedTabChangedEventHandler(this.utcPanelView_SelectedTabChanged);
            this.utcRegister.SelectedTabChanging += new SelectedTabChangingEventHandler(this.utcRegister_SelectedTabChanging);
            this.utcRegister.SelectedTabChanged += new SelectedTabChangedEventHandler(this.utcRegister_SelectedTabChanged);
            this.Controls.Add(this.utcPanelView);
            this.Controls.Add(this.uprgPanelView);
            this.Controls.Add(this.ustsPanelView);
            this.Controls.Add(this._DPanelView_Toolbars_Dock_Area_Top);
            this.ClientSize = new Size(1000, 680);
            this.KeyPreview = true;
            this.Name = "DPanelView";
            this.Text = "RPMS iCare - Panel View";
            this.Load += new EventHandler(this.DPanelView_Load);
            this.Shown += new EventHandler(this.DPanelView_Shown);
            this.FormClosing += new FormClosingEventHandler(this.DPanelView_FormClosing);
            this.KeyPress += new KeyPressEventHandler(this.DPanelView_KeyPress);
            this.HelpRequested += new HelpEventHandler(this.DPanelView_HelpRequested);
            this.ResumeLayout(false);
        }

        #region Designer helpers
        private static ImageList NewImageList(int iCount)
        {
            ImageList il = new ImageList();
            il.ImageSize = new Size(16, 16);
            for (int i = 0; i < iCount; i++)
            {
                il.Images.Add(new Bitmap(16, 16));
            }
            return il;
        }

        /// <summary>
        /// The handlers shared by every panel grid. The register grid keeps cell activation so
        /// its BKMLOC lookup can run; every other grid selects whole rows.
        /// </summary>
        private void WireGrid(UltraGrid ugd)
        {
            ugd.InitializeLayout += new InitializeLayoutEventHandler(this.ugd_InitializeLayout);
            ugd.InitializeRow += new InitializeRowEventHandler(this.ugd_InitializeRow);
            ugd.AfterRowFilterChanged += new AfterRowFilterChangedEventHandler(this.ugd_AfterRowFilterChanged);
            ugd.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(this.ugd_BeforeRowsDeleted);
            ugd.Enter += new EventHandler(this.ugd_Enter);
            ugd.Leave += new EventHandler(this.ugd_Leave);
            ugd.BeforeCustomRowFilterDialog += new BeforeCustomRowFilterDialogEventHandler(this.ugd_BeforeCustomFilterDialog);
            ugd.AfterSortChange += new BandEventHandler(this.ugd_AfterSortChange);
            ugd.BeforeColPosChanged += new BeforeColPosChangedEventHandler(this.ugd_BeforeColPosChanged);
            ugd.BindingContextChanged += new EventHandler(this.ugd_BindingContextChanged);
            ugd.AfterRowInsert += new RowEventHandler(this.ugd_AfterRowInsert);
            ugd.DoubleClickRow += new DoubleClickRowEventHandler(this.ugd_DoubleClickRow);
            ugd.MouseEnterElement += new UIElementEventHandler(this.ugd_MouseEnterElement);
            ugd.MouseLeaveElement += new UIElementEventHandler(this.ugd_MouseLeaveElement);
            if (ugd != this.ugdRegisterMain)
            {
                ugd.BeforeCellActivate += new CancelableCellEventHandler(this.ugd_BeforeCellActivate);
            }
        }

        private static Label NewLabel(string strName, DockStyle dock)
        {
            Label lbl = new Label();
            lbl.Name = strName;
            lbl.Dock = dock;
            lbl.AutoSize = dock != DockStyle.Fill;
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            return lbl;
        }

        private static void AddButtons(UltraToolbarsManager utbm, params string[] strKeys)
        {
            foreach (string strKey in strKeys)
            {
                utbm.Tools.Add(iCareUtilities.NewButtonTool(strKey, strKey));
            }
        }

        private static UltraTabControl NewTabControl(string strName)
        {
            UltraTabControl utc = new UltraTabControl();
            utc.Name = strName;
            utc.Dock = DockStyle.Fill;
            UltraTabSharedControlsPage shared = new UltraTabSharedControlsPage();
            utc.SharedControlsPage = shared;
            utc.Controls.Add(shared);
            return utc;
        }

        private static UltraTabPageControl AddTab(UltraTabControl utc, string strKey, string strText)
        {
            UltraTabPageControl page = new UltraTabPageControl();
            page.Name = "utpc" + strKey.Replace(" ", "");
            iCareUtilities.AddTab(utc, page, strKey, strText);
            return page;
        }

        /// <summary>
        /// Lays out one tab page: the main control fills the page, under a header row holding the
        /// fill text (first extra control), the other header controls on the left and the grid
        /// toolbar on the right, under the page's own toolbar when it has one.
        /// </summary>
        private static void FillPage(System.Windows.Forms.Control page, System.Windows.Forms.Control ctlMain, UltraToolbarsManager utbm,
            ultraGridToolbar ugdt, params System.Windows.Forms.Control[] ctlHeader)
        {
            System.Windows.Forms.Panel pnlHeader = new System.Windows.Forms.Panel();
            pnlHeader.Name = page.Name + "_Header";
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Height = 40;
            foreach (System.Windows.Forms.Control ctl in ctlHeader)
            {
                pnlHeader.Controls.Add(ctl);
            }
            if (ugdt != null)
            {
                pnlHeader.Controls.Add(ugdt);
            }
            page.Controls.Add(ctlMain);
            page.Controls.Add(pnlHeader);
            if (utbm != null)
            {
                page.Controls.Add(iCareUtilities.NewDockArea("_" + page.Name + "_Toolbars_Dock_Area_Top", utbm));
            }
        }

        #endregion
    }
}
