/*
 * Declares the state of a preferences dialog form: Windows Forms and Infragistics control fields
 * for its tabs and editors, a DataSet, and a set of boolean flags and string fields. Both
 * constructors run InitializeComponent first and InitializeForm last. The overload taking a
 * boolean also assigns WizardMode between those two calls, so InitializeForm runs with the chosen
 * mode already set. The flags, strings and DataSet are instance fields shared by every method of
 * the partial class, so each dialog instance keeps its own copy.
 */
using System.ComponentModel;
using System.Windows.Forms;
// iCare Libraries
// .Net Framework Support Libraries
using System.Data;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinGrid;
using System.Xml.Serialization;

namespace GalvoZa.iCare
{
    /// <summary>
    /// DUserAppPrefs: A dialog for User Application Preferences.
    /// </summary>
    
    public partial class DUserAppPrefs : System.Windows.Forms.Form
    {        
        /// <summary>
        /// The control fields from here through cboPanelList have no initializers, so each is null
        /// until code of this class assigns it. Neither constructor does anything before calling
        /// InitializeComponent.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        /// <summary>
        /// Typed as the IContainer interface. Nothing in this part assigns it, so it stays null
        /// until other code of the class does.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpcStartupView;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpcFlagSetup;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl utbcUserPrefs;
        private Infragistics.Win.Misc.UltraButton ubtnOK;
        private Infragistics.Win.Misc.UltraButton ubtnCancel;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpcDefMyPats;
        private System.Windows.Forms.Label lblPanelName;
        private System.Windows.Forms.CheckBox chkDPCP;
        private System.Windows.Forms.CheckBox chkPrimary;
        private System.Windows.Forms.CheckBox chkBoth;
        private System.Windows.Forms.CheckBox chkCaseManager;
        private System.Windows.Forms.Label lblNumOfVisits;
        private System.Windows.Forms.ComboBox cboPrimNumOfVisits;
        private System.Windows.Forms.ComboBox cboPrimTimeframe;
        private System.Windows.Forms.ComboBox cboBothNumOfVisits;
        private System.Windows.Forms.ComboBox cboBothTimeframe;
        private System.Windows.Forms.Label lblFlagTimeframe;
        private System.Windows.Forms.Label lblFlagTypes;
        private System.Windows.Forms.CheckBox chkHospVisit;
        private System.Windows.Forms.CheckBox chkUnERVisit;
        private System.Windows.Forms.CheckBox chkERVisit;
        private System.Windows.Forms.CheckBox chkAbnormalLabs;
        private System.Windows.Forms.CheckBox chkAll;        
        private System.Windows.Forms.CheckBox chkRefsUnsched;
        private System.Windows.Forms.RadioButton radSplitView;
        private System.Windows.Forms.Label lblProvider;
        private System.Windows.Forms.RadioButton radFlagView;        
        private System.Windows.Forms.RadioButton radPanelList;
        private System.Windows.Forms.RadioButton radPanelView;
        private System.Windows.Forms.ToolTip ttpFlagTimeframe;
        private System.Windows.Forms.ComboBox cboAllTimeframe;
        private System.Windows.Forms.ComboBox cboRefsUnschedTimeframe;
        private System.Windows.Forms.ComboBox cboHospTimeframe;
        private System.Windows.Forms.ComboBox cboUnERTimeframe;
        private System.Windows.Forms.ComboBox cboERTimeframe;
        private System.Windows.Forms.ComboBox cboLabTimeframe;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpcIntro;
        private Infragistics.Win.Misc.UltraButton ubtnNext;
        private Infragistics.Win.Misc.UltraButton ubtnBack;
        private Infragistics.Win.Misc.UltraLabel ulblWelcome4;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox upicLogo;
        private Infragistics.Win.Misc.UltraLabel ulblWelcome;
        private System.Windows.Forms.CheckBox chkNoPatients;
        private Infragistics.Win.Misc.UltraLabel ulblWelcome3;
        private Infragistics.Win.Misc.UltraLabel ulblWelcome2;
        private Infragistics.Win.Misc.UltraLabel ulblWelcome1;
        private Infragistics.Win.Misc.UltraLabel ulblWelcome5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpcPatientViewDefaultTab;
        private RadioButton radMaximized;
        private RadioButton radMinimized;
        private UltraTabPageControl utpcLayouts;
        private Label lblPatientList;
        private UltraButton ubtnEditPatientListDefault;
        private ComboBox cboPatientListDefault;
        private ComboBox cboDPCPProv;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraGrid ugdCommAlerts;
        private ImageList imgDUserAppPrefs;
        private Label lblPatientView;
        private ComboBox cboPatientView;
        private Label lblPatViewSize;
        private ErrorProvider errDUserAppPrefs;
        private HelpProvider help1;
        private UltraButton ubtnEditSpecProv;
        private ListBox lstSpecProvTypes;
        private Label lblSpecProvType;
        private Label lblProviderType;
        private Label lblDefault;
        private Label lblLayout;
        private Label lblNatlMeasures;
        private UltraButton ubtnEditNatlMeasuresDefault;
        private ComboBox cboNatlMeasuresDefault;
        private Label lblReminders;
        private UltraButton ubtnEditRemindersDefault;
        private ComboBox cboRemindersDefault;
        private UltraButton ubtnEditAsthmaDefault;
        private ComboBox cboAsthmaDefault;
        private Label lblCareMgmtGrp;
        private ComboBox cboHIVAIDSDefault;
        private Label lblHIVAIDS;
        private Label lblAsthma;
        private Label lblLastEdited;
        private UltraButton ubtnEditHIVAIDSDefault;
        private Label lblHIVAIDSLastEdited;
        private Label lblAsthmaLastEdited;
        private Label lblNatlMeasuresLastEdited;
        private Label lblRemindersLastEdited;
        private Label lblPatientListLastEdited;
        private Panel panel1;
        private RadioButton radCommAlerts;
        private RadioButton radSplitViewOther;
        /// <summary>
        /// Created along with the object, so it is an empty DataSet rather than null before any
        /// method fills it, and no two dialog instances share one.
        /// </summary>
        private DataSet m_dsUserPrefs = new DataSet();
        /// <summary>
        /// Each flag in this group is explicitly initialized to false, which is also the default
        /// for a bool field. A newly built dialog therefore starts with none of them raised.
        /// </summary>
        private bool m_bIsDefDirty = false;
        private bool m_bIsFlagDirty = false;
        private bool m_bIsStartupDirty = false;
        private bool m_bIsPatientViewDirty = false;
        private bool m_bIsCommAlertsDirty = false;
        /// <summary>
        /// The three saved flags likewise start false on every new instance, whichever constructor
        /// is used.
        /// </summary>
        private bool m_bWasDefSaved = false;
        private bool m_bWasFlagSaved = false;
        private bool m_bWasCommAlertsSaved = false;
        /// <summary>
        /// Starts false. The parameterless constructor makes no WizardMode assignment, while the
        /// boolean overload does.
        /// </summary>
        private bool m_bWizardMode = false;
        /// <summary>
        /// These six strings have no initializer, so they are null until assigned. Comparing them
        /// with == works on null, but calling an instance method on one before it is assigned
        /// throws NullReferenceException.
        /// </summary>
        private string m_strOrigDefView;
        private string m_strOrigOwner;
        private string m_strOrigPanelIEN;
        private string m_strOrigPanelID;
        private string m_strOrigPatView;
        private string m_strOrigPatViewSize;
        private bool m_bIsLayoutsDirty = false;
        /// <summary>
        /// Starts false like the other flags. Nothing in this part changes it.
        /// </summary>
        private bool m_bButtonClicked = false;
        private bool m_bIsDefDirtyTabChange = false;
        /// <summary>
        /// Declared after the state fields but, like the other controls, left null until assigned.
        /// </summary>
        private ComboBox cboPanelList;

        /// <summary>
        /// Constructor for DUserAppPrefs
        /// </summary>
        public DUserAppPrefs()
        {
            // InitializeComponent runs before InitializeForm, the same order the boolean overload
            // keeps.
            InitializeComponent();

            // Runs last, and this constructor makes no WizardMode assignment beforehand.
            InitializeForm();
        }

        /// <summary>
        /// This constructor overload takes a boolean that specifies whether to open the 
        /// dialog in Wizard mode.
        /// </summary>
        /// <param name="bWizardMode"></param>
        public DUserAppPrefs(bool bWizardMode)
        {
            InitializeComponent();

            // Assigned after InitializeComponent and before InitializeForm. If it were moved below
            // InitializeForm, that call would run before the requested mode was set.
            WizardMode = bWizardMode;

            // Runs only after the WizardMode assignment above, so for a call such as new
            // DUserAppPrefs(true) it already sees the value true passed in.
            InitializeForm();
        }
    }
}
