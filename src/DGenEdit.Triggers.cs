/*
 * Builds trigger RPC calls from field definitions and the values currently entered. It runs them
 * through the document manager and applies the returned rows to one of three targets: the edit
 * panel's controls and the main grid's drop-downs, hidden fields, or a multiple-item editor's
 * sub-grid. GetTriggerTable and GetMIETriggerTable return the result table that ProcessTriggers
 * and ProcessMIETriggers consume, or null when an argument cannot be supplied. Each result row
 * names its target field code in its SOURCE column. The same partial class also fills defaults
 * into new rows from the Field Defs table. On each position change of bsGenEdit it resets edit
 * state and loads or reuses each multiple-item editor's table, and when removing a record it keeps
 * bsGenEdit from becoming empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using Infragistics.Win;
using System.Xml.Schema;

namespace GalvoZa.iCare
{
    public partial class DGenEdit : UserControl
    {
        #region Private Methods
        /// <summary>
        /// Returns null unless TRIGGER is "Y" and every entry resolves. The RPC text is TRIG_RPC
        /// followed by one caret-prefixed argument per TRIG_CODES entry, in order. For example,
        /// TRIG_RPC "RPC" with TRIG_CODES "DOSE;{5};ROUTE*", where DOSE shows "10" and ROUTE is
        /// empty, gives "RPC^10^5^".
        /// </summary>
        private DataTable GetTriggerTable(DataRow drDefRow)
        {
            if (iCareUtilities.RowToValStr(drDefRow, "TRIGGER") == "Y")
            {
                StringBuilder rpcBld = new StringBuilder(iCareUtilities.RowToValStr(drDefRow, "TRIG_RPC"));


                // Entries are separated by semicolons. An empty TRIG_CODES yields one empty entry,
                // which matches no control, so the method returns null.
                string sTriggers = iCareUtilities.RowToValStr(drDefRow, "TRIG_CODES");
                string[] aSplit = sTriggers.Split(';');
                int iNumVauesinTrigger = 0;

                foreach (string p in aSplit)
                {

                    // A '*' anywhere in the entry marks it optional. It is stripped from the name,
                    // and an empty value is then sent as an empty argument instead of cancelling
                    // the call.
                    string trigName = p.Replace("*", "");
                    bool emptyOK = p.Contains("*");

                    // The caret is appended before the value is resolved, so every entry,
                    // including an empty optional one, keeps its argument position.
                    rpcBld.Append("^");

                    // Braced entries are literals: all braces are removed and the remaining text
                    // is sent as is, without reading any control.
                    if (trigName.Contains("{"))
                    {
                        string value = trigName.Replace("{", "");
                        value = value.Replace("}", "");
                        rpcBld.Append(value);
                        ++iNumVauesinTrigger;
                        continue;
                    }

                    else
                    {
                        // Other entries name a control on the edit panel; the WinForms string
                        // indexer returns null when no control has that name.
                        Control ctrlTrigger = tblpGenEditPanel.Controls[trigName];

                        if (ctrlTrigger != null)
                        {
                            string sVal = GetControlValue(ctrlTrigger);
                            // A required entry with an empty value aborts the whole call, so the
                            // RPC is never sent with a required argument missing.
                            if (String.IsNullOrEmpty(sVal) && emptyOK == false)
                            {
                                return null;
                            }
                            rpcBld.Append(sVal);
                            ++iNumVauesinTrigger;
                            continue;
                        }
                    }
                    // Reached only when the entry names no control on the panel.
                    return null;
                }
                // The assembled string is sent as one RPC, and the returned table is passed back
                // unchanged for ProcessTriggers.
                DataTable dtTrigResult = iCareDocumentManager.Current.RPMSDataTable(rpcBld.ToString(), "TriggerResults");
                return dtTrigResult;
            }
            else
            {
                return null;
            }
        }


        //This is a copy of the GetTriggerTable RPMS data table for the MIE Trigger.  There was no dependence on the Gen Forms.
        private DataTable GetMIETriggerTable(DataRow drDefRow, UltraGridCell ugCell)
        {
            // Builds the argument string the same way as GetTriggerTable. Named entries, however,
            // are read by column key from the cells of the grid row holding ugCell, not from panel
            // controls. When ugCell is null, any named entry ends the method with null, and only
            // codes made entirely of literals still reach the RPC.
            if (iCareUtilities.RowToValStr(drDefRow, "TRIGGER") == "Y")
            {
                StringBuilder rpcBld = new StringBuilder(iCareUtilities.RowToValStr(drDefRow, "TRIG_RPC"));


                string sTriggers = iCareUtilities.RowToValStr(drDefRow, "TRIG_CODES");
                string[] aSplit = sTriggers.Split(';');
                int iNumVauesinTrigger = 0;

                foreach (string p in aSplit)
                {

                    string trigName = p.Replace("*", "");
                    bool emptyOK = p.Contains("*");

                    rpcBld.Append("^");

                    if (trigName.Contains("{"))
                    {
                        string value = trigName.Replace("{", "");
                        value = value.Replace("}", "");
                        rpcBld.Append(value);
                        ++iNumVauesinTrigger;
                        continue;
                    }

                    else
                    {
                        if (ugCell != null)
                        {
                            // The value comes from the same grid row as the edited cell, so a
                            // trigger here sees only the sibling values of that row.
                            string sVal = ugCell.Row.Cells[trigName].Value.ToString();
                            if (String.IsNullOrEmpty(sVal) && emptyOK == false)
                            {
                                return null;
                            }
                            rpcBld.Append(sVal);
                            ++iNumVauesinTrigger;
                            continue;
                        }
                    }
                    return null;
                }
                DataTable dtTrigResult = iCareDocumentManager.Current.RPMSDataTable(rpcBld.ToString(), "TriggerResults");
                return dtTrigResult;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Applies each result row to the field named by its SOURCE column. For a control on the
        /// panel it sets, in this order, a tooltip, a drop-down list or value, the cleared fields
        /// and the enabled state. For any other field it only stores a PARMS value as a hidden
        /// field. The optional columns of a visible target are tested with Columns.Contains, so a
        /// result may carry any subset of HELP_TEXT, PARMS, CLEAR_FIELDS and ABLE_FLAG.
        /// </summary>
        private void ProcessTriggers(DataTable dtTrigResult)
        {
            foreach (DataRow dr in dtTrigResult.Rows)
            {
                //if there's a form control in the triggered window
                if (tblpGenEditPanel.Controls.ContainsKey(iCareUtilities.RowToValStr(dr, "SOURCE")))
                {
                    Control ctrlVisFormControl = tblpGenEditPanel.Controls[iCareUtilities.RowToValStr(dr, "SOURCE")];


                    // Help text replaces the control's tooltip only when it is non-empty; an empty
                    // value leaves the existing tooltip in place.
                    if (dr.Table.Columns.Contains("HELP_TEXT") && iCareUtilities.RowToValStr(dr, "HELP_TEXT") != string.Empty)
                    {
                        ttGenEdit.SetToolTip(ctrlVisFormControl, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                    }
                    // if there's a value to set
                    if (dr.Table.Columns.Contains("PARMS") && iCareUtilities.RowToValStr(dr, "PARMS") != string.Empty)
                    {
                        //there are multiple values to construct/change a drop down list
                        if (iCareUtilities.RowToValStr(dr, "PARMS").Contains('\x001D'.ToString()))
                        {

                            // A PARMS value containing character 0x1D is a list of pairs separated
                            // by 0x1C, each pair being a code, 0x1D, then a text. For example, "1"
                            // 0x1D "Yes" 0x1C "2" 0x1D "No" adds code 1 with text Yes and code 2
                            // with text No, after the existing items have been cleared.
                            Control ctrlComboBox = tblpGenEditPanel.Controls[iCareUtilities.RowToValStr(dr, "SOURCE")];
                            // The exact type comparison accepts only a plain ComboBox, not a
                            // subclass.
                            if (ctrlComboBox.GetType() == typeof(ComboBox))
                            {
                                ClearComboBoxItems((ComboBox)ctrlComboBox);
                            }
                            else
                            {
                                break;
                            }

                            DataTable dtfieldSOurce = null;
                            // The combo's DataSource may be a DataView or a DataTable. In both
                            // cases the new rows go into the underlying table, which the bound
                            // combo then shows.
                            object oDataSource = ((ComboBox)ctrlComboBox).DataSource;
                            if (oDataSource.GetType() == typeof(DataView))
                            {
                                dtfieldSOurce = ((DataView)oDataSource).Table;
                            }
                            else if (oDataSource.GetType() == typeof(DataTable))
                            {
                                dtfieldSOurce = (DataTable)oDataSource;
                            }

                            string[] sRows = iCareUtilities.RowToValStr(dr, "PARMS").Split('\x001C');
                            foreach (string p in sRows)
                            {
                                string[] sCodeVal = p.Split('\x001D');

                                // Pairs that do not split into exactly two parts are skipped
                                // without error.
                                if (sCodeVal.Length == 2)
                                {
                                    DataRow drNew;
                                    drNew = dtfieldSOurce.NewRow();
                                    // The choice table uses either IEN/Column1 columns, as built
                                    // for lookup drop-downs, or CHOICE_CODE/CHOICE_TEXT. Whether
                                    // Column1 exists decides which pair of columns receives the
                                    // code and the text.
                                    if (drNew.Table.Columns.Contains("Column1"))
                                    {
                                        drNew["IEN"] = sCodeVal[0];
                                        drNew["Column1"] = sCodeVal[1];
                                    }
                                    else
                                    {
                                        drNew["CHOICE_CODE"] = sCodeVal[0];
                                        drNew["CHOICE_TEXT"] = sCodeVal[1];
                                    }
                                    dtfieldSOurce.Rows.Add(drNew);

                                    setWidthForDropDown((ComboBox)ctrlComboBox);

                                    // The same pair is mirrored into the grid column's
                                    // UltraDropDown, located through the CODE of the definition
                                    // row kept in the control's Tag, so the grid can display the
                                    // new code as its text.
                                    UltraDropDown ud = (UltraDropDown)ugdGenEdit.Rows.Band.Columns[iCareUtilities.RowToValStr((DataRow)ctrlVisFormControl.Tag, "CODE")].ValueList;
                                    DataView dv = (DataView)ud.DataSource;
                                    drNew = dv.Table.NewRow();
                                    if (drNew.Table.Columns.Contains("Column1"))
                                    {
                                        drNew["IEN"] = sCodeVal[0];
                                        drNew["Column1"] = sCodeVal[1];
                                    }
                                    else
                                    {
                                        drNew["CHOICE_CODE"] = sCodeVal[0];
                                        drNew["CHOICE_TEXT"] = sCodeVal[1];
                                    }
                                    dv.Table.Rows.Add(drNew);


                                }
                            }
                        }
                        //sets calculated values
                        else
                        {
                            // Without 0x1D, PARMS is a single calculated value written straight
                            // into the control.
                            SetControlValue(tblpGenEditPanel.Controls[iCareUtilities.RowToValStr(dr, "SOURCE")], iCareUtilities.RowToValStr(dr, "PARMS"));
                        }
                    }

                    // if there's a semi-colon delimited list of fields to clear
                    if (dr.Table.Columns.Contains("CLEAR_FIELDS") && iCareUtilities.RowToValStr(dr, "CLEAR_FIELDS") != string.Empty)
                    {
                        // This runs after any value has been set, so a field listed here ends up
                        // empty even if it is also this row's SOURCE.
                        ClearFields(iCareUtilities.RowToValStr(dr, "CLEAR_FIELDS"));
                    }

                    // An ABLE_FLAG of "Y" enables the control and, if the control is empty,
                    // restores the DEFAULT from its definition row. Any other non-empty flag
                    // clears the value and its error marker before disabling, so a disabled field
                    // holds neither stale data nor a validation error.
                    if (dr.Table.Columns.Contains("ABLE_FLAG") && iCareUtilities.RowToValStr(dr, "ABLE_FLAG") != string.Empty)
                    {
                        if (iCareUtilities.RowToValStr(dr, "ABLE_FLAG") == "Y")
                        {
                            ctrlVisFormControl.Enabled = true;
                            if (iCareUtilities.RowToValStr((DataRow)ctrlVisFormControl.Tag, "DEFAULT") != "" && GetControlValue(ctrlVisFormControl) == "")
                            {
                                SetControlValue(ctrlVisFormControl, iCareUtilities.RowToValStr((DataRow)ctrlVisFormControl.Tag, "DEFAULT"));
                            }
                        }
                        else
                        {
                            ClearControlValue(ctrlVisFormControl);
                            errorProvider1.SetError(ctrlVisFormControl, null);
                            ctrlVisFormControl.Enabled = false;
                        }
                    }
                }
                else   //if not visible in the edit form
                {
                    //see if there's a value to set like the AMIS Reason
                    if (iCareUtilities.RowToValStr(dr, "PARMS") != string.Empty)
                    {
                        if (iCareUtilities.RowToValStr(dr, "PARMS").Contains('\x001C'.ToString()))
                        {
                            // A hidden field holds a single value, so a 0x1C-separated list is
                            // rejected with an exception rather than partly applied.
                            throw new ArgumentException("Multiple return values are not suported for hidden field '" + iCareUtilities.RowToValStr(dr, "SOURCE") + "'", "PARMS");
                        }

                        //hidden fields being pulled in from external source.  value contains remark and ien, like the Med
                        //Adlerts with restructure.
                        if (iCareUtilities.RowToValStr(dr, "PARMS").Contains('\x001D'.ToString()))
                        {

                            // For a hidden field, a 0x1D pair stores only its code part and drops
                            // the text. Field Defs is searched for the SOURCE code; nothing is
                            // stored when no definition matches, and the first match wins.
                            string[] arrVal = iCareUtilities.RowToValStr(dr, "PARMS").Split('\x001D');
                            if (arrVal.Length != 2)
                                throw new ArgumentException("Invalid code value pair returned from trigger result for field:  '" + iCareUtilities.RowToValStr(dr, "SOURCE") + "'", "PARMS");

                            foreach (DataRow drDef in m_dsGenEdit.Tables["Field Defs"].Rows)
                            {
                                if (iCareUtilities.RowToValStr(drDef, "CODE") == iCareUtilities.RowToValStr(dr, "SOURCE"))
                                {
                                    SetHiddenFieldValue(iCareUtilities.RowToValStr(drDef, "CODE"), arrVal[0]);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A plain value is stored only if SOURCE matches a code in Event
                            // Params; otherwise the result row is ignored.
                            foreach (DataRow drParam in m_dsGenEdit.Tables["Event Params"].Rows)
                            {
                                if (iCareUtilities.RowToValStr(drParam, "CODE") == iCareUtilities.RowToValStr(dr, "SOURCE"))
                                {
                                    SetHiddenFieldValue(iCareUtilities.RowToValStr(drParam, "CODE"), iCareUtilities.RowToValStr(dr, "PARMS"));
                                    break;
                                }
                            }
                        }

                    }
                }    //cleared hiddenfields       
            }   //foreach datarow dr in dtTrigResult.Rows
        }

        //Here is the copy of the trigger stuff for the MIE sub controls

        private void ProcessMIETriggers(UltraGridCell ugc, DataRow drCurrentMIE, DataTable dtTrigResult, UltraGrid ugdMIE)
        {
            // Applies trigger results to one multiple-item editor row. A visible column of ugdMIE
            // gets its cell in ugc's row set to PARMS. A hidden or missing column has its value
            // stored through SetHiddenMIECellValue on drCurrentMIE. Unlike ProcessTriggers, this
            // method ignores help text, cleared fields and enable flags, and it refuses drop-down
            // lists.
            foreach (DataRow dr in dtTrigResult.Rows)
            {
                //if there's a form control in the triggered window
                if (ugdMIE.Rows.Band.Columns.Exists(iCareUtilities.RowToValStr(dr, "SOURCE")) && !ugdMIE.Rows.Band.Columns[iCareUtilities.RowToValStr(dr, "SOURCE")].Hidden)
                {
                    UltraGridColumn ugcVisFormControl = ugdMIE.Rows.Band.Columns[iCareUtilities.RowToValStr(dr, "SOURCE")];


                    // if there's a value to set
                    if (dr.Table.Columns.Contains("PARMS") && iCareUtilities.RowToValStr(dr, "PARMS") != string.Empty)
                    {
                        //multiple values to construct/change a drop down list are not supported here
                        if (iCareUtilities.RowToValStr(dr, "PARMS").Contains('\x001D'.ToString()))
                        {
                            // A visible sub-grid column takes only a single value, so any 0x1D in
                            // its PARMS throws NotSupportedException.
                            throw new NotSupportedException("Multiple values are not supported for field '" + iCareUtilities.RowToValStr(dr, "SOURCE") + "'");
                        }

                        //sets calculated values
                        ugc.Row.Cells[ugcVisFormControl.Key].Value = iCareUtilities.RowToValStr(dr, "PARMS");
                    }


                }
                else   //if not visible in the edit form
                {
                    //see if there's a value to set like the medication stuff
                    if (iCareUtilities.RowToValStr(dr, "PARMS") != string.Empty)
                    {
                        if (iCareUtilities.RowToValStr(dr, "PARMS").Contains('\x001C'.ToString()))
                        {
                            throw new ArgumentException("Multiple return values are not suported for hidden field '" + iCareUtilities.RowToValStr(dr, "SOURCE") + "'", "PARMS");
                        }

                        if (iCareUtilities.RowToValStr(dr, "PARMS").Contains('\x001D'.ToString()))
                        {

                            string[] arrVal = iCareUtilities.RowToValStr(dr, "PARMS").Split('\x001D');
                            if (arrVal.Length != 2)
                                throw new ArgumentException("Invalid code value pair returned from trigger result for field:  '" + iCareUtilities.RowToValStr(dr, "SOURCE") + "'", "PARMS");

                            // The sub-field definitions are the rows of the table that owns the
                            // definition row stored in the triggering column's Tag. As with hidden
                            // form fields, only the code part of a 0x1D pair is kept.
                            foreach (DataRow drDef in ((DataRow)ugc.Column.Tag).Table.Rows)
                            {
                                if (iCareUtilities.RowToValStr(drDef, "CODE") == iCareUtilities.RowToValStr(dr, "SOURCE"))
                                {
                                    SetHiddenMIECellValue(drCurrentMIE, iCareUtilities.RowToValStr(drDef, "CODE"), arrVal[0]);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A plain value is stored only when SOURCE matches a sub-field code;
                            // unmatched results are ignored.
                            foreach (DataRow drDef in ((DataRow)ugc.Column.Tag).Table.Rows)
                            {
                                if (iCareUtilities.RowToValStr(drDef, "CODE") == iCareUtilities.RowToValStr(dr, "SOURCE"))
                                {
                                    SetHiddenMIECellValue(drCurrentMIE, iCareUtilities.RowToValStr(drDef, "CODE"), iCareUtilities.RowToValStr(dr, "PARMS"));
                                    break;
                                }
                            }
                        }
                    }
                }    //cleared hiddenfields       
            }   //foreach datarow dr in dtTrigResult.Rows
        }

        /// <summary>
        /// Removes drvCurrent from bsGenEdit. When it is the only record, a committed blank record
        /// is added first, so the binding source still has a current row afterwards.
        /// </summary>
        private void RemoveCurrentwithCheck(DataRowView drvCurrent)
        {
            if (bsGenEdit.Count == 1)
            {
                // AddNew and EndEdit run with binding active. A suspended state is remembered and
                // restored afterwards, so the caller's suspension survives the call.
                bool bChanging = bsGenEdit.IsBindingSuspended;
                if (bChanging)
                {
                    bsGenEdit.ResumeBinding();
                }
                bsGenEdit.AddNew();
                bsGenEdit.EndEdit();
                // The blank placeholder is not a user edit, so the modified flag is reset and the
                // buttons are refreshed before the removal.
                IsCurrentRecordModified = false;
                UpdateEditWindowButtons();
                if (bChanging)
                {
                    bsGenEdit.SuspendBinding();
                }
            }
            bsGenEdit.Remove(drvCurrent);
        }
        #endregion



        #region private events
        /*Single Event Notification*/

        public event CancelEventHandler BeforeSaveClick
        {
            add
            {
                c += value;
            }
            remove
            {
                c -= value;
            }
        }


        #endregion



        /// <summary>
        /// Fills a newly created row with defaults from Field Defs. This covers every definition
        /// whose CODE is a column of the row and whose DEFAULT is non-empty, and tokens in each
        /// default are replaced before use.
        /// </summary>
        private void dtGenFormData_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            DataRow drRow = e.Row;
            foreach (DataRow edfdr in m_dsGenEdit.Tables["Field Defs"].Rows)
            {
                if (!String.IsNullOrEmpty(iCareUtilities.RowToValStr(edfdr, "DEFAULT")) && drRow.Table.Columns.Contains(iCareUtilities.RowToValStr(edfdr, "CODE")))
                {
                    // Non-date columns take the replaced text. A value containing 0x1C is a
                    // code/text pair, and its text must be present in the grid column's drop-down
                    // before the code is stored.
                    if (drRow.Table.Columns[iCareUtilities.RowToValStr(edfdr, "CODE")].DataType != typeof(DateTime))
                    {
                        try
                        {
                            string codeValue = ReplaceTokenValues(iCareUtilities.RowToValStr(edfdr, "DEFAULT"));
                            if (codeValue.Contains('\x001C'.ToString()))
                            {
                                UltraGridColumn ugc = ugdGenEdit.Rows.Band.Columns[iCareUtilities.RowToValStr(edfdr, "CODE")];
                                UltraDropDown udd;
                                // For a column that uses a plain ValueList, the handler returns at
                                // once.
                                if (ugc.ValueList != null && ugc.ValueList.GetType() == typeof(UltraDropDown))
                                {
                                    udd = (UltraDropDown)ugc.ValueList;
                                }
                                else if (ugc.ValueList != null && ugc.ValueList.GetType() == typeof(Infragistics.Win.ValueList))
                                {
                                    return;
                                }
                                else
                                {
                                    // When the column has no list, a new UltraDropDown is built.
                                    // IEN is made the primary key so Rows.Find can detect a code
                                    // already present, and a first row with empty text is added.
                                    udd = new UltraDropDown();
                                    udd.Name = "udd" + ugc.Key;
                                    DataTable dtValueTable = new DataTable(ugc.Key);
                                    dtValueTable.Columns.Add("IEN");
                                    dtValueTable.Columns.Add("Column1");
                                    DataColumn dc = dtValueTable.Columns["IEN"];
                                    dtValueTable.PrimaryKey = new DataColumn[] { dc };
                                    dtValueTable.Columns["IEN"].AllowDBNull = true;
                                    DataRow dr = dtValueTable.NewRow();
                                    dr["Column1"] = string.Empty;
                                    dr["IEN"] = System.DBNull.Value;
                                    dtValueTable.Rows.Add(dr);
                                    udd.DataSource = dtValueTable.DefaultView;
                                    udd.ValueMember = "IEN";
                                    udd.DisplayMember = "Column1";
                                    ugc.Band.Layout.Grid.Rows.Band.Columns[ugc.Key].ValueList = udd;
                                    ugc.Band.Layout.Grid.Rows.Band.Columns[ugc.Key].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
                                }
                                // For example, a default of "7" 0x1C "Seven" adds a row with IEN 7
                                // and Column1 Seven, unless IEN 7 is already present, and the
                                // column then receives 7.
                                string[] sValues = codeValue.Split('\x001C');
                                DataTable dtCodeValue = ((DataView)udd.DataSource).Table;
                                if (dtCodeValue.Rows.Find(sValues[0]) == null)
                                {
                                    DataRow drNew = dtCodeValue.NewRow();
                                    drNew["IEN"] = sValues[0];
                                    drNew["Column1"] = sValues[1];
                                    dtCodeValue.Rows.Add(drNew);
                                }
                                codeValue = sValues[0];
                              }
                            drRow[iCareUtilities.RowToValStr(edfdr, "CODE")] = ReplaceTokenValues(codeValue);
                        }
                        catch (ArgumentException ex)
                        {
                            // The exception is caught so that one unusable default does not stop
                            // the others; this column is left as it was.
                            string sEx = ex.Message;
                        }
                    }

                    else
                    {
                        // Date columns strip double quotes from the replaced default and store it
                        // only if DateTime.TryParse accepts it. An empty or unparsable default
                        // leaves the column unset.
                        string strDefValue = string.Empty;
                        try
                        {
                            strDefValue = ReplaceTokenValues(iCareUtilities.RowToValStr(edfdr, "DEFAULT"));
                        }
                        catch (ArgumentException ex)
                        {
                            string sEx = ex.Message;
                        }
                        DateTime temp;
                        strDefValue = strDefValue.Replace("\"", "");
                        if (strDefValue != string.Empty)
                        {
                            if (DateTime.TryParse(strDefValue, out temp))
                            {
                                drRow[iCareUtilities.RowToValStr(edfdr, "CODE")] = temp;
                            }
                        }
                    }
                }
            }
            // Defaults are not user changes, so once they are applied the record is marked
            // unmodified and the buttons are refreshed.
            IsCurrentRecordModified = false;
            UpdateEditWindowButtons();
        }       

        /// <summary>
        /// Runs only when bsGenEdit moves to a DataRowView. It clears the modified flag and all
        /// error markers, then sets which action fields may be edited. Finally it gives each
        /// multiple-item editor on the panel the table for the new current record.
        /// </summary>
        public void bsGenEdit_PositionChanged(object sender, EventArgs e)
        {
            if (bsGenEdit.Position > -1 && bsGenEdit.Current.GetType() == typeof(DataRowView))
            {
                IsCurrentRecordModified = false;
                UpdateEditWindowButtons();
                Control ctrlFormControl;

                errorProvider1.Clear();

                if (FormDefTable != null)
                {
                    #region //for Actionable fields
                    foreach (DataRow drDef in FormDefTable.Rows)
                    {
                        if (!String.IsNullOrEmpty(iCareUtilities.RowToValStr(drDef, "ACTION")))
                        {
                            // An ACTION "A" field is editable only on a new record, whose row is
                            // still Added or Detached; on an existing record it is disabled. Any
                            // other non-empty ACTION enables the field.
                            if (iCareUtilities.RowToValStr(drDef, "ACTION") == "A" && ((DataRowView)bsGenEdit.Current).Row.RowState != DataRowState.Added && ((((DataRowView)bsGenEdit.Current).Row.RowState != DataRowState.Detached)))  //disable when editing existing record
                            {
                                ctrlFormControl = tblpGenEditPanel.Controls[iCareUtilities.RowToValStr(drDef, "CODE")];
                                if (ctrlFormControl != null)
                                {
                                    ctrlFormControl.Enabled = false;
                                }
                            }
                            else
                            {
                                ctrlFormControl = tblpGenEditPanel.Controls[iCareUtilities.RowToValStr(drDef, "CODE")];
                                if (ctrlFormControl != null)
                                {
                                    ctrlFormControl.Enabled = true;
                                }
                            }
                        }
                    }
                    #endregion

                    #region MIE fields

                    foreach (DataRow df in FormDefTable.Rows)
                    {
                        if (iCareUtilities.RowToValStr(df, "CODE_TYPE") == "M")
                        {
                            if (tblpGenEditPanel.Controls[iCareUtilities.RowToValStr(df, "CODE")] != null)
                            {

                                iCareControlLibrary1.MultipleItemEditor miE = (iCareControlLibrary1.MultipleItemEditor)tblpGenEditPanel.Controls[iCareUtilities.RowToValStr(df, "CODE")];

                                // The grid row at the binding position keeps the editor's table in
                                // the Tag of the cell named after the editor. Returning to a
                                // record therefore reuses that table, with its unsaved edits,
                                // instead of reloading it.
                                UltraGridRow drCurrentMIW = ugdGenEdit.Rows.GetRowWithListIndex(this.bsGenEdit.Position);
                                if (drCurrentMIW != null && drCurrentMIW.Band.Columns.Exists(miE.Name) && drCurrentMIW.Cells[miE.Name].Tag != null)
                                {
                                    miE.DataSource = (DataTable)drCurrentMIW.Cells[miE.Name].Tag;
                                }
                                else
                                {
                                    DataTable dtMIE;
                                    if (!String.IsNullOrEmpty(miE.ExternalRPCText.LoadDatatoEditCall) && drCurrentMIW != null)
                                    {
                                        // Only the first row of SubDefDataTable supplies the load
                                        // call: DISPLAY_RPC, then DISPLAY_RPC_PARAM with
                                        // semicolons turned into carets, with tokens then filled
                                        // from the current record. For example, "LOAD" with
                                        // parameters "VISIT;NOTE" becomes "LOAD^VISIT^NOTE". If
                                        // the last token resolves to an empty value, the text ends
                                        // in a caret and no RPC is made.
                                        string mieLoad = iCareUtilities.RowToValStr(miE.SubDefDataTable.Rows[0], "DISPLAY_RPC") + "^" +
                                            iCareUtilities.RowToValStr(miE.SubDefDataTable.Rows[0], "DISPLAY_RPC_PARAM").Replace(';', '^');
                                        string strSplitResult = ReplaceTokenValues(ReplaceTokenValues(((DataRowView)drCurrentMIW.ListObject).Row, mieLoad));
                                        if (!strSplitResult.EndsWith("^"))//input doesn't contain empty
                                        {
                                            dtMIE = iCareDocumentManager.Current.RPMSDataTable(strSplitResult, "Notes");
                                        }
                                        else
                                        {
                                            //empty datatable with defdatatable as argument.
                                            dtMIE = CreateEmptyMIEDataTable(miE.SubDefDataTable);
                                            dtMIE.TableName = "Notes";
                                        }
                                    }
                                    else
                                    {
                                        // Without a load call or a grid row, the editor starts
                                        // from an empty table shaped by its sub-definitions.
                                        dtMIE = CreateEmptyMIEDataTable(miE.SubDefDataTable);
                                        dtMIE.TableName = "Notes";
                                    }
                                    miE.DataSource = dtMIE;
                                    // Lookup columns are converted only after the table is bound,
                                    // because the conversion works on the editor's grid columns.
                                    iCareUtilities.ConvertLookupColumns(miE.UltraGrid, miE.SubDefDataTable);
                                    if (miE.UltraGrid.Rows.Band.Columns.Exists("APCDFAC"))
                                    {
                                        miE.UltraGrid.Rows.Band.Columns["APCDFAC"].Hidden = true;
                                    }
                                    // AcceptChanges marks the loaded or empty rows as unchanged,
                                    // so only later edits in the editor count as changes.
                                    dtMIE.AcceptChanges();

                                    if (drCurrentMIW != null)
                                    {
                                        // The table is cached only when a grid row exists; without
                                        // one, it is rebuilt on the next position change.
                                        drCurrentMIW.Cells[miE.Name].Tag = dtMIE;
                                    }
                                }

                            }
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Does not allow the user to type a caret or a carriage return in the textbox. They cause errors in mumps.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled stops the key before the text box inserts the character.
            if (e.KeyChar == '^') e.Handled = true;
            if (e.KeyChar == '\r') e.Handled = true;
        }

    }
}
