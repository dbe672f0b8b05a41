using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using iCareControlLibrary1;

namespace GalvoZa.iCare
{
    /// <summary>
    /// The constructor, the state other code reads and sets, and InitializeForm, which builds
    /// the edit form from the field definitions (ExternalRPCText.FieldDefinitionCall, filtered
    /// by FieldDefinitionFilter) and binds it to FormDataTable (loaded with LoadDatatoEditCall
    /// when the caller gave none).
    /// </summary>
    public partial class DGenEdit
    {
        private DataSet m_dsGenEdit = new DataSet();
        private ExternalRPCText m_ExternalRPCText = new ExternalRPCText();
        private CancelEventHandler c;
        private bool m_bAddDuringSession;
        private Form m_HookedForm;

        public DGenEdit()
        {
            InitializeComponent();
            this.ParentChanged += new EventHandler(this.DGenEdit_ParentChanged);
            WarningText = string.Empty;
        }

        /// <summary>
        /// The hosting form's closing and resizing events are handled here once the control is
        /// placed on a form.
        /// </summary>
        private void DGenEdit_ParentChanged(object sender, EventArgs e)
        {
            Form frm = this.FindForm();
            if (frm == null || frm == m_HookedForm) return;
            m_HookedForm = frm;
            frm.FormClosing += new FormClosingEventHandler(this.DGenEdit_FormClosing);
            frm.ResizeBegin += new EventHandler(this.DGenEdit_ResizeBegin);
            frm.ResizeEnd += new EventHandler(this.DGenEdit_ResizeEnd);
        }

        public iCareDocumentManager DocManager
        {
            get { return m_DocManager ?? iCareDocumentManager.Current; }
            set { m_DocManager = value; }
        }

        public PtDocument Patient
        {
            get { return m_PtDocument; }
            set { m_PtDocument = value; }
        }

        public ExternalRPCText ExternalRPCText
        {
            get { return m_ExternalRPCText; }
            set { m_ExternalRPCText = value ?? new ExternalRPCText(); }
        }

        public DataTable FormDataTable
        {
            get { return m_dtFormData; }
            set { m_dtFormData = value; }
        }

        public DataTable FormDefTable
        {
            get { return m_dtFormDef; }
            set { m_dtFormDef = value; }
        }

        public FormEditModes FormEditMode
        {
            get { return m_enmFormEditMode; }
            set { m_enmFormEditMode = value; }
        }

        public bool IsBoundRecordChanging { get; set; }

        public bool IsCurrentRecordModified { get; set; }

        /// <summary>
        /// The table the last save call returned.
        /// </summary>
        public DataTable LastSaveResult { get; set; }

        /// <summary>
        /// The last warning (HANDLER "O") a validation returned; empty when none.
        /// </summary>
        public string WarningText { get; set; }

        public UltraToolbarsManager UltraToolbarMain
        {
            get { return utbmMain; }
        }

        public ultraGridToolbar UltraGridToolBar
        {
            get { return ugdtGenEdit; }
        }

        public UltraGrid PendingDataGrid
        {
            get { return ugdGenEdit; }
        }

        public UltraGroupBox PendingGroupBox
        {
            get { return ugbPending; }
        }

        public SplitContainer SplitContainer
        {
            get { return scGenEdit; }
        }

        public DBLayoutPanel TableLayoutPanel
        {
            get { return tblpGenEditPanel; }
        }

        /// <summary>
        /// The kind letter (O, R, P) of the definition call, used for the sub-definitions of
        /// multiple fields.
        /// </summary>
        private string DefinitionKind()
        {
            string[] pieces = (ExternalRPCText.FieldDefinitionCall ?? string.Empty).Split('^');
            return pieces.Length > 2 ? pieces[2] : string.Empty;
        }

        public void InitializeForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                tblpGenEditPanel.SuspendLayout();

                DataTable dtDefs = DocManager.RPMSDataTable(ReplaceTokenValues(ExternalRPCText.FieldDefinitionCall), "Field Defs");
                if (!String.IsNullOrEmpty(ExternalRPCText.FieldDefinitionFilter))
                {
                    dtDefs.DefaultView.RowFilter = ExternalRPCText.FieldDefinitionFilter;
                    dtDefs = dtDefs.DefaultView.ToTable();
                }
                dtDefs.TableName = "Field Defs";
                if (m_dsGenEdit.Tables.Contains("Field Defs")) m_dsGenEdit.Tables.Remove("Field Defs");
                m_dsGenEdit.Tables.Add(dtDefs);
                FormDefTable = dtDefs;

                DataTable dtData = FormDataTable;
                if (dtData == null && !String.IsNullOrEmpty(ExternalRPCText.LoadDatatoEditCall))
                {
                    dtData = DocManager.RPMSDataTable(ReplaceTokenValues(ExternalRPCText.LoadDatatoEditCall), "FormData");
                    dtData.AcceptChanges();
                }
                if (dtData == null) dtData = new DataTable();
                foreach (DataRow drDef in dtDefs.Rows)
                {
                    string strCode = drDef.RowToValStr("CODE");
                    if (strCode.Length > 0 && !dtData.Columns.Contains(strCode))
                        dtData.Columns.Add(strCode, drDef.RowToValStr("CODE_TYPE") == "D" ? typeof(DateTime) : typeof(string));
                }
                // The loaded records are validated (the record list shows them); a record added later, or given as added (a copied edit record), is not until it is.
                if (!dtData.Columns.Contains("VALIDATED"))
                {
                    dtData.Columns.Add(new DataColumn("VALIDATED", typeof(string)) { DefaultValue = "Y" });
                    dtData.Columns["VALIDATED"].DefaultValue = DBNull.Value;
                    foreach (DataRow drAdded in dtData.Select(null, null, DataViewRowState.Added))
                        drAdded["VALIDATED"] = DBNull.Value;
                }
                if (!dtData.Columns.Contains("MODIFIED")) dtData.Columns.Add("MODIFIED", typeof(string));
                if (dtData.DataSet != null && dtData.DataSet != m_dsGenEdit) dtData = dtData.Copy();
                dtData.TableName = "FormData";
                if (m_dsGenEdit.Tables.Contains("FormData") && m_dsGenEdit.Tables["FormData"] != dtData) m_dsGenEdit.Tables.Remove("FormData");
                if (!m_dsGenEdit.Tables.Contains("FormData")) m_dsGenEdit.Tables.Add(dtData);
                dtData.TableNewRow += new DataTableNewRowEventHandler(this.dtGenFormData_TableNewRow);
                FormDataTable = dtData;

                bsGenEdit.DataSource = dtData;

                // The field controls, two label/field pairs to a row below the header row.
                int iCount = 0;
                foreach (DataRow drDef in dtDefs.Rows)
                {
                    iCount = CreateControl(drDef, iCount);
                }
                // Mono: a binding added before its control had a parent may never read its value;
                // added again once the control is on the panel, it reads it.
                foreach (Control ctl in tblpGenEditPanel.Controls)
                {
                    foreach (Binding b in new System.Collections.ArrayList(ctl.DataBindings))
                    {
                        ctl.DataBindings.Remove(b);
                        ctl.DataBindings.Add(b);
                    }
                    // Mono: a text box keeps the value the binding wrote marked Modified, which Validated takes for an edit.
                    if (ctl is TextBox) ((TextBox)ctl).Modified = false;
                }
                // Spare rows let a full-width field wrap to a new row (Mono does not add one).
                tblpGenEditPanel.RowCount = Math.Max(tblpGenEditPanel.RowCount, tblpGenEditPanel.Controls.Count);

                ugdGenEdit.DataSource = bsGenEdit;
                int iPos = 0;
                foreach (DataRow drDef in dtDefs.Rows)
                {
                    if (ugdGenEdit.Rows.Band.Columns.Exists(drDef.RowToValStr("CODE"))) iPos = UpdateColumn(drDef, iPos);
                }
                ugdGenEdit.Rows.Band.Columns["VALIDATED"].Hidden = true;
                ugdGenEdit.Rows.Band.Columns["MODIFIED"].Hidden = true;
                iCareUtilities.SetUGDisplayFormats(ugdGenEdit);

                // Single-record and report forms edit one record and need no pending list.
                bool bSingle = FormEditMode == FormEditModes.SingleRecordAddEdit || FormEditMode == FormEditModes.ReportParameterEntry;
                scGenEdit.Panel2Collapsed = bSingle;
                ubtnApplyAndAdd.Visible = FormEditMode == FormEditModes.MultipleRecordAddEdit;
                if (FormEditMode == FormEditModes.ReportParameterEntry) ubtnApply.Text = "OK";

                if (bsGenEdit.Count == 0 && FormEditMode != FormEditModes.MultipleRecordEditOnly)
                {
                    bsGenEdit.AddNew();
                    bsGenEdit.EndEdit();
                }
                bsGenEdit_PositionChanged(bsGenEdit, EventArgs.Empty);
                IsCurrentRecordModified = false;
                UpdateEditWindowButtons();

                tblpGenEditPanel.ResumeLayout(true);
                int iMaxSplit = scGenEdit.Height - scGenEdit.Panel2MinSize - scGenEdit.SplitterWidth;
                if (!bSingle && iMaxSplit > scGenEdit.Panel1MinSize)
                    scGenEdit.SplitterDistance = Math.Min(iMaxSplit, Math.Max(scGenEdit.Panel1MinSize, tblpGenEditPanel.Height + pnlButtons.Height + 24));
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        internal static Label CreateLabel(string strName, string strLabel)
        {
            Label lbl = new Label();
            lbl.Name = "lbl" + strName;
            lbl.AutoSize = true;
            lbl.Text = strLabel;
            lbl.Anchor = AnchorStyles.Left;
            lbl.BackColor = Color.Transparent;
            lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            return lbl;
        }

        /// <summary>
        /// Adds the label and the editor of one editable field (ACTION set, not hidden on the
        /// form) and returns the next tab index.
        /// </summary>
        private int CreateControl(DataRow dr, int iCount)
        {
            if (dr.RowToValStr("ACTION") == string.Empty || dr.RowToValStr("COL_TYPE_PEND") == "H") return iCount;

            string strCode = dr.RowToValStr("CODE");
            bool bRequired = dr.RowToValStr("REQ_OPT") == "R";
            string strLabel = (dr.RowToValStr("ALT_DISPLAY").Length > 0 ? dr.RowToValStr("ALT_DISPLAY") : dr.RowToValStr("DISPLAY_COLUMN")) + (bRequired ? "*" : "") + ":";
            Label lbl = CreateLabel(strCode, strLabel);
            tblpGenEditPanel.Controls.Add(lbl);

            Control ctrl;
            switch (dr.RowToValStr("CODE_TYPE"))
            {
                case "C":
                    ctrl = CreateComboBox(iCount, dr);
                    break;
                case "T":
                    // As UpdateColumn expects: a TABLE_LOOKUP table is a drop-down of the
                    // loaded table, any other table is looked up on the server.
                    ctrl = dr.RowToValStr("TABLE_LOOKUP") == "Y" ? (Control)CreateComboBox(iCount, dr) : CreateLabelLookup(iCount, dr);
                    break;
                case "D":
                    ctrl = CreateUltraDateTimeEditor(iCount, DateTime.MaxValue, DateTime.MinValue, DateTime.MinValue, bRequired, dr);
                    break;
                case "M":
                    ctrl = CreateMultipleItemEditor(iCount, dr);
                    break;
                default:
                    ctrl = CreateTextBox(iCount, dr.RowToValStr("CODE_TYPE") == "W", dr);
                    break;
            }
            tblpGenEditPanel.Controls.Add(ctrl);
            if (ctrl is MultipleItemEditor)
            {
                tblpGenEditPanel.SetColumnSpan(lbl, 4);
                tblpGenEditPanel.SetColumnSpan(ctrl, 4);
                ctrl.Dock = DockStyle.Fill;
            }
            else if (dr.RowToValStr("CODE_TYPE") == "W")
            {
                tblpGenEditPanel.SetColumnSpan(ctrl, 3);
            }
            ttGenEdit.SetToolTip(ctrl is LabelLookup ? ((LabelLookup)ctrl).ubtnButton : ctrl, dr.RowToValStr("HELP_TEXT"));
            return iCount + 1;
        }

        private TextBox CreateTextBox(int iTabIndex, bool bMultiLine, DataRow dr)
        {
            string strCode = dr.RowToValStr("CODE");
            TextBox txt = new TextBox();
            txt.Name = strCode;
            txt.TabIndex = iTabIndex;
            txt.Tag = dr;
            txt.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txt.Multiline = bMultiLine;
            txt.Size = new Size(220, bMultiLine ? 80 : 20);
            if (bMultiLine) txt.ScrollBars = ScrollBars.Vertical;
            if (dr.RowToValStr("CODE_TYPE") != "N" && iCareUtilities.IsNumeric(dr.RowToValStr("UPPER")))
                txt.MaxLength = dr.RowToValInt("UPPER");
            txt.DataBindings.Add("Text", bsGenEdit, strCode);
            txt.KeyPress += new KeyPressEventHandler(this.OnTextBox_KeyPress);
            txt.Validating += new CancelEventHandler(this.OnTextBox_Validating);
            txt.TextChanged += new EventHandler(this.OnTextBox_TextChanged);
            txt.Validated += new EventHandler(this.OnTextBox_Validated);
            return txt;
        }

        /// <summary>
        /// A drop-down list of a choice field (BQI GET VFILE CHOICE, CHOICE_CODE/CHOICE_TEXT) or
        /// of a table field (the VFILE table, IEN/Column1), bound to the field's column.
        /// </summary>
        private ComboBox CreateComboBox(int iTabIndex, DataRow dr)
        {
            string strCode = dr.RowToValStr("CODE");
            ComboBox cbo = iCareUtilities.NewFieldComboBox(strCode, iTabIndex, dr);
            cbo.MaxDropDownItems = 10;

            DataTable dtList;
            if (dr.RowToValStr("CODE_TYPE") == "C")
            {
                string strVFile = dr.RowToValStr("VFILE_NAME").Length > 0 ? dr.RowToValStr("VFILE_NAME") : ExternalRPCText.FormType;
                dtList = DocManager.RPMSDataTable("BQI GET VFILE CHOICE^" + strVFile + "^" + strCode, strCode);
                DataRow drBlank = dtList.NewRow();
                dtList.Columns["CHOICE_CODE"].AllowDBNull = true;
                drBlank["CHOICE_CODE"] = DBNull.Value;
                drBlank["CHOICE_TEXT"] = string.Empty;
                dtList.Rows.InsertAt(drBlank, 0);
                cbo.DisplayMember = "CHOICE_TEXT";
                cbo.ValueMember = "CHOICE_CODE";
            }
            else
            {
                dtList = GetVFILETable(dr);
                cbo.DisplayMember = "Column1";
                cbo.ValueMember = "IEN";
            }
            cbo.DataSource = dtList.DefaultView;
            cbo.DataBindings.Add("SelectedValue", bsGenEdit, strCode, true);
            setWidthForDropDown(cbo);
            cbo.SelectedIndexChanged += new EventHandler(this.OnComboBox_SelectedIndexChanged);
            cbo.Validating += new CancelEventHandler(this.OnComboBox_Validating);
            return cbo;
        }

        /// <summary>
        /// A server lookup (BQI VFILE TABLE LOOKUP) of a table field; a default value is looked
        /// up once so its text shows.
        /// </summary>
        private LabelLookup CreateLabelLookup(int iTabIndex, DataRow dr)
        {
            string strCode = dr.RowToValStr("CODE");
            string strTable = dr.RowToValStr("TABLE");
            string strScreen = dr.RowToValStr("TABLE_SCREEN");
            LabelLookup ll = new LabelLookup(errorProvider1, new LabelLookup.delTokenParseMethod(ReplaceTokenValues));
            ll.Name = strCode;
            ll.TabIndex = iTabIndex;
            ll.Tag = dr;
            ll.Anchor = AnchorStyles.Left;
            ll.TableName = strTable;
            ll.TableScreen = strScreen;

            DataTable dtItems = new DataTable(strCode);
            dtItems.Columns.Add("CHOICE_CODE");
            dtItems.Columns.Add("CHOICE_TEXT");
            DataRow drNone = dtItems.NewRow();
            drNone["CHOICE_CODE"] = DBNull.Value;
            drNone["CHOICE_TEXT"] = "{none}";
            dtItems.Rows.Add(drNone);
            ll.ValueMember = "CHOICE_CODE";
            ll.DisplayMember = "CHOICE_TEXT";
            ll.LookupMember = "KeyVal";
            ll.DataSource = dtItems;

            string strDefault = dr.RowToValStr("DEFAULT");
            if (strDefault.Length > 0)
            {
                strDefault = ReplaceTokenValues(strDefault);
                DataTable dtDefault = DocManager.RPMSDataTable("BQI VFILE TABLE LOOKUP^" + strTable + "^'" + strDefault + "^" + strScreen, "tmp_Lookup");
                if (dtDefault.Rows.Count == 1)
                    ll.AddListItem(strDefault, dtDefault.Rows[0].RowToValStr(dtDefault.Columns[1].ColumnName));
            }
            ll.DataBindings.Add("KeyValue", bsGenEdit, strCode);
            ll.Value_Edited += new LabelLookupValueEditedEventHandler(this.OnLabelLookup_Value_Edited);
            ll.Validating += new CancelEventHandler(this.OnLabelLookup_Validating);
            return ll;
        }

        /// <summary>
        /// The editor of a multiple field: its sub-fields come from BQI GET VFILE DISPLAY of the
        /// field's DISPLAY_COLUMN; the rows of the current record are loaded on each record
        /// change (bsGenEdit_PositionChanged) through the sub-definition's DISPLAY_RPC.
        /// </summary>
        private MultipleItemEditor CreateMultipleItemEditor(int iTabIndex, DataRow dr)
        {
            string strCode = dr.RowToValStr("CODE");
            MultipleItemEditor mie = new MultipleItemEditor(false);
            mie.Name = strCode;
            mie.TabIndex = iTabIndex;
            mie.Tag = dr;
            mie.UltraToolBarManager.Tools["Edit"].SharedProps.Visible = false;

            DataTable dtSubDef = DocManager.RPMSDataTable("BQI GET VFILE DISPLAY^" + dr.RowToValStr("DISPLAY_COLUMN") + "^" + DefinitionKind(), strCode + " Defs");
            mie.SubDefDataTable = dtSubDef;
            if (dtSubDef.Rows.Count > 0 && dtSubDef.Columns.Contains("DISPLAY_RPC"))
                mie.ExternalRPCText.LoadDatatoEditCall = dtSubDef.Rows[0].RowToValStr("DISPLAY_RPC");
            DataTable dtItems = CreateEmptyMIEDataTable(dtSubDef);
            dtItems.TableName = "Notes";
            mie.DataSource = dtItems;

            int iPos = 0;
            foreach (DataRow drSub in dtSubDef.Rows)
            {
                if (mie.UltraGrid.Rows.Band.Columns.Exists(drSub.RowToValStr("CODE"))) iPos = UpdateMIEColumn(mie, drSub, iPos);
            }
            mie.Validating += new CancelEventHandler(this.OnMultiItem_Validating);
            mie.UltraGrid.AfterRowInsert += new RowEventHandler(this.UltraGrid_AfterRowInsert);
            return mie;
        }

        /// <summary>
        /// Checks one row of a multiple field against its sub-definitions (required sub-fields
        /// must be filled) and marks the record being edited as changed.
        /// </summary>
        private void UltraGrid_AfterRowUpdate(object sender, RowEventArgs e)
        {
            UltraGrid ugd = (UltraGrid)sender;
            MultipleItemEditor mie = ugd.Parent.Parent as MultipleItemEditor;
            DataRowView drv = e.Row.ListObject as DataRowView;
            if (mie == null || drv == null || mie.SubDefDataTable == null) return;

            DataRow dr = drv.Row;
            dr.ClearErrors();
            foreach (DataRow drSub in mie.SubDefDataTable.Rows)
            {
                string strCol = drSub.RowToValStr("CODE");
                if (drSub.RowToValStr("REQ_OPT") == "R" && dr.Table.Columns.Contains(strCol) && dr.RowToValStr(strCol).Length == 0)
                {
                    dr.SetColumnError(strCol, drSub.RowToValStr("DISPLAY_COLUMN") + " is required.");
                }
            }
            IsCurrentRecordModified = true;
            UpdateEditWindowButtons();
        }

        /// <summary>
        /// Widens a drop-down list to its longest entry, at most the screen's width.
        /// </summary>
        internal static void setWidthForDropDown(ComboBox cboSizeCheck)
        {
            System.Collections.IList list = cboSizeCheck.DataSource as System.Collections.IList;
            if (list == null) return;
            using (Graphics g = cboSizeCheck.CreateGraphics())
            {
                int iWidth = 0;
                foreach (object o in list)
                {
                    iWidth = Math.Max(iWidth, (int)g.MeasureString(cboSizeCheck.GetItemText(o), cboSizeCheck.Font).Width);
                }
                iWidth = Math.Min(iWidth + 20, Screen.PrimaryScreen.WorkingArea.Width);
                cboSizeCheck.DropDownWidth = Math.Max(iWidth, cboSizeCheck.Width);
            }
        }
    }
}
