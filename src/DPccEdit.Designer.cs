namespace GalvoZa.iCare
{
    public partial class DPccEdit
    {
        #region Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DFN");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PCC_TYPE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VISIT_IEN");
            Infragistics.Win.Appearance appearance174 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance175 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance176 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance177 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance178 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance179 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance180 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance181 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance182 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance183 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance184 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar utbLabs = new Infragistics.Win.UltraWinToolbars.UltraToolbar("utblabs");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAdd = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Event");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove Event");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Events");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ctlUgtbLabs = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugtb");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ctlPendingControlLabs = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugtb");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPendingAdd = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Event");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPendingDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Event");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPendingEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove Event");
            Infragistics.Win.Appearance appearance168 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPendingSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Events");
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalvoZa.iCare.DPccEdit));
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.OptionSet ultraOptionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("PCC Type");
            Infragistics.Win.UltraWinToolbars.UltraToolbar iCareMain = new Infragistics.Win.UltraWinToolbars.UltraToolbar("iCareMain");
            Infragistics.Win.UltraWinToolbars.UltraToolbar utbMainMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbar("utbMainMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnuFile = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnuPCCType = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PCC Type");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnuTools = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnuHelp = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.LabelTool Spacer = new Infragistics.Win.UltraWinToolbars.LabelTool("                                        ");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cboPCCTypeBox = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("PCC Type:");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnuFile1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuFilePendingAdd = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Event");
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuFilePendingDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove Event");
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuFilePendingSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Events");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuFilePendingButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnuTools1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuToolsPendingSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuToolsPendingExcelExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridExcelExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuToolsPendingPrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridPrint");
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuToolsPendingCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridCopy");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnuHelpPending = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnCareHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("iCare Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("About iCare");
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuHelpPendingSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("iCare Help");
            Infragistics.Win.Appearance appearance169 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuHelpPendingButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About iCare");
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuToolsPendingSearch1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridSearch");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuToolsPendingExcelExport1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridExcelExport");
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuToolsPendingPrint1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridPrint");
            Infragistics.Win.Appearance appearance156 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool mnuToolsPendingCopy1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridCopy");
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnuPCCTypeHistory = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistElder = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Elder Care", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistExam = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Exams", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistFactor = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Health Factors", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistImmu = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Immunizations", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistLab = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Lab", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistMeasure = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Measurements", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistMeds = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Medications", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistPE = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Patient Education", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistProcedure = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Procedures", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistRad = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Radiology", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistSkin = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Skin Test", "PCC Type");
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool PopupGalleryTool1 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("PopupGalleryTool1");
            Infragistics.Win.UltraWinToolbars.GalleryToolItem mnuPCCTypeHistoryItem1 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item1", "Health Factors");
            Infragistics.Win.UltraWinToolbars.GalleryToolItem mnuPCCTypeHistoryItem2 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item2", "Immunizations");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cboPCCType1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ComboBoxTool1");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Elder Care", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Exams", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Health Factors", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Immunizations", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Lab", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Measurements", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Medications", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Patient Education", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Procedures", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Radiology", "PCC Type");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnHistory15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Skin Test", "PCC Type");
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool PopupGalleryTool2 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("PopupGalleryTool2");
            Infragistics.Win.UltraWinToolbars.GalleryToolItem Item10 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item1", "Elder Care");
            Infragistics.Win.UltraWinToolbars.GalleryToolItem Item9 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item2", "Exams");
            Infragistics.Win.UltraWinToolbars.GalleryToolItem Item8 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item3", "Health Factors");
            Infragistics.Win.UltraWinToolbars.GalleryToolItem Item11 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item4", "Immunizations");
            Infragistics.Win.UltraWinToolbars.GalleryToolItem Item7 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item5", "Lab");
            Infragistics.Win.UltraWinToolbars.GalleryToolItem Item6 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item6", "Measurements");
            Infragistics.Win.UltraWinToolbars.GalleryToolItem Item5 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item7", "Medications");
            Infragistics.Win.UltraWinToolbars.GalleryToolItem Item14 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item8", "Patient Education");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cboPCCTypeHistory = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("PCC Type:");
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.ValueListItem valueItemElderCare = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueItemExams = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueItemHealthFactors = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueItemImmunizations = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueItemLab = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueItemMeasurements = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueItemMedication = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueItemPatientEducation = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueItemProcedure = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueItemRadiology = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueItemSkinTest = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinToolbars.LabelTool lblSpacer1 = new Infragistics.Win.UltraWinToolbars.LabelTool("                                        ");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPendingAdd1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Event");
            Infragistics.Win.Appearance appearance211 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPendingRemove = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove Event");
            Infragistics.Win.Appearance appearance212 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPendingSave1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Events");
            Infragistics.Win.Appearance appearance213 = new Infragistics.Win.Appearance();
            this.ugdtPCC = new GalvoZa.iCare.ultraGridToolbar();
            this.ugdPCC = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pnlPending = new System.Windows.Forms.Panel();
            this._pnlPending_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.utbmPCCEdit = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._pnlPending_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._pnlPending_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._pnlPending_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.pnlPCCData = new System.Windows.Forms.Panel();
            this.ugbPending = new Infragistics.Win.Misc.UltraGroupBox();
            this.bsPCC = new System.Windows.Forms.BindingSource(this.components);
            this.scPCCEdit = new System.Windows.Forms.SplitContainer();
            this.ugbEdit = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlSpacer = new System.Windows.Forms.Panel();
            this.tblpPCCPanel = new GalvoZa.iCare.DBLayoutPanel(this.components);
            this.lblBlank2 = new System.Windows.Forms.Label();
            this.lblBlank1 = new System.Windows.Forms.Label();
            this.lblPCCType = new System.Windows.Forms.Label();
            this.cboPCCType = new System.Windows.Forms.ComboBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.ubtnApplyAndAdd = new Infragistics.Win.Misc.UltraButton();
            this.ubtnApply = new Infragistics.Win.Misc.UltraButton();
            this.ttPCC = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.infoProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this._DPCCEdit_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.utbmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._DPCCEdit_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DPCCEdit_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DPCCEdit_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.ugdPCC)).BeginInit();
            this.pnlPending.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utbmPCCEdit)).BeginInit();
            this.pnlPCCData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPending)).BeginInit();
            this.ugbPending.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsPCC)).BeginInit();
            this.scPCCEdit.Panel1.SuspendLayout();
            this.scPCCEdit.Panel2.SuspendLayout();
            this.scPCCEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbEdit)).BeginInit();
            this.ugbEdit.SuspendLayout();
            this.pnlSpacer.SuspendLayout();
            this.tblpPCCPanel.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbmMain)).BeginInit();
            this.SuspendLayout();
            // 
            // ugdtPCC
            // 
            this.ugdtPCC.BackColor = System.Drawing.Color.Transparent;
            this.ugdtPCC.ExcelExportConfHeader = "";
            this.ugdtPCC.ExcelExportDocumentTitle = "";
            this.ugdtPCC.IsAutoPositioning = true;
            this.ugdtPCC.Location = new System.Drawing.Point(676, 18);
            this.ugdtPCC.Name = "ugdtPCC";
            this.ugdtPCC.PreventHeader = false;
            this.ugdtPCC.Size = new System.Drawing.Size(94, 22);
            this.ugdtPCC.TabIndex = 0;
            this.ugdtPCC.TabStop = false;
            this.ugdtPCC.ultraGridBinding = this.ugdPCC;
            this.ugdtPCC.UserInitials = "";
            // 
            // ugdPCC
            // 
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdPCC.DisplayLayout.Appearance = appearance35;
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn5.Header.VisiblePosition = 2;
            ultraGridColumn5.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
            ultraGridBand1.Override.GroupByColumnsHidden = Infragistics.Win.DefaultableBoolean.True;
            ultraGridBand1.Override.GroupByRowInitialExpansionState = Infragistics.Win.UltraWinGrid.GroupByRowInitialExpansionState.Expanded;
            this.ugdPCC.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugdPCC.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdPCC.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance174.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance174.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance174.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance174.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdPCC.DisplayLayout.GroupByBox.Appearance = appearance174;
            appearance175.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdPCC.DisplayLayout.GroupByBox.BandLabelAppearance = appearance175;
            this.ugdPCC.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdPCC.DisplayLayout.GroupByBox.Hidden = true;
            appearance176.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance176.BackColor2 = System.Drawing.SystemColors.Control;
            appearance176.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance176.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdPCC.DisplayLayout.GroupByBox.PromptAppearance = appearance176;
            this.ugdPCC.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdPCC.DisplayLayout.MaxRowScrollRegions = 1;
            appearance177.BackColor = System.Drawing.SystemColors.Window;
            appearance177.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdPCC.DisplayLayout.Override.ActiveCellAppearance = appearance177;
            this.ugdPCC.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.ugdPCC.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
            this.ugdPCC.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugdPCC.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugdPCC.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ugdPCC.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugdPCC.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdPCC.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance178.BackColor = System.Drawing.SystemColors.Window;
            this.ugdPCC.DisplayLayout.Override.CardAreaAppearance = appearance178;
            appearance179.BorderColor = System.Drawing.Color.Silver;
            appearance179.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.ugdPCC.DisplayLayout.Override.CellAppearance = appearance179;
            this.ugdPCC.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdPCC.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            this.ugdPCC.DisplayLayout.Override.CellPadding = 0;
            this.ugdPCC.DisplayLayout.Override.GroupByColumnsHidden = Infragistics.Win.DefaultableBoolean.True;
            appearance180.BackColor = System.Drawing.SystemColors.Control;
            appearance180.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance180.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance180.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance180.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdPCC.DisplayLayout.Override.GroupByRowAppearance = appearance180;
            this.ugdPCC.DisplayLayout.Override.GroupByRowInitialExpansionState = Infragistics.Win.UltraWinGrid.GroupByRowInitialExpansionState.Expanded;
            this.ugdPCC.DisplayLayout.Override.GroupBySummaryDisplayStyle = Infragistics.Win.UltraWinGrid.GroupBySummaryDisplayStyle.Text;
            appearance181.TextHAlignAsString = "Left";
            appearance181.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.ugdPCC.DisplayLayout.Override.HeaderAppearance = appearance181;
            this.ugdPCC.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ugdPCC.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            this.ugdPCC.DisplayLayout.Override.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            appearance182.BackColor = System.Drawing.SystemColors.Window;
            appearance182.BorderColor = System.Drawing.Color.Silver;
            this.ugdPCC.DisplayLayout.Override.RowAppearance = appearance182;
            this.ugdPCC.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            this.ugdPCC.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugdPCC.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            appearance183.BackColor = System.Drawing.SystemColors.Highlight;
            appearance183.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdPCC.DisplayLayout.Override.SelectedRowAppearance = appearance183;
            this.ugdPCC.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugdPCC.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugdPCC.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance184.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdPCC.DisplayLayout.Override.TemplateAddRowAppearance = appearance184;
            this.ugdPCC.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugdPCC.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdPCC.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ugdPCC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugdPCC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugdPCC.Location = new System.Drawing.Point(0, 42);
            this.ugdPCC.MinimumSize = new System.Drawing.Size(0, 60);
            this.ugdPCC.Name = "ugdPCC";
            this.ugdPCC.Size = new System.Drawing.Size(770, 119);
            this.ugdPCC.TabIndex = 1;
            this.ugdPCC.Text = "ultraGrid1";
            this.ugdPCC.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ugdPCC_BeforeRowActivate);
            this.ugdPCC.Enter += new System.EventHandler(this.ugdPCC_Enter);
            this.ugdPCC.AfterRowActivate += new System.EventHandler(this.ugdPCC_AfterRowActivate);
            this.ugdPCC.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugdPCC_InitializeRow);
            this.ugdPCC.Leave += new System.EventHandler(this.ugdPCC_Leave);
            this.ugdPCC.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ugdPCC_BeforeCellActivate);
            // 
            // pnlPending
            // 
            this.pnlPending.Controls.Add(this.ugdPCC);
            this.pnlPending.Controls.Add(this.ugdtPCC);
            this.pnlPending.Controls.Add(this._pnlPending_Toolbars_Dock_Area_Left);
            this.pnlPending.Controls.Add(this._pnlPending_Toolbars_Dock_Area_Right);
            this.pnlPending.Controls.Add(this._pnlPending_Toolbars_Dock_Area_Top);
            this.pnlPending.Controls.Add(this._pnlPending_Toolbars_Dock_Area_Bottom);
            this.pnlPending.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPending.Location = new System.Drawing.Point(3, 16);
            this.pnlPending.Name = "pnlPending";
            this.pnlPending.Size = new System.Drawing.Size(770, 161);
            this.pnlPending.TabIndex = 0;
            // 
            // _pnlPending_Toolbars_Dock_Area_Left
            // 
            this._pnlPending_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._pnlPending_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._pnlPending_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._pnlPending_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pnlPending_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 42);
            this._pnlPending_Toolbars_Dock_Area_Left.Name = "_pnlPending_Toolbars_Dock_Area_Left";
            this._pnlPending_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 119);
            this._pnlPending_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmPCCEdit;
            // 
            // utbmPCCEdit
            // 
            this.utbmPCCEdit.DesignerFlags = 1;
            this.utbmPCCEdit.DockWithinContainer = this.pnlPending;
            this.utbmPCCEdit.ImageListSmall = this.imageList1;
            this.utbmPCCEdit.LockToolbars = true;
            this.utbmPCCEdit.MdiMergeable = false;
            this.utbmPCCEdit.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.utbmPCCEdit.ShowFullMenusDelay = 500;
            this.utbmPCCEdit.ShowQuickCustomizeButton = false;
            this.utbmPCCEdit.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            utbLabs.DockedColumn = 0;
            utbLabs.DockedRow = 0;
            utbLabs.FloatingLocation = new System.Drawing.Point(290, 390);
            utbLabs.FloatingSize = new System.Drawing.Size(467, 40);
            btnSave.InstanceProps.IsFirstInGroup = true;
            labelTool1.InstanceProps.Width = 25;
            ctlUgtbLabs.ControlName = "ugdtPCC";
            ctlUgtbLabs.InstanceProps.Width = 94;
            utbLabs.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnAdd,
            btnDelete,
            btnSave,
            labelTool1,
            ctlUgtbLabs});
            utbLabs.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            utbLabs.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Left;
            utbLabs.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            utbLabs.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Standard;
            utbLabs.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            utbLabs.Text = "utbLabs";
            this.utbmPCCEdit.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            utbLabs});
            this.utbmPCCEdit.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utbmPCCEdit.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.utbmPCCEdit.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.Left;
            this.utbmPCCEdit.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            labelTool2.SharedProps.Spring = true;
            ctlPendingControlLabs.ControlName = "ugdtPCC";
            ctlPendingControlLabs.SharedProps.Width = 94;
            appearance39.Image = "AddTable.bmp";
            btnPendingAdd.SharedProps.AppearancesSmall.Appearance = appearance39;
            btnPendingAdd.SharedProps.Caption = "Add &New";
            btnPendingAdd.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            btnPendingDelete.SharedProps.Caption = "Edit";
            appearance168.Image = "Delete.bmp";
            btnPendingEdit.SharedProps.AppearancesSmall.Appearance = appearance168;
            btnPendingEdit.SharedProps.Caption = "&Remove";
            btnPendingEdit.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            appearance52.Image = "SaveAll.bmp";
            btnPendingSave.SharedProps.AppearancesSmall.Appearance = appearance52;
            btnPendingSave.SharedProps.Caption = "&Save to PCC";
            btnPendingSave.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.utbmPCCEdit.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool2,
            ctlPendingControlLabs,
            btnPendingAdd,
            btnPendingDelete,
            btnPendingEdit,
            btnPendingSave});
            this.utbmPCCEdit.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmPccEdit_ToolClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "Delete.bmp");
            this.imageList1.Images.SetKeyName(1, "AddTable.bmp");
            this.imageList1.Images.SetKeyName(2, "SaveAll.bmp");
            // 
            // _pnlPending_Toolbars_Dock_Area_Right
            // 
            this._pnlPending_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._pnlPending_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._pnlPending_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._pnlPending_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pnlPending_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(770, 42);
            this._pnlPending_Toolbars_Dock_Area_Right.Name = "_pnlPending_Toolbars_Dock_Area_Right";
            this._pnlPending_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 119);
            this._pnlPending_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmPCCEdit;
            // 
            // _pnlPending_Toolbars_Dock_Area_Top
            // 
            this._pnlPending_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._pnlPending_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._pnlPending_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._pnlPending_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pnlPending_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._pnlPending_Toolbars_Dock_Area_Top.Name = "_pnlPending_Toolbars_Dock_Area_Top";
            this._pnlPending_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(770, 42);
            this._pnlPending_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmPCCEdit;
            // 
            // _pnlPending_Toolbars_Dock_Area_Bottom
            // 
            this._pnlPending_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._pnlPending_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._pnlPending_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._pnlPending_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pnlPending_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 161);
            this._pnlPending_Toolbars_Dock_Area_Bottom.Name = "_pnlPending_Toolbars_Dock_Area_Bottom";
            this._pnlPending_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(770, 0);
            this._pnlPending_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmPCCEdit;
            // 
            // pnlPCCData
            // 
            this.pnlPCCData.BackColor = System.Drawing.Color.Transparent;
            this.pnlPCCData.Controls.Add(this.ugbPending);
            this.pnlPCCData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPCCData.Location = new System.Drawing.Point(0, 0);
            this.pnlPCCData.MinimumSize = new System.Drawing.Size(0, 100);
            this.pnlPCCData.Name = "pnlPCCData";
            this.pnlPCCData.Size = new System.Drawing.Size(776, 180);
            this.pnlPCCData.TabIndex = 86;
            // 
            // ugbPending
            // 
            this.ugbPending.Controls.Add(this.pnlPending);
            this.ugbPending.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbPending.Location = new System.Drawing.Point(0, 0);
            this.ugbPending.Name = "ugbPending";
            this.ugbPending.Size = new System.Drawing.Size(776, 180);
            this.ugbPending.TabIndex = 40;
            this.ugbPending.Text = "Pending Events";
            this.ugbPending.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // bsPCC
            // 
            this.bsPCC.PositionChanged += new System.EventHandler(this.bsPCC_PositionChanged);
            // 
            // scPCCEdit
            // 
            this.scPCCEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scPCCEdit.Location = new System.Drawing.Point(0, 47);
            this.scPCCEdit.Name = "scPCCEdit";
            this.scPCCEdit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scPCCEdit.Panel1
            // 
            this.scPCCEdit.Panel1.CausesValidation = false;
            this.scPCCEdit.Panel1.Controls.Add(this.ugbEdit);
            this.scPCCEdit.Panel1.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.scPCCEdit.Panel1MinSize = 50;
            // 
            // scPCCEdit.Panel2
            // 
            this.scPCCEdit.Panel2.AutoScroll = true;
            this.scPCCEdit.Panel2.AutoScrollMinSize = new System.Drawing.Size(0, 180);
            this.scPCCEdit.Panel2.Controls.Add(this.pnlPCCData);
            this.scPCCEdit.Panel2MinSize = 120;
            this.scPCCEdit.Size = new System.Drawing.Size(792, 519);
            this.scPCCEdit.SplitterDistance = 360;
            this.scPCCEdit.TabIndex = 100;
            this.scPCCEdit.TabStop = false;
            // 
            // ugbEdit
            // 
            this.ugbEdit.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedCollapsed;
            this.ugbEdit.CausesValidation = false;
            this.ugbEdit.Controls.Add(this.pnlSpacer);
            this.ugbEdit.Controls.Add(this.pnlButtons);
            this.ugbEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbEdit.Location = new System.Drawing.Point(0, 0);
            this.ugbEdit.Name = "ugbEdit";
            this.ugbEdit.Size = new System.Drawing.Size(792, 360);
            this.ugbEdit.TabIndex = 10;
            this.ugbEdit.Text = "Add/Edit Event Info";
            this.ugbEdit.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // pnlSpacer
            // 
            this.pnlSpacer.AutoScroll = true;
            this.pnlSpacer.AutoSize = true;
            this.pnlSpacer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSpacer.BackColor = System.Drawing.Color.Transparent;
            this.pnlSpacer.CausesValidation = false;
            this.pnlSpacer.Controls.Add(this.tblpPCCPanel);
            this.pnlSpacer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpacer.Location = new System.Drawing.Point(3, 16);
            this.pnlSpacer.Margin = new System.Windows.Forms.Padding(3, 3, 24, 3);
            this.pnlSpacer.Name = "pnlSpacer";
            this.pnlSpacer.Size = new System.Drawing.Size(786, 311);
            this.pnlSpacer.TabIndex = 20;
            // 
            // tblpPCCPanel
            // 
            this.tblpPCCPanel.AutoScroll = true;
            this.tblpPCCPanel.AutoSize = true;
            this.tblpPCCPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblpPCCPanel.BackColor = System.Drawing.Color.Transparent;
            this.tblpPCCPanel.CausesValidation = false;
            this.tblpPCCPanel.ColumnCount = 4;
            this.tblpPCCPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblpPCCPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tblpPCCPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblpPCCPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tblpPCCPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblpPCCPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblpPCCPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblpPCCPanel.Controls.Add(this.lblBlank2, 3, 0);
            this.tblpPCCPanel.Controls.Add(this.lblBlank1, 2, 0);
            this.tblpPCCPanel.Controls.Add(this.lblPCCType, 0, 0);
            this.tblpPCCPanel.Controls.Add(this.cboPCCType, 1, 0);
            this.tblpPCCPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblpPCCPanel.Location = new System.Drawing.Point(0, 0);
            this.tblpPCCPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tblpPCCPanel.MinimumSize = new System.Drawing.Size(0, 20);
            this.tblpPCCPanel.Name = "tblpPCCPanel";
            this.tblpPCCPanel.RowCount = 2;
            this.tblpPCCPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpPCCPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpPCCPanel.Size = new System.Drawing.Size(786, 27);
            this.tblpPCCPanel.TabIndex = 0;
            // 
            // lblBlank2
            // 
            this.lblBlank2.AutoSize = true;
            this.lblBlank2.Location = new System.Drawing.Point(552, 0);
            this.lblBlank2.Name = "lblBlank2";
            this.lblBlank2.Size = new System.Drawing.Size(31, 13);
            this.lblBlank2.TabIndex = 3;
            this.lblBlank2.Text = "        ";
            // 
            // lblBlank1
            // 
            this.lblBlank1.AutoSize = true;
            this.lblBlank1.Location = new System.Drawing.Point(395, 0);
            this.lblBlank1.Name = "lblBlank1";
            this.lblBlank1.Size = new System.Drawing.Size(31, 13);
            this.lblBlank1.TabIndex = 2;
            this.lblBlank1.Text = "        ";
            // 
            // lblPCCType
            // 
            this.lblPCCType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPCCType.AutoSize = true;
            this.lblPCCType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPCCType.Location = new System.Drawing.Point(3, 5);
            this.lblPCCType.Name = "lblPCCType";
            this.lblPCCType.Size = new System.Drawing.Size(84, 17);
            this.lblPCCType.TabIndex = 1;
            this.lblPCCType.Text = "PCC Type:";
            // 
            // cboPCCType
            // 
            this.cboPCCType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboPCCType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboPCCType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboPCCType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPCCType.FormattingEnabled = true;
            this.cboPCCType.Location = new System.Drawing.Point(160, 3);
            this.cboPCCType.Name = "cboPCCType";
            this.cboPCCType.Size = new System.Drawing.Size(140, 21);
            this.cboPCCType.TabIndex = 1;
            this.cboPCCType.Tag = "PCCTYPE";
            this.cboPCCType.SelectedIndexChanged += new System.EventHandler(this.OnComboBox_SelectedIndexChanged);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Controls.Add(this.ubtnApplyAndAdd);
            this.pnlButtons.Controls.Add(this.ubtnApply);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(3, 327);
            this.pnlButtons.MinimumSize = new System.Drawing.Size(200, 30);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(786, 30);
            this.pnlButtons.TabIndex = 30;
            // 
            // ubtnApplyAndAdd
            // 
            this.ubtnApplyAndAdd.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ubtnApplyAndAdd.Location = new System.Drawing.Point(360, 3);
            this.ubtnApplyAndAdd.Name = "ubtnApplyAndAdd";
            this.ubtnApplyAndAdd.Size = new System.Drawing.Size(144, 24);
            this.ubtnApplyAndAdd.TabIndex = 0;
            this.ubtnApplyAndAdd.TabStop = false;
            this.ubtnApplyAndAdd.Text = "Update and Add Another";
            this.ubtnApplyAndAdd.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.ubtnApplyAndAdd.Visible = false;
            this.ubtnApplyAndAdd.Click += new System.EventHandler(this.ubtnApplyAndAdd_Click);
            // 
            // ubtnApply
            // 
            this.ubtnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ubtnApply.Location = new System.Drawing.Point(673, 3);
            this.ubtnApply.Name = "ubtnApply";
            this.ubtnApply.Size = new System.Drawing.Size(81, 24);
            this.ubtnApply.TabIndex = 1;
            this.ubtnApply.Text = "Update";
            this.ubtnApply.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.ubtnApply.Click += new System.EventHandler(this.ubtnApply_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // infoProvider1
            // 
            this.infoProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.infoProvider1.ContainerControl = this;
            this.infoProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("infoProvider1.Icon")));
            // 
            // _DPCCEdit_Toolbars_Dock_Area_Left
            // 
            this._DPCCEdit_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DPCCEdit_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._DPCCEdit_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._DPCCEdit_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DPCCEdit_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 47);
            this._DPCCEdit_Toolbars_Dock_Area_Left.Name = "_DPCCEdit_Toolbars_Dock_Area_Left";
            this._DPCCEdit_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 519);
            this._DPCCEdit_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmMain;
            // 
            // utbmMain
            // 
            appearance42.BackColor = System.Drawing.SystemColors.Control;
            appearance42.BackColor2 = System.Drawing.SystemColors.Control;
            appearance42.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.utbmMain.Appearance = appearance42;
            this.utbmMain.DesignerFlags = 1;
            this.utbmMain.DockWithinContainer = this;
            this.utbmMain.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.utbmMain.ImageListSmall = this.imageList1;
            this.utbmMain.LockToolbars = true;
            this.utbmMain.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.SlideDown;
            ultraOptionSet1.AllowAllUp = false;
            this.utbmMain.OptionSets.Add(ultraOptionSet1);
            this.utbmMain.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.utbmMain.ShowFullMenusDelay = 500;
            this.utbmMain.ShowQuickCustomizeButton = false;
            this.utbmMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            iCareMain.DockedColumn = 0;
            iCareMain.DockedRow = 1;
            iCareMain.IsStockToolbar = false;
            iCareMain.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            iCareMain.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            iCareMain.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            iCareMain.ShowInToolbarList = false;
            iCareMain.Text = "iCareMain";
            iCareMain.Visible = false;
            utbMainMenu.DockedColumn = 0;
            utbMainMenu.DockedRow = 0;
            utbMainMenu.IsMainMenuBar = true;
            utbMainMenu.IsStockToolbar = false;
            utbMainMenu.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            mnuFile,
            mnuPCCType,
            mnuTools,
            mnuHelp,
            Spacer,
            cboPCCTypeBox});
            utbMainMenu.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            utbMainMenu.Text = "utbMainMenu";
            this.utbmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            iCareMain,
            utbMainMenu});
            this.utbmMain.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            mnuFile1.Settings.IsSideStripVisible = Infragistics.Win.DefaultableBoolean.False;
            mnuFile1.Settings.PopupStyle = Infragistics.Win.UltraWinToolbars.PopupStyle.OfficeXP;
            appearance50.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance50.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            mnuFile1.Settings.SideStripAppearance = appearance50;
            mnuFile1.SharedProps.Caption = "&File";
            mnuFile1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnly;
            mnuFile1.SharedProps.MergeType = Infragistics.Win.UltraWinToolbars.MenuMergeType.MatchOnBand;
            mnuFilePendingAdd.InstanceProps.IsFirstInGroup = true;
            btnClose.InstanceProps.IsFirstInGroup = true;
            mnuFile1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            mnuFilePendingAdd,
            mnuFilePendingDelete,
            mnuFilePendingSave,
            btnClose});
            mnuFilePendingButtonTool1.SharedProps.Caption = "&Close";
            mnuFilePendingButtonTool1.SharedProps.MergeOrder = 2;
            mnuTools1.SharedProps.Caption = "&Tools";
            mnuTools1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnly;
            mnuTools1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            mnuToolsPendingSearch,
            mnuToolsPendingExcelExport,
            mnuToolsPendingPrint,
            mnuToolsPendingCopy});
            mnuHelpPending.SharedProps.Caption = "&Help";
            mnuHelpPending.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnly;
            btnAbout.InstanceProps.IsFirstInGroup = true;
            mnuHelpPending.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnCareHelp,
            btnAbout});
            appearance169.Image = "Help.bmp";
            mnuHelpPendingSearch.SharedProps.AppearancesSmall.Appearance = appearance169;
            mnuHelpPendingSearch.SharedProps.Caption = "iCare &Help";
            mnuHelpPendingSearch.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F1;
            mnuHelpPendingSearch.SharedProps.ToolTipText = "Help";
            mnuHelpPendingButtonTool1.SharedProps.Caption = "&About iCare";
            appearance3.Image = 24;
            mnuToolsPendingSearch1.SharedProps.AppearancesSmall.Appearance = appearance3;
            mnuToolsPendingSearch1.SharedProps.Caption = "&Search";
            mnuToolsPendingSearch1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            appearance72.Image = "excel-ultra.bmp";
            mnuToolsPendingExcelExport1.SharedProps.AppearancesSmall.Appearance = appearance72;
            mnuToolsPendingExcelExport1.SharedProps.Caption = "&Excel Export";
            mnuToolsPendingExcelExport1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            appearance156.Image = 17;
            mnuToolsPendingPrint1.SharedProps.AppearancesSmall.Appearance = appearance156;
            mnuToolsPendingPrint1.SharedProps.Caption = "&Print";
            mnuToolsPendingPrint1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            appearance97.Image = 2;
            mnuToolsPendingCopy1.SharedProps.AppearancesSmall.Appearance = appearance97;
            mnuToolsPendingCopy1.SharedProps.Caption = "&Copy Rows to Clipboard";
            mnuToolsPendingCopy1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
            mnuPCCTypeHistory.SharedProps.Caption = "&PCC Event Type";
            mnuPCCTypeHistory.SharedProps.Visible = false;
            btnHistElder.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.HideButtonThatInvokesMenu;
            btnHistExam.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.HideButtonThatInvokesMenu;
            btnHistFactor.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.HideButtonThatInvokesMenu;
            mnuPCCTypeHistory.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnHistElder,
            btnHistExam,
            btnHistFactor,
            btnHistImmu,
            btnHistLab,
            btnHistMeasure,
            btnHistMeds,
            btnHistPE,
            btnHistProcedure,
            btnHistRad,
            btnHistSkin});
            PopupGalleryTool1.ItemsInternal.AddRange(new Infragistics.Win.UltraWinToolbars.GalleryToolItem[] {
            mnuPCCTypeHistoryItem1,
            mnuPCCTypeHistoryItem2});
            PopupGalleryTool1.ItemStyle = Infragistics.Win.UltraWinToolbars.ItemStyle.DisplayStyleInherit;
            PopupGalleryTool1.SharedProps.Caption = "PopupGalleryTool1";
            cboPCCType1.SharedProps.Caption = "ComboBoxTool1";
            cboPCCType1.Text = "PCC Type:";
            cboPCCType1.ValueList = valueList1;
            btnHistory7.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.HideButtonThatInvokesMenu;
            btnHistory7.OptionSetKey = "PCC Type";
            btnHistory7.SharedProps.Caption = "Elder Care";
            btnHistory6.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.HideButtonThatInvokesMenu;
            btnHistory6.OptionSetKey = "PCC Type";
            btnHistory6.SharedProps.Caption = "Exams";
            btnHistory5.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.HideButtonThatInvokesMenu;
            btnHistory5.OptionSetKey = "PCC Type";
            btnHistory5.SharedProps.Caption = "Health Factors";
            btnHistory4.OptionSetKey = "PCC Type";
            btnHistory4.SharedProps.Caption = "Immunizations";
            btnHistory3.OptionSetKey = "PCC Type";
            btnHistory3.SharedProps.Caption = "Lab";
            btnHistory2.OptionSetKey = "PCC Type";
            btnHistory2.SharedProps.Caption = "Measurements";
            btnHistory1.OptionSetKey = "PCC Type";
            btnHistory1.SharedProps.Caption = "Medications";
            btnHistory.OptionSetKey = "PCC Type";
            btnHistory.SharedProps.Caption = "Patient Education";
            btnHistory17.OptionSetKey = "PCC Type";
            btnHistory17.SharedProps.Caption = "Procedures";
            btnHistory16.OptionSetKey = "PCC Type";
            btnHistory16.SharedProps.Caption = "Radiology";
            btnHistory15.OptionSetKey = "PCC Type";
            btnHistory15.SharedProps.Caption = "Skin Test";
            PopupGalleryTool2.ItemsInternal.AddRange(new Infragistics.Win.UltraWinToolbars.GalleryToolItem[] {
            Item10,
            Item9,
            Item8,
            Item11,
            Item7,
            Item6,
            Item5,
            Item14});
            PopupGalleryTool2.SharedProps.Caption = "PopupGalleryTool2";
            cboPCCTypeHistory.AutoComplete = true;
            cboPCCTypeHistory.SharedProps.Caption = "PCC Type:";
            cboPCCTypeHistory.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            cboPCCTypeHistory.SharedProps.Visible = false;
            valueItemElderCare.DataValue = "Elder Care";
            valueItemExams.DataValue = "Exams";
            valueItemHealthFactors.DataValue = "Health Factors";
            valueItemImmunizations.DataValue = "Immunizations";
            valueItemLab.DataValue = "Lab";
            valueItemMeasurements.DataValue = "Measurements";
            valueItemMedication.DataValue = "Medications";
            valueItemPatientEducation.DataValue = "Patient Education";
            valueItemProcedure.DataValue = "Procedures";
            valueItemRadiology.DataValue = "Radiology";
            valueItemSkinTest.DataValue = "Skin Test";
            valueList2.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueItemElderCare,
            valueItemExams,
            valueItemHealthFactors,
            valueItemImmunizations,
            valueItemLab,
            valueItemMeasurements,
            valueItemMedication,
            valueItemPatientEducation,
            valueItemProcedure,
            valueItemRadiology,
            valueItemSkinTest});
            cboPCCTypeHistory.ValueList = valueList2;
            lblSpacer1.SharedProps.Caption = "                                        ";
            appearance211.Image = 1;
            btnPendingAdd1.SharedProps.AppearancesSmall.Appearance = appearance211;
            btnPendingAdd1.SharedProps.Caption = "Add &New";
            btnPendingAdd1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            appearance212.Image = 0;
            btnPendingRemove.SharedProps.AppearancesSmall.Appearance = appearance212;
            btnPendingRemove.SharedProps.Caption = "&Remove";
            btnPendingRemove.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            appearance213.Image = 2;
            btnPendingSave1.SharedProps.AppearancesSmall.Appearance = appearance213;
            btnPendingSave1.SharedProps.Caption = "&Save to PCC";
            btnPendingSave1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.utbmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            mnuFile1,
            mnuFilePendingButtonTool1,
            mnuTools1,
            mnuHelpPending,
            mnuHelpPendingSearch,
            mnuHelpPendingButtonTool1,
            mnuToolsPendingSearch1,
            mnuToolsPendingExcelExport1,
            mnuToolsPendingPrint1,
            mnuToolsPendingCopy1,
            mnuPCCTypeHistory,
            PopupGalleryTool1,
            cboPCCType1,
            btnHistory7,
            btnHistory6,
            btnHistory5,
            btnHistory4,
            btnHistory3,
            btnHistory2,
            btnHistory1,
            btnHistory,
            btnHistory17,
            btnHistory16,
            btnHistory15,
            PopupGalleryTool2,
            cboPCCTypeHistory,
            lblSpacer1,
            btnPendingAdd1,
            btnPendingRemove,
            btnPendingSave1});
            this.utbmMain.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmMain_ToolClick);
            // 
            // _DPCCEdit_Toolbars_Dock_Area_Right
            // 
            this._DPCCEdit_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DPCCEdit_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._DPCCEdit_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._DPCCEdit_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DPCCEdit_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(792, 47);
            this._DPCCEdit_Toolbars_Dock_Area_Right.Name = "_DPCCEdit_Toolbars_Dock_Area_Right";
            this._DPCCEdit_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 519);
            this._DPCCEdit_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmMain;
            // 
            // _DPCCEdit_Toolbars_Dock_Area_Top
            // 
            this._DPCCEdit_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DPCCEdit_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._DPCCEdit_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._DPCCEdit_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DPCCEdit_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._DPCCEdit_Toolbars_Dock_Area_Top.Name = "_DPCCEdit_Toolbars_Dock_Area_Top";
            this._DPCCEdit_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(792, 47);
            this._DPCCEdit_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmMain;
            // 
            // _DPCCEdit_Toolbars_Dock_Area_Bottom
            // 
            this._DPCCEdit_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DPCCEdit_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._DPCCEdit_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._DPCCEdit_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DPCCEdit_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 566);
            this._DPCCEdit_Toolbars_Dock_Area_Bottom.Name = "_DPCCEdit_Toolbars_Dock_Area_Bottom";
            this._DPCCEdit_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(792, 0);
            this._DPCCEdit_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmMain;
            // 
            // DPccEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.scPCCEdit);
            this.Controls.Add(this._DPCCEdit_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._DPCCEdit_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._DPCCEdit_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._DPCCEdit_Toolbars_Dock_Area_Bottom);
            this.MinimumSize = new System.Drawing.Size(780, 500);
            this.Name = "DPccEdit";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Add PCC Event";
            this.Load += new System.EventHandler(this.DPccEdit_Load);
            this.ResizeBegin += new System.EventHandler(this.DPccEdit_ResizeBegin);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DPccEdit_FormClosing);
            this.Resize += new System.EventHandler(this.DPccEdit_Resize);
            this.ResizeEnd += new System.EventHandler(this.DPccEdit_ResizeEnd);

            ((System.ComponentModel.ISupportInitialize)(this.ugdPCC)).EndInit();
            this.pnlPending.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utbmPCCEdit)).EndInit();
            this.pnlPCCData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbPending)).EndInit();
            this.ugbPending.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsPCC)).EndInit();
            this.scPCCEdit.Panel1.ResumeLayout(false);
            this.scPCCEdit.Panel2.ResumeLayout(false);
            this.scPCCEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbEdit)).EndInit();
            this.ugbEdit.ResumeLayout(false);
            this.ugbEdit.PerformLayout();
            this.pnlSpacer.ResumeLayout(false);
            this.pnlSpacer.PerformLayout();
            this.tblpPCCPanel.ResumeLayout(false);
            this.tblpPCCPanel.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbmMain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
