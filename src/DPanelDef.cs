/*
 * Declares the fields and constructors of a Windows Forms dialog for defining a patient panel. It
 * holds many Infragistics and standard controls, the PnlDocument being edited, a DataSet and
 * several boolean state flags. Each constructor calls InitializeComponent first. It then decides
 * which PnlDocument the form works on, whether the panel counts as new, which tab name to keep and
 * whether patients are to be loaded on exit. The three entry points cover a fresh document built
 * for the current user, an existing document edited in place, and an existing document that may
 * optionally be cloned.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinDataSource;

namespace GalvoZa.iCare
{
    public partial class DPanelDef : System.Windows.Forms.Form
    {
        #region Panel definition controls
        /// <summary>
        /// The control fields in this region hold the widgets for the tab pages (preview, layout,
        /// sharing, GPRA, auto refresh, reminders, my measures, layouts and two definition pages),
        /// along with menus, tool tips, an error provider and a help provider.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton ubtnCancel;
        private Infragistics.Win.Misc.UltraButton ubtnSave;
        private UltraTabControl utcPanelDef;
        private UltraTabSharedControlsPage utscpPanelDef;
        private UltraTabPageControl utpcPreview;
        private UltraTabPageControl utpcLayout;
        private UltraTabPageControl utpcSharing;
        private UltraGrid ugdPreview;
        private Infragistics.Win.Misc.UltraButton ubtnEdit;
        private CheckBox chkTemp;
        private RadioButton radInactive;
        private Infragistics.Win.Misc.UltraButton ubtnRemove;
        private Label lblEndDate;
        private Label lblStartDate;
        private Label lblAccess;
        private RadioButton radReadWrite;
        private RadioButton radReadOnly;
        private Infragistics.Win.Misc.UltraButton ubtnAdd;
        private UltraGrid ugdShared;
        private ComboBox cboUser;
        private Label lblSharedWith;
        private ContextMenu mnuContext;
        private MenuItem mnuContextEdit;
        private MenuItem mnuContextRemove;
        private MenuItem mnuSeparator;
        private MenuItem mnuContextFind;
        private ultraGridToolbar ugdtPreview;
        private ultraGridToolbar ugdtShared;
        private ToolTip ttpMyPatsDesc;
        private UltraTabPageControl utpcGPRA;
        private ImageList ilstPanelDef;
        private UltraTabPageControl utpcAutoRefresh;
        private GroupBox grpNightlyJobSettings;
        private GroupBox grpRefreshProps;
        private GroupBox grpAutoRefreshSettings;
        private RadioButton radRefreshNightly;
        private CheckBox chkAutoRefresh;
        private RadioButton radRefreshAtLogin;
        private RadioButton radRefreshBoth;
        private Label lblDTLastPopulatedData;
        private Label lblLastPopulatedBy;
        private Label lblDTLastPopulated;
        private Label lblLastPopulatedData;
        private Label lblNightlyJobDesc;
        private UltraStatusBar ustsPreview;
        private UltraStatusBar ustsSharing;
        private GroupBox grpPanelSpecific;
        private GroupBox grpiCareGeneral;
        private ToolTip ttpGeneratedDesc;
        private UltraDateTimeEditor udtShareEndDt;
        private UltraDateTimeEditor udtShareStartDt;
        private UltraTabPageControl utpcReminders;
        private UltraTabPageControl utpcMyMeasures;
        private ToolTip ttpAgeHelp;
        private UltraTabPageControl utpcLayouts;
        private Infragistics.Win.Misc.UltraButton ubtnRemindersLayout;
        private Infragistics.Win.Misc.UltraButton ubtnNatlPerfLayout;
        private Infragistics.Win.Misc.UltraButton ubtnPatListLayout;
        private Infragistics.Win.Misc.UltraButton ubtnHIVAIDSLayout;
        private UltraTabPageControl utpcDefinition2;
        private Label lblGeneratedDesc2;
        private Label lblPanelName2;
        private TextBox txtPanelName2;
        private TextBox txtPanelDesc2;
        private Label lblPanelDesc2;
        private SplitContainer splDefinition;
        private Infragistics.Win.Misc.UltraExpandableGroupBox uegbSearchOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel uegbpSearchOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBox uegbParameters;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel uegbpParameters;
        private RadioButton radAdHoc2;
        private RadioButton radRegister2;
        private RadioButton radMyPatients2;
        private RadioButton radManual2;
        private RadioButton radSchedAppts2;
        private RadioButton radQMan2;
        private RadioButton radPatsAssignedTo2;
        private CheckBox chkFilters2;
        private Panel pnlPatsAssignedTo2;
        private Label lblSelectTypeMsg2;
        private Label lblReqBothTmframe2;
        private Label lblReqPrimTmframe2;
        private Label lblReqBothNum2;
        private Label lblReqPrimNum2;
        private ComboBox cboPrimTimeframe2;
        private ComboBox cboBothNumOfVisits2;
        private ComboBox cboPatsAssignedProv2;
        private ComboBox cboBothTimeframe2;
        private ComboBox cboPrimNumOfVisits2;
        private Label lblNumOfVisits2;
        private Label lblType2;
        private CheckBox chkCaseManager2;
        private CheckBox chkBoth2;
        private CheckBox chkDPCP2;
        private CheckBox chkPrimary2;
        private Panel pnlQMan2;
        private Panel pnlSchedAppts2;
        private Panel pnlRegister2;
        private ListBox lstRegisterStatus2;
        private Infragistics.Win.Misc.UltraButton ubtnRegisterStatusEdit2;
        private Label lblRegisterStatus2;
        private ComboBox cboRegister2;
        private ComboBox cboSubRegister2;
        private Label lblSubRegister2;
        private Label lblQMan;
        private Infragistics.Win.UltraWinGrid.UltraCombo ucboQMan;
        private Label lblRegister;
        private Label lblPatsAssignedToProv;
        private Panel pnlMyPatients;
        private Label lblMyPatsDesc2;
        private Infragistics.Win.Misc.UltraButton ubtnUserPrefs2;
        private UltraTabPageControl utpcDefinition_New;
        private Infragistics.Win.Misc.UltraExpandableGroupBox uegbFilters;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel uegbpFilters;
        private SplitContainer splParameters;
        private Infragistics.Win.Misc.UltraExpandableGroupBox uegbOtherFilters;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel uegbpOtherFilters;
        private ListBox lstPanels2;
        private Infragistics.Win.Misc.UltraButton ubtnPanelEdit2;
        private Label lblPanel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox uegbVisitFilters;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel uegbpVisitFilters;
        private Label lblVisitClinic;
        private TextBox txtNumVisits2;
        private Label lblNumVisits2;
        private ComboBox cboVisitProvider2;
        private Label lblVisitProvider2;
        private Infragistics.Win.Misc.UltraGroupBox ugbVisitRange2;
        private RadioButton radVisitByDate;
        private RadioButton radVisitByTmframe;
        private ComboBox cboVisitTmframe;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtVisitDtFrom2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtVisitDtTo2;
        private Label lblVisitDtTo2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox uegbPatientFilters;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel uegbpPatientFilters;
        private Infragistics.Win.Misc.UltraButton ubtnBeneficiaryEdit;
        private ListBox lstBeneficiaries;
        private Label lblAge2;
        private Label lblBeneficiary;
        private Infragistics.Win.Misc.UltraButton ubtnDiagEdit2;
        private Label lblGender2;
        private ComboBox cboAgeToType2;
        private ComboBox cboAgeFromType2;
        private TextBox txtAgeTo2;
        private Label lblAgeTo2;
        private ComboBox cboAgeQual2;
        private ComboBox cboGender2;
        private TextBox txtAgeFrom2;
        private Infragistics.Win.Misc.UltraGroupBox ugbCommunity2;
        private RadioButton radCommByTax;
        private RadioButton radCommBySelection;
        private Infragistics.Win.Misc.UltraButton ubtnCommEdit2;
        private ListBox lstCommunities2;
        private ComboBox cboCommTax2;
        private Label lblSelectLocationMsg;
        private Infragistics.Win.Misc.UltraGroupBox ugbApptRange2;
        private RadioButton radApptRangeByDate;
        private ComboBox cboApptTmframe;
        private RadioButton radApptRangeByTmframe;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtApptDtTo2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtApptDtFrom2;
        private Label lblApptDtTo2;
        private Infragistics.Win.Misc.UltraGroupBox ugbApptLocations;
        private RadioButton radByClinic2;
        private RadioButton radByStopCode2;
        private ListBox lstSchedApptsParams2;
        private Infragistics.Win.Misc.UltraButton ubtnSchedEdit2;
        private ErrorProvider errDPanelDef;
        private ListBox lstClinicCodes;
        private Infragistics.Win.Misc.UltraButton ubtnClinicEdit;
        private Label lblDef4;
        private Label lblDef3;
        private Label lblDef2;
        private Label lblDef1;
        private CheckBox chkDxCatOperator;
        private UltraGrid ugdDxTags;
        private ListBox lstSchedApptStatuses;
        private Infragistics.Win.Misc.UltraButton ubtnApptStatusEdit;
        private Label lblApptStatus;
        private Infragistics.Win.Misc.UltraGroupBox ugbCommunityButtons;
        private Infragistics.Win.Misc.UltraGroupBox ugbVisitRangeButtons;
        private Infragistics.Win.Misc.UltraExpandableGroupBox uegbDxTag;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private HelpProvider hlpPanelDef;
        private RadioButton radEHRPersonalList;
        private Panel pnlEHRPersonalList;
        private Label lblEHRPersonalList;
        private Label lblSpecProvType;
        private Infragistics.Win.Misc.UltraButton ubtnEditSpecProv;
        private ListBox lstSpecProvTypes;
        private System.Windows.Forms.Label lblReqSpecProvTypes;
        private TextBox txtNumVisitsTo;
        private Label lblNumVisitsTo;
        private ComboBox cboNumVisitsQual;
        private Infragistics.Win.Misc.UltraGroupBox ugbCategory;
        private Infragistics.Win.Misc.UltraGroupBox ugbCategoryButtons;
        private RadioButton radDeceased;
        private RadioButton radLiving;
        private Label lblDeceasedAsOf;
        private UltraDateTimeEditor udtDeceasedAsOf;
        private RadioButton radBothLivingAndDeceased;
        private Infragistics.Win.Misc.UltraButton ubtnCommTax;
        private Infragistics.Win.Misc.UltraButton ubtnEditEHRPersonalList;
        private ListBox lstEHRPersonalLists;
        private ComboBox cboCommunityType;
        private ListBox lstCommTaxList;
        private System.Windows.Forms.Label lblCommTaxList;
        private System.Windows.Forms.Label lblDeceasedDtTo;
        private UltraDateTimeEditor udtDeceasedAsOfThru;
        private System.ComponentModel.IContainer components;
        #endregion
        DMsgBox dmb;
        /// <summary>
        /// None of the three constructors sets m_bIsPanelDirty, m_bAsyncRepopOnExit or
        /// m_bAsyncRepopKeepManual, so they start at the bool default of false.
        /// </summary>
        private bool m_bIsPanelDirty;
        private PnlDocument m_Panel;
        /// <summary>
        /// Only the cloning constructor sets this to true, and only when bClonePanel is true. Every
        /// other path assigns false explicitly, even though false is already the field default.
        /// </summary>
        private bool m_bLoadPatientsOnExit;
        private bool m_bAsyncRepopOnExit;
        private bool m_bAsyncRepopKeepManual;
        private bool m_bNewPanel;
        private bool m_bNewColumn;
        /// <summary>
        /// Stores the strTab argument exactly as given, with no check against the "Preview" or
        /// "Layout" names the constructor documentation mentions. The parameterless constructor
        /// stores an empty string here instead of null.
        /// </summary>
        private string m_strTab;
        private CheckBox chkShareLayouts;
        private Label lblCareMgmtGrp;
        private Infragistics.Win.Misc.UltraButton ubtnAsthmaLayout;
        private Label lblShareLayouts;
        /// <summary>
        /// This field initializer runs before any constructor body, so the DataSet is non-null by
        /// the time InitializeComponent executes. Because the field is protected, derived classes
        /// can reach it.
        /// </summary>
        protected System.Data.DataSet m_dsPanelDef = new System.Data.DataSet();
        /// <summary>
        /// These two flags start false. The constructors never reset them, so they keep their value
        /// for the life of the form instance.
        /// </summary>
        private bool blnMessageShown = false;
        private bool blnAgeGenderMessageShown = false;
        
        /// <summary>
        /// General constructor for new, ad-hoc panel
        /// </summary>
        public DPanelDef()
            : base()
        {
            // InitializeComponent runs before any property assignment, so all the controls already
            // exist when the Panel and NewPanel setters execute.
            InitializeComponent();
            // The new document is keyed by the current connection's DUZ value. Convert.ToInt32
            // throws if that value cannot be converted to an Int32, and in that case the form is
            // never constructed.
            this.Panel = new PnlDocument(Convert.ToInt32(iCareDocumentManager.Current.ConnectInfo.DUZ));
            // Unlike the other two constructors, this path does not set OrigPanelName. A brand-new
            // document therefore has no recorded original name.
            this.NewPanel = true;
            this.m_strTab = "";
            // Explicitly false: opening a fresh ad-hoc panel does not request loading patients on
            // exit.
            m_bLoadPatientsOnExit = false;
        }
        /// <summary>
        /// General constructor for pre-configured panel
        /// </summary>
        /// <param name="panel">PnlDocument object</param>
        /// <param name="strTab">Name of tab to be displayed ("Preview" or "Layout"</param>
        public DPanelDef(PnlDocument panel, string strTab)
            : base()
        {
            // InitializeComponent is called before Panel is assigned, following the same order as
            // the other constructors.
            InitializeComponent();
            this.Panel = panel;
            // Copies the document's current PanelName into OrigPanelName at the moment the form
            // opens, so the name as it stood before any edits in this dialog is kept on the
            // document.
            this.Panel.OrigPanelName = this.Panel.PanelName;
            this.NewPanel = false;
            // The caller chooses the starting tab name here. The value is stored unchanged in
            // m_strTab.
            this.m_strTab = strTab;
            m_bLoadPatientsOnExit = false;
        }
        /// <summary>
        /// Calling this constructor with bClonePanel false performs exactly the same assignments as
        /// the two-argument constructor. Passing true swaps in a copy of the document and turns on
        /// loading patients on exit.
        /// </summary>
        public DPanelDef(PnlDocument panel, string strTab, bool bClonePanel)
            : base()
        {
            InitializeComponent();
            // Choosing a clone means every later reference to this.Panel points at the object
            // returned by Clone rather than at the caller's instance.
            if (bClonePanel)
            {
                // Clone returns object, so a cast back to PnlDocument is needed. The cast throws
                // if Clone ever returns some other type.
                this.Panel = (PnlDocument)panel.Clone();
                // Set true only in the clone branch, which makes it the sole path in these
                // constructors that asks for patients to be loaded on exit.
                m_bLoadPatientsOnExit = true;
            }
            else
            {
                // In the non-clone branch the form edits the caller's own PnlDocument instance
                // directly.
                this.Panel = panel;
                m_bLoadPatientsOnExit = false;
            }
            // This runs after the branch, so when cloning, OrigPanelName is written on the clone
            // and not on the panel argument. The name it captures is whatever the Panel property
            // returns at that point.
            this.Panel.OrigPanelName = this.Panel.PanelName;
            this.NewPanel = false;
            // The tab name is stored the same way regardless of whether the document was cloned.
            this.m_strTab = strTab;
        }
    }
}
