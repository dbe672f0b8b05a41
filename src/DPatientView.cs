/*
 * Displays a single patient's record as a form of tabbed pages. The pages are built from
 * Infragistics grids, toolbars, expandable group boxes, status bars and combo boxes. All three
 * constructors follow the same sequence: stop when the current document manager already holds ten
 * or more patient views, build the designer controls, store the manager and patient document, and
 * register this form with the manager. The form-initialization step then runs only if the caller
 * asks for it. The longer constructors also store a requested tab, tab parameter and sub-tab in
 * fields rather than acting on them during construction.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Shared;

namespace GalvoZa.iCare
{
    public partial class DPatientView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each form creates its own empty DataSet when the object is built, so two open patient
        /// views never share this table collection.
        /// </summary>
        private DataSet m_dsPatientView = new DataSet();
        /// <summary>
        /// Created eagerly together with the form, even on the early-return path of the
        /// constructors, because field initializers run before any constructor body.
        /// </summary>
        private DSearchText m_dstSearchText = new DSearchText();
        /// <summary>
        /// A separate DataSet from the one above, also created empty per instance; nothing here
        /// fills it.
        /// </summary>
        private DataSet m_dsUserPrefs = new DataSet();
        /// <summary>
        /// Holds string.Empty unless the second or third constructor overwrites it. A null strTab
        /// argument would replace the empty default with null.
        /// </summary>
        private string                          m_strTab           = string.Empty;
        /// <summary>
        /// Only the third constructor assigns this, so forms built with the other two keep
        /// string.Empty here.
        /// </summary>
        private string                          m_strTabParam      = string.Empty;
        /// <summary>
        /// Like the tab parameter, only the third constructor sets this. It is written after the
        /// tab and tab parameter, in the same block.
        /// </summary>
        private string                          m_strSubTab        = string.Empty;
        /// <summary>
        /// Starts as string.Empty; the constructors never change it.
        /// </summary>
        private string                          m_strCurrentRegister = string.Empty;
        /// <summary>
        /// The standard WinForms designer container field for components that need disposing along
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Being const, this value and the two below are compiled into any code that reads them, so
        /// a change takes effect only after a rebuild. The collapsed value is 25 and the expanded
        /// value is 95.
        /// </summary>
        private const int                       m_conUltExpGrpBoxMinHgt_Collapsed = 25;
        private const int                       m_conUltExpGrpBoxMinHgt_Expanded  = 95;
        /// <summary>
        /// A const of 5, shared by every instance like the two constants above.
        /// </summary>
        private const int                       m_conSplitterHgt                  = 5;
        /// <summary>
        /// Left null until something assigns it, so readers must allow for null.
        /// </summary>
        private string                          strDispName;
        private iCareDocumentManager            m_DocManager;
        private Label lblPatientName;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl utpcProblemList;
        private UltraTabPageControl utpcCoverSheet;
        private UltraTabPageControl utpcReminders;
        private Panel DPatientView_Fill_Panel;
        private Panel DPatientView_Fill_Panel_Fill_Panel;
        private Panel panel1_Fill_Panel;
        private Label lblName;
        private Label lblDPCP;
        private UltraTabPageControl utpcReferrals;
        private UltraTabPageControl utpcGPRA;
        private Label lblGender;
        private Label lblGenderData;
        private Label lblAgeData;
        private Label lblAge;
        private Label lblDOBData;
        private Label lblDOB;
        private Label lblAddressData;
        private Label lblCSZData;
        private Label lblPhoneData;
        private Label lblPhone;
        private Label lblAltPhoneData;
        private Label lblAltPhone;
        private Label lblCommunityData;
        private Label lblCommunity;
        private Label lblHRNData;
        private Label lblHRN;
        private UltraGrid ugdProviders;
        private UltraGrid ugdRecentVisits;
        private UltraGrid ugdSchedAppts;
        private UltraGrid ugdRegisters;
        private ComboBox cboNextAppt;
        /// <summary>
        /// Declared public, unlike most controls on this form, so code outside the form can reach
        /// the main tab control directly.
        /// </summary>
        public UltraTabControl utcPatientView;
        private ComboBox cboProbListTimeframe;
        private ComboBox cboRefTimeframe;
        private ComboBox cboHealthSummType;
        /// <summary>
        /// This field stays null after construction; the constructors assign the patient through
        /// the Patient member instead.
        /// </summary>
        private PtDocument                      m_PtDocument;
        /// <summary>
        /// With no access modifier this array is private, and it stays null until assigned.
        /// </summary>
        string[] lines;
        private PageSetupDialog pageSetupDialogHS;
        private UltraPrintDocument uprintDocument;
        private Infragistics.Win.Printing.UltraPrintPreviewDialog udlgPrintPreview;
        private PrintDialog dlgPrint;
        private UltraTabPageControl utpcFlags;
        /// <summary>
        /// Public like the main tab control, so this grid can also be reached from outside the
        /// form.
        /// </summary>
        public UltraGrid ugdAlerts;
        private UltraGrid ugdPanels;
        private UltraGrid ugdReminders;
        private UltraGrid ugdProblemList;
        private UltraGrid ugdRefs;
        private UltraGrid ugdPatientGPRA;
        private ultraGridToolbar ugdtAlerts;
        private ultraGridToolbar ugdtPanels;
        private ultraGridToolbar ugdtSchedAppts;
        private ultraGridToolbar ugdtRecentVisits;
        private ultraGridToolbar ugdtProviders;
        private ultraGridToolbar ugdtRegisters;
        private ultraGridToolbar ugdtProblemList;
        private ultraGridToolbar ugdtReminders;
        private ultraGridToolbar ugdtRefs;
        private ultraGridToolbar ugdtGPRA;
        private Label lblDODData;
        private Label lblDOD;
        /// <summary>
        /// Defaults to 0 for every new form.
        /// </summary>
        private int linesPrinted;
        private ContextMenuStrip cmnuRichTextBox;
        private ToolStripMenuItem copyToolStripMenuItem;
        /// <summary>
        /// Public, so outside code can get at the form's main toolbars manager.
        /// </summary>
        public UltraToolbarsManager utbmPatientMain;
        private UltraToolbarsDockArea _DPatientView_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _DPatientView_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _DPatientView_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _DPatientView_Toolbars_Dock_Area_Bottom;
        private ImageList ilstPatientView;
        private UltraGroupBox ugbDemographics;
        private Panel utpcCoverSheet_Fill_Panel;
        private Panel utpcFlags_Fill_Panel;
        private UltraToolbarsDockArea _utpcFlags_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmFlags;
        private UltraToolbarsDockArea _utpcFlags_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcFlags_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcFlags_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsManager utbmProbList;
        private UltraToolbarsDockArea _utpcProblemList_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _utpcProblemList_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcProblemList_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcProblemList_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _utpcReminders_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmReminders;
        private UltraToolbarsDockArea _utpcReminders_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcReminders_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcReminders_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _utpcReferrals_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmReferrals;
        private UltraToolbarsDockArea _utpcReferrals_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcReferrals_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcReferrals_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _utpcGPRA_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmGPRA;
        private UltraToolbarsDockArea _utpcGPRA_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcGPRA_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcGPRA_Toolbars_Dock_Area_Bottom;
        private UltraButton ubtnAddToPanel;
        private Label lblDPCPData;
        private Label lblAddress;
        private UltraGrid ugdInsurance;
        private UltraGrid ugdBarriers;
        private UltraLabel lblFlagHeader;
        private UltraStatusBar ustsFlags;
        private UltraStatusBar ustsReminders;
        private UltraStatusBar ustsPatientGPRA;
        private UltraStatusBar ustsRefs;
        private UltraStatusBar ustsProblemList;
        private ToolTip ttpGPRA;
        private DMsgBox dmb;
        private string strToolTipMsg;
        private UltraLabel lblGPRAHeader;
        private ComboBox cboFlagView;
        private string strToolTipTitle;
        /// <summary>
        /// Private by default and starts at 0.
        /// </summary>
        int intCheckPrint;
        private UltraButton ubtnCancel;
        private UltraExpandableGroupBox uegbVisits;
        private UltraExpandableGroupBoxPanel uegbVisitsPanel;
        private UltraExpandableGroupBox uegbProviders;
        private UltraExpandableGroupBoxPanel uegbProvidersPanel;
        private UltraExpandableGroupBox uegbRegisters;
        private UltraExpandableGroupBoxPanel uegbPanelsRegistersPanel;
        private ToolTip ttpCoverSheet;
        private ComboBox cboLastVisit;
        private Label lblSensitiveImg;
        /// <summary>
        /// Private by default and starts at 0 until something changes it.
        /// </summary>
        int intCurrentPage;
        private UltraTabPageControl utpcPCC;
        private ComboBox cboTimeframe;
        private ComboBox cboType;
        private ultraGridToolbar ugdtPCC;
        private UltraGrid ugdPCC;
        private Panel utpcPCC_Fill_Panel;
        private UltraStatusBar ustsPCC;
        private UltraToolbarsDockArea _utpcPCC_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmPCC;
        private UltraToolbarsDockArea _utpcPCC_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcPCC_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcPCC_Toolbars_Dock_Area_Bottom;
        private UltraTabPageControl utpcSnapshot;
        private Panel pnlPatientSnapshot_Fill_Panel;
        private SplitContainer splSnapShot;
        private SplitContainer splSnapShotLeftCol;
        private UltraExpandableGroupBox uegbSnapDiagTags;
        private UltraExpandableGroupBoxPanel uegbpSnapDiagTagsPanel;
        private UltraGrid ugdSnapDiagTags;
        private ultraGridToolbar ugdtSnapDiagTags;
        private UltraExpandableGroupBox uegbLastRoutineEvents;
        private UltraExpandableGroupBoxPanel uegbpLastRoutineEventsPanel;
        private UltraGrid ugdLastRoutineEvents;
        private ultraGridToolbar ugdtLastRoutineEvents;
        private UltraExpandableGroupBox uegbFamilyHistory;
        private UltraExpandableGroupBoxPanel uegbpFamilyHistoryPanel;
        private UltraGrid ugdFamilyHistory;
        private ultraGridToolbar ugdtFamilyHistory;
        private SplitContainer splSnapShotRightCol;
        private UltraExpandableGroupBox uegbLastMeasurements;
        private UltraExpandableGroupBoxPanel uegbpLastMeasurements;
        private UltraGrid ugdLastMeasurements;
        private ultraGridToolbar ugdtLastMeasurements;
        private UltraTabPageControl utpcDiagnosticTags;
        private Panel utpcDiagnosisCategories_Fill_Panel;
        private UltraToolbarsDockArea _utpcDiagnosticTags_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmDiagCat;
        private UltraToolbarsDockArea _utpcDiagnosticTags_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcDiagnosticTags_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcDiagnosticTags_Toolbars_Dock_Area_Bottom;
        private UltraGrid ugdDxTagFactors;
        private UltraStatusBar ustsDxTagFactors;
        private ultraGridToolbar ugdtDxTagFactors;
        private ToolTip ttpReminders;
        private UltraExpandableGroupBox uegbReproductiveFactors;
        private UltraExpandableGroupBoxPanel uegbpReproductiveFactors;
        private UltraGrid ugdReproductiveFactors;
        private UltraLabel ulblRemindersHeader;
        private ultraGridToolbar ugdtReproductiveFactors;
        private HelpProvider hlpPrvPatientView;
        private ToolTip ttpPCC;
        private ToolTip ttpHRNs;
        private Label lblLastUpdated;
        private UltraLabel ulblDxTagHeader;
        private UltraTabPageControl utpcReports;
        private Panel utpcReports_Fill_Panel;
        private UltraTabPageControl utpcGenReports;
        private Panel utpcGenReports_Fill_Panel;
        private UltraToolbarsDockArea _utpcGenReports_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmGenReports;
        private UltraToolbarsDockArea _utpcGenReports_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcGenReports_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcGenReports_Toolbars_Dock_Area_Bottom;
        private ComboBox cboGenRptType;
        private ComboBox cboGenRptSubType;
        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtbpGenReports;
        private CheckedListBox clstTagFilters;
        private UltraTabPageControl utpcRegisters;
        private Panel utpcRegisters_Fill_Panel;
        private UltraToolbarsDockArea _utpcRegisters_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmRegisters;
        private UltraToolbarsDockArea _utpcRegisters_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcRegisters_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcRegisters_Toolbars_Dock_Area_Bottom;
        private ComboBox cboRegisters;
        private UltraTabControl utcRegisters;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl utpcRegMain;
        private UltraTabPageControl utpcRegReminders;
        private UltraTabPageControl utpcRegReports;
        private Panel utpcRegData_Fill_Panel;
        private Panel utpcRegReminders_Fill_Panel;
        private UltraToolbarsDockArea _utpcRegReminders_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmRegReminders;
        private UltraToolbarsDockArea _utpcRegReminders_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcRegReminders_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcRegReminders_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _utpcRegData_Fill_Panel_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmRegMain;
        private UltraToolbarsDockArea _utpcRegData_Fill_Panel_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcRegData_Fill_Panel_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcRegData_Fill_Panel_Toolbars_Dock_Area_Bottom;
        private ultraGridToolbar ugdtRegReminders;
        private UltraGrid ugdRegReminders;
        private UltraStatusBar ustsRegReminders;
        private BindingSource bsRegData;
        private ErrorProvider errorProvider1;
        private UltraGroupBox ugbRegisterData;
        private Panel pnlRegDataFill;
        private UltraLabel ulblRegMain;
        private UltraExpandableGroupBox uegbInsurance;
        private UltraExpandableGroupBoxPanel uegbInsurancePanel;
        private ultraGridToolbar ugdtInsurance;
        private UltraGrid ugdPatAllergies;
        private UltraButton ubtnHouseHold;
        private CheckedListBox clstClinicalGroup;
        private Label lblWorkPhoneData;
        private Label lblWorkPhone;
        private CheckedListBox clstClinicalGroup2;
        private SplitContainer splCoverSheet;
        private SplitContainer splCoverSheetLeftCol;
        private SplitContainer splCoverSheetRightCol;
        private SplitContainer splCoverSheetLeftColTop;
        private UltraExpandableGroupBox uegbSchedAppts;
        private UltraExpandableGroupBoxPanel uegbSchedApptsPanel;
        private SplitContainer splCoverSheetRightColTop;
        private UltraExpandableGroupBox uegbPanels;
        private UltraExpandableGroupBoxPanel uegbPanelsPanel;
        private UltraLabel ulblRegistersHeader;
        private UltraButton ubtnFamHXDetails;
        private UltraButton ubtnProviderEdit;
        private ToolTip ttpRegister;
        private UltraLabel ulblRegReminders;
        private UltraTabPageControl utpcTxPrompts;
        private UltraGrid ugdTxPrompts;
        private UltraToolbarsDockArea _utpcTxPrompts_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmTxPrompts;
        private UltraToolbarsDockArea _utpcTxPrompts_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcTxPrompts_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcTxPrompts_Toolbars_Dock_Area_Bottom;
        private UltraStatusBar ustsTxPrompts;
        private ultraGridToolbar ugdtTxPrompts;
        private UltraLabel ulblTxPromptsLabel;
        private Label lblSSN;
        private Label lblSSNData;
        /// <summary>
        /// Defaults to false, so a new form starts out treating the patient as not deceased until
        /// the value is set.
        /// </summary>
        private bool blnDeceased;
        private UltraButton ubtnCommunity;
        private SplitContainer splSnapShotLeftColTop;
        private ToolTip ttpDemographics;
        private UltraTabPageControl ultraTabPageControl1;
        private Panel ultraTabPageControl1_Fill_Panel;
        private UltraToolbarsDockArea _ultraTabPageControl1_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmFamilyHistory;
        private UltraToolbarsDockArea _ultraTabPageControl1_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _ultraTabPageControl1_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _ultraTabPageControl1_Toolbars_Dock_Area_Bottom;
        private UltraGrid ugdFamilyHistoryTab;
        private UltraStatusBar ustsFamilyHistoryTab;
        private UltraDataSource udsFamilyHistDemo;
        private ultraGridToolbar ugdtProblemList2;
        private ultraGridToolbar ugdtFamilyHistoryTab;
        private UltraButton ubtnDXTags;
        private iCareControlLibrary1.TabFormattedTextBox tftFlags;
        private iCareControlLibrary1.TabFormattedTextBox tftReminders;
        private iCareControlLibrary1.TabFormattedTextBox tftTreatmentPrompts;
        private iCareControlLibrary1.TabFormattedTextBox tftNatlMeasures;
        private iCareControlLibrary1.TabFormattedTextBox tftDiagnosticTags;
        private iCareControlLibrary1.TabFormattedTextBox tftbRegReminders;
        private ComboBox cboBPPromptFilter;
        private UltraButton ubtnDPCPEdit;
        private UltraButton ubtnEditDemo;
        private UltraTabPageControl utpcDocuments;
        private UltraToolbarsManager ultraToolbarsManager1;
        private Panel utpcDocuments_Fill_Panel;
        private UltraStatusBar ustsDocuments;
        private UltraGrid ugdDocuments;
        private UltraToolbarsDockArea _utpcDocuments_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager utbmDocuments;
        private UltraToolbarsDockArea _utpcDocuments_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _utpcDocuments_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _utpcDocuments_Toolbars_Dock_Area_Bottom;
        private ultraGridToolbar ugdtDocuments;
        private ComboBox cboDocumentTimeFrame;
        private UltraTree utrPCCFilters;
        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtbpRegMain;

        /// <summary>
        /// Constructor for the Patient_view Form.
        /// </summary>
        public DPatientView(iCareDocumentManager docMgr, PtDocument docPat, bool bInitForm)
        {
            // The limit is read through the static iCareDocumentManager.Current, not through the
            // docMgr argument. For example, a count of 9 passes (9 >= 10 is false), while a count
            // of 10 shows the message and returns. A constructor cannot cancel object creation, so
            // even then the caller gets an instance back. That instance has had no
            // InitializeComponent call, so its control fields are null, and it is neither
            // registered nor given a manager or patient.
            if (iCareDocumentManager.Current.Patient_views.Count >= 10)
            { 
                // The "\n" breaks the message box text into two lines. The call blocks until the
                // user dismisses the box, and only then does the constructor return.
                MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
                return;
            }

            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Both the manager and the patient must be stored before registration, because the
            // registration call reads back the Patient member that was just assigned.
            DocManager = docMgr;
            Patient = docPat;
            // Registration happens before InitializeForm, so the manager already knows about this
            // form while initialization runs. If InitializeForm throws, the form stays registered.
            DocManager.RegisterDPatientView(this, Patient);
            // The finally block is empty, so an exception from InitializeForm passes straight up
            // to whoever called the constructor.
            try
            {
                // The wait cursor is set only after the limit check and the designer setup, so it
                // covers only the optional initialization step.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                //Enable/Disable tabs w/permissions
                if (bInitForm) InitializeForm();
            }
            finally
            {
            }
        }
        /// <summary>
        /// Constructor for the Patient_view Form.
        /// </summary>
        public DPatientView(iCareDocumentManager docMgr, PtDocument docPat, string strTab, bool bInitForm)
        {
            // This repeats the ten-view check from the first constructor; the constructors do not
            // chain to one another, so each carries its own copy of the guard and setup.
            if (iCareDocumentManager.Current.Patient_views.Count >= 10)
            {
                // This is the same text as the first constructor's message, so a change to the
                // wording must be made in all three places.
                MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
                return;
            }

            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The same ordering rule applies here: the manager and patient are assigned first,
            // then registration reads the Patient member.
            DocManager = docMgr;
            Patient = docPat;
            // Registration happens before initialization and before the tab is stored, so the
            // manager sees this form while m_strTab is still empty.
            DocManager.RegisterDPatientView(this, Patient);
            // With no catch clause and an empty finally, an exception from InitializeForm leaves
            // m_strTab unassigned.
            try
            {
                // Set just before the optional initialization, as in the first constructor.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                //Enable/Disable tabs w/permissions
                if (bInitForm) InitializeForm();
                // Because this assignment comes after InitializeForm, initialization still sees
                // m_strTab as string.Empty. It also happens when bInitForm is false, so the
                // requested tab is kept either way. On the early-return path it is never reached,
                // so the tab stays empty there.
                m_strTab = strTab;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Extends the tab-taking constructor with a tab parameter and a sub-tab. All three string
        /// values are stored only after the limit check, the designer setup, the registration and
        /// the optional initialization have completed.
        /// </summary>
        public DPatientView(iCareDocumentManager docMgr, PtDocument docPat, string strTab, bool bInitForm, string strTabParam, string strSubTab)
        {
            // This is a third copy of the ten-view limit, counted through the static Current
            // manager rather than through docMgr.
            if (iCareDocumentManager.Current.Patient_views.Count >= 10)
            {
                // The message matches the other two constructors; the early return below skips
                // every assignment further down, including the three tab fields.
                MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
                return;
            }

            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // This follows the same order as the other constructors: store the manager and
            // patient, then register using the stored Patient.
            DocManager = docMgr;
            Patient = docPat;
            // Registration happens before InitializeForm and before the tab fields are set, so
            // while this form is registered, m_strTab, m_strTabParam and m_strSubTab can still
            // hold their empty defaults.
            DocManager.RegisterDPatientView(this, Patient);
            // As in the other constructors, the finally block does nothing, and an exception
            // thrown inside the try leaves all three tab fields unset.
            try
            {
                // Set before the optional initialization, like the first two constructors.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                //Enable/Disable tabs w/permissions
                if (bInitForm) InitializeForm();
                // All three assignments follow InitializeForm, so initialization always sees the
                // empty defaults rather than the values passed in. They also run when bInitForm is
                // false.
                m_strTab = strTab;
                // A null argument here replaces the string.Empty default with null.
                m_strTabParam = strTabParam;
                // This is the last step of construction. If the earlier steps fail, the sub-tab
                // value is never stored.
                m_strSubTab = strSubTab;
            }
            finally
            {
            }
        }
    }
}
