using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace GalvoZa.iCare
{
    public partial class DPatientView
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.Name = "DPatientView";

            #region Components
            this.ilstPatientView = new ImageList(this.components);
            this.ilstPatientView.ImageSize = new Size(16, 16);
            this.hlpPrvPatientView = new HelpProvider();
            this.hlpPrvPatientView.HelpNamespace = "iCare_Population_Management_GUI.chm";
            this.ttpGPRA = new ToolTip(this.components);
            this.ttpCoverSheet = new ToolTip(this.components);
            this.ttpReminders = new ToolTip(this.components);
            this.ttpPCC = new ToolTip(this.components);
            this.ttpHRNs = new ToolTip(this.components);
            this.ttpRegister = new ToolTip(this.components);
            this.ttpDemographics = new ToolTip(this.components);
            this.errorProvider1 = new ErrorProvider(this.components);
            this.errorProvider1.ContainerControl = this;
            this.bsRegData = new BindingSource(this.components);
            this.udsFamilyHistDemo = new UltraDataSource();
            this.uprintDocument = new UltraPrintDocument();
            this.uprintDocument.BeginPrint += this.uprintDocument_BeginPrint;
            this.uprintDocument.PrintPage += this.uprintDocument_PrintPage;
            this.uprintDocument.EndPrint += this.uprintDocument_EndPrint;
            this.uprintDocument.PagePrinting += this.uprintDocument_PagePrinting;
            this.uprintDocument.PageFooterPrinting += this.uprintDocument_PageFooterPrinting;
            this.udlgPrintPreview = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            this.udlgPrintPreview.Name = "udlgPrintPreview";
            this.udlgPrintPreview.Document = this.uprintDocument;
            this.udlgPrintPreview.Printing += this.udlgPrintPreview_Printing;
            this.pageSetupDialogHS = new PageSetupDialog();
            this.pageSetupDialogHS.Document = this.uprintDocument;
            this.dlgPrint = new PrintDialog();
            this.dlgPrint.Document = this.uprintDocument;
            this.dlgPrint.UseEXDialog = true;
            this.copyToolStripMenuItem = new ToolStripMenuItem("&Copy");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Click += this.copyToolStripMenuItem_Click;
            this.cmnuRichTextBox = new ContextMenuStrip(this.components);
            this.cmnuRichTextBox.Name = "cmnuRichTextBox";
            this.cmnuRichTextBox.Items.AddRange(new ToolStripItem[] { this.copyToolStripMenuItem });
            #endregion

            #region Grids and grid toolbars
            this.ugdProviders = NewGrid("ugdProviders");
            this.ugdRecentVisits = NewGrid("ugdRecentVisits");
            this.ugdSchedAppts = NewGrid("ugdSchedAppts");
            this.ugdRegisters = NewGrid("ugdRegisters");
            this.ugdPanels = NewGrid("ugdPanels");
            this.ugdInsurance = NewGrid("ugdInsurance");
            this.ugdBarriers = NewGrid("ugdBarriers");
            this.ugdPatAllergies = NewGrid("ugdPatAllergies");
            this.ugdSnapDiagTags = NewGrid("ugdSnapDiagTags");
            this.ugdLastRoutineEvents = NewGrid("ugdLastRoutineEvents");
            this.ugdFamilyHistory = NewGrid("ugdFamilyHistory");
            this.ugdLastMeasurements = NewGrid("ugdLastMeasurements");
            this.ugdReproductiveFactors = NewGrid("ugdReproductiveFactors");
            this.ugdAlerts = NewGrid("ugdAlerts");
            this.ugdReminders = NewGrid("ugdReminders");
            this.ugdTxPrompts = NewGrid("ugdTxPrompts");
            this.ugdPatientGPRA = NewGrid("ugdPatientGPRA");
            this.ugdRefs = NewGrid("ugdRefs");
            this.ugdProblemList = NewGrid("ugdProblemList");
            this.ugdPCC = NewGrid("ugdPCC");
            this.ugdDxTagFactors = NewGrid("ugdDxTagFactors");
            this.ugdRegReminders = NewGrid("ugdRegReminders");
            this.ugdFamilyHistoryTab = NewGrid("ugdFamilyHistoryTab");
            this.ugdDocuments = NewGrid("ugdDocuments");

            this.ugdtProviders = iCareUtilities.NewGridToolbar("ugdtProviders", this.ugdProviders, 60);
            this.ugdtRecentVisits = iCareUtilities.NewGridToolbar("ugdtRecentVisits", this.ugdRecentVisits, 60);
            this.ugdtSchedAppts = iCareUtilities.NewGridToolbar("ugdtSchedAppts", this.ugdSchedAppts, 60);
            this.ugdtRegisters = iCareUtilities.NewGridToolbar("ugdtRegisters", this.ugdRegisters, 60);
            this.ugdtPanels = iCareUtilities.NewGridToolbar("ugdtPanels", this.ugdPanels, 60);
            this.ugdtInsurance = iCareUtilities.NewGridToolbar("ugdtInsurance", this.ugdInsurance, 60);
            this.ugdtSnapDiagTags = iCareUtilities.NewGridToolbar("ugdtSnapDiagTags", this.ugdSnapDiagTags, 60);
            this.ugdtLastRoutineEvents = iCareUtilities.NewGridToolbar("ugdtLastRoutineEvents", this.ugdLastRoutineEvents, 60);
            this.ugdtFamilyHistory = iCareUtilities.NewGridToolbar("ugdtFamilyHistory", this.ugdFamilyHistory, 60);
            this.ugdtLastMeasurements = iCareUtilities.NewGridToolbar("ugdtLastMeasurements", this.ugdLastMeasurements, 60);
            this.ugdtReproductiveFactors = iCareUtilities.NewGridToolbar("ugdtReproductiveFactors", this.ugdReproductiveFactors, 60);
            this.ugdtAlerts = iCareUtilities.NewGridToolbar("ugdtAlerts", this.ugdAlerts, 60);
            this.ugdtReminders = iCareUtilities.NewGridToolbar("ugdtReminders", this.ugdReminders, 60);
            this.ugdtTxPrompts = iCareUtilities.NewGridToolbar("ugdtTxPrompts", this.ugdTxPrompts, 60);
            this.ugdtGPRA = iCareUtilities.NewGridToolbar("ugdtGPRA", this.ugdPatientGPRA, 60);
            this.ugdtRefs = iCareUtilities.NewGridToolbar("ugdtRefs", this.ugdRefs, 60);
            this.ugdtProblemList = iCareUtilities.NewGridToolbar("ugdtProblemList", this.ugdProblemList, 60);
            this.ugdtProblemList.Visible = false;
            this.ugdtProblemList2 = iCareUtilities.NewGridToolbar("ugdtProblemList2", this.ugdProblemList, 60);
            this.ugdtPCC = iCareUtilities.NewGridToolbar("ugdtPCC", this.ugdPCC, 60);
            this.ugdtDxTagFactors = iCareUtilities.NewGridToolbar("ugdtDxTagFactors", this.ugdDxTagFactors, 60);
            this.ugdtRegReminders = iCareUtilities.NewGridToolbar("ugdtRegReminders", this.ugdRegReminders, 60);
            this.ugdtFamilyHistoryTab = iCareUtilities.NewGridToolbar("ugdtFamilyHistoryTab", this.ugdFamilyHistoryTab, 60);
            this.ugdtDocuments = iCareUtilities.NewGridToolbar("ugdtDocuments", this.ugdDocuments, 60);

            // Cover sheet and snapshot lists select one whole row; the tab grids select rows freely.
            foreach (UltraGrid ugd in new UltraGrid[] { this.ugdProviders, this.ugdRecentVisits, this.ugdSchedAppts, this.ugdRegisters,
                this.ugdPanels, this.ugdInsurance, this.ugdBarriers, this.ugdPatAllergies, this.ugdSnapDiagTags, this.ugdLastRoutineEvents,
                this.ugdFamilyHistory, this.ugdLastMeasurements, this.ugdReproductiveFactors })
            {
                ugd.BeforeCellActivate += this.ugd_BeforeCellActivate;
                ugd.Enter += this.ugd_Enter;
                ugd.Leave += this.ugd_Leave;
            }
            foreach (UltraGrid ugd in new UltraGrid[] { this.ugdAlerts, this.ugdReminders, this.ugdTxPrompts, this.ugdPatientGPRA,
                this.ugdRefs, this.ugdProblemList, this.ugdPCC, this.ugdDxTagFactors, this.ugdRegReminders, this.ugdFamilyHistoryTab,
                this.ugdDocuments })
            {
                ugd.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
                ugd.Enter += this.ugd_Enter;
                ugd.Leave += this.ugd_Leave;
                ugd.BeforeRowFilterDropDown += this.ugd_BeforeRowFilterDropDown;
                ugd.BeforeCustomRowFilterDialog += this.ugd_BeforeCustomFilterDialog;
                ugd.AfterColPosChanged += this.ugd_AfterColPosChanged;
                if (ugd != this.ugdDxTagFactors)
                {
                    ugd.AfterSortChange += this.ugd_AfterSortChange;
                }
            }
            foreach (UltraGrid ugd in new UltraGrid[] { this.ugdPCC, this.ugdTxPrompts, this.ugdFamilyHistoryTab, this.ugdDocuments })
            {
                ugd.AfterRowFilterChanged += this.ugd_AfterRowFilterChanged;
            }
            foreach (UltraGrid ugd in new UltraGrid[] { this.ugdPatAllergies, this.ugdSnapDiagTags, this.ugdRecentVisits, this.ugdSchedAppts,
                this.ugdPanels, this.ugdRegisters, this.ugdFamilyHistory, this.ugdDxTagFactors, this.ugdTxPrompts })
            {
                ugd.MouseEnterElement += this.ugd_Common_MouseEnterElement;
                ugd.MouseLeaveElement += this.ugd_Common_MouseLeaveElement;
            }
            this.ugdAlerts.InitializeLayout += mdiAlerts.ugdAlerts_InitializeLayout;
            this.ugdAlerts.AfterSelectChange += this.ugdAlerts_AfterSelectChange;
            this.ugdAlerts.AfterRowFilterChanged += this.ugdAlerts_AfterRowFilterChanged;
            this.ugdReminders.AfterSelectChange += this.ugdReminders_AfterSelectChange;
            this.ugdReminders.AfterRowFilterChanged += this.ugdReminders_AfterRowFilterChanged;
            this.ugdReminders.MouseEnterElement += this.ugdReminders_MouseEnterElement;
            this.ugdReminders.MouseLeaveElement += this.ugdReminders_MouseLeaveElement;
            this.ugdPatientGPRA.AfterSelectChange += this.ugdPatientGPRA_AfterSelectChange;
            this.ugdPatientGPRA.AfterRowFilterChanged += this.ugdPatientGPRA_AfterRowFilterChanged;
            this.ugdPatientGPRA.MouseEnterElement += this.ugdPatientGPRA_MouseEnterElement;
            this.ugdPatientGPRA.MouseLeaveElement += this.ugdPatientGPRA_MouseLeaveElement;
            this.ugdRefs.AfterSelectChange += this.ugdRefs_AfterSelectChange;
            this.ugdRefs.AfterRowFilterChanged += this.ugdRefs_AfterRowFilterChanged;
            this.ugdProblemList.AfterSelectChange += this.ugdProblemList_AfterSelectChange;
            this.ugdProblemList.AfterRowFilterChanged += this.ugdProblemList_AfterRowFilterChanged;
            this.ugdProblemList.AfterRowInsert += this.ugdProblemList_AfterRowInsert;
            this.ugdProblemList.DoubleClickRow += this.ugdProblemList_DoubleClickRow;
            this.ugdProblemList.InitializePrint += this.ugdProblemList_InitializePrint;
            this.ugdRegReminders.AfterSelectChange += this.ugdRegReminders_AfterSelectChange;
            this.ugdRegReminders.AfterRowFilterChanged += this.ugdRegReminders_AfterRowFilterChanged;
            this.ugdRegReminders.MouseEnterElement += this.ugdRegReminders_MouseEnterElement;
            this.ugdRegReminders.MouseLeaveElement += this.ugdRegReminders_MouseLeaveElement;
            this.ugdFamilyHistoryTab.AfterSelectChange += this.ugdFamilyHistoryTab_AfterSelectChange;
            this.ugdFamilyHistoryTab.DoubleClickRow += this.ugdFamilyHistoryTab_DoubleClickRow;
            this.ugdPCC.DoubleClickRow += this.ugdPCC_DoubleClickRow;
            this.ugdPCC.MouseEnterElement += this.ugdPCC_MouseEnterElement;
            this.ugdPCC.MouseLeaveElement += this.ugdPCC_MouseLeaveElement;
            this.ugdDxTagFactors.DoubleClickRow += this.ugdDiagnosisCategories_DoubleClickRow;
            this.ugdDxTagFactors.AfterRowFilterChanged += this.ugdDiagnosisCategories_AfterRowFilterChanged;
            this.ugdDxTagFactors.AfterSortChange += this.ugdDiagnosisCategories_AfterSortChange;
            this.ugdTxPrompts.AfterSortChange += this.ugdPatTreatmentPrompts_AfterSortChange;
            this.ugdDocuments.DoubleClickRow += this.ugdDocuments_DoubleClickRow;
            this.ugdDocuments.AfterSelectChange += this.ugdDocuments_AfterSelectChange;
            this.ugdSnapDiagTags.DoubleClickRow += this.ugdSnapDiagTags_DoubleClickRow;
            this.ugdSnapDiagTags.AfterSortChange += this.ugdSnapDiagTags_AfterSortChange;
            this.ugdRecentVisits.DoubleClickRow += this.ugdRecentVisits_DoubleClickRow;
            this.ugdLastMeasurements.DoubleClickRow += this.ugdLastMeasurements_DoubleClickRow;
            this.ugdLastMeasurements.AfterSortChange += this.ugdLastMeasurements_AfterSortChange;
            this.ugdProviders.DoubleClickRow += this.ugdProviders_DoubleClickRow;
            this.ugdLastRoutineEvents.DoubleClickRow += this.ugdLastRoutineEvents_DoubleClickRow;
            this.ugdLastRoutineEvents.AfterSortChange += this.ugdLastRoutineEvents_AfterSortChange;
            this.ugdLastRoutineEvents.InitializeLayout += this.ugdLastRoutineEvents_InitializeLayout;
            this.ugdLastRoutineEvents.InitializeRow += this.ugdLastRoutineEvents_InitializeRow;
            this.ugdPatAllergies.AfterSortChange += this.ugdPatAllergies_AfterSortChange;
            this.ugdFamilyHistory.AfterSortChange += this.ugdFamilyHistory_AfterSortChange;
            #endregion

            #region Combos, lists, text and labels
            this.cboNextAppt = NewCombo("cboNextAppt");
            this.cboNextAppt.SelectedIndexChanged += this.cboNextAppt_SelectedIndexChanged;
            this.cboLastVisit = NewCombo("cboLastVisit");
            this.cboLastVisit.SelectedIndexChanged += this.cboLastVisit_SelectedIndexChanged;
            this.cboProbListTimeframe = NewCombo("cboProbListTimeframe");
            this.cboProbListTimeframe.SelectedIndexChanged += this.cboProbListTimeframe_SelectedIndexChanged;
            this.cboRefTimeframe = NewCombo("cboRefTimeframe");
            this.cboRefTimeframe.SelectedIndexChanged += this.cboRefTimeframe_SelectedIndexChanged;
            this.cboHealthSummType = NewCombo("cboHealthSummType");
            this.cboHealthSummType.Visible = false;
            this.cboFlagView = NewCombo("cboFlagView");
            this.cboFlagView.SelectedIndexChanged += this.cboFlagView_SelectedIndexChanged;
            this.cboTimeframe = NewCombo("cboTimeframe");
            this.cboTimeframe.SelectedIndexChanged += this.cboTimeframe_SelectedIndexChanged;
            this.cboType = NewCombo("cboType");
            this.cboType.SelectedIndexChanged += this.cboType_SelectedIndexChanged;
            this.cboGenRptType = NewCombo("cboGenRptType");
            this.cboGenRptType.Width = 260;
            this.cboGenRptType.SelectedIndexChanged += this.cboGenRptType_SelectedIndexChanged;
            this.cboGenRptSubType = NewCombo("cboGenRptSubType");
            this.cboGenRptSubType.Width = 260;
            this.cboGenRptType.Dock = DockStyle.None;
            this.cboGenRptSubType.Dock = DockStyle.None;
            this.cboGenRptSubType.SelectedIndexChanged += this.cboGenRptSubType_SelectedIndexChanged;
            this.cboRegisters = NewCombo("cboRegisters");
            this.cboRegisters.Width = 260;
            this.cboRegisters.SelectedIndexChanged += this.cboRegisters_SelectedIndexChanged;
            this.cboBPPromptFilter = NewCombo("cboBPPromptFilter");
            this.cboBPPromptFilter.Items.AddRange(new object[] { "ALL", "TOP 5" });
            this.cboBPPromptFilter.SelectedIndexChanged += this.cboBPPromptFilter_SelectedIndexChanged;
            this.cboDocumentTimeFrame = NewCombo("cboDocumentTimeFrame");
            this.cboDocumentTimeFrame.SelectedIndexChanged += this.cboDocumentTimeFrame_SelectedIndexChanged;

            this.clstClinicalGroup = NewCheckedList("clstClinicalGroup");
            this.clstClinicalGroup.ItemCheck += this.clstClinicalGroup_ItemCheck;
            this.clstClinicalGroup.SelectedValueChanged += this.clstClinicalGroup_SelectedValueChanged;
            this.clstClinicalGroup.KeyPress += this.clstClinicalGroup_KeyPress;
            this.clstClinicalGroup2 = NewCheckedList("clstClinicalGroup2");
            this.clstClinicalGroup2.Visible = false;
            this.clstClinicalGroup2.SelectedIndexChanged += this.clstClinicalGroup2_SelectedIndexChanged;
            this.clstTagFilters = NewCheckedList("clstTagFilters");
            this.clstTagFilters.Dock = DockStyle.Top;
            this.clstTagFilters.Height = 60;
            this.clstTagFilters.Visible = false;
            this.clstTagFilters.SelectedIndexChanged += this.clstTagFilters_SelectedIndexChanged;

            this.utrPCCFilters = new UltraTree();
            this.utrPCCFilters.Name = "utrPCCFilters";
            this.utrPCCFilters.Dock = DockStyle.Top;
            this.utrPCCFilters.Height = 0;
            this.utrPCCFilters.HideSelection = false;
            this.utrPCCFilters.Override.NodeStyle = NodeStyle.CheckBox;
            this.utrPCCFilters.AfterCheck += this.utrPCCFilters_AfterCheck;

            this.rtbpGenReports = NewRichText("rtbpGenReports");
            this.rtbpRegMain = NewRichText("rtbpRegMain");
            this.rtbpRegMain.Visible = false;

            this.tftFlags = iCareUtilities.NewTabText("tftFlags");
            this.tftReminders = iCareUtilities.NewTabText("tftReminders");
            this.tftTreatmentPrompts = iCareUtilities.NewTabText("tftTreatmentPrompts");
            this.tftNatlMeasures = iCareUtilities.NewTabText("tftNatlMeasures");
            this.tftDiagnosticTags = iCareUtilities.NewTabText("tftDiagnosticTags");
            this.tftbRegReminders = iCareUtilities.NewTabText("tftbRegReminders");

            this.lblFlagHeader = iCareUtilities.NewUltraLabel("lblFlagHeader");
            this.lblGPRAHeader = iCareUtilities.NewUltraLabel("lblGPRAHeader");
            this.ulblRemindersHeader = iCareUtilities.NewUltraLabel("ulblRemindersHeader");
            this.ulblDxTagHeader = iCareUtilities.NewUltraLabel("ulblDxTagHeader");
            this.ulblRegMain = iCareUtilities.NewUltraLabel("ulblRegMain");
            this.ulblRegistersHeader = iCareUtilities.NewUltraLabel("ulblRegistersHeader");
            this.ulblRegReminders = iCareUtilities.NewUltraLabel("ulblRegReminders");
            this.ulblTxPromptsLabel = iCareUtilities.NewUltraLabel("ulblTxPromptsLabel");
            #endregion

            #region Demographics header
            this.lblSensitiveImg = NewLabel("lblSensitiveImg", "!", 8, 18, false);
            this.lblSensitiveImg.AutoSize = false;
            this.lblSensitiveImg.Size = new Size(18, 18);
            this.lblSensitiveImg.ForeColor = Color.Red;
            this.lblSensitiveImg.Visible = false;
            this.lblPatientName = NewLabel("lblPatientName", "", 26, 18, true);
            this.lblPatientName.Font = new Font(this.Font.FontFamily, 11F, FontStyle.Bold);
            this.lblName = NewLabel("lblName", "", 26, 18, false);
            this.lblName.Visible = false;
            this.lblHRN = NewLabel("lblHRN", "HRN:", 8, 42, false);
            this.lblHRNData = NewLabel("lblHRNData", "", 90, 42, true);
            this.lblHRNData.MouseHover += this.lblHRNData_MouseHover;
            this.lblSSN = NewLabel("lblSSN", "SSN:", 8, 60, false);
            this.lblSSNData = NewLabel("lblSSNData", "", 90, 60, true);
            this.lblDOB = NewLabel("lblDOB", "DOB:", 8, 78, false);
            this.lblDOBData = NewLabel("lblDOBData", "", 90, 78, true);
            this.lblAge = NewLabel("lblAge", "Age:", 8, 96, false);
            this.lblAgeData = NewLabel("lblAgeData", "", 90, 96, true);
            this.lblGender = NewLabel("lblGender", "Sex:", 8, 114, false);
            this.lblGenderData = NewLabel("lblGenderData", "", 90, 114, true);
            this.lblAddress = NewLabel("lblAddress", "Address:", 250, 42, false);
            this.lblAddressData = NewLabel("lblAddressData", "", 330, 42, true);
            this.lblCSZData = NewLabel("lblCSZData", "", 330, 60, true);
            this.lblPhone = NewLabel("lblPhone", "Home Phone:", 250, 78, false);
            this.lblPhoneData = NewLabel("lblPhoneData", "", 330, 78, true);
            this.lblWorkPhone = NewLabel("lblWorkPhone", "Work Phone:", 250, 96, false);
            this.lblWorkPhone.Click += this.lblWorkPhone_Click;
            this.lblWorkPhoneData = NewLabel("lblWorkPhoneData", "", 330, 96, true);
            this.lblAltPhone = NewLabel("lblAltPhone", "Alt Phone:", 250, 114, false);
            this.lblAltPhoneData = NewLabel("lblAltPhoneData", "", 330, 114, true);
            this.lblCommunity = NewLabel("lblCommunity", "Community:", 480, 42, false);
            this.lblCommunityData = NewLabel("lblCommunityData", "", 555, 42, true);
            this.lblDPCP = NewLabel("lblDPCP", "DPCP:", 480, 60, false);
            this.lblDPCPData = NewLabel("lblDPCPData", "", 555, 60, true);
            this.lblDOD = NewLabel("lblDOD", "DOD:", 480, 78, false);
            this.lblDODData = NewLabel("lblDODData", "", 555, 78, true);
            this.lblLastUpdated = NewLabel("lblLastUpdated", "", 480, 114, false);

            this.ubtnEditDemo = NewButton("ubtnEditDemo", "Edit", 8, 134);
            this.ubtnEditDemo.Click += this.ubtnEditDemo_Click;
            this.ubtnHouseHold = NewButton("ubtnHouseHold", "Household", 96, 134);
            this.ubtnHouseHold.Click += this.ubtnHouseHold_Click;
            this.ubtnCommunity = NewButton("ubtnCommunity", "Community Alerts", 250, 134);
            this.ubtnCommunity.Width = 120;
            this.ubtnCommunity.Click += this.ubtnCommunity_Click;
            this.ubtnCommunity.MouseHover += this.ubtnCommunity_MouseHover;
            this.ubtnDPCPEdit = NewButton("ubtnDPCPEdit", "Edit DPCP", 378, 134);
            this.ubtnDPCPEdit.Click += this.ubtnDPCPEdit_Click;
            this.ubtnCancel = NewButton("ubtnCancel", "Close", 0, 0);
            this.ubtnCancel.Visible = false;
            this.ubtnCancel.Click += this.ubtnCancel_Click;

            this.ugdPatAllergies.Dock = DockStyle.Right;
            this.ugdPatAllergies.Width = 200;
            this.ugdBarriers.Dock = DockStyle.Right;
            this.ugdBarriers.Width = 130;

            this.ugbDemographics = new UltraGroupBox();
            this.ugbDemographics.Name = "ugbDemographics";
            this.ugbDemographics.Text = "Demographics";
            this.ugbDemographics.Dock = DockStyle.Top;
            this.ugbDemographics.Height = 166;
            this.ugbDemographics.Controls.AddRange(new Control[] { this.ugdPatAllergies, this.ugdBarriers, this.lblSensitiveImg,
                this.lblPatientName, this.lblName, this.lblHRN, this.lblHRNData, this.lblSSN, this.lblSSNData, this.lblDOB, this.lblDOBData,
                this.lblAge, this.lblAgeData, this.lblGender, this.lblGenderData, this.lblAddress, this.lblAddressData, this.lblCSZData,
                this.lblPhone, this.lblPhoneData, this.lblWorkPhone, this.lblWorkPhoneData, this.lblAltPhone, this.lblAltPhoneData,
                this.lblCommunity, this.lblCommunityData, this.lblDPCP, this.lblDPCPData, this.lblDOD, this.lblDODData, this.lblLastUpdated,
                this.ubtnEditDemo, this.ubtnHouseHold, this.ubtnCommunity, this.ubtnDPCPEdit, this.ubtnCancel });
            #endregion

            #region Cover Sheet
            this.uegbVisitsPanel = NewExpPanel("uegbVisitsPanel", this.ugdRecentVisits, Header(this.ugdtRecentVisits, this.cboLastVisit));
            this.uegbVisits = NewExpGroup("uegbVisits", "Recent Visits", this.uegbVisitsPanel);
            this.uegbSchedApptsPanel = NewExpPanel("uegbSchedApptsPanel", this.ugdSchedAppts, Header(this.ugdtSchedAppts, this.cboNextAppt));
            this.uegbSchedAppts = NewExpGroup("uegbSchedAppts", "Scheduled Appointments", this.uegbSchedApptsPanel);
            this.ubtnProviderEdit = NewButton("ubtnProviderEdit", "Edit", 0, 0);
            this.ubtnProviderEdit.Dock = DockStyle.Left;
            this.ubtnProviderEdit.Click += this.ubtnProviderEdit_Click;
            this.uegbProvidersPanel = NewExpPanel("uegbProvidersPanel", this.ugdProviders, Header(this.ugdtProviders, this.ubtnProviderEdit));
            this.uegbProviders = NewExpGroup("uegbProviders", "Providers", this.uegbProvidersPanel);
            this.uegbInsurancePanel = NewExpPanel("uegbInsurancePanel", this.ugdInsurance, Header(this.ugdtInsurance));
            this.uegbInsurance = NewExpGroup("uegbInsurance", "Insurance", this.uegbInsurancePanel);
            this.ubtnAddToPanel = NewButton("ubtnAddToPanel", "Add/Remove", 0, 0);
            this.ubtnAddToPanel.Dock = DockStyle.Left;
            this.ubtnAddToPanel.Click += this.ubtnAddToPanel_Click;
            this.uegbPanelsPanel = NewExpPanel("uegbPanelsPanel", this.ugdPanels, Header(this.ugdtPanels, this.ubtnAddToPanel));
            this.uegbPanels = NewExpGroup("uegbPanels", "Panels", this.uegbPanelsPanel);
            this.uegbPanelsRegistersPanel = NewExpPanel("uegbPanelsRegistersPanel", this.ugdRegisters, Header(this.ugdtRegisters));
            this.uegbRegisters = NewExpGroup("uegbRegisters", "Registers", this.uegbPanelsRegistersPanel);

            this.splCoverSheetLeftColTop = NewSplit("splCoverSheetLeftColTop", Orientation.Horizontal, this.uegbVisits, this.uegbSchedAppts);
            this.splCoverSheetLeftCol = NewSplit("splCoverSheetLeftCol", Orientation.Horizontal, this.splCoverSheetLeftColTop, this.uegbProviders);
            this.splCoverSheetLeftCol.SplitterDistance = 265;
            this.splCoverSheetRightColTop = NewSplit("splCoverSheetRightColTop", Orientation.Horizontal, this.uegbInsurance, this.uegbPanels);
            this.splCoverSheetRightCol = NewSplit("splCoverSheetRightCol", Orientation.Horizontal, this.splCoverSheetRightColTop, this.uegbRegisters);
            this.splCoverSheetRightCol.SplitterDistance = 265;
            this.splCoverSheet = NewSplit("splCoverSheet", Orientation.Vertical, this.splCoverSheetLeftCol, this.splCoverSheetRightCol);
            this.splCoverSheet.SplitterMoved += this.splCoverSheet_SplitterMoved;

            this.utpcCoverSheet_Fill_Panel = NewPanel("utpcCoverSheet_Fill_Panel", this.splCoverSheet);
            this.utpcCoverSheet_Fill_Panel.SizeChanged += this.utpcCoverSheet_Fill_Panel_SizeChanged;
            this.utpcCoverSheet = NewPage("utpcCoverSheet", this.utpcCoverSheet_Fill_Panel);
            #endregion

            #region Patient Snapshot
            this.ubtnDXTags = NewButton("ubtnDXTags", "Details", 0, 0);
            this.ubtnDXTags.Dock = DockStyle.Left;
            this.ubtnDXTags.Click += this.ubtnDXTags_Click;
            this.uegbpSnapDiagTagsPanel = NewExpPanel("uegbpSnapDiagTagsPanel", this.ugdSnapDiagTags, Header(this.ugdtSnapDiagTags, this.ubtnDXTags));
            this.uegbSnapDiagTags = NewExpGroup("uegbSnapDiagTags", "Diagnostic Tags", this.uegbpSnapDiagTagsPanel);
            this.ubtnFamHXDetails = NewButton("ubtnFamHXDetails", "Details", 0, 0);
            this.ubtnFamHXDetails.Dock = DockStyle.Left;
            this.ubtnFamHXDetails.Click += this.ubtnEditFamHX_Click;
            this.uegbpFamilyHistoryPanel = NewExpPanel("uegbpFamilyHistoryPanel", this.ugdFamilyHistory, Header(this.ugdtFamilyHistory, this.ubtnFamHXDetails));
            this.uegbFamilyHistory = NewExpGroup("uegbFamilyHistory", "Family History", this.uegbpFamilyHistoryPanel);
            this.uegbpReproductiveFactors = NewExpPanel("uegbpReproductiveFactors", this.ugdReproductiveFactors, Header(this.ugdtReproductiveFactors));
            this.uegbReproductiveFactors = NewExpGroup("uegbReproductiveFactors", "Reproductive Factors", this.uegbpReproductiveFactors);
            this.uegbpLastMeasurements = NewExpPanel("uegbpLastMeasurements", this.ugdLastMeasurements, Header(this.ugdtLastMeasurements));
            this.uegbLastMeasurements = NewExpGroup("uegbLastMeasurements", "Last Measurements", this.uegbpLastMeasurements);
            this.uegbpLastRoutineEventsPanel = NewExpPanel("uegbpLastRoutineEventsPanel", this.ugdLastRoutineEvents, Header(this.ugdtLastRoutineEvents));
            this.uegbLastRoutineEvents = NewExpGroup("uegbLastRoutineEvents", "Last Routine Events", this.uegbpLastRoutineEventsPanel);

            this.splSnapShotLeftColTop = NewSplit("splSnapShotLeftColTop", Orientation.Horizontal, this.uegbSnapDiagTags, this.uegbFamilyHistory);
            this.splSnapShotLeftCol = NewSplit("splSnapShotLeftCol", Orientation.Horizontal, this.splSnapShotLeftColTop, this.uegbReproductiveFactors);
            this.splSnapShotLeftCol.SplitterDistance = 265;
            this.splSnapShotRightCol = NewSplit("splSnapShotRightCol", Orientation.Horizontal, this.uegbLastMeasurements, this.uegbLastRoutineEvents);
            this.splSnapShot = NewSplit("splSnapShot", Orientation.Vertical, this.splSnapShotLeftCol, this.splSnapShotRightCol);
            this.splSnapShot.SplitterMoved += this.splSnapShot_SplitterMoved;

            this.pnlPatientSnapshot_Fill_Panel = NewPanel("pnlPatientSnapshot_Fill_Panel", this.splSnapShot);
            this.pnlPatientSnapshot_Fill_Panel.SizeChanged += this.pnlPatientSnapshot_Fill_Panel_SizeChanged;
            this.utpcSnapshot = NewPage("utpcSnapshot", this.pnlPatientSnapshot_Fill_Panel);
            #endregion

            #region Alerts
            this.ustsFlags = NewStatusBar("ustsFlags");
            this.utpcFlags_Fill_Panel = NewPanel("utpcFlags_Fill_Panel", this.ugdAlerts, Header(this.ugdtAlerts, this.tftFlags, this.cboFlagView, this.lblFlagHeader));
            this.utpcFlags = NewPage("utpcFlags", this.utpcFlags_Fill_Panel, this.ustsFlags);
            this.utbmFlags = iCareUtilities.NewToolbarsManager(this.components, this.utpcFlags, this.ilstPatientView);
            this.utbmFlags.Tools.AddRange(new ToolBase[] { iCareUtilities.NewPopupTool("Flags", "Flags"), iCareUtilities.NewButtonTool("Clear", "Hide Flag"),
                iCareUtilities.NewButtonTool("Show", "Show Flag"), iCareUtilities.NewButtonTool("Refresh", "Refresh"), iCareUtilities.NewButtonTool("Background Jobs", "Background Jobs"),
                iCareUtilities.NewLabelTool("Total Flags", "") });
            this.utbmFlags.Tools["Clear"].SharedProps.Shortcut = Shortcut.F3;
            this.utbmFlags.Tools["Show"].SharedProps.Shortcut = Shortcut.F4;
            iCareUtilities.AddToolKeys(((PopupMenuTool)this.utbmFlags.Tools["Flags"]).Tools, "Clear", "Show");
            AddToolbar(this.utbmFlags, "utbAlertsTools", "Flags", "Refresh", "Background Jobs", "Total Flags");
            this.utbmFlags.ToolClick += this.utbmFlags_ToolClick;
            this.utbmFlags.BeforeShortcutKeyProcessed += this.utbmFlags_BeforeShortcutKeyProcessed;
            DockAreas(this.utpcFlags, this.utbmFlags, out this._utpcFlags_Toolbars_Dock_Area_Left, out this._utpcFlags_Toolbars_Dock_Area_Right,
                out this._utpcFlags_Toolbars_Dock_Area_Top, out this._utpcFlags_Toolbars_Dock_Area_Bottom);
            #endregion

            #region Reminders
            this.clstClinicalGroup.Dock = DockStyle.Left;
            this.ustsReminders = NewStatusBar("ustsReminders");
            Panel pnlReminders = NewPanel("pnlReminders", this.ugdReminders, Header(this.ugdtReminders, this.tftReminders, this.ulblRemindersHeader));
            this.utpcReminders = NewPage("utpcReminders", pnlReminders, this.clstClinicalGroup, this.ustsReminders);
            this.utbmReminders = iCareUtilities.NewToolbarsManager(this.components, this.utpcReminders, this.ilstPatientView);
            AddButtons(this.utbmReminders, "utbReminders", "Recalc", "Refresh", "Reset View", "Glossary", "Background Jobs");
            this.utbmReminders.ToolClick += this.utbmReminders_ToolClick;
            DockAreas(this.utpcReminders, this.utbmReminders, out this._utpcReminders_Toolbars_Dock_Area_Left, out this._utpcReminders_Toolbars_Dock_Area_Right,
                out this._utpcReminders_Toolbars_Dock_Area_Top, out this._utpcReminders_Toolbars_Dock_Area_Bottom);
            #endregion

            #region Treatment Prompts
            this.ustsTxPrompts = NewStatusBar("ustsTxPrompts");
            Panel pnlTxPrompts = NewPanel("pnlTxPrompts", this.ugdTxPrompts, Header(this.ugdtTxPrompts, this.tftTreatmentPrompts, this.cboBPPromptFilter, this.ulblTxPromptsLabel));
            this.utpcTxPrompts = NewPage("utpcTxPrompts", pnlTxPrompts, this.ustsTxPrompts);
            this.utbmTxPrompts = iCareUtilities.NewToolbarsManager(this.components, this.utpcTxPrompts, this.ilstPatientView);
            AddButtons(this.utbmTxPrompts, "utbTxPrompts", "Recalc", "Refresh", "Reset View", "Glossary", "Background Jobs");
            this.utbmTxPrompts.ToolClick += this.utbmTxPrompts_ToolClick;
            DockAreas(this.utpcTxPrompts, this.utbmTxPrompts, out this._utpcTxPrompts_Toolbars_Dock_Area_Left, out this._utpcTxPrompts_Toolbars_Dock_Area_Right,
                out this._utpcTxPrompts_Toolbars_Dock_Area_Top, out this._utpcTxPrompts_Toolbars_Dock_Area_Bottom);
            #endregion

            #region Patient GPRA
            this.ustsPatientGPRA = NewStatusBar("ustsPatientGPRA");
            Panel pnlGPRA = NewPanel("pnlGPRA", this.ugdPatientGPRA, Header(this.ugdtGPRA, this.tftNatlMeasures, this.lblGPRAHeader));
            this.utpcGPRA = NewPage("utpcGPRA", pnlGPRA, this.ustsPatientGPRA);
            this.utbmGPRA = iCareUtilities.NewToolbarsManager(this.components, this.utpcGPRA, this.ilstPatientView);
            AddButtons(this.utbmGPRA, "utbGPRA", "Recalc", "Refresh", "GPRA Help", "Background Jobs");
            this.utbmGPRA.ToolClick += this.utbmGPRA_ToolClick;
            DockAreas(this.utpcGPRA, this.utbmGPRA, out this._utpcGPRA_Toolbars_Dock_Area_Left, out this._utpcGPRA_Toolbars_Dock_Area_Right,
                out this._utpcGPRA_Toolbars_Dock_Area_Top, out this._utpcGPRA_Toolbars_Dock_Area_Bottom);
            #endregion

            #region Referrals
            this.ustsRefs = NewStatusBar("ustsRefs");
            Panel pnlRefs = NewPanel("pnlRefs", this.ugdRefs, Header(this.ugdtRefs, this.cboRefTimeframe));
            this.utpcReferrals = NewPage("utpcReferrals", pnlRefs, this.ustsRefs);
            this.utbmReferrals = iCareUtilities.NewToolbarsManager(this.components, this.utpcReferrals, this.ilstPatientView);
            DockAreas(this.utpcReferrals, this.utbmReferrals, out this._utpcReferrals_Toolbars_Dock_Area_Left, out this._utpcReferrals_Toolbars_Dock_Area_Right,
                out this._utpcReferrals_Toolbars_Dock_Area_Top, out this._utpcReferrals_Toolbars_Dock_Area_Bottom);
            #endregion

            #region Problems
            this.ustsProblemList = NewStatusBar("ustsProblemList");
            Panel pnlProblems = NewPanel("pnlProblems", this.ugdProblemList, Header(this.ugdtProblemList2, this.cboProbListTimeframe, this.ugdtProblemList));
            this.utpcProblemList = NewPage("utpcProblemList", pnlProblems, this.ustsProblemList);
            this.utbmProbList = iCareUtilities.NewToolbarsManager(this.components, this.utpcProblemList, this.ilstPatientView);
            AddButtons(this.utbmProbList, "utbProbList", "Add Problem", "Edit Problem", "Delete Problem", "Edit Problem List", "Reset View");
            this.utbmProbList.Tools["Add Problem"].SharedProps.Shortcut = Shortcut.F3;
            this.utbmProbList.Tools["Edit Problem"].SharedProps.Shortcut = Shortcut.F2;
            this.utbmProbList.Tools["Delete Problem"].SharedProps.Shortcut = Shortcut.Del;
            this.utbmProbList.ToolClick += this.utbmProbList_ToolClick;
            this.utbmProbList.BeforeShortcutKeyProcessed += this.utbmProbList_BeforeShortcutKeyProcessed;
            DockAreas(this.utpcProblemList, this.utbmProbList, out this._utpcProblemList_Toolbars_Dock_Area_Left, out this._utpcProblemList_Toolbars_Dock_Area_Right,
                out this._utpcProblemList_Toolbars_Dock_Area_Top, out this._utpcProblemList_Toolbars_Dock_Area_Bottom);
            #endregion

            #region PCC
            this.ustsPCC = NewStatusBar("ustsPCC");
            Panel pnlPCCFilters = new Panel();
            pnlPCCFilters.Name = "pnlPCCFilters";
            pnlPCCFilters.Dock = DockStyle.Left;
            pnlPCCFilters.Width = 220;
            pnlPCCFilters.AutoScroll = true;
            this.cboType.Dock = DockStyle.Top;
            this.cboTimeframe.Dock = DockStyle.Top;
            pnlPCCFilters.Controls.AddRange(new Control[] { this.clstTagFilters, this.utrPCCFilters, this.cboTimeframe, this.cboType });
            this.utpcPCC_Fill_Panel = NewPanel("utpcPCC_Fill_Panel", this.ugdPCC, Header(this.ugdtPCC));
            this.utpcPCC = NewPage("utpcPCC", this.utpcPCC_Fill_Panel, pnlPCCFilters, this.ustsPCC);
            this.utbmPCC = iCareUtilities.NewToolbarsManager(this.components, this.utpcPCC, this.ilstPatientView);
            this.utbmPCC.Tools.AddRange(new ToolBase[] { iCareUtilities.NewButtonTool("Add Event", "Add Event"), iCareUtilities.NewButtonTool("Graph It!", "Graph It!"),
                iCareUtilities.NewButtonTool("Reset View", "Reset View"), iCareUtilities.NewLabelTool("Related to", "Related to:"), iCareUtilities.NewLabelTool("Tag Related", "Tag Related") });
            this.utbmPCC.Tools["Graph It!"].SharedProps.Visible = false;
            this.utbmPCC.Tools["Related to"].SharedProps.Visible = false;
            this.utbmPCC.Tools["Tag Related"].SharedProps.Visible = false;
            this.utbmPCC.Tools["Add Event"].SharedProps.Enabled = false;
            AddToolbar(this.utbmPCC, "utbPCC", "Add Event", "Graph It!", "Reset View", "Related to", "Tag Related");
            this.utbmPCC.ToolClick += this.utbmPCC_ToolClick;
            DockAreas(this.utpcPCC, this.utbmPCC, out this._utpcPCC_Toolbars_Dock_Area_Left, out this._utpcPCC_Toolbars_Dock_Area_Right,
                out this._utpcPCC_Toolbars_Dock_Area_Top, out this._utpcPCC_Toolbars_Dock_Area_Bottom);
            #endregion

            #region Diagnostic Tags
            this.ustsDxTagFactors = NewStatusBar("ustsDxTagFactors");
            this.utpcDiagnosisCategories_Fill_Panel = NewPanel("utpcDiagnosisCategories_Fill_Panel", this.ugdDxTagFactors,
                Header(this.ugdtDxTagFactors, this.tftDiagnosticTags, this.ulblDxTagHeader));
            this.utpcDiagnosticTags = NewPage("utpcDiagnosticTags", this.utpcDiagnosisCategories_Fill_Panel, this.ustsDxTagFactors);
            this.utbmDiagCat = iCareUtilities.NewToolbarsManager(this.components, this.utpcDiagnosticTags, this.ilstPatientView);
            AddButtons(this.utbmDiagCat, "utbDiagCat", "Accept", "Not Accept", "Propose", "Add", "History", "Recalc", "Reset View", "Glossary",
                "Background Jobs");
            this.utbmDiagCat.ToolClick += this.utbmDiagCat_ToolClick;
            DockAreas(this.utpcDiagnosticTags, this.utbmDiagCat, out this._utpcDiagnosticTags_Toolbars_Dock_Area_Left,
                out this._utpcDiagnosticTags_Toolbars_Dock_Area_Right, out this._utpcDiagnosticTags_Toolbars_Dock_Area_Top,
                out this._utpcDiagnosticTags_Toolbars_Dock_Area_Bottom);
            #endregion

            #region Summ/Supp
            // The report combos move onto the toolbar; until then they wait, unseen, in a 1-pixel holder.
            this.panel1_Fill_Panel = new Panel();
            this.panel1_Fill_Panel.Name = "panel1_Fill_Panel";
            this.panel1_Fill_Panel.Size = new Size(1, 1);
            this.panel1_Fill_Panel.Controls.AddRange(new Control[] { this.cboGenRptType, this.cboGenRptSubType });
            this.utpcGenReports_Fill_Panel = NewPanel("utpcGenReports_Fill_Panel", this.rtbpGenReports, this.panel1_Fill_Panel);
            this.utpcGenReports = NewPage("utpcGenReports", this.utpcGenReports_Fill_Panel);
            this.utbmGenReports = iCareUtilities.NewToolbarsManager(this.components, this.utpcGenReports, this.ilstPatientView);
            this.utbmGenReports.Tools.AddRange(new ToolBase[] { iCareUtilities.NewButtonTool("Print", "Print"), iCareUtilities.NewButtonTool("Print Preview", "Print Preview"),
                iCareUtilities.NewButtonTool("Find", "Find"), iCareUtilities.NewButtonTool("Refresh", "Refresh"), NewControlTool("cboGenRptType", "Report:"),
                NewControlTool("cboGenRptSubType", "Type:") });
            this.utbmGenReports.Tools["cboGenRptSubType"].SharedProps.Visible = false;
            AddToolbar(this.utbmGenReports, "utbGenReports", "Print", "Print Preview", "Find", "Refresh", "cboGenRptType", "cboGenRptSubType");
            this.utbmGenReports.ToolClick += this.utbmGenReports_ToolClick;
            DockAreas(this.utpcGenReports, this.utbmGenReports, out this._utpcGenReports_Toolbars_Dock_Area_Left, out this._utpcGenReports_Toolbars_Dock_Area_Right,
                out this._utpcGenReports_Toolbars_Dock_Area_Top, out this._utpcGenReports_Toolbars_Dock_Area_Bottom);
            this.utpcReports_Fill_Panel = NewPanel("utpcReports_Fill_Panel", null);
            this.utpcReports = NewPage("utpcReports", this.utpcReports_Fill_Panel);
            #endregion

            #region Registers
            this.pnlRegDataFill = new Panel();
            this.pnlRegDataFill.Name = "pnlRegDataFill";
            this.pnlRegDataFill.Dock = DockStyle.Fill;
            this.pnlRegDataFill.AutoScroll = true;
            this.pnlRegDataFill.Resize += this.pnlRegDataFill_Resize;
            this.ugbRegisterData = new UltraGroupBox();
            this.ugbRegisterData.Name = "ugbRegisterData";
            this.ugbRegisterData.Dock = DockStyle.Fill;
            this.ugbRegisterData.Controls.AddRange(new Control[] { this.pnlRegDataFill, this.rtbpRegMain });
            this.ulblRegMain.Dock = DockStyle.Top;
            this.utpcRegData_Fill_Panel = NewPanel("utpcRegData_Fill_Panel", this.ugbRegisterData, this.ulblRegMain, this.clstClinicalGroup2);
            this.utbmRegMain = iCareUtilities.NewToolbarsManager(this.components, this.utpcRegData_Fill_Panel, this.ilstPatientView);
            this.utbmRegMain.Tools.AddRange(new ToolBase[] { iCareUtilities.NewButtonTool("Save", "Save"), iCareUtilities.NewButtonTool("Refresh", "Refresh"),
                iCareUtilities.NewButtonTool("Print", "Print"), iCareUtilities.NewButtonTool("Print Preview", "Print Preview"), iCareUtilities.NewButtonTool("Find", "Find"),
                iCareUtilities.NewButtonTool("Glossary", "Glossary"), iCareUtilities.NewPopupTool("Reports", "Reports") });
            AddToolbar(this.utbmRegMain, "utbRegMain", "Save", "Refresh", "Print", "Print Preview", "Find", "Glossary", "Reports");
            this.utbmRegMain.ToolClick += this.utbmRegData_ToolClick;
            DockAreas(this.utpcRegData_Fill_Panel, this.utbmRegMain, out this._utpcRegData_Fill_Panel_Toolbars_Dock_Area_Left,
                out this._utpcRegData_Fill_Panel_Toolbars_Dock_Area_Right, out this._utpcRegData_Fill_Panel_Toolbars_Dock_Area_Top,
                out this._utpcRegData_Fill_Panel_Toolbars_Dock_Area_Bottom);
            this.utpcRegMain = NewPage("utpcRegMain", this.utpcRegData_Fill_Panel);

            this.ustsRegReminders = NewStatusBar("ustsRegReminders");
            this.utpcRegReminders_Fill_Panel = NewPanel("utpcRegReminders_Fill_Panel", this.ugdRegReminders,
                Header(this.ugdtRegReminders, this.tftbRegReminders, this.ulblRegReminders));
            this.utpcRegReminders = NewPage("utpcRegReminders", this.utpcRegReminders_Fill_Panel, this.ustsRegReminders);
            this.utbmRegReminders = iCareUtilities.NewToolbarsManager(this.components, this.utpcRegReminders, this.ilstPatientView);
            AddButtons(this.utbmRegReminders, "utbRegReminders", "Recalc", "Refresh", "Reset View", "Glossary");
            this.utbmRegReminders.ToolClick += this.utbmRegReminders_ToolClick;
            DockAreas(this.utpcRegReminders, this.utbmRegReminders, out this._utpcRegReminders_Toolbars_Dock_Area_Left,
                out this._utpcRegReminders_Toolbars_Dock_Area_Right, out this._utpcRegReminders_Toolbars_Dock_Area_Top,
                out this._utpcRegReminders_Toolbars_Dock_Area_Bottom);
            this.utpcRegReports = NewPage("utpcRegReports", null);

            this.utcRegisters = NewTabControl("utcRegisters", out this.ultraTabSharedControlsPage2);
            iCareUtilities.AddTab(this.utcRegisters, this.utpcRegMain, "Main", "Main");
            iCareUtilities.AddTab(this.utcRegisters, this.utpcRegReminders, "Reminders", "Reminders");
            this.utcRegisters.SelectedTab = this.utcRegisters.Tabs["Main"];
            this.utcRegisters.SelectedTabChanging += this.utcRegisters_SelectedTabChanging;

            this.cboRegisters.Dock = DockStyle.Left;
            this.utpcRegisters_Fill_Panel = NewPanel("utpcRegisters_Fill_Panel", this.utcRegisters, Header(null, this.ulblRegistersHeader, this.cboRegisters));
            this.utpcRegisters = NewPage("utpcRegisters", this.utpcRegisters_Fill_Panel);
            this.utbmRegisters = iCareUtilities.NewToolbarsManager(this.components, this.utpcRegisters, this.ilstPatientView);
            AddButtons(this.utbmRegisters, "utbRegisters", "Enter", "Accept", "Add Tag");
            this.utbmRegisters.ToolClick += this.utbmRegisters_ToolClick;
            DockAreas(this.utpcRegisters, this.utbmRegisters, out this._utpcRegisters_Toolbars_Dock_Area_Left, out this._utpcRegisters_Toolbars_Dock_Area_Right,
                out this._utpcRegisters_Toolbars_Dock_Area_Top, out this._utpcRegisters_Toolbars_Dock_Area_Bottom);
            #endregion

            #region Family History
            this.ustsFamilyHistoryTab = NewStatusBar("ustsFamilyHistoryTab");
            this.ultraTabPageControl1_Fill_Panel = NewPanel("ultraTabPageControl1_Fill_Panel", this.ugdFamilyHistoryTab, Header(this.ugdtFamilyHistoryTab));
            this.ultraTabPageControl1 = NewPage("ultraTabPageControl1", this.ultraTabPageControl1_Fill_Panel, this.ustsFamilyHistoryTab);
            this.utbmFamilyHistory = iCareUtilities.NewToolbarsManager(this.components, this.ultraTabPageControl1, this.ilstPatientView);
            AddButtons(this.utbmFamilyHistory, "utbFamilyHistory", "Add Family History", "Edit Family History", "Delete Family History", "Reassign Condition");
            this.utbmFamilyHistory.ToolClick += this.utbmFamilyHistory_ToolClick;
            DockAreas(this.ultraTabPageControl1, this.utbmFamilyHistory, out this._ultraTabPageControl1_Toolbars_Dock_Area_Left,
                out this._ultraTabPageControl1_Toolbars_Dock_Area_Right, out this._ultraTabPageControl1_Toolbars_Dock_Area_Top,
                out this._ultraTabPageControl1_Toolbars_Dock_Area_Bottom);
            #endregion

            #region Documents
            this.ustsDocuments = NewStatusBar("ustsDocuments");
            this.utpcDocuments_Fill_Panel = NewPanel("utpcDocuments_Fill_Panel", this.ugdDocuments, Header(this.ugdtDocuments, this.cboDocumentTimeFrame));
            this.utpcDocuments = NewPage("utpcDocuments", this.utpcDocuments_Fill_Panel, this.ustsDocuments);
            this.utbmDocuments = iCareUtilities.NewToolbarsManager(this.components, this.utpcDocuments, this.ilstPatientView);
            AddButtons(this.utbmDocuments, "utbDocuments", "View Multiple Notes", "Refresh", "Reset View");
            this.utbmDocuments.ToolClick += this.utbmDocuments_ToolClick;
            DockAreas(this.utpcDocuments, this.utbmDocuments, out this._utpcDocuments_Toolbars_Dock_Area_Left, out this._utpcDocuments_Toolbars_Dock_Area_Right,
                out this._utpcDocuments_Toolbars_Dock_Area_Top, out this._utpcDocuments_Toolbars_Dock_Area_Bottom);
            this.ultraToolbarsManager1 = new UltraToolbarsManager(this.components);
            #endregion

            #region Patient view tabs
            this.utcPatientView = NewTabControl("utcPatientView", out this.ultraTabSharedControlsPage1);
            iCareUtilities.AddTab(this.utcPatientView, this.utpcCoverSheet, "Cover Sheet", "Cover Sheet");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcSnapshot, "Patient Snapshot", "Snapshot");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcFlags, "Alerts", "Flags");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcReminders, "Reminders", "Reminders");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcTxPrompts, "Treatment Prompts", "Best Practice Prompts");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcGPRA, "Patient GPRA", "Natl Measures");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcReferrals, "Referrals", "Referrals");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcProblemList, "Problems", "Problem List");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcPCC, "PCC", "PCC");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcDiagnosticTags, "Diagnostic Tags", "Diagnostic Tags");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcRegisters, "Registers", "Care Mgmt");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcDocuments, "Documents", "Notes");
            iCareUtilities.AddTab(this.utcPatientView, this.ultraTabPageControl1, "Family History", "Family History");
            iCareUtilities.AddTab(this.utcPatientView, this.utpcGenReports, "Summ/Supp", "Health Summary / Supplements");
            this.utcPatientView.SelectedTab = this.utcPatientView.Tabs["Cover Sheet"];
            this.utcPatientView.SelectedTabChanging += this.utcPatientView_SelectedTabChanging;
            this.utcPatientView.SelectedTabChanged += this.utcPatientView_SelectedTabChanged;

            this.DPatientView_Fill_Panel_Fill_Panel = NewPanel("DPatientView_Fill_Panel_Fill_Panel", this.utcPatientView);
            this.DPatientView_Fill_Panel = NewPanel("DPatientView_Fill_Panel", this.DPatientView_Fill_Panel_Fill_Panel, this.ugbDemographics);
            #endregion

            #region Main menu and toolbar
            this.utbmPatientMain = iCareUtilities.NewToolbarsManager(this.components, this, this.ilstPatientView);
            this.utbmPatientMain.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.utbmPatientMain.Tools.AddRange(new ToolBase[] {
                iCareUtilities.NewPopupTool("File", "&File"), iCareUtilities.NewPopupTool("Edit", "&Edit"), iCareUtilities.NewPopupTool("Tools", "&Tools"), iCareUtilities.NewPopupTool("Flags", "F&lags"),
                iCareUtilities.NewPopupTool("Reminders", "&Reminders"), iCareUtilities.NewPopupTool("Diagnostic Tags", "&Diagnostic Tags"), iCareUtilities.NewPopupTool("Registers", "Care &Mgmt"),
                iCareUtilities.NewPopupTool("RegMain", "Main"), iCareUtilities.NewPopupTool("RegReminders", "Reminders"), iCareUtilities.NewPopupTool("RegReports", "Reports"),
                iCareUtilities.NewPopupTool("PCC", "&PCC"), iCareUtilities.NewPopupTool("Treatment Prompts", "&Best Practice Prompts"), iCareUtilities.NewPopupTool("Problem List", "Problem &List"),
                iCareUtilities.NewPopupTool("Notes", "&Notes"), iCareUtilities.NewPopupTool("Family HX", "Family &HX"), iCareUtilities.NewPopupTool("Web Links", "&Web Links"),
                iCareUtilities.NewPopupTool("Window", "&Window"), iCareUtilities.NewPopupTool("Help", "&Help"), new ListTool("OpenWindowList"), new TextBoxTool("txtPatientSearch"),
                iCareUtilities.NewButtonTool("btnPatientSearchGo", "Find Patient"), iCareUtilities.NewButtonTool("Refresh Tab", "&Refresh"), iCareUtilities.NewButtonTool("Find", "&Find"),
                iCareUtilities.NewButtonTool("New Panel", "&New Panel..."), iCareUtilities.NewButtonTool("Print", "&Print..."), iCareUtilities.NewButtonTool("Print Preview", "Print Pre&view..."),
                iCareUtilities.NewButtonTool("Page Setup", "Page Set&up..."), iCareUtilities.NewButtonTool("Close", "&Close"), iCareUtilities.NewButtonTool("Select All", "Select &All"),
                iCareUtilities.NewButtonTool("Deselect All", "&Deselect All"), iCareUtilities.NewButtonTool("Quick Patient Search", "&Quick Patient Search"),
                iCareUtilities.NewButtonTool("GridSearch", "&Search"), iCareUtilities.NewButtonTool("GridExcelExport", "&Excel Export"), iCareUtilities.NewButtonTool("GridPrint", "Print &Table"),
                iCareUtilities.NewButtonTool("GridCopy", "&Copy Rows to Clipboard"), iCareUtilities.NewButtonTool("Reset View", "Reset &View"), iCareUtilities.NewButtonTool("Glossary", "&Glossary"),
                iCareUtilities.NewButtonTool("Recalc", "Re&calc"), iCareUtilities.NewButtonTool("User Preferences...", "&User Preferences..."),
                iCareUtilities.NewButtonTool("Background Jobs", "&Background Jobs"), iCareUtilities.NewButtonTool("Clear", "&Hide Flag"), iCareUtilities.NewButtonTool("Show", "&Show Flag"),
                iCareUtilities.NewButtonTool("Accept", "&Accept"), iCareUtilities.NewButtonTool("Not Accept", "&Not Accept"), iCareUtilities.NewButtonTool("Propose", "&Propose"),
                iCareUtilities.NewButtonTool("Add", "A&dd"), iCareUtilities.NewButtonTool("Activity", "Ac&tivity"), iCareUtilities.NewButtonTool("RegEnterData", "&Enter Data"),
                iCareUtilities.NewButtonTool("RegSave", "&Save"), iCareUtilities.NewButtonTool("RegRefresh", "&Refresh"), iCareUtilities.NewButtonTool("RegAddTag", "Add &Tag"),
                iCareUtilities.NewButtonTool("RegAcceptTag", "A&ccept Tag"), iCareUtilities.NewButtonTool("Add Event", "&Add Event"), iCareUtilities.NewButtonTool("Graph It!", "&Graph It!"),
                iCareUtilities.NewButtonTool("Add Problem", "&Add Problem"), iCareUtilities.NewButtonTool("Edit Problem", "&Edit Problem"),
                iCareUtilities.NewButtonTool("Delete Problem", "&Delete Problem"), iCareUtilities.NewButtonTool("View Multiple Notes", "&View Multiple Notes"),
                iCareUtilities.NewButtonTool("Add Family HX", "&Add Family History"), iCareUtilities.NewButtonTool("Edit Family HX", "&Edit Family History"),
                iCareUtilities.NewButtonTool("Delete Family HX", "&Delete Family History"), iCareUtilities.NewButtonTool("Reassign Condition", "&Reassign Condition"),
                iCareUtilities.NewButtonTool("iCare Help", "iCare &Help"), iCareUtilities.NewButtonTool("GPRA Glossary", "&Natl Measures Glossary"),
                iCareUtilities.NewButtonTool("Diagnostic Tag Glossary", "&Diagnostic Tag Glossary"), iCareUtilities.NewButtonTool("Reminders Glossary", "&Reminders Glossary"),
                iCareUtilities.NewButtonTool("Treatment Prompts Glossary", "&Best Practice Prompts Glossary"), iCareUtilities.NewButtonTool("HMS Register Glossary", "&HMS Register Glossary"),
                iCareUtilities.NewButtonTool("Asthma Glossary", "A&sthma Glossary"), iCareUtilities.NewButtonTool("HMS Help", "HMS Help"), iCareUtilities.NewButtonTool("About iCare", "&About iCare") });
            this.utbmPatientMain.Tools["Delete Problem"].SharedProps.Shortcut = Shortcut.Del;
            this.utbmPatientMain.Tools["HMS Help"].SharedProps.Visible = false;
            this.utbmPatientMain.Tools["Graph It!"].SharedProps.Visible = false;
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "File", "New Panel", "Print", "Print Preview", "Page Setup", "Close");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Edit", "Select All", "Deselect All", "Find", "Quick Patient Search");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Tools", "GridSearch", "GridExcelExport", "GridPrint", "GridCopy", "Reset View", "Refresh Tab",
                "Glossary", "User Preferences...", "Background Jobs");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Flags", "Clear", "Show");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Reminders", "Recalc");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Diagnostic Tags", "Accept", "Not Accept", "Propose", "Add", "Activity", "Recalc");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "RegMain", "RegEnterData", "RegSave", "RegRefresh", "RegAddTag", "RegAcceptTag", "RegReports");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "RegReminders", "Recalc");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Registers", "RegMain", "RegReminders");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "PCC", "Add Event", "Graph It!");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Treatment Prompts", "Recalc");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Problem List", "Add Problem", "Edit Problem", "Delete Problem");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Notes", "View Multiple Notes");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Family HX", "Add Family HX", "Edit Family HX", "Delete Family HX", "Reassign Condition");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Window", "OpenWindowList");
            iCareUtilities.AddPopupKeys(this.utbmPatientMain, "Help", "iCare Help", "GPRA Glossary", "Diagnostic Tag Glossary", "Reminders Glossary",
                "Treatment Prompts Glossary", "HMS Register Glossary", "Asthma Glossary", "HMS Help", "About iCare");
            AddToolbar(this.utbmPatientMain, "MainMenu", "File", "Edit", "Tools", "Flags", "Reminders", "Diagnostic Tags", "Registers", "PCC",
                "Treatment Prompts", "Problem List", "Notes", "Family HX", "Web Links", "Window", "Help");
            this.utbmPatientMain.Toolbars["MainMenu"].IsMainMenuBar = true;
            AddToolbar(this.utbmPatientMain, "PatientSearch", "txtPatientSearch", "btnPatientSearchGo", "Refresh Tab", "Print", "Reset View", "Find");
            this.utbmPatientMain.Toolbars["PatientSearch"].DockedRow = 1;
            this.utbmPatientMain.ToolClick += this.utbmPatientMain_ToolClick;
            this.utbmPatientMain.ToolKeyPress += this.utbmPatientMain_ToolKeyPress;
            this.utbmPatientMain.BeforeShortcutKeyProcessed += this.utbmPatientMain_BeforeShortcutKeyProcessed;
            #endregion

            // Fill first, then the edge bars, so docking leaves the fill the middle.
            this.Controls.Add(this.DPatientView_Fill_Panel);
            DockAreas(this, this.utbmPatientMain, out this._DPatientView_Toolbars_Dock_Area_Left, out this._DPatientView_Toolbars_Dock_Area_Right,
                out this._DPatientView_Toolbars_Dock_Area_Top, out this._DPatientView_Toolbars_Dock_Area_Bottom);
            this.ClientSize = new Size(1100, 760);
            this.KeyPreview = true;
            this.Text = "RPMS iCare - Patient Record";
            this.hlpPrvPatientView.SetShowHelp(this, true);
            if (iCareDocumentManager.DiCareMain != null && iCareDocumentManager.DiCareMain.IsMdiContainer)
            {
                this.MdiParent = iCareDocumentManager.DiCareMain;
                // Binding positions of its own: a child shares the main window's, so every view's box on the one cached view table would move together.
                this.BindingContext = new BindingContext();
            }
            this.Load += this.DPatientView_Load;
            this.Load += this.DPatientView_LoadDefaultTab;
            this.Resize += this.DPatientView_Resize;
            this.ResizeBegin += this.DPatientView_ResizeBegin;
            this.ResizeEnd += this.DPatientView_ResizeEnd;
            this.KeyPress += this.DPatientView_KeyPress;
            this.FormClosing += this.DPatientView_FormClosing;
            this.HelpRequested += this.DPatientView_HelpRequested;
            this.ResumeLayout(false);
        }

        #region Designer helpers
        private static UltraGrid NewGrid(string strName)
        {
            UltraGrid ugd = iCareUtilities.NewGrid(strName);
            ugd.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            return ugd;
        }

        private static ComboBox NewCombo(string strName)
        {
            ComboBox cbo = new ComboBox();
            cbo.Name = strName;
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.Dock = DockStyle.Left;
            cbo.Width = 180;
            return cbo;
        }

        private static CheckedListBox NewCheckedList(string strName)
        {
            CheckedListBox clst = new CheckedListBox();
            clst.Name = strName;
            clst.CheckOnClick = true;
            clst.Width = 180;
            return clst;
        }

        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl NewRichText(string strName)
        {
            RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtbp = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
            rtbp.Name = strName;
            rtbp.Dock = DockStyle.Fill;
            rtbp.ReadOnly = true;
            rtbp.Font = new Font(FontFamily.GenericMonospace, 9F);
            rtbp.ContextMenuStrip = this.cmnuRichTextBox;
            return rtbp;
        }

        private static Label NewLabel(string strName, string strText, int x, int y, bool bData)
        {
            Label lbl = new Label();
            lbl.Name = strName;
            lbl.Text = strText;
            lbl.Location = new Point(x, y);
            lbl.AutoSize = true;
            if (bData)
            {
                lbl.Font = new Font(lbl.Font, FontStyle.Bold);
            }
            return lbl;
        }

        private static UltraButton NewButton(string strName, string strText, int x, int y)
        {
            UltraButton ubtn = new UltraButton();
            ubtn.Name = strName;
            ubtn.Text = strText;
            ubtn.Location = new Point(x, y);
            ubtn.Size = new Size(80, 24);
            return ubtn;
        }

        private static UltraStatusBar NewStatusBar(string strName)
        {
            UltraStatusBar usts = new UltraStatusBar();
            usts.Name = strName;
            usts.Dock = DockStyle.Bottom;
            foreach (string strKey in new string[] { "Layout", "Spring", "Selected", "Visible", "Total" })
            {
                UltraStatusPanel panel = new UltraStatusPanel();
                panel.Key = strKey;
                panel.SizingMode = strKey == "Spring" ? PanelSizingMode.Spring : PanelSizingMode.Automatic;
                panel.Text = string.Empty;
                usts.Panels.AddRange(new UltraStatusPanel[] { panel });
            }
            return usts;
        }

        /// <summary>
        /// A header row: the grid toolbar on the right, then the other controls in the order given
        /// (the first one fills what is left).
        /// </summary>
        private static Panel Header(ultraGridToolbar ugdt, params Control[] ctls)
        {
            Panel pnl = new Panel();
            pnl.Dock = DockStyle.Top;
            pnl.Height = 28;
            pnl.Controls.AddRange(ctls);
            if (ugdt != null)
            {
                pnl.Controls.Add(ugdt);
            }
            return pnl;
        }

        /// <summary>
        /// A panel holding a filling control and, docked around it, the edge controls given
        /// (later ones outermost).
        /// </summary>
        private static Panel NewPanel(string strName, Control ctlFill, params Control[] ctlEdges)
        {
            Panel pnl = new Panel();
            pnl.Name = strName;
            pnl.Dock = DockStyle.Fill;
            if (ctlFill != null)
            {
                pnl.Controls.Add(ctlFill);
            }
            pnl.Controls.AddRange(ctlEdges);
            return pnl;
        }

        private static UltraTabPageControl NewPage(string strName, Control ctlFill, params Control[] ctlEdges)
        {
            UltraTabPageControl page = new UltraTabPageControl();
            page.Name = strName;
            if (ctlFill != null)
            {
                page.Controls.Add(ctlFill);
            }
            page.Controls.AddRange(ctlEdges);
            return page;
        }

        private static UltraExpandableGroupBoxPanel NewExpPanel(string strName, Control ctlFill, Control ctlHeader)
        {
            UltraExpandableGroupBoxPanel pnl = new UltraExpandableGroupBoxPanel();
            pnl.Name = strName;
            pnl.Dock = DockStyle.Fill;
            pnl.Controls.Add(ctlFill);
            pnl.Controls.Add(ctlHeader);
            return pnl;
        }

        private static UltraExpandableGroupBox NewExpGroup(string strName, string strText, UltraExpandableGroupBoxPanel pnl)
        {
            UltraExpandableGroupBox uegb = new UltraExpandableGroupBox();
            uegb.Name = strName;
            uegb.Text = strText;
            uegb.Dock = DockStyle.Fill;
            uegb.ExpandedSize = new Size(500, 250);
            uegb.Controls.Add(pnl);
            return uegb;
        }

        private static SplitContainer NewSplit(string strName, Orientation orientation, Control ctlPanel1, Control ctlPanel2)
        {
            SplitContainer spl = new SplitContainer();
            spl.Name = strName;
            spl.Dock = DockStyle.Fill;
            spl.Orientation = orientation;
            spl.Size = new Size(1000, 400);
            spl.SplitterWidth = 5;
            spl.Panel1MinSize = 25;
            spl.Panel2MinSize = 25;
            spl.SplitterDistance = orientation == Orientation.Vertical ? 500 : 200;
            spl.Panel1.Controls.Add(ctlPanel1);
            spl.Panel2.Controls.Add(ctlPanel2);
            return spl;
        }

        private static UltraTabControl NewTabControl(string strName, out UltraTabSharedControlsPage shared)
        {
            UltraTabControl utc = new UltraTabControl();
            utc.Name = strName;
            utc.Dock = DockStyle.Fill;
            shared = new UltraTabSharedControlsPage();
            shared.Name = strName + "SharedControlsPage";
            utc.SharedControlsPage = shared;
            utc.Controls.Add(shared);
            return utc;
        }

        /// <summary>
        /// Adds the manager's four dock areas to its container, after the container's own
        /// controls, so they take the edges.
        /// </summary>
        private static void DockAreas(Control ctlContainer, UltraToolbarsManager utbm, out UltraToolbarsDockArea left,
            out UltraToolbarsDockArea right, out UltraToolbarsDockArea top, out UltraToolbarsDockArea bottom)
        {
            string strPrefix = "_" + ctlContainer.Name + "_Toolbars_Dock_Area_";
            left = NewDockArea(strPrefix + "Left", utbm, DockedPosition.Left, DockStyle.Left);
            right = NewDockArea(strPrefix + "Right", utbm, DockedPosition.Right, DockStyle.Right);
            bottom = NewDockArea(strPrefix + "Bottom", utbm, DockedPosition.Bottom, DockStyle.Bottom);
            top = NewDockArea(strPrefix + "Top", utbm, DockedPosition.Top, DockStyle.Top);
            ctlContainer.Controls.AddRange(new Control[] { left, right, bottom, top });
        }

        private static UltraToolbarsDockArea NewDockArea(string strName, UltraToolbarsManager utbm, DockedPosition position, DockStyle dock)
        {
            UltraToolbarsDockArea area = iCareUtilities.NewDockArea(strName, utbm, position, dock);
            area.Size = new Size(0, 0);
            return area;
        }

        /// <summary>
        /// A tool that shows the form's control of the same name on the toolbar.
        /// </summary>
        private static ControlContainerTool NewControlTool(string strKey, string strCaption)
        {
            ControlContainerTool tool = new ControlContainerTool(strKey);
            tool.ControlName = strKey;
            tool.SharedProps.Caption = strCaption;
            return tool;
        }

        /// <summary>
        /// Adds a button tool per key to the manager and shows them all on one toolbar.
        /// </summary>
        private static void AddButtons(UltraToolbarsManager utbm, string strToolbar, params string[] strKeys)
        {
            foreach (string strKey in strKeys)
            {
                utbm.Tools.Add(iCareUtilities.NewButtonTool(strKey, strKey));
            }
            AddToolbar(utbm, strToolbar, strKeys);
        }

        private static void AddToolbar(UltraToolbarsManager utbm, string strToolbar, params string[] strKeys)
        {
            UltraToolbar utb = new UltraToolbar(strToolbar);
            utb.Text = strToolbar;
            utb.DockedColumn = 0;
            utb.DockedRow = 0;
            utbm.Toolbars.AddRange(new UltraToolbar[] { utb });
            iCareUtilities.AddToolKeys(utb.Tools, strKeys);
        }
        #endregion
    }
}
