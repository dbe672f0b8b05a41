/*
 * Loads a list of community alerts from the server in the background, shows it in a grid, and lets
 * the user open a patient-level detail view and build a panel from selected patients.
 * GetCommunityAlertsAsync queues a server query and subscribes to a result event. The event's name
 * carries the user's DUZ and the window handle. AsyncCommunityAlertsEventHandler picks up the
 * result for the newest task number and passes it through BeginInvoke to
 * UpdateAsyncCommunityAlertsList. That method stores the result in dsCommunityAlerts, binds the
 * grid, re-enables tools and saves a layout for Reset View. Three toolbar managers route clicks to
 * overlapping handlers that share RefreshView, the glossary and DisplayCommAlertsDetail. The
 * static DisplayCommAlertsDetail and CreatePanel need no form instance.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Printing;
using GalvoZa.BMXNet;
using System.Collections.Generic;
using System.Data;
using Infragistics.Win.Misc;

namespace GalvoZa.iCare
{
	#region mdiCommunityAlerts

	/// <summary>
	/// Community Alerts Flag Management interface
	/// </summary>
	public class mdiCommunityAlerts : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the single "AsyncCommunityAlerts" table the grid is bound to. Each load removes
        /// the old table before adding the new one, and InitializeLayout reads its rows to build
        /// the Type value list.
        /// </summary>
        DataSet dsCommunityAlerts = new DataSet();
        DataSet ds = new DataSet();
        #region Class Variables
        //Non Visual Control declaration
        private System.ComponentModel.IContainer components;

        //Visual Control declaration
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmMDIMerge;

        /// <summary>
        /// The four _mdiFlags dock areas belong to utbmMDIMerge and dock on the form itself. The
        /// four _panelFlagFill areas below belong to utbmCommunityAlerts and dock inside
        /// panelFlagFill.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _mdiFlags_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _mdiFlags_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _mdiFlags_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _mdiFlags_Toolbars_Dock_Area_Bottom;
        protected Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmCommunityAlerts;

        private System.Windows.Forms.Panel panelFlagFill;

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelFlagFill_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelFlagFill_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelFlagFill_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelFlagFill_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ImageList imageListAlerts;
        /// <summary>
        /// Parked off-screen at -10000,-10000. It becomes visible only through the
        /// "UpdatingAnimation" container tool, which is shown while a load is pending.
        /// </summary>
        public System.Windows.Forms.PictureBox pictureUpdateAnim;
        public ultraGridToolbar ugtbCommunityAlerts;
        public Infragistics.Win.UltraWinStatusBar.UltraStatusBar ustsCommunityAlerts;
        public Infragistics.Win.UltraWinGrid.UltraGrid ugdCommunityAlerts;
        private ToolTip ttpCommAlerts;
        private UltraLabel ulblCommunityAlertsHeader;
        private iCareControlLibrary1.TabFormattedTextBox tftbCommunityAlerts;
        private ImageList imageListCommunityAlerts;
        /// <summary>
        /// Filled by CreateToolTipMsg and read straight after by MouseEnterElement; both strings
        /// are reset to empty on every call.
        /// </summary>
        private string strToolTipTitle;
        private string strToolTipMsg;
        /// <summary>
        /// Task number of the newest queued load. Results are applied only when their task id text
        /// equals this value, so a result from an older load is ignored.
        /// </summary>
        private int m_intAlertSyncTask;
        /// <summary>
        /// Kept in a field so the exact delegate that was attached can later be detached from the
        /// connection's BMXNetEvent.
        /// </summary>
        BMXNet.BMXNetConnectInfo.BMXNetEventDelegate delCommunityAlertsAsyncEventHandler;

        #endregion Class Variables

        /// <summary>
        /// Constructor
        /// </summary>
        public mdiCommunityAlerts()
        {
            // InitializeForm must run second because it configures controls that
            // InitializeComponent creates, and it also starts the first load.
            InitializeComponent();
            InitializeForm();
        }
        #region Get/Set

        /// <summary>
        /// Exposes the status bar whose Selected, Visible and Total panels are updated by
        /// iCareUtilities.UpdateStatusBarRowCounts.
        /// </summary>
        public UltraStatusBar FlagStatusBar
        {
            get
            {
                return ustsCommunityAlerts;
            }
        }

        #endregion Get/Set
        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the designer container, which owns the image lists,
            // tooltip and toolbar managers created with this.components.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mdiCommunityAlerts));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COMMUNITY", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ALERT_TYPE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TYPE_LINK");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DX_CAT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NUM_CASES");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TWEN_CASES");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VISITDATE", -1, null, 2, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COMMUNITY_TYPE", -1, null, 1, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DFN");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COMM_IEN");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar15 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("utbAlertsTools");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Web Link");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View Detail");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("CommunityAlertsHeader");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("UpdatingAnimation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Background Jobs");
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
			Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool3 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugtb");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show");
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
			Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool5 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugtb");
			Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool6 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("CommunityAlertsHeader");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Glossary");
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool7 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("UpdatingAnimation");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Web Link");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View Detail");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Background Jobs");
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar14 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("utbMDIMerge");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Community Alerts");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Community Alerts");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Web Link");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View Detail");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show");
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Glossary");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset View");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Glossary");
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset View");
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Web Link");
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View Detail");
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			this.pictureUpdateAnim = new System.Windows.Forms.PictureBox();
			this.ugtbCommunityAlerts = new ultraGridToolbar();
			this.ugdCommunityAlerts = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.imageListAlerts = new System.Windows.Forms.ImageList(this.components);
			this.panelFlagFill = new System.Windows.Forms.Panel();
			this.ulblCommunityAlertsHeader = new Infragistics.Win.Misc.UltraLabel();
			this.tftbCommunityAlerts = new iCareControlLibrary1.TabFormattedTextBox();
			this._panelFlagFill_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.utbmCommunityAlerts = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.imageListCommunityAlerts = new System.Windows.Forms.ImageList(this.components);
			this._panelFlagFill_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelFlagFill_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelFlagFill_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ustsCommunityAlerts = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this.ttpCommAlerts = new System.Windows.Forms.ToolTip(this.components);
			this._mdiFlags_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.utbmMDIMerge = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._mdiFlags_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._mdiFlags_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._mdiFlags_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.pictureUpdateAnim)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdCommunityAlerts)).BeginInit();
			this.panelFlagFill.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.utbmCommunityAlerts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utbmMDIMerge)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureUpdateAnim
			// 
			this.pictureUpdateAnim.BackColor = System.Drawing.Color.Transparent;
			this.pictureUpdateAnim.Image = ((System.Drawing.Image)(resources.GetObject("pictureUpdateAnim.Image")));
			this.pictureUpdateAnim.Location = new System.Drawing.Point(-10000, -10000);
			this.pictureUpdateAnim.Name = "pictureUpdateAnim";
			this.pictureUpdateAnim.Size = new System.Drawing.Size(47, 12);
			this.pictureUpdateAnim.TabIndex = 13;
			this.pictureUpdateAnim.TabStop = false;
			// 
			// ugtbCommunityAlerts
			// 
			this.ugtbCommunityAlerts.BackColor = System.Drawing.Color.Transparent;
			this.ugtbCommunityAlerts.ExcelExportConfHeader = "";
			this.ugtbCommunityAlerts.ExcelExportDocumentTitle = "";
			this.ugtbCommunityAlerts.IsAutoPositioning = false;
			this.ugtbCommunityAlerts.Location = new System.Drawing.Point(318, 6);
			this.ugtbCommunityAlerts.Name = "ugtbCommunityAlerts";
			this.ugtbCommunityAlerts.PreventHeader = false;
			this.ugtbCommunityAlerts.Size = new System.Drawing.Size(165, 22);
			this.ugtbCommunityAlerts.TabIndex = 8;
			this.ugtbCommunityAlerts.TabStop = false;
			this.ugtbCommunityAlerts.ultraGridBinding = this.ugdCommunityAlerts;
			this.ugtbCommunityAlerts.UserInitials = "";
			// 
			// ugdCommunityAlerts
			// 
			this.ugdCommunityAlerts.AllowDrop = true;
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdCommunityAlerts.DisplayLayout.Appearance = appearance1;
			ultraGridBand1.ColHeaderLines = 2;
			appearance5.TextHAlignAsString = "Left";
			ultraGridColumn1.Header.Appearance = appearance5;
			ultraGridColumn1.Header.Caption = "Community";
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
			ultraGridColumn1.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameValue;
			ultraGridColumn1.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			ultraGridColumn1.Width = 100;
			ultraGridColumn2.Header.Caption = "Type Old";
			ultraGridColumn2.Header.VisiblePosition = 7;
			ultraGridColumn2.Hidden = true;
			ultraGridColumn2.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
			ultraGridColumn2.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameValue;
			ultraGridColumn2.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			ultraGridColumn2.Width = 91;
			ultraGridColumn7.Header.VisiblePosition = 6;
			ultraGridColumn7.Hidden = true;
			ultraGridColumn7.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
			ultraGridColumn7.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
			ultraGridColumn7.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			ultraGridColumn13.Header.Caption = "Diagnosis";
			ultraGridColumn13.Header.VisiblePosition = 2;
			ultraGridColumn13.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
			ultraGridColumn13.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameValue;
			ultraGridColumn13.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
			ultraGridColumn13.Width = 108;
			appearance4.TextHAlignAsString = "Center";
			ultraGridColumn14.CellAppearance = appearance4;
			ultraGridColumn14.Header.Caption = "Cases Past 30 Days";
			ultraGridColumn14.Header.VisiblePosition = 3;
			ultraGridColumn14.Width = 80;
			appearance3.TextHAlignAsString = "Center";
			ultraGridColumn15.CellAppearance = appearance3;
			ultraGridColumn15.Header.Caption = "Cases Yesterday";
			ultraGridColumn15.Header.VisiblePosition = 4;
			ultraGridColumn15.Width = 80;
			ultraGridColumn16.Header.Caption = "Most Recent Occurrence";
			ultraGridColumn16.Header.VisiblePosition = 5;
			ultraGridColumn16.Width = 100;
			ultraGridColumn17.Header.Caption = "Type";
			ultraGridColumn17.Header.VisiblePosition = 1;
			ultraGridColumn17.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
			ultraGridColumn17.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameValue;
			ultraGridColumn17.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			ultraGridColumn17.Width = 115;
			ultraGridColumn18.Header.VisiblePosition = 8;
			ultraGridColumn18.Hidden = true;
			ultraGridColumn18.Width = 84;
			ultraGridColumn5.Header.VisiblePosition = 9;
			ultraGridColumn5.Hidden = true;
			ultraGridColumn5.Width = 84;
			ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn7,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn5});
			appearance7.TextHAlignAsString = "Left";
			ultraGridBand1.Header.Appearance = appearance7;
			this.ugdCommunityAlerts.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.ugdCommunityAlerts.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdCommunityAlerts.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance8.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance8.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdCommunityAlerts.DisplayLayout.GroupByBox.Appearance = appearance8;
			appearance9.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugdCommunityAlerts.DisplayLayout.GroupByBox.BandLabelAppearance = appearance9;
			this.ugdCommunityAlerts.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdCommunityAlerts.DisplayLayout.GroupByBox.Hidden = true;
			appearance10.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance10.BackColor2 = System.Drawing.SystemColors.Control;
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance10.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugdCommunityAlerts.DisplayLayout.GroupByBox.PromptAppearance = appearance10;
			this.ugdCommunityAlerts.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdCommunityAlerts.DisplayLayout.MaxRowScrollRegions = 1;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdCommunityAlerts.DisplayLayout.Override.ActiveCellAppearance = appearance11;
			appearance12.BackColor = System.Drawing.SystemColors.Highlight;
			appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdCommunityAlerts.DisplayLayout.Override.ActiveRowAppearance = appearance12;
			this.ugdCommunityAlerts.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.ugdCommunityAlerts.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
			this.ugdCommunityAlerts.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.ugdCommunityAlerts.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ugdCommunityAlerts.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.ugdCommunityAlerts.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.ugdCommunityAlerts.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdCommunityAlerts.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance13.BackColor = System.Drawing.SystemColors.Window;
			this.ugdCommunityAlerts.DisplayLayout.Override.CardAreaAppearance = appearance13;
			appearance14.BorderColor = System.Drawing.Color.Silver;
			appearance14.TextTrimming = Infragistics.Win.TextTrimming.Word;
			this.ugdCommunityAlerts.DisplayLayout.Override.CellAppearance = appearance14;
			this.ugdCommunityAlerts.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			appearance15.BackColor = System.Drawing.SystemColors.Control;
			appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance15.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance15.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdCommunityAlerts.DisplayLayout.Override.GroupByRowAppearance = appearance15;
			appearance16.TextHAlignAsString = "Left";
			appearance16.TextTrimming = Infragistics.Win.TextTrimming.None;
			this.ugdCommunityAlerts.DisplayLayout.Override.HeaderAppearance = appearance16;
			this.ugdCommunityAlerts.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdCommunityAlerts.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			this.ugdCommunityAlerts.DisplayLayout.Override.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
			appearance17.BackColor = System.Drawing.SystemColors.Window;
			appearance17.BorderColor = System.Drawing.Color.Silver;
			this.ugdCommunityAlerts.DisplayLayout.Override.RowAppearance = appearance17;
			this.ugdCommunityAlerts.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ExtendFirstColumn;
			this.ugdCommunityAlerts.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.ugdCommunityAlerts.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			this.ugdCommunityAlerts.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ugdCommunityAlerts.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ugdCommunityAlerts.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
			appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdCommunityAlerts.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
			this.ugdCommunityAlerts.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
			this.ugdCommunityAlerts.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdCommunityAlerts.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdCommunityAlerts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugdCommunityAlerts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ugdCommunityAlerts.Location = new System.Drawing.Point(0, 46);
			this.ugdCommunityAlerts.Name = "ugdCommunityAlerts";
			this.ugdCommunityAlerts.Size = new System.Drawing.Size(592, 478);
			this.ugdCommunityAlerts.TabIndex = 73;
			this.ugdCommunityAlerts.Text = "ultraGrid1";
			this.ugdCommunityAlerts.AfterColPosChanged += new Infragistics.Win.UltraWinGrid.AfterColPosChangedEventHandler(this.ugdCommunityAlerts_AfterColPosChanged);
			this.ugdCommunityAlerts.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ugdCommunityAlerts_DoubleClickRow);
			this.ugdCommunityAlerts.Enter += new System.EventHandler(this.ugd_Enter);
			this.ugdCommunityAlerts.AfterRowFilterChanged += new Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventHandler(this.ugdCommunityAlerts_AfterRowFilterChanged);
			this.ugdCommunityAlerts.Leave += new System.EventHandler(this.ugd_Leave);
			this.ugdCommunityAlerts.BeforeCustomRowFilterDialog += new Infragistics.Win.UltraWinGrid.BeforeCustomRowFilterDialogEventHandler(this.ugd_BeforeCustomFilterDialog);
			this.ugdCommunityAlerts.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ugdCommunityAlerts_BeforeCellActivate);
			this.ugdCommunityAlerts.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugdCommunityAlerts_InitializeLayout);
			this.ugdCommunityAlerts.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ugdCommunityAlerts_MouseLeaveElement);
			this.ugdCommunityAlerts.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ugdCommunityAlerts_MouseEnterElement);
			this.ugdCommunityAlerts.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugdCommunityAlerts_AfterSelectChange);
			// 
			// imageListAlerts
			// 
			this.imageListAlerts.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAlerts.ImageStream")));
			this.imageListAlerts.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageListAlerts.Images.SetKeyName(0, "Delete.bmp");
			this.imageListAlerts.Images.SetKeyName(1, "Refresh_Cancel.bmp");
			this.imageListAlerts.Images.SetKeyName(2, "Edit_Redo.bmp");
			this.imageListAlerts.Images.SetKeyName(3, "Refresh.bmp");
			this.imageListAlerts.Images.SetKeyName(4, "DeleteTable.bmp");
			this.imageListAlerts.Images.SetKeyName(5, "DOWNLOAD_00.gif");
			this.imageListAlerts.Images.SetKeyName(6, "RestrictedPermission_document.bmp");
			// 
			// panelFlagFill
			// 
			this.panelFlagFill.Controls.Add(this.ugdCommunityAlerts);
			this.panelFlagFill.Controls.Add(this.ulblCommunityAlertsHeader);
			this.panelFlagFill.Controls.Add(this.pictureUpdateAnim);
			this.panelFlagFill.Controls.Add(this.ugtbCommunityAlerts);
			this.panelFlagFill.Controls.Add(this.tftbCommunityAlerts);
			this.panelFlagFill.Controls.Add(this._panelFlagFill_Toolbars_Dock_Area_Left);
			this.panelFlagFill.Controls.Add(this._panelFlagFill_Toolbars_Dock_Area_Right);
			this.panelFlagFill.Controls.Add(this._panelFlagFill_Toolbars_Dock_Area_Top);
			this.panelFlagFill.Controls.Add(this._panelFlagFill_Toolbars_Dock_Area_Bottom);
			this.panelFlagFill.Controls.Add(this.ustsCommunityAlerts);
			this.panelFlagFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFlagFill.Location = new System.Drawing.Point(0, 20);
			this.panelFlagFill.Name = "panelFlagFill";
			this.panelFlagFill.Size = new System.Drawing.Size(592, 546);
			this.panelFlagFill.TabIndex = 8;
			// 
			// ulblCommunityAlertsHeader
			// 
			appearance19.BackColor = System.Drawing.Color.Transparent;
			appearance19.TextHAlignAsString = "Left";
			appearance19.TextVAlignAsString = "Middle";
			this.ulblCommunityAlertsHeader.Appearance = appearance19;
			this.ulblCommunityAlertsHeader.AutoSize = true;
			this.ulblCommunityAlertsHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.ulblCommunityAlertsHeader.Location = new System.Drawing.Point(318, 4);
			this.ulblCommunityAlertsHeader.Name = "ulblCommunityAlertsHeader";
			this.ulblCommunityAlertsHeader.Size = new System.Drawing.Size(8, 0);
			this.ulblCommunityAlertsHeader.TabIndex = 78;
			// 
			// tftbCommunityAlerts
			// 
			appearance20.FontData.BoldAsString = "True";
			this.tftbCommunityAlerts.Appearance = appearance20;
			this.tftbCommunityAlerts.AutoSize = true;
			this.tftbCommunityAlerts.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2003;
			this.tftbCommunityAlerts.Dock = System.Windows.Forms.DockStyle.Top;
			this.tftbCommunityAlerts.Location = new System.Drawing.Point(0, 44);
			this.tftbCommunityAlerts.Name = "tftbCommunityAlerts";
			this.tftbCommunityAlerts.ReadOnly = true;
			this.tftbCommunityAlerts.Size = new System.Drawing.Size(592, 2);
			this.tftbCommunityAlerts.TabIndex = 83;
			this.tftbCommunityAlerts.TabStop = false;
			this.tftbCommunityAlerts.Value = "";
			// 
			// _panelFlagFill_Toolbars_Dock_Area_Left
			// 
			this._panelFlagFill_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelFlagFill_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
			this._panelFlagFill_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._panelFlagFill_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelFlagFill_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 44);
			this._panelFlagFill_Toolbars_Dock_Area_Left.Name = "_panelFlagFill_Toolbars_Dock_Area_Left";
			this._panelFlagFill_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 480);
			this._panelFlagFill_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmCommunityAlerts;
			// 
			// utbmCommunityAlerts
			// 
			this.utbmCommunityAlerts.DesignerFlags = 1;
			this.utbmCommunityAlerts.DockWithinContainer = this.panelFlagFill;
			this.utbmCommunityAlerts.ImageListSmall = this.imageListCommunityAlerts;
			this.utbmCommunityAlerts.LockToolbars = true;
			this.utbmCommunityAlerts.MdiMergeable = false;
			this.utbmCommunityAlerts.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.utbmCommunityAlerts.ShowFullMenusDelay = 500;
			this.utbmCommunityAlerts.ShowQuickCustomizeButton = false;
			this.utbmCommunityAlerts.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar15.DockedColumn = 0;
			ultraToolbar15.DockedRow = 0;
			ultraToolbar15.FloatingLocation = new System.Drawing.Point(233, 208);
			ultraToolbar15.FloatingSize = new System.Drawing.Size(567, 40);
			ultraToolbar15.IsStockToolbar = false;
			controlContainerTool1.ControlName = "ulblCommunityAlertsHeader";
			controlContainerTool1.InstanceProps.Width = 8;
			controlContainerTool2.ControlName = "pictureUpdateAnim";
			controlContainerTool2.InstanceProps.Width = 47;
			labelTool1.InstanceProps.Width = 25;
			controlContainerTool3.ControlName = "ugtbCommunityAlerts";
			controlContainerTool3.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			controlContainerTool3.InstanceProps.Width = 165;
			ultraToolbar15.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool33,
            buttonTool4,
            controlContainerTool1,
            controlContainerTool2,
            buttonTool6,
            labelTool1,
            controlContainerTool3});
			ultraToolbar15.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar15.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar15.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar15.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar15.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar15.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar15.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Right;
			ultraToolbar15.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			ultraToolbar15.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			ultraToolbar15.Text = "utbAlertsTools";
			this.utbmCommunityAlerts.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar15});
			appearance21.Image = "DeleteTable.bmp";
			buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance21;
			buttonTool10.SharedProps.Caption = "Hide (F3)";
			appearance22.Image = "Edit_Redo.bmp";
			buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance22;
			buttonTool11.SharedProps.Caption = "Show (F4)";
			appearance23.Image = "Refresh.bmp";
			buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance23;
			buttonTool12.SharedProps.Caption = "Refresh";
			buttonTool12.SharedProps.ToolTipText = "Refresh Flag List";
			labelTool2.SharedProps.Spring = true;
			controlContainerTool5.ControlName = "ugtbCommunityAlerts";
			controlContainerTool5.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			controlContainerTool5.SharedProps.Width = 165;
			controlContainerTool6.ControlName = "ulblCommunityAlertsHeader";
			controlContainerTool6.SharedProps.Caption = "CommunityAlertsHeader";
			controlContainerTool6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			controlContainerTool6.SharedProps.Width = 8;
			appearance24.Image = "Help.bmp";
			buttonTool15.SharedProps.AppearancesSmall.Appearance = appearance24;
			buttonTool15.SharedProps.Caption = "&Glossary";
			controlContainerTool7.ControlName = "pictureUpdateAnim";
			controlContainerTool7.SharedProps.Width = 47;
			appearance6.Image = "HTMLPage.bmp";
			buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance6;
			buttonTool1.SharedProps.Caption = "Web Link";
			buttonTool1.SharedProps.ToolTipText = "Web Link for CDC NND";
			appearance2.Image = "PrintPreviewDialog.bmp";
			buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance2;
			buttonTool2.SharedProps.Caption = "View Detail";
			buttonTool2.SharedProps.Enabled = false;
			appearance25.Image = "BackgroundWorker.bmp";
			buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance25;
			buttonTool3.SharedProps.ToolTipText = "Check status of background jobs";
			this.utbmCommunityAlerts.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool10,
            buttonTool11,
            buttonTool12,
            labelTool2,
            controlContainerTool5,
            controlContainerTool6,
            buttonTool15,
            controlContainerTool7,
            buttonTool1,
            buttonTool2,
            buttonTool3});
            this.utbmCommunityAlerts.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmCommunityAlerts_ToolClick);
			// 
			// imageListCommunityAlerts
			// 
			this.imageListCommunityAlerts.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCommunityAlerts.ImageStream")));
			this.imageListCommunityAlerts.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageListCommunityAlerts.Images.SetKeyName(0, "AddTable.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(1, "Zoom.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(2, "Copy.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(3, "Cut.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(4, "Delete.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(5, "DeleteTable.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(6, "Document.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(7, "EditInformation.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(8, "EditTable.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(9, "Find.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(10, "Help.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(11, "NavForward.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(12, "NewCard.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(13, "NewDocument.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(14, "Open.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(15, "OpenSelectedItem.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(16, "Paste.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(17, "Print.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(18, "PrintPreview.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(19, "PrintPreviewDialog.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(20, "Properties.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(21, "Refresh.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(22, "RefreshDocView.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(23, "Save.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(24, "Search.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(25, "Table.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(26, "OpenFolder.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(27, "sharedFolder.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(28, "user.ico");
			this.imageListCommunityAlerts.Images.SetKeyName(29, "search4people.ico");
			this.imageListCommunityAlerts.Images.SetKeyName(30, "Flag_red.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(31, "RestrictedPermission_document.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(32, "excel-ultra.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(33, "Edit_Undo.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(34, "warning.ico");
			this.imageListCommunityAlerts.Images.SetKeyName(35, "CheckBoxHS.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(36, "Alert.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(37, "Breakpoint.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(38, "Serious.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(39, "OK.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(40, "HTMLPage.bmp");
			this.imageListCommunityAlerts.Images.SetKeyName(41, "BackgroundWorker.bmp");
			// 
			// _panelFlagFill_Toolbars_Dock_Area_Right
			// 
			this._panelFlagFill_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelFlagFill_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
			this._panelFlagFill_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._panelFlagFill_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelFlagFill_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(592, 44);
			this._panelFlagFill_Toolbars_Dock_Area_Right.Name = "_panelFlagFill_Toolbars_Dock_Area_Right";
			this._panelFlagFill_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 480);
			this._panelFlagFill_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmCommunityAlerts;
			// 
			// _panelFlagFill_Toolbars_Dock_Area_Top
			// 
			this._panelFlagFill_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelFlagFill_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
			this._panelFlagFill_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._panelFlagFill_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelFlagFill_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._panelFlagFill_Toolbars_Dock_Area_Top.Name = "_panelFlagFill_Toolbars_Dock_Area_Top";
			this._panelFlagFill_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(592, 44);
			this._panelFlagFill_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmCommunityAlerts;
			// 
			// _panelFlagFill_Toolbars_Dock_Area_Bottom
			// 
			this._panelFlagFill_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelFlagFill_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
			this._panelFlagFill_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._panelFlagFill_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelFlagFill_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 524);
			this._panelFlagFill_Toolbars_Dock_Area_Bottom.Name = "_panelFlagFill_Toolbars_Dock_Area_Bottom";
			this._panelFlagFill_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(592, 0);
			this._panelFlagFill_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmCommunityAlerts;
			// 
			// ustsCommunityAlerts
			// 
			this.ustsCommunityAlerts.Location = new System.Drawing.Point(0, 524);
			this.ustsCommunityAlerts.Name = "ustsCommunityAlerts";
			this.ustsCommunityAlerts.Padding = new Infragistics.Win.UltraWinStatusBar.UIElementMargins(2, 2, 2, 2);
			ultraStatusPanel1.Key = "Spring";
			ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
			appearance27.TextHAlignAsString = "Center";
			ultraStatusPanel2.Appearance = appearance27;
			ultraStatusPanel2.Key = "Selected";
			ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			ultraStatusPanel2.Text = "Total Rows:";
			appearance28.TextHAlignAsString = "Center";
			ultraStatusPanel3.Appearance = appearance28;
			ultraStatusPanel3.Key = "Visible";
			ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			ultraStatusPanel3.Text = "Visible Rows:";
			appearance29.TextHAlignAsString = "Center";
			ultraStatusPanel4.Appearance = appearance29;
			ultraStatusPanel4.Key = "Total";
			ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			ultraStatusPanel4.Text = "Selected Rows:";
			this.ustsCommunityAlerts.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4});
			this.ustsCommunityAlerts.Size = new System.Drawing.Size(592, 22);
			this.ustsCommunityAlerts.SizeGripVisible = Infragistics.Win.DefaultableBoolean.False;
			this.ustsCommunityAlerts.TabIndex = 72;
			this.ustsCommunityAlerts.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2000;
			// 
			// _mdiFlags_Toolbars_Dock_Area_Left
			// 
			this._mdiFlags_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._mdiFlags_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._mdiFlags_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._mdiFlags_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._mdiFlags_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 20);
			this._mdiFlags_Toolbars_Dock_Area_Left.Name = "_mdiFlags_Toolbars_Dock_Area_Left";
			this._mdiFlags_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 546);
			this._mdiFlags_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmMDIMerge;
			// 
			// utbmMDIMerge
			// 
			appearance30.BackColor = System.Drawing.SystemColors.Control;
			appearance30.BackColor2 = System.Drawing.SystemColors.Control;
			appearance30.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
			appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			this.utbmMDIMerge.Appearance = appearance30;
			this.utbmMDIMerge.DesignerFlags = 1;
			this.utbmMDIMerge.DockWithinContainer = this;
			this.utbmMDIMerge.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.utbmMDIMerge.ImageListSmall = this.imageListCommunityAlerts;
			this.utbmMDIMerge.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.utbmMDIMerge.LockToolbars = true;
			this.utbmMDIMerge.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.Slide;
			this.utbmMDIMerge.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.utbmMDIMerge.ShowFullMenusDelay = 500;
			this.utbmMDIMerge.ShowQuickCustomizeButton = false;
			this.utbmMDIMerge.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
			ultraToolbar14.DockedColumn = 0;
			ultraToolbar14.DockedRow = 0;
			ultraToolbar14.IsMainMenuBar = true;
			ultraToolbar14.IsStockToolbar = false;
			ultraToolbar14.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2});
			ultraToolbar14.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar14.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar14.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar14.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar14.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar14.Text = "utbMDIMerge";
			this.utbmMDIMerge.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar14});
			popupMenuTool3.SharedProps.Caption = "&File";
			popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool4});
			popupMenuTool5.SharedProps.Caption = "Community Alerts";
			popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool7,
            buttonTool9,
            buttonTool13,
            buttonTool16});
			appearance33.Image = "DeleteTable.bmp";
			buttonTool17.SharedProps.AppearancesSmall.Appearance = appearance33;
			buttonTool17.SharedProps.Caption = "&Hide";
			buttonTool17.SharedProps.Enabled = false;
			buttonTool17.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F3;
			buttonTool17.SharedProps.Visible = false;
			appearance34.Image = "Edit_Redo.bmp";
			buttonTool18.SharedProps.AppearancesSmall.Appearance = appearance34;
			buttonTool18.SharedProps.Caption = "&Show";
			buttonTool18.SharedProps.Enabled = false;
			buttonTool18.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F4;
			buttonTool18.SharedProps.Visible = false;
			appearance35.Image = "Refresh.bmp";
			buttonTool19.SharedProps.AppearancesSmall.Appearance = appearance35;
			buttonTool19.SharedProps.Caption = "&Refresh";
			buttonTool19.SharedProps.MergeOrder = 14;
			buttonTool19.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F5;
			popupMenuTool6.SharedProps.Caption = "&Tools";
			buttonTool20.InstanceProps.IsFirstInGroup = true;
			popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool20,
            buttonTool21,
            buttonTool25});
			appearance43.Image = "Help.bmp";
			buttonTool30.SharedProps.AppearancesSmall.Appearance = appearance43;
			buttonTool30.SharedProps.Caption = "Glossary";
			buttonTool30.SharedProps.MergeOrder = 12;
			appearance44.Image = "Edit_Undo.bmp";
			buttonTool31.SharedProps.AppearancesSmall.Appearance = appearance44;
			buttonTool31.SharedProps.Caption = "Reset View";
			buttonTool31.SharedProps.MergeOrder = 13;
			appearance45.Image = "HTMLPage.bmp";
			buttonTool32.SharedProps.AppearancesSmall.Appearance = appearance45;
			buttonTool32.SharedProps.Caption = "Web Link";
			appearance46.Image = "PrintPreviewDialog.bmp";
			buttonTool34.SharedProps.AppearancesSmall.Appearance = appearance46;
			buttonTool34.SharedProps.Caption = "View Detail";
			buttonTool34.SharedProps.Enabled = false;
			this.utbmMDIMerge.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool3,
            popupMenuTool5,
            buttonTool17,
            buttonTool18,
            buttonTool19,
            popupMenuTool6,
            buttonTool30,
            buttonTool31,
            buttonTool32,
            buttonTool34});
			this.utbmMDIMerge.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmMDIMerge_ToolClick);
			// 
			// _mdiFlags_Toolbars_Dock_Area_Right
			// 
			this._mdiFlags_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._mdiFlags_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._mdiFlags_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._mdiFlags_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._mdiFlags_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(592, 20);
			this._mdiFlags_Toolbars_Dock_Area_Right.Name = "_mdiFlags_Toolbars_Dock_Area_Right";
			this._mdiFlags_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 546);
			this._mdiFlags_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmMDIMerge;
			// 
			// _mdiFlags_Toolbars_Dock_Area_Top
			// 
			this._mdiFlags_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._mdiFlags_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._mdiFlags_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._mdiFlags_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._mdiFlags_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._mdiFlags_Toolbars_Dock_Area_Top.Name = "_mdiFlags_Toolbars_Dock_Area_Top";
			this._mdiFlags_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(592, 20);
			this._mdiFlags_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmMDIMerge;
			// 
			// _mdiFlags_Toolbars_Dock_Area_Bottom
			// 
			this._mdiFlags_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._mdiFlags_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._mdiFlags_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._mdiFlags_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._mdiFlags_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 566);
			this._mdiFlags_Toolbars_Dock_Area_Bottom.Name = "_mdiFlags_Toolbars_Dock_Area_Bottom";
			this._mdiFlags_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(592, 0);
			this._mdiFlags_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmMDIMerge;
			// 
			// mdiCommunityAlerts
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 566);
			this.Controls.Add(this.panelFlagFill);
			this.Controls.Add(this._mdiFlags_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._mdiFlags_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._mdiFlags_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._mdiFlags_Toolbars_Dock_Area_Bottom);
			this.KeyPreview = true;
			this.Name = "mdiCommunityAlerts";
			this.Text = "mdiCommunityAlerts";
			((System.ComponentModel.ISupportInitialize)(this.pictureUpdateAnim)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdCommunityAlerts)).EndInit();
			this.panelFlagFill.ResumeLayout(false);
			this.panelFlagFill.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.utbmCommunityAlerts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utbmMDIMerge)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Refreshes the Community Alerts list.
        /// </summary>
        public void RefreshView()
        {
            // Starts a new background load. The grid keeps showing the old rows until the new
            // result arrives.
            GetCommunityAlertsAsync(); // 3-8-2007
        }

        /// <summary>
        /// Initialize Community Alerts form
        /// </summary>
        private void InitializeForm()
        {
			// Expects the user name in "Last,First" form. providerInits is the first letter before
			// the comma and initials the first letter after it, so "ABLE,BAKER" gives initials
			// "B", providerInits "A", and the printed tag "BA".
			string userName = iCareDocumentManager.Current.ConnectInfo.UserName; 
			string[] sa;
			string initials, providerInits;
			char[] chrArray = { ',' };

			sa = userName.Split(chrArray);
			providerInits = sa[0].Substring(0,1);
			initials = sa[1].Substring(0,1);

            //***Fit To Printed Page setup for time and date columns
            ugtbCommunityAlerts.PrintDocument.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
            // The print header shows a 30-day window: AddDays(-29) through today counts both ends,
            // so on day 30 of a month it reads from day 1 to day 30.
            ugtbCommunityAlerts.PrintDocument.Header.Appearance.FontData.SizeInPoints = 14;
            ugtbCommunityAlerts.PrintDocument.Header.TextCenter = "CONFIDENTIAL PATIENT INFORMATION - [" + System.DateTime.Now.ToString(iCareUtilities.DateConfDispFormat())
				+ "] - [" + initials + providerInits + "]\n" +
                "Community Alerts for " + iCareDocumentManager.Current.ConnectInfo.UserName.ToString() + " from " +
                System.DateTime.Now.AddDays(-29).ToString(iCareUtilities.DateDispFormat()) + " to " + System.DateTime.Now.ToString(iCareUtilities.DateDispFormat()) + "\n\n";
            // Landscape with FitWidthToPages 0 leaves width unconstrained. RepeatClippedColumns
            // repeats the clipped columns on the extra pages instead of shrinking the grid.
            ugtbCommunityAlerts.PrintDocument.DefaultPageSettings.Landscape = true;
			ugtbCommunityAlerts.PrintDocument.FitWidthToPages = 0;
			ugtbCommunityAlerts.PrintDocument.ColumnClipMode = ColumnClipMode.RepeatClippedColumns;
			ugtbCommunityAlerts.PrintPreview.PreviewSettings.ZoomMode = ZoomMode.PageWidth;
			// The same initials-then-provider-initials string as the print header, handed to the
			// grid toolbar control.
			ugtbCommunityAlerts.UserInitials = initials + providerInits;
            ugtbCommunityAlerts.ExcelExportDocumentTitle = "Community Alerts for " + iCareDocumentManager.Current.ConnectInfo.UserName.ToString()
                + " from " + System.DateTime.Now.AddDays(-29).ToString(iCareUtilities.DateDispFormat()) + " to " +
                System.DateTime.Now.ToString(iCareUtilities.DateDispFormat());
            // These three tools live on the grid toolbar control's own manager, not on
            // utbmCommunityAlerts, so their clicks go to ugtbCommunityAlerts_ToolClick hooked
            // below.
            ugtbCommunityAlerts.ultraToolbarManager.Tools["Refresh"].SharedProps.Visible = true;
            ugtbCommunityAlerts.ultraToolbarManager.Tools["Refresh"].SharedProps.Enabled = true;
            ugtbCommunityAlerts.ultraToolbarManager.Tools["Reset View"].SharedProps.Visible = true;
            ugtbCommunityAlerts.ultraToolbarManager.Tools["Reset View"].SharedProps.Enabled = true;
            ugtbCommunityAlerts.ultraToolbarManager.Tools["Glossary"].SharedProps.Visible = true;
            ugtbCommunityAlerts.ultraToolbarManager.Tools["Glossary"].SharedProps.Enabled = true;
            ugtbCommunityAlerts.ultraToolbarManager.ToolClick += new ToolClickEventHandler(this.ugtbCommunityAlerts_ToolClick);

			// Custom sort and filter comparers are attached to AGE only when the band actually has
			// such a column; otherwise the step is skipped.
			if (ugdCommunityAlerts.DisplayLayout.Bands[0].Columns.Exists("AGE"))
			{
				ugdCommunityAlerts.DisplayLayout.Bands[0].Columns["AGE"].SortComparer = new AgeSortComparer();
				ugdCommunityAlerts.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer = new AgeFilterComparer();
			}
			// The first load is started from the constructor path, so the grid is empty until the
			// asynchronous result comes back.
			GetCommunityAlertsAsync(); // 3-8-2007
		}

        private void GetCommunityAlertsAsync()
        {
            // Puts the form into a loading state: the header text and animation appear, and the
            // listed tools are disabled until UpdateAsyncCommunityAlertsList re-enables them.
            ulblCommunityAlertsHeader.Text = "Retrieving Community Alerts Data...";
            utbmCommunityAlerts.Tools["UpdatingAnimation"].SharedProps.Visible = true;
            string[] arrDisable = { "Show", "Refresh", "ugtb", "View Detail" };
            foreach (string strTool in arrDisable)
            {
                utbmCommunityAlerts.Tools[strTool].SharedProps.Enabled = false;
                // View Detail also exists on the MDI menu manager, and both copies must be
                // disabled so neither can open the detail view during a load.
                if (strTool == "View Detail")
                    utbmMDIMerge.Tools[strTool].SharedProps.Enabled = false;
            }
            if (ugdCommunityAlerts.DataSource != null)
            {
                // Removes the previous result so the incoming table, which has the same name, can
                // be added to dsCommunityAlerts without a name clash.
                if (dsCommunityAlerts.Tables.IndexOf("AsyncCommunityAlerts") != -1)
                {
                    dsCommunityAlerts.Tables.Remove("AsyncCommunityAlerts");
                }
            }
            // A fresh delegate is stored in the field so the result handler can detach exactly
            // this subscription. One still attached from a load whose result has not come back is
            // detached first: two handlers would both fetch the newest result, and the second
            // fetch of a reference fails.
            iCareDocumentManager.Current.ConnectInfo.BMXNetEvent -= delCommunityAlertsAsyncEventHandler;
            delCommunityAlertsAsyncEventHandler = new BMXNet.BMXNetConnectInfo.BMXNetEventDelegate(this.AsyncCommunityAlertsEventHandler);
            iCareDocumentManager.Current.ConnectInfo.BMXNetEvent += delCommunityAlertsAsyncEventHandler;
            // The event name ends with the user's DUZ and this window's handle, so two open alert
            // forms subscribe to different events and never receive each other's results.
            iCareDocumentManager.Current.ConnectInfo.SubscribeEvent("BMX ASYNC RESULT-COMMUNITY ALERTS LIST-" + iCareDocumentManager.Current.ConnectInfo.DUZ + "-" + this.Handle.ToString());
            string strSQL = "BQI GET COMM ALERTS GRID^";
            // The same event name is passed to the queue so the server raises exactly the event
            // subscribed above. The returned task number replaces the previous one, which makes
            // any older pending result stale.
            m_intAlertSyncTask = iCareDocumentManager.Current.ConnectInfo.RPMSDataTableAsyncQue(strSQL, "BMX ASYNC RESULT-COMMUNITY ALERTS LIST-" + iCareDocumentManager.Current.ConnectInfo.DUZ + "-" + this.Handle.ToString());
        }

		/// <summary>
		/// Only DX_CODE cells produce tooltip text: the cell value is the title and the row's
		/// DX_CODE_HELP_TEXT cell is the message. For every other column both strings stay empty.
		/// </summary>
		private void CreateToolTipMsg(string strUltraGridName, UltraGridCell ugcCell)
		{
			strToolTipMsg = string.Empty;
			strToolTipTitle = string.Empty;

            if (ugcCell.Column.Key == "DX_CODE")
            {
                strToolTipTitle = (ugcCell.Value).ToString();
                strToolTipMsg = ugcCell.Row.Cells["DX_CODE_HELP_TEXT"].Text;
            }
		}
        private void AsyncCommunityAlertsEventHandler(object obj, BMXNet.BMXNetEventArgs e)
        {
            try
            {
                // The event is shared by the whole connection, so other result events are filtered
                // out by name first.
                if (e.BMXEvent.StartsWith("BMX ASYNC RESULT-COMMUNITY ALERTS LIST-"))
                {
                    // BMXParam is split on "~": piece 1 is the task number and piece 2 is the
                    // reference used to fetch the result table.
                    string taskId = BMXNetLib.Piece(e.BMXParam, "~", 1);
                    string ref1 = BMXNetLib.Piece(e.BMXParam, "~", 2);

                    if (taskId == m_intAlertSyncTask.ToString())
                    {
                        // The table is fetched here, inside the event handler, and only the
                        // finished table is passed to the form's thread.
                        System.Data.DataTable dtCommunityAlerts = iCareDocumentManager.Current.ConnectInfo.RPMSDataTableAsyncGet(ref1, "AsyncCommunityAlerts");
                        mdiCommunityAlerts.UpdateAsyncCommunityAlertsListDelegate d = new mdiCommunityAlerts.UpdateAsyncCommunityAlertsListDelegate(this.UpdateAsyncCommunityAlertsList);

                        // BeginInvoke needs a live window handle, so nothing is posted once the
                        // form is closing. The fetched result is then dropped.
                        if (!this.IsDisposed && !this.Disposing)
                        {
                            // BeginInvoke queues UpdateAsyncCommunityAlertsList on the thread that
                            // owns the form, where grid and toolbar changes are made.
                            this.BeginInvoke(d, new object[] { taskId, dtCommunityAlerts });
                        }
                    }
                }
            }
            finally
            {
                // This runs for the newest request's result only, so each subscription is used
                // once; a stale result leaves the newer request's subscription and handler in place.
                // The next GetCommunityAlertsAsync subscribes again.
                if (e.BMXEvent.StartsWith("BMX ASYNC RESULT-COMMUNITY ALERTS LIST-") && BMXNetLib.Piece(e.BMXParam, "~", 1) == m_intAlertSyncTask.ToString())
                {
                    iCareDocumentManager.Current.ConnectInfo.UnSubscribeEvent(e.BMXEvent);
                    iCareDocumentManager.Current.ConnectInfo.BMXNetEvent -= delCommunityAlertsAsyncEventHandler;
                }
            }
        }

        /// <summary>
        /// Matches the argument list passed in BeginInvoke: the task id text and the fetched table.
        /// </summary>
        private delegate void UpdateAsyncCommunityAlertsListDelegate(string sTask, DataTable dtCommunityAlerts);

        private void UpdateAsyncCommunityAlertsList(string sTask, DataTable dtCommunityAlerts)
        {
            // Checked again on the form's thread because a newer Refresh may have replaced
            // m_intAlertSyncTask after this update was queued.
            if (m_intAlertSyncTask.ToString() != sTask) return;

            //***Create a merge column and keep the columns sorted inside their groupings.
            DataColumn datcolCommunityAlerts = dtCommunityAlerts.Columns.Add("COMMUNITY_TYPE");
            // Joins community and alert type, for example "North" and "Flu" give "North_Flu". The
            // Type column merges equal values, so a type now merges only within its own community,
            // and InitializeLayout's value list still displays just "Flu".
            foreach (DataRow dr in dtCommunityAlerts.Rows)
            {
                dr["COMMUNITY_TYPE"] = (object)(iCareUtilities.RowToValStr(dr, "COMMUNITY") + "_" + iCareUtilities.RowToValStr(dr, "ALERT_TYPE"));
            }
            // Committing the computed column leaves the rows unchanged, so the copy added below
            // carries no pending edits.
            dtCommunityAlerts.AcceptChanges();
            if (dsCommunityAlerts.Tables.IndexOf("AsyncCommunityAlerts") != -1)
                dsCommunityAlerts.Tables.Remove("AsyncCommunityAlerts");
            // The copy keeps the table name "AsyncCommunityAlerts", which the binding on the next
            // line and InitializeLayout look up. The table must be in the DataSet before binding
            // because binding raises InitializeLayout, which reads it.
            dsCommunityAlerts.Tables.Add(dtCommunityAlerts.Copy());
            //***End merge column

            ugdCommunityAlerts.DataSource = dsCommunityAlerts.Tables["AsyncCommunityAlerts"].DefaultView;
            // Re-applies the sort order the designer columns declare. The second argument is the
            // descending flag, so COMMUNITY, COMMUNITY_TYPE and DX_CAT sort ascending and
            // VISITDATE newest first.
            iCareUtilities.SetUGDisplayFormats(ugdCommunityAlerts);
            ugdCommunityAlerts.Rows.Band.SortedColumns.Clear();//2-3-2007
            ugdCommunityAlerts.Rows.Band.SortedColumns.Add("COMMUNITY", false);
            ugdCommunityAlerts.Rows.Band.SortedColumns.Add("COMMUNITY_TYPE", false);
            ugdCommunityAlerts.Rows.Band.SortedColumns.Add("DX_CAT", false);
            ugdCommunityAlerts.Rows.Band.SortedColumns.Add("VISITDATE", true);

            // Selects and activates the first row and makes it the anchor for range selection. An
            // empty result leaves nothing selected.
            ugdCommunityAlerts.Selected.Rows.Clear();
            if (ugdCommunityAlerts.Rows.Count > 0)
            {
                ugdCommunityAlerts.Rows[0].Activate();
                ugdCommunityAlerts.Rows[0].Selected = true;
                ISelectionManager iPivotItem = ugdCommunityAlerts;
                iPivotItem.SetPivotItem(ugdCommunityAlerts.Rows[0], false);
            }


			// Counts are refreshed after binding and selection so the Total, Visible and Selected
			// panels match the new rows.
			iCareUtilities.UpdateStatusBarRowCounts(ugdCommunityAlerts, ustsCommunityAlerts);

			//***Update the last flag generation datetime
			string strSQL = "BQI GET LAST FLAG RUN";
			// A separate, synchronous server call that returns the last flag run. Row 0 is read
			// directly, so the call is expected to return at least one row.
			DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strSQL, "CommunityAlertsLastUpdated");
			DataRow dr1 = dt.Rows[0];

			// An empty end time shows "{Not Available}" instead of parsing a date. Both branches
			// end with a newline so the date-range line below starts on its own line.
			if (iCareUtilities.RowToValStr(dr1, "LAST_RUN_END_DATETIME") != "")
			{
                // The "\n" sits inside the format string, and a .NET custom date format copies it
                // through as a literal newline after the date.
                tftbCommunityAlerts.Text = "Community Alerts data current as of: " + iCareUtilities.RowToValDT(dr1, "LAST_RUN_END_DATETIME").ToString(iCareUtilities.DateTimeDispFormat() + "\n");
			}
			else
			{
                tftbCommunityAlerts.Text = "Community Alerts data current as of: {Not Available}\n";
			}

            ulblCommunityAlertsHeader.Text = "";
            tftbCommunityAlerts.Text += "Community Alerts from " +
                System.DateTime.Now.AddDays(-29).ToString(iCareUtilities.DateDispFormat()) + " to " +
                System.DateTime.Now.ToString(iCareUtilities.DateDispFormat());

            // Ends the loading state started in GetCommunityAlertsAsync. Show stays disabled here
            // because it is not in the enable list.
            utbmCommunityAlerts.Tools["UpdatingAnimation"].SharedProps.Visible = false;

            string[] arrToolsEnable = { "Refresh", "ugtb", "Glossary", "View Detail" };
            foreach (string strTool in arrToolsEnable)
            {
                if (strTool == "View Detail")
                {
                    // View Detail stays disabled from the loading step for users without the
                    // package manager key. They get a tooltip that explains the key requirement
                    // instead.
                    if (iCareUtilities.CurrentUserHasPackageManagerKey())
                    {
                        utbmCommunityAlerts.Tools[strTool].SharedProps.Enabled = true;
                        utbmMDIMerge.Tools[strTool].SharedProps.Enabled = true;
                    }
                    else
                    {
                        utbmCommunityAlerts.Tools[strTool].SharedProps.ToolTipText = "View Detail - Requires the iCare Package Manager (BQIZMGR) security key.";
                        utbmMDIMerge.Tools[strTool].SharedProps.ToolTipText = "View Detail - Requires the iCare Package Manager (BQIZMGR) security key.";
                    }
                }
                else
                {
                    utbmCommunityAlerts.Tools[strTool].SharedProps.Enabled = true;
                }
            }

            // Repeats the first-row selection after the tool updates. ActiveRow is cleared first
            // so setting Activated on row 0 takes effect even if it was already active.
            ugdCommunityAlerts.Selected.Rows.Clear();
            if (ugdCommunityAlerts.Rows.Count > 0)
            {
                ugdCommunityAlerts.ActiveRow = null;
                ugdCommunityAlerts.Rows[0].Activated = true;
                ugdCommunityAlerts.Rows[0].Selected = true;
                ISelectionManager iPivotItem = ugdCommunityAlerts;
                iPivotItem.SetPivotItem(ugdCommunityAlerts.Rows[0], false);
            }

			//***Set the data grid column layout to metadata version - 
			// this is an overwrite from visual studio not with the .Load() option like usual
			if (ugdCommunityAlerts.Layouts.Exists("DesignTime")) ugdCommunityAlerts.Layouts.Remove(ugdCommunityAlerts.Layouts["DesignTime"]);
			// Snapshots the current grid layout under "DesignTime" on every load, replacing the
			// old one. Reset View loads this snapshot back into DisplayLayout.
			ugdCommunityAlerts.Layouts.Add("DesignTime");
			ugdCommunityAlerts.Layouts["DesignTime"].Load(ugdCommunityAlerts.DisplayLayout, PropertyCategories.All);
        }
		#endregion

		#region Handlers

		/// <summary>
		/// Handles the ToolStrip items clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void utbmCommunityAlerts_ToolClick(object sender, ToolClickEventArgs e)
		{
            //***Process toolstrip events
			switch (e.Tool.Key)
			{
                // Glossary, Refresh and View Detail are also handled in utbmMDIMerge_ToolClick, so
                // changing one action means changing both handlers.
                case "Glossary":
                    iCareUtilities.DisplayCommunityAlertsGlossary();
                    break;

                case "Refresh":
                    RefreshView();
		            break;//2-3-2007

					case "View Detail":
                        DisplayCommAlertsDetail(ugdCommunityAlerts, ulblCommunityAlertsHeader.Text);
						break;

					case "Background Jobs":
						//***Display the Task Manager to set display, schedule, and edit background task settings.
						DBackProcProperties frm = new DBackProcProperties();
						// A dialog closed without OK returns here and skips the status bar update
						// below; OK falls through to it.
						if (frm.ShowDialog(this) != DialogResult.OK)
						{
							return;
						}

						break;

					case "Web Link":
						System.Diagnostics.Process.Start("http://www.cdc.gov/epo/dphsi/nndsshis.htm");
						break;

				}

            // Runs after every handled or unhandled tool key, so row counts are refreshed even for
            // tools that do not change the grid.
            iCareUtilities.UpdateStatusBarRowCounts(ugdCommunityAlerts, ustsCommunityAlerts);

		}
		/// <summary>
		/// Handles the ToolStrip items clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void utbmMDIMerge_ToolClick(object sender, ToolClickEventArgs e)
        {
            
            // Handles the merged menu's tools. Hide and Show are created hidden and disabled, so
            // they never reach this switch.
            switch (e.Tool.Key)
			{            
				case "Web Link":
					System.Diagnostics.Process.Start("http://www.cdc.gov/epo/dphsi/nndsshis.htm");

					break;
				case "Refresh":
                	RefreshView();
					// 10-25-2006
					break;

                case "CDC NND":
                    System.Diagnostics.Process.Start("http://www.cdc.gov/epo/dphsi/nndsshis.htm");
					// 10-25-2006
                    break;

                case "Reset View":
                    // With no snapshot, because no load has finished yet, Reset View does nothing.
                    if (ugdCommunityAlerts.Layouts.Exists("DesignTime"))
                    {
                        ugdCommunityAlerts.DisplayLayout.Load(ugdCommunityAlerts.Layouts["DesignTime"], PropertyCategories.All);
                        iCareUtilities.UpdateStatusBarRowCounts(ugdCommunityAlerts, ustsCommunityAlerts);
                    }
                    break;

                case "Glossary":
                    iCareUtilities.DisplayCommunityAlertsGlossary();
                    break;

					case "View Detail":
                        DisplayCommAlertsDetail(ugdCommunityAlerts, ulblCommunityAlertsHeader.Text);
						break;
            }
        }

		/// <summary>
		/// This block is used to cancel the Before Flag List News Activation
		/// since right clicking was causing the issue
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdCommunityAlerts_BeforeCellActivate(object sender, CancelableCellEventArgs e)
		{
			// Cancelling activation keeps any cell from being entered. The row is still selected
			// by hand below and becomes the anchor for shift-range selection.
			e.Cancel = true;

			ugdCommunityAlerts.Selected.Rows.Clear();
			e.Cell.Row.Selected = true;

			ISelectionManager iPivotItem = ugdCommunityAlerts;
			iPivotItem.SetPivotItem(e.Cell.Row, false);
		}

		private void ugdCommunityAlerts_MouseEnterElement(object sender, UIElementEventArgs e)
		{
			// Headers, row selectors and other elements are ignored; only plain and merged cells
			// get a tooltip.
			if (!(e.Element is CellUIElement) && !(e.Element is MergedCellUIElement))
			{
				return;
			}

			UltraGridCell ugcMouseToolTip = e.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;

			if (ugcMouseToolTip != null)
			{
				// build up the tool tip text string
				CreateToolTipMsg(((UltraGrid)sender).Name, ugcMouseToolTip);

				// A new ToolTip is created on every cell enter and disposed on leave, so settings
				// never carry over from one cell to the next.
				ttpCommAlerts = new ToolTip();
				ttpCommAlerts.ToolTipTitle = strToolTipTitle;

				// Add the tool tip to the control.
				ttpCommAlerts.SetToolTip((UltraGrid)sender, strToolTipMsg);

				//-- Set up the delays for the ToolTip.
				ttpCommAlerts.AutoPopDelay = 32000; //duration in millisecs before hide
				// AutoPopDelay is 32000 ms, so the tip stays 32 seconds; it appears and reappears
				// after 100 ms.
				ttpCommAlerts.InitialDelay = 100;
				ttpCommAlerts.ReshowDelay = 100;
			}
		}

		private void ugdCommunityAlerts_MouseLeaveElement(object sender, UIElementEventArgs e)
		{
			//if the element is not a cell or merged cell,
			//i.e. a header or something else, then do nothing
			if (!(e.Element is CellUIElement) && !(e.Element is MergedCellUIElement))
			{
				return;
			}
			//otherwise, destroy the tool tip
			else if (ttpCommAlerts != null)
			{
				// Disposes the tooltip and clears the field so the next cell enter starts from
				// null.
				ttpCommAlerts.SetToolTip(this, string.Empty);
				ttpCommAlerts.Dispose();
				ttpCommAlerts = null;
			}
		}
		private void ugdCommunityAlerts_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
		{
			// The shared helper is passed both the grid and the status bar, so filter changes can
			// keep the Visible count in step.
			iCareUtilities.AfterRowFilterChanged_Common(ugdCommunityAlerts, ustsCommunityAlerts);
		}
		private void ugdCommunityAlerts_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			iCareUtilities.UpdateStatusBarRowCounts(ugdCommunityAlerts, ustsCommunityAlerts);
		}

		/// <summary>
		/// Used to change backcolor of grid header when focus
		/// is given to that control.
		/// The IF statement helps to check that the control
		/// that is getting focus is one of the iCare list objects.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_Enter(object sender, System.EventArgs e)
		{
			if (sender != null)
			{
				// The shared helper receives the grid that raised Enter; this handler does no work
				// of its own.
				iCareUtilities.ugd_Enter_Common((UltraGrid)sender);
			}
		}

		/// <summary>
		/// Used to change backcolor of grid header when focus is lost
		/// from that control.
		/// The IF statement helps to check that the control
		/// that is getting focus is one of the iCare list objects.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_Leave(object sender, System.EventArgs e)
		{
			// Skipped while the form is disposing, when the grid's header appearance no longer
			// needs restoring.
			if (sender != null && !this.Disposing)
			{
				iCareUtilities.ugd_Leave_Common((UltraGrid)sender);
			}
		}

		/// <summary>
		/// Gets rid of the standard Row Filter Custom Dialog.
		/// Users should not access these columns to filter on them or create customer filters.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_BeforeCustomFilterDialog(object sender, BeforeCustomRowFilterDialogEventArgs e)
		{
			if (sender != null)
			{
				// The shared helper receives the event args, so it can cancel or replace the
				// standard custom filter dialog.
				iCareUtilities.ugd_BeforeCustomFilterDialog_Common((UltraGrid)sender, e);
			}
		}

		/// <summary>
		/// Adjust other column appearances if a swap occurs
		/// This was added so that users would not lose their color changes
		/// to columns when moving columns.
		/// Column swaps appearance correction.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdCommunityAlerts_AfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
		{
			// The 1 is passed unchanged to the shared helper, which reapplies merge-column
			// formatting after any column move.
			iCareUtilities.SetUGMergeColFormat(ugdCommunityAlerts, 1);
		}

		private void ugdCommunityAlerts_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			// COMMUNITY_TYPE is already in the designer band, so the Add only happens if the
			// layout arrives without it.
			if (!e.Layout.Bands[0].Columns.Exists("COMMUNITY_TYPE"))
			{
				e.Layout.Bands[0].Columns.Add("COMMUNITY_TYPE");
			}

			ValueList vl;
			// The value list is reused across loads, and FindByDataValue below skips keys already
			// present. Entries from earlier loads therefore stay, and each key is added once.
			if (e.Layout.ValueLists.Exists("COMMUNITY_TYPE"))
				vl = e.Layout.ValueLists["COMMUNITY_TYPE"];
			else
				vl = e.Layout.ValueLists.Add("COMMUNITY_TYPE");

			ValueListItem vli;
			DataTable dt = dsCommunityAlerts.Tables["AsyncCommunityAlerts"];
			foreach (DataRow dr in dt.Rows)
			{
				if (vl.FindByDataValue(iCareUtilities.RowToValStr(dr, "COMMUNITY") + "_" + iCareUtilities.RowToValStr(dr, "ALERT_TYPE")) == null)
				{
					// Data value is the joined "community_type" key and display text is the plain
					// alert type, so "North_Flu" shows as "Flu".
					vli = vl.ValueListItems.Add(iCareUtilities.RowToValStr(dr, "COMMUNITY") + "_" + iCareUtilities.RowToValStr(dr, "ALERT_TYPE"), iCareUtilities.RowToValStr(dr, "ALERT_TYPE"));
				}
			}

			e.Layout.Bands[0].Columns["COMMUNITY_TYPE"].ValueList = vl;

            iCareUtilities.UpdateStatusBarRowCounts(ugdCommunityAlerts, ustsCommunityAlerts);
		}

        /// <summary>
        /// Handles the grid toolbar control's own manager, whose Refresh, Reset View and Glossary
        /// tools were made visible in InitializeForm.
        /// </summary>
        private void ugtbCommunityAlerts_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            //***Process toolstrip events
            switch (e.Tool.Key)
            {
                case "Reset View":
                    if (ugdCommunityAlerts.Layouts.Exists("DesignTime"))
                    {
                        ugdCommunityAlerts.DisplayLayout.Load(ugdCommunityAlerts.Layouts["DesignTime"], PropertyCategories.All);
                        iCareUtilities.UpdateStatusBarRowCounts(ugdCommunityAlerts, ustsCommunityAlerts);
                    }
                    break;

                case "Refresh":
                    RefreshView();
                    break;//2-3-2007

                case "Glossary":
                    iCareUtilities.DisplayCommunityAlertsGlossary();
                    break;

            }
        }

        /// <summary>
        /// Display the detail data view for an individual community alert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void ugdCommunityAlerts_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			// The header label text is passed along and shown as a bold caption in the detail
			// window's toolbar.
			DisplayCommAlertsDetail((Infragistics.Win.UltraWinGrid.UltraGrid)sender, ulblCommunityAlertsHeader.Text);
		}

        /// <summary>
        /// Static, so it works from any grid. The grid is used only to refuse an empty list; the
        /// detail rows come from a separate server query, not from the grid.
        /// </summary>
        public static void DisplayCommAlertsDetail(Infragistics.Win.UltraWinGrid.UltraGrid ugd, string strStatusText)
        {
            try
            {
                // The wait cursor is reset just before the modal dialog. Early returns for an
                // empty grid or a missing key leave resetting it to the message box and later UI.
                Cursor.Current = Cursors.WaitCursor;

                // The same key check that controls the View Detail tools is repeated here, because
                // a double-click on a row reaches this method without going through those tools.
                if (iCareUtilities.CurrentUserHasPackageManagerKey())
                {
                    if (ugd.Rows.Count == 0)
                    {   //-- No data.
                        System.Windows.Forms.MessageBox.Show("There is no Community Alert Detail to view.", "RPMS iCare", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }

                    DGridView df = new DGridView();
                    df.Text = "Community Alerts Patient View from " + System.DateTime.Now.AddDays(-29).ToString(iCareUtilities.DateDispFormat()) + " to " + System.DateTime.Now.ToString(iCareUtilities.DateDispFormat());

                    df.PreventHeader = false;
                    df.RemoveUnderlines = false;
                    df.PrintExcelTitle = df.Text;
                    df.HasGlossary = true;
                    df.GlossaryTitle = "Community Alerts Glossary";

                    string strSQL = "BQI GET COMM ALERTS PATIENTS";
                    DataTable dtFlags = iCareDocumentManager.Current.RPMSDataTable(strSQL, "CommAlertsPatients");
                    df.FormDataTable = dtFlags;

                    //** Get glossary
                    DataTable dtGlossary = iCareUtilities.RPMSGetGlobalTable("CommunityAlertsGlossary", false);
                    if (dtGlossary.Rows.Count > 0) df.GlossaryText = iCareUtilities.RowToValStr(dtGlossary.Rows[0], "TEXT");

                    //***Spread the columns across the physical width of the data to be displayed.
                    DataTable dtFormDef = new DataTable();
                    dtFormDef.Columns.Add("DISPLAY_COLUMN");
                    dtFormDef.Columns.Add("CODE");
                    dtFormDef.AcceptChanges();

                    DataRow drColumns;

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "Type";
                    drColumns["CODE"] = "ALERT_TYPE";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "Diagnosis";
                    drColumns["CODE"] = "DX_CAT";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "Number of Cases";
                    drColumns["CODE"] = "NUM_CASES";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "Most Recent Occurrence";
                    drColumns["CODE"] = "VISITDATE";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "Patient Name";
                    drColumns["CODE"] = "PN";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "HRN";
                    drColumns["CODE"] = "HRN";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "Sex";
                    drColumns["CODE"] = "SX";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "Age";
                    drColumns["CODE"] = "AGE";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "DOB";
                    drColumns["CODE"] = "DOB";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "Designated PCP";
                    drColumns["CODE"] = "DPCP";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "Community";
                    drColumns["CODE"] = "COM";
                    dtFormDef.Rows.Add(drColumns);

                    drColumns = dtFormDef.NewRow();
                    drColumns["DISPLAY_COLUMN"] = "Dx Categories";
                    drColumns["CODE"] = "DX_CAT";

                    dtFormDef.AcceptChanges();

                    // The definition table is handed over after all added rows are committed.
                    df.FormDefTable = dtFormDef;

                    //***Toolstrip
                    PopupMenuTool pmtFlagAlerts = new PopupMenuTool("Community Alerts");
                    pmtFlagAlerts.SharedProps.Caption = "Community Alerts";
                    df.MainMenuToolBarManager.Tools.Add(pmtFlagAlerts);

                    PopupMenuTool pmtFileMenu = (PopupMenuTool)df.MainMenuToolBarManager.Tools["File"];

                    // Tools are owned per manager, so "Create Panel" and "Web Link" are created
                    // once for ToolBarManager and again for MainMenuToolBarManager. InsertTool and
                    // AddTool can only place a key the same manager already owns.
                    ButtonTool btnCreatePanelDisp = new ButtonTool("Create Panel");
                    btnCreatePanelDisp.SharedProps.Caption = "Create Panel";
                    btnCreatePanelDisp.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
                    // The detail form's grid travels in Tag because the static click handler has
                    // no other way to reach the grid whose selection it reads.
                    btnCreatePanelDisp.SharedProps.Tag = df.GenericGrid;
                    btnCreatePanelDisp.SharedProps.AppearancesSmall.Appearance.Image = df.ToolBarManager.ImageListSmall.Images["NewDocument.bmp"];
                    btnCreatePanelDisp.SharedProps.Shortcut = Shortcut.CtrlN;
                    df.ToolBarManager.Tools.Add(btnCreatePanelDisp);

                    btnCreatePanelDisp = new ButtonTool("Create Panel");
                    btnCreatePanelDisp.SharedProps.Caption = "Create Panel";
                    btnCreatePanelDisp.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
                    btnCreatePanelDisp.SharedProps.Tag = df.GenericGrid;
                    btnCreatePanelDisp.SharedProps.AppearancesSmall.Appearance.Image = df.MainMenuToolBarManager.ImageListSmall.Images["NewDocument.bmp"];
                    btnCreatePanelDisp.SharedProps.Shortcut = Shortcut.CtrlN;
                    df.MainMenuToolBarManager.Tools.Add(btnCreatePanelDisp);

                    // Toolbar order after these inserts: Create Panel at 0, Web Link at 1, then
                    // the status label at 2.
                    df.ToolBarManager.Toolbars[0].Tools.InsertTool(0, "Create Panel");
                    pmtFlagAlerts.Tools.AddTool("Create Panel");

                    btnCreatePanelDisp = new ButtonTool("Web Link");
                    btnCreatePanelDisp.SharedProps.Caption = "Web Link";
                    btnCreatePanelDisp.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
                    btnCreatePanelDisp.SharedProps.AppearancesSmall.Appearance.Image = df.ToolBarManager.ImageListSmall.Images["HTMLPage.bmp"];
                    btnCreatePanelDisp.SharedProps.Shortcut = Shortcut.CtrlW;
                    df.ToolBarManager.Tools.Add(btnCreatePanelDisp);

                    btnCreatePanelDisp = new ButtonTool("Web Link");
                    btnCreatePanelDisp.SharedProps.Caption = "Web Link";
                    btnCreatePanelDisp.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
                    btnCreatePanelDisp.SharedProps.AppearancesSmall.Appearance.Image = df.MainMenuToolBarManager.ImageListSmall.Images["HTMLPage.bmp"];
                    btnCreatePanelDisp.SharedProps.Shortcut = Shortcut.CtrlW;
                    df.MainMenuToolBarManager.Tools.Add(btnCreatePanelDisp);

                    df.ToolBarManager.Toolbars[0].Tools.InsertTool(1, "Web Link");
                    pmtFlagAlerts.Tools.AddTool("Web Link");

                    // Puts the Community Alerts submenu, holding Create Panel and Web Link, at the
                    // top of the detail window's File menu.
                    pmtFileMenu.Tools.InsertTool(0, "Community Alerts");

                    LabelTool ltStatus = new LabelTool("Label");
                    df.ToolBarManager.Tools.Add(ltStatus);
                    ltStatus.SharedProps.Caption = strStatusText;
                    ltStatus.SharedProps.AppearancesSmall.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    ltStatus.SharedProps.AppearancesSmall.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                    df.ToolBarManager.Toolbars[0].Tools.InsertTool(2, "Label");

                    // Both managers share one static handler, so the toolbar button and the menu
                    // item run the same code.
                    df.ToolBarManager.ToolClick += new ToolClickEventHandler(ToolBarManager_ToolClick);
                    df.MainMenuToolBarManager.ToolClick += new ToolClickEventHandler(ToolBarManager_ToolClick);

                    df.InitializeForm();
                    Cursor.Current = Cursors.Default;
                    // Modal. The call returns only after the detail window closes.
                    df.ShowDialog();
                }
                else
                {
                    MessageBox.Show("You do not have the correct security access to see the Community Alerts Patient detail view.  Please check with the iCare Package Manager(s) to request access.",
                        "Insufficient Access Rights",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            catch (System.Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// Handles the ToolStrip items clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private static void ToolBarManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGrid ugd;
			//***Process toolstrip events
			switch (e.Tool.Key)
			{
				case "Create Panel":
                    // The grid comes from the Tag set when the tool was built in
                    // DisplayCommAlertsDetail.
                    ugd = (Infragistics.Win.UltraWinGrid.UltraGrid)e.Tool.SharedProps.Tag;

					if (ugd.Selected.Rows.Count==0)
					{
						System.Windows.Forms.MessageBox.Show("Please select at least one patient in the table to include in the panel.");
						break;
					}

					ArrayList arrDFNs = new ArrayList();

					foreach (Infragistics.Win.UltraWinGrid.UltraGridRow dr in ugd.Selected.Rows)
					{
						// bExists starts true and flips to false when the DFN is already in the
						// list, so each patient is added once. Selected rows with DFNs 5, 7 and 5
						// give the list [5, 7].
						bool bExists=true;

						for(int i=0; i<arrDFNs.Count; i++)
						{
							if (arrDFNs[i].ToString()==iCareUtilities.UGCToStr(dr, "DFN"))
							{
								bExists=false;
								break;
							}
						}

						if (bExists) arrDFNs.Add(iCareUtilities.UGCToStr(dr, "DFN"));
					}

					// The default panel name ends with the current date and time, which the user
					// can change in the name dialog.
					CreatePanel(arrDFNs, "Community Alerts Patient Detail - " + System.DateTime.Now); // 3-8-2007
					break;

				case "Web Link":
					System.Diagnostics.Process.Start("http://www.cdc.gov/epo/dphsi/nndsshis.htm");

					break;
			}
		}

        public static void CreatePanel(System.Collections.ArrayList strDFNs, string strDefaultName)
        {
            try
            {
                //***Create a panel
                DInputBox inputForm = new DInputBox("Create Panel", "New Panel Name:", strDefaultName);
                DialogResult drInput;
                string strInput = string.Empty;
                bool bUnique = false;

                // The name dialog reopens until an OK with a non-blank name that UniquePanelName
                // accepts, or until Cancel. A blank or duplicate name shows a message and loops.
                do
                {
                    drInput = inputForm.ShowDialog();

                    if (drInput == DialogResult.OK)
                    {
                        strInput = inputForm.Input.ToString();

                        //***Check for blanks
                        if (strInput != "")
                        {
                            //***Check for unique name
                            if (iCareUtilities.UniquePanelName(strInput))
                            {
                                bUnique = true;
                            }
                            else
                            {
                                MessageBox.Show("Panel Name is not unique, please choose another name.", "RPMS iCare",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Panel Name cannot be blank, please choose another name.", "RPMS iCare",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                } while (drInput != DialogResult.Cancel && !bUnique);

                // Cancel leaves without creating anything, even after earlier rejected names.
                if (drInput == DialogResult.Cancel) return;

                //***Create panel, load custom panel definition, save patient panel list
                PnlDocument doc = new PnlDocument(System.Convert.ToInt32(iCareDocumentManager.Current.ConnectInfo.DUZ));
                doc.SourceType = "M";
                doc.SourceName = string.Empty;
                doc.PanelName = strInput;
                doc.PanelDesc = "Selected patients panel created on " + System.DateTime.Today.ToShortDateString()
                    + " by " + iCareDocumentManager.Current.ConnectInfo.UserName;
                doc.AutoPopulateFlag = string.Empty; //***The panel build SQL must be customized
                doc.IsDefDirty = true;
                // The first save stores only the panel definition. Load(true) then reads the panel
                // back so its PatientList table exists to receive rows.
                doc.Save(false, false, false); //try to reload watermark
                doc.Load(true);

                //***Load the selected patient list to save
                DataRow drPatients;

                // Adds one row per collected DFN; the list has no duplicates because the caller
                // removed them.
                for (int i = 0; i < strDFNs.Count; i++)
                {
                    drPatients = doc.PatientList.NewRow();
                    drPatients["DFN"] = strDFNs[i];
                    doc.PatientList.Rows.Add(drPatients);
                }

                doc.IsPatListDirty = true;
                // The second save writes the patient list, marked dirty just above.
                doc.Save(true, false, false);

                // After the success message, the main window's panel list is refreshed so the new
                // panel appears.
                System.Windows.Forms.MessageBox.Show("Panel created successfully!");

                // refresh list with new panel
                iCareDocumentManager.DiCareMain.RefreshView(true, false, false, false);
            }
            catch (System.Exception excep)
            {
                throw excep;
            }
        }
        #endregion
    }
    #endregion
}
