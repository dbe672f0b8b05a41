/*
 * Creates the panel definition form's tabs, search options, parameter panels and filters, and
 * wires each control to its event handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using System.Collections.Generic;

namespace GalvoZa.iCare
{
    public partial class DPanelDef : System.Windows.Forms.Form
    {
        /// <summary>
        /// Layout is suspended on each container before its properties are set, and the three
        /// InitializeComponentPart calls run at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("QMAN_IEN");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("QMAN_TEMPLATE_NAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TEMPLATE_TYPE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CREATED_BY");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COMPLETED_DATE");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            this.utpcDefinition2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splDefinition = new System.Windows.Forms.SplitContainer();
            this.uegbSearchOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.uegbpSearchOptions = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.chkFilters2 = new System.Windows.Forms.CheckBox();
            this.radAdHoc2 = new System.Windows.Forms.RadioButton();
            this.radEHRPersonalList = new System.Windows.Forms.RadioButton();
            this.radRegister2 = new System.Windows.Forms.RadioButton();
            this.radQMan2 = new System.Windows.Forms.RadioButton();
            this.radSchedAppts2 = new System.Windows.Forms.RadioButton();
            this.radPatsAssignedTo2 = new System.Windows.Forms.RadioButton();
            this.radMyPatients2 = new System.Windows.Forms.RadioButton();
            this.radManual2 = new System.Windows.Forms.RadioButton();
            this.splParameters = new System.Windows.Forms.SplitContainer();
            this.uegbParameters = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.uegbpParameters = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.pnlEHRPersonalList = new System.Windows.Forms.Panel();
            this.ubtnEditEHRPersonalList = new Infragistics.Win.Misc.UltraButton();
            this.lstEHRPersonalLists = new System.Windows.Forms.ListBox();
            this.lblEHRPersonalList = new System.Windows.Forms.Label();
            this.pnlRegister2 = new System.Windows.Forms.Panel();
            this.lstRegisterStatus2 = new System.Windows.Forms.ListBox();
            this.ubtnRegisterStatusEdit2 = new Infragistics.Win.Misc.UltraButton();
            this.lblRegisterStatus2 = new System.Windows.Forms.Label();
            this.cboRegister2 = new System.Windows.Forms.ComboBox();
            this.cboSubRegister2 = new System.Windows.Forms.ComboBox();
            this.lblSubRegister2 = new System.Windows.Forms.Label();
            this.lblRegister = new System.Windows.Forms.Label();
            this.pnlQMan2 = new System.Windows.Forms.Panel();
            this.ucboQMan = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblQMan = new System.Windows.Forms.Label();
            this.pnlSchedAppts2 = new System.Windows.Forms.Panel();
            this.ugbApptRange2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.radApptRangeByDate = new System.Windows.Forms.RadioButton();
            this.cboApptTmframe = new System.Windows.Forms.ComboBox();
            this.radApptRangeByTmframe = new System.Windows.Forms.RadioButton();
            this.udtApptDtTo2 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtApptDtFrom2 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblApptDtTo2 = new System.Windows.Forms.Label();
            this.ugbApptLocations = new Infragistics.Win.Misc.UltraGroupBox();
            this.ubtnApptStatusEdit = new Infragistics.Win.Misc.UltraButton();
            this.radByClinic2 = new System.Windows.Forms.RadioButton();
            this.lstSchedApptStatuses = new System.Windows.Forms.ListBox();
            this.lblApptStatus = new System.Windows.Forms.Label();
            this.radByStopCode2 = new System.Windows.Forms.RadioButton();
            this.lstSchedApptsParams2 = new System.Windows.Forms.ListBox();
            this.ubtnSchedEdit2 = new Infragistics.Win.Misc.UltraButton();
            this.lblSelectLocationMsg = new System.Windows.Forms.Label();
            this.pnlPatsAssignedTo2 = new System.Windows.Forms.Panel();
            this.lblReqSpecProvTypes = new System.Windows.Forms.Label();
            this.lblSpecProvType = new System.Windows.Forms.Label();
            this.ubtnEditSpecProv = new Infragistics.Win.Misc.UltraButton();
            this.lstSpecProvTypes = new System.Windows.Forms.ListBox();
            this.lblPatsAssignedToProv = new System.Windows.Forms.Label();
            this.lblSelectTypeMsg2 = new System.Windows.Forms.Label();
            this.lblReqBothTmframe2 = new System.Windows.Forms.Label();
            this.lblReqPrimTmframe2 = new System.Windows.Forms.Label();
            this.lblReqBothNum2 = new System.Windows.Forms.Label();
            this.lblReqPrimNum2 = new System.Windows.Forms.Label();
            this.cboPrimTimeframe2 = new System.Windows.Forms.ComboBox();
            this.cboBothNumOfVisits2 = new System.Windows.Forms.ComboBox();
            this.cboPatsAssignedProv2 = new System.Windows.Forms.ComboBox();
            this.cboBothTimeframe2 = new System.Windows.Forms.ComboBox();
            this.cboPrimNumOfVisits2 = new System.Windows.Forms.ComboBox();
            this.lblNumOfVisits2 = new System.Windows.Forms.Label();
            this.lblType2 = new System.Windows.Forms.Label();
            this.chkCaseManager2 = new System.Windows.Forms.CheckBox();
            this.chkBoth2 = new System.Windows.Forms.CheckBox();
            this.chkDPCP2 = new System.Windows.Forms.CheckBox();
            this.chkPrimary2 = new System.Windows.Forms.CheckBox();
            this.pnlMyPatients = new System.Windows.Forms.Panel();
            this.lblDef4 = new System.Windows.Forms.Label();
            this.lblDef3 = new System.Windows.Forms.Label();
            this.lblDef2 = new System.Windows.Forms.Label();
            this.lblDef1 = new System.Windows.Forms.Label();
            this.lblMyPatsDesc2 = new System.Windows.Forms.Label();
            this.ubtnUserPrefs2 = new Infragistics.Win.Misc.UltraButton();
            this.uegbFilters = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.uegbpFilters = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.uegbOtherFilters = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.uegbpOtherFilters = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lstPanels2 = new System.Windows.Forms.ListBox();
            this.ubtnPanelEdit2 = new Infragistics.Win.Misc.UltraButton();
            this.lblPanel2 = new System.Windows.Forms.Label();
            this.uegbVisitFilters = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.uegbpVisitFilters = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.txtNumVisitsTo = new System.Windows.Forms.TextBox();
            this.lblNumVisitsTo = new System.Windows.Forms.Label();
            this.cboNumVisitsQual = new System.Windows.Forms.ComboBox();
            this.ubtnClinicEdit = new Infragistics.Win.Misc.UltraButton();
            this.lstClinicCodes = new System.Windows.Forms.ListBox();
            this.lblVisitClinic = new System.Windows.Forms.Label();
            this.txtNumVisits2 = new System.Windows.Forms.TextBox();
            this.lblNumVisits2 = new System.Windows.Forms.Label();
            this.cboVisitProvider2 = new System.Windows.Forms.ComboBox();
            this.lblVisitProvider2 = new System.Windows.Forms.Label();
            this.ugbVisitRange2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugbVisitRangeButtons = new Infragistics.Win.Misc.UltraGroupBox();
            this.radVisitByDate = new System.Windows.Forms.RadioButton();
            this.radVisitByTmframe = new System.Windows.Forms.RadioButton();
            this.cboVisitTmframe = new System.Windows.Forms.ComboBox();
            this.udtVisitDtFrom2 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtVisitDtTo2 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblVisitDtTo2 = new System.Windows.Forms.Label();
            this.uegbPatientFilters = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.uegbpPatientFilters = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ugbCategory = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugbCategoryButtons = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblDeceasedDtTo = new System.Windows.Forms.Label();
            this.udtDeceasedAsOfThru = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblDeceasedAsOf = new System.Windows.Forms.Label();
            this.udtDeceasedAsOf = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.radBothLivingAndDeceased = new System.Windows.Forms.RadioButton();
            this.radDeceased = new System.Windows.Forms.RadioButton();
            this.radLiving = new System.Windows.Forms.RadioButton();
            this.ugbCommunity2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugbCommunityButtons = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblCommTaxList = new System.Windows.Forms.Label();
            this.lstCommTaxList = new System.Windows.Forms.ListBox();
            this.cboCommunityType = new System.Windows.Forms.ComboBox();
            this.ubtnCommTax = new Infragistics.Win.Misc.UltraButton();
            this.ubtnCommEdit2 = new Infragistics.Win.Misc.UltraButton();
            this.radCommBySelection = new System.Windows.Forms.RadioButton();
            this.radCommByTax = new System.Windows.Forms.RadioButton();
            this.lstCommunities2 = new System.Windows.Forms.ListBox();
            this.cboCommTax2 = new System.Windows.Forms.ComboBox();
            this.ubtnBeneficiaryEdit = new Infragistics.Win.Misc.UltraButton();
            this.lstBeneficiaries = new System.Windows.Forms.ListBox();
            this.lblAge2 = new System.Windows.Forms.Label();
            this.lblBeneficiary = new System.Windows.Forms.Label();
            this.lblGender2 = new System.Windows.Forms.Label();
            this.cboAgeToType2 = new System.Windows.Forms.ComboBox();
            this.cboAgeFromType2 = new System.Windows.Forms.ComboBox();
            this.txtAgeTo2 = new System.Windows.Forms.TextBox();
            this.lblAgeTo2 = new System.Windows.Forms.Label();
            this.cboAgeQual2 = new System.Windows.Forms.ComboBox();
            this.cboGender2 = new System.Windows.Forms.ComboBox();
            this.txtAgeFrom2 = new System.Windows.Forms.TextBox();
            this.uegbDxTag = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ugdDxTags = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ubtnDiagEdit2 = new Infragistics.Win.Misc.UltraButton();
            this.chkDxCatOperator = new System.Windows.Forms.CheckBox();
            this.lblGeneratedDesc2 = new System.Windows.Forms.Label();
            this.lblPanelName2 = new System.Windows.Forms.Label();
            this.txtPanelName2 = new System.Windows.Forms.TextBox();
            this.txtPanelDesc2 = new System.Windows.Forms.TextBox();
            this.lblPanelDesc2 = new System.Windows.Forms.Label();
            this.utpcLayouts = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblCareMgmtGrp = new System.Windows.Forms.Label();
            this.ubtnAsthmaLayout = new Infragistics.Win.Misc.UltraButton();
            this.ubtnHIVAIDSLayout = new Infragistics.Win.Misc.UltraButton();
            this.ubtnPatListLayout = new Infragistics.Win.Misc.UltraButton();
            this.ubtnRemindersLayout = new Infragistics.Win.Misc.UltraButton();
            this.ubtnNatlPerfLayout = new Infragistics.Win.Misc.UltraButton();
            this.utpcSharing = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblShareLayouts = new System.Windows.Forms.Label();
            this.chkShareLayouts = new System.Windows.Forms.CheckBox();
            this.udtShareEndDt = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtShareStartDt = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ustsSharing = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.ugdtShared = new GalvoZa.iCare.ultraGridToolbar();
            this.ugdShared = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.ubtnEdit = new Infragistics.Win.Misc.UltraButton();
            this.chkTemp = new System.Windows.Forms.CheckBox();
            this.radInactive = new System.Windows.Forms.RadioButton();
            this.ubtnRemove = new Infragistics.Win.Misc.UltraButton();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblAccess = new System.Windows.Forms.Label();
            this.radReadWrite = new System.Windows.Forms.RadioButton();
            this.radReadOnly = new System.Windows.Forms.RadioButton();
            this.ubtnAdd = new Infragistics.Win.Misc.UltraButton();
            this.cboUser = new System.Windows.Forms.ComboBox();
            this.lblSharedWith = new System.Windows.Forms.Label();
            this.utpcPreview = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ugdtPreview = new GalvoZa.iCare.ultraGridToolbar();
            this.ugdPreview = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ilstPanelDef = new System.Windows.Forms.ImageList(this.components);
            this.ustsPreview = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.utpcAutoRefresh = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grpiCareGeneral = new System.Windows.Forms.GroupBox();
            this.grpNightlyJobSettings = new System.Windows.Forms.GroupBox();
            this.lblNightlyJobDesc = new System.Windows.Forms.Label();
            this.grpPanelSpecific = new System.Windows.Forms.GroupBox();
            this.grpAutoRefreshSettings = new System.Windows.Forms.GroupBox();
            this.radRefreshNightly = new System.Windows.Forms.RadioButton();
            this.chkAutoRefresh = new System.Windows.Forms.CheckBox();
            this.radRefreshAtLogin = new System.Windows.Forms.RadioButton();
            this.radRefreshBoth = new System.Windows.Forms.RadioButton();
            this.grpRefreshProps = new System.Windows.Forms.GroupBox();
            this.lblLastPopulatedData = new System.Windows.Forms.Label();
            this.lblDTLastPopulatedData = new System.Windows.Forms.Label();
            this.lblLastPopulatedBy = new System.Windows.Forms.Label();
            this.lblDTLastPopulated = new System.Windows.Forms.Label();
            this.utpcDefinition_New = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utpcLayout = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utpcReminders = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utpcGPRA = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utpcMyMeasures = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mnuContext = new System.Windows.Forms.ContextMenu();
            this.mnuContextEdit = new System.Windows.Forms.MenuItem();
            this.mnuContextRemove = new System.Windows.Forms.MenuItem();
            this.mnuSeparator = new System.Windows.Forms.MenuItem();
            this.mnuContextFind = new System.Windows.Forms.MenuItem();
            this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.ubtnSave = new Infragistics.Win.Misc.UltraButton();
            this.utcPanelDef = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.utscpPanelDef = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ttpMyPatsDesc = new System.Windows.Forms.ToolTip(this.components);
            this.ttpGeneratedDesc = new System.Windows.Forms.ToolTip(this.components);
            this.ttpAgeHelp = new System.Windows.Forms.ToolTip(this.components);
            this.errDPanelDef = new System.Windows.Forms.ErrorProvider(this.components);
            this.hlpPanelDef = new System.Windows.Forms.HelpProvider();
            this.utpcDefinition2.SuspendLayout();
            this.splDefinition.Panel1.SuspendLayout();
            this.splDefinition.Panel2.SuspendLayout();
            this.splDefinition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uegbSearchOptions)).BeginInit();
            this.uegbSearchOptions.SuspendLayout();
            this.uegbpSearchOptions.SuspendLayout();
            this.splParameters.Panel1.SuspendLayout();
            this.splParameters.Panel2.SuspendLayout();
            this.splParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uegbParameters)).BeginInit();
            this.uegbParameters.SuspendLayout();
            this.uegbpParameters.SuspendLayout();
            this.pnlEHRPersonalList.SuspendLayout();
            this.pnlRegister2.SuspendLayout();
            this.pnlQMan2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucboQMan)).BeginInit();
            this.pnlSchedAppts2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbApptRange2)).BeginInit();
            this.ugbApptRange2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtApptDtTo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtApptDtFrom2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbApptLocations)).BeginInit();
            this.ugbApptLocations.SuspendLayout();
            this.pnlPatsAssignedTo2.SuspendLayout();
            this.pnlMyPatients.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uegbFilters)).BeginInit();
            this.uegbFilters.SuspendLayout();
            this.uegbpFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uegbOtherFilters)).BeginInit();
            this.uegbOtherFilters.SuspendLayout();
            this.uegbpOtherFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uegbVisitFilters)).BeginInit();
            this.uegbVisitFilters.SuspendLayout();
            this.uegbpVisitFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbVisitRange2)).BeginInit();
            this.ugbVisitRange2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbVisitRangeButtons)).BeginInit();
            this.ugbVisitRangeButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtVisitDtFrom2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtVisitDtTo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uegbPatientFilters)).BeginInit();
            this.uegbPatientFilters.SuspendLayout();
            this.uegbpPatientFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbCategory)).BeginInit();
            this.ugbCategory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbCategoryButtons)).BeginInit();
            this.ugbCategoryButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtDeceasedAsOfThru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtDeceasedAsOf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbCommunity2)).BeginInit();
            this.ugbCommunity2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbCommunityButtons)).BeginInit();
            this.ugbCommunityButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uegbDxTag)).BeginInit();
            this.uegbDxTag.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdDxTags)).BeginInit();
            this.utpcLayouts.SuspendLayout();
            this.utpcSharing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtShareEndDt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtShareStartDt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdShared)).BeginInit();
            this.utpcPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdPreview)).BeginInit();
            this.utpcAutoRefresh.SuspendLayout();
            this.grpiCareGeneral.SuspendLayout();
            this.grpNightlyJobSettings.SuspendLayout();
            this.grpPanelSpecific.SuspendLayout();
            this.grpAutoRefreshSettings.SuspendLayout();
            this.grpRefreshProps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utcPanelDef)).BeginInit();
            this.utcPanelDef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errDPanelDef)).BeginInit();
            this.SuspendLayout();
            // 
            // utpcDefinition2
            // 
            this.utpcDefinition2.Controls.Add(this.splDefinition);
            this.utpcDefinition2.Controls.Add(this.lblGeneratedDesc2);
            this.utpcDefinition2.Controls.Add(this.lblPanelName2);
            this.utpcDefinition2.Controls.Add(this.txtPanelName2);
            this.utpcDefinition2.Controls.Add(this.txtPanelDesc2);
            this.utpcDefinition2.Controls.Add(this.lblPanelDesc2);
            this.utpcDefinition2.Location = new System.Drawing.Point(2, 21);
            this.utpcDefinition2.Name = "utpcDefinition2";
            this.utpcDefinition2.Size = new System.Drawing.Size(946, 581);
            // 
            // splDefinition
            // 
            this.splDefinition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splDefinition.BackColor = System.Drawing.Color.Transparent;
            this.splDefinition.IsSplitterFixed = true;
            this.splDefinition.Location = new System.Drawing.Point(0, 58);
            this.splDefinition.Name = "splDefinition";
            // 
            // splDefinition.Panel1
            // 
            this.splDefinition.Panel1.Controls.Add(this.uegbSearchOptions);
            // 
            // splDefinition.Panel2
            // 
            this.splDefinition.Panel2.AutoScroll = true;
            this.splDefinition.Panel2.Controls.Add(this.splParameters);
            this.splDefinition.Size = new System.Drawing.Size(946, 522);
            this.splDefinition.SplitterDistance = 164;
            this.splDefinition.TabIndex = 5;
            // 
            // uegbSearchOptions
            // 
            this.uegbSearchOptions.Controls.Add(this.uegbpSearchOptions);
            this.uegbSearchOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.uegbSearchOptions.ExpandedSize = new System.Drawing.Size(164, 321);
            this.uegbSearchOptions.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            this.uegbSearchOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uegbSearchOptions.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.uegbSearchOptions.Location = new System.Drawing.Point(0, 0);
            this.uegbSearchOptions.Name = "uegbSearchOptions";
            this.uegbSearchOptions.Size = new System.Drawing.Size(164, 321);
            this.uegbSearchOptions.TabIndex = 0;
            this.uegbSearchOptions.Text = "Population Search Options";
            this.uegbSearchOptions.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            this.uegbSearchOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.uegbSearchOptions_ExpandedStateChanging);
            // 
            // uegbpSearchOptions
            // 
            this.uegbpSearchOptions.AutoSize = true;
            this.uegbpSearchOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uegbpSearchOptions.Controls.Add(this.chkFilters2);
            this.uegbpSearchOptions.Controls.Add(this.radAdHoc2);
            this.uegbpSearchOptions.Controls.Add(this.radEHRPersonalList);
            this.uegbpSearchOptions.Controls.Add(this.radRegister2);
            this.uegbpSearchOptions.Controls.Add(this.radQMan2);
            this.uegbpSearchOptions.Controls.Add(this.radSchedAppts2);
            this.uegbpSearchOptions.Controls.Add(this.radPatsAssignedTo2);
            this.uegbpSearchOptions.Controls.Add(this.radMyPatients2);
            this.uegbpSearchOptions.Controls.Add(this.radManual2);
            this.uegbpSearchOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uegbpSearchOptions.Location = new System.Drawing.Point(3, 16);
            this.uegbpSearchOptions.Name = "uegbpSearchOptions";
            this.uegbpSearchOptions.Size = new System.Drawing.Size(158, 302);
            this.uegbpSearchOptions.TabIndex = 0;
            // 
            // chkFilters2
            // 
            this.chkFilters2.BackColor = System.Drawing.Color.Transparent;
            this.chkFilters2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFilters2.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFilters2.Location = new System.Drawing.Point(0, 245);
            this.chkFilters2.Name = "chkFilters2";
            this.chkFilters2.Size = new System.Drawing.Size(158, 39);
            this.chkFilters2.TabIndex = 11;
            this.chkFilters2.Text = "Apply Additional Filters?";
            this.chkFilters2.Visible = false;
            this.chkFilters2.UseVisualStyleBackColor = false;
            this.chkFilters2.CheckedChanged += new System.EventHandler(this.chkFilters2_CheckedChanged);
            // 
            // radAdHoc2
            // 
            this.radAdHoc2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radAdHoc2.Dock = System.Windows.Forms.DockStyle.Top;
            this.radAdHoc2.Location = new System.Drawing.Point(0, 219);
            this.radAdHoc2.Name = "radAdHoc2";
            this.radAdHoc2.Size = new System.Drawing.Size(158, 26);
            this.radAdHoc2.TabIndex = 10;
            this.radAdHoc2.Text = "Ad Hoc Search";
            this.radAdHoc2.CheckedChanged += new System.EventHandler(this.radAdHoc2_CheckedChanged);
            // 
            // radEHRPersonalList
            // 
            this.radEHRPersonalList.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radEHRPersonalList.Dock = System.Windows.Forms.DockStyle.Top;
            this.radEHRPersonalList.Location = new System.Drawing.Point(0, 193);
            this.radEHRPersonalList.Name = "radEHRPersonalList";
            this.radEHRPersonalList.Size = new System.Drawing.Size(158, 26);
            this.radEHRPersonalList.TabIndex = 9;
            this.radEHRPersonalList.Text = "EHR Personal List";
            this.radEHRPersonalList.CheckedChanged += new System.EventHandler(this.radEHRPersonalList_CheckedChanged);
            // 
            // radRegister2
            // 
            this.radRegister2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radRegister2.Dock = System.Windows.Forms.DockStyle.Top;
            this.radRegister2.Location = new System.Drawing.Point(0, 167);
            this.radRegister2.Name = "radRegister2";
            this.radRegister2.Size = new System.Drawing.Size(158, 26);
            this.radRegister2.TabIndex = 8;
            this.radRegister2.Text = "RPMS Register";
            this.radRegister2.CheckedChanged += new System.EventHandler(this.radRegister2_CheckedChanged);
            // 
            // radQMan2
            // 
            this.radQMan2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radQMan2.Dock = System.Windows.Forms.DockStyle.Top;
            this.radQMan2.Location = new System.Drawing.Point(0, 141);
            this.radQMan2.Name = "radQMan2";
            this.radQMan2.Size = new System.Drawing.Size(158, 26);
            this.radQMan2.TabIndex = 7;
            this.radQMan2.Text = "QMan Template";
            this.radQMan2.CheckedChanged += new System.EventHandler(this.radQMan2_CheckedChanged);
            // 
            // radSchedAppts2
            // 
            this.radSchedAppts2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radSchedAppts2.Dock = System.Windows.Forms.DockStyle.Top;
            this.radSchedAppts2.Location = new System.Drawing.Point(0, 115);
            this.radSchedAppts2.Name = "radSchedAppts2";
            this.radSchedAppts2.Size = new System.Drawing.Size(158, 26);
            this.radSchedAppts2.TabIndex = 6;
            this.radSchedAppts2.Text = "Scheduled Appts";
            this.radSchedAppts2.CheckedChanged += new System.EventHandler(this.radSchedAppts2_CheckedChanged);
            // 
            // radPatsAssignedTo2
            // 
            this.radPatsAssignedTo2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radPatsAssignedTo2.Dock = System.Windows.Forms.DockStyle.Top;
            this.radPatsAssignedTo2.Location = new System.Drawing.Point(0, 89);
            this.radPatsAssignedTo2.Name = "radPatsAssignedTo2";
            this.radPatsAssignedTo2.Size = new System.Drawing.Size(158, 26);
            this.radPatsAssignedTo2.TabIndex = 5;
            this.radPatsAssignedTo2.Text = "Patients Assigned to";
            this.radPatsAssignedTo2.CheckedChanged += new System.EventHandler(this.radPatsAssignedTo2_CheckedChanged);
            // 
            // radMyPatients2
            // 
            this.radMyPatients2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radMyPatients2.Dock = System.Windows.Forms.DockStyle.Top;
            this.radMyPatients2.Location = new System.Drawing.Point(0, 63);
            this.radMyPatients2.Name = "radMyPatients2";
            this.radMyPatients2.Size = new System.Drawing.Size(158, 26);
            this.radMyPatients2.TabIndex = 4;
            this.radMyPatients2.Text = "My Patients";
            this.radMyPatients2.CheckedChanged += new System.EventHandler(this.radMyPatients2_CheckedChanged);
            // 
            // radManual2
            // 
            this.radManual2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radManual2.Checked = true;
            this.radManual2.Dock = System.Windows.Forms.DockStyle.Top;
            this.radManual2.Location = new System.Drawing.Point(0, 0);
            this.radManual2.Name = "radManual2";
            this.radManual2.Size = new System.Drawing.Size(158, 63);
            this.radManual2.TabIndex = 3;
            this.radManual2.TabStop = true;
            this.radManual2.Text = "No Predefined Population Search - Add Patients manually";
            this.radManual2.CheckedChanged += new System.EventHandler(this.radManual2_CheckedChanged);
            // 
            // splParameters
            // 
            this.splParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splParameters.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splParameters.IsSplitterFixed = true;
            this.splParameters.Location = new System.Drawing.Point(0, 0);
            this.splParameters.Name = "splParameters";
            this.splParameters.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splParameters.Panel1
            // 
            this.splParameters.Panel1.Controls.Add(this.uegbParameters);
            // 
            // splParameters.Panel2
            // 
            this.splParameters.Panel2.Controls.Add(this.uegbFilters);
            this.splParameters.Size = new System.Drawing.Size(778, 522);
            this.splParameters.SplitterDistance = 25;
            this.splParameters.TabIndex = 1;
            // 
            // uegbParameters
            // 
            this.uegbParameters.Controls.Add(this.uegbpParameters);
            this.uegbParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.uegbParameters.Enabled = false;
            this.uegbParameters.Expanded = false;
            this.uegbParameters.ExpandedSize = new System.Drawing.Size(778, 582);
            this.uegbParameters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uegbParameters.Location = new System.Drawing.Point(0, 0);
            this.uegbParameters.Name = "uegbParameters";
            this.uegbParameters.Size = new System.Drawing.Size(778, 26);
            this.uegbParameters.TabIndex = 11;
            this.uegbParameters.Text = "Parameters - n/a";
            this.uegbParameters.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            this.uegbParameters.ExpandedStateChanged += new System.EventHandler(this.uegbParameters_ExpandedStateChanged);
            // 
            // uegbpParameters
            // 
            this.uegbpParameters.AutoScroll = true;
            this.uegbpParameters.AutoSize = true;
            this.uegbpParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uegbpParameters.Controls.Add(this.pnlEHRPersonalList);
            this.uegbpParameters.Controls.Add(this.pnlRegister2);
            this.uegbpParameters.Controls.Add(this.pnlQMan2);
            this.uegbpParameters.Controls.Add(this.pnlSchedAppts2);
            this.uegbpParameters.Controls.Add(this.pnlPatsAssignedTo2);
            this.uegbpParameters.Controls.Add(this.pnlMyPatients);
            this.uegbpParameters.Location = new System.Drawing.Point(-10001, -9997);
            this.uegbpParameters.Name = "uegbpParameters";
            this.uegbpParameters.Size = new System.Drawing.Size(0, 625);
            this.uegbpParameters.TabIndex = 0;
            this.uegbpParameters.Visible = false;
            // 
            // pnlEHRPersonalList
            // 
            this.pnlEHRPersonalList.Controls.Add(this.ubtnEditEHRPersonalList);
            this.pnlEHRPersonalList.Controls.Add(this.lstEHRPersonalLists);
            this.pnlEHRPersonalList.Controls.Add(this.lblEHRPersonalList);
            this.pnlEHRPersonalList.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEHRPersonalList.Location = new System.Drawing.Point(0, 556);
            this.pnlEHRPersonalList.Name = "pnlEHRPersonalList";
            this.pnlEHRPersonalList.Size = new System.Drawing.Size(0, 69);
            this.pnlEHRPersonalList.TabIndex = 5;
            this.pnlEHRPersonalList.TabStop = true;
            // 
            // ubtnEditEHRPersonalList
            // 
            this.ubtnEditEHRPersonalList.Location = new System.Drawing.Point(28, 26);
            this.ubtnEditEHRPersonalList.Name = "ubtnEditEHRPersonalList";
            this.ubtnEditEHRPersonalList.Size = new System.Drawing.Size(48, 23);
            this.ubtnEditEHRPersonalList.TabIndex = 48;
            this.ubtnEditEHRPersonalList.Text = "Edit";
            this.ubtnEditEHRPersonalList.Click += new System.EventHandler(this.ubtnEditEHRPersonalList_Click);
            // 
            // lstEHRPersonalLists
            // 
            this.lstEHRPersonalLists.FormattingEnabled = true;
            this.lstEHRPersonalLists.Location = new System.Drawing.Point(83, 10);
            this.lstEHRPersonalLists.Name = "lstEHRPersonalLists";
            this.lstEHRPersonalLists.Size = new System.Drawing.Size(144, 43);
            this.lstEHRPersonalLists.TabIndex = 49;
            this.lstEHRPersonalLists.TabStop = false;
            // 
            // lblEHRPersonalList
            // 
            this.lblEHRPersonalList.AutoSize = true;
            this.lblEHRPersonalList.Location = new System.Drawing.Point(3, 10);
            this.lblEHRPersonalList.Name = "lblEHRPersonalList";
            this.lblEHRPersonalList.Size = new System.Drawing.Size(74, 13);
            this.lblEHRPersonalList.TabIndex = 11;
            this.lblEHRPersonalList.Text = "*Personal List:";
            // 
            // pnlRegister2
            // 
            this.pnlRegister2.BackColor = System.Drawing.Color.Transparent;
            this.pnlRegister2.Controls.Add(this.lstRegisterStatus2);
            this.pnlRegister2.Controls.Add(this.ubtnRegisterStatusEdit2);
            this.pnlRegister2.Controls.Add(this.lblRegisterStatus2);
            this.pnlRegister2.Controls.Add(this.cboRegister2);
            this.pnlRegister2.Controls.Add(this.cboSubRegister2);
            this.pnlRegister2.Controls.Add(this.lblSubRegister2);
            this.pnlRegister2.Controls.Add(this.lblRegister);
            this.pnlRegister2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRegister2.Location = new System.Drawing.Point(0, 497);
            this.pnlRegister2.Name = "pnlRegister2";
            this.pnlRegister2.Size = new System.Drawing.Size(0, 59);
            this.pnlRegister2.TabIndex = 4;
            this.pnlRegister2.TabStop = true;
            // 
            // lstRegisterStatus2
            // 
            this.lstRegisterStatus2.Location = new System.Drawing.Point(477, 6);
            this.lstRegisterStatus2.Name = "lstRegisterStatus2";
            this.lstRegisterStatus2.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstRegisterStatus2.Size = new System.Drawing.Size(127, 43);
            this.lstRegisterStatus2.TabIndex = 102;
            this.lstRegisterStatus2.TabStop = false;
            this.lstRegisterStatus2.Visible = false;
            // 
            // ubtnRegisterStatusEdit2
            // 
            this.ubtnRegisterStatusEdit2.Location = new System.Drawing.Point(407, 24);
            this.ubtnRegisterStatusEdit2.Name = "ubtnRegisterStatusEdit2";
            this.ubtnRegisterStatusEdit2.Size = new System.Drawing.Size(64, 23);
            this.ubtnRegisterStatusEdit2.TabIndex = 102;
            this.ubtnRegisterStatusEdit2.Text = "Edit";
            this.ubtnRegisterStatusEdit2.Visible = false;
            this.ubtnRegisterStatusEdit2.Click += new System.EventHandler(this.ubtnRegisterStatusEdit2_Click);
            // 
            // lblRegisterStatus2
            // 
            this.lblRegisterStatus2.Location = new System.Drawing.Point(404, 6);
            this.lblRegisterStatus2.Name = "lblRegisterStatus2";
            this.lblRegisterStatus2.Size = new System.Drawing.Size(41, 16);
            this.lblRegisterStatus2.TabIndex = 96;
            this.lblRegisterStatus2.Text = "Status:";
            this.lblRegisterStatus2.Visible = false;
            // 
            // cboRegister2
            // 
            this.cboRegister2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboRegister2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboRegister2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRegister2.Location = new System.Drawing.Point(105, 6);
            this.cboRegister2.Name = "cboRegister2";
            this.cboRegister2.Size = new System.Drawing.Size(277, 21);
            this.cboRegister2.TabIndex = 61;
            this.cboRegister2.Tag = "REG";
            this.cboRegister2.SelectedIndexChanged += new System.EventHandler(this.cboRegister2_SelectedIndexChanged);
            this.cboRegister2.Leave += new System.EventHandler(this.cboRegister2_Leave);
            this.cboRegister2.Enter += new System.EventHandler(this.cboRegister2_Enter);
            this.cboRegister2.DropDown += new System.EventHandler(this.cboRegister2_DropDown);
            // 
            // cboSubRegister2
            // 
            this.cboSubRegister2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboSubRegister2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSubRegister2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSubRegister2.Location = new System.Drawing.Point(105, 33);
            this.cboSubRegister2.Name = "cboSubRegister2";
            this.cboSubRegister2.Size = new System.Drawing.Size(277, 21);
            this.cboSubRegister2.TabIndex = 62;
            this.cboSubRegister2.Tag = "REG";
            this.cboSubRegister2.Visible = false;
            this.cboSubRegister2.SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
            this.cboSubRegister2.Enter += new System.EventHandler(this.ClearErrorOnControl);
            // 
            // lblSubRegister2
            // 
            this.lblSubRegister2.AutoSize = true;
            this.lblSubRegister2.Location = new System.Drawing.Point(4, 36);
            this.lblSubRegister2.Name = "lblSubRegister2";
            this.lblSubRegister2.Size = new System.Drawing.Size(75, 13);
            this.lblSubRegister2.TabIndex = 95;
            this.lblSubRegister2.Text = "*Sub Register:";
            this.lblSubRegister2.Visible = false;
            // 
            // lblRegister
            // 
            this.lblRegister.AutoSize = true;
            this.lblRegister.Location = new System.Drawing.Point(4, 9);
            this.lblRegister.Name = "lblRegister";
            this.lblRegister.Size = new System.Drawing.Size(84, 13);
            this.lblRegister.TabIndex = 103;
            this.lblRegister.Text = "*Register Name:";
            // 
            // pnlQMan2
            // 
            this.pnlQMan2.Controls.Add(this.ucboQMan);
            this.pnlQMan2.Controls.Add(this.lblQMan);
            this.pnlQMan2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQMan2.Location = new System.Drawing.Point(0, 462);
            this.pnlQMan2.Name = "pnlQMan2";
            this.pnlQMan2.Size = new System.Drawing.Size(0, 35);
            this.pnlQMan2.TabIndex = 3;
            this.pnlQMan2.TabStop = true;
            // 
            // ucboQMan
            // 
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ucboQMan.CheckedListSettings.CheckStateMember = "";
            this.ucboQMan.DisplayLayout.Appearance = appearance35;
            ultraGridColumn16.Header.VisiblePosition = 0;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn17.Header.VisiblePosition = 1;
            ultraGridColumn17.Header.Caption = "Template Name";
            ultraGridColumn17.Width = 300;
            ultraGridColumn18.Header.VisiblePosition = 2;
            ultraGridColumn18.Header.Caption = "Template Type";
            ultraGridColumn19.Header.VisiblePosition = 3;
            ultraGridColumn19.Header.Caption = "Created By";
            ultraGridColumn20.Header.VisiblePosition = 4;
            ultraGridColumn20.Header.Caption = "Completed Date";
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20});
            this.ucboQMan.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.ucboQMan.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucboQMan.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance39.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance39.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance39.BorderColor = System.Drawing.SystemColors.Window;
            this.ucboQMan.DisplayLayout.GroupByBox.Appearance = appearance39;
            appearance37.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucboQMan.DisplayLayout.GroupByBox.BandLabelAppearance = appearance37;
            this.ucboQMan.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucboQMan.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.ucboQMan.DisplayLayout.MaxColScrollRegions = 1;
            this.ucboQMan.DisplayLayout.MaxRowScrollRegions = 1;
            appearance16.BackColor = System.Drawing.SystemColors.Window;
            appearance16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucboQMan.DisplayLayout.Override.ActiveCellAppearance = appearance16;
            appearance22.BackColor = System.Drawing.SystemColors.Highlight;
            appearance22.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ucboQMan.DisplayLayout.Override.ActiveRowAppearance = appearance22;
            this.ucboQMan.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucboQMan.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            this.ucboQMan.DisplayLayout.Override.CardAreaAppearance = appearance25;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            appearance23.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ucboQMan.DisplayLayout.Override.CellAppearance = appearance23;
            this.ucboQMan.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucboQMan.DisplayLayout.Override.CellPadding = 0;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            this.ucboQMan.DisplayLayout.Override.GroupByRowAppearance = appearance13;
            appearance17.TextHAlignAsString = "Left";
            this.ucboQMan.DisplayLayout.Override.HeaderAppearance = appearance17;
            this.ucboQMan.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucboQMan.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            this.ucboQMan.DisplayLayout.Override.RowAppearance = appearance19;
            this.ucboQMan.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ucboQMan.DisplayLayout.Override.TemplateAddRowAppearance = appearance14;
            this.ucboQMan.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucboQMan.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucboQMan.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucboQMan.DisplayMember = "QMAN_TEMPLATE_NAME";
            this.ucboQMan.Location = new System.Drawing.Point(105, 6);
            this.ucboQMan.Name = "ucboQMan";
            this.ucboQMan.Size = new System.Drawing.Size(499, 22);
            this.ucboQMan.TabIndex = 12;
            this.ucboQMan.ValueMember = "QMAN_IEN";
            this.ucboQMan.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.ucboQMan_RowSelected);
            this.ucboQMan.Enter += new System.EventHandler(this.ucboQMan_Enter);
            this.ucboQMan.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.ucboQMan_BeforeDropDown);
            // 
            // lblQMan
            // 
            this.lblQMan.AutoSize = true;
            this.lblQMan.Location = new System.Drawing.Point(3, 10);
            this.lblQMan.Name = "lblQMan";
            this.lblQMan.Size = new System.Drawing.Size(89, 13);
            this.lblQMan.TabIndex = 11;
            this.lblQMan.Text = "*Template Name:";
            // 
            // pnlSchedAppts2
            // 
            this.pnlSchedAppts2.BackColor = System.Drawing.Color.Transparent;
            this.pnlSchedAppts2.Controls.Add(this.ugbApptRange2);
            this.pnlSchedAppts2.Controls.Add(this.ugbApptLocations);
            this.pnlSchedAppts2.Controls.Add(this.lblSelectLocationMsg);
            this.pnlSchedAppts2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSchedAppts2.Location = new System.Drawing.Point(0, 272);
            this.pnlSchedAppts2.Name = "pnlSchedAppts2";
            this.pnlSchedAppts2.Size = new System.Drawing.Size(0, 190);
            this.pnlSchedAppts2.TabIndex = 2;
            this.pnlSchedAppts2.TabStop = true;
            // 
            // ugbApptRange2
            // 
            this.ugbApptRange2.Controls.Add(this.radApptRangeByDate);
            this.ugbApptRange2.Controls.Add(this.cboApptTmframe);
            this.ugbApptRange2.Controls.Add(this.radApptRangeByTmframe);
            this.ugbApptRange2.Controls.Add(this.udtApptDtTo2);
            this.ugbApptRange2.Controls.Add(this.udtApptDtFrom2);
            this.ugbApptRange2.Controls.Add(this.lblApptDtTo2);
            this.ugbApptRange2.Location = new System.Drawing.Point(7, 6);
            this.ugbApptRange2.Name = "ugbApptRange2";
            this.ugbApptRange2.Size = new System.Drawing.Size(330, 75);
            this.ugbApptRange2.TabIndex = 0;
            this.ugbApptRange2.Text = "*Appointment Range";
            // 
            // radApptRangeByDate
            // 
            this.radApptRangeByDate.AutoSize = true;
            this.radApptRangeByDate.Checked = true;
            this.radApptRangeByDate.Location = new System.Drawing.Point(6, 19);
            this.radApptRangeByDate.Name = "radApptRangeByDate";
            this.radApptRangeByDate.Size = new System.Drawing.Size(63, 17);
            this.radApptRangeByDate.TabIndex = 0;
            this.radApptRangeByDate.TabStop = true;
            this.radApptRangeByDate.Text = "By Date";
            this.radApptRangeByDate.CheckedChanged += new System.EventHandler(this.radApptRangeByDate_CheckedChanged);
            // 
            // cboApptTmframe
            // 
            this.cboApptTmframe.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboApptTmframe.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboApptTmframe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboApptTmframe.Enabled = false;
            this.cboApptTmframe.Items.AddRange(new object[] {
            "",
            "Today",
            "Tomorrow",
            "This Week",
            "Next Week",
            "Next 30 Days",
            "Yesterday",
            "Last Week",
            "Last 2 Weeks",
            "Last 30 Days"});
            this.cboApptTmframe.Location = new System.Drawing.Point(99, 44);
            this.cboApptTmframe.Name = "cboApptTmframe";
            this.cboApptTmframe.Size = new System.Drawing.Size(210, 21);
            this.cboApptTmframe.TabIndex = 4;
            this.cboApptTmframe.Tag = "AGEQ";
            this.cboApptTmframe.SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
            this.cboApptTmframe.Enter += new System.EventHandler(this.cboApptTmframe_Enter);
            // 
            // radApptRangeByTmframe
            // 
            this.radApptRangeByTmframe.AutoSize = true;
            this.radApptRangeByTmframe.Location = new System.Drawing.Point(6, 45);
            this.radApptRangeByTmframe.Name = "radApptRangeByTmframe";
            this.radApptRangeByTmframe.Size = new System.Drawing.Size(89, 17);
            this.radApptRangeByTmframe.TabIndex = 1;
            this.radApptRangeByTmframe.Text = "By Timeframe";
            this.radApptRangeByTmframe.CheckedChanged += new System.EventHandler(this.radApptRangeByTmframe_CheckedChanged);
            // 
            // udtApptDtTo2
            // 
            this.udtApptDtTo2.DateTime = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.udtApptDtTo2.Location = new System.Drawing.Point(221, 17);
            this.udtApptDtTo2.Name = "udtApptDtTo2";
            this.udtApptDtTo2.NullText = "(none)";
            this.udtApptDtTo2.Size = new System.Drawing.Size(88, 21);
            this.udtApptDtTo2.TabIndex = 3;
            this.udtApptDtTo2.Value = null;
            this.udtApptDtTo2.ValueChanged += new System.EventHandler(this.udtApptDtTo2_ValueChanged);
            this.udtApptDtTo2.Leave += new System.EventHandler(this.udtApptDtTo2_Leave);
            this.udtApptDtTo2.Enter += new System.EventHandler(this.ClearErrorOnControl);
            // 
            // udtApptDtFrom2
            // 
            this.udtApptDtFrom2.Location = new System.Drawing.Point(99, 17);
            this.udtApptDtFrom2.Name = "udtApptDtFrom2";
            this.udtApptDtFrom2.NullText = "(none)";
            this.udtApptDtFrom2.Size = new System.Drawing.Size(88, 21);
            this.udtApptDtFrom2.TabIndex = 2;
            this.udtApptDtFrom2.Value = null;
            this.udtApptDtFrom2.ValueChanged += new System.EventHandler(this.udtApptDtFrom2_ValueChanged);
            this.udtApptDtFrom2.Leave += new System.EventHandler(this.udtApptDtFrom2_Leave);
            this.udtApptDtFrom2.Enter += new System.EventHandler(this.ClearErrorOnControl);
            // 
            // lblApptDtTo2
            // 
            this.lblApptDtTo2.Location = new System.Drawing.Point(204, 19);
            this.lblApptDtTo2.Name = "lblApptDtTo2";
            this.lblApptDtTo2.Size = new System.Drawing.Size(16, 16);
            this.lblApptDtTo2.TabIndex = 70;
            this.lblApptDtTo2.Text = "to";
            // 
            // ugbApptLocations
            // 
            this.ugbApptLocations.Controls.Add(this.ubtnApptStatusEdit);
            this.ugbApptLocations.Controls.Add(this.radByClinic2);
            this.ugbApptLocations.Controls.Add(this.lstSchedApptStatuses);
            this.ugbApptLocations.Controls.Add(this.lblApptStatus);
            this.ugbApptLocations.Controls.Add(this.radByStopCode2);
            this.ugbApptLocations.Controls.Add(this.lstSchedApptsParams2);
            this.ugbApptLocations.Controls.Add(this.ubtnSchedEdit2);
            this.ugbApptLocations.Location = new System.Drawing.Point(7, 87);
            this.ugbApptLocations.Name = "ugbApptLocations";
            this.ugbApptLocations.Size = new System.Drawing.Size(591, 97);
            this.ugbApptLocations.TabIndex = 2;
            this.ugbApptLocations.Text = "*Appointment Location(s)";
            // 
            // ubtnApptStatusEdit
            // 
            this.ubtnApptStatusEdit.Location = new System.Drawing.Point(340, 70);
            this.ubtnApptStatusEdit.Name = "ubtnApptStatusEdit";
            this.ubtnApptStatusEdit.Size = new System.Drawing.Size(64, 21);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
    }
}
