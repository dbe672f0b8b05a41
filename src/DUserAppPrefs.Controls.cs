#region Namespaces

using System;
using System.Drawing;
using System.Security.Permissions;
using System.Data.SqlClient;
using System.Windows.Forms;
using Infragistics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;

#endregion

namespace GalvoZa.iCare
{
	public partial class DUserAppPrefs : System.Windows.Forms.Form
	{

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DUserAppPrefs));
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DISPLAY_GROUP");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LABEL");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TMFRAME");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("STATUS");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ON_OFF");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TYPE");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DISPLAY_GROUP_TYPE");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.utpcIntro = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ulblWelcome5 = new Infragistics.Win.Misc.UltraLabel();
			this.ulblWelcome3 = new Infragistics.Win.Misc.UltraLabel();
			this.ulblWelcome2 = new Infragistics.Win.Misc.UltraLabel();
			this.ulblWelcome1 = new Infragistics.Win.Misc.UltraLabel();
			this.ulblWelcome4 = new Infragistics.Win.Misc.UltraLabel();
			this.upicLogo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.ulblWelcome = new Infragistics.Win.Misc.UltraLabel();
			this.utpcDefMyPats = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lblProviderType = new System.Windows.Forms.Label();
			this.lblSpecProvType = new System.Windows.Forms.Label();
			this.ubtnEditSpecProv = new Infragistics.Win.Misc.UltraButton();
			this.lstSpecProvTypes = new System.Windows.Forms.ListBox();
			this.chkNoPatients = new System.Windows.Forms.CheckBox();
			this.cboPrimTimeframe = new System.Windows.Forms.ComboBox();
			this.cboBothNumOfVisits = new System.Windows.Forms.ComboBox();
			this.cboBothTimeframe = new System.Windows.Forms.ComboBox();
			this.cboPrimNumOfVisits = new System.Windows.Forms.ComboBox();
			this.lblNumOfVisits = new System.Windows.Forms.Label();
			this.chkCaseManager = new System.Windows.Forms.CheckBox();
			this.lblProvider = new System.Windows.Forms.Label();
			this.chkBoth = new System.Windows.Forms.CheckBox();
			this.chkDPCP = new System.Windows.Forms.CheckBox();
			this.chkPrimary = new System.Windows.Forms.CheckBox();
			this.cboDPCPProv = new System.Windows.Forms.ComboBox();
			this.utpcFlagSetup = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.cboAllTimeframe = new System.Windows.Forms.ComboBox();
			this.cboRefsUnschedTimeframe = new System.Windows.Forms.ComboBox();
			this.cboHospTimeframe = new System.Windows.Forms.ComboBox();
			this.cboUnERTimeframe = new System.Windows.Forms.ComboBox();
			this.cboERTimeframe = new System.Windows.Forms.ComboBox();
			this.cboLabTimeframe = new System.Windows.Forms.ComboBox();
			this.lblFlagTypes = new System.Windows.Forms.Label();
			this.lblFlagTimeframe = new System.Windows.Forms.Label();
			this.chkERVisit = new System.Windows.Forms.CheckBox();
			this.chkAbnormalLabs = new System.Windows.Forms.CheckBox();
			this.chkUnERVisit = new System.Windows.Forms.CheckBox();
			this.chkRefsUnsched = new System.Windows.Forms.CheckBox();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.chkHospVisit = new System.Windows.Forms.CheckBox();
			this.utpcStartupView = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.radSplitViewOther = new System.Windows.Forms.RadioButton();
			this.radCommAlerts = new System.Windows.Forms.RadioButton();
			this.radSplitView = new System.Windows.Forms.RadioButton();
			this.radPanelList = new System.Windows.Forms.RadioButton();
			this.cboPanelList = new System.Windows.Forms.ComboBox();
			this.radFlagView = new System.Windows.Forms.RadioButton();
			this.lblPanelName = new System.Windows.Forms.Label();
			this.radPanelView = new System.Windows.Forms.RadioButton();
			this.utpcPatientViewDefaultTab = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lblPatViewSize = new System.Windows.Forms.Label();
			this.lblPatientView = new System.Windows.Forms.Label();
			this.cboPatientView = new System.Windows.Forms.ComboBox();
			this.radMaximized = new System.Windows.Forms.RadioButton();
			this.radMinimized = new System.Windows.Forms.RadioButton();
			this.utpcLayouts = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lblHIVAIDSLastEdited = new System.Windows.Forms.Label();
			this.lblAsthmaLastEdited = new System.Windows.Forms.Label();
			this.lblNatlMeasuresLastEdited = new System.Windows.Forms.Label();
			this.lblRemindersLastEdited = new System.Windows.Forms.Label();
			this.lblPatientListLastEdited = new System.Windows.Forms.Label();
			this.ubtnEditHIVAIDSDefault = new Infragistics.Win.Misc.UltraButton();
			this.cboHIVAIDSDefault = new System.Windows.Forms.ComboBox();
			this.lblHIVAIDS = new System.Windows.Forms.Label();
			this.lblAsthma = new System.Windows.Forms.Label();
			this.lblLastEdited = new System.Windows.Forms.Label();
			this.ubtnEditAsthmaDefault = new Infragistics.Win.Misc.UltraButton();
			this.cboAsthmaDefault = new System.Windows.Forms.ComboBox();
			this.lblCareMgmtGrp = new System.Windows.Forms.Label();
			this.lblDefault = new System.Windows.Forms.Label();
			this.lblLayout = new System.Windows.Forms.Label();
			this.lblNatlMeasures = new System.Windows.Forms.Label();
			this.ubtnEditNatlMeasuresDefault = new Infragistics.Win.Misc.UltraButton();
			this.cboNatlMeasuresDefault = new System.Windows.Forms.ComboBox();
			this.lblReminders = new System.Windows.Forms.Label();
			this.ubtnEditRemindersDefault = new Infragistics.Win.Misc.UltraButton();
			this.cboRemindersDefault = new System.Windows.Forms.ComboBox();
			this.lblPatientList = new System.Windows.Forms.Label();
			this.ubtnEditPatientListDefault = new Infragistics.Win.Misc.UltraButton();
			this.cboPatientListDefault = new System.Windows.Forms.ComboBox();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ugdCommAlerts = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.utbcUserPrefs = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
			this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
			this.ttpFlagTimeframe = new System.Windows.Forms.ToolTip(this.components);
			this.ubtnNext = new Infragistics.Win.Misc.UltraButton();
			this.ubtnBack = new Infragistics.Win.Misc.UltraButton();
			this.imgDUserAppPrefs = new System.Windows.Forms.ImageList(this.components);
			this.errDUserAppPrefs = new System.Windows.Forms.ErrorProvider(this.components);
			this.help1 = new System.Windows.Forms.HelpProvider();
			this.panel1 = new System.Windows.Forms.Panel();
			this.utpcIntro.SuspendLayout();
			this.utpcDefMyPats.SuspendLayout();
			this.utpcFlagSetup.SuspendLayout();
			this.utpcStartupView.SuspendLayout();
			this.utpcPatientViewDefaultTab.SuspendLayout();
			this.utpcLayouts.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugdCommAlerts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utbcUserPrefs)).BeginInit();
			this.utbcUserPrefs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errDUserAppPrefs)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// utpcIntro
			// 
			this.utpcIntro.Controls.Add(this.ulblWelcome5);
			this.utpcIntro.Controls.Add(this.ulblWelcome3);
			this.utpcIntro.Controls.Add(this.ulblWelcome2);
			this.utpcIntro.Controls.Add(this.ulblWelcome1);
			this.utpcIntro.Controls.Add(this.ulblWelcome4);
			this.utpcIntro.Controls.Add(this.upicLogo);
			this.utpcIntro.Controls.Add(this.ulblWelcome);
			this.utpcIntro.Location = new System.Drawing.Point(-10000, -10000);
			this.utpcIntro.Name = "utpcIntro";
			this.utpcIntro.Size = new System.Drawing.Size(603, 212);
			// 
			// ulblWelcome5
			// 
			appearance5.TextHAlignAsString = "Left";
			this.ulblWelcome5.Appearance = appearance5;
			this.ulblWelcome5.BackColorInternal = System.Drawing.Color.Transparent;
			this.ulblWelcome5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.ulblWelcome5.Location = new System.Drawing.Point(7, 179);
			this.ulblWelcome5.Name = "ulblWelcome5";
			this.ulblWelcome5.Size = new System.Drawing.Size(522, 17);
			this.ulblWelcome5.TabIndex = 18;
			this.ulblWelcome5.Text = "4.     To change your preferences after today’s login, go to Tools> User  Preferenc" +
				"es.";
			// 
			// ulblWelcome3
			// 
			appearance42.TextHAlignAsString = "Left";
			this.ulblWelcome3.Appearance = appearance42;
			this.ulblWelcome3.BackColorInternal = System.Drawing.Color.Transparent;
			this.ulblWelcome3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.ulblWelcome3.Location = new System.Drawing.Point(7, 133);
			this.ulblWelcome3.Name = "ulblWelcome3";
			this.ulblWelcome3.Size = new System.Drawing.Size(522, 17);
			this.ulblWelcome3.TabIndex = 16;
			this.ulblWelcome3.Text = "2.     Select an option for each of the 3 different user preferences.";
			// 
			// ulblWelcome2
			// 
			appearance41.TextHAlignAsString = "Left";
			this.ulblWelcome2.Appearance = appearance41;
			this.ulblWelcome2.BackColorInternal = System.Drawing.Color.Transparent;
			this.ulblWelcome2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.ulblWelcome2.Location = new System.Drawing.Point(7, 110);
			this.ulblWelcome2.Name = "ulblWelcome2";
			this.ulblWelcome2.Size = new System.Drawing.Size(522, 17);
			this.ulblWelcome2.TabIndex = 15;
			this.ulblWelcome2.Text = "1.      Click Next to start.";
			// 
			// ulblWelcome1
			// 
			appearance40.TextHAlignAsString = "Left";
			this.ulblWelcome1.Appearance = appearance40;
			this.ulblWelcome1.BackColorInternal = System.Drawing.Color.Transparent;
			this.ulblWelcome1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.ulblWelcome1.Location = new System.Drawing.Point(36, 87);
			this.ulblWelcome1.Name = "ulblWelcome1";
			this.ulblWelcome1.Size = new System.Drawing.Size(493, 17);
			this.ulblWelcome1.TabIndex = 13;
			this.ulblWelcome1.Text = "You are seeing this screen because it’s your first login to iCare";
			// 
			// ulblWelcome4
			// 
			appearance39.TextHAlignAsString = "Left";
			this.ulblWelcome4.Appearance = appearance39;
			this.ulblWelcome4.BackColorInternal = System.Drawing.Color.Transparent;
			this.ulblWelcome4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.ulblWelcome4.Location = new System.Drawing.Point(7, 156);
			this.ulblWelcome4.Name = "ulblWelcome4";
			this.ulblWelcome4.Size = new System.Drawing.Size(522, 17);
			this.ulblWelcome4.TabIndex = 17;
			this.ulblWelcome4.Text = "3.     Click OK to see the iCare main screen.  You will not see this Setup  screen " +
				"again.";
			// 
			// upicLogo
			// 
			this.upicLogo.AccessibleDescription = "Ridgeline Care Logo";
			this.upicLogo.AccessibleName = "RC Logo";
			this.upicLogo.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			this.upicLogo.BackColor = System.Drawing.Color.Transparent;
			this.upicLogo.BorderShadowColor = System.Drawing.Color.Empty;
			this.upicLogo.Image = ((object)(resources.GetObject("upicLogo.Image")));
			this.upicLogo.Location = new System.Drawing.Point(3, 3);
			this.upicLogo.Name = "upicLogo";
			this.upicLogo.Size = new System.Drawing.Size(85, 90);
			this.upicLogo.TabIndex = 11;
			// 
			// ulblWelcome
			// 
			this.ulblWelcome.AccessibleDescription = "User Preferences setup welcome text";
			this.ulblWelcome.AccessibleName = "Welcome label";
			this.ulblWelcome.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			appearance21.TextHAlignAsString = "Center";
			appearance21.TextVAlignAsString = "Middle";
			this.ulblWelcome.Appearance = appearance21;
			this.ulblWelcome.BackColorInternal = System.Drawing.Color.Transparent;
			this.ulblWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.ulblWelcome.Location = new System.Drawing.Point(94, 0);
			this.ulblWelcome.Name = "ulblWelcome";
			this.ulblWelcome.Size = new System.Drawing.Size(435, 71);
			this.ulblWelcome.TabIndex = 12;
			this.ulblWelcome.Text = "Welcome to the RPMS iCare Preferences Setup Wizard";
			// 
			// utpcDefMyPats
			// 
			this.utpcDefMyPats.Controls.Add(this.lblProviderType);
			this.utpcDefMyPats.Controls.Add(this.lblSpecProvType);
			this.utpcDefMyPats.Controls.Add(this.ubtnEditSpecProv);
			this.utpcDefMyPats.Controls.Add(this.lstSpecProvTypes);
			this.utpcDefMyPats.Controls.Add(this.chkNoPatients);
			this.utpcDefMyPats.Controls.Add(this.cboPrimTimeframe);
			this.utpcDefMyPats.Controls.Add(this.cboBothNumOfVisits);
			this.utpcDefMyPats.Controls.Add(this.cboBothTimeframe);
			this.utpcDefMyPats.Controls.Add(this.cboPrimNumOfVisits);
			this.utpcDefMyPats.Controls.Add(this.lblNumOfVisits);
			this.utpcDefMyPats.Controls.Add(this.chkCaseManager);
			this.utpcDefMyPats.Controls.Add(this.lblProvider);
			this.utpcDefMyPats.Controls.Add(this.chkBoth);
			this.utpcDefMyPats.Controls.Add(this.chkDPCP);
			this.utpcDefMyPats.Controls.Add(this.chkPrimary);
			this.utpcDefMyPats.Controls.Add(this.cboDPCPProv);
			this.utpcDefMyPats.Location = new System.Drawing.Point(-10000, -10000);
			this.utpcDefMyPats.Name = "utpcDefMyPats";
			this.utpcDefMyPats.Size = new System.Drawing.Size(603, 212);
			// 
			// lblProviderType
			// 
			this.lblProviderType.AutoSize = true;
			this.lblProviderType.BackColor = System.Drawing.Color.Transparent;
			this.lblProviderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblProviderType.Location = new System.Drawing.Point(208, 35);
			this.lblProviderType.Name = "lblProviderType";
			this.lblProviderType.Size = new System.Drawing.Size(35, 13);
			this.lblProviderType.TabIndex = 20;
			this.lblProviderType.Text = "Type";
			this.lblProviderType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSpecProvType
			// 
			this.lblSpecProvType.BackColor = System.Drawing.Color.Transparent;
			this.lblSpecProvType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
			this.lblSpecProvType.Location = new System.Drawing.Point(328, 77);
			this.lblSpecProvType.Name = "lblSpecProvType";
			this.lblSpecProvType.Size = new System.Drawing.Size(51, 30);
			this.lblSpecProvType.TabIndex = 19;
			this.lblSpecProvType.Text = "Specialty Type:";
			this.lblSpecProvType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ubtnEditSpecProv
			// 
			this.ubtnEditSpecProv.Enabled = false;
			this.ubtnEditSpecProv.Location = new System.Drawing.Point(331, 110);
			this.ubtnEditSpecProv.Name = "ubtnEditSpecProv";
			this.ubtnEditSpecProv.Size = new System.Drawing.Size(48, 23);
			this.ubtnEditSpecProv.TabIndex = 4;
			this.ubtnEditSpecProv.Text = "Edit";
			this.ubtnEditSpecProv.Click += new System.EventHandler(this.ubtnEditSpecProvTypes_Click);
			// 
			// lstSpecProvTypes
			// 
			this.lstSpecProvTypes.Enabled = false;
			this.lstSpecProvTypes.FormattingEnabled = true;
			this.lstSpecProvTypes.Location = new System.Drawing.Point(385, 77);
			this.lstSpecProvTypes.Name = "lstSpecProvTypes";
			this.lstSpecProvTypes.Size = new System.Drawing.Size(132, 56);
			this.lstSpecProvTypes.TabIndex = 17;
			this.lstSpecProvTypes.TabStop = false;
			// 
			// chkNoPatients
			// 
			this.chkNoPatients.AccessibleDescription = "Checkbox to opt out of setting a My Patients definition";
			this.chkNoPatients.AccessibleName = "No My Patients Defined checkbox";
			this.chkNoPatients.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkNoPatients.AutoSize = true;
			this.chkNoPatients.BackColor = System.Drawing.Color.Transparent;
			this.chkNoPatients.Location = new System.Drawing.Point(8, 9);
			this.chkNoPatients.Name = "chkNoPatients";
			this.chkNoPatients.Size = new System.Drawing.Size(127, 17);
			this.chkNoPatients.TabIndex = 0;
			this.chkNoPatients.Text = "No Provider Selected";
			this.chkNoPatients.UseVisualStyleBackColor = false;
			this.chkNoPatients.Validating += new System.ComponentModel.CancelEventHandler(this.utpcDefMyPats_Validating);
			this.chkNoPatients.CheckedChanged += new System.EventHandler(this.chkNoPatients_CheckedChanged);
			// 
			// cboPrimTimeframe
			// 
			this.cboPrimTimeframe.AccessibleDescription = "Timeframe for Minimum Number of Visits for Primary Visit Provider selection";
			this.cboPrimTimeframe.AccessibleName = "Timeframe for Minimum Number of Visits for Primary Visit Provider dropdown list";
			this.cboPrimTimeframe.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboPrimTimeframe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPrimTimeframe.Enabled = false;
			this.cboPrimTimeframe.Location = new System.Drawing.Point(451, 152);
			this.cboPrimTimeframe.Name = "cboPrimTimeframe";
			this.cboPrimTimeframe.Size = new System.Drawing.Size(78, 21);
			this.cboPrimTimeframe.TabIndex = 7;
			this.cboPrimTimeframe.Validating += new System.ComponentModel.CancelEventHandler(this.utpcDefMyPats_Validating);
			this.cboPrimTimeframe.SelectedIndexChanged += new System.EventHandler(this.DefIsDirty);
			this.cboPrimTimeframe.Enter += new System.EventHandler(this.SetControlFocus);
			// 
			// cboBothNumOfVisits
			// 
			this.cboBothNumOfVisits.AccessibleDescription = "Minimum number of visits for Primary or Secondary Visit Provider selection";
			this.cboBothNumOfVisits.AccessibleName = "Minimum number of visits for Primary or Secondary Visit Provider dropdown list";
			this.cboBothNumOfVisits.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboBothNumOfVisits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBothNumOfVisits.Enabled = false;
			this.cboBothNumOfVisits.Location = new System.Drawing.Point(397, 181);
			this.cboBothNumOfVisits.Name = "cboBothNumOfVisits";
			this.cboBothNumOfVisits.Size = new System.Drawing.Size(48, 21);
			this.cboBothNumOfVisits.TabIndex = 9;
			this.cboBothNumOfVisits.Validating += new System.ComponentModel.CancelEventHandler(this.utpcDefMyPats_Validating);
			this.cboBothNumOfVisits.SelectedIndexChanged += new System.EventHandler(this.DefIsDirty);
			this.cboBothNumOfVisits.Enter += new System.EventHandler(this.SetControlFocus);
			// 
			// cboBothTimeframe
			// 
			this.cboBothTimeframe.AccessibleDescription = "Timeframe for Minimum Number of Visits for Primary or Secondary Visit Provider se" +
				"lection";
			this.cboBothTimeframe.AccessibleName = "Timeframe for Minimum Number of Visits for Primary  or Secondary Visit Provider" +
				" dropdown list";
			this.cboBothTimeframe.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboBothTimeframe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBothTimeframe.Enabled = false;
			this.cboBothTimeframe.Location = new System.Drawing.Point(451, 181);
			this.cboBothTimeframe.Name = "cboBothTimeframe";
			this.cboBothTimeframe.Size = new System.Drawing.Size(78, 21);
			this.cboBothTimeframe.TabIndex = 10;
			this.cboBothTimeframe.Validating += new System.ComponentModel.CancelEventHandler(this.utpcDefMyPats_Validating);
			this.cboBothTimeframe.SelectedIndexChanged += new System.EventHandler(this.DefIsDirty);
			this.cboBothTimeframe.Enter += new System.EventHandler(this.SetControlFocus);
			// 
			// cboPrimNumOfVisits
			// 
			this.cboPrimNumOfVisits.AccessibleDescription = "Minimum number of visits for Primary Visit Provider selection";
			this.cboPrimNumOfVisits.AccessibleName = "Minimum number of visits for Primary Visit Provider dropdown list ";
			this.cboPrimNumOfVisits.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboPrimNumOfVisits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPrimNumOfVisits.Enabled = false;
			this.cboPrimNumOfVisits.Location = new System.Drawing.Point(397, 152);
			this.cboPrimNumOfVisits.Name = "cboPrimNumOfVisits";
			this.cboPrimNumOfVisits.Size = new System.Drawing.Size(48, 21);
			this.cboPrimNumOfVisits.TabIndex = 6;
			this.cboPrimNumOfVisits.Validating += new System.ComponentModel.CancelEventHandler(this.utpcDefMyPats_Validating);
			this.cboPrimNumOfVisits.SelectedIndexChanged += new System.EventHandler(this.DefIsDirty);
			this.cboPrimNumOfVisits.Enter += new System.EventHandler(this.SetControlFocus);
			// 
			// lblNumOfVisits
			// 
			this.lblNumOfVisits.AutoSize = true;
			this.lblNumOfVisits.BackColor = System.Drawing.Color.Transparent;
			this.lblNumOfVisits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
			this.lblNumOfVisits.Location = new System.Drawing.Point(394, 136);
			this.lblNumOfVisits.Name = "lblNumOfVisits";
			this.lblNumOfVisits.Size = new System.Drawing.Size(136, 13);
			this.lblNumOfVisits.TabIndex = 7;
			this.lblNumOfVisits.Text = "Min # of Visits in Timeframe";
			this.lblNumOfVisits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkCaseManager
			// 
			this.chkCaseManager.AccessibleDescription = "Case Manager checkbox to include in My Patients definition";
			this.chkCaseManager.AccessibleName = "Case Manager checkbox";
			this.chkCaseManager.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkCaseManager.AutoSize = true;
			this.chkCaseManager.BackColor = System.Drawing.Color.Transparent;
			this.chkCaseManager.Enabled = false;
			this.chkCaseManager.Location = new System.Drawing.Point(211, 76);
			this.chkCaseManager.Name = "chkCaseManager";
			this.chkCaseManager.Size = new System.Drawing.Size(111, 17);
			this.chkCaseManager.TabIndex = 3;
			this.chkCaseManager.Text = "Specialty Provider";
			this.chkCaseManager.UseVisualStyleBackColor = false;
			this.chkCaseManager.CheckedChanged += new System.EventHandler(this.chkCaseManager_CheckedChanged);
			// 
			// lblProvider
			// 
			this.lblProvider.AutoSize = true;
			this.lblProvider.BackColor = System.Drawing.Color.Transparent;
			this.lblProvider.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblProvider.Location = new System.Drawing.Point(5, 35);
			this.lblProvider.Name = "lblProvider";
			this.lblProvider.Size = new System.Drawing.Size(54, 13);
			this.lblProvider.TabIndex = 16;
			this.lblProvider.Text = "Provider";
			this.lblProvider.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkBoth
			// 
			this.chkBoth.AccessibleDescription = "Primary or Secondary Visit Provider checkbox selection to include in My Patients " +
				"definition";
			this.chkBoth.AccessibleName = "Primary or Secondary Visit Provider checkbox";
			this.chkBoth.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkBoth.AutoSize = true;
			this.chkBoth.BackColor = System.Drawing.Color.Transparent;
			this.chkBoth.Enabled = false;
			this.chkBoth.Location = new System.Drawing.Point(211, 185);
			this.chkBoth.Name = "chkBoth";
			this.chkBoth.Size = new System.Drawing.Size(180, 17);
			this.chkBoth.TabIndex = 8;
			this.chkBoth.Text = "Primary/Secondary Visit Provider";
			this.chkBoth.UseVisualStyleBackColor = false;
			this.chkBoth.CheckedChanged += new System.EventHandler(this.chkBoth_CheckedChanged);
			this.chkBoth.EnabledChanged += new System.EventHandler(this.chkBoth_EnabledChanged);
			// 
			// chkDPCP
			// 
			this.chkDPCP.AccessibleDescription = "DPCP checkbox to include as part of the My Patients definition";
			this.chkDPCP.AccessibleName = "DPCP checkbox";
			this.chkDPCP.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkDPCP.AutoSize = true;
			this.chkDPCP.BackColor = System.Drawing.Color.Transparent;
			this.chkDPCP.Enabled = false;
			this.chkDPCP.Location = new System.Drawing.Point(211, 53);
			this.chkDPCP.Name = "chkDPCP";
			this.chkDPCP.Size = new System.Drawing.Size(55, 17);
			this.chkDPCP.TabIndex = 2;
			this.chkDPCP.Text = "DPCP";
			this.chkDPCP.UseVisualStyleBackColor = false;
			this.chkDPCP.CheckedChanged += new System.EventHandler(this.chkDPCP_CheckedChanged);
			// 
			// chkPrimary
			// 
			this.chkPrimary.AccessibleDescription = "Primary Visit Provider checkbox to include in My Patients definition";
			this.chkPrimary.AccessibleName = "Primary Visit Provider checkbox";
			this.chkPrimary.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkPrimary.AutoSize = true;
			this.chkPrimary.BackColor = System.Drawing.Color.Transparent;
			this.chkPrimary.Enabled = false;
			this.chkPrimary.Location = new System.Drawing.Point(211, 154);
			this.chkPrimary.Name = "chkPrimary";
			this.chkPrimary.Size = new System.Drawing.Size(124, 17);
			this.chkPrimary.TabIndex = 5;
			this.chkPrimary.Text = "Primary Visit Provider";
			this.chkPrimary.UseVisualStyleBackColor = false;
			this.chkPrimary.CheckedChanged += new System.EventHandler(this.chkPrimary_CheckedChanged);
			this.chkPrimary.EnabledChanged += new System.EventHandler(this.chkPrimary_EnabledChanged);
			// 
			// cboDPCPProv
			// 
			this.cboDPCPProv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDPCPProv.FormattingEnabled = true;
			this.cboDPCPProv.Location = new System.Drawing.Point(8, 51);
			this.cboDPCPProv.Name = "cboDPCPProv";
			this.cboDPCPProv.Size = new System.Drawing.Size(189, 21);
			this.cboDPCPProv.TabIndex = 1;
			this.cboDPCPProv.EnabledChanged += new System.EventHandler(this.cboDPCPProv_EnabledChanged);
			this.cboDPCPProv.SelectedIndexChanged += new System.EventHandler(this.cboDPCPProv_SelectedIndexChanged);
			this.cboDPCPProv.Enter += new System.EventHandler(this.SetControlFocus);
			this.cboDPCPProv.DropDown += new System.EventHandler(this.cboDPCPProv_DropDown);
			// 
			// utpcFlagSetup
			// 
			this.utpcFlagSetup.Controls.Add(this.cboAllTimeframe);
			this.utpcFlagSetup.Controls.Add(this.cboRefsUnschedTimeframe);
			this.utpcFlagSetup.Controls.Add(this.cboHospTimeframe);
			this.utpcFlagSetup.Controls.Add(this.cboUnERTimeframe);
			this.utpcFlagSetup.Controls.Add(this.cboERTimeframe);
			this.utpcFlagSetup.Controls.Add(this.cboLabTimeframe);
			this.utpcFlagSetup.Controls.Add(this.lblFlagTypes);
			this.utpcFlagSetup.Controls.Add(this.lblFlagTimeframe);
			this.utpcFlagSetup.Controls.Add(this.chkERVisit);
			this.utpcFlagSetup.Controls.Add(this.chkAbnormalLabs);
			this.utpcFlagSetup.Controls.Add(this.chkUnERVisit);
			this.utpcFlagSetup.Controls.Add(this.chkRefsUnsched);
			this.utpcFlagSetup.Controls.Add(this.chkAll);
			this.utpcFlagSetup.Controls.Add(this.chkHospVisit);
			this.utpcFlagSetup.Location = new System.Drawing.Point(-10000, -10000);
			this.utpcFlagSetup.Name = "utpcFlagSetup";
			this.utpcFlagSetup.Size = new System.Drawing.Size(603, 212);
			// 
			// cboAllTimeframe
			// 
			this.cboAllTimeframe.AccessibleDescription = "Timeframe for All flags";
			this.cboAllTimeframe.AccessibleName = "All timeframe dropdown list";
			this.cboAllTimeframe.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboAllTimeframe.Enabled = false;
			this.cboAllTimeframe.FormattingEnabled = true;
			this.cboAllTimeframe.Location = new System.Drawing.Point(314, 168);
			this.cboAllTimeframe.Name = "cboAllTimeframe";
			this.cboAllTimeframe.Size = new System.Drawing.Size(121, 21);
			this.cboAllTimeframe.TabIndex = 46;
			this.cboAllTimeframe.TabStop = false;
			this.cboAllTimeframe.Visible = false;
			this.cboAllTimeframe.SelectionChangeCommitted += new System.EventHandler(this.cboAllTimeframe_SelectionChangeCommitted);
			// 
			// cboRefsUnschedTimeframe
			// 
			this.cboRefsUnschedTimeframe.AccessibleDescription = "Timeframe for Referral Not Scheduled flags";
			this.cboRefsUnschedTimeframe.AccessibleName = "Referral Not Scheduled timeframe dropdown list";
			this.cboRefsUnschedTimeframe.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboRefsUnschedTimeframe.Enabled = false;
			this.cboRefsUnschedTimeframe.FormattingEnabled = true;
			this.cboRefsUnschedTimeframe.Location = new System.Drawing.Point(314, 141);
			this.cboRefsUnschedTimeframe.Name = "cboRefsUnschedTimeframe";
			this.cboRefsUnschedTimeframe.Size = new System.Drawing.Size(121, 21);
			this.cboRefsUnschedTimeframe.TabIndex = 45;
			this.cboRefsUnschedTimeframe.TabStop = false;
			this.cboRefsUnschedTimeframe.Visible = false;
			this.cboRefsUnschedTimeframe.SelectionChangeCommitted += new System.EventHandler(this.cboRefsUnschedTimeframe_SelectionChangeCommitted);
			// 
			// cboHospTimeframe
			// 
			this.cboHospTimeframe.AccessibleDescription = "Timeframe for Hospital Admission flags";
			this.cboHospTimeframe.AccessibleName = "Hospital Admission timeframe dropdown list";
			this.cboHospTimeframe.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboHospTimeframe.Enabled = false;
			this.cboHospTimeframe.FormattingEnabled = true;
			this.cboHospTimeframe.Location = new System.Drawing.Point(314, 114);
			this.cboHospTimeframe.Name = "cboHospTimeframe";
			this.cboHospTimeframe.Size = new System.Drawing.Size(121, 21);
			this.cboHospTimeframe.TabIndex = 7;
			this.cboHospTimeframe.SelectionChangeCommitted += new System.EventHandler(this.cboHospTimeframe_SelectionChangeCommitted);
			// 
			// cboUnERTimeframe
			// 
			this.cboUnERTimeframe.AccessibleDescription = "Timeframe for Unanticipated Emergency Room Return flags";
			this.cboUnERTimeframe.AccessibleName = "Unanticipated Emergency Room Return timeframe dropdown list";
			this.cboUnERTimeframe.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboUnERTimeframe.Enabled = false;
			this.cboUnERTimeframe.FormattingEnabled = true;
			this.cboUnERTimeframe.Location = new System.Drawing.Point(314, 87);
			this.cboUnERTimeframe.Name = "cboUnERTimeframe";
			this.cboUnERTimeframe.Size = new System.Drawing.Size(121, 21);
			this.cboUnERTimeframe.TabIndex = 5;
			this.cboUnERTimeframe.SelectionChangeCommitted += new System.EventHandler(this.cboUnERTimeframe_SelectionChangeCommitted);
			// 
			// cboERTimeframe
			// 
			this.cboERTimeframe.AccessibleDescription = "Timeframe for Emergency Room Visit flags";
			this.cboERTimeframe.AccessibleName = "Emergency Room Visits timeframe dropdown list";
			this.cboERTimeframe.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboERTimeframe.Enabled = false;
			this.cboERTimeframe.FormattingEnabled = true;
			this.cboERTimeframe.Location = new System.Drawing.Point(314, 60);
			this.cboERTimeframe.Name = "cboERTimeframe";
			this.cboERTimeframe.Size = new System.Drawing.Size(121, 21);
			this.cboERTimeframe.TabIndex = 3;
			this.cboERTimeframe.SelectionChangeCommitted += new System.EventHandler(this.cboERTimeframe_SelectionChangeCommitted);
			// 
			// cboLabTimeframe
			// 
			this.cboLabTimeframe.AccessibleDescription = "Timeframe for Abnormal Lab flags";
			this.cboLabTimeframe.AccessibleName = "Abnormal Lab timeframe dropdown list";
			this.cboLabTimeframe.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboLabTimeframe.Enabled = false;
			this.cboLabTimeframe.FormattingEnabled = true;
			this.cboLabTimeframe.Location = new System.Drawing.Point(314, 33);
			this.cboLabTimeframe.Name = "cboLabTimeframe";
			this.cboLabTimeframe.Size = new System.Drawing.Size(121, 21);
			this.cboLabTimeframe.TabIndex = 1;
			this.cboLabTimeframe.SelectionChangeCommitted += new System.EventHandler(this.cboLabTimeframe_SelectionChangeCommitted);
			// 
			// lblFlagTypes
			// 
			this.lblFlagTypes.BackColor = System.Drawing.Color.Transparent;
			this.lblFlagTypes.CausesValidation = false;
			this.lblFlagTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblFlagTypes.Location = new System.Drawing.Point(103, 15);
			this.lblFlagTypes.Name = "lblFlagTypes";
			this.lblFlagTypes.Size = new System.Drawing.Size(205, 16);
			this.lblFlagTypes.TabIndex = 16;
			this.lblFlagTypes.Text = "Flag Types";
			this.lblFlagTypes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblFlagTimeframe
			// 
			this.lblFlagTimeframe.BackColor = System.Drawing.Color.Transparent;
			this.lblFlagTimeframe.CausesValidation = false;
			this.lblFlagTimeframe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblFlagTimeframe.Location = new System.Drawing.Point(333, 14);
			this.lblFlagTimeframe.Name = "lblFlagTimeframe";
			this.lblFlagTimeframe.Size = new System.Drawing.Size(86, 16);
			this.lblFlagTimeframe.TabIndex = 17;
			this.lblFlagTimeframe.Text = "Timeframe";
			this.lblFlagTimeframe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkERVisit
			// 
			this.chkERVisit.AccessibleDescription = "Emergency Room flag selection";
			this.chkERVisit.AccessibleName = "Emergency Room checkbox";
			this.chkERVisit.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkERVisit.BackColor = System.Drawing.Color.Transparent;
			this.chkERVisit.Location = new System.Drawing.Point(103, 61);
			this.chkERVisit.Name = "chkERVisit";
			this.chkERVisit.Size = new System.Drawing.Size(205, 24);
			this.chkERVisit.TabIndex = 2;
			this.chkERVisit.Text = "ER Visits";
			this.chkERVisit.UseVisualStyleBackColor = false;
			this.chkERVisit.CheckedChanged += new System.EventHandler(this.chkERVisit_CheckedChanged);
			// 
			// chkAbnormalLabs
			// 
			this.chkAbnormalLabs.AccessibleDescription = "Abnormal Labs flag selection";
			this.chkAbnormalLabs.AccessibleName = "Abnormal Labs checkbox";
			this.chkAbnormalLabs.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkAbnormalLabs.BackColor = System.Drawing.Color.Transparent;
			this.chkAbnormalLabs.Location = new System.Drawing.Point(103, 34);
			this.chkAbnormalLabs.Name = "chkAbnormalLabs";
			this.chkAbnormalLabs.Size = new System.Drawing.Size(205, 24);
			this.chkAbnormalLabs.TabIndex = 0;
			this.chkAbnormalLabs.Text = "Abnormal Labs";
			this.chkAbnormalLabs.UseVisualStyleBackColor = false;
			this.chkAbnormalLabs.CheckedChanged += new System.EventHandler(this.chkAbnormalLabs_CheckedChanged);
			// 
			// chkUnERVisit
			// 
			this.chkUnERVisit.AccessibleDescription = "Unanticipated Emergency Room Return flag selection";
			this.chkUnERVisit.AccessibleName = "Unanticipated Emergency Room Return checkbox";
			this.chkUnERVisit.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkUnERVisit.BackColor = System.Drawing.Color.Transparent;
			this.chkUnERVisit.Location = new System.Drawing.Point(103, 88);
			this.chkUnERVisit.Name = "chkUnERVisit";
			this.chkUnERVisit.Size = new System.Drawing.Size(205, 24);
			this.chkUnERVisit.TabIndex = 4;
			this.chkUnERVisit.Text = "Unanticipated ER Returns";
			this.chkUnERVisit.UseVisualStyleBackColor = false;
			this.chkUnERVisit.CheckedChanged += new System.EventHandler(this.chkUnERVisit_CheckedChanged);
			// 
			// chkRefsUnsched
			// 
			this.chkRefsUnsched.AccessibleDescription = "Referrals Not Scheduled flag selection";
			this.chkRefsUnsched.AccessibleName = "Referrals Not Scheduled checkbox";
			this.chkRefsUnsched.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkRefsUnsched.BackColor = System.Drawing.Color.Transparent;
			this.chkRefsUnsched.Enabled = false;
			this.chkRefsUnsched.Location = new System.Drawing.Point(103, 142);
			this.chkRefsUnsched.Name = "chkRefsUnsched";
			this.chkRefsUnsched.Size = new System.Drawing.Size(205, 24);
			this.chkRefsUnsched.TabIndex = 8;
			this.chkRefsUnsched.TabStop = false;
			this.chkRefsUnsched.Text = "Referrals Not Scheduled";
			this.chkRefsUnsched.UseVisualStyleBackColor = false;
			this.chkRefsUnsched.Visible = false;
			this.chkRefsUnsched.CheckedChanged += new System.EventHandler(this.chkRefsUnsched_CheckedChanged);
			// 
			// chkAll
			// 
			this.chkAll.AccessibleDescription = "All Flags selection";
			this.chkAll.AccessibleName = "All Flags checkbox";
			this.chkAll.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkAll.BackColor = System.Drawing.Color.Transparent;
			this.chkAll.Enabled = false;
			this.chkAll.Location = new System.Drawing.Point(103, 169);
			this.chkAll.Name = "chkAll";
			this.chkAll.Size = new System.Drawing.Size(205, 24);
			this.chkAll.TabIndex = 10;
			this.chkAll.TabStop = false;
			this.chkAll.Text = "All Flags";
			this.chkAll.UseVisualStyleBackColor = false;
			this.chkAll.Visible = false;
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			// 
			// chkHospVisit
			// 
			this.chkHospVisit.AccessibleDescription = "Hospital Admissions flag selection";
			this.chkHospVisit.AccessibleName = "Hospital Admissions checkbox";
			this.chkHospVisit.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkHospVisit.BackColor = System.Drawing.Color.Transparent;
			this.chkHospVisit.Location = new System.Drawing.Point(103, 115);
			this.chkHospVisit.Name = "chkHospVisit";
			this.chkHospVisit.Size = new System.Drawing.Size(205, 24);
			this.chkHospVisit.TabIndex = 6;
			this.chkHospVisit.Text = "Hospital Admissions";
			this.chkHospVisit.UseVisualStyleBackColor = false;
			this.chkHospVisit.CheckedChanged += new System.EventHandler(this.chkHospVisit_CheckedChanged);
			// 
			// utpcStartupView
			// 
			this.utpcStartupView.Controls.Add(this.radSplitViewOther);
			this.utpcStartupView.Controls.Add(this.radCommAlerts);
			this.utpcStartupView.Controls.Add(this.radSplitView);
			this.utpcStartupView.Controls.Add(this.radPanelList);
			this.utpcStartupView.Controls.Add(this.cboPanelList);
			this.utpcStartupView.Controls.Add(this.radFlagView);
			this.utpcStartupView.Controls.Add(this.lblPanelName);
			this.utpcStartupView.Controls.Add(this.radPanelView);
			this.utpcStartupView.Location = new System.Drawing.Point(2, 21);
			this.utpcStartupView.Name = "utpcStartupView";
			this.utpcStartupView.Size = new System.Drawing.Size(603, 212);
			// 
			// radSplitViewOther
			// 
			this.radSplitViewOther.AccessibleDescription = "Split View, Panel List and Flag List, startup view selection";
			this.radSplitViewOther.AccessibleName = "Split View radiobutton";
			this.radSplitViewOther.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.radSplitViewOther.BackColor = System.Drawing.Color.Transparent;
			this.radSplitViewOther.Location = new System.Drawing.Point(93, 49);
			this.radSplitViewOther.Name = "radSplitViewOther";
			this.radSplitViewOther.Size = new System.Drawing.Size(256, 24);
			this.radSplitViewOther.TabIndex = 1;
			this.radSplitViewOther.Text = "Split View (Panel List and Community Alerts)";
			this.radSplitViewOther.UseVisualStyleBackColor = false;
			this.radSplitViewOther.CheckedChanged += new System.EventHandler(this.StartupIsDirty);
			// 
			// radCommAlerts
			// 
			this.radCommAlerts.AccessibleDescription = "Split View, Panel List and Flag List, startup view selection";
			this.radCommAlerts.AccessibleName = "Split View radiobutton";
			this.radCommAlerts.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.radCommAlerts.BackColor = System.Drawing.Color.Transparent;
			this.radCommAlerts.Location = new System.Drawing.Point(93, 139);
			this.radCommAlerts.Name = "radCommAlerts";
			this.radCommAlerts.Size = new System.Drawing.Size(256, 24);
			this.radCommAlerts.TabIndex = 4;
			this.radCommAlerts.Text = "Community Alerts";
			this.radCommAlerts.UseVisualStyleBackColor = false;
			this.radCommAlerts.CheckedChanged += new System.EventHandler(this.StartupIsDirty);
			// 
			// radSplitView
			// 
			this.radSplitView.AccessibleDescription = "Split View, Panel List and Flag List, startup view selection";
			this.radSplitView.AccessibleName = "Split View radiobutton";
			this.radSplitView.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.radSplitView.BackColor = System.Drawing.Color.Transparent;
			this.radSplitView.Checked = true;
			this.radSplitView.Location = new System.Drawing.Point(93, 19);
			this.radSplitView.Name = "radSplitView";
			this.radSplitView.Size = new System.Drawing.Size(256, 24);
			this.radSplitView.TabIndex = 0;
			this.radSplitView.TabStop = true;
			this.radSplitView.Text = "Split View (Panel List and Flag List)";
			this.radSplitView.UseVisualStyleBackColor = false;
			this.radSplitView.CheckedChanged += new System.EventHandler(this.StartupIsDirty);
			// 
			// radPanelList
			// 
			this.radPanelList.AccessibleDescription = "Panel List startup view selection";
			this.radPanelList.AccessibleName = "Panel List radiobutton";
			this.radPanelList.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.radPanelList.BackColor = System.Drawing.Color.Transparent;
			this.radPanelList.Location = new System.Drawing.Point(93, 79);
			this.radPanelList.Name = "radPanelList";
			this.radPanelList.Size = new System.Drawing.Size(114, 24);
			this.radPanelList.TabIndex = 3;
			this.radPanelList.Text = "Panel List";
			this.radPanelList.UseVisualStyleBackColor = false;
			this.radPanelList.CheckedChanged += new System.EventHandler(this.StartupIsDirty);
			// 
			// cboPanelList
			// 
			this.cboPanelList.AccessibleDescription = "Panel selection for Panel View startup selection";
			this.cboPanelList.AccessibleName = "Panel Name dropdown list";
			this.cboPanelList.AccessibleRole = System.Windows.Forms.AccessibleRole.DropList;
			this.cboPanelList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPanelList.Location = new System.Drawing.Point(266, 172);
			this.cboPanelList.Name = "cboPanelList";
			this.cboPanelList.Size = new System.Drawing.Size(250, 21);
			this.cboPanelList.TabIndex = 6;
			this.cboPanelList.Visible = false;
			this.cboPanelList.Validating += new System.ComponentModel.CancelEventHandler(this.utpcStartupView_Validating);
			this.cboPanelList.SelectedIndexChanged += new System.EventHandler(this.StartupIsDirty);
			this.cboPanelList.Enter += new System.EventHandler(this.SetControlFocus);
			// 
			// radFlagView
			// 
			this.radFlagView.AccessibleDescription = "Flag List startup view selection";
			this.radFlagView.AccessibleName = "Flag List radiobutton";
			this.radFlagView.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.radFlagView.BackColor = System.Drawing.Color.Transparent;
			this.radFlagView.Location = new System.Drawing.Point(93, 109);
			this.radFlagView.Name = "radFlagView";
			this.radFlagView.Size = new System.Drawing.Size(91, 24);
			this.radFlagView.TabIndex = 2;
			this.radFlagView.Text = "Flag List";
			this.radFlagView.UseVisualStyleBackColor = false;
			this.radFlagView.CheckedChanged += new System.EventHandler(this.StartupIsDirty);
			// 
			// lblPanelName
			// 
			this.lblPanelName.AccessibleDescription = "Panel name label";
			this.lblPanelName.AccessibleName = "Panel Name label";
			this.lblPanelName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.lblPanelName.BackColor = System.Drawing.Color.Transparent;
			this.lblPanelName.Location = new System.Drawing.Point(188, 175);
			this.lblPanelName.Name = "lblPanelName";
			this.lblPanelName.Size = new System.Drawing.Size(72, 16);
			this.lblPanelName.TabIndex = 4;
			this.lblPanelName.Text = "Panel Name:";
			this.lblPanelName.Visible = false;
			this.lblPanelName.Validating += new System.ComponentModel.CancelEventHandler(this.utpcStartupView_Validating);
			// 
			// radPanelView
			// 
			this.radPanelView.AccessibleDescription = "Panel View startup view selection";
			this.radPanelView.AccessibleName = "Panel View radiobutton";
			this.radPanelView.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.radPanelView.BackColor = System.Drawing.Color.Transparent;
			this.radPanelView.Location = new System.Drawing.Point(93, 169);
			this.radPanelView.Name = "radPanelView";
			this.radPanelView.Size = new System.Drawing.Size(91, 24);
			this.radPanelView.TabIndex = 5;
			this.radPanelView.Text = "Panel View";
			this.radPanelView.UseVisualStyleBackColor = false;
			this.radPanelView.CheckedChanged += new System.EventHandler(this.radPanelView_CheckedChanged);
			// 
			// utpcPatientViewDefaultTab
			// 
			this.utpcPatientViewDefaultTab.Controls.Add(this.lblPatViewSize);
			this.utpcPatientViewDefaultTab.Controls.Add(this.lblPatientView);
			this.utpcPatientViewDefaultTab.Controls.Add(this.cboPatientView);
			this.utpcPatientViewDefaultTab.Controls.Add(this.radMaximized);
			this.utpcPatientViewDefaultTab.Controls.Add(this.radMinimized);
			this.utpcPatientViewDefaultTab.Location = new System.Drawing.Point(-10000, -10000);
			this.utpcPatientViewDefaultTab.Name = "utpcPatientViewDefaultTab";
			this.utpcPatientViewDefaultTab.Size = new System.Drawing.Size(603, 212);
			// 
			// lblPatViewSize
			// 
			this.lblPatViewSize.AutoSize = true;
			this.lblPatViewSize.BackColor = System.Drawing.Color.Transparent;
			this.lblPatViewSize.Location = new System.Drawing.Point(27, 57);
			this.lblPatViewSize.Name = "lblPatViewSize";
			this.lblPatViewSize.Size = new System.Drawing.Size(56, 13);
			this.lblPatViewSize.TabIndex = 6;
			this.lblPatViewSize.Text = "View Size:";
			// 
			// lblPatientView
			// 
			this.lblPatientView.AutoSize = true;
			this.lblPatientView.BackColor = System.Drawing.Color.Transparent;
			this.lblPatientView.Location = new System.Drawing.Point(27, 26);
			this.lblPatientView.Name = "lblPatientView";
			this.lblPatientView.Size = new System.Drawing.Size(66, 13);
			this.lblPatientView.TabIndex = 5;
			this.lblPatientView.Text = "Startup Tab:";
			// 
			// cboPatientView
			// 
			this.cboPatientView.FormattingEnabled = true;
			this.cboPatientView.Location = new System.Drawing.Point(99, 23);
			this.cboPatientView.Name = "cboPatientView";
			this.cboPatientView.Size = new System.Drawing.Size(164, 21);
			this.cboPatientView.TabIndex = 4;
			this.cboPatientView.SelectedIndexChanged += new System.EventHandler(this.PatientViewIsDirty);
			// 
			// radMaximized
			// 
			this.radMaximized.AccessibleDescription = "";
			this.radMaximized.AccessibleName = "";
			this.radMaximized.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.radMaximized.AutoSize = true;
			this.radMaximized.BackColor = System.Drawing.Color.Transparent;
			this.radMaximized.Location = new System.Drawing.Point(99, 80);
			this.radMaximized.Name = "radMaximized";
			this.radMaximized.Size = new System.Drawing.Size(74, 17);
			this.radMaximized.TabIndex = 2;
			this.radMaximized.Text = "Maximized";
			this.radMaximized.UseVisualStyleBackColor = false;
			this.radMaximized.CheckedChanged += new System.EventHandler(this.PatientViewIsDirty);
			// 
			// radMinimized
			// 
			this.radMinimized.AccessibleDescription = "";
			this.radMinimized.AccessibleName = "";
			this.radMinimized.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.radMinimized.AutoSize = true;
			this.radMinimized.BackColor = System.Drawing.Color.Transparent;
			this.radMinimized.Checked = true;
			this.radMinimized.Location = new System.Drawing.Point(99, 55);
			this.radMinimized.Name = "radMinimized";
			this.radMinimized.Size = new System.Drawing.Size(58, 17);
			this.radMinimized.TabIndex = 3;
			this.radMinimized.TabStop = true;
			this.radMinimized.Text = "Normal";
			this.radMinimized.UseVisualStyleBackColor = false;
			this.radMinimized.CheckedChanged += new System.EventHandler(this.PatientViewIsDirty);
			// 
			// utpcLayouts
			// 
			this.utpcLayouts.Controls.Add(this.lblHIVAIDSLastEdited);
			this.utpcLayouts.Controls.Add(this.lblAsthmaLastEdited);
			this.utpcLayouts.Controls.Add(this.lblNatlMeasuresLastEdited);
			this.utpcLayouts.Controls.Add(this.lblRemindersLastEdited);
			this.utpcLayouts.Controls.Add(this.lblPatientListLastEdited);
			this.utpcLayouts.Controls.Add(this.ubtnEditHIVAIDSDefault);
			this.utpcLayouts.Controls.Add(this.cboHIVAIDSDefault);
			this.utpcLayouts.Controls.Add(this.lblHIVAIDS);
			this.utpcLayouts.Controls.Add(this.lblAsthma);
			this.utpcLayouts.Controls.Add(this.lblLastEdited);
			this.utpcLayouts.Controls.Add(this.ubtnEditAsthmaDefault);
			this.utpcLayouts.Controls.Add(this.cboAsthmaDefault);
			this.utpcLayouts.Controls.Add(this.lblCareMgmtGrp);
			this.utpcLayouts.Controls.Add(this.lblDefault);
			this.utpcLayouts.Controls.Add(this.lblLayout);
			this.utpcLayouts.Controls.Add(this.lblNatlMeasures);
			this.utpcLayouts.Controls.Add(this.ubtnEditNatlMeasuresDefault);
			this.utpcLayouts.Controls.Add(this.cboNatlMeasuresDefault);
			this.utpcLayouts.Controls.Add(this.lblReminders);
			this.utpcLayouts.Controls.Add(this.ubtnEditRemindersDefault);
			this.utpcLayouts.Controls.Add(this.cboRemindersDefault);
			this.utpcLayouts.Controls.Add(this.lblPatientList);
			this.utpcLayouts.Controls.Add(this.ubtnEditPatientListDefault);
			this.utpcLayouts.Controls.Add(this.cboPatientListDefault);
			this.utpcLayouts.Location = new System.Drawing.Point(-10000, -10000);
			this.utpcLayouts.Name = "utpcLayouts";
			this.utpcLayouts.Size = new System.Drawing.Size(603, 212);
			// 
			// lblHIVAIDSLastEdited
			// 
			this.lblHIVAIDSLastEdited.AutoSize = true;
			this.lblHIVAIDSLastEdited.BackColor = System.Drawing.Color.Transparent;
			this.lblHIVAIDSLastEdited.Location = new System.Drawing.Point(386, 170);
			this.lblHIVAIDSLastEdited.Name = "lblHIVAIDSLastEdited";
			this.lblHIVAIDSLastEdited.Size = new System.Drawing.Size(94, 13);
			this.lblHIVAIDSLastEdited.TabIndex = 25;
			this.lblHIVAIDSLastEdited.Text = "{Last Edited Date}";
			// 
			// lblAsthmaLastEdited
			// 
			this.lblAsthmaLastEdited.AutoSize = true;
			this.lblAsthmaLastEdited.BackColor = System.Drawing.Color.Transparent;
			this.lblAsthmaLastEdited.Location = new System.Drawing.Point(386, 143);
			this.lblAsthmaLastEdited.Name = "lblAsthmaLastEdited";
			this.lblAsthmaLastEdited.Size = new System.Drawing.Size(94, 13);
			this.lblAsthmaLastEdited.TabIndex = 24;
			this.lblAsthmaLastEdited.Text = "{Last Edited Date}";
			// 
			// lblNatlMeasuresLastEdited
			// 
			this.lblNatlMeasuresLastEdited.AutoSize = true;
			this.lblNatlMeasuresLastEdited.BackColor = System.Drawing.Color.Transparent;
			this.lblNatlMeasuresLastEdited.Location = new System.Drawing.Point(386, 98);
			this.lblNatlMeasuresLastEdited.Name = "lblNatlMeasuresLastEdited";
			this.lblNatlMeasuresLastEdited.Size = new System.Drawing.Size(94, 13);
			this.lblNatlMeasuresLastEdited.TabIndex = 23;
			this.lblNatlMeasuresLastEdited.Text = "{Last Edited Date}";
			// 
			// lblRemindersLastEdited
			// 
			this.lblRemindersLastEdited.AutoSize = true;
			this.lblRemindersLastEdited.BackColor = System.Drawing.Color.Transparent;
			this.lblRemindersLastEdited.Location = new System.Drawing.Point(386, 71);
			this.lblRemindersLastEdited.Name = "lblRemindersLastEdited";
			this.lblRemindersLastEdited.Size = new System.Drawing.Size(94, 13);
			this.lblRemindersLastEdited.TabIndex = 22;
			this.lblRemindersLastEdited.Text = "{Last Edited Date}";
			// 
			// lblPatientListLastEdited
			// 
			this.lblPatientListLastEdited.AutoSize = true;
			this.lblPatientListLastEdited.BackColor = System.Drawing.Color.Transparent;
			this.lblPatientListLastEdited.Location = new System.Drawing.Point(386, 44);
			this.lblPatientListLastEdited.Name = "lblPatientListLastEdited";
			this.lblPatientListLastEdited.Size = new System.Drawing.Size(94, 13);
			this.lblPatientListLastEdited.TabIndex = 21;
			this.lblPatientListLastEdited.Text = "{Last Edited Date}";
			// 
			// ubtnEditHIVAIDSDefault
			// 
			this.ubtnEditHIVAIDSDefault.Location = new System.Drawing.Point(337, 168);
			this.ubtnEditHIVAIDSDefault.Name = "ubtnEditHIVAIDSDefault";
			this.ubtnEditHIVAIDSDefault.Size = new System.Drawing.Size(43, 23);
			this.ubtnEditHIVAIDSDefault.TabIndex = 20;
			this.ubtnEditHIVAIDSDefault.Text = "Edit";
			this.ubtnEditHIVAIDSDefault.Click += new System.EventHandler(this.ubtnDefault_Click);
			// 
			// cboHIVAIDSDefault
			// 
			this.cboHIVAIDSDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHIVAIDSDefault.FormattingEnabled = true;
			this.cboHIVAIDSDefault.Items.AddRange(new object[] {
                                                                   "(none)",
                                                                   "Natl Measures Default"});
			this.cboHIVAIDSDefault.Location = new System.Drawing.Point(181, 170);
			this.cboHIVAIDSDefault.Name = "cboHIVAIDSDefault";
			this.cboHIVAIDSDefault.Size = new System.Drawing.Size(150, 21);
			this.cboHIVAIDSDefault.TabIndex = 19;
			this.cboHIVAIDSDefault.SelectedIndexChanged += new System.EventHandler(this.cboDefault_SelectedIndexChanged);
			// 
			// lblHIVAIDS
			// 
			this.lblHIVAIDS.AutoSize = true;
			this.lblHIVAIDS.BackColor = System.Drawing.Color.Transparent;
			this.lblHIVAIDS.Location = new System.Drawing.Point(73, 173);
			this.lblHIVAIDS.Name = "lblHIVAIDS";
			this.lblHIVAIDS.Size = new System.Drawing.Size(55, 13);
			this.lblHIVAIDS.TabIndex = 18;
			this.lblHIVAIDS.Text = "HIV/AIDS";
			// 
			// lblAsthma
			// 
			this.lblAsthma.AutoSize = true;
			this.lblAsthma.BackColor = System.Drawing.Color.Transparent;
			this.lblAsthma.Location = new System.Drawing.Point(73, 143);
			this.lblAsthma.Name = "lblAsthma";
			this.lblAsthma.Size = new System.Drawing.Size(42, 13);
			this.lblAsthma.TabIndex = 17;
			this.lblAsthma.Text = "Asthma";
			// 
			// lblLastEdited
			// 
			this.lblLastEdited.BackColor = System.Drawing.Color.Transparent;
			this.lblLastEdited.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline));
			this.lblLastEdited.Location = new System.Drawing.Point(386, 16);
			this.lblLastEdited.Name = "lblLastEdited";
			this.lblLastEdited.Size = new System.Drawing.Size(94, 22);
			this.lblLastEdited.TabIndex = 16;
			this.lblLastEdited.Text = "Last Edited";
			// 
			// ubtnEditAsthmaDefault
			// 
			this.ubtnEditAsthmaDefault.Location = new System.Drawing.Point(337, 140);
			this.ubtnEditAsthmaDefault.Name = "ubtnEditAsthmaDefault";
			this.ubtnEditAsthmaDefault.Size = new System.Drawing.Size(43, 23);
			this.ubtnEditAsthmaDefault.TabIndex = 15;
			this.ubtnEditAsthmaDefault.Text = "Edit";
			this.ubtnEditAsthmaDefault.Click += new System.EventHandler(this.ubtnDefault_Click);
			// 
			// cboAsthmaDefault
			// 
			this.cboAsthmaDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAsthmaDefault.FormattingEnabled = true;
			this.cboAsthmaDefault.Items.AddRange(new object[] {
                                                                  "(none)",
                                                                  "Natl Measures Default"});
			this.cboAsthmaDefault.Location = new System.Drawing.Point(181, 140);
			this.cboAsthmaDefault.Name = "cboAsthmaDefault";
			this.cboAsthmaDefault.Size = new System.Drawing.Size(150, 21);
			this.cboAsthmaDefault.TabIndex = 14;
			this.cboAsthmaDefault.SelectedIndexChanged += new System.EventHandler(this.cboDefault_SelectedIndexChanged);
			// 
			// lblCareMgmtGrp
			// 
			this.lblCareMgmtGrp.AutoSize = true;
			this.lblCareMgmtGrp.BackColor = System.Drawing.Color.Transparent;
			this.lblCareMgmtGrp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
			this.lblCareMgmtGrp.Location = new System.Drawing.Point(58, 121);
			this.lblCareMgmtGrp.Name = "lblCareMgmtGrp";
			this.lblCareMgmtGrp.Size = new System.Drawing.Size(95, 13);
			this.lblCareMgmtGrp.TabIndex = 13;
			this.lblCareMgmtGrp.Text = "Care Mgmt Groups";
			// 
			// lblDefault
			// 
			this.lblDefault.BackColor = System.Drawing.Color.Transparent;
			this.lblDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline));
			this.lblDefault.Location = new System.Drawing.Point(178, 16);
			this.lblDefault.Name = "lblDefault";
			this.lblDefault.Size = new System.Drawing.Size(138, 22);
			this.lblDefault.TabIndex = 10;
			this.lblDefault.Text = "Default Template";
			// 
			// lblLayout
			// 
			this.lblLayout.BackColor = System.Drawing.Color.Transparent;
			this.lblLayout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline));
			this.lblLayout.Location = new System.Drawing.Point(58, 16);
			this.lblLayout.Name = "lblLayout";
			this.lblLayout.Size = new System.Drawing.Size(69, 22);
			this.lblLayout.TabIndex = 9;
			this.lblLayout.Text = "Layout";
			// 
			// lblNatlMeasures
			// 
			this.lblNatlMeasures.AutoSize = true;
			this.lblNatlMeasures.BackColor = System.Drawing.Color.Transparent;
			this.lblNatlMeasures.Location = new System.Drawing.Point(58, 98);
			this.lblNatlMeasures.Name = "lblNatlMeasures";
			this.lblNatlMeasures.Size = new System.Drawing.Size(75, 13);
			this.lblNatlMeasures.TabIndex = 8;
			this.lblNatlMeasures.Text = "Natl Measures";
			// 
			// ubtnEditNatlMeasuresDefault
			// 
			this.ubtnEditNatlMeasuresDefault.Location = new System.Drawing.Point(337, 93);
			this.ubtnEditNatlMeasuresDefault.Name = "ubtnEditNatlMeasuresDefault";
			this.ubtnEditNatlMeasuresDefault.Size = new System.Drawing.Size(43, 23);
			this.ubtnEditNatlMeasuresDefault.TabIndex = 7;
			this.ubtnEditNatlMeasuresDefault.Text = "Edit";
			this.ubtnEditNatlMeasuresDefault.Click += new System.EventHandler(this.ubtnDefault_Click);
			// 
			// cboNatlMeasuresDefault
			// 
			this.cboNatlMeasuresDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNatlMeasuresDefault.FormattingEnabled = true;
			this.cboNatlMeasuresDefault.Items.AddRange(new object[] {
                                                                        "(none)",
                                                                        "Natl Measures Default"});
			this.cboNatlMeasuresDefault.Location = new System.Drawing.Point(181, 95);
			this.cboNatlMeasuresDefault.Name = "cboNatlMeasuresDefault";
			this.cboNatlMeasuresDefault.Size = new System.Drawing.Size(150, 21);
			this.cboNatlMeasuresDefault.TabIndex = 6;
			this.cboNatlMeasuresDefault.SelectedIndexChanged += new System.EventHandler(this.cboDefault_SelectedIndexChanged);
			// 
			// lblReminders
			// 
			this.lblReminders.AutoSize = true;
			this.lblReminders.BackColor = System.Drawing.Color.Transparent;
			this.lblReminders.Location = new System.Drawing.Point(58, 71);
			this.lblReminders.Name = "lblReminders";
			this.lblReminders.Size = new System.Drawing.Size(57, 13);
			this.lblReminders.TabIndex = 5;
			this.lblReminders.Text = "Reminders";
			// 
			// ubtnEditRemindersDefault
			// 
			this.ubtnEditRemindersDefault.Location = new System.Drawing.Point(337, 66);
			this.ubtnEditRemindersDefault.Name = "ubtnEditRemindersDefault";
			this.ubtnEditRemindersDefault.Size = new System.Drawing.Size(43, 23);
			this.ubtnEditRemindersDefault.TabIndex = 4;
			this.ubtnEditRemindersDefault.Text = "Edit";
			this.ubtnEditRemindersDefault.Click += new System.EventHandler(this.ubtnDefault_Click);
			// 
			// cboRemindersDefault
			// 
			this.cboRemindersDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRemindersDefault.FormattingEnabled = true;
			this.cboRemindersDefault.Items.AddRange(new object[] {
                                                                     "(none)",
                                                                     "Reminders Default"});
			this.cboRemindersDefault.Location = new System.Drawing.Point(181, 68);
			this.cboRemindersDefault.Name = "cboRemindersDefault";
			this.cboRemindersDefault.Size = new System.Drawing.Size(150, 21);
			this.cboRemindersDefault.TabIndex = 3;
			this.cboRemindersDefault.SelectedIndexChanged += new System.EventHandler(this.cboDefault_SelectedIndexChanged);
			// 
			// lblPatientList
			// 
			this.lblPatientList.AutoSize = true;
			this.lblPatientList.BackColor = System.Drawing.Color.Transparent;
			this.lblPatientList.Location = new System.Drawing.Point(58, 44);
			this.lblPatientList.Name = "lblPatientList";
			this.lblPatientList.Size = new System.Drawing.Size(59, 13);
			this.lblPatientList.TabIndex = 2;
			this.lblPatientList.Text = "Patient List";
			// 
			// ubtnEditPatientListDefault
			// 
			this.ubtnEditPatientListDefault.Location = new System.Drawing.Point(337, 39);
			this.ubtnEditPatientListDefault.Name = "ubtnEditPatientListDefault";
			this.ubtnEditPatientListDefault.Size = new System.Drawing.Size(43, 23);
			this.ubtnEditPatientListDefault.TabIndex = 1;
			this.ubtnEditPatientListDefault.Text = "Edit";
			this.ubtnEditPatientListDefault.Click += new System.EventHandler(this.ubtnDefault_Click);
			// 
			// cboPatientListDefault
			// 
			this.cboPatientListDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPatientListDefault.FormattingEnabled = true;
			this.cboPatientListDefault.Items.AddRange(new object[] {
                                                                       "(none)",
                                                                       "Patient Default"});
			this.cboPatientListDefault.Location = new System.Drawing.Point(181, 41);
			this.cboPatientListDefault.Name = "cboPatientListDefault";
			this.cboPatientListDefault.Size = new System.Drawing.Size(150, 21);
			this.cboPatientListDefault.TabIndex = 0;
			this.cboPatientListDefault.SelectedIndexChanged += new System.EventHandler(this.cboDefault_SelectedIndexChanged);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.ugdCommAlerts);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(603, 212);
			// 
			// ugdCommAlerts
			// 
			appearance23.BackColor = System.Drawing.SystemColors.Window;
			appearance23.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdCommAlerts.DisplayLayout.Appearance = appearance23;
			ultraGridColumn2.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			ultraGridColumn2.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumn2.Header.Caption = "Category";
			ultraGridColumn2.Header.VisiblePosition = 0;
			ultraGridColumn2.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VirtualRect;
			ultraGridColumn2.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
			ultraGridColumn2.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			ultraGridColumn2.Width = 119;
			ultraGridColumn1.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			ultraGridColumn1.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumn1.Header.Caption = "Diagnosis";
			ultraGridColumn1.Header.VisiblePosition = 3;
			ultraGridColumn1.Width = 158;
			ultraGridColumn3.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn3.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumn3.Header.Caption = "Timeframe";
			ultraGridColumn3.Header.VisiblePosition = 6;
			ultraGridColumn3.Width = 82;
			ultraGridColumn16.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumn16.Header.Caption = "Status";
			ultraGridColumn16.Header.VisiblePosition = 4;
			ultraGridColumn16.Hidden = true;
			ultraGridColumn17.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			ultraGridColumn17.Header.Caption = "On/Off";
			ultraGridColumn17.Header.VisiblePosition = 5;
			ultraGridColumn17.Width = 69;
			ultraGridColumn18.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			ultraGridColumn18.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			ultraGridColumn18.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumn18.Header.Caption = "Type";
			ultraGridColumn18.Header.VisiblePosition = 2;
			ultraGridColumn18.Hidden = true;
			ultraGridColumn18.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VirtualRect;
			ultraGridColumn18.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
			ultraGridColumn18.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			ultraGridColumn18.Width = 92;
			ultraGridColumn19.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			ultraGridColumn19.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			ultraGridColumn19.Header.Caption = "Type";
			ultraGridColumn19.Header.VisiblePosition = 1;
			ultraGridColumn19.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VirtualRect;
			ultraGridColumn19.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
			ultraGridColumn19.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			ultraGridColumn19.Width = 81;
			ultraGridBand1.Columns.AddRange(new object[] {
                                                             ultraGridColumn2,
                                                             ultraGridColumn1,
                                                             ultraGridColumn3,
                                                             ultraGridColumn16,
                                                             ultraGridColumn17,
                                                             ultraGridColumn18,
                                                             ultraGridColumn19});
			ultraGridBand1.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ugdCommAlerts.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.ugdCommAlerts.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance10.FontData.BoldAsString = "True";
			appearance10.TextHAlignAsString = "Left";
			this.ugdCommAlerts.DisplayLayout.CaptionAppearance = appearance10;
			this.ugdCommAlerts.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.True;
			appearance6.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance6.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdCommAlerts.DisplayLayout.GroupByBox.Appearance = appearance6;
			appearance38.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugdCommAlerts.DisplayLayout.GroupByBox.BandLabelAppearance = appearance38;
			this.ugdCommAlerts.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdCommAlerts.DisplayLayout.GroupByBox.Hidden = true;
			appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance28.BackColor2 = System.Drawing.SystemColors.Control;
			appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugdCommAlerts.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
			this.ugdCommAlerts.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdCommAlerts.DisplayLayout.MaxRowScrollRegions = 1;
			appearance37.BackColor = System.Drawing.SystemColors.Window;
			appearance37.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdCommAlerts.DisplayLayout.Override.ActiveCellAppearance = appearance37;
			appearance24.BackColor = System.Drawing.SystemColors.Highlight;
			appearance24.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdCommAlerts.DisplayLayout.Override.ActiveRowAppearance = appearance24;
			this.ugdCommAlerts.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.ugdCommAlerts.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.ugdCommAlerts.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.ugdCommAlerts.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ugdCommAlerts.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			this.ugdCommAlerts.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdCommAlerts.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance34.BackColor = System.Drawing.SystemColors.Window;
			this.ugdCommAlerts.DisplayLayout.Override.CardAreaAppearance = appearance34;
			appearance35.BorderColor = System.Drawing.Color.Silver;
			appearance35.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugdCommAlerts.DisplayLayout.Override.CellAppearance = appearance35;
			this.ugdCommAlerts.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
			this.ugdCommAlerts.DisplayLayout.Override.CellPadding = 0;
			this.ugdCommAlerts.DisplayLayout.Override.FixedRowSortOrder = Infragistics.Win.UltraWinGrid.FixedRowSortOrder.Sorted;
			appearance36.BackColor = System.Drawing.SystemColors.Control;
			appearance36.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance36.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance36.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdCommAlerts.DisplayLayout.Override.GroupByRowAppearance = appearance36;
			appearance31.TextHAlignAsString = "Left";
			this.ugdCommAlerts.DisplayLayout.Override.HeaderAppearance = appearance31;
			this.ugdCommAlerts.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdCommAlerts.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance32.BackColor = System.Drawing.SystemColors.Window;
			appearance32.BorderColor = System.Drawing.Color.Silver;
			this.ugdCommAlerts.DisplayLayout.Override.RowAppearance = appearance32;
			this.ugdCommAlerts.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.ugdCommAlerts.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ugdCommAlerts.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			appearance3.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdCommAlerts.DisplayLayout.Override.TemplateAddRowAppearance = appearance3;
			this.ugdCommAlerts.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdCommAlerts.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdCommAlerts.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.ugdCommAlerts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugdCommAlerts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.ugdCommAlerts.Location = new System.Drawing.Point(0, 0);
			this.ugdCommAlerts.Name = "ugdCommAlerts";
			this.ugdCommAlerts.Size = new System.Drawing.Size(603, 212);
			this.ugdCommAlerts.TabIndex = 0;
			this.ugdCommAlerts.Text = "NND & Public Health Preferences";
			this.ugdCommAlerts.Enter += new System.EventHandler(this.ugdCommAlerts_Enter);
			this.ugdCommAlerts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugdCommAlerts_KeyDown);
			this.ugdCommAlerts.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugdCommAlerts_InitializeRow);
			this.ugdCommAlerts.Leave += new System.EventHandler(this.ugdCommAlerts_Leave);
			this.ugdCommAlerts.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugdCommAlerts_InitializeLayout);
			this.ugdCommAlerts.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugdCommAlerts_CellChange);
			this.ugdCommAlerts.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugdCommAlerts_AfterSelectChange);
			this.ugdCommAlerts.BeforePerformAction += new Infragistics.Win.UltraWinGrid.BeforeUltraGridPerformActionEventHandler(this.ugdCommAlerts_BeforePerformAction);
			// 
			// utbcUserPrefs
			// 
			this.utbcUserPrefs.Controls.Add(this.ultraTabSharedControlsPage1);
			this.utbcUserPrefs.Controls.Add(this.utpcStartupView);
			this.utbcUserPrefs.Controls.Add(this.utpcFlagSetup);
			this.utbcUserPrefs.Controls.Add(this.utpcDefMyPats);
			this.utbcUserPrefs.Controls.Add(this.utpcIntro);
			this.utbcUserPrefs.Controls.Add(this.utpcPatientViewDefaultTab);
			this.utbcUserPrefs.Controls.Add(this.utpcLayouts);
			this.utbcUserPrefs.Controls.Add(this.ultraTabPageControl2);
			this.utbcUserPrefs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.utbcUserPrefs.Location = new System.Drawing.Point(0, 0);
			this.utbcUserPrefs.Name = "utbcUserPrefs";
			this.utbcUserPrefs.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.utbcUserPrefs.ShowTabListButton = Infragistics.Win.DefaultableBoolean.False;
			this.utbcUserPrefs.Size = new System.Drawing.Size(607, 235);
			this.utbcUserPrefs.TabIndex = 10;
			ultraTab1.Key = "Introduction";
			ultraTab1.TabPage = this.utpcIntro;
			ultraTab1.Text = "Introduction";
			ultraTab2.Key = "Define My Patients";
			ultraTab2.TabPage = this.utpcDefMyPats;
			ultraTab2.Text = "Define My Patients";
			ultraTab3.Key = "Flag Setup";
			ultraTab3.TabPage = this.utpcFlagSetup;
			ultraTab3.Text = "Flag Setup";
			ultraTab4.Key = "Startup View";
			ultraTab4.TabPage = this.utpcStartupView;
			ultraTab4.Text = "Startup View";
			ultraTab5.Key = "Patient View";
			ultraTab5.TabPage = this.utpcPatientViewDefaultTab;
			ultraTab5.Text = "Patient View";
			ultraTab6.Key = "Layouts";
			ultraTab6.TabPage = this.utpcLayouts;
			ultraTab6.Text = "Layouts";
			ultraTab7.Key = "Comm Alert Setup";
			ultraTab7.TabPage = this.ultraTabPageControl2;
			ultraTab7.Text = "Comm Alert Setup";
			this.utbcUserPrefs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
                                                                                                    ultraTab1,
                                                                                                    ultraTab2,
                                                                                                    ultraTab3,
                                                                                                    ultraTab4,
                                                                                                    ultraTab5,
                                                                                                    ultraTab6,
                                                                                                    ultraTab7});
			this.utbcUserPrefs.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
			this.utbcUserPrefs.SelectedTabChanging += new Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventHandler(this.utbcUserPrefs_SelectedTabChanging);
			this.utbcUserPrefs.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.utbcUserPrefs_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(603, 212);
			// 
			// ubtnOK
			// 
			this.ubtnOK.AccessibleDescription = "OK button to save changes to user preferences and close the window";
			this.ubtnOK.AccessibleName = "OK button";
			this.ubtnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ubtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ubtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ubtnOK.Location = new System.Drawing.Point(438, 2);
			this.ubtnOK.Name = "ubtnOK";
			this.ubtnOK.Size = new System.Drawing.Size(80, 26);
			this.ubtnOK.TabIndex = 12;
			this.ubtnOK.Text = "OK";
			this.ubtnOK.Click += new System.EventHandler(this.ubtnOK_Click);
			// 
			// ubtnCancel
			// 
			this.ubtnCancel.AccessibleDescription = "Cancel button to quit user preferences without saving";
			this.ubtnCancel.AccessibleName = "Cancel button";
			this.ubtnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ubtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ubtnCancel.CausesValidation = false;
			this.ubtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ubtnCancel.Location = new System.Drawing.Point(525, 2);
			this.ubtnCancel.Name = "ubtnCancel";
			this.ubtnCancel.Size = new System.Drawing.Size(80, 26);
			this.ubtnCancel.TabIndex = 13;
			this.ubtnCancel.Text = "Cancel";
			// 
			// ubtnNext
			// 
			this.ubtnNext.AccessibleDescription = "Button to navigate to the next tab or save the setup if on the last tab";
			this.ubtnNext.AccessibleName = "Next button";
			this.ubtnNext.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ubtnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ubtnNext.Location = new System.Drawing.Point(524, 2);
			this.ubtnNext.Name = "ubtnNext";
			this.ubtnNext.Size = new System.Drawing.Size(80, 26);
			this.ubtnNext.TabIndex = 15;
			this.ubtnNext.Text = "Next >>";
			this.ubtnNext.Click += new System.EventHandler(this.ubtnNext_Click);
			// 
			// ubtnBack
			// 
			this.ubtnBack.AccessibleDescription = "Button to navigate to the previous tab";
			this.ubtnBack.AccessibleName = "Back button";
			this.ubtnBack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ubtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ubtnBack.Location = new System.Drawing.Point(438, 2);
			this.ubtnBack.Name = "ubtnBack";
			this.ubtnBack.Size = new System.Drawing.Size(80, 26);
			this.ubtnBack.TabIndex = 14;
			this.ubtnBack.Text = "<< Back";
			this.ubtnBack.Click += new System.EventHandler(this.ubtnBack_Click);
			// 
			// imgDUserAppPrefs
			// 
			this.imgDUserAppPrefs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgDUserAppPrefs.ImageStream")));
			this.imgDUserAppPrefs.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imgDUserAppPrefs.Images.SetKeyName(0, "EditInformation.bmp");
			// 
			// errDUserAppPrefs
			// 
			this.errDUserAppPrefs.ContainerControl = this;
			// 
			// help1
			// 
			this.help1.HelpNamespace = "iCare_Population_Management_GUI.chm";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.ubtnOK);
			this.panel1.Controls.Add(this.ubtnCancel);
			this.panel1.Controls.Add(this.ubtnNext);
			this.panel1.Controls.Add(this.ubtnBack);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 235);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(607, 28);
			this.panel1.TabIndex = 16;
			// 
			// DUserAppPrefs
			// 
			this.AcceptButton = this.ubtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ubtnCancel;
			this.ClientSize = new System.Drawing.Size(607, 263);
			this.Controls.Add(this.utbcUserPrefs);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "DUserAppPrefs";
			this.Text = "RPMS iCare - User Preferences";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DUserAppPrefs_HelpButtonClicked);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DUserAppPrefs_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DUserAppPrefs_HelpRequested);
			this.utpcIntro.ResumeLayout(false);
			this.utpcDefMyPats.ResumeLayout(false);
			this.utpcDefMyPats.PerformLayout();
			this.utpcFlagSetup.ResumeLayout(false);
			this.utpcStartupView.ResumeLayout(false);
			this.utpcPatientViewDefaultTab.ResumeLayout(false);
			this.utpcPatientViewDefaultTab.PerformLayout();
			this.utpcLayouts.ResumeLayout(false);
			this.utpcLayouts.PerformLayout();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ugdCommAlerts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utbcUserPrefs)).EndInit();
			this.utbcUserPrefs.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errDUserAppPrefs)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
