/*
 * A dialog that sets one register field to one value for every patient row passed in. The
 * constructor stores the patients and register name, then InitializeForm fills a combo with the
 * register's batch-updatable fields. Choosing a field there calls RefreshParams, which clears the
 * old editor and has CreateControl build one input control from that field's row, with the row
 * kept in the control's Tag. On OK, ValidateChildren runs the combo Validating checks, then
 * SaveToRPMS reads the value back through GetControlValue and sends one save command per patient.
 * Lookup tables fetched for combos are cached in m_dsRegBatchEdit for the life of the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    public partial class DRegBatchEdit : Form
    {
        #region "Private Members"

        /// <summary>
        /// Patients to update; SaveToRPMS reads the DFN, PN and BKMIENS columns of each row.
        /// </summary>
        private System.Data.DataTable m_dtPatients;
        private string m_strRegisterIEN;
        private string m_strRegister;
        /// <summary>
        /// Set by the constructor when the table holds exactly one row; SaveToRPMS then shows a
        /// save failure at once and stops, instead of collecting per-patient errors.
        /// </summary>
        private bool m_bOnePatient = false;

        /// <summary>
        /// Cache of lookup tables keyed by table name, so picking a field again after a refresh
        /// reuses the fetched data. Combos are handed copies, so the blank row added for display
        /// never reaches the cached table.
        /// </summary>
        private DataSet m_dsRegBatchEdit = new DataSet();

        #endregion

        #region "Properties"

        /// <summary>
        /// Replaced wholesale by the setter; the form reads the rows only when saving, so a table
        /// swapped in after construction is the one saved against.
        /// </summary>
        public DataTable Patients
        {
            get { return this.m_dtPatients; }
            set { this.m_dtPatients = value; }
        }

        public string RegisterIEN
        {
            get { return this.m_strRegisterIEN; }
            set { this.m_strRegisterIEN = value; }
        }
        public string Register
        {
            get { return this.m_strRegister; }
            set { this.m_strRegister = value; }
        }

        public bool OnePatient
        {
            get { return this.m_bOnePatient; }
            set { this.m_bOnePatient = value; }
        }

        #endregion

        #region "Constructors"

        /// <summary>
        /// Builds the whole form, including server calls, before returning, so the form is ready
        /// once constructed; a null dtPatients throws at the row count check.
        /// </summary>
        public DRegBatchEdit(DataTable dtPatients, string Register)
        {
            InitializeComponent();

            Patients = dtPatients;
            this.Register = Register;
            
            // A one-row table switches SaveToRPMS to stop-on-first-failure reporting.
            if (dtPatients.Rows.Count == 1)
                OnePatient = true;

            InitializeForm();
        }
        #endregion
        #region "Methods"

        /// <summary>
        /// Fills the top of the layout panel with the field selector and a separator; RefreshParams
        /// later keeps these controls by name and replaces everything else below them.
        /// </summary>
        public void InitializeForm()
        {
            Label lblRegister;
            ComboBox cboRegister;
            // The register name is placed both in the query and in the row filter, so only fields
            // of this register marked BATCH = 'YES' stay in the list.
            DataTable dtRegister = iCareDocumentManager.Current.RPMSDataTable("BQI GET VFILE DISPLAY^" + Register + "^R", "RegisterParams");
            //filter out entries which are not batch updateable
            dtRegister.DefaultView.RowFilter = "VFILE_NAME = '" + Register + "' AND BATCH = 'YES'";

            // ToTable copies just the filtered rows into a new table, so the blank row added next
            // does not touch the fetched table.
            DataTable dtRegisterParam = dtRegister.DefaultView.ToTable();

            dtRegisterParam.TableName = "Register Params";
            // A blank row with an empty DISPLAY_COLUMN sorts ahead of every named field, giving
            // the selector an empty first choice; SaveToRPMS treats its empty CODE as no field
            // chosen.
            DataRow drRegisterParam = dtRegisterParam.NewRow();
            drRegisterParam["DISPLAY_COLUMN"] = string.Empty;
            drRegisterParam["CODE"] = string.Empty;
            dtRegisterParam.Rows.Add(drRegisterParam);

            this.dblpInput.SuspendLayout();

            //add header title
            this.Text = "Batch Update " + Register + " Data";

            // The label gets the name "lblRegisterParam" and the combo "cboRegisterParam"; both
            // contain "RegisterParam", which keeps them in RefreshParams, and SaveToRPMS finds the
            // combo by the second name.
            lblRegister = CreateLabel("RegisterParam", "Select:", true, true);
            dblpInput.Controls.Add(lblRegister);
            cboRegister = new ComboBox();
            cboRegister.Name = "cboRegisterParam";
            cboRegister.Size = new System.Drawing.Size(200 + 80, 20);
            dtRegisterParam.DefaultView.Sort = "DISPLAY_COLUMN";

            dblpInput.Controls.Add(cboRegister);
            cboRegister.DisplayMember = "DISPLAY_COLUMN";
            cboRegister.ValueMember = "CODE";
            cboRegister.DataSource = dtRegisterParam.DefaultView;
            cboRegister.SelectedIndexChanged += new System.EventHandler(this.OnRegisterParamComboBox_SelectedIndexChanged);
            this.setWidthForDropDown(cboRegister);

            // Named "lblSeparator", so RefreshParams keeps it; it is 1 pixel high with a 3D border
            // and spans both columns, drawing a line between selector and editor.
            Label lblSeparator = CreateLabel("Separator", string.Empty, true, true);
            lblSeparator.AutoSize = false;
            lblSeparator.Width = this.dblpInput.Width;
            lblSeparator.Height = 1;
            lblSeparator.Margin = new Padding(2, 10, 2, 10);
            lblSeparator.BorderStyle = BorderStyle.Fixed3D;
            this.dblpInput.Controls.Add(lblSeparator);
            this.dblpInput.SetColumnSpan(lblSeparator, 2);

            dblpInput.ResumeLayout();
            // Index 0 is the blank row after sorting, so the form opens with no field chosen and
            // no editor shown.
            cboRegister.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds a label and one input control for a field row to tlpTarget and returns iCount plus
        /// one when a control was added. Rows with an empty ACTION or a COL_TYPE_PEND of "H" add
        /// nothing and return iCount unchanged. iCount becomes the control's TabIndex.
        /// </summary>
        private int CreateControl(DataRow dr, int iCount, string strVFileType, DBLayoutPanel tlpTarget)
        {
            string strName = iCareUtilities.RowToValStr(dr, "INTERNAL_COLUMN");
            string strCode = iCareUtilities.RowToValStr(dr, "CODE");
            string strTable = string.Empty;

            bool bRequired = false;

            if ((iCareUtilities.RowToValStr(dr, "ACTION") != string.Empty) && (iCareUtilities.RowToValStr(dr, "COL_TYPE_PEND") != "H"))
            {
                string strLabel = iCareUtilities.RowToValStr(dr, "DISPLAY_COLUMN");

                // A required field gets an asterisk before the colon, so "Status" with REQ_OPT "R"
                // reads "Status*:".
                if (iCareUtilities.RowToValStr(dr, "REQ_OPT") == "R")
                {
                    strLabel += "*";
                    bRequired = true;
                }

                strLabel += ":";

                Label lbxControl = CreateLabel(iCareUtilities.RowToValStr(dr, "CODE"), strLabel, true, true);
                tlpTarget.Controls.Add(lbxControl);

                // The input control is named after the row's CODE, which is how SaveToRPMS and the
                // validation lookups find it again. A CODE_TYPE outside these cases leaves only
                // the label, yet iCount still increases.
                switch (iCareUtilities.RowToValStr(dr, "CODE_TYPE"))
                {
                    case "C":
                        ComboBox cboControl = CreateComboBox(iCount, bRequired, strVFileType, dr);
                        tlpTarget.Controls.Add(cboControl);
                        ttRegBatchEdit.SetToolTip(cboControl, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));

                        break;
                    case "D":
                        // The editor starts with no value, shown as "(none)", so a date must be
                        // picked before anything but a blank is saved.
                        Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpControl = CreateUltraDateTimeEditor(iCount, System.DateTime.Now, System.DateTime.MinValue, System.DateTime.Now, true, dr);
                        tlpTarget.Controls.Add(dtpControl);
                        ttRegBatchEdit.SetToolTip(dtpControl, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));

                        break;
                    case "X":
                        TextBox txtControl = CreateTextBox(iCount, false, dr);
                        tlpTarget.Controls.Add(txtControl);
                        ttRegBatchEdit.SetToolTip(txtControl, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        break;
                    case "T":
                        // Table fields use a drop-down list unless TABLE_LOOKUP is "Y", in which
                        // case a LabelLookup control that searches the table is used instead.
                        if (iCareUtilities.RowToValStr(dr, "TABLE_LOOKUP") != "Y")
                        {
                            ComboBox tblControl = CreateComboBox(iCount, bRequired, strVFileType, dr);
                            tlpTarget.Controls.Add(tblControl);

                            //If this control has a parent, then disable until the user has made a selection on the parent.
                            if (iCount > 0)
                            {
                                // RefreshParams passes 0 for iCount, so through that path this
                                // check and the one below leave the control enabled.
                                tblControl.Enabled = tblControl.SelectedIndex != -1;
                            }

                            ttRegBatchEdit.SetToolTip(tblControl, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        }
                        else
                        {
                            LabelLookup llControl = CreateLabelLookup(iCount, dr);
                            tlpTarget.Controls.Add(llControl);

                            //If this control has a parent, then disable until the user has made a selection on the parent.
                            if ((iCount > 0) && (llControl.KeyValue == null))
                            {
                                llControl.Enabled = false;
                            }

                            ttRegBatchEdit.SetToolTip(llControl.ubtnButton, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        }

                        break;
                    case "N":

                        txtControl = CreateTextBox(iCount, false, dr);
                        tlpTarget.Controls.Add(txtControl);
                        ttRegBatchEdit.SetToolTip(txtControl, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        break;
                    case "W":
                        RichTextBox rtbControl = CreateRichTextBox(iCount, true, dr);
                        tlpTarget.Controls.Add(rtbControl);
                        ttRegBatchEdit.SetToolTip(rtbControl, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                        break;
                }

                // Counted only for rows that passed the ACTION and COL_TYPE_PEND test, so skipped
                // rows take no tab slot.
                iCount++;
            }

            return iCount;

        }

        /// <summary>
        /// Builds a label named "lbl" plus strName; anchoring left keeps it aligned in its layout
        /// cell, and bBold switches to the bold 8.25-point font used for field captions.
        /// </summary>
        private Label CreateLabel(string strName, string strLabel, bool bAnchorLeft, bool bBold)
        {
            Label lblReturn = new System.Windows.Forms.Label();

            lblReturn.Name = "lbl" + strName;
            lblReturn.AutoSize = true;
            lblReturn.Height = 20;
            lblReturn.Text = strLabel;

            if (bAnchorLeft)
                lblReturn.Anchor = System.Windows.Forms.AnchorStyles.Left;

            lblReturn.BackColor = Color.Transparent;

            if (bBold)
                lblReturn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            return lblReturn;

        }

        /// <summary>
        /// Builds a drop-down list from one of three sources: the users table when TABLE is "200",
        /// an empty table when TABLE_PRELOAD is "N", any other named table fetched from the server,
        /// or, with no TABLE, the field's own choice list. Every list gets a blank entry and a
        /// Validating handler.
        /// </summary>
        private ComboBox CreateComboBox(int iTabIndex, bool bRequired, string strVFileType, DataRow drVFile)
        {
            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strTable = iCareUtilities.RowToValStr(drVFile, "TABLE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");

            ComboBox cboReturn = new ComboBox();
            // The Name is the field CODE so the control can be found by Controls.Find and by the
            // panel indexer.
            cboReturn.Name = strCode;
            cboReturn.Size = new System.Drawing.Size(220, 20);
            cboReturn.TabIndex = iTabIndex;
            // GetControlValue and OnComboBox_Validating read the field settings back from this Tag
            // row.
            cboReturn.Tag = drVFile;
            cboReturn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            cboReturn.FormattingEnabled = true;
            cboReturn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            cboReturn.AutoCompleteMode = AutoCompleteMode.Append;
            cboReturn.AutoCompleteSource = AutoCompleteSource.ListItems;
            // DropDownList allows only items from the list, so the value saved is always an IEN or
            // choice code from the bound table, or the blank entry.
            cboReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            if (strTable != string.Empty)
            {
                DataTable dtControlTable;
                DataRow drControlTable;

                // The users table is fetched once and cached; each combo binds to a fresh copy, so
                // the provider filter and blank row set here stay local to that combo.
                if (strTable == "200")
                {
                    if (this.m_dsRegBatchEdit.Tables.IndexOf("Users") == -1)
                    {
                        dtControlTable = iCareUtilities.RPMSGetGlobalTable("Users", false).Copy();
                        this.m_dsRegBatchEdit.Tables.Add(dtControlTable.Copy());
                    }
                    else
                    {
                        dtControlTable = this.m_dsRegBatchEdit.Tables["Users"].Copy();
                    }

                    // With PROV_SCREEN "Y" only rows whose PROVIDER is "P" are listed.
                    if (iCareUtilities.RowToValStr(drVFile, "PROV_SCREEN") == "Y")  // if only providers
                    {
                        dtControlTable.DefaultView.RowFilter = "PROVIDER = 'P'";
                    }
                }
                else if (iCareUtilities.RowToValStr(drVFile, "TABLE_PRELOAD") == "N")
                {
                    // A table with no preloaded data starts empty except for the blank row added
                    // below; any cached table of the same name is removed and disposed and an
                    // empty copy is cached in its place.
                    dtControlTable = new DataTable(strTable);
                    dtControlTable.Columns.Add("IEN");
                    dtControlTable.Columns["IEN"].AllowDBNull = true;    // need to have an {all} choice
                    dtControlTable.Columns.Add("Column1");

                    if (this.m_dsRegBatchEdit.Tables.Contains(strTable))
                    {
                        DataTable dtOldTable = this.m_dsRegBatchEdit.Tables[strTable];
                        this.m_dsRegBatchEdit.Tables.Remove(strTable);
                        dtOldTable.Dispose();
                    }

                    this.m_dsRegBatchEdit.Tables.Add(dtControlTable.Copy());
                }
                else
                {
                    // Other tables are fetched with "BQI GET VFILE TABLE^" plus the table name on
                    // first use only; later uses copy the cached table.
                    if (this.m_dsRegBatchEdit.Tables.IndexOf(strTable) == -1)
                    {
                        string strQuery = "BQI GET VFILE TABLE^" + strTable;
                        dtControlTable = iCareDocumentManager.Current.RPMSDataTable(strQuery, strTable);
                        this.m_dsRegBatchEdit.Tables.Add(dtControlTable.Copy());
                    }
                    else
                    {
                        dtControlTable = this.m_dsRegBatchEdit.Tables[strTable].Copy();
                    }

                }

                // The blank entry lets the user clear the field; IEN gets DBNull for an int column
                // and an empty string otherwise, since an empty string cannot be stored in an int
                // column.
                drControlTable = dtControlTable.NewRow();
                drControlTable["Column1"] = string.Empty;
                drControlTable.Table.Columns["IEN"].AllowDBNull = true;

                if (dtControlTable.Columns["IEN"].DataType == typeof(int))
                {
                    drControlTable["IEN"] = DBNull.Value;
                }
                else
                {
                    drControlTable["IEN"] = string.Empty;
                }

                // The blank row is marked as a provider so the "PROVIDER = 'P'" filter does not
                // hide it.
                if (drControlTable.Table.Columns.Contains("PROVIDER"))
                {
                    drControlTable["PROVIDER"] = "P";
                }

                dtControlTable.Rows.Add(drControlTable);

                // A key on Column1 is set only when the table has none, making Column1 the table's
                // key for later lookups.
                if (dtControlTable.PrimaryKey == null)
                {
                    DataColumn dc = dtControlTable.Columns["Column1"];
                    DataColumn[] pk = new DataColumn[1];
                    pk[0] = dc;
                    dtControlTable.PrimaryKey = pk;
                }

                // Sorting by the display text puts the blank entry, whose text is empty, first in
                // the list.
                dtControlTable.DefaultView.Sort = "Column1";
                cboReturn.DisplayMember = "Column1";
                cboReturn.ValueMember = "IEN";
                cboReturn.DataSource = dtControlTable.DefaultView;
            }
            else
            {
                // Fields without a table take their choices from the server for this register and
                // field code, bound as CHOICE_TEXT shown and CHOICE_CODE saved, with the same
                // blank-entry and sort steps as above.
                string strQuery = "BQI GET VFILE CHOICE^" + strVFileType + "^" + strCode;
                DataTable dtControlTable = iCareDocumentManager.Current.RPMSDataTable(strQuery, strTable);
                DataRow drControlTable = dtControlTable.NewRow();
                drControlTable["CHOICE_TEXT"] = "";

                drControlTable.Table.Columns["CHOICE_CODE"].AllowDBNull = true;

                if (dtControlTable.Columns["CHOICE_CODE"].DataType == typeof(int))
                {
                    drControlTable["CHOICE_CODE"] = DBNull.Value;
                }
                else
                {
                    drControlTable["CHOICE_CODE"] = string.Empty;
                }

                dtControlTable.Rows.Add(drControlTable);

                if (dtControlTable.PrimaryKey == null)
                {
                    DataColumn dc = dtControlTable.Columns["CHOICE_CODE"];
                    DataColumn[] pk = new DataColumn[1];
                    pk[0] = dc;
                    dtControlTable.PrimaryKey = pk;
                }

                dtControlTable.DefaultView.Sort = "CHOICE_TEXT";
                cboReturn.DisplayMember = "CHOICE_TEXT";
                cboReturn.ValueMember = "CHOICE_CODE";
                cboReturn.DataSource = dtControlTable.DefaultView;

            }

            // Sizing runs after binding, since it measures the bound items.
            this.setWidthForDropDown(cboReturn);
            cboReturn.Validating += new CancelEventHandler(OnComboBox_Validating);

            return cboReturn;
        }

        /// <summary>
        /// Builds a date editor sized from the row's SIZE column, with a date-only or date-and-time
        /// mask chosen by the CODE. It starts empty; the three date arguments and bRequired do not
        /// change what it shows.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor CreateUltraDateTimeEditor(int iTabIndex, System.DateTime dtmUpper, System.DateTime dtmLower, System.DateTime dtmDefault, bool bRequired, DataRow drVFile)
        {
            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
            string strName = iCareUtilities.RowToValStr(drVFile, "INTERNAL_COLUMN");

            Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpReturn = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            dtpReturn.Name = strCode;
            dtpReturn.NullText = "(none)";

            // SIZE is taken as a width in pixels; SIZE 100 gives a 120 by 25 editor, while 0 or
            // less falls back to 150 by 25.
            int iSizeChk = iCareUtilities.RowToValInt(drVFile, "SIZE");

            if (iSizeChk > 0)
            {
                dtpReturn.Size = new System.Drawing.Size(iSizeChk + 20, 25);
            }
            else
            {
                dtpReturn.Size = new System.Drawing.Size(150, 25);
            }
            dtpReturn.TabIndex = iTabIndex;
            // A null Value shows the NullText "(none)", and GetControlValue returns an empty
            // string for it.
            dtpReturn.Value = null;
            dtpReturn.Tag = drVFile;
            dtpReturn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dtpReturn.Appearance.BackColorDisabled = SystemColors.Window;
            dtpReturn.ButtonAppearance.BackColorDisabled = SystemColors.Control;

            // The Tag row belongs to the shared field table, so the USERMOD column is added to
            // that table once, on the first date editor built from it.
            if (!((DataRow)dtpReturn.Tag).Table.Columns.Contains("USERMOD"))
            {
                ((DataRow)dtpReturn.Tag).Table.Columns.Add("USERMOD");
            }

            // The same "DATETIME" test in GetControlValue picks the matching output format, so
            // mask and saved text stay in step.
            if (strCode.Contains("DATETIME"))
            {
                dtpReturn.MaskInput = "{date} {time}";
            }
            else
            {
                dtpReturn.MaskInput = "{date}";
            }

            dtpReturn.Anchor = System.Windows.Forms.AnchorStyles.Left;

            return dtpReturn;
        }

        /// <summary>
        /// Builds a text box filled with the field's DEFAULT text and limited by its UPPER value.
        /// </summary>
        private TextBox CreateTextBox(int iTabIndex, bool bMultiLine, DataRow drVFile)
        {
            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
            string strName = iCareUtilities.RowToValStr(drVFile, "INTERNAL_COLUMN");

            TextBox txtReturn = new System.Windows.Forms.TextBox();
            txtReturn.Name = strCode;

            if (bMultiLine == false)
            {
                txtReturn.Size = new System.Drawing.Size(220, 20);
            }
            else
            {
                txtReturn.Size = new System.Drawing.Size(220, 40);
            }

            txtReturn.TabIndex = iTabIndex;
            txtReturn.Tag = drVFile;
            txtReturn.Multiline = bMultiLine;
            txtReturn.Text = strDefault;
            txtReturn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            txtReturn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            // UPPER sets MaxLength; for an "X" field with UPPER 120 the box becomes a 40-pixel
            // word-wrapping multiline box, while UPPER 60 leaves it on one line.
            if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drVFile, "UPPER")))
            {
                txtReturn.MaxLength = iCareUtilities.RowToValInt(drVFile, "UPPER");

                // AcceptsReturn and AcceptsTab are off, so Enter and Tab are not typed into the
                // box.
                if ((iCareUtilities.RowToValStr(drVFile, "CODE_TYPE") == "X") && ((iCareUtilities.RowToValInt(drVFile, "UPPER")) >= 80))
                {
                    txtReturn.Multiline = true;
                    txtReturn.Height = 40;
                    txtReturn.AcceptsReturn = false;
                    txtReturn.AcceptsTab = false;
                    txtReturn.WordWrap = true;
                }

            }

            return txtReturn;
        }

        /// <summary>
        /// Builds a LabelLookup bound to a one-row "{none}" list; when the field has a DEFAULT, its
        /// tokens are replaced and the server is asked to resolve it, and the default is kept as
        /// the key value only if the search finds exactly one match.
        /// </summary>
        private LabelLookup CreateLabelLookup(int iTabIndex, DataRow drVFile)
        {
            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
            string strName = iCareUtilities.RowToValStr(drVFile, "INTERNAL_COLUMN");
            string strLookup = iCareUtilities.RowToValStr(drVFile, "TABLE");
            string strScreen = iCareUtilities.RowToValStr(drVFile, "TABLE_SCREEN");
            string strKeyValue = string.Empty;
            string strKeyText = "(none)";

            // The control gets the form's error provider and ReplaceTokenValues as its token
            // parser, so defaults and searches expand {NOW} and {DUZ(2)} the same way.
            LabelLookup llReturn = new LabelLookup(errorProvider1, new LabelLookup.delTokenParseMethod(this.ReplaceTokenValues));
            llReturn.Name = strCode;
            llReturn.TabIndex = iTabIndex;
            llReturn.Tag = drVFile;
            llReturn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            llReturn.TableName = strLookup;
            llReturn.TableScreen = strScreen;
            llReturn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            // The list table is named after the field CODE and starts with a "{none}" entry whose
            // code is null.
            DataTable dtData = new DataTable(iCareUtilities.RowToValStr((DataRow)llReturn.Tag, "CODE"));
            dtData.Columns.Add("CHOICE_CODE");
            dtData.Columns.Add("CHOICE_TEXT");

            DataRow drNone = dtData.NewRow();
            drNone.Table.Columns["CHOICE_CODE"].AllowDBNull = true;
            drNone["CHOICE_CODE"] = null;
            drNone["CHOICE_TEXT"] = "{none}";

            dtData.Rows.Add(drNone);

            llReturn.ValueMember = "CHOICE_CODE";
            llReturn.DisplayMember = "CHOICE_TEXT";
            llReturn.LookupMember = "KeyVal";
            llReturn.DataSource = dtData;

            // With no DEFAULT the control starts with no key value, which GetControlValue reports
            // as an empty string.
            if (strDefault != string.Empty)
            {
                //Do a lookup
                DataTable dtLookup;
                string strErr = string.Empty;

                try
                {
                    strDefault = ReplaceTokenValues(strDefault);
                }
                catch (ArgumentException e)
                {
                    strErr = e.Message;
                }

                // If token replacement threw an ArgumentException, the default text is used in the
                // query unchanged.
                string strRPCId = "BQI VFILE TABLE LOOKUP^" + strLookup + "^'" + strDefault + "^" + strScreen;
                dtLookup = iCareDocumentManager.Current.RPMSDataTable(strRPCId, "tmp_Lookup");

                // Exactly one match is required; the second column holds the display text, which
                // is added as a list item under the default key. Zero or several matches clear the
                // default.
                if (dtLookup.Rows.Count == 1)
                {
                    strKeyText = iCareUtilities.RowToValStr(dtLookup.Rows[0], dtLookup.Columns[1].ColumnName); //IEN is the first column, zero index
                    llReturn.AddListItem(strDefault, strKeyText);
                }
                else
                    strDefault = null;

                llReturn.KeyValue = strDefault;
            }
            llReturn.Refresh();

            return llReturn;
        }

        /// <summary>
        /// Builds the rich text box used for "W" fields; CreateControl passes true for bMultiLine,
        /// giving a 220 by 40 multiline box holding DEFAULT text and capped by UPPER.
        /// </summary>
        private RichTextBox CreateRichTextBox(int iTabIndex, bool bMultiLine, DataRow drVFile)
        {

            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
            string strName = iCareUtilities.RowToValStr(drVFile, "INTERNAL_COLUMN");

            RichTextBox rtxtReturn = new RichTextBox();
            rtxtReturn.Name = strCode;

            if (bMultiLine == false)
            {
                rtxtReturn.Size = new System.Drawing.Size(220, 20);
            }
            else
            {
                rtxtReturn.Size = new System.Drawing.Size(220, 40);
            }

            rtxtReturn.TabIndex = iTabIndex;
            rtxtReturn.Tag = drVFile;
            rtxtReturn.Multiline = bMultiLine;
            rtxtReturn.Text = strDefault;
            rtxtReturn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            rtxtReturn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drVFile, "UPPER")))
            {
                rtxtReturn.MaxLength = iCareUtilities.RowToValInt(drVFile, "UPPER");

                if ((iCareUtilities.RowToValStr(drVFile, "CODE_TYPE") == "X") && ((iCareUtilities.RowToValInt(drVFile, "UPPER")) >= 80))
                {
                    rtxtReturn.Multiline = true;
                    rtxtReturn.Height = 40;
                    rtxtReturn.AcceptsTab = false;
                    rtxtReturn.WordWrap = true;
                }

            }

            return rtxtReturn;

        }


        /// <summary>
        /// Widens a combo's drop-down list to fit its longest item without running past the right
        /// edge of the primary screen, never making it narrower than the combo itself.
        /// </summary>
        private void setWidthForDropDown(ComboBox cboSizeCheck)
        {
            // Every combo in this form is bound to a DataView, which implements IList, so the
            // sizing runs for each of them.
            if (cboSizeCheck.DataSource is System.Collections.IList)
            {
                using (Graphics graph = cboSizeCheck.CreateGraphics())
                {
                    int maxWidth = 0;
                    System.Collections.IList iList = cboSizeCheck.DataSource as System.Collections.IList;

                    int listCount = iList.Count;

                    // GetItemText returns the DisplayMember text of each row, so widths are
                    // measured on what the user sees.
                    for (int i = 0; i < listCount; i++)
                        maxWidth = Math.Max(maxWidth, (int)graph.MeasureString(cboSizeCheck.GetItemText(iList[i]), cboSizeCheck.Font).Width);

                    // Example: a longest item of 250 pixels becomes 270.
                    maxWidth += 20; // some extra space

                    // The limit is the primary screen's working width minus the form's screen X;
                    // with a working width of 1280 and X at 1100, the 270 pixels are cut to 180.
                    int boundaryX = this.PointToScreen(new Point(0, this.Left)).X;

                    if (maxWidth > Screen.PrimaryScreen.WorkingArea.Width - boundaryX)
                        maxWidth = Screen.PrimaryScreen.WorkingArea.Width - boundaryX;

                    // The drop-down stays at least as wide as the combo, so a 220-pixel combo
                    // keeps 220 in the example above.
                    cboSizeCheck.DropDownWidth = Math.Max(maxWidth, cboSizeCheck.Width);
                }
            }
        }
 
        /// <summary>
        /// Reads a field control's current value as text, choosing how by the CODE_TYPE in its Tag
        /// row; empty, unset or unknown cases return an empty string, never null.
        /// </summary>
        private string GetControlValue(Control ctrl)
        {
            // Each cast must match the control type CreateControl built for that code type; a Tag
            // row of another kind would throw here.
            switch (iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "CODE_TYPE"))
            {
                case "X":
                case "N":
                    return ((TextBox)ctrl).Text;
                case "W":
                    return ((RichTextBox)ctrl).Text;

                case "C":
                    if (((ComboBox)ctrl).SelectedValue != null)
                    {
                        return ((ComboBox)ctrl).SelectedValue.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }
                case "T":
                    if (ctrl.GetType() == typeof(LabelLookup))
                    {
                        if (((LabelLookup)ctrl).KeyValue != null)
                        {
                            return ((LabelLookup)ctrl).KeyValue;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    else
                    {
                        if (ctrl.GetType() == typeof(ComboBox))
                        {
                            if (((ComboBox)ctrl).SelectedValue != null)
                            {
                                if (((ComboBox)ctrl).SelectedValue.ToString() != null)
                                {
                                    return ((ComboBox)ctrl).SelectedValue.ToString();
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            }
                            else
                            {
                                return string.Empty;
                            }
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                // Dates are formatted with the date-time or date-only display format, chosen by
                // the same "DATETIME" test used for the editor's mask.
                case "D":

                    if (((Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)ctrl).Value != null)
                    {
                        if (iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "CODE").Contains("DATETIME"))
                        {
                            return ((Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)ctrl).DateTime.ToString(iCareUtilities.DateTimeDispFormat());
                        }
                        else
                        {
                            return ((Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)ctrl).DateTime.ToString(iCareUtilities.DateDispFormat());
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                default:
                    return string.Empty;
            }


        }

        /// <summary>
        /// Replaces the editor below the selector with controls for the field row drParam, keeping
        /// the selector and separator.
        /// </summary>
        private void RefreshParams(DBLayoutPanel dblpControl, DataRow drParam)
        {
            dblpControl.SuspendLayout();

            // Removing by index while counting down keeps the unvisited indexes valid.
            for (int i = dblpControl.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = dblpControl.Controls[i];

                // Only controls whose names contain "RegisterParam" or "Separator" survive, so the
                // designer's lblSpacer is also removed on the first refresh.
                if (!ctrl.Name.Contains("RegisterParam") && !ctrl.Name.Contains("Separator"))
                {
                    if (ctrl.GetType() == typeof(LabelLookup))
                    {
                        ((LabelLookup)ctrl).DataSource = null;
                    }
                    dblpControl.Controls.RemoveAt(i);
                }
            }

            // Starting at 0 makes the new control's TabIndex 0.
            int iCount = 0;
            iCount = CreateControl(drParam, iCount, Register, dblpControl);

            dblpControl.ResumeLayout();
        }


        /// <summary>
        /// Check whether any {TOKEN}s were in the default field. If so, each known {TOKEN}
        /// is replaced with its current value.
        /// </summary>
        /// <param name="strSource"></param>
        /// <returns></returns>
        public string ReplaceTokenValues(string strSource)
        {
            // The text is split at each "{" and then each piece at "}"; a piece with at least one
            // "}" gives the token before it. Example: "x {NOW} y" yields pieces "x ", "NOW} y", so
            // the token is "NOW". Replace swaps every copy of a token at once, unknown tokens stay
            // as written, and a null source throws on Split.
            string strRet = strSource;
            char[] cSplitUp = { '{' };

            string[] pieces = strSource.Split(cSplitUp);

            foreach (string piece in pieces)
            {
                char[] cSplitDown = { '}' };
                string[] spieces = piece.Split(cSplitDown);
                if (spieces.Length < 2)
                    continue;

                string strToken = spieces[0];

                switch (strToken)
                {
                    case "NOW":
                        // {NOW} becomes the server date at noon in the date-time display format.
                        strRet = strRet.Replace("{" + strToken + "}", iCareUtilities.GetServerDateNoon().ToString(iCareUtilities.DateTimeDispFormat()));
                        break;
                    case "DUZ(2)":
                        strRet = strRet.Replace("{" + strToken + "}", iCareDocumentManager.Current.ConnectInfo.DUZ2);
                        break;
                    default:
                        break;

                }

            }

            return strRet;

        }


        /// <summary>
        /// Sends the selected field and value for every patient and returns true if at least one
        /// save succeeded. It returns false with a message when no field is chosen or its control
        /// cannot be found, when the user declines a blank value, or when every save fails; an
        /// empty patient table sends nothing and returns false silently.
        /// </summary>
        private bool SaveToRPMS()
        {
            bool bRet = false;
            System.Text.StringBuilder sbSave;
            string strSQL = "BQI SAVE REGISTER DATA";
            string strUpdateErrors = string.Empty;

            ComboBox cboRegisterParam;
            DataRowView drvRegisterParam;

            // The indexer finds the selector by the name set in InitializeForm.
            cboRegisterParam = (ComboBox)dblpInput.Controls["cboRegisterParam"];
            drvRegisterParam = (DataRowView)cboRegisterParam.SelectedItem;

            if (drvRegisterParam == null)
            {
                MessageBox.Show("Batch parameter not selected - unable to save");
                return bRet;
            }

            string strInternalColumn = iCareUtilities.RowToValStr(drvRegisterParam.Row, "CODE");
            string strDisplayColumn = iCareUtilities.RowToValStr(drvRegisterParam.Row, "DISPLAY_COLUMN");

            // The blank first entry has an empty CODE, so leaving the selector on it stops the
            // save here.
            if (strInternalColumn.Length == 0)
            {
                MessageBox.Show("Batch parameter not selected - unable to save");
                return bRet;
            }

            Control[] crlList;
            // The search is recursive and must find exactly one control named after the CODE; none
            // or several stop the save.
            crlList = dblpInput.Controls.Find(strInternalColumn, true); //uniqueness better be here!

            if (crlList.Length != 1)
            {
                MessageBox.Show("Batch parameter not selected - unable to save");
                return bRet;
            }

            string strParamValue = GetControlValue(crlList[0]);

            // A blank value would clear the field for every patient, so the user must answer Yes
            // to go on.
            if (strParamValue.Length == 0)
            {
                DialogResult result = MessageBox.Show(this,
                    "Do you wish to overwrite any existing value of " + strDisplayColumn +
                    "\nfor the selected patient(s) with a blank value?",
                    "Confirm Save",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (result != DialogResult.Yes)
                    return false;
            }

            // Each patient gets its own save command and its own result check.
            foreach (DataRow dataRow in this.Patients.Rows)
            {
                string strDFN = iCareUtilities.RowToValStr(dataRow, "DFN");
                string strPN = iCareUtilities.RowToValStr(dataRow, "PN");
                string strIENS = iCareUtilities.RowToValStr(dataRow, "BKMIENS");
                string strACTION = "A"; //only needed if overwriting something else

                // A BKMIENS that is non-empty and not "0" marks an existing entry to edit ("E");
                // otherwise the action is add ("A").
                if (strIENS.Length > 0 && strIENS != "0")
                    strACTION = "E";

                // Example: register R, DFN 123, BKMIENS "0", code STATUS and value 2 give "BQI
                // SAVE REGISTER DATA^R^123^^A^STATUS=2".
                sbSave = new System.Text.StringBuilder(strSQL);
                sbSave.Append("^" + Register);
                sbSave.Append("^" + strDFN);
                if (strIENS != "0")
                {
                    sbSave.Append("^" + strIENS);
                }
                else
                    sbSave.Append("^");
                sbSave.Append("^" + strACTION);

                sbSave.Append("^" + strInternalColumn);
                sbSave.Append("=" + strParamValue);
                System.Data.DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable(sbSave.ToString(), "UpdateDxTag");
                // Success needs exactly one result row with RESULT "1"; anything else counts as a
                // failure for this patient.
                if (dtResult.Rows.Count == 1)
                {
                    if (iCareUtilities.RowToValStr(dtResult.Rows[0], "RESULT") == "1")
                        bRet = true;
                    else
                    {
                        // For a single patient the failure is shown at once and the loop ends; for
                        // many patients the patient's name is added to a list shown after the
                        // loop.
                        if (this.OnePatient)
                        {
                            MessageBox.Show("Unexpected error when saving to RPMS");
                            break;
                        }
                        else
                        {
                            if (strUpdateErrors.Length == 0)
                                strUpdateErrors = "The following patient(s) could not be updated for " + Register + ":\n";
                            strUpdateErrors = strUpdateErrors + "\n" + strPN + " -- Unexpected error when saving to RPMS";
                        }
                    }
                }
                else
                {
                    if (this.OnePatient)
                    {
                        MessageBox.Show("Unexpected error when saving to RPMS");
                        break;
                    }
                    else
                    {
                        if (strUpdateErrors.Length == 0)
                            strUpdateErrors = "The following patient(s) could not be updated for " + Register + ":\n";
                        strUpdateErrors = strUpdateErrors + "\n" + strPN + " -- Unexpected error when saving to RPMS";
                    }
                }
            }

            // Once bRet is true it stays true, so with some failures the list is shown and the
            // dialog still closes as saved.
            if (strUpdateErrors.Length > 0)
                MessageBox.Show(strUpdateErrors);

            return bRet;
        }

        #endregion
        #region "Event Methods"
        /// <summary>
        /// Blocks leaving a combo when a required value is missing or the field's server-side check
        /// fails, showing the reason through the error provider and setting e.Cancel to keep focus
        /// there.
        /// </summary>
        private void OnComboBox_Validating(object sender, CancelEventArgs e)
        {
            ComboBox cboSender = (ComboBox)sender;
            DataRow drVFile = (DataRow)cboSender.Tag;
            // SelectedValue is null or empty for the blank entry, so a required field fails while
            // it is selected.
            if (iCareUtilities.RowToValStr(drVFile, "REQ_OPT") == "R"
                && (cboSender.SelectedValue == null
                || string.IsNullOrEmpty(cboSender.SelectedValue.ToString())))
            {
                this.errorProvider1.SetError(cboSender, "A value is required in this field");
                e.Cancel = true;
            }
            else
            {
                this.errorProvider1.SetError(cboSender, null);
                // VALIDATION lists, separated by ";", the control names whose values are sent
                // together for checking.
                if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drVFile, "VALIDATION")))
                {
                    System.Text.StringBuilder sbArguments = new System.Text.StringBuilder("BQI VFILE DATA VALIDATION^");
                    sbArguments.Append(iCareUtilities.RowToValStr(drVFile, "VFILE_NUMBER") + "^");
                    // Example: "A;B" with values 1 and 2 builds "BQI VFILE DATA VALIDATION^" plus
                    // the VFILE_NUMBER, "^", then "A=1", character 28, "B=2".
                    string[] arrValidationCols = iCareUtilities.RowToValStr(drVFile, "VALIDATION").Split(';');
                    int count = 0;
                    string strRequiredMsg = string.Empty;
                    foreach (string strColumn in arrValidationCols)
                    {
                        // Character 28 goes between pairs, never before the first one.
                        if (count > 0)
                            sbArguments.Append((char)28); //|ASCII 28 separator|
                        // The panel indexer looks only at the panel's direct children by name; a
                        // missing control counts as an empty value.
                        var ctrl = this.dblpInput.Controls[strColumn];
                        string strColValue = string.Empty;
                        if (ctrl != null)
                        {
                            strColValue = GetControlValue(ctrl);
                        }

                        // Empty values gather display names into one message, falling back to the
                        // raw column name when no control was found.
                        if (string.IsNullOrEmpty(strColValue))
                        {
                            string strColDisplay = ctrl != null ? iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "DISPLAY_COLUMN") : strColumn;
                            if (count == 0)
                                strRequiredMsg = "Please enter values for the following fields: " + strColDisplay;
                            else
                            {
                                strRequiredMsg += "," + strColDisplay;
                            }
                        }

                        sbArguments.Append(strColumn + "=" + strColValue);
                        count++;
                    }

                    if (strRequiredMsg != string.Empty)
                    {
                        this.errorProvider1.SetError(cboSender, strRequiredMsg);
                        e.Cancel = true;
                    }
                    else
                    {
                        this.errorProvider1.SetError(cboSender, null);

                        // The server call is made only when VALID_INPUT is set and every listed
                        // value was filled in.
                        if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drVFile, "VALID_INPUT")))
                        {
                            DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable(sbArguments.ToString(), "dtValidate");
                            // One result row is expected; RESULT "1" passes, otherwise the
                            // server's MSG is shown, or failing that the field's tooltip, or a
                            // default text.
                            if (dtResult.Rows.Count == 1)
                            {
                                this.errorProvider1.SetError(cboSender, null);
                                DataRow drResult = dtResult.Rows[0];
                                string strResult = iCareUtilities.RowToValStr(drResult, "RESULT");
                                if (strResult == "1")
                                {
                                    this.errorProvider1.SetError(cboSender, null);
                                }
                                else
                                {
                                    if (iCareUtilities.RowToValStr(drResult, "MSG") != "")
                                        this.errorProvider1.SetError(cboSender, iCareUtilities.RowToValStr(drResult, "MSG"));
                                    else
                                        this.errorProvider1.SetError(cboSender, this.ttRegBatchEdit.GetToolTip(cboSender) == string.Empty ? "RPMS validation failed." : this.ttRegBatchEdit.GetToolTip(cboSender));
                                    e.Cancel = true;
                                }
                            }
                            else
                            {
                                this.errorProvider1.SetError(cboSender, "There was a problem validating the value in this field");
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Rebuilds the editor each time a different field is chosen, showing a wait cursor while
        /// server lookups run.
        /// </summary>
        private void OnRegisterParamComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ComboBox cboSender = (ComboBox)sender;
                // The selected item is a DataRowView over the field table, whose Row is passed on
                // to RefreshParams.
                DataRowView drLookup = (DataRowView)cboSender.SelectedItem;
                //if no selection was made (because search is active or user was clearing the search with a backspace
                //making the rowview null)  then skip this
                if (drLookup == null)
                    return;
                this.RefreshParams(this.dblpInput, drLookup.Row);
            }
            finally
            {
                // Runs on the early return too, so the cursor is never left as a wait cursor.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves only when every child control passes validation; on a failed save the dialog stays
        /// open so the user can retry or cancel.
        /// </summary>
        private void ubtnOK_Click(object sender, EventArgs e)
        {
            // ValidateChildren raises Validating on the child controls, including
            // OnComboBox_Validating for each combo.
            if (!this.ValidateChildren())
            {
                MessageBox.Show("Validation failed - please correct fields with error icons");
            }
            else
                if (SaveToRPMS())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
        }

        /// <summary>
        /// The Cancel button has CausesValidation set to false, so it closes the dialog even while
        /// a field is failing validation.
        /// </summary>
        private void ubtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion // Event Methods
    }
}
