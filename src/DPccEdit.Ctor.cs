/*
 * Sets up the PCC entry form. The constructor keeps the document manager, patient and requested
 * entry type. InitializeForm builds a PCCData table whose extra columns come from the Visit
 * definition rows, binds it through bsPCC, fills the type drop-down from VFiles and adds a label
 * and an editor for each editable visit field. CreateControl picks each editor from the definition
 * row's CODE_TYPE and returns the next tab index. Every editor binds to its INTERNAL_COLUMN on
 * bsPCC, so all editors show and change the same current row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace GalvoZa.iCare
{
    /// <summary>
    /// The components InitializeComponent creates, the constructor, the state the other parts
    /// use, and InitializeForm, which builds the visit fields (the "Visit" rows of the
    /// PCCColumnNames definitions) and then the fields of the chosen PCC entry type.
    /// </summary>
    public partial class DPccEdit
    {
        private System.ComponentModel.IContainer components;
        private GalvoZa.iCare.ultraGridToolbar ugdtPCC;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugdPCC;
        private System.Windows.Forms.Panel pnlPending;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pnlPending_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmPCCEdit;
        private System.Windows.Forms.ImageList imageList1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pnlPending_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pnlPending_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pnlPending_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Panel pnlPCCData;
        private Infragistics.Win.Misc.UltraGroupBox ugbPending;
        private System.Windows.Forms.BindingSource bsPCC;
        private System.Windows.Forms.SplitContainer scPCCEdit;
        private Infragistics.Win.Misc.UltraGroupBox ugbEdit;
        private System.Windows.Forms.Panel pnlSpacer;
        private GalvoZa.iCare.DBLayoutPanel tblpPCCPanel;
        private System.Windows.Forms.Label lblBlank2;
        private System.Windows.Forms.Label lblBlank1;
        private System.Windows.Forms.Label lblPCCType;
        private System.Windows.Forms.ComboBox cboPCCType;
        private System.Windows.Forms.Panel pnlButtons;
        private Infragistics.Win.Misc.UltraButton ubtnApplyAndAdd;
        private Infragistics.Win.Misc.UltraButton ubtnApply;
        private System.Windows.Forms.ToolTip ttPCC;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ErrorProvider infoProvider1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DPCCEdit_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmMain;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DPCCEdit_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DPCCEdit_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DPCCEdit_Toolbars_Dock_Area_Bottom;

        private DMsgBox dmb;
        /// <summary>
        /// Holds the "Visit Params", "Event Params" and "PCCData" tables once InitializeForm has
        /// run.
        /// </summary>
        private DataSet m_dsPCCEdit = new DataSet();
        /// <summary>
        /// Replaced in InitializeForm by an empty clone of PCCData, so it has the same columns.
        /// </summary>
        private DataTable m_dtLastApplied = new DataTable();
        private bool m_bAddDuringSession;
        private string m_strInitialPCCType;

        /// <summary>
        /// The manager and patient are stored before InitializeComponent, so anything that runs
        /// afterwards can read DocManager and Patient.
        /// </summary>
        public DPccEdit(iCareDocumentManager docManager, PtDocument patient, string strPCCType)
        {
            DocManager = docManager;
            Patient = patient;
            m_strInitialPCCType = strPCCType;
            InitializeComponent();
        }

        public iCareDocumentManager DocManager { get; set; }

        public PtDocument Patient { get; set; }

        /// <summary>
        /// The PCC entry type (a VFiles name such as "Measurement") the form edits now.
        /// </summary>
        public string PCCType { get; set; }

        public bool IsBoundRecordChanging { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeForm()
        {
            // The wait cursor is restored in the finally block, even when an RPMS call throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Patient must be set here, or building the title throws.
                this.Text = "Add PCC Events - " + Patient.PatientName;

                // The global table is copied, so the row filter and the derived tables leave the
                // shared definitions untouched.
                DataTable dtNames = iCareUtilities.RPMSGetGlobalTable("PCCColumnNames").Copy();
                dtNames.DefaultView.RowFilter = "VFILE_NAME = 'Visit'";
                // ToTable keeps only the rows that pass the filter, so dtVisit holds just the
                // Visit definitions.
                DataTable dtVisit = dtNames.DefaultView.ToTable();
                dtVisit.TableName = "Visit Params";
                m_dsPCCEdit.Tables.Add(dtVisit);
                // Clone copies the definition columns but no rows, so the event table starts
                // empty.
                DataTable dtEvent = dtNames.Clone();
                dtEvent.TableName = "Event Params";
                m_dsPCCEdit.Tables.Add(dtEvent);

                DataTable dtPCC = new DataTable("PCCData");
                foreach (string strCol in new string[] { "DFN", "PCC_TYPE", "VISIT_IEN", "MODIFIED", "VALIDATED" })
                {
                    dtPCC.Columns.Add(strCol, typeof(string));
                }
                // The patient of every row: a new row after an applied one copies only the visit columns.
                dtPCC.Columns["DFN"].DefaultValue = Patient.DFN.ToString();
                foreach (DataRow dr in dtVisit.Rows)
                {
                    string strCol = iCareUtilities.RowToValStr(dr, "INTERNAL_COLUMN");
                    if (!dtPCC.Columns.Contains(strCol))
                        dtPCC.Columns.Add(strCol, iCareUtilities.RowToValStr(dr, "CODE_TYPE") == "D" ? typeof(DateTime) : typeof(string));
                }
                m_dsPCCEdit.Tables.Add(dtPCC);
                // The handler is attached only after all columns exist, so it runs for every row
                // added through bsPCC.
                dtPCC.TableNewRow += new DataTableNewRowEventHandler(this.dtPCC_TableNewRow);
                // The clone is taken after the visit columns are added, so last-applied values
                // line up column for column with PCCData.
                m_dtLastApplied = dtPCC.Clone();
                bsPCC.DataSource = dtPCC;

                // The entry types, with the one asked for selected. The designer's change
                // handler is off until the type's fields exist.
                cboPCCType.SelectedIndexChanged -= new EventHandler(this.OnComboBox_SelectedIndexChanged);
                // The VFiles list is copied before it is sorted, so the shared table's view keeps
                // its own order. Each entry shows Column1 and carries its IEN as the value.
                DataTable dtTypes = iCareUtilities.RPMSGetGlobalTable("VFiles", false).Copy();
                dtTypes.DefaultView.Sort = "Column1";
                cboPCCType.DisplayMember = "Column1";
                cboPCCType.ValueMember = "IEN";
                cboPCCType.DataSource = dtTypes.DefaultView;
                // FindStringExact returns -1 when no entry matches the requested type, which
                // leaves the drop-down with no selection.
                cboPCCType.SelectedIndex = cboPCCType.FindStringExact(m_strInitialPCCType);

                // The first visit field gets tab index 2, and each control created raises the
                // count by one. For example, four Visit rows of which one has no ACTION give tab
                // indexes 2, 3 and 4, and iCount ends at 5.
                int iCount = 2;
                foreach (DataRow dr in dtVisit.Rows)
                {
                    // The visit fields use "Visit" as their type, so their choice lists are
                    // fetched for that file.
                    iCount = CreateControl(dr, iCount, dtPCC, "Visit");
                }

                // ResetForm runs while the type handler is still detached, so the setup itself
                // does not fire a type change.
                ResetForm(m_strInitialPCCType);
                // The handler is attached last, after the initial selection and fields are in
                // place.
                cboPCCType.SelectedIndexChanged += new EventHandler(this.OnComboBox_SelectedIndexChanged);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private Label CreateLabel(string strName, string strLabel)
        {
            return DGenEdit.CreateLabel(strName, strLabel);
        }

        /// <summary>
        /// Adds the label and editor of one editable field (ACTION set) bound to its
        /// INTERNAL_COLUMN, and returns the count moved on by one.
        /// </summary>
        private int CreateControl(DataRow dr, int iCount, DataTable dtPCC, string strPCCType)
        {
            // A definition with no ACTION gets no label and no editor and uses no tab index.
            if (iCareUtilities.RowToValStr(dr, "ACTION") == string.Empty) return iCount;

            string strCode = iCareUtilities.RowToValStr(dr, "CODE");
            // A required field gets an asterisk before the colon. For example, DISPLAY_COLUMN
            // "Location" with REQ_OPT "R" is labelled "Location*:".
            bool bRequired = iCareUtilities.RowToValStr(dr, "REQ_OPT") == "R";
            tblpPCCPanel.Controls.Add(CreateLabel(strCode, iCareUtilities.RowToValStr(dr, "DISPLAY_COLUMN") + (bRequired ? "*" : "") + ":"));

            Control ctrl;
            // "C" gives a drop-down. "T" gives a lookup when TABLE_LOOKUP is "Y" and a drop-down
            // otherwise. "D" gives a date editor. Every other code type gives a text box, which is
            // multiline for "W".
            switch (iCareUtilities.RowToValStr(dr, "CODE_TYPE"))
            {
                case "C":
                    ctrl = CreateComboBox(iCount, strPCCType, dr);
                    break;
                case "T":
                    ctrl = iCareUtilities.RowToValStr(dr, "TABLE_LOOKUP") == "Y" ? (Control)CreateLabelLookup(iCount, dr) : CreateComboBox(iCount, strPCCType, dr);
                    break;
                case "D":
                    ctrl = CreateUltraDateTimeEditor(iCount, DateTime.Now, DateTime.MinValue, DateTime.Now, bRequired, dr);
                    break;
                default:
                    ctrl = CreateTextBox(iCount, iCareUtilities.RowToValStr(dr, "CODE_TYPE") == "W", dr);
                    break;
            }
            tblpPCCPanel.Controls.Add(ctrl);
            // A lookup's tooltip goes on its button rather than on the lookup control itself.
            ttPCC.SetToolTip(ctrl is LabelLookup ? ((LabelLookup)ctrl).ubtnButton : ctrl, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
            return iCount + 1;
        }

        private TextBox CreateTextBox(int iTabIndex, bool bMultiLine, DataRow dr)
        {
            TextBox txt = new TextBox();
            txt.Name = iCareUtilities.RowToValStr(dr, "CODE");
            txt.TabIndex = iTabIndex;
            // The definition row rides on Tag, so the handlers can reach the field's definition
            // from the control.
            txt.Tag = dr;
            txt.Anchor = AnchorStyles.Left;
            txt.Multiline = bMultiLine;
            // Multiline boxes are 60 pixels tall instead of 20, at the same 220-pixel width.
            txt.Size = new Size(220, bMultiLine ? 60 : 20);
            // The Text property is bound to the field's column in bsPCC's current row.
            txt.DataBindings.Add("Text", bsPCC, iCareUtilities.RowToValStr(dr, "INTERNAL_COLUMN"));
            txt.KeyPress += new KeyPressEventHandler(this.OnTextBox_KeyPress);
            txt.Validating += new CancelEventHandler(this.OnTextBox_Validating);
            txt.TextChanged += new EventHandler(this.OnTextBox_TextChanged);
            txt.Validated += new EventHandler(this.OnTextBox_Validated);
            return txt;
        }

        /// <summary>
        /// A drop-down of a choice field (BQI GET VFILE CHOICE^type^code) or of a table field
        /// (BQI GET VFILE TABLE^table), with a blank first entry.
        /// </summary>
        private ComboBox CreateComboBox(int iTabIndex, string strPCCType, DataRow dr)
        {
            string strCode = iCareUtilities.RowToValStr(dr, "CODE");
            string strTable = iCareUtilities.RowToValStr(dr, "TABLE");
            ComboBox cbo = iCareUtilities.NewFieldComboBox(strCode, iTabIndex, dr);

            DataTable dtList;
            string strValue;
            string strDisplay;
            // A field with a TABLE comes from a table list. Table "200" comes from a copy of the
            // cached Users table instead of an RPMS call, and the copy keeps the blank row out of
            // the shared table.
            if (strTable.Length > 0)
            {
                dtList = strTable == "200"
                    ? iCareUtilities.RPMSGetGlobalTable("Users", false).Copy()
                    : DocManager.RPMSDataTable("BQI GET VFILE TABLE^" + strTable, strTable);
                strValue = "IEN";
                strDisplay = "Column1";
            }
            else
            {
                dtList = DocManager.RPMSDataTable("BQI GET VFILE CHOICE^" + strPCCType + "^" + strCode, strCode);
                strValue = "CHOICE_CODE";
                strDisplay = "CHOICE_TEXT";
            }
            // The value column must accept DBNull before the blank entry can be added.
            dtList.Columns[strValue].AllowDBNull = true;
            DataRow drBlank = dtList.NewRow();
            drBlank[strValue] = DBNull.Value;
            drBlank[strDisplay] = string.Empty;
            // The blank entry sits at index 0, so the user can pick no value at all.
            dtList.Rows.InsertAt(drBlank, 0);
            cbo.DisplayMember = strDisplay;
            cbo.ValueMember = strValue;
            cbo.DataSource = dtList.DefaultView;
            // SelectedValue is bound with formatting enabled, so a DBNull in the column matches
            // the blank entry.
            cbo.DataBindings.Add("SelectedValue", bsPCC, iCareUtilities.RowToValStr(dr, "INTERNAL_COLUMN"), true);
            setWidthForDropDown(cbo);
            // Field drop-downs share the change handler that the type drop-down also uses.
            cbo.SelectedIndexChanged += new EventHandler(this.OnComboBox_SelectedIndexChanged);
            cbo.Validating += new CancelEventHandler(this.OnComboBox_Validating);
            return cbo;
        }

        /// <summary>
        /// Widens a drop-down list to its longest entry, at most the screen's width.
        /// </summary>
        private void setWidthForDropDown(ComboBox cboSizeCheck)
        {
            DGenEdit.setWidthForDropDown(cboSizeCheck);
        }
    }
}
