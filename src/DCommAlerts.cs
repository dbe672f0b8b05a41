/*
 * A Windows Forms window that lists community alert rows in an Infragistics grid under a fixed
 * text header, with an embedded grid toolbar for print, export and view tools. The constructor
 * builds the controls, then InitializeForm loads the data and configures the toolbar, in that
 * order. Loading fetches a table named CommAlerts through iCareDocumentManager, adds a derived
 * COMMUNITY_TYPE column, stores the table in the shared DataSet ds and binds the grid to it. The
 * grid's InitializeLayout handler reads ds to build a value list. Refresh reloads the data, and
 * Reset View restores a layout snapshot taken on the first load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
namespace GalvoZa.iCare
{
    /// <summary>
    /// Apart from its controls, the form keeps only the DataSet ds and the layout snapshot stored
    /// in the grid's Layouts collection.
    /// </summary>
    public class DCommAlerts : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel DCommAlerts_Fill_Panel;
        public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmCommAlerts;
        /// <summary>
        /// Its ultraGridBinding points at ugdCommAlerts, so its print, export and view tools act on
        /// that grid; SetupUltraGridToolBar later adds Glossary, Reset View and Refresh behaviour.
        /// </summary>
        private ultraGridToolbar ugtbCommAlerts;
        private System.Windows.Forms.ImageList imageListCommAlerts;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugdCommAlerts;
        private System.Windows.Forms.ToolTip ttpCommAlerts;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DCommAlerts_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DCommAlerts_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DCommAlerts_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DCommAlerts_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Label lblHeader1;
        private System.Windows.Forms.Label lblHeader2;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.Misc.UltraLabel ulblCommunityAlertsHeader;
        /// <summary>
        /// Disposing components also releases the image list, tooltip and toolbars manager, because
        /// they were created with that container.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// The band declares COMMUNITY_TYPE at visible position 1 with caption Type, while
        /// ALERT_TYPE, TYPE_LINK, DFN and COMM_IEN are hidden. The data for COMMUNITY_TYPE is added
        /// at load time. The top toolbar hosts the header label and the ugtbCommAlerts control,
        /// with a spring spacer between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COMMUNITY");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ALERT_TYPE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TYPE_LINK");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DX_CAT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NUM_CASES");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TWEN_CASES", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VISITDATE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COMMUNITY_TYPE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DFN");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COMM_IEN");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DCommAlerts));
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar mnToolbar_DiCareMain = new Infragistics.Win.UltraWinToolbars.UltraToolbar("DiCareMain");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool_Header = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("CommunityAlertsHeader");
            Infragistics.Win.UltraWinToolbars.LabelTool btnHeaderSpringSpacing = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool mbrDi_Data = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugtb1");
            Infragistics.Win.UltraWinToolbars.ButtonTool ugdRefresh = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool mbrAlerts_Data = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugtb1");
            Infragistics.Win.UltraWinToolbars.LabelTool btnHeaderSpringSpacing2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("CommunityAlertsHeader");
            Infragistics.Win.UltraWinToolbars.ButtonTool ugdGlossary = new Infragistics.Win.UltraWinToolbars.ButtonTool("Glossary");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.DCommAlerts_Fill_Panel = new System.Windows.Forms.Panel();
            this.ugdCommAlerts = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHeader2 = new System.Windows.Forms.Label();
            this.lblHeader1 = new System.Windows.Forms.Label();
            this.imageListCommAlerts = new System.Windows.Forms.ImageList(this.components);
            this.ttpCommAlerts = new System.Windows.Forms.ToolTip(this.components);
            this.ugtbCommAlerts = new GalvoZa.iCare.ultraGridToolbar();
            this.ulblCommunityAlertsHeader = new Infragistics.Win.Misc.UltraLabel();
            this._DCommAlerts_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DCommAlerts_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DCommAlerts_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DCommAlerts_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.utbmCommAlerts = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.DCommAlerts_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdCommAlerts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utbmCommAlerts)).BeginInit();
            this.SuspendLayout();
            // 
            // DCommAlerts_Fill_Panel
            // 
            this.DCommAlerts_Fill_Panel.Controls.Add(this.ugdCommAlerts);
            this.DCommAlerts_Fill_Panel.Controls.Add(this.ultraGroupBox1);
            this.DCommAlerts_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.DCommAlerts_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DCommAlerts_Fill_Panel.Location = new System.Drawing.Point(0, 38);
            this.DCommAlerts_Fill_Panel.Name = "DCommAlerts_Fill_Panel";
            this.DCommAlerts_Fill_Panel.Size = new System.Drawing.Size(840, 414);
            this.DCommAlerts_Fill_Panel.TabIndex = 0;
            // 
            // ugdCommAlerts
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdCommAlerts.DisplayLayout.Appearance = appearance1;
            ultraGridBand1.ColHeaderLines = 2;
            appearance2.TextHAlignAsString = "Left";
            ultraGridColumn1.Header.Appearance = appearance2;
            ultraGridColumn1.Header.Caption = "Community";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            ultraGridColumn1.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameValue;
            ultraGridColumn1.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
            ultraGridColumn1.Width = 132;
            ultraGridColumn2.Header.Caption = "Type";
            ultraGridColumn2.Header.VisiblePosition = 6;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn2.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            ultraGridColumn2.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
            ultraGridColumn2.Width = 91;
            ultraGridColumn3.Header.VisiblePosition = 7;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            ultraGridColumn3.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
            ultraGridColumn3.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            ultraGridColumn4.Header.Caption = "Diagnosis";
            ultraGridColumn4.Header.VisiblePosition = 2;
            ultraGridColumn4.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            ultraGridColumn4.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameValue;
            ultraGridColumn4.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            ultraGridColumn4.Width = 160;
            appearance3.TextHAlignAsString = "Center";
            ultraGridColumn5.CellAppearance = appearance3;
            ultraGridColumn5.Header.Caption = "Cases Past 30 Days";
            ultraGridColumn5.Header.VisiblePosition = 3;
            ultraGridColumn5.Width = 122;
            appearance4.TextHAlignAsString = "Center";
            ultraGridColumn6.CellAppearance = appearance4;
            ultraGridColumn6.Header.Caption = "Cases Yesterday";
            ultraGridColumn6.Header.VisiblePosition = 4;
            ultraGridColumn6.Width = 113;
            ultraGridColumn7.Header.Caption = "Most Recent Occurrence";
            ultraGridColumn7.Header.VisiblePosition = 5;
            ultraGridColumn7.Width = 136;
            ultraGridColumn8.Header.Caption = "Type";
            ultraGridColumn8.Header.VisiblePosition = 1;
            ultraGridColumn8.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            ultraGridColumn8.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
            ultraGridColumn8.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
            ultraGridColumn8.Width = 156;
            ultraGridColumn9.Header.VisiblePosition = 8;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn9.Width = 88;
            ultraGridColumn10.Header.VisiblePosition = 9;
            ultraGridColumn10.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10});
            appearance5.TextHAlignAsString = "Left";
            ultraGridBand1.Header.Appearance = appearance5;
            this.ugdCommAlerts.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugdCommAlerts.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdCommAlerts.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance6.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdCommAlerts.DisplayLayout.GroupByBox.Appearance = appearance6;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdCommAlerts.DisplayLayout.GroupByBox.BandLabelAppearance = appearance7;
            this.ugdCommAlerts.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdCommAlerts.DisplayLayout.GroupByBox.Hidden = true;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdCommAlerts.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            this.ugdCommAlerts.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdCommAlerts.DisplayLayout.MaxRowScrollRegions = 1;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdCommAlerts.DisplayLayout.Override.ActiveCellAppearance = appearance9;
            appearance10.BackColor = System.Drawing.SystemColors.Highlight;
            appearance10.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdCommAlerts.DisplayLayout.Override.ActiveRowAppearance = appearance10;
            this.ugdCommAlerts.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugdCommAlerts.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ugdCommAlerts.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.ugdCommAlerts.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugdCommAlerts.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugdCommAlerts.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugdCommAlerts.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdCommAlerts.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            this.ugdCommAlerts.DisplayLayout.Override.CardAreaAppearance = appearance11;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            appearance12.TextTrimming = Infragistics.Win.TextTrimming.EllipsisPath;
            this.ugdCommAlerts.DisplayLayout.Override.CellAppearance = appearance12;
            this.ugdCommAlerts.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugdCommAlerts.DisplayLayout.Override.CellPadding = 0;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdCommAlerts.DisplayLayout.Override.GroupByRowAppearance = appearance13;
            appearance14.TextHAlignAsString = "Left";
            appearance14.TextTrimming = Infragistics.Win.TextTrimming.None;
            this.ugdCommAlerts.DisplayLayout.Override.HeaderAppearance = appearance14;
            this.ugdCommAlerts.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdCommAlerts.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.ugdCommAlerts.DisplayLayout.Override.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            this.ugdCommAlerts.DisplayLayout.Override.RowAppearance = appearance15;
            this.ugdCommAlerts.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
            this.ugdCommAlerts.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugdCommAlerts.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            this.ugdCommAlerts.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugdCommAlerts.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugdCommAlerts.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdCommAlerts.DisplayLayout.Override.TemplateAddRowAppearance = appearance16;
            this.ugdCommAlerts.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.ugdCommAlerts.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdCommAlerts.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdCommAlerts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugdCommAlerts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugdCommAlerts.Location = new System.Drawing.Point(0, 139);
            this.ugdCommAlerts.Name = "ugdCommAlerts";
            this.ugdCommAlerts.Size = new System.Drawing.Size(840, 275);
            this.ugdCommAlerts.TabIndex = 0;
            this.ugdCommAlerts.Text = "ultraGrid1";
            this.ugdCommAlerts.BeforeCustomRowFilterDialog += new Infragistics.Win.UltraWinGrid.BeforeCustomRowFilterDialogEventHandler(this.ugd_BeforeCustomFilterDialog);
            this.ugdCommAlerts.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ugdCommAlerts_BeforeCellActivate);
            this.ugdCommAlerts.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugdCommAlerts_InitializeLayout);
            this.ugdCommAlerts.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ugdCommAlerts_MouseLeaveElement);
            this.ugdCommAlerts.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ugdCommAlerts_MouseEnterElement);
            // 
            // ultraGroupBox1
            // 
            appearance17.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
            this.ultraGroupBox1.Appearance = appearance17;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.ultraGroupBox1.ContentPadding.Left = 10;
            this.ultraGroupBox1.ContentPadding.Top = 10;
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Controls.Add(this.lblHeader2);
            this.ultraGroupBox1.Controls.Add(this.lblHeader1);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(840, 139);
            this.ultraGroupBox1.TabIndex = 93;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(0, 95);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(25, 0, 25, 0);
            this.label1.Size = new System.Drawing.Size(840, 26);
            this.label1.TabIndex = 4;
            this.label1.Text = "1. CDC Nationally Notifiable Infectious Diseases (CDC NND)\r\n2. Suicidal Behavior" +
                " Related Incidents\r\n";
            // 
            // lblHeader2
            // 
            this.lblHeader2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeader2.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader2.Location = new System.Drawing.Point(0, 46);
            this.lblHeader2.Name = "lblHeader2";
            this.lblHeader2.Padding = new System.Windows.Forms.Padding(25, 0, 25, 0);
            this.lblHeader2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblHeader2.Size = new System.Drawing.Size(840, 49);
            this.lblHeader2.TabIndex = 0;
            this.lblHeader2.Text = "Community Alerts provide deidentified visit data related to high-profile diagnose" +
                "s that occurred within the past 30 days and may affect other patients in your co" +
                "mmunity.  The Alert categories are:";
            // 
            // lblHeader1
            // 
            this.lblHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeader1.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblHeader1.ImageKey = "(none)";
            this.lblHeader1.Location = new System.Drawing.Point(0, 10);
            this.lblHeader1.Name = "lblHeader1";
            this.lblHeader1.Padding = new System.Windows.Forms.Padding(25, 0, 25, 0);
            this.lblHeader1.Size = new System.Drawing.Size(840, 24);
            this.lblHeader1.TabIndex = 0;
            this.lblHeader1.Text = "COMMUNITY ALERTS";
            this.lblHeader1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imageListCommAlerts
            // 
            this.imageListCommAlerts.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCommAlerts.ImageStream")));
            this.imageListCommAlerts.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageListCommAlerts.Images.SetKeyName(0, "");
            this.imageListCommAlerts.Images.SetKeyName(1, "");
            this.imageListCommAlerts.Images.SetKeyName(2, "");
            this.imageListCommAlerts.Images.SetKeyName(3, "");
            this.imageListCommAlerts.Images.SetKeyName(4, "");
            this.imageListCommAlerts.Images.SetKeyName(5, "");
            this.imageListCommAlerts.Images.SetKeyName(6, "");
            this.imageListCommAlerts.Images.SetKeyName(7, "");
            this.imageListCommAlerts.Images.SetKeyName(8, "");
            this.imageListCommAlerts.Images.SetKeyName(9, "");
            this.imageListCommAlerts.Images.SetKeyName(10, "");
            this.imageListCommAlerts.Images.SetKeyName(11, "");
            this.imageListCommAlerts.Images.SetKeyName(12, "");
            this.imageListCommAlerts.Images.SetKeyName(13, "");
            this.imageListCommAlerts.Images.SetKeyName(14, "");
            this.imageListCommAlerts.Images.SetKeyName(15, "");
            this.imageListCommAlerts.Images.SetKeyName(16, "");
            this.imageListCommAlerts.Images.SetKeyName(17, "");
            this.imageListCommAlerts.Images.SetKeyName(18, "");
            this.imageListCommAlerts.Images.SetKeyName(19, "");
            this.imageListCommAlerts.Images.SetKeyName(20, "");
            this.imageListCommAlerts.Images.SetKeyName(21, "");
            this.imageListCommAlerts.Images.SetKeyName(22, "");
            this.imageListCommAlerts.Images.SetKeyName(23, "");
            this.imageListCommAlerts.Images.SetKeyName(24, "");
            this.imageListCommAlerts.Images.SetKeyName(25, "");
            this.imageListCommAlerts.Images.SetKeyName(26, "");
            this.imageListCommAlerts.Images.SetKeyName(27, "");
            this.imageListCommAlerts.Images.SetKeyName(28, "");
            this.imageListCommAlerts.Images.SetKeyName(29, "");
            this.imageListCommAlerts.Images.SetKeyName(30, "");
            this.imageListCommAlerts.Images.SetKeyName(31, "");
            this.imageListCommAlerts.Images.SetKeyName(32, "");
            this.imageListCommAlerts.Images.SetKeyName(33, "");
            this.imageListCommAlerts.Images.SetKeyName(34, "");
            this.imageListCommAlerts.Images.SetKeyName(35, "");
            this.imageListCommAlerts.Images.SetKeyName(36, "");
            this.imageListCommAlerts.Images.SetKeyName(37, "Alert.bmp");
            // 
            // ugtbCommAlerts
            // 
            this.ugtbCommAlerts.BackColor = System.Drawing.Color.Transparent;
            this.ugtbCommAlerts.ExcelExportConfHeader = "";
            this.ugtbCommAlerts.ExcelExportDocumentTitle = "";
            this.ugtbCommAlerts.IsAutoPositioning = false;
            this.ugtbCommAlerts.Location = new System.Drawing.Point(700, 0);
            this.ugtbCommAlerts.Name = "ugtbCommAlerts";
            this.ugtbCommAlerts.PreventHeader = false;
            this.ugtbCommAlerts.Size = new System.Drawing.Size(96, 22);
            this.ugtbCommAlerts.TabIndex = 88;
            this.ugtbCommAlerts.TabStop = false;
            this.ugtbCommAlerts.ultraGridBinding = this.ugdCommAlerts;
            this.ugtbCommAlerts.UserInitials = "";
            // 
            // ulblCommunityAlertsHeader
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.TextHAlignAsString = "Left";
            appearance18.TextVAlignAsString = "Middle";
            this.ulblCommunityAlertsHeader.Appearance = appearance18;
            this.ulblCommunityAlertsHeader.AutoSize = true;
            this.ulblCommunityAlertsHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.ulblCommunityAlertsHeader.Location = new System.Drawing.Point(75, 12);
            this.ulblCommunityAlertsHeader.Name = "ulblCommunityAlertsHeader";
            this.ulblCommunityAlertsHeader.Size = new System.Drawing.Size(8, 0);
            this.ulblCommunityAlertsHeader.TabIndex = 94;
            // 
            // _DCommAlerts_Toolbars_Dock_Area_Left
            // 
            this._DCommAlerts_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DCommAlerts_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._DCommAlerts_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._DCommAlerts_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DCommAlerts_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 38);
            this._DCommAlerts_Toolbars_Dock_Area_Left.Name = "_DCommAlerts_Toolbars_Dock_Area_Left";
            this._DCommAlerts_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 414);
            this._DCommAlerts_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmCommAlerts;
            // 
            // _DCommAlerts_Toolbars_Dock_Area_Right
            // 
            this._DCommAlerts_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DCommAlerts_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._DCommAlerts_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._DCommAlerts_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DCommAlerts_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(840, 38);
            this._DCommAlerts_Toolbars_Dock_Area_Right.Name = "_DCommAlerts_Toolbars_Dock_Area_Right";
            this._DCommAlerts_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 414);
            this._DCommAlerts_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmCommAlerts;
            // 
            // _DCommAlerts_Toolbars_Dock_Area_Top
            // 
            this._DCommAlerts_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DCommAlerts_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._DCommAlerts_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._DCommAlerts_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DCommAlerts_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._DCommAlerts_Toolbars_Dock_Area_Top.Name = "_DCommAlerts_Toolbars_Dock_Area_Top";
            this._DCommAlerts_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(840, 38);
            this._DCommAlerts_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmCommAlerts;
            // 
            // _DCommAlerts_Toolbars_Dock_Area_Bottom
            // 
            this._DCommAlerts_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DCommAlerts_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._DCommAlerts_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._DCommAlerts_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DCommAlerts_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 452);
            this._DCommAlerts_Toolbars_Dock_Area_Bottom.Name = "_DCommAlerts_Toolbars_Dock_Area_Bottom";
            this._DCommAlerts_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(840, 0);
            this._DCommAlerts_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmCommAlerts;
            // 
            // utbmCommAlerts
            // 
            this.utbmCommAlerts.DesignerFlags = 1;
            this.utbmCommAlerts.DockWithinContainer = this;
            this.utbmCommAlerts.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.utbmCommAlerts.ImageListSmall = this.imageListCommAlerts;
            this.utbmCommAlerts.LockToolbars = true;
            this.utbmCommAlerts.MdiMergeable = false;
            this.utbmCommAlerts.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.Fade;
            this.utbmCommAlerts.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.utbmCommAlerts.ShowFullMenusDelay = 500;
            this.utbmCommAlerts.ShowQuickCustomizeButton = false;
            this.utbmCommAlerts.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            mnToolbar_DiCareMain.DockedColumn = 0;
            mnToolbar_DiCareMain.DockedRow = 0;
            mnToolbar_DiCareMain.IsStockToolbar = false;
            controlContainerTool_Header.ControlName = "ulblCommunityAlertsHeader";
            controlContainerTool_Header.InstanceProps.IsFirstInGroup = true;
            controlContainerTool_Header.InstanceProps.Width = 8;
            btnHeaderSpringSpacing.InstanceProps.Spring = Infragistics.Win.DefaultableBoolean.True;
            btnHeaderSpringSpacing.InstanceProps.Width = 29;
            mbrDi_Data.ControlName = "ugtbCommAlerts";
            mbrDi_Data.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            mbrDi_Data.InstanceProps.Spring = Infragistics.Win.DefaultableBoolean.False;
            mbrDi_Data.InstanceProps.Width = 96;
            mnToolbar_DiCareMain.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            controlContainerTool_Header,
            btnHeaderSpringSpacing,
            mbrDi_Data});
            mnToolbar_DiCareMain.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            mnToolbar_DiCareMain.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            mnToolbar_DiCareMain.ShowInToolbarList = false;
            mnToolbar_DiCareMain.Text = "Community Alerts";
            this.utbmCommAlerts.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            mnToolbar_DiCareMain});
            this.utbmCommAlerts.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utbmCommAlerts.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.Left;
            this.utbmCommAlerts.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utbmCommAlerts.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance19.Image = 21;
            ugdRefresh.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            ugdRefresh.SharedPropsInternal.Caption = "Refresh";
            ugdRefresh.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            ugdRefresh.SharedPropsInternal.ToolTipText = "Refresh";
            mbrAlerts_Data.ControlName = "ugtbCommAlerts";
            mbrAlerts_Data.SharedPropsInternal.Width = 96;
            btnHeaderSpringSpacing2.SharedPropsInternal.Caption = " ";
            btnHeaderSpringSpacing2.SharedPropsInternal.Spring = true;
            controlContainerTool1.ControlName = "ulblCommunityAlertsHeader";
            controlContainerTool1.SharedPropsInternal.Caption = "CommunityAlertsHeader";
            controlContainerTool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.Default;
            controlContainerTool1.SharedPropsInternal.Width = 8;
            appearance20.Image = 10;
            ugdGlossary.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            ugdGlossary.SharedPropsInternal.Caption = "&Glossary";
            this.utbmCommAlerts.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ugdRefresh,
            mbrAlerts_Data,
            btnHeaderSpringSpacing2,
            controlContainerTool1,
            ugdGlossary});
            this.utbmCommAlerts.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmCommAlerts_ToolClick);
            // 
            // DCommAlerts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 452);
            this.Controls.Add(this.ulblCommunityAlertsHeader);
            this.Controls.Add(this.ugtbCommAlerts);
            this.Controls.Add(this.DCommAlerts_Fill_Panel);
            this.Controls.Add(this._DCommAlerts_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._DCommAlerts_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._DCommAlerts_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._DCommAlerts_Toolbars_Dock_Area_Bottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DCommAlerts";
            this.Text = "iCare Community Alerts";
            this.DCommAlerts_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdCommAlerts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utbmCommAlerts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds at most one table, CommAlerts, which is replaced on every load;
        /// ugdCommAlerts_InitializeLayout reads it.
        /// </summary>
        private System.Data.DataSet ds = new System.Data.DataSet();

        /// <summary>
        /// InitializeComponent must run first, because InitializeForm works on the grid and the
        /// toolbar control that it creates.
        /// </summary>
        public DCommAlerts()
        {
            InitializeComponent();
            InitializeForm();
        }

        public void InitializeForm()
        {
            PopulateCommunityAlertsGrid();
            SetupUltraGridToolBar();
        }
        #region SetupUltraGridToolBar
        /// <summary>
        /// Reads the user name from the connection, split on commas. The first character of part 0
        /// becomes tmpFirstName and the first character of part 1 becomes tmpLastName. For example,
        /// "AB,CD" gives initials "CA". The name needs a comma and two non-empty parts, or the
        /// indexing or Substring throws.
        /// </summary>
        private void SetupUltraGridToolBar()
        {
            // set print preview header values
            // get user name for header
            string[] unArray = iCareDocumentManager.Current.ConnectInfo.UserName.Split(new char[] { ',' });
            string tmpFirstName = unArray[0].Substring(0, 1);
            string tmpLastName = unArray[1].Substring(0, 1);

            // prepare the Header
            ugtbCommAlerts.PrintDocument.Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            ugtbCommAlerts.PrintDocument.Header.Appearance.FontData.SizeInPoints = 14;
            ugtbCommAlerts.PrintDocument.Header.TextCenter = "CONFIDENTIAL PATIENT INFORMATION - [" + DateTime.Now.ToString(iCareUtilities.DateConfDispFormat()) +
                "] - [" +
                // add the user's initials
                tmpLastName + tmpFirstName +
                "]\n" +
                "Community Alerts for " + iCareDocumentManager.Current.ConnectInfo.UserName.ToString() + "\n\n";
            ugtbCommAlerts.PrintDocument.DefaultPageSettings.Landscape = true;
            ugtbCommAlerts.PrintDocument.FitWidthToPages = 0;
            ugtbCommAlerts.PrintPreview.PreviewSettings.ZoomMode = Infragistics.Win.Printing.ZoomMode.PageWidth;

            // initialize the user's initials
            ugtbCommAlerts.UserInitials = tmpLastName + tmpFirstName;

            // set the title of the Excel export
            ugtbCommAlerts.ExcelExportDocumentTitle = "Community Alerts for " + iCareDocumentManager.Current.ConnectInfo.UserName.ToString();

            // enable and show the Glossary tool
            ugtbCommAlerts.ultraToolbarManager.Tools["Glossary"].SharedProps.Enabled = true;
            ugtbCommAlerts.ultraToolbarManager.Tools["Glossary"].SharedProps.Visible = true;
            // Each tool made visible widens the hosted control by 23 pixels. Starting from the
            // designer width of 96, the three tools give 165.
            ugtbCommAlerts.Width = ugtbCommAlerts.Width + 23;

            // enable and show the Reset View tool
            ugtbCommAlerts.ultraToolbarManager.Tools["Reset View"].SharedProps.Enabled = true;
            ugtbCommAlerts.ultraToolbarManager.Tools["Reset View"].SharedProps.Visible = true;
            ugtbCommAlerts.Width = ugtbCommAlerts.Width + 23;

            // enable and show the Refresh tool
            ugtbCommAlerts.ultraToolbarManager.Tools["Refresh"].SharedProps.Enabled = true;
            ugtbCommAlerts.ultraToolbarManager.Tools["Refresh"].SharedProps.Visible = true;
            ugtbCommAlerts.Width = ugtbCommAlerts.Width + 23;

            // The handler is added on every call, so calling this method twice would run each tool
            // action twice.
            ugtbCommAlerts.ultraToolbarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ugdt_ToolClick);

            // show the date range in the header label
            ulblCommunityAlertsHeader.Text = "Community Alerts from " +
                DateTime.Now.AddDays(-30).ToString(iCareUtilities.DateDispFormat()) +
                " to " +
                DateTime.Now.ToString(iCareUtilities.DateDispFormat());
        }
        #endregion SetupUltraGridToolBar
        #region PopulateCommunityAlertsGrid
        /// <summary>
        /// Replaces the CommAlerts table with fresh data and rebinds the grid. It then sorts the
        /// rows, stores the DesignTime layout on the first call only, and selects the first row if
        /// there is one.
        /// </summary>
        private void PopulateCommunityAlertsGrid()
        {
            string strSQLQueryEMR064;

            strSQLQueryEMR064 = "BQI GET COMM ALERTS SPLASH" + "^";

            // DataSet.Tables.Add throws on a duplicate table name, so any previous CommAlerts
            // table is removed first.
            if (ds.Tables.IndexOf("CommAlerts") != -1)
                ds.Tables.Remove("CommAlerts");

            System.Data.DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strSQLQueryEMR064, "CommAlerts");

            // Combines COMMUNITY and ALERT_TYPE, so "A" and "B" give "A_B". The value list in
            // InitializeLayout then shows only the alert type while still keeping each community's
            // rows distinct.
            DataColumn newColumn = dt.Columns.Add("COMMUNITY_TYPE");
            foreach (DataRow dr in dt.Rows)
            {
                dr["COMMUNITY_TYPE"] = iCareUtilities.RowToValStr(dr, "COMMUNITY") + "_" + iCareUtilities.RowToValStr(dr, "ALERT_TYPE");
            }

            ds.Tables.Add(dt);

            // Binding triggers the grid's InitializeLayout event, which reads ds, so the table
            // must already be added to ds here.
            ugdCommAlerts.DataSource = ds.Tables["CommAlerts"].DefaultView;

            // add the formatting
            iCareUtilities.SetUGDisplayFormats(ugdCommAlerts);

            ugdCommAlerts.Rows.Band.SortedColumns.Clear();
            // The second argument is the descending flag. Rows sort ascending by community, type
            // and diagnosis, with the newest visit first.
            ugdCommAlerts.Rows.Band.SortedColumns.Add("COMMUNITY", false);
            ugdCommAlerts.Rows.Band.SortedColumns.Add("COMMUNITY_TYPE", false);
            ugdCommAlerts.Rows.Band.SortedColumns.Add("DX_CAT", false);
            ugdCommAlerts.Rows.Band.SortedColumns.Add("VISITDATE", true);

            // The snapshot is taken once, after formatting and sorting have been applied. Later
            // refreshes keep the original snapshot, so ResetView always returns to the first-load
            // layout.
            if (!ugdCommAlerts.Layouts.Exists("DesignTime"))
            {
                ugdCommAlerts.Layouts.Add("DesignTime");
                ugdCommAlerts.Layouts["DesignTime"].Load(ugdCommAlerts.DisplayLayout, Infragistics.Win.UltraWinGrid.PropertyCategories.All);
            }

            // Activating row 0 and making it the selection pivot lets a later shift-click extend
            // the selection from the first row.
            ugdCommAlerts.Selected.Rows.Clear();

            if (ugdCommAlerts.Rows.Count > 0)
            {
                ugdCommAlerts.Rows[0].Activate();
                ugdCommAlerts.Rows[0].Selected = true;
                Infragistics.Win.ISelectionManager ism = (Infragistics.Win.ISelectionManager)this.ugdCommAlerts;
                ism.SetPivotItem(ugdCommAlerts.Rows[0], false);
            }
        }
        #endregion PopulateCommunityAlertsGrid
        #region ResetView
        /// <summary>
        /// If no DesignTime snapshot exists, this does nothing.
        /// </summary>
        private void ResetView()
        {
            if (ugdCommAlerts.Layouts.Exists("DesignTime"))
            {
                ugdCommAlerts.DisplayLayout.Load(ugdCommAlerts.Layouts["DesignTime"], Infragistics.Win.UltraWinGrid.PropertyCategories.All);
            }
        }
        #endregion ResetView
        #region Grid_ToolClick
        /// <summary>
        /// Handles the tools of the embedded grid toolbar's own manager. Mail Merge is left to that
        /// control, and unknown keys are ignored.
        /// </summary>
        private void ugdt_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Reset View":
                    this.ResetView();
                    break;
                case "Refresh":
                    PopulateCommunityAlertsGrid();
                    break;
                case "Glossary":
                    iCareUtilities.DisplayCommunityAlertsGlossary();
                    break;
                case "Mail Merge":
                    // handled by the toolbar control
                    break;
                default:
                    // default to do nothing
                    break;
            }
        }
        #endregion Grid_ToolClick
        #region Toolbar_ToolClick
        /// <summary>
        /// Handles the form-level toolbar. Update repaints pending areas first, so the form is
        /// drawn before a refresh that may take time.
        /// </summary>
        private void utbmCommAlerts_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            this.Update();

            switch (e.Tool.Key)
            {
                case "Glossary":
                    iCareUtilities.DisplayCommunityAlertsGlossary();
                    break;
                case "Refresh":
                    PopulateCommunityAlertsGrid();
                    break;
                default:
                    break;
            }
        }

        #endregion Toolbar_ToolClick
        #region Grid_Events
        // InitializeLayout
        private void ugdCommAlerts_InitializeLayout(object sender,
            Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // make sure the combined column exists
            if (!e.Layout.Bands[0].Columns.Exists("COMMUNITY_TYPE"))
            {
                // Guards against a layout that lacks the derived column, so the lookups below do
                // not fail.
                e.Layout.Bands[0].Columns.Add("COMMUNITY_TYPE");
            }

            // create and populate the value lists
            if (e.Layout.Bands[0].Columns["COMMUNITY_TYPE"].ValueList == null)
            {
                Infragistics.Win.ValueList dcAdd;
                if (e.Layout.ValueLists.Exists("COMMUNITY_TYPE"))
                {
                    dcAdd = e.Layout.ValueLists["COMMUNITY_TYPE"];
                }
                else
                {
                    dcAdd = e.Layout.ValueLists.Add("COMMUNITY_TYPE");
                    Infragistics.Win.ValueListItem vl;
                    foreach (System.Data.DataRow dr in ds.Tables["CommAlerts"].Rows)
                    {
                        // FindByDataValue skips keys already added. Each combined value gets one
                        // item, whose display text is the alert type.
                        if (dcAdd.FindByDataValue(iCareUtilities.RowToValStr(dr, "COMMUNITY") + "_" + iCareUtilities.RowToValStr(dr, "ALERT_TYPE")) == null)
                        {
                            vl = dcAdd.ValueListItems.Add(iCareUtilities.RowToValStr(dr, "COMMUNITY") + "_" + iCareUtilities.RowToValStr(dr, "ALERT_TYPE"),
                                iCareUtilities.RowToValStr(dr, "ALERT_TYPE"));
                        }
                    }
                }

                // initialize this Grid's Columns ValueList with the Value List
                e.Layout.Bands[0].Columns["COMMUNITY_TYPE"].ValueList = dcAdd;
            }
        }
        // MouseEnterElement
        private void ugdCommAlerts_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            if (!(e.Element is Infragistics.Win.UltraWinGrid.CellUIElement)
                && !(e.Element is Infragistics.Win.UltraWinGrid.MergedCellUIElement))
            {
            }
        }
        // MouseLeaveElement
        private void ugdCommAlerts_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {

            if (!(e.Element is Infragistics.Win.UltraWinGrid.CellUIElement)
                && !(e.Element is Infragistics.Win.UltraWinGrid.MergedCellUIElement))
            {
            }
        }
        // BeforeCellActivate
        private void ugdCommAlerts_BeforeCellActivate(Object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
        {
            // Cancelling activation means no single cell gets focus. Instead the clicked row
            // becomes the only selected row and the pivot for range selection.
            e.Cancel = true;
            ugdCommAlerts.Selected.Rows.Clear();
            e.Cell.Row.Selected = true;
            Infragistics.Win.ISelectionManager ism = (Infragistics.Win.ISelectionManager)this.ugdCommAlerts;
            ism.SetPivotItem(e.Cell.Row, false);
        }
        #endregion Grid_Events
        #region Filtering
        /// <summary>
        /// Fills the custom filter dialog through a shared helper; a null sender is skipped.
        /// </summary>
        private void ugd_BeforeCustomFilterDialog(object sender, Infragistics.Win.UltraWinGrid.BeforeCustomRowFilterDialogEventArgs e)
        {
            // provides a listing of available values for this column
            if (sender != null)
            {
                iCareUtilities.ugd_BeforeCustomFilterDialog_Common((UltraGrid)sender, e);
            }
        }
        #endregion Filtering
    }
}
