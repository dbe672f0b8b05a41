/*
 * Builds, reads, clears and checks the data-entry fields of the register panel, and runs register
 * reports. Each generated field control carries its definition DataRow in Tag, and columns of that
 * row such as CODE, CODE_TYPE, REQ_OPT, TRIGGER and VALIDATION decide how it is handled. Controls
 * are found by name in pnlRegDataFill through GetControl, so a definition's CODE must equal the
 * control's Name. Field values live on the current row of bsRegData. Server data comes from
 * DocManager.RPMSDataTable calls whose parameters are joined with '^'. When a lookup value is
 * edited, GetTriggerTable is called and its result goes to ProcessTriggers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
    public partial class DPatientView : Form
    {
        /// <summary>
        /// Empties the table behind a combo and adds one blank row, so the combo offers an empty
        /// choice. The row's columns depend on the layout: tables with Column1 use Column1 as text
        /// and IEN as key, and all others use CHOICE_TEXT and CHOICE_CODE.
        /// </summary>
        private void ClearComboBoxItems(ComboBox cboClear)
        {
            DataTable dtInternalData = null;
            Object cboDataSource = cboClear.DataSource;
            // The combo's DataSource must be exactly a DataView or a DataTable. The type test
            // compares exact types, so a derived type does not match either branch.
            if (cboDataSource.GetType() == typeof(DataView))
            {
                // For a DataView the underlying table is cleared, not only the rows the view
                // shows.
                dtInternalData = ((DataView)cboDataSource).Table;
            }
            else if (cboDataSource.GetType() == typeof(DataTable))
            {
                dtInternalData = (DataTable)cboDataSource;
            }
            // Clear removes every row from the table, so any other control or view over the same
            // table also loses its rows.
            dtInternalData.Clear();
 
            DataRow drNew = dtInternalData.NewRow();

            if (drNew.Table.Columns.Contains("Column1"))
            {
                drNew["Column1"] = string.Empty;
                //allow null key value
                drNew.Table.Columns["IEN"].AllowDBNull = true;
                // AllowDBNull is a column setting, so it stays in force for every later row added
                // to this table.
                drNew["IEN"] = DBNull.Value;
            }
            else
            {
                drNew["CHOICE_TEXT"] = string.Empty;
                //allow null key value
                drNew.Table.Columns["CHOICE_CODE"].AllowDBNull = true;
                drNew["CHOICE_CODE"] = DBNull.Value;
            }

            // Only tables with a PROVIDER column get this value on the blank row; others leave it
            // out.
            if (drNew.Table.Columns.Contains("PROVIDER"))
            {
                drNew["PROVIDER"] = "P";
            }

            dtInternalData.Rows.Add(drNew);
        }

        /// <summary>
        /// Returns a field's value from the current bsRegData row. A key with no matching column
        /// returns the loaded patient's DFN when the key is "DFN", and null for any other key.
        /// bsRegData.Current must be a DataRowView. The validation handler uses this for fields
        /// that have no control on the panel.
        /// </summary>
        private string GetHiddenFieldValue(string strFieldKey)
        {
            DataRow drPatient = ((DataRowView)bsRegData.Current).Row;
            if (drPatient.Table.Columns.Contains(strFieldKey))
            {
                return iCareUtilities.RowToValStr(drPatient, strFieldKey);
            }
            else
            {
                if (strFieldKey == "DFN") return Patient.DFN.ToString();
                else return null;
            }
        }

        /// <summary>
        /// Writes a string into the current bsRegData row, converted to the column's type. String,
        /// DateTime, Int32 and Double columns are handled; a column of any other type, or a key
        /// with no column, is left unchanged without error. For example, "12" into an Int32 column
        /// stores 12, while "abc" throws an ArgumentException whose parameter name is "PARMS".
        /// </summary>
        private void SetHiddenFieldValue(string strFieldKey, string strValue)
        {
            DataRow drPatient = ((DataRowView)bsRegData.Current).Row;
            if (drPatient.Table.Columns.Contains(strFieldKey))
            {
                DataColumn dcPatient = drPatient.Table.Columns[strFieldKey];
                // Type.GetType("System.String") gives the same Type object as typeof(string), so
                // this is an exact column type test.
                if (dcPatient.DataType == Type.GetType("System.String"))
                {
                    drPatient[strFieldKey] = strValue;
                }
                else if (dcPatient.DataType == Type.GetType("System.DateTime"))
                {
                    DateTime dtValue;
                    // TryParse uses the current culture, so date and number formats follow the
                    // machine's regional settings.
                    if (DateTime.TryParse(strValue, out dtValue))
                    {
                        drPatient[strFieldKey] = dtValue;
                    }
                    else
                    {
                        throw new System.ArgumentException("Invalid DateTime trigger result value for field: " + strFieldKey, "PARMS");
                    }
                }
                else if (dcPatient.DataType == Type.GetType("System.Int32"))
                {
                    int iValue;
                    if (int.TryParse(strValue, out iValue))
                    {
                        drPatient[strFieldKey] = iValue;
                    }
                    else
                    {
                        throw new System.ArgumentException("Invalid integer trigger result value for field: " + strFieldKey, "PARMS");
                    }
                }
                else if (dcPatient.DataType == Type.GetType("System.Double"))
                {
                    double dValue;
                    if (double.TryParse(strValue, out dValue))
                    {
                        drPatient[strFieldKey] = dValue;
                    }
                    else
                    {
                        throw new System.ArgumentException("Invalid numeric (double) trigger result value for field: " + strFieldKey, "PARMS");
                    }
                }
            }
        }

        /// <summary>
        /// Builds and runs the trigger call for a field definition, returning its result table or
        /// null. Nothing runs unless TRIGGER is "Y". The call starts with TRIG_RPC, and each
        /// ';'-separated code in TRIG_CODES adds '^' plus that control's value. For example,
        /// TRIG_RPC "X" and TRIG_CODES "A;*B", with control A holding "5", give "X^5^".
        /// </summary>
        private DataTable GetTriggerTable(DataRow drDefRow)
        {
            if (iCareUtilities.RowToValStr(drDefRow, "TRIGGER") == "Y")
            {
                StringBuilder sbParms = new StringBuilder(iCareUtilities.RowToValStr(drDefRow, "TRIG_RPC"));
                string strCodeValues = iCareUtilities.RowToValStr(drDefRow, "TRIG_CODES");
                string[] strCodes = strCodeValues.Split(';');
                int iCtrlCount = 0;

                //ignored fields (fields that trigger the record pull that will be prompted for GUI entry)
                foreach (string strCurField in strCodes)
                {
                    string strIgnoreDataChange;
                    // A '*' anywhere in the code is removed to get the control name; its presence
                    // marks the field as one whose value is not sent.
                    strIgnoreDataChange = strCurField.Replace("*", "");
                    
                    bool ignore = strCurField.Contains("*");

                    // The separator is added for every code, so the piece positions stay fixed
                    // even when a value is empty.
                    sbParms.Append("^");
                    

                    Control ctrlTrigCtrl = GetControl(pnlRegDataFill, strIgnoreDataChange);
                    if (ctrlTrigCtrl != null)
                    {
                        string strValue = string.Empty;
                        if (!ignore)
                        {
                            strValue = GetControlValue(ctrlTrigCtrl);
                            // An empty value for an unmarked field is sent as "@", while a
                            // '*'-marked field sends an empty piece.
                            if (string.IsNullOrEmpty(strValue) && !ignore) strValue = "@";
                        }
                        sbParms.Append(strValue);
                        iCtrlCount++;
                    }
                    else
                    {
                        // If any named control is missing from the panel, no call is made and the
                        // whole trigger is skipped.
                        return null;
                    }
                }

                DataTable dtTrigger = DocManager.RPMSDataTable(sbParms.ToString(), "TriggerResults");
                
                return dtTrigger;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns "tag^tagIEN^status^statusCode" for the diagnostic tag tied to a register. It
        /// finds the register's TAG in the CARE table, maps that tag name to its IEN through the
        /// DxCats table, loads the patient's diagnostic categories, then finds that IEN's STATUS
        /// and maps it to a name through TagStatuses. Each lookup stops at its first match. A piece
        /// whose lookup finds no row stays empty.
        /// </summary>
        private string GetAssocDxTagInfo(string strRegister)
        {
            string strReturnString = string.Empty;
            string strRpcCall = "BQI GET TABLE^CARE";
            string strDxCat = string.Empty;
            string strDxCatIen = string.Empty;
            string strStatus = string.Empty;
            string strStatusIEN = string.Empty;
            DataTable dtParms = DocManager.RPMSDataTable(strRpcCall, "Care");
            foreach (DataRow drParms in dtParms.Rows)
            {
                if (iCareUtilities.RowToValStr(drParms, "REGISTER") == strRegister)
                {
                    strDxCat = iCareUtilities.RowToValStr(drParms, "TAG");
                    break;
                }
            }
            DataTable dtDxCat = iCareUtilities.RPMSGetGlobalTable("DxCats", false);
            foreach (DataRow drDxCat in dtDxCat.Rows)
            {
                if (iCareUtilities.RowToValStr(drDxCat, "Column1") == strDxCat)
                {
                    strDxCatIen = iCareUtilities.RowToValStr(drDxCat, "IEN");
                    break;
                }
            }
            strRpcCall = "BQI PAT DX CAT^" + Patient.DFN.ToString();
            DataTable dtPatDx = DocManager.RPMSDataTable(strRpcCall, "PatDxCats");
            //Add field for unique status key value
            DataColumn dcUniqueStatusKey = dtPatDx.Columns.Add("TAG_STATUS");
            foreach (DataRow drPatDx in dtPatDx.Rows)
            {
                drPatDx["TAG_STATUS"] = iCareUtilities.RowToValStr(drPatDx, "DIAG_CAT_IEN") + "_" + iCareUtilities.RowToValStr(drPatDx, "STATUS");
            }
            // AcceptChanges marks the filled TAG_STATUS values as unchanged, so the copy holds no
            // pending modifications.
            dtPatDx.AcceptChanges();
            //Set the tags to refresh the next time they are displayed

            ugdDxTagFactors.Tag = "Refresh";
            ugdSnapDiagTags.Tag = "Refresh";
            
            // A DataSet rejects two tables with the same name, so the old PatDxCats table is
            // removed first. Adding a copy is needed because a DataTable can belong to only one
            // DataSet.
            if (m_dsPatientView.Tables.IndexOf("PatDxCats") != -1) m_dsPatientView.Tables.Remove("PatDxCats");
            m_dsPatientView.Tables.Add(dtPatDx.Copy());
            foreach (DataRow drPatDxToFind in m_dsPatientView.Tables["PatDxCats"].Rows)
            {
                if (iCareUtilities.RowToValStr(drPatDxToFind, "DIAG_CAT_IEN") == strDxCatIen)
                {
                    strStatusIEN = iCareUtilities.RowToValStr(drPatDxToFind, "STATUS");
                    break;
                }
            }
            DataTable dtStatus = iCareUtilities.RPMSGetGlobalTable("TagStatuses", false);
            foreach (DataRow drStatus in dtStatus.Rows)
            {
                if (iCareUtilities.RowToValStr(drStatus, "CODE") == strStatusIEN)
                {
                    strStatus = iCareUtilities.RowToValStr(drStatus, "Column1");
                    break;
                }
            }
            strReturnString = strDxCat + "^" + strDxCatIen + "^" + strStatus + "^" + strStatusIEN;
            return strReturnString;
        }

        /// <summary>
        /// Returns true only for the "HIV Management System" register, and only when the call
        /// returns exactly one row whose DENOMINATOR is exactly "HIV/AIDS=Y". For any other
        /// register the call still runs and the result is false.
        /// </summary>
        private bool IsPatientInDenominator(string strRegister)
        {
            bool bPatDenom = false;
            string strRpcCall = "BQI GET CARE MGMT DENOMINATOR^" + Patient.DFN.ToString();
            DataTable dtPatDenom = DocManager.RPMSDataTable(strRpcCall, "Patient Care Mgmt Denominator");
            if (dtPatDenom.Rows.Count == 1)
            {
                if (strRegister == "HIV Management System")
                {
                    if (iCareUtilities.RowToValStr(dtPatDenom.Rows[0], "DENOMINATOR") == "HIV/AIDS=Y") bPatDenom = true;
                }
            }
            return bPatDenom;
        }

        /// <summary>
        /// Clears each control named in a ';'-separated list; names with no control on the panel
        /// are skipped.
        /// </summary>
        private void ClearFields(string strClearFields)
        {
            string[] strFields = strClearFields.Split(';');
            foreach (string strCurField in strFields)
            {
                Control ctrlClearField = GetControl(pnlRegDataFill, strCurField);
                if (ctrlClearField != null)
                {
                    ClearControlValue(ctrlClearField);
                }
            }
        }

        /// <summary>
        /// Empties a field control according to its definition's CODE_TYPE. The control's class
        /// must match the code: TextBox for X and N, RichTextBox for W, ComboBox for C,
        /// UltraDateTimeEditor for D, and LabelLookup or ComboBox for T. An unknown code, or a T
        /// control of another exact type, is left unchanged.
        /// </summary>
        private void ClearControlValue(Control ctrlParam)
        {
            //Verify the tag is set to a data row
            if (ctrlParam.Tag.GetType() != typeof(DataRow)) return;
            // The Tag must already be a DataRow here; a control whose Tag is another type returns
            // early.
            switch (iCareUtilities.RowToValStr((DataRow)ctrlParam.Tag, "CODE_TYPE"))
            {
                case "X":
                case "N":
                    ((TextBox)ctrlParam).Text = string.Empty;
                    break;
                case "W":
                    ((RichTextBox)ctrlParam).Text = string.Empty;
                    break;
                case "C":
                    ((ComboBox)ctrlParam).SelectedValue = DBNull.Value;
                    break;
                case "D":
                    ((Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)ctrlParam).Value = null;
                    break;
                case "T":
                    if (ctrlParam.GetType() == typeof(LabelLookup))
                    {
                        ((LabelLookup)ctrlParam).KeyValue = null;
                    }
                    else if (ctrlParam.GetType() == typeof(ComboBox))
                    {
                         ((ComboBox)ctrlParam).SelectedValue = DBNull.Value;
                    }
                    break;
            }
        }
 
        /// <summary>
        /// Creates a LabelLookup for a field definition row. The control is named by CODE, keeps
        /// the row in Tag, and has a one-row list holding a null code with "{none}" text. Its edit
        /// and validating events are hooked, and any DEFAULT is resolved through a table lookup.
        /// Last, KeyValue is bound to the bsRegData column named by CODE.
        /// </summary>
        private LabelLookup CreateLabelLookup(int iTabIndex, DataRow drVFile)
        {
            // new label lookup control
            string strLabelName = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strDefaultInformation = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
            string strInternalColumn = iCareUtilities.RowToValStr(drVFile, "INTERNAL_COLUMN");
            string strFileName = iCareUtilities.RowToValStr(drVFile, "TABLE");
            string strScreenValue = iCareUtilities.RowToValStr(drVFile, "TABLE_SCREEN");

            string strLookupValueKeyData = string.Empty;
            string strLookupValue = "(none)";
 
            // The control is given the form's error provider and ReplaceTokenValues as its token
            // parser.
            LabelLookup ctrlLabelLookup = new LabelLookup(errorProvider1, new LabelLookup.delTokenParseMethod(ReplaceTokenValues));
            ctrlLabelLookup.Name = strLabelName;
            ctrlLabelLookup.TabIndex = iTabIndex;
            ctrlLabelLookup.Tag = drVFile;
            ctrlLabelLookup.Anchor = AnchorStyles.Left;
            ctrlLabelLookup.TableName = strFileName;
            ctrlLabelLookup.TableScreen = strScreenValue;
            ctrlLabelLookup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // configure the label lookup data source 
            DataTable dtInternalData = new DataTable(iCareUtilities.RowToValStr((DataRow)ctrlLabelLookup.Tag, "CODE"));
            dtInternalData.Columns.Add("CHOICE_CODE");
            dtInternalData.Columns.Add("CHOICE_TEXT");

            DataRow drDesc = dtInternalData.NewRow();
            // The key column must accept DBNull so the "{none}" row can hold no code.
            drDesc.Table.Columns["CHOICE_CODE"].AllowDBNull = true;
            drDesc["CHOICE_CODE"] = null;
            drDesc["CHOICE_TEXT"] = "{none}";
            dtInternalData.Rows.Add(drDesc);
            
            ctrlLabelLookup.Value_Edited += new LabelLookupValueEditedEventHandler(OnLabelLookup_Value_Edited);
            ctrlLabelLookup.Validating += new CancelEventHandler(OnLabelLookup_Validating);
 
            ctrlLabelLookup.ValueMember = "CHOICE_CODE";
            ctrlLabelLookup.DisplayMember = "CHOICE_TEXT";
            ctrlLabelLookup.LookupMember = "KeyVal";
            ctrlLabelLookup.DataSource = dtInternalData;
 
            if (strDefaultInformation != string.Empty)
            {
                try
                {
                    // Tokens in the default are replaced first; if replacement throws
                    // ArgumentException, the default is used with its tokens unreplaced.
                    strDefaultInformation = ReplaceTokenValues(strDefaultInformation);
                }
                catch (System.ArgumentException e)                    
                {
                    string strMsg = e.Message;
                    
                }
                // The pieces are the file name, the default value with a single quote in front of
                // it, and the table screen, joined by '^'.
                string strRpcCall = "BQI VFILE TABLE LOOKUP^" + strFileName + "^'" + strDefaultInformation + "^" + strScreenValue;
                 
                DataTable dtVFileInfo = DocManager.RPMSDataTable(strRpcCall, "tmp_Lookup");
 
                // Exactly one matching row is needed. Its second column gives the display text, so
                // the result must have at least two columns. Any other row count sets KeyValue to
                // null.
                if (dtVFileInfo.Rows.Count == 1)
                {
                    strLookupValue = iCareUtilities.RowToValStr(dtVFileInfo.Rows[0], dtVFileInfo.Columns[1].ColumnName);
                    
                    ctrlLabelLookup.AddListItem(strDefaultInformation, strLookupValue);
                }
                else strDefaultInformation = null;
                 
                ctrlLabelLookup.KeyValue = strDefaultInformation;
            }
             
            ctrlLabelLookup.Refresh();

            // The binding is added after the default is set and the control is refreshed.
            ctrlLabelLookup.DataBindings.Add("KeyValue", bsRegData, strLabelName);
             
            return ctrlLabelLookup;
        }

        /// <summary>
        /// Checks a LabelLookup in three stages, and each failure sets an error on the control and
        /// cancels the focus change. First, a required field (REQ_OPT "R") must have a key. Second,
        /// every field named in VALIDATION must have a value. Third, only when VALID_INPUT is set,
        /// the server must answer with one row whose RESULT is "1".
        /// </summary>
        private void OnLabelLookup_Validating(object sender, CancelEventArgs e)
        {
            try
            {

                LabelLookup llSender = (LabelLookup)sender;
                DataRow drData = (DataRow)llSender.Tag;

                if (iCareUtilities.RowToValStr(drData, "REQ_OPT") == "R" && (llSender.KeyValue == null || string.IsNullOrEmpty(llSender.KeyValue)))
                {
                    errorProvider1.SetError(llSender, "A value is required in this field");
                    e.Cancel = true;
                    return;
                }
                else
                {
                    //reset field to non-error status (if error occurred previously)
                    errorProvider1.SetError(llSender, null);
                }


                //Process Validation

                if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drData, "VALIDATION")))
                {
                    // The call is "BQI VFILE DATA VALIDATION^" plus VFILE_NUMBER plus '^', then
                    // name=value pairs. A 0x1C character goes before each pair after the first, so
                    // VALIDATION "A;B" with values 1 and 2 gives "A=1", 0x1C, "B=2".
                    string strRpcValidateCall = "BQI VFILE DATA VALIDATION^";
                    strRpcValidateCall += iCareUtilities.RowToValStr(drData, "VFILE_NUMBER") + "^";
                    string strVal = iCareUtilities.RowToValStr(drData, "VALIDATION");
                    string[] sVals = strVal.Split(';');
                    int iCounter = 0; string strMissingCtrlMsg = string.Empty;

                    foreach (string strCtrlName in sVals)
                    {
                        if (iCounter > 0) strRpcValidateCall = strRpcValidateCall + (char)0x1C;

                        // Names with no control on the panel are read from the current bsRegData
                        // row through GetHiddenFieldValue.
                        Control ctrlValidationControl = GetControl(pnlRegDataFill, strCtrlName);
                        string strCtrlVal;
                        if (ctrlValidationControl != null)
                        {
                             strCtrlVal = GetControlValue(ctrlValidationControl);
                        }
                        else
                        {
                             strCtrlVal = GetHiddenFieldValue(strCtrlName);
                        }

                        if (string.IsNullOrEmpty(strCtrlVal))
                        {
                            // ctrlValidationControl is null when the value came from
                            // GetHiddenFieldValue, so an empty hidden field is reported by its
                            // field name.
                            string strDisplayName = ctrlValidationControl != null ? iCareUtilities.RowToValStr((DataRow)ctrlValidationControl.Tag, "DISPLAY_COLUMN") : strCtrlName;
                            if (iCounter == 0) strMissingCtrlMsg = "Please enter values for the following fields: " + strDisplayName;
                            else strMissingCtrlMsg = strMissingCtrlMsg + "," + strDisplayName;
                        }

                        // The pair is appended even when its value is empty; the empty check below
                        // stops the call in that case.
                        strRpcValidateCall = strRpcValidateCall + strCtrlName + "=" + strCtrlVal;

                        iCounter++;
                    }

                    // If any value is empty, the server is never called and the missing-field
                    // message becomes the error.
                    if (strMissingCtrlMsg != string.Empty)
                    {
                        errorProvider1.SetError(llSender, strMissingCtrlMsg);
                        e.Cancel = true;
                        return;
                    }
                    else errorProvider1.SetError(llSender, null);

                    if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drData, "VALID_INPUT")))
                    {
                        DataTable dtCheckInputData = DocManager.RPMSDataTable(strRpcValidateCall, "dtValidate");

                        // Any row count other than one is treated as a failed validation.
                        if (dtCheckInputData.Rows.Count != 1)
                        {
                            errorProvider1.SetError(llSender, "There was a problem validating the value in this field");
                            e.Cancel = true;
                            return;
                        }
                        else errorProvider1.SetError(llSender, null);

                        DataRow drValidationResults = dtCheckInputData.Rows[0];

                        string strResult = iCareUtilities.RowToValStr(drValidationResults, "RESULT");
                        if (strResult == "1")
                        {
                            errorProvider1.SetError(llSender, null);
                        }

                        else
                        {
                            // A failed result shows the server's MSG when it has one. Otherwise it
                            // shows the control's tooltip, or "RPMS validation failed." when the
                            // tooltip is empty.
                            if (iCareUtilities.RowToValStr(drValidationResults, "MSG") != "")
                            {
                                errorProvider1.SetError(llSender, iCareUtilities.RowToValStr(drValidationResults, "MSG"));
                            }
                            else
                            {
                                errorProvider1.SetError(llSender, ttpRegister.GetToolTip(llSender) == string.Empty? "RPMS validation failed.": ttpRegister.GetToolTip(llSender));
                            }
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
            finally
            {
            }
        }
 
        /// <summary>
        /// Runs after a LabelLookup value changes. Editing APCDLOC turns APCDOLOC and APCDTOPR on
        /// or off from a location check. Editing BQIDFN loads that patient. Any lookup whose
        /// definition has a trigger then runs GetTriggerTable and passes the result to
        /// ProcessTriggers.
        /// </summary>
        private void OnLabelLookup_Value_Edited(object sender, LabelLookupValueEditedEventArgs e)
        {
            try
            {
                LabelLookup ctrlLabelSender = (LabelLookup)sender;
                if (ctrlLabelSender.Name == "APCDLOC")
                {

                    string strSelectedValue = ctrlLabelSender.DisplayText.ToString();
                    string[] fields = { "APCDOLOC", "APCDTOPR" };
                    // The location lookup runs once for each target field present, so one edit can
                    // make two calls and show two error boxes.
                    foreach (string targetControl in fields)
                    {
                        Control ctrlTargetField = GetControl(pnlRegDataFill, targetControl);
                        if (ctrlTargetField != null)
                        {
                            DataRow drTargetData = (DataRow)ctrlTargetField.Tag;
                            
                            // The selected key is passed with a backquote in front of it, followed
                            // by a screen expression, in a '^'-separated lookup call.
                            string rpcCheckMapping = "BQI VFILE TABLE LOOKUP^9999999.06^`" + ctrlLabelSender.KeyValue + "^I $P($G(~AUTTLOC(Y,0)),U,21)=\"\"";

                            DataTable dt4 = iCareDocumentManager.Current.RPMSDataTable(rpcCheckMapping, "LocLookup");
                            int validSelection = 0;
                            if (dt4.Rows.Count == 1)
                            {
                                // CODE 0 is mapped to 99999, so it falls on the enabled side of
                                // the 50 threshold. For example, CODE 0 enables both fields, while
                                // CODE 20 disables them.
                                validSelection = iCareUtilities.RowToValInt(dt4.Rows[0], "CODE");
                                if (validSelection == 0){
                                    validSelection = 99999;
                                }                                                          
                            }
                            else
                            {
                                // When the lookup does not return exactly one row, validSelection
                                // stays 0, so after this message the field is disabled as below.
                                MessageBox.Show("Unable to determine if this is an outside location.", "Problem checking for outside location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            if(validSelection >= 50){
                                ctrlTargetField.Enabled = true;
                                // REQ_OPT is changed in the definition row itself, and the
                                // Validating handlers read REQ_OPT from that row, so APCDOLOC
                                // becomes required from now on.
                                if(targetControl == "APCDOLOC"){ drTargetData["REQ_OPT"] = "R";

                                }
                            }
                            else // <50 outside location or blank 
                            {
                                ctrlTargetField.Enabled = false;
                                // Marking the field optional and clearing its text and error keeps
                                // a disabled field from blocking validation.
                                drTargetData["REQ_OPT"] = "O";
                                ctrlTargetField.Text = string.Empty;
                                errorProvider1.SetError(ctrlTargetField, null);
                            }
                        }
                    }
                }
                if (ctrlLabelSender.Name == "BQIDFN")
                {
                    // The selected key is passed to Patient.Load, so later calls built from
                    // Patient.DFN use the chosen patient.
                    Patient.Load(ctrlLabelSender.KeyValue);
                }
                //Now proccess triggers --- if defined

                DataRow drDefinition = null;
                // Only a Tag whose exact type is DataRow counts as a definition; any other Tag
                // ends the handler before triggers run.
                if (ctrlLabelSender.Tag.GetType() == typeof(DataRow)) drDefinition = (DataRow)ctrlLabelSender.Tag;
                if (drDefinition == null) return;
 
                //trigger code req tags have a *
 
                DataTable dtTriggerRes = GetTriggerTable(drDefinition);
 
                if (dtTriggerRes == null) return;
                
                ProcessTriggers(dtTriggerRes);
            }
            finally
            {
            }
        }
 
        /// <summary>
        /// Checks the added or modified rows of a multiple-item grid against the field definitions
        /// stored in m_dsPatientView. For each definition with a non-empty ACTION, the grid column
        /// named by CODE must hold a value when REQ_OPT is "R". A missing value sets a column error
        /// on the grid row, makes it the active row and cancels validation. Otherwise any earlier
        /// error on that column is cleared.
        /// </summary>
        private void OnMultipleItemEditor_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                iCareControlLibrary1.MultipleItemEditor meSender = (iCareControlLibrary1.MultipleItemEditor)sender;

                DataTable dtToCheck = null;
 
                if (meSender.UltraGrid.DataSource.GetType() == typeof(DataTable))
                {
                    dtToCheck = (DataTable)(Object)meSender.UltraGrid.DataSource;
                }
                else if (meSender.UltraGrid.DataSource.GetType() == typeof(DataView))
                {
                    // If the grid's DataSource is neither a DataTable nor a DataView, dtToCheck
                    // stays null and no rows are checked.
                    dtToCheck = ((DataView)(Object)meSender.UltraGrid.DataSource).Table;
                }

                //place holder
                string strControlTypeTable = meSender.Name;
                //get control name label if available.
                Control ctrlControlLabel = GetControl(pnlRegDataFill, "lbl" + strControlTypeTable);
                // The definition table is named by the label text without its last character, so a
                // label "Items:" selects table "Items". With no label, the control's own name is
                // used.
                if (ctrlControlLabel != null) strControlTypeTable = ((Label)ctrlControlLabel).Text.Substring(0,((Label)ctrlControlLabel).Text.Length-1);

                if (dtToCheck != null)
                {
                    foreach (DataRow drUgToCheck in dtToCheck.Rows)
                    {
                        // Unchanged and deleted rows are not checked, so only new or edited
                        // entries can fail.
                        if (drUgToCheck.RowState == DataRowState.Added
                            || drUgToCheck.RowState == DataRowState.Modified)
                        {
                            #region AddModifiedData
                            // The definition table must exist in m_dsPatientView under this name.
                            foreach (DataRow drToCheck in m_dsPatientView.Tables[strControlTypeTable].Rows)
                            {
                                if (iCareUtilities.RowToValStr(drToCheck, "ACTION").Length > 0)
                                {
                                    string strColumnName = iCareUtilities.RowToValStr(drToCheck, "CODE");
                                    string strCheckValue;

                                    // DATETIME is tested before DATE because any column name
                                    // containing DATETIME also contains DATE.
                                    if (strColumnName.Contains("DATETIME"))
                                    {
                                        strCheckValue = iCareUtilities.RowToValDT(drUgToCheck, strColumnName).ToString(iCareUtilities.DateTimeDispFormat());
                                    }
                                    else if (strColumnName.Contains("DATE"))
                                    {
                                        strCheckValue = iCareUtilities.RowToValDT(drUgToCheck, strColumnName).ToString(iCareUtilities.DateDispFormat());
                                    }
                                    else
                                    {
                                        strCheckValue = iCareUtilities.RowToValStr(drUgToCheck, strColumnName);
                                    }

                                    if (iCareUtilities.RowToValStr(drToCheck, "REQ_OPT") == "R" && string.IsNullOrEmpty(strCheckValue))
                                    {
                                        string strCurIen = iCareUtilities.RowToValStr(drUgToCheck, "IEN");
                                        string strMessage = "";
                                        strMessage = "A value is required";

                                        // The grid row is found by comparing each row's bound
                                        // DataRow with the one being checked. A DataRow column
                                        // error is shown on that grid cell.
                                        foreach (UltraGridRow ugrIndRow in meSender.UltraGrid.Rows)
                                        {
                                            DataRowView drvCurRow = (DataRowView)ugrIndRow.ListObject;
                                            if (drUgToCheck.Equals(drvCurRow.Row))
                                            {
                                                DataRowView drvCurRowUpdate = (DataRowView)ugrIndRow.ListObject;
                                                drvCurRowUpdate.Row.SetColumnError(strColumnName, strMessage);
                                                meSender.UltraGrid.ActiveRow = ugrIndRow;

                                                break;
                                            }
                                        }
                                        // Once any row fails, Cancel stays true even when later
                                        // rows pass.
                                        e.Cancel = true;
                                    }
                                    else
                                    {
                                        string strCurIen = iCareUtilities.RowToValStr(drUgToCheck, "IEN");
                                        foreach (UltraGridRow ugrIndRow in meSender.UltraGrid.Rows)
                                        {
                                            DataRowView drvCurRow = (DataRowView)ugrIndRow.ListObject;
                                            if (drUgToCheck.Equals(drvCurRow.Row))
                                            {
                                                DataRowView drvCurRowUpdate = (DataRowView)ugrIndRow.ListObject;
                                                drvCurRowUpdate.Row.SetColumnError(strColumnName, null);

                                                break;
                                            }
                                        }

                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
            finally
            {
            }
        }
 
        /// <summary>
        /// Removes the generated label ("lbl" plus CODE) and field control (CODE) for a definition
        /// with a non-empty ACTION, and returns iCount plus one for each such definition.
        /// Definitions without ACTION leave iCount unchanged. The search covers nested controls,
        /// but a control is removed only when exactly one match is found. Removal goes through
        /// tlpTarget's own collection.
        /// </summary>
        private int RemoveControl(DataRow dr, int iCount, DBLayoutPanel tlpTarget)
        {
            Control[] ctrlLookup;
             
            string strInternalColumn = iCareUtilities.RowToValStr(dr, "INTERNAL_COLUMN");
             
            if (iCareUtilities.RowToValStr(dr, "ACTION") != string.Empty)
            {
                ctrlLookup = tlpTarget.Controls.Find("lbl" + iCareUtilities.RowToValStr(dr, "CODE"), true);
                if (ctrlLookup.Length == 1) tlpTarget.Controls.Remove(ctrlLookup[0]);

                ctrlLookup = tlpTarget.Controls.Find(iCareUtilities.RowToValStr(dr, "CODE"), true);
                if (ctrlLookup.Length == 1)
                {
                    if (ctrlLookup[0].GetType() == typeof(LabelLookup))
                    {
                        ((LabelLookup)ctrlLookup[0]).DataSource = null;

                    }

 
                    ctrlLookup[0].DataBindings.Clear();
                    tlpTarget.Controls.Remove(ctrlLookup[0]);
                }
                 
                // The count rises whenever ACTION is set, whether or not either control was found.
                iCount++;
            }
            return iCount;
        }

                /// <summary>
                /// Works like RemoveControl but on a Panel. The field control is removed from its
                /// own parent, so one nested deeper in the panel is detached too, while the label
                /// is still removed through pnlTarget's collection.
                /// </summary>
                private int RemoveControl_New(DataRow dr, int iCount, Panel pnlTarget)
        {
            Control[] ctrlLookup;
             
            string strInternalColumn = iCareUtilities.RowToValStr(dr, "INTERNAL_COLUMN");
             
            if (iCareUtilities.RowToValStr(dr, "ACTION") != string.Empty)
            {
                ctrlLookup = pnlTarget.Controls.Find("lbl" + iCareUtilities.RowToValStr(dr, "CODE"), true);
                if (ctrlLookup.Length == 1) pnlTarget.Controls.Remove(ctrlLookup[0]);

                ctrlLookup = pnlTarget.Controls.Find(iCareUtilities.RowToValStr(dr, "CODE"), true);
                if (ctrlLookup.Length == 1)
                {
                    if (ctrlLookup[0].GetType() == typeof(LabelLookup))
                    {
                        ((LabelLookup)ctrlLookup[0]).DataSource = null;

                    }
                    ctrlLookup[0].DataBindings.Clear();
                    ctrlLookup[0].Parent.Controls.Remove(ctrlLookup[0]);
                }
                 
                iCount++;
            }
            return iCount;
        }
 
        /// <summary>
        /// Runs a report for a patient and shows its text. With a DEFINITION, a parameter dialog is
        /// shown, Cancel ends it, and each entered value is appended as '^value'. Without one, the
        /// DFN is appended unless NO_PARAMETER is "1". A taxonomy flag, when it matches the
        /// selected register, calls TaxonomyReportCheck first. Text results with DISPLAY_TYPE "T"
        /// open in a DTextView.
        /// </summary>
        private void DisplayReport(string strDFN, DataRow drReport)
        {
            Cursor.Current = Cursors.WaitCursor;
             
            string strRPCCall = iCareUtilities.RowToValStr(drReport, "RPC");
            string strReportsDefinition = iCareUtilities.RowToValStr(drReport, "DEFINITION");
            string strReportsName = iCareUtilities.RowToValStr(drReport, "REPORT_NAME");

            // The selected register item must be a DataRowView with a REGISTER column.
            DataRowView drRegisterName = (DataRowView)cboRegisters.SelectedItem;
            string strRegisterName = drRegisterName["REGISTER"].ToString();

            bool isTaxParameter = false;

            if (strReportsDefinition.Length > 0)
            {
                DGenEditForm dgParmForm = new DGenEditForm();
                dgParmForm.Text = strReportsName;
                dgParmForm.GenEditControl.FormEditMode = DGenEdit.FormEditModes.ReportParameterEntry;
                dgParmForm.GenEditControl.ExternalRPCText.FormType = strReportsName;
                // The dialog loads its parameter fields by report name with a fixed "P" piece.
                dgParmForm.GenEditControl.ExternalRPCText.FieldDefinitionCall = "BQI GET VFILE DISPLAY^" + strReportsName + "^P";
                dgParmForm.GenEditControl.InitializeForm();
                DialogResult drParms = dgParmForm.ShowDialog();
                if (drParms == DialogResult.Cancel)
                {
                    return;
                }
                DataTable dtParm = dgParmForm.GenEditControl.FormDataTable;
 
                foreach (DataColumn dcCol in dtParm.Columns)
                {
                    if (dcCol.ColumnName.ToString() != "VALIDATED" && dcCol.ColumnName.ToString() != "MODIFIED")
                    {
                        // Only the dialog's first row is read, and values are appended in column
                        // order with VALIDATED and MODIFIED skipped.
                        string strCur = iCareUtilities.RowToValStr(dtParm.Rows[0], dcCol.ColumnName.ToString());
                        // A DFN parameter still holding the "{DFN}" token is replaced by the
                        // patient DFN passed in.
                        if (dcCol.ColumnName.ToString() == "DFN" && strCur == "{DFN}") strCur = strDFN;
                        else
                        {
                            DataTable dtFDef = dgParmForm.GenEditControl.FormDefTable;
                            for (int i = 0; i < dtFDef.Rows.Count; i++)
                            {
                                DataRow drRow = dtFDef.Rows[i];
                                if (iCareUtilities.RowToValStr(drRow, "CODE") == dcCol.ColumnName.ToString())
                                {
                                    Control[] cCur = dgParmForm.GenEditControl.Controls.Find(dcCol.ColumnName.ToString(), true);
                                    if (cCur.GetLength(0) == 1 && cCur[0] is ComboBox)
                                    {
                                        // A matching ComboBox is treated as bound to a
                                        // DataView. A combo whose TAX_CHECK matches the current
                                        // register renames the report and flags it for the
                                        // taxonomy check.
                                        ComboBox cbDisplay = (ComboBox)cCur[0];
                                        // ToTable copies the view's rows, so the TAX_CHECK search
                                        // reads a copy and leaves the combo unchanged.
                                        DataTable dtDisplay = ((DataView)cbDisplay.DataSource).ToTable();
                                        if(dtDisplay.Columns.Contains("TAX_CHECK")){
                                            for (int j = 0; j < dtDisplay.Rows.Count; j++)
                                            {
                                                if (strCur == iCareUtilities.RowToValStr(dtDisplay.Rows[j], cbDisplay.ValueMember))
                                                {
                                                    if (strRegisterName == iCareUtilities.RowToValStr(dtDisplay.Rows[j], "TAX_CHECK"))
                                                    {
                                                        // The report name becomes the chosen item's display
                                                        // text, and this new name goes to
                                                        // TaxonomyReportCheck and the window title.
                                                        strReportsName = iCareUtilities.RowToValStr(dtDisplay.Rows[j], cbDisplay.DisplayMember);
                                                        isTaxParameter = true;
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        strRPCCall = strRPCCall + "^" + strCur;
                    }
                }
            }
            else
            {
                if (drReport.Table.Columns.Contains("TAX_CHECK"))
                {
                    if (strRegisterName == iCareUtilities.RowToValStr(drReport, "TAX_CHECK")) isTaxParameter = true;
                }
                if (iCareUtilities.RowToValStr(drReport, "NO_PARAMETER") != "1"){
                    strRPCCall = strRPCCall + "^" + strDFN;
                }
            }

            // When the taxonomy flag is set and TaxonomyReportCheck returns false, the empty
            // statement runs and the report is skipped. In every other case the else branch runs
            // it.
            if (isTaxParameter && !iCareUtilities.TaxonomyReportCheck(strRegisterName,strReportsName));
            else{
                DataTable dtReport;
                try
                {
                    dtReport = iCareDocumentManager.Current.RPMSDataTable(strRPCCall, "tmp_Item");
                }
                catch(Exception ex)
                {
                    if(ex.Message.StartsWith("RPC Call Failed:"))
                    {
                        // 16 is the length of "RPC Call Failed:", so only the rest of the message
                        // is shown. Any other exception is rethrown.
                        string strMsg = ex.Message.Substring(16);
                        MessageBox.Show(strMsg);
                        return;
                    }
                    else throw;
                }

                if (dtReport.Rows.Count > 0)
                {
                    if (iCareUtilities.RowToValStr(drReport, "DISPLAY_TYPE") == "T")
                    {
                        // Only the first row's REPORT_TEXT is shown; text that is blank after
                        // trimming counts as no data.
                        string strReportText = iCareUtilities.RowToValStr(dtReport.Rows[0], "REPORT_TEXT");
                        if (strReportText.Trim().Length > 0)
                        {
                            string strTmpFormText = this.Text + " - " + strReportsName;
                            if (iCareUtilities.RowToValStr(drReport, "NO_PARAMETER") == "1")
                            {
                                // Reports with NO_PARAMETER "1" get a fixed title instead of one
                                // built from the form's caption.
                                strTmpFormText = "RPMS iCare - " + strReportsName;
                            }

                            DTextView dtvReport = new DTextView(strTmpFormText, strReportText, false);
                            dtvReport.ShowDialog(this);
                        }
                        else MessageBox.Show("No Data Available", "RPMS iCare");
                    }
                    else
                    {
                        MessageBox.Show("DGridView call to be implemented");
                    }
                }
                else MessageBox.Show("No Data Available", "RPMS iCare");
            }
        }
    }
}
