namespace GalvoZa.iCare
{
    partial class DChartView
    {
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmTextViewMainMenu;
        private System.Windows.Forms.ImageList imageListTextView;
        private System.Windows.Forms.ContextMenuStrip cmnuRichTextBox;
        private System.Windows.Forms.PageSetupDialog psDialog1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel1_Fill_Panel;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugdGeneric;
        private System.Windows.Forms.ImageList imageGridView;
        private Infragistics.Win.UltraWinChart.UltraChart ucGeneric;
        private System.Windows.Forms.Label lblNoData;
        private System.Windows.Forms.SplitContainer scTop;
        private System.Windows.Forms.SplitContainer scBottom;
        private System.Windows.Forms.Panel pnlChartOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBox uegbChartData;
        private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DChartView_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DChartView_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DChartView_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DChartView_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private System.Windows.Forms.ListBox lbMeasurementType;
        private Infragistics.Win.Misc.UltraLabel ulblMeasurementType;
        private System.Windows.Forms.CheckBox cbZoomScroll;
        private Infragistics.Win.Misc.UltraLabel ulblXaxisDateRange;
        private System.Windows.Forms.ComboBox cboXaxisDateRange;
        private System.Windows.Forms.CheckBox cbTitle;
        private System.Windows.Forms.ComboBox cboChartLegendPosition;
        private System.Windows.Forms.CheckBox cbChartLegend;
        private System.Windows.Forms.ComboBox cboIconType;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private System.Windows.Forms.CheckBox cbLinesVisible;
        private System.Windows.Forms.CheckBox cbZero;
        private System.Windows.Forms.ComboBox cboTimeInterval;
        private Infragistics.Win.Misc.UltraLabel ulblTimeInterval;
        private System.Windows.Forms.CheckBox cbValues;
        private System.Windows.Forms.CheckBox cbGrid;
        private System.Windows.Forms.ComboBox cboChartType;
        private Infragistics.Win.Misc.UltraLabel ulblChartType;
        public Infragistics.Win.Misc.UltraExpandableGroupBox uegbChartOptions;
        private System.Windows.Forms.TrackBar trkbrXAxis;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private System.Windows.Forms.TrackBar trkbrYAxis;
        private ultraGridToolbar ugtbGeneric;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _uegbGrid_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _uegbGrid_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _uegbGrid_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _uegbGrid_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.CheckBox cbSelectedRows;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel uegbGrid;
        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PrintDialog dlgPrint;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmChartMenu;
        private System.Windows.Forms.Panel scBottom_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel2_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel2_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel2_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel2_Toolbars_Dock_Area_Bottom;
        private System.Data.DataTable m_dtFormDef;
        private System.Data.DataTable m_dtFormData;
        private System.Data.DataTable m_dtFormWorkingData;
        private System.Data.DataTable m_dtFormDataInformation;
        private string m_strDefaultTimeInterval;
        private string m_strDefaultMeasurementType;
        private bool m_bRemoveUnderlines;
        private string m_strHeaderText;
        private string m_strFormRPC;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
