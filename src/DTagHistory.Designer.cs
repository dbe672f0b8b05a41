using System;
using System.Data;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    public class DTagHistory : System.Windows.Forms.Form
    {
        #region Variables        
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl utcTagHistory;
        private Infragistics.Win.Misc.UltraButton ubtnOK;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpcTagHistory;
        private System.Windows.Forms.Panel utpcTagHistory_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _utpcTagHistory_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmTagHistory;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _utpcTagHistory_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _utpcTagHistory_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _utpcTagHistory_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Panel DTagHistory_Fill_Panel;        
        private System.Windows.Forms.ComboBox cboDxTag;
        private ultraGridToolbar ugdtHistory;
        private System.Windows.Forms.ImageList imgTagHistory;
        private System.Windows.Forms.CheckBox chkShowDetail;
        private System.Data.DataSet m_dsTagHistory = new System.Data.DataSet();
        private Infragistics.Win.UltraWinGrid.UltraGrid ugdHistory;
        private string m_strDFN;
        #endregion

        #region Properties
        public string DFN
        {
            get { return m_strDFN; }
            set { m_strDFN = value; }
        }

        bool m_bIsLayoutDirty;
        public bool IsLayoutDirty
        {
            get { return m_bIsLayoutDirty; }
            set { m_bIsLayoutDirty = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DTagHistory" /> class.
        /// </summary>
        /// <param name="DFN">The DFN.</param>
        /// <param name="TagIEN">The TagIEN.</param>
        public DTagHistory(string strDFN, string strTagIEN)
        {
            InitializeComponent();

            DFN = strDFN;
            InitializeForm(strDFN, strTagIEN, string.Empty);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DTagHistory" /> class.
        /// </summary>
        /// <param name="DFN">The DFN.</param>
        /// <param name="TagIEN">The TagIEN.</param>
        /// <param name="PatName">Name of the pat.</param>
        public DTagHistory(string strDFN, string strTagIEN, string strPatName)
        {
            InitializeComponent();

            DFN = strDFN;
            InitializeForm(strDFN, strTagIEN, strPatName);
        }

        #region Window Form Designer generated code
        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TAG_NAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("STATUS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COMMENT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OTHER_COMMENT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DATE_LASTUPDATE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UPDATED_BY");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DFN");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PATIENT_NAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HRN");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DOB");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AGE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TAG_IEN");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FACTOR");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PROBVISIT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COMPLIANCE_VALUE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PROB_VISIT_IEN");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VISIT_DATETIME");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TAG_STATUS");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("utbTagActivity");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Type");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("cboType");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool43 = new Infragistics.Win.UltraWinToolbars.LabelTool("Display Factor Details");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("Show Factor Detail");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool3 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugtb");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool3 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool4 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugtb");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset View");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool4 = new Infragistics.Win.UltraWinToolbars.LabelTool("Type");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool12 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("cboType");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool13 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("Show Factor Detail");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool45 = new Infragistics.Win.UltraWinToolbars.LabelTool("Display Factor Details");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DTagHistory));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.utpcTagHistory = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.chkShowDetail = new System.Windows.Forms.CheckBox();
            this.ugdtHistory = new ultraGridToolbar();
            this.ugdHistory = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.utpcTagHistory_Fill_Panel = new System.Windows.Forms.Panel();
            this.cboDxTag = new System.Windows.Forms.ComboBox();
            this._utpcTagHistory_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.utbmTagHistory = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.imgTagHistory = new System.Windows.Forms.ImageList(this.components);
            this._utpcTagHistory_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._utpcTagHistory_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._utpcTagHistory_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.utcTagHistory = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
            this.DTagHistory_Fill_Panel = new System.Windows.Forms.Panel();
            this.utpcTagHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdHistory)).BeginInit();
            this.utpcTagHistory_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utbmTagHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utcTagHistory)).BeginInit();
            this.utcTagHistory.SuspendLayout();
            this.DTagHistory_Fill_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // utpcTagHistory
            // 
            this.utpcTagHistory.Controls.Add(this.chkShowDetail);
            this.utpcTagHistory.Controls.Add(this.ugdtHistory);
            this.utpcTagHistory.Controls.Add(this.utpcTagHistory_Fill_Panel);
            this.utpcTagHistory.Controls.Add(this.cboDxTag);
            this.utpcTagHistory.Controls.Add(this._utpcTagHistory_Toolbars_Dock_Area_Left);
            this.utpcTagHistory.Controls.Add(this._utpcTagHistory_Toolbars_Dock_Area_Right);
            this.utpcTagHistory.Controls.Add(this._utpcTagHistory_Toolbars_Dock_Area_Top);
            this.utpcTagHistory.Controls.Add(this._utpcTagHistory_Toolbars_Dock_Area_Bottom);
            this.utpcTagHistory.Location = new System.Drawing.Point(2, 21);
            this.utpcTagHistory.Name = "utpcTagHistory";
            this.utpcTagHistory.Size = new System.Drawing.Size(725, 336);
            // 
            // chkShowDetail
            // 
            this.chkShowDetail.AutoSize = true;
            this.chkShowDetail.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowDetail.Location = new System.Drawing.Point(-10000, -10000);
            this.chkShowDetail.Name = "chkShowDetail";
            this.chkShowDetail.Size = new System.Drawing.Size(15, 14);
            this.chkShowDetail.TabIndex = 40;
            this.chkShowDetail.UseVisualStyleBackColor = true;
            this.chkShowDetail.CheckedChanged += new System.EventHandler(this.chkShowDetail_CheckedChanged);
            // 
            // ugdtHistory
            // 
            this.ugdtHistory.BackColor = System.Drawing.Color.Transparent;
            this.ugdtHistory.ExcelExportDocumentTitle = "";
            this.ugdtHistory.IsAutoPositioning = true;
            this.ugdtHistory.Location = new System.Drawing.Point(629, -24);
            this.ugdtHistory.Name = "ugdtHistory";
            this.ugdtHistory.PreventHeader = false;
            this.ugdtHistory.Size = new System.Drawing.Size(96, 24);
            this.ugdtHistory.TabIndex = 35;
            this.ugdtHistory.ultraGridBinding = this.ugdHistory;
            this.ugdtHistory.UserInitials = "";
            // 
            // ugdHistory
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdHistory.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.Header.Caption = "Tag Name";
            ultraGridColumn1.Header.VisiblePosition = 17;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            ultraGridColumn1.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
            ultraGridColumn1.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            ultraGridColumn2.Header.Caption = "Status";
            ultraGridColumn2.Header.VisiblePosition = 0;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn2.Width = 77;
            ultraGridColumn3.Header.Caption = "Status Change Reason";
            ultraGridColumn3.Header.VisiblePosition = 5;
            ultraGridColumn3.Width = 144;
            ultraGridColumn4.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn4.Header.Caption = "Status Comment";
            ultraGridColumn4.Header.VisiblePosition = 6;
            ultraGridColumn4.Width = 117;
            ultraGridColumn5.Header.Caption = "Last Updated";
            ultraGridColumn5.Header.VisiblePosition = 3;
            ultraGridColumn5.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            ultraGridColumn5.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
            ultraGridColumn5.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            ultraGridColumn5.Width = 123;
            ultraGridColumn6.Header.Caption = "Updated By";
            ultraGridColumn6.Header.VisiblePosition = 4;
            ultraGridColumn6.Width = 108;
            ultraGridColumn7.Header.VisiblePosition = 7;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn8.Header.VisiblePosition = 8;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn9.Header.VisiblePosition = 9;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn10.Header.VisiblePosition = 10;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn11.Header.VisiblePosition = 11;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn12.Header.Caption = "Tag Name";
            ultraGridColumn12.Header.VisiblePosition = 1;
            ultraGridColumn12.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            ultraGridColumn12.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
            ultraGridColumn12.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.OnlyWhenSorted;
            ultraGridColumn12.Width = 119;
            ultraGridColumn13.Header.Caption = "Factor";
            ultraGridColumn13.Header.VisiblePosition = 12;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn13.Width = 220;
            ultraGridColumn14.Header.Caption = "Item";
            ultraGridColumn14.Header.VisiblePosition = 14;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn15.Header.Caption = "Value";
            ultraGridColumn15.Header.VisiblePosition = 15;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn16.Header.VisiblePosition = 16;
            ultraGridColumn16.Hidden = true;
            appearance16.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance16.FontData.UnderlineAsString = "True";
            ultraGridColumn17.CellAppearance = appearance16;
            ultraGridColumn17.Header.Caption = "Date";
            ultraGridColumn17.Header.VisiblePosition = 13;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn18.Header.Caption = "Status";
            ultraGridColumn18.Header.VisiblePosition = 2;
            ultraGridColumn18.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            ultraGridColumn18.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
            ultraGridColumn18.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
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
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18});
            this.ugdHistory.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugdHistory.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdHistory.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance17.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdHistory.DisplayLayout.GroupByBox.Appearance = appearance17;
            appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdHistory.DisplayLayout.GroupByBox.BandLabelAppearance = appearance18;
            this.ugdHistory.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance19.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance19.BackColor2 = System.Drawing.SystemColors.Control;
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance19.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdHistory.DisplayLayout.GroupByBox.PromptAppearance = appearance19;
            this.ugdHistory.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdHistory.DisplayLayout.MaxRowScrollRegions = 1;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            appearance20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdHistory.DisplayLayout.Override.ActiveCellAppearance = appearance20;
            this.ugdHistory.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.ugdHistory.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.ugdHistory.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ugdHistory.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugdHistory.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdHistory.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            this.ugdHistory.DisplayLayout.Override.CardAreaAppearance = appearance21;
            appearance22.BorderColor = System.Drawing.Color.Silver;
            appearance22.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdHistory.DisplayLayout.Override.CellAppearance = appearance22;
            this.ugdHistory.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugdHistory.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            this.ugdHistory.DisplayLayout.Override.CellPadding = 0;
            appearance23.TextHAlignAsString = "Left";
            appearance23.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdHistory.DisplayLayout.Override.HeaderAppearance = appearance23;
            this.ugdHistory.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdHistory.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.ugdHistory.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            this.ugdHistory.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugdHistory.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            appearance24.BackColor = System.Drawing.SystemColors.Highlight;
            appearance24.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdHistory.DisplayLayout.Override.SelectedRowAppearance = appearance24;
            this.ugdHistory.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdHistory.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
            this.ugdHistory.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdHistory.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdHistory.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ugdHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugdHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugdHistory.Location = new System.Drawing.Point(0, 0);
            this.ugdHistory.Name = "ugdHistory";
            this.ugdHistory.Size = new System.Drawing.Size(725, 296);
            this.ugdHistory.TabIndex = 33;
            this.ugdHistory.Text = "ultraGrid1";
            this.ugdHistory.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugdHistory_InitializeLayout);
            this.ugdHistory.AfterColPosChanged += new Infragistics.Win.UltraWinGrid.AfterColPosChangedEventHandler(this.ugdHistory_AfterColPosChanged);
            this.ugdHistory.AfterRowFilterChanged += new Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventHandler(this.ugdHistory_AfterRowFilterChanged);
            this.ugdHistory.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugdHistory_InitializeRow);
            this.ugdHistory.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.ugdHistory_AfterSortChange);
            this.ugdHistory.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ugdHistory_DoubleClickRow);
            // 
            // utpcTagHistory_Fill_Panel
            // 
            this.utpcTagHistory_Fill_Panel.Controls.Add(this.ugdHistory);
            this.utpcTagHistory_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.utpcTagHistory_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utpcTagHistory_Fill_Panel.Location = new System.Drawing.Point(0, 40);
            this.utpcTagHistory_Fill_Panel.Name = "utpcTagHistory_Fill_Panel";
            this.utpcTagHistory_Fill_Panel.Size = new System.Drawing.Size(725, 296);
            this.utpcTagHistory_Fill_Panel.TabIndex = 0;
            // 
            // cboDxTag
            // 
            this.cboDxTag.FormattingEnabled = true;
            this.cboDxTag.Location = new System.Drawing.Point(114, 15);
            this.cboDxTag.Name = "cboDxTag";
            this.cboDxTag.Size = new System.Drawing.Size(180, 21);
            this.cboDxTag.TabIndex = 34;
            this.cboDxTag.SelectedIndexChanged += new System.EventHandler(this.cboDxTag_SelectedIndexChanged);
            // 
            // _utpcTagHistory_Toolbars_Dock_Area_Left
            // 
            this._utpcTagHistory_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._utpcTagHistory_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._utpcTagHistory_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._utpcTagHistory_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._utpcTagHistory_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 40);
            this._utpcTagHistory_Toolbars_Dock_Area_Left.Name = "_utpcTagHistory_Toolbars_Dock_Area_Left";
            this._utpcTagHistory_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 296);
            this._utpcTagHistory_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmTagHistory;
            // 
            // utbmTagHistory
            // 
            this.utbmTagHistory.DesignerFlags = 1;
            this.utbmTagHistory.DockWithinContainer = this.utpcTagHistory;
            this.utbmTagHistory.ImageListSmall = this.imgTagHistory;
            this.utbmTagHistory.ImageTransparentColor = System.Drawing.Color.Black;
            this.utbmTagHistory.LockToolbars = true;
            this.utbmTagHistory.MdiMergeable = false;
            this.utbmTagHistory.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.utbmTagHistory.ShowFullMenusDelay = 500;
            this.utbmTagHistory.ShowQuickCustomizeButton = false;
            this.utbmTagHistory.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 0;
            ultraToolbar2.FloatingLocation = new System.Drawing.Point(295, 174);
            ultraToolbar2.FloatingSize = new System.Drawing.Size(643, 38);
            controlContainerTool1.ControlName = "cboDxTag";
            controlContainerTool1.InstanceProps.Width = 180;
            labelTool43.InstanceProps.Width = 160;
            controlContainerTool2.ControlName = "chkShowDetail";
            controlContainerTool3.ControlName = "ugdtHistory";
            controlContainerTool3.InstanceProps.Width = 96;
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool1,
            controlContainerTool1,
            labelTool43,
            controlContainerTool2,
            labelTool2,
            controlContainerTool3});
            ultraToolbar2.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
            ultraToolbar2.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar2.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
            ultraToolbar2.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            ultraToolbar2.Text = "utbTagActivity";
            this.utbmTagHistory.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar2});
            this.utbmTagHistory.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utbmTagHistory.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            labelTool3.SharedProps.Spring = true;
            controlContainerTool4.ControlName = "ugdtHistory";
            controlContainerTool4.SharedProps.Width = 96;
            appearance26.Image = "Edit_UndoHS.bmp";
            buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance26;
            buttonTool1.SharedProps.Caption = "Reset View";
            appearance27.FontData.BoldAsString = "True";
            labelTool4.SharedProps.AppearancesSmall.Appearance = appearance27;
            labelTool4.SharedProps.Caption = "Tag:";
            controlContainerTool12.ControlName = "cboDxTag";
            controlContainerTool12.SharedProps.Width = 180;
            controlContainerTool13.ControlName = "chkShowDetail";
            appearance28.FontData.BoldAsString = "True";
            controlContainerTool13.SharedProps.AppearancesSmall.Appearance = appearance28;
            controlContainerTool13.SharedProps.Width = 143;
            appearance29.FontData.BoldAsString = "True";
            labelTool45.SharedProps.AppearancesSmall.Appearance = appearance29;
            labelTool45.SharedProps.Caption = "Display Factor Details";
            this.utbmTagHistory.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool3,
            controlContainerTool4,
            buttonTool1,
            labelTool4,
            controlContainerTool12,
            controlContainerTool13,
            labelTool45});
            this.utbmTagHistory.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmTagHistory_ToolClick);
            // 
            // imgTagHistory
            // 
            this.imgTagHistory.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTagHistory.ImageStream")));
            this.imgTagHistory.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTagHistory.Images.SetKeyName(0, "Edit_UndoHS.bmp");
            // 
            // _utpcTagHistory_Toolbars_Dock_Area_Right
            // 
            this._utpcTagHistory_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._utpcTagHistory_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._utpcTagHistory_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._utpcTagHistory_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._utpcTagHistory_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(725, 40);
            this._utpcTagHistory_Toolbars_Dock_Area_Right.Name = "_utpcTagHistory_Toolbars_Dock_Area_Right";
            this._utpcTagHistory_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 296);
            this._utpcTagHistory_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmTagHistory;
            // 
            // _utpcTagHistory_Toolbars_Dock_Area_Top
            // 
            this._utpcTagHistory_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._utpcTagHistory_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._utpcTagHistory_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._utpcTagHistory_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._utpcTagHistory_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._utpcTagHistory_Toolbars_Dock_Area_Top.Name = "_utpcTagHistory_Toolbars_Dock_Area_Top";
            this._utpcTagHistory_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(725, 40);
            this._utpcTagHistory_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmTagHistory;
            // 
            // _utpcTagHistory_Toolbars_Dock_Area_Bottom
            // 
            this._utpcTagHistory_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._utpcTagHistory_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._utpcTagHistory_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._utpcTagHistory_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._utpcTagHistory_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 336);
            this._utpcTagHistory_Toolbars_Dock_Area_Bottom.Name = "_utpcTagHistory_Toolbars_Dock_Area_Bottom";
            this._utpcTagHistory_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(725, 0);
            this._utpcTagHistory_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmTagHistory;
            // 
            // utcTagHistory
            // 
            this.utcTagHistory.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utcTagHistory.Controls.Add(this.utpcTagHistory);
            this.utcTagHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utcTagHistory.Location = new System.Drawing.Point(0, 0);
            this.utcTagHistory.Name = "utcTagHistory";
            this.utcTagHistory.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.utcTagHistory.ShowTabListButton = Infragistics.Win.DefaultableBoolean.False;
            this.utcTagHistory.Size = new System.Drawing.Size(729, 359);
            this.utcTagHistory.TabIndex = 10;
            ultraTab1.Key = "History";
            ultraTab1.TabPage = this.utpcTagHistory;
            ultraTab1.Text = "Activity";
            this.utcTagHistory.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            this.utcTagHistory.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(725, 336);
            // 
            // ubtnOK
            // 
            this.ubtnOK.AccessibleDescription = "OK button to save changes to user preferences and close the window";
            this.ubtnOK.AccessibleName = "OK button";
            this.ubtnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ubtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ubtnOK.Location = new System.Drawing.Point(462, 325);
            this.ubtnOK.Name = "ubtnOK";
            this.ubtnOK.Size = new System.Drawing.Size(80, 26);
            this.ubtnOK.TabIndex = 12;
            this.ubtnOK.Text = "OK";
            // 
            // DTagHistory_Fill_Panel
            // 
            this.DTagHistory_Fill_Panel.Controls.Add(this.utcTagHistory);
            this.DTagHistory_Fill_Panel.Controls.Add(this.ubtnOK);
            this.DTagHistory_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.DTagHistory_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DTagHistory_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.DTagHistory_Fill_Panel.Name = "DTagHistory_Fill_Panel";
            this.DTagHistory_Fill_Panel.Size = new System.Drawing.Size(729, 359);
            this.DTagHistory_Fill_Panel.TabIndex = 0;
            // 
            // DTagHistory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(729, 359);
            this.Controls.Add(this.DTagHistory_Fill_Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MinimizeBox = false;
            this.Name = "DTagHistory";
            this.Text = "Diagnostic Tag Activity";
            this.utpcTagHistory.ResumeLayout(false);
            this.utpcTagHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdHistory)).EndInit();
            this.utpcTagHistory_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utbmTagHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utcTagHistory)).EndInit();
            this.utcTagHistory.ResumeLayout(false);
            this.DTagHistory_Fill_Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:System.Windows.Forms.Form" /> is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (m_dsTagHistory != null) m_dsTagHistory.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes the form.
        /// </summary>
        /// <param name="DFN">The DFN.</param>
        /// <param name="TagIEN">The TagIEN.</param>
        /// <param name="PatName">Name of the pat.</param>
        public void InitializeForm(string strDFN, string strTagIEN, string strPatName)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Set the window title  
                string strText = "RPMS iCare - Diagnostic Tag Activity - " + strPatName;
                this.Text = strText;
                                
                // Populate/Format the Main Grid
                PopulateGrid(strDFN);
                SetGridLayoutFormat();

                // Set Up Printing
                string strUserName = iCareDocumentManager.Current.ConnectInfo.UserName;
                string[] strTokens = strUserName.Split(',');
                string strUserNameL = strTokens[0].Substring(0, 1);
                string strUserNameF = strTokens[1].Substring(0, 1);
                string strPrintHeader = "CONFIDENTIAL PATIENT INFORMATION - [" +
                                        iCareUtilities.GetServerDateTime().ToString(iCareUtilities.DateConfDispFormat()) +
                                        "] - [" + strUserNameF + strUserNameL + "]";
                ugdtHistory.MoveToDefaultPos();
                this.ugdtHistory.PrintDocument.Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                this.ugdtHistory.PrintDocument.Header.Appearance.FontData.SizeInPoints = 14;
                this.ugdtHistory.PrintDocument.FitWidthToPages = 0;
                this.ugdtHistory.PrintDocument.ColumnClipMode = Infragistics.Win.UltraWinGrid.ColumnClipMode.Default;
                this.ugdtHistory.PrintDocument.Header.TextCenter = strPrintHeader + "\n" +
                                                                   "Diagnostic Tag Activity Report for " + strPatName + "\n" + "\n";
                this.ugdtHistory.PrintDocument.DefaultPageSettings.Landscape = true;
                this.ugdtHistory.PrintPreview.PreviewSettings.ZoomMode = Infragistics.Win.Printing.ZoomMode.PageWidth;

                // Format the Toolbar buttons               
                ugdtHistory.UserInitials = strUserNameF + strUserNameL;
                ugdtHistory.ExcelExportDocumentTitle = "Diagnostic Tag Activity Report for " + strPatName;
                ((Infragistics.Win.UltraWinToolbars.ButtonTool)ugdtHistory.ultraToolbarManager.Tools["Glossary"]).SharedProps.Enabled = true;
                ((Infragistics.Win.UltraWinToolbars.ButtonTool)ugdtHistory.ultraToolbarManager.Tools["Glossary"]).SharedProps.Visible = true;
                this.ugdtHistory.Width += 23;
                ((Infragistics.Win.UltraWinToolbars.ButtonTool)ugdtHistory.ultraToolbarManager.Tools["Reset View"]).SharedProps.Enabled = true;
                ((Infragistics.Win.UltraWinToolbars.ButtonTool)ugdtHistory.ultraToolbarManager.Tools["Reset View"]).SharedProps.Visible = true;
                this.ugdtHistory.Width += 23;
                ((Infragistics.Win.UltraWinToolbars.ButtonTool)ugdtHistory.ultraToolbarManager.Tools["Refresh"]).SharedProps.Enabled = true;
                ((Infragistics.Win.UltraWinToolbars.ButtonTool)ugdtHistory.ultraToolbarManager.Tools["Refresh"]).SharedProps.Visible = true;
                this.ugdtHistory.Width += 23;
                this.ugdtHistory.ultraToolbarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ugdt_ToolClick);
                                
                // Initialize Combo box.
                DataTable tempDxCats = iCareUtilities.RPMSGetGlobalTable("DxCats", false).Copy();
                DataRow newDxCatsRow = tempDxCats.NewRow();

                newDxCatsRow["IEN"] = 0;
                newDxCatsRow["Column1"] = "All";
                tempDxCats.Rows.Add(newDxCatsRow);
                tempDxCats.AcceptChanges();
                tempDxCats.DefaultView.Sort = "Column1";

                this.cboDxTag.ValueMember = "IEN";
                this.cboDxTag.DisplayMember = "Column1";
                this.cboDxTag.DataSource = tempDxCats;

                string strPreferred = string.Empty;               

                // Process tag ien
                if (strTagIEN.Length == 0) strTagIEN = "0";

                for (int i = 0; i < cboDxTag.Items.Count; i++)
                {
                    DataRowView drvcbo = (DataRowView)cboDxTag.Items[i];

                    if (drvcbo["IEN"].ToString() == strTagIEN)
                    {
                        this.cboDxTag.SelectedIndex = i;
                        break;
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Populates the grid.
        /// </summary>
        /// <param name="DFN">The DFN.</param>
        private void PopulateGrid(string strDFN)
        {
            bool tempShowDetail = this.chkShowDetail.Checked;
            string strDataSetDesc = "TagHistory";
            string strLogicCall = "BQI GET DX CAT HISTORY^";

            if (tempShowDetail)
            {
                strLogicCall = "BQI GET DX CAT HIS DETAIL^";
            }

            if (this.ugdHistory.DataSource == null || this.ugdHistory.Tag != null)
            {
                DataTable tempDs;
                DataColumn newDColumn;

                if (this.ugdHistory.Tag != null)
                {
                    strLogicCall += DFN;
                    tempDs = iCareDocumentManager.Current.RPMSDataTable(strLogicCall, strDataSetDesc);

                    //add tag status column for grouping and sorting
                    newDColumn = tempDs.Columns.Add("TAG_STATUS");
                    foreach (DataRow dr in tempDs.Rows)
                    {
                        dr["TAG_STATUS"] = iCareUtilities.RowToValStr(dr, "TAG_IEN") + "_" + iCareUtilities.RowToValStr(dr, "STATUS");
                    }

                    if (!tempShowDetail)
                    {
                        tempDs.Columns.Add("FACTOR", System.Type.GetType("System.String"));
                        tempDs.Columns.Add("PROBVISIT", System.Type.GetType("System.String"));
                        tempDs.Columns.Add("PROB_VISIT_IEN", System.Type.GetType("System.String"));
                        tempDs.Columns.Add("COMPLIANCE_VALUE", System.Type.GetType("System.String"));
                        tempDs.Columns.Add("VISIT_DATETIME", System.Type.GetType("System.DateTime"));
                    }

                    tempDs.AcceptChanges();

                    if (this.m_dsTagHistory.Tables.IndexOf(strDataSetDesc) != -1)
                    {
                        this.m_dsTagHistory.Tables[strDataSetDesc].Clear();
                        foreach (DataRow dr in tempDs.Rows)
                        {
                            this.m_dsTagHistory.Tables[strDataSetDesc].ImportRow(dr);
                        }
                        this.m_dsTagHistory.Tables[strDataSetDesc].AcceptChanges();
                    }
                    else
                    {
                        m_dsTagHistory.Tables.Add(tempDs.Copy());
                    }
                }
                else
                {
                    if (m_dsTagHistory.Tables.IndexOf(strDataSetDesc) == -1)
                    {
                        strLogicCall += DFN;
                        tempDs = iCareDocumentManager.Current.RPMSDataTable(strLogicCall, strDataSetDesc);

                        //add tag status column for grouping and sorting
                        newDColumn = tempDs.Columns.Add("TAG_STATUS");
                        foreach (DataRow dr in tempDs.Rows)
                        {
                            dr["TAG_STATUS"] = iCareUtilities.RowToValStr(dr, "TAG_IEN") + "_" + iCareUtilities.RowToValStr(dr, "STATUS");
                        }

                        if (!tempShowDetail)
                        {
                            tempDs.Columns.Add("FACTOR", System.Type.GetType("System.String"));
                            tempDs.Columns.Add("PROBVISIT", System.Type.GetType("System.String"));
                            tempDs.Columns.Add("PROB_VISIT_IEN", System.Type.GetType("System.String"));
                            tempDs.Columns.Add("COMPLIANCE_VALUE", System.Type.GetType("System.String"));
                            tempDs.Columns.Add("VISIT_DATETIME", System.Type.GetType("System.DateTime"));
                        }

                        tempDs.AcceptChanges();
                        this.m_dsTagHistory.Tables.Add(tempDs.Copy());
                    }
                }

                // Adjust Column Visibility
                if (this.ugdHistory.DisplayLayout.Bands[0].Columns.IndexOf("FACTOR") != -1)
                    this.ugdHistory.DisplayLayout.Bands[0].Columns["FACTOR"].Hidden = !tempShowDetail;
                if (this.ugdHistory.DisplayLayout.Bands[0].Columns.IndexOf("PROBVISIT") != -1)
                    this.ugdHistory.DisplayLayout.Bands[0].Columns["PROBVISIT"].Hidden = !tempShowDetail;
                if (this.ugdHistory.DisplayLayout.Bands[0].Columns.IndexOf("COMPLIANCE_VALUE") != -1)
                    this.ugdHistory.DisplayLayout.Bands[0].Columns["COMPLIANCE_VALUE"].Hidden = !tempShowDetail;
                if (this.ugdHistory.DisplayLayout.Bands[0].Columns.IndexOf("VISIT_DATETIME") != -1)
                    this.ugdHistory.DisplayLayout.Bands[0].Columns["VISIT_DATETIME"].Hidden = !tempShowDetail;

                this.ugdHistory.DataSource = this.m_dsTagHistory.Tables[strDataSetDesc].DefaultView;
                this.ugdHistory.Tag = null;
            }
        }

        /// <summary>
        /// Sets the grid layout format.
        /// </summary>
        private void SetGridLayoutFormat()
        {
            iCareUtilities.SetUGDisplayFormats(this.ugdHistory);

            this.ugdHistory.Rows.Band.Columns["DATE_LASTUPDATE"].Format = iCareUtilities.DateTimeDispFormat();
            this.ugdHistory.Selected.Rows.Clear();
           
            if (this.ugdHistory.Rows.Count > 0)
            {
                this.ugdHistory.Rows[0].Activate();
                this.ugdHistory.Rows[0].Selected = true;
                this.ugdHistory.SetPivotItem(this.ugdHistory.Rows[0], false);
            }

            // Set up default sort and grouping           
            this.ugdHistory.DisplayLayout.Bands[0].ResetSortedColumns();
            this.ugdHistory.DisplayLayout.Bands[0].SortedColumns.Add("TAG_IEN", false, true);
            this.ugdHistory.DisplayLayout.Bands[0].SortedColumns.Add("DATE_LASTUPDATE", true, false);            
            iCareUtilities.SetUGGroupByFormat(this.ugdHistory);

            Infragistics.Win.UltraWinGrid.UltraGridColumn gGroupHistory;
            gGroupHistory = this.ugdHistory.Rows.Band.Columns["TAG_STATUS"];
            gGroupHistory.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            gGroupHistory.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameText;
            gGroupHistory.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            
            if (!(this.ugdHistory.Layouts.Exists("DesignTime")))
            {
                this.ugdHistory.Layouts.Add("DesignTime");
                this.ugdHistory.Layouts["DesignTime"].Load(this.ugdHistory.DisplayLayout, Infragistics.Win.UltraWinGrid.PropertyCategories.All);
            }
            
            this.IsLayoutDirty = false;
        }

        /// <summary>
        /// Views the selected diagnosis categories detail.
        /// </summary>
        private void ViewSelectedDiagnosisCategoriesDetail()
        {
            try
            {
                if (this.ugdHistory.Selected.Rows.Count != 1)
                {
                    if (this.ugdHistory.Selected.Rows.Count == 0)
                    {
                        MessageBox.Show(this, "No visit or problem detail was selected for display", "RPMS iCare");
                    }
                    else
                    {
                        MessageBox.Show(this, "Please only select one visit or problem at a time for display.", "RPMS iCare");
                    }
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                string strHeadingID = iCareUtilities.UGCToStr(this.ugdHistory.Selected.Rows[0], "PROB_VISIT_IEN");
                string strLogicCall = "";
                string strData = "";
                DataTable tableData;
                string strResultText = "";

                if (strHeadingID != string.Empty)
                {
                    if (strHeadingID.StartsWith("V"))
                    {
                        strHeadingID = strHeadingID.Substring(1, strHeadingID.Length - 1);
                        strLogicCall = "BQI GET VISIT RECORD^" + strHeadingID;
                        tableData = iCareDocumentManager.Current.RPMSDataTable(strLogicCall, "tmp_Item");
                        strData = iCareUtilities.RowToValStr(tableData.Rows[0], "REPORT_TEXT");
                        strResultText = this.Text + " - Visit Detail";
                    }
                    else if (strHeadingID.StartsWith("P"))
                    {
                        strHeadingID = strHeadingID.Substring(1, strHeadingID.Length - 1);
                        strLogicCall = "BQI PATIENT PROBLEM LIST^^^" + strHeadingID;
                        tableData = iCareDocumentManager.Current.RPMSDataTable(strLogicCall, "tmp_Item");
                        DataRow dr = tableData.Rows[0];
                        string strData1 = string.Empty;
                        string strData2 = string.Empty;
                        strData += "\n" + "Problem IEN:".PadRight(24) + strHeadingID;
                        strData += "\n\n=============== Problem Detail ===============\n";

                        foreach (DataColumn tempD in tableData.Columns)
                        {
                            if (tempD.ColumnName == "PROB_DT" || tempD.ColumnName == "DT_UPDATED")
                            {
                                strData1 = ((DateTime)dr[tempD.ColumnName]).ToString(iCareUtilities.DateDispFormat());
                            }
                            else if (tempD.ColumnName == "PROB_ONSET")
                            {
                                strData1 = iCareUtilities.RowToValStr(dr, tempD.ColumnName.ToString());
                                char[] tokenChar = { '/' };
                                string[] sTokens = strData1.Split(tokenChar);
                                if (sTokens.GetLength(0) == 3)
                                {
                                    strData1 = ((DateTime)dr[tempD.ColumnName.ToString()]).ToString(iCareUtilities.DateDispFormat());
                                }
                                else if (sTokens.GetLength(0) == 2)
                                {
                                    string tempDate = sTokens[0] + "/01/" + sTokens[1];
                                    DateTime tDT = Convert.ToDateTime(tempDate);
                                    strData1 = tDT.ToString(iCareUtilities.DateDispFormat());
                                    strData1 = strData1.Substring(0, 3) + ", " + sTokens[1];
                                }
                            }
                            else if (tempD.ColumnName == "PROB_NOTES")
                            {
                                strData1 = "\n" + iCareUtilities.RowToValStr(dr, tempD.ColumnName.ToString());
                            }
                            else
                            {
                                strData1 = iCareUtilities.RowToValStr(dr, tempD.ColumnName.ToString());
                            }

                            strData2 = iCareUtilities.ProblemCodetoDisplayName("Problem List", tempD.ColumnName.ToString()) + ":";
                            strData += "\n" + strData2.PadRight(24) + strData1;
                        }
                        strResultText = this.Text + " - Problem Detail";
                    }
                }
                else
                {
                    MessageBox.Show(this, "There is no visit or problem to display for this item.", "RPMS iCare");
                    return;
                }

                DTextView frm = new DTextView(strResultText, strData, false);
                frm.ShowDialog(this);
            }
            finally { Cursor.Current = Cursors.Default; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles the InitializeLayout event of the ugdHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs" /> instance containing the event data.</param>
        private void ugdHistory_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            if (e.Layout.Bands[0].Columns.Exists("STATUS"))
            {
                if (e.Layout.Bands[0].Columns["STATUS"].ValueList == null)
                {
                    Infragistics.Win.ValueList tempValueList;
                    Infragistics.Win.ValueListItem newValueItem;
                    DataTable tempDataTable;

                    if (e.Layout.ValueLists.Exists("STATUS"))
                    {
                        tempValueList = e.Layout.ValueLists["STATUS"];
                    }
                    else
                    {
                        tempValueList = e.Layout.ValueLists.Add("STATUS");
                        tempDataTable = iCareUtilities.RPMSGetGlobalTable("TagStatuses", false);
                        foreach (DataRow r in tempDataTable.Rows)
                        {
                            newValueItem = tempValueList.ValueListItems.Add(iCareUtilities.RowToValStr(r, "CODE"), iCareUtilities.RowToValStr(r, "Column1"));
                        }
                    }
                    e.Layout.Bands[0].Columns["STATUS"].ValueList = tempValueList;
                }
            }

            if (e.Layout.Bands[0].Columns.Exists("TAG_IEN"))
            {
                if (e.Layout.Bands[0].Columns["TAG_IEN"].ValueList == null)
                {
                    Infragistics.Win.ValueList tempValueList;
                    Infragistics.Win.ValueListItem newValueItem;
                    DataTable tempDataTable;

                    if (e.Layout.ValueLists.Exists("TAG_IEN"))
                    {
                        tempValueList = e.Layout.ValueLists["TAG_IEN"];
                    }
                    else
                    {
                        tempValueList = e.Layout.ValueLists.Add("TAG_IEN");
                        tempDataTable = iCareUtilities.RPMSGetGlobalTable("DxCats", false);
                        foreach (DataRow r in tempDataTable.Rows)
                        {
                            newValueItem = tempValueList.ValueListItems.Add(iCareUtilities.RowToValStr(r, "IEN"), iCareUtilities.RowToValStr(r, "Column1"));
                        }
                    }
                    e.Layout.Bands[0].Columns["TAG_IEN"].ValueList = tempValueList;
                }
            }

            if (e.Layout.Bands[0].Columns.Exists("TAG_STATUS"))
            {
                if (e.Layout.Bands[0].Columns["TAG_STATUS"].ValueList == null)
                {
                    Infragistics.Win.ValueList tempValueList;

                    if (e.Layout.ValueLists.Exists("TAG_STATUS"))
                    {
                        tempValueList = e.Layout.ValueLists["TAG_STATUS"];
                    }
                    else
                    {
                        tempValueList = e.Layout.ValueLists.Add("TAG_STATUS");

                        foreach (Infragistics.Win.ValueListItem tempValueList1 in e.Layout.ValueLists["TAG_IEN"].ValueListItems)
                        {
                            string tagIEN = tempValueList1.DataValue.ToString();

                            foreach (Infragistics.Win.ValueListItem tempValueList2 in e.Layout.ValueLists["STATUS"].ValueListItems)
                            {
                                string stat = tempValueList2.DataValue.ToString();
                                string strDisplay = tempValueList2.DisplayText.ToString();
                                Infragistics.Win.ValueListItem newValueItem = tempValueList.ValueListItems.Add(tagIEN + "_" + stat, strDisplay);
                            }
                        }
                    }
                    e.Layout.Bands[0].Columns["TAG_STATUS"].ValueList = tempValueList;
                }
            }

            if (e.Layout.Bands[0].Columns.Exists("COMMENT"))
            {
                if (e.Layout.Bands[0].Columns["COMMENT"].ValueList == null)
                {
                    Infragistics.Win.ValueList tempValueList;
                    Infragistics.Win.ValueListItem newValueItem;
                    DataTable tempDataTable;

                    if (e.Layout.ValueLists.Exists("COMMENT"))
                    {
                        tempValueList = e.Layout.ValueLists["COMMENT"];
                    }
                    else
                    {
                        tempValueList = e.Layout.ValueLists.Add("COMMENT");
                        tempDataTable = iCareUtilities.RPMSGetGlobalTable("TagComments", false);
                        foreach (DataRow r in tempDataTable.Rows)
                        {
                            newValueItem = tempValueList.ValueListItems.Add(iCareUtilities.RowToValStr(r, "IEN"), iCareUtilities.RowToValStr(r, "Column1"));
                        }
                    }
                    e.Layout.Bands[0].Columns["COMMENT"].ValueList = tempValueList;
                }
            }

            if (this.ugdHistory.Layouts.Exists("DesignTime")) this.ugdHistory.Layouts.Remove(this.ugdHistory.Layouts["DesignTime"]);
            this.ugdHistory.Layouts.Add("DesignTime");
            this.ugdHistory.Layouts["DesignTime"].Load(this.ugdHistory.DisplayLayout, Infragistics.Win.UltraWinGrid.PropertyCategories.All);
        }        

        /// <summary>
        /// Handles the InitializeRow event of the ugdHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.InitializeRowEventArgs" /> instance containing the event data.</param>
        private void ugdHistory_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (!e.ReInitialize)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridCell rowCell in e.Row.Cells)
                {
                    if (rowCell.Column.Hidden == false)
                        rowCell.Column.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows, true);
                }
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cboDxTag control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void cboDxTag_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strDXIEN = this.cboDxTag.SelectedValue.ToString();
            switch (strDXIEN)
            {
                case "0":
                    this.m_dsTagHistory.Tables["TagHistory"].DefaultView.RowFilter = "";
                    break;
                default:
                    this.m_dsTagHistory.Tables["TagHistory"].DefaultView.RowFilter = "TAG_IEN = '" + strDXIEN + "'";
                    break;
            }

            ugdHistory.Update();
            this.ugdHistory.Selected.Rows.Clear();

            if (this.ugdHistory.Rows.Count > 0)
            {
                this.ugdHistory.ActiveRow = null;
                this.ugdHistory.Rows[0].Activated = true;
                this.ugdHistory.Rows[0].Selected = true;
                this.ugdHistory.SetPivotItem(this.ugdHistory.Rows[0], false);
            }

            SetGridLayoutFormat();
        }

        /// <summary>
        /// Handles the ToolClick event of the utbmTagHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinToolbars.ToolClickEventArgs" /> instance containing the event data.</param>
        private void utbmTagHistory_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            string tempKey = e.Tool.Key;
            switch (tempKey)
            {
                case "Reset View":
                    this.chkShowDetail.Checked = false;
                    if (ugdHistory.Layouts.Exists("DesignTime"))
                    {
                        this.ugdHistory.DisplayLayout.Load(this.ugdHistory.Layouts["DesignTime"], Infragistics.Win.UltraWinGrid.PropertyCategories.All);
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridRow rowA in this.ugdHistory.Rows)
                        {
                            // apply autosize to all cells of all rows.
                            foreach (Infragistics.Win.UltraWinGrid.UltraGridCell rowCell in rowA.Cells)
                            {
                                if (rowCell.Column.Hidden == false)
                                    rowCell.Column.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows, true);
                            }
                        }
                    }
                    SetGridLayoutFormat();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the DoubleClickRow event of the ugdHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs" /> instance containing the event data.</param>
        private void ugdHistory_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            if (this.chkShowDetail.Checked) ViewSelectedDiagnosisCategoriesDetail();
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkShowDetail control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void chkShowDetail_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            ugdHistory.Tag = "Refresh";
            PopulateGrid(DFN);
            SetGridLayoutFormat();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Handles the ToolClick event of the ugdt control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinToolbars.ToolClickEventArgs" /> instance containing the event data.</param>
        private void ugdt_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            string tempKey = e.Tool.Key;
            switch (tempKey)
            {
                case "Reset View":
                    this.chkShowDetail.Checked = false;
                    if (ugdHistory.Layouts.Exists("DesignTime"))
                    {
                        this.ugdHistory.DisplayLayout.Load(this.ugdHistory.Layouts["DesignTime"], Infragistics.Win.UltraWinGrid.PropertyCategories.All);
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridRow rowA in this.ugdHistory.Rows)
                        {
                            // apply autosize to all cells of all rows.
                            foreach (Infragistics.Win.UltraWinGrid.UltraGridCell rowCell in rowA.Cells)
                            {
                                if (rowCell.Column.Hidden == false)
                                    rowCell.Column.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows, true);
                            }
                        }
                    }
                    SetGridLayoutFormat();
                    break;
                case "Refresh":
                    ugdHistory.Tag = "Refresh";
                    PopulateGrid(DFN);
                    SetGridLayoutFormat();
                    break;
                case "Glossary":
                    iCareUtilities.DisplayDxTagHelp();
                    break;
                case "Mail Merge":
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the AfterColPosChanged event of the ugdHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.AfterColPosChangedEventArgs" /> instance containing the event data.</param>
        private void ugdHistory_AfterColPosChanged(object sender, Infragistics.Win.UltraWinGrid.AfterColPosChangedEventArgs e)
        {
            MarkLayoutDirty();
        }

        private void MarkLayoutDirty()
        {
            this.IsLayoutDirty = true;

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow tempRow in this.ugdHistory.Rows)
            {
                tempRow.Appearance.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// Handles the AfterRowFilterChanged event of the ugdHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs" /> instance containing the event data.</param>
        private void ugdHistory_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
        {
            MarkLayoutDirty();
        }

        /// <summary>
        /// Handles the AfterSortChange event of the ugdHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.BandEventArgs" /> instance containing the event data.</param>
        private void ugdHistory_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e)
        {
            MarkLayoutDirty();
        }
        #endregion
    }

}
