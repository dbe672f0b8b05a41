/*
 * Builds the editors for the patient registration panel from VFILE definition rows, wires their
 * validation and change handlers, and expands {TOKEN} placeholders in rule strings. Each editor
 * keeps its VFILE row in Tag and binds to the column named by that row's CODE in bsRegData.
 * Picklist editors pull their data and column definitions from RPMS into m_dsPatientView under
 * fixed table names. Date editors track user edits through a USERMOD column: Enter clears it,
 * TextChanged sets it to "Y", and Validated acts only when it is "Y". Validation and token
 * expansion both read other editors' values by code from pnlRegDataFill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using System.Drawing;
using System.Resources;
using Infragistics.Win.UltraWinStatusBar;

namespace GalvoZa.iCare
{
    /// <summary>
    /// The ultimate in flexibility, this dialogbox is driven entirely by the rules found in the VFILE tables in RPMS.
    /// </summary>
    public partial class DPatientView : Form
    {
        //[─── DPatientViewReg /////////////////////////////////////////
        private void OnRichTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A typed caret would collide with the '^' that separates fields in the RPMS command
            // strings built in this class, so it is swallowed; the carriage return from Enter is
            // swallowed too.
            if (e.KeyChar == '^') e.Handled = true;
            if (e.KeyChar == '\r') e.Handled = true;
        }

        //Create controls that use the DropdownList Property
        private MultipleItemEditorReg CreateMultipleItemEditorReg(int iTabIndex, bool bRequired, string strPCCType, DataRow drVFile)
        {
            // CODE names the editor, the picklist data table and the bound column; TABLE is only
            // used below as the result-table name for choice lookups.
            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strRPMSTable = iCareUtilities.RowToValStr(drVFile, "TABLE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
            string strDisplayColumn = iCareUtilities.RowToValStr(drVFile, "DISPLAY_COLUMN");

            //Set up the MultipleItemCollection
            //This will be the table that holds all possible choices.
            DataTable dtLookup;
            // The command asks for this patient's rows (by DFN) for the display column, and the
            // result table is named after the editor's CODE.
            string strCommand = "BQI GET REG DATA BY PATIENT^" + Patient.DFN + "^" + strDisplayColumn;
            dtLookup = iCareDocumentManager.Current.RPMSDataTable(strCommand, strCode);
            // Tables.Add throws when a table of the same name is already in the DataSet, so any
            // earlier copy is dropped first, which lets the editor be rebuilt; Copy() yields a
            // table with no owning DataSet, which Add requires.
            if(m_dsPatientView.Tables.Contains(strCode)) m_dsPatientView.Tables.Remove(strCode);
            m_dsPatientView.Tables.Add(dtLookup.Copy());

            // The editor is used for display and in-grid editing only, so its Edit, OK and Cancel
            // toolbar buttons are hidden.
            MultipleItemEditorReg picklistMIE = new MultipleItemEditorReg();
            picklistMIE.Name = strCode;
            picklistMIE.TabIndex = iTabIndex;
            picklistMIE.Tag = drVFile;
            picklistMIE.Anchor = AnchorStyles.Left;
            picklistMIE.UltraToolBarManager.Tools["Edit"].SharedProps.Visible = false;
            picklistMIE.UltraToolBarManager.Tools["OK"].SharedProps.Visible = false;
            picklistMIE.UltraToolBarManager.Tools["Cancel"].SharedProps.Visible = false;
            // The grid gets its own copy, so grid edits do not reach the table kept in
            // m_dsPatientView; AcceptChanges then marks every copied row Unchanged, so later
            // row-state checks see only what the user changed.
            picklistMIE.DataSource = m_dsPatientView.Tables[strCode].Copy();
            ((DataTable)picklistMIE.DataSource).AcceptChanges();


            //Set up the items to Display
            //This will be the table that holds all the items to show.
            strCommand = "BQI GET VFILE DISPLAY^" + strDisplayColumn + "^R";
            // The second lookup returns one definition row per column of the display column's
            // data, stored under the display column's name and replacing any earlier one.
            dtLookup = iCareDocumentManager.Current.RPMSDataTable(strCommand, strDisplayColumn);
            if (m_dsPatientView.Tables.Contains(strDisplayColumn)) m_dsPatientView.Tables.Remove(strDisplayColumn);
            m_dsPatientView.Tables.Add(dtLookup.Copy());

            //then add the individual Columns from the BQI VFILE TABLE^<RPMS_TABLE> table.
            foreach (UltraGridColumn dgc in picklistMIE.UltraGrid.Rows.Band.Columns) dgc.Hidden = true;
            // Every grid column starts hidden, so only definition rows with COL_TYPE_VIEW "S"
            // whose CODE matches an existing grid column become visible; a CODE with no matching
            // column is passed over.
            foreach (DataRow drVF in m_dsPatientView.Tables[strDisplayColumn].Rows)
            {
                if (iCareUtilities.RowToValStr(drVF, "COL_TYPE_VIEW") == "S")
                {
                    string strColName = iCareUtilities.RowToValStr(drVF, "CODE");
                    
                    if (!picklistMIE.UltraGrid.Rows.Band.Columns.Exists(strColName))
                    {
                    }
                    else
                    {
                        UltraGridColumn dgc1 = picklistMIE.UltraGrid.Rows.Band.Columns[strColName];
                        dgc1.Hidden = false;

                        // SIZE sets the width only when positive; a row with an empty ACTION
                        // leaves its cell read-only in the grid.
                        string strHeaderCaption = iCareUtilities.RowToValStr(drVF, "DISPLAY_COLUMN");
                        int iColSize = iCareUtilities.RowToValInt(drVF, "SIZE");
                        dgc1.Header.Caption = strHeaderCaption;
                        if (iColSize > 0) dgc1.Width = iColSize;
                        if (iCareUtilities.RowToValStr(drVF, "ACTION").Length == 0)
                            dgc1.CellActivation = Activation.NoEdit;


                        //Valuelist setup
                        DataTable dtChoiceLookup;
                        // The code type picks how the column edits: "C", "D" and "T" change the
                        // column, while "X", "N", "W" and any other code leave it as the binding
                        // made it.
                        string strCodeType = iCareUtilities.RowToValStr(drVF, "CODE_TYPE");
                        if (strCodeType != null)
                        {
                            switch (strCodeType)
                            {
                                // Fixed choices: the stored value is CHOICE_CODE and the shown
                                // text is CHOICE_TEXT, and DropDownValidate rejects input that is
                                // not in the list.
                                case "C":
                                    //Check if any choices are provided; if yes, create a ValueList from these	
                                    strCommand = "BQI GET VFILE CHOICE^" + strDisplayColumn + "^" + strColName;
                                    dtChoiceLookup = iCareDocumentManager.Current.RPMSDataTable(strCommand, strRPMSTable);
                                    Infragistics.Win.ValueList vl = new Infragistics.Win.ValueList();
                                    foreach (DataRow drChoice in dtChoiceLookup.Rows)
                                    {
                                        vl.ValueListItems.Add(iCareUtilities.RowToValStr(drChoice, "CHOICE_CODE"), iCareUtilities.RowToValStr(drChoice, "CHOICE_TEXT"));
                                    }
                                    picklistMIE.UltraGrid.Rows.Band.Columns[strColName].ValueList = vl;
                                    picklistMIE.UltraGrid.Rows.Band.Columns[strColName].Style = ColumnStyle.DropDownValidate;
                                    break;
                                // Dates: a CODE containing "DATETIME" gets the date-time format,
                                // others the date-only format; a non-null Format also makes the
                                // sort below descending.
                                case "D":
                                    //Check to see if the column is a date, if so, set the format
                                    if (iCareUtilities.RowToValStr(drVF, "CODE").Contains("DATETIME"))
                                    {
                                        dgc1.Format = iCareUtilities.DateTimeDispFormat();
                                    }
                                    else
                                    {
                                        dgc1.Format = iCareUtilities.DateDispFormat();
                                    }
                                    break;
                                case "X":
                                    //Check for word processing field, currently takes too long to load from RPMS, so we don't, we just don't show it.

                                    break;
                                // Table lookups get a dropdown only when TABLE_LOOKUP is not "Y";
                                // the dropdown stores the row's IEN and shows the second column
                                // (index 1) of the returned table, so that table needs an IEN
                                // column and at least two columns.
                                case "T":
                                    string strTableLookup = iCareUtilities.RowToValStr(drVF, "TABLE");
                                    if (iCareUtilities.RowToValStr(drVF, "TABLE_LOOKUP") != "Y")
                                    {
                                        UltraDropDown udd = new UltraDropDown();
                                        udd.Name = "udd" + strCode;
                                        strCommand = "BQI GET VFILE TABLE^" + strTableLookup;
                                        dtChoiceLookup = iCareDocumentManager.Current.RPMSDataTable(strCommand, strTableLookup);
                                        // The IEN column is made nullable before the table becomes
                                        // the dropdown's data source.
                                        dtChoiceLookup.Columns["IEN"].AllowDBNull = true;
                                        udd.DataSource = dtChoiceLookup.DefaultView;
                                        udd.ValueMember = "IEN";
                                        udd.DisplayMember = dtChoiceLookup.Columns[1].ColumnName;
                                        picklistMIE.UltraGrid.Rows.Band.Columns[strColName].ValueList = udd;
                                        picklistMIE.UltraGrid.Rows.Band.Columns[strColName].Style = ColumnStyle.DropDownValidate;
                                    }
                                    break;
                                case "N":
                                    //Check to see if the column is 'N', Numeric, do it...? It will error if using the MaskedEdit
                                    break;

                                case "W":
                                    //Check for word processing field, currently takes too long to load from RPMS, so we don't, we just don't show it.

                                    break;
                            }
                        }
                    }
                }
            }
            //Some glitches in RPMS, just try the sorting here:
            foreach (UltraGridColumn ugc in picklistMIE.UltraGrid.Rows.Band.Columns)
            {
                // Only the visible column at header position 1 is sorted: descending when it has a
                // Format (the dates set above, newest first), ascending otherwise.
                if (!ugc.Hidden && ugc.Header.VisiblePosition == 1)
                {
                    if (ugc.Format != null)
                    {
                        picklistMIE.UltraGrid.Rows.Band.SortedColumns.Add(ugc.Key.ToString(), true);
                    }
                    else
                    {
                        picklistMIE.UltraGrid.Rows.Band.SortedColumns.Add(ugc.Key.ToString(), false);
                    }
                }
            }
            return picklistMIE;
        }
        //─────────────────────────────────────────────────────────────────
        //[─── UltraDateTimeEditor /////////////////////////////////////////
        private UltraDateTimeEditor CreateUltraDateTimeEditor(int iTabIndex, DateTime dtmUpper, DateTime dtmLower, DateTime dtmDefault, Boolean bRequired, DataRow drVFile)
        {
            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
            string strInternalCol = iCareUtilities.RowToValStr(drVFile, "INTERNAL_COLUMN");

            UltraDateTimeEditor udteRegEdit = new UltraDateTimeEditor();
            udteRegEdit.Name = strCode;
            udteRegEdit.NullText = "(none)";
            // SIZE plus 20 gives the width, e.g. SIZE 100 gives 120; zero or a missing size falls
            // back to 150, and the height is always the collapsed group-box height.
            int iSize = iCareUtilities.RowToValInt(drVFile, "SIZE");
            if (iSize > 0)
            {
                udteRegEdit.Size = new Size(iSize + 20, DPatientView.m_conUltExpGrpBoxMinHgt_Collapsed);
            }
            else
            {
                udteRegEdit.Size = new Size(150, DPatientView.m_conUltExpGrpBoxMinHgt_Collapsed);
            }
            udteRegEdit.TabIndex = iTabIndex;
            // Starting at null shows the "(none)" text until the binding supplies a value.
            udteRegEdit.Value = null;
            udteRegEdit.Tag = drVFile;
            udteRegEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // A disabled editor keeps the normal window and button colors, so read-only dates stay
            // readable.
            udteRegEdit.Appearance.BackColorDisabled = System.Drawing.SystemColors.Window;
            udteRegEdit.ButtonAppearance.BackColorDisabled = System.Drawing.SystemColors.Control;

            // The USERMOD column is added to the VFILE table on the first date editor and shared
            // by all its rows; the Enter, TextChanged and Validated handlers write it, so it must
            // exist before they run.
            if (!((DataRow)udteRegEdit.Tag).Table.Columns.Contains("USERMOD"))
            { ((DataRow)udteRegEdit.Tag).Table.Columns.Add("USERMOD"); }

            udteRegEdit.Anchor = AnchorStyles.Left;
            // Formatting is turned on for this binding, so the bound column's value is converted
            // to and from the editor's Value.
            udteRegEdit.DataBindings.Add("Value", bsRegData, strCode, true);
            // The handler order matters: Enter clears USERMOD, TextChanged sets it, Validating
            // checks the value, and Validated acts only on a value the user typed.
            udteRegEdit.TextChanged += new EventHandler(OnDateTimeEditor_TextChanged);
            udteRegEdit.Enter += new EventHandler(OnDateTimeEditor_Enter);
            udteRegEdit.Validating += new CancelEventHandler(OnDateTimeEditor_Validating);
            udteRegEdit.Validated += new EventHandler(OnDateTimeEditor_Validated);

            return udteRegEdit;
        }
        private void OnDateTimeEditor_Validating(object sender, CancelEventArgs e)
        {
            UltraDateTimeEditor udte = (UltraDateTimeEditor)sender;
            // A disabled editor always passes and loses any earlier error icon.
            if (!udte.Enabled)
            {
                errorProvider1.SetError(udte, null);
            }
            else
            {
                string strValidate;
                DataRow drVF = (DataRow)udte.Tag;

                // A required ("R") field left empty keeps focus through e.Cancel until a date is
                // entered.
                if (iCareUtilities.RowToValStr(drVF, "REQ_OPT") == "R" && udte.Value == null)
                {
                    errorProvider1.SetError(udte, "A value is required in this field");
                    e.Cancel = true;
                }
                else
                {
                    errorProvider1.SetError(udte, null);
                    // VALIDATION is a ';' list of field codes, and an asterisk marks a code as
                    // optional; all listed values are joined into one RPMS validation command.
                    if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drVF, "VALIDATION")))
                    {
                        strValidate = "BQI VFILE DATA VALIDATION^";
                        strValidate = strValidate + iCareUtilities.RowToValStr(drVF, "VFILE_NUMBER") + "^";
                        
                        // Example: VALIDATION "DOB;SX*", where DOB holds "X" and SX is empty,
                        // builds "BQI VFILE DATA VALIDATION^" + VFILE_NUMBER + "^DOB=X" + "\x001C"
                        // + "SX=", and raises no message because SX is optional.
                        string[] strParams = iCareUtilities.RowToValStr(drVF, "VALIDATION").Split(';');
                        int iCnt = 0;
                        string strReqFields = string.Empty;
                        foreach (string strParam in strParams)
                        {
                            string strParamCode = strParam.Replace("*", "");
                            bool bOptional = strParam.Contains("*");
                            if (iCnt > 0) strValidate = strValidate + "\x001C";

                            string strParamValue;
                            // A code with a matching control in pnlRegDataFill uses that control's
                            // value; any other code is looked up as a hidden field.
                            Control ctlCtrl = GetControl(pnlRegDataFill, strParamCode);
                            if (ctlCtrl != null)
                            {
                                strParamValue = GetControlValue(ctlCtrl);
                            }
                            else
                            {
                                strParamValue = GetHiddenFieldValue(strParamCode);
                            }
                            // Each missing required value adds its display name to one message, or
                            // the raw code when no control holds it, e.g. "...fields: Date of
                            // Birth,SX".
                            if (string.IsNullOrEmpty(strParamValue) && !bOptional)
                            {
                                string strFieldName = ctlCtrl != null ? iCareUtilities.RowToValStr((DataRow)ctlCtrl.Tag, "DISPLAY_COLUMN") : strParamCode;
                                if (strReqFields == string.Empty)
                                {
                                    strReqFields = "Please enter values for the following fields: " + strFieldName;
                                }
                                else
                                {
                                    strReqFields = strReqFields + "," + strFieldName;
                                }
                            }
                            strValidate = strValidate + strParamCode + "=" + strParamValue;
                            iCnt = iCnt + 1;
                        }
                        // Any missing required value blocks focus from leaving, and the server is
                        // not called.
                        if (strReqFields != string.Empty)
                        {
                            errorProvider1.SetError(udte, strReqFields);
                            e.Cancel = true;
                        }
                        else
                        {
                            errorProvider1.SetError(udte, null);

                            // The built command is sent only when VALID_INPUT is non-empty;
                            // otherwise the field passes once its listed values are present.
                            if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drVF, "VALID_INPUT")))
                            {                                
                                // The reply is expected as one row with RESULT and MSG columns.
                                DataTable dtValidate = DocManager.RPMSDataTable(strValidate, "dtValidate");
                                // Any row count other than one shows an error icon and returns
                                // without setting e.Cancel, so focus can still leave the field.
                                if (dtValidate.Rows.Count != 1)
                                {
                                    errorProvider1.SetError(udte, "There was a problem validating the value in this field");
                                    return;
                                }
                                else
                                {
                                    errorProvider1.SetError(udte, null);
                                    DataRow drRes = dtValidate.Rows[0];
                                    string strResult = iCareUtilities.RowToValStr(drRes, "RESULT");
                                    // RESULT "1" passes; any other result shows MSG, or the
                                    // editor's tooltip when MSG is empty, or a fixed text when
                                    // both are empty, and keeps focus.
                                    if (strResult == "1")
                                    {
                                        errorProvider1.SetError(udte, null);
                                    }
                                    else
                                    {
                                        if (iCareUtilities.RowToValStr(drRes, "MSG") != "")
                                        {
                                            errorProvider1.SetError(udte, iCareUtilities.RowToValStr(drRes, "MSG"));
                                        }
                                        else
                                        {
                                            errorProvider1.SetError(udte, ttpRegister.GetToolTip(udte) == string.Empty ? "RPMS validation failed." : ttpRegister.GetToolTip(udte));
                                        }
                                        e.Cancel = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }            
        }
        private void OnDateTimeEditor_Validated(object sender, EventArgs e)
        {
            UltraDateTimeEditor udte = (UltraDateTimeEditor)sender;
            // Only a value the user typed since entering the field triggers the follow-up;
            // resetting USERMOD stops a second validation from repeating it without new typing.
            if (iCareUtilities.RowToValStr((DataRow)udte.Tag, "USERMOD") == "Y")
            {
                ((DataRow)udte.Tag)["USERMOD"] = "";
                if (udte.Tag != null && udte.Tag.GetType() == typeof(DataRow))
                {
                    // CLEAR_FIELDS names the fields that ClearFields resets once this date
                    // changes.
                    ClearFields(iCareUtilities.RowToValStr((DataRow)udte.Tag, "CLEAR_FIELDS"));
                }
                //Set any fields that have the DEFAULT of this control.
                foreach (DataRow drVF in m_dsPatientView.Tables["Register Params"].Rows)
                {
                    // Every Register Params row whose DEFAULT contains this editor's {CODE}
                    // receives a copy of this editor's value, but only when its own control is
                    // still empty. Example: a row with DEFAULT "{ADM DATE}" and an empty control
                    // receives the date just entered.
                    if (iCareUtilities.RowToValStr(drVF, "DEFAULT").Contains("{" + iCareUtilities.RowToValStr((DataRow)udte.Tag, "CODE") + "}"))
                    {
                        //makes sure we don't change the value if it has been set
                        if (string.IsNullOrEmpty(GetControlValue(GetControl(pnlRegDataFill, iCareUtilities.RowToValStr(drVF, "CODE")))))
                        {
                            SetControlValue(GetControl(pnlRegDataFill, iCareUtilities.RowToValStr(drVF, "CODE")),
                                GetControlValue(GetControl(pnlRegDataFill, iCareUtilities.RowToValStr((DataRow)udte.Tag, "CODE"))));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A value that the binding or the code put in before the user entered the field is not
        /// a user edit.
        /// </summary>
        private void OnDateTimeEditor_Enter(object sender, EventArgs e)
        {
            ((DataRow)((UltraDateTimeEditor)sender).Tag)["USERMOD"] = "";
        }
        /// <summary>
        /// Changes made by the binding before Enter also set "Y", but Enter clears them, so a flag
        /// still set at Validated means the user typed.
        /// </summary>
        private void OnDateTimeEditor_TextChanged(object sender, EventArgs e)
        {
            UltraDateTimeEditor udte = (UltraDateTimeEditor)sender;
            ((DataRow)udte.Tag)["USERMOD"] = "Y";
        }
        //─────────────────────────────────────────────────────────────────
        //[─── TextBox /////////////////////////////////////////
        private TextBox CreateTextBox(int iTabIndex, Boolean bMultiLine, DataRow drVFile)
        {
            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
            string strInternalCol = iCareUtilities.RowToValStr(drVFile, "INTERNAL_COLUMN");

            TextBox tbRegEdit = new TextBox();
            tbRegEdit.Name = strCode;
            if (!bMultiLine)
            {
                // Single-line boxes are 220 wide and 5 pixels shorter than the collapsed group-box
                // height; multi-line boxes are 15 pixels taller.
                tbRegEdit.Size = new Size(220, DPatientView.m_conUltExpGrpBoxMinHgt_Collapsed - 5);
            }
            else
            {
                tbRegEdit.Size = new Size(220, DPatientView.m_conUltExpGrpBoxMinHgt_Collapsed + 15);
            }
            tbRegEdit.TabIndex = iTabIndex;
            tbRegEdit.Tag = drVFile;
            tbRegEdit.Multiline = bMultiLine;
            // DEFAULT text is set before the binding is added.
            tbRegEdit.Text = strDefault;
            tbRegEdit.Anchor = AnchorStyles.Left;

            tbRegEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // UPPER is the largest length allowed; a "X" field with UPPER of 80 or more, e.g. 120,
            // becomes a taller word-wrapped box in which Enter and Tab do not insert characters.
            if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drVFile, "UPPER")))
            {
                tbRegEdit.MaxLength = iCareUtilities.RowToValInt(drVFile, "UPPER");
                if (iCareUtilities.RowToValStr(drVFile, "CODE_TYPE") == "X" && iCareUtilities.RowToValInt(drVFile, "UPPER") >= 80)
                {
                    tbRegEdit.Multiline = true;
                    tbRegEdit.Height = DPatientView.m_conUltExpGrpBoxMinHgt_Collapsed + 15;
                    tbRegEdit.AcceptsReturn = false;
                    tbRegEdit.AcceptsTab = false;
                    tbRegEdit.WordWrap = true;
                }
            }
            
            // Unlike the date editor, this binding has no formatting argument, so Text binds
            // straight to the column value.
            tbRegEdit.DataBindings.Add("Text", bsRegData, strCode);
            tbRegEdit.KeyPress += new KeyPressEventHandler(OnTextBox_KeyPress);
            tbRegEdit.Validating += new CancelEventHandler(OnTextBox_Validating);
            tbRegEdit.TextChanged += new EventHandler(OnTextBox_TextChanged);
            tbRegEdit.Validated += new EventHandler(OnTextBox_Validated);

            return tbRegEdit;
        }

        private RichTextBox CreateRichTextBox(int iTabIndex, Boolean bMultiLine, DataRow drVFile)
        {
            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
            string strInternalCol = iCareUtilities.RowToValStr(drVFile, "INTERNAL_COLUMN");

            RichTextBox tbRegEdit = new RichTextBox();
            tbRegEdit.Name = strCode;
            if (!bMultiLine)
            {
                // Sized and filled by the same rules as CreateTextBox.
                tbRegEdit.Size = new Size(220, DPatientView.m_conUltExpGrpBoxMinHgt_Collapsed - 5);
            }
            else
            {
                tbRegEdit.Size = new Size(220, DPatientView.m_conUltExpGrpBoxMinHgt_Collapsed + 15);
            }
            tbRegEdit.TabIndex = iTabIndex;
            tbRegEdit.Tag = drVFile;
            tbRegEdit.Multiline = bMultiLine;
            tbRegEdit.Text = strDefault;
            tbRegEdit.Anchor = AnchorStyles.Left;

            tbRegEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drVFile, "UPPER")))
            {
                tbRegEdit.MaxLength = iCareUtilities.RowToValInt(drVFile, "UPPER");
                // RichTextBox has no AcceptsReturn, so the KeyPress handler swallowing '\r' is
                // what keeps Enter from adding lines.
                if (iCareUtilities.RowToValStr(drVFile, "CODE_TYPE") == "X" && iCareUtilities.RowToValInt(drVFile, "UPPER") >= 80)
                {
                    tbRegEdit.Multiline = true;
                    tbRegEdit.Height = DPatientView.m_conUltExpGrpBoxMinHgt_Collapsed + 15;
                    tbRegEdit.AcceptsTab = false;
                    tbRegEdit.WordWrap = true;
                }
            }
            tbRegEdit.DataBindings.Add("Text", bsRegData, strCode);
            // Its own handler set is wired, starting with the KeyPress handler above that drops
            // '^' and Enter.
            tbRegEdit.KeyPress += new KeyPressEventHandler(OnRichTextBox_KeyPress);
            tbRegEdit.Validating += new CancelEventHandler(OnRichTextBox_Validating);
            tbRegEdit.TextChanged += new EventHandler(OnRichTextBox_TextChanged);
            tbRegEdit.Validated += new EventHandler(OnRichTextBox_Validated);

            return tbRegEdit;
        }

        //─────────────────────────────────────────────────────────────────


        //[─── DPatientViewReg /////////////////////////////////////////

        public string ReplaceTokenValues(string strSource)
        {
            string strReturn = strSource;
            // Splitting on '{' and then on '}' finds each token. Example: "X^{DFN}^{SX}" gives the
            // pieces "X^", "DFN}^" and "SX}", so the tokens are DFN and SX; a piece with no '}' is
            // skipped.
            string[] strCurly = strSource.Split(new char[] { '{' });
            foreach (string strBracket in strCurly)
            {
                string[] strBracketCodes = strBracket.Split(new char[] { '}' });
                if (strBracketCodes.Length < 2) continue;
                string strTokenCode = strBracketCodes[0];

                // Built-in tokens are replaced by their raw value, while any other token is taken
                // as a control code and replaced by that control's value in double quotes; Replace
                // swaps every occurrence of the token at once.
                switch (strTokenCode)
                {
                    case "NOW":
                        // NOW becomes the server's current date at noon, written in the date-time
                        // display format.
                        strReturn = strReturn.Replace("{" + strTokenCode + "}", iCareUtilities.GetServerDateNoon().ToString(iCareUtilities.DateTimeDispFormat()));
                        break;
                    case "DUZ(2)":
                        strReturn = strReturn.Replace("{" + strTokenCode + "}", iCareDocumentManager.Current.ConnectInfo.DUZ2);
                        break;
                    case "SX":
                        strReturn = strReturn.Replace("{" + strTokenCode + "}", this.Patient.Gender);
                        break;
                    case "DFN":
                        strReturn = strReturn.Replace("{" + strTokenCode + "}", this.Patient.DFN.ToString());
                        break;
                    default:
                        // An unknown code or an empty control throws ArgumentException, so callers
                        // must catch it and can show its message to the user.
                        if (GetControl(pnlRegDataFill, strTokenCode) == null)
                        {
                            throw new ArgumentException("Field not found.");
                        }
                        string strTokenValue =  GetControlValue(GetControl(pnlRegDataFill, strTokenCode));
                        if (string.IsNullOrEmpty(strTokenValue))
                        {
                            // The message uses the field's DISPLAY_COLUMN text, so the user sees
                            // which field to fill in.
                            throw new ArgumentException("Please enter a value for " + iCareUtilities.RowToValStr((DataRow)GetControl(pnlRegDataFill, strTokenCode).Tag, "DISPLAY_COLUMN"));
                        }
                        else
                        {
                            strReturn = strReturn.Replace("{" + strTokenCode + "}", "\"" + strTokenValue + "\"");
                        }
                        break;
                }
            }

            return strReturn;
        }

    }
}
