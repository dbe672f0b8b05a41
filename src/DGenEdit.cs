/*
 * Declares the fields of a Windows Forms user control that pairs an Infragistics grid with an edit
 * group holding Apply, Apply and Add and Cancel buttons, plus a pending group, two sets of toolbar
 * dock areas and error and info providers. It also holds a PtDocument, an iCareDocumentManager,
 * two DataTables, a DMsgBox and an edit mode. Dispose frees the designer component container and
 * then the base control.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.UltraChart.Shared.Serialization;

namespace GalvoZa.iCare
{
    public partial class DGenEdit : System.Windows.Forms.UserControl
    {
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmGenEdit;
        private System.Windows.Forms.Panel pnlPCCData;
        private ultraGridToolbar ugdtGenEdit;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugdGenEdit;
        private System.Windows.Forms.SplitContainer scGenEdit;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmMain;
        /// <summary>
        /// One dock area per edge (left, right, top and bottom) frames the main toolbars.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DPCCEdit_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DPCCEdit_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DPCCEdit_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DPCCEdit_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ToolTip ttGenEdit;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Also an ErrorProvider, kept separate from errorProvider1 so the two sets of icons can be
        /// shown and cleared apart.
        /// </summary>
        private System.Windows.Forms.ErrorProvider infoProvider1;
        /// <summary>
        /// Public, like bsGenEdit, so code outside the control can reach it directly.
        /// </summary>
        public System.Windows.Forms.ErrorProvider errorProvider1;
        private Infragistics.Win.Misc.UltraGroupBox ugbPending;
        private System.Windows.Forms.Panel pnlPending;
        /// <summary>
        /// A second set of four dock areas, this one for toolbars inside pnlPending.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pnlPending_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pnlPending_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pnlPending_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pnlPending_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraGroupBox ugbEdit;
        private System.Windows.Forms.Panel pnlSpacer;
        private DBLayoutPanel tblpGenEditPanel;
        private System.Windows.Forms.Panel pnlButtons;
        private Infragistics.Win.Misc.UltraButton ubtnApplyAndAdd;
        private Infragistics.Win.Misc.UltraButton ubtnApply;
        private System.Windows.Forms.Label lblBlank2;
        private System.Windows.Forms.Label lblBlank1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.BindingSource bsGenEdit;
        private Infragistics.Win.Misc.UltraButton ubtnCancel;

        // --------------------------------------------------------
        // define events here, so we can run them
        public event CancelEventHandler genEditCancelButtonClicked;

        /// <summary>
        /// These fields have no initializer, so they stay null until assigned.
        /// </summary>
        private PtDocument m_PtDocument;
        private iCareDocumentManager m_DocManager;
        private System.Data.DataTable m_dtFormDef;
        private System.Data.DataTable m_dtFormData;

        DMsgBox dmb;

        /// <summary>
        /// Holds SingleRecordAddEdit (0) until a mode is assigned.
        /// </summary>
        private FormEditModes m_enmFormEditMode;


        protected override void Dispose(bool disposing)
        {
            // With disposing false the call comes from a finalizer, where other managed objects
            // must not be touched; the null check avoids a NullReferenceException.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on both paths, so the base control always gets its own cleanup.
            base.Dispose(disposing);
        }

        #region ENUMs
        
        #endregion


    }
}
