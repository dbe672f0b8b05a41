using Infragistics.Win.UltraWinTabControl;using Infragistics.Win.UltraWinGrid;using Infragistics.Win;using GalvoZa.iCare;


using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    /// <summary>
    /// The DPccEdit class handles the majority of the PCC Encounter entry for iCare V2.
    /// Created to handle the PCC Encounter entry for version 2.0 of iCare.
    /// </summary>
    /// <date>2010-02-04</date>

    public partial class DPccEdit : Form
    {
        #region Methods
        /// <summary>
        /// Replace Token Values - if a field has a {FIELD} value, replace with the value of the FIELD
        /// </summary>
        /// <param name="strSource">The string to parse through and perform any replacements</param>
        public string ReplaceTokenValues(string strSource)
        {
            // Tokens are found by splitting on '{' and then '}', so "a{X}b" gives the pieces "a"
            // and "X}b", and only "X" is treated as a token name. The replacement is made on a
            // copy of the whole string, so every occurrence of the same token is replaced at once.
            string returnString = strSource;
            char[] tokenStartDelimiter = { '{' };
            string[] msgParts2;
            char[] tokenEndDelimiter = { '}' };

            foreach (string msgPart1 in strSource.Split(tokenStartDelimiter))
            {
                msgParts2 = msgPart1.Split(tokenEndDelimiter);
                // A piece with no '}' after it is either text before the first '{' or an unclosed
                // token, and it is left as is.
                if (msgParts2.Length < 2)
                    continue;
                string sourceName = msgParts2[0];

                // Fixed names are checked first. Any other name must match a control in the entry
                // panel, or an exception is thrown.
                switch (sourceName)
                {

                    // Uses the server clock and the display date format, not the local clock, so
                    // defaults agree with the server's idea of "now".
                    case "NOW":       // formats the current server date/time in NOON format instead of military time!
                        returnString = returnString.Replace("{" + sourceName + "}", iCareUtilities.GetServerDateNoon().ToString(iCareUtilities.DateTimeDispFormat()));
                        break;
                    case "DUZ(2)":    // grab the currently set DUZ(2)
                        returnString = returnString.Replace("{" + sourceName + "}", iCareDocumentManager.Current.ConnectInfo.DUZ2);
                        break;
                    case "SX":    // patient sex     #VISIT Params
                        returnString = returnString.Replace("{" + sourceName + "}", Patient.Gender);
                        break;
                    case "DFN":   // patient DFN     #VISIT Params
                        returnString = returnString.Replace("{" + sourceName + "}", Patient.DFN.ToString());
                        break;
                    default:
                        // Control names in the panel are the field CODE values, so a token
                        // "{APCDDATE}" looks up the control with that name.
                        if (tblpPCCPanel.Controls.ContainsKey(sourceName)) 		// Event Params, Trigger Results, Visit Params
                        {
                            // replace all instances of {<CODENAME>} with the value of the control.
                            string sourceValue = GetControlValue(tblpPCCPanel.Controls[sourceName]);
                            // An empty control is an error and not an empty replacement. The
                            // message names the field so the user knows what to fill in first.
                            // Callers that only want a default catch this exception.
                            if (string.IsNullOrEmpty(sourceValue))
                            {
                                throw new ArgumentException("Please enter a value for " + iCareUtilities.RowToValStr((DataRow)tblpPCCPanel.Controls[sourceName].Tag, "DISPLAY_COLUMN"));
                            }
                            else
                            {
                                // Control values are wrapped in double quotes, so "{X}" with the
                                // value 5 becomes "\"5\"". Date defaults strip these quotes again
                                // before they are parsed.
                                returnString = returnString.Replace("{" + sourceName + "}", "\"" + sourceValue + "\"");
                            }
                        }
                        else
                        {
                            // Unknown token names are rejected here, so a typo in a default or
                            // trigger string shows up as an exception and not as literal braces.
                            throw new ArgumentException("Field not found.");
                        }
                        break;
                }
            }
            return returnString;
        }


        /// <summary>
        /// Gets a table from the specification on the defTableRow given.  If the field has no trigger then no Trigger Table is returned
        /// </summary>
        /// <returns>
        /// table - trigger specification as a table
        /// </returns>
        private DataTable GetTriggerTable(DataRow drDefRow)
        {
            // Only definition rows with TRIGGER = "Y" call the server. In every other case null
            // means "no trigger results".
            if (iCareUtilities.RowToValStr(drDefRow, "TRIGGER") == "Y")
            {
                // build up the string to pass into the RPC here

                StringBuilder rpcBuilder = new StringBuilder(iCareUtilities.RowToValStr(drDefRow, "TRIG_RPC"));
                // TRIG_CODES is a ';' list of field codes. A trailing or leading '*' marks a field
                // that is sent even when it is empty.
                string[] triggerFields = iCareUtilities.RowToValStr(drDefRow, "TRIG_CODES").Split(';');
                int i = 0;

                foreach (string triggerField in triggerFields)
                {
                    // The '*' is removed wherever it appears before the name is used as a control
                    // key, so "APCDLOC*" looks up "APCDLOC".
                    string trgField = triggerField.Replace("*", "");
                    bool triggerRequired = triggerField.Contains("*");

                    // Each field adds one "^" plus its value, so TRIG_RPC with the codes "A;B"
                    // gives "RPC^valA^valB" and the server reads the values by position.
                    rpcBuilder.Append("^");

                    Control triggerControl = tblpPCCPanel.Controls[trgField];
                    if (triggerControl != null)
                    {
                        string triggerValue = GetControlValue(triggerControl);
                        // If an optional field is still empty, the whole trigger is skipped rather
                        // than sent with a gap. A required field is sent even when it is empty.
                        if (string.IsNullOrEmpty(triggerValue) && !triggerRequired)
                        {
                            return null;
                        }
                        else
                        {
                            rpcBuilder.Append(triggerValue);
                            i++;
                        }
                    }
                    else
                    {
                        // If a trigger field has no control on this form, the trigger cannot be
                        // built, so no call is made.
                        return null;
                    }
                }

                DataTable trggrResults = this.DocManager.RPMSDataTable(rpcBuilder.ToString(), "TriggerResults");
                return trggrResults;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Processes triggers for various fields using the trigger results table
        /// </summary>
        /// <param name="dtTrigResult"></param>
        private void ProcessTriggers(DataTable dtTrigResult)
        {
            // Each result row names a SOURCE field and gives its new PARMS. Rows whose SOURCE has
            // no visible control are treated as hidden fields.
            Control ctrl, hltc;
            DataTable dt;

            // loop through the return and set values
            foreach (DataRow dr in dtTrigResult.Rows)
            {
                // set the value for the control that is the SOURCE with the value that is in PARMS
                if (tblpPCCPanel.Controls.ContainsKey(iCareUtilities.RowToValStr(dr, "SOURCE")))
                {
                    ctrl = tblpPCCPanel.Controls[iCareUtilities.RowToValStr(dr, "SOURCE")];
                    // HELP_TEXT is optional in the result table, so the column is checked for
                    // before it is read.
                    if (dr.Table.Columns.Contains("HELP_TEXT") && iCareUtilities.RowToValStr(dr, "HELP_TEXT") != string.Empty)
                    {
                        ttPCC.SetToolTip(ctrl, iCareUtilities.RowToValStr(dr, "HELP_TEXT"));
                    }
                    if (iCareUtilities.RowToValStr(dr, "PARMS") != string.Empty)      // if value is empty then don't set it!
                    {
                        // A 0x1D separator marks code/text pairs, and 0x1C separates the pairs.
                        // Such a value rebuilds the pick list instead of setting a single value.
                        if (iCareUtilities.RowToValStr(dr, "PARMS").Contains("\u001D"))                     // multiple values for picklist
                        {
                            hltc = tblpPCCPanel.Controls[iCareUtilities.RowToValStr(dr, "SOURCE")];
                            // A pick list can only be rebuilt on a ComboBox. For any other control
                            // type only this row is skipped, and the remaining result rows are
                            // still processed.
                            if (hltc.GetType() != typeof(ComboBox))
                                continue;

                            // Existing choices are removed first, so the list holds only the
                            // choices from this trigger result.
                            ClearComboBoxItems((ComboBox)hltc);

                            dt = null;
                            Object cbxDataSource = ((ComboBox)hltc).DataSource;
                            // The combo's source may be a DataView or a DataTable. New rows are
                            // added to the table underneath either way.
                            if (cbxDataSource.GetType() == typeof(DataView))
                                dt = ((DataView)cbxDataSource).Table;
                            else if (cbxDataSource.GetType() == typeof(DataTable))
                                dt = (DataTable)cbxDataSource;

                            // can return many pairs so iterate through them!
                            foreach (string strOption in iCareUtilities.RowToValStr(dr, "PARMS").Split('\u001C'))
                            {
                                string[] codePair = strOption.Split('\u001D');
                                // Parts that do not split into exactly one code and one text are
                                // skipped without notice.
                                if (codePair.Length != 2)
                                {
                                    continue;
                                }

                                DataRow newRow = dt.NewRow();
                                // Lists built from generic table lookups use the IEN/Column1
                                // columns. Choice lists use CHOICE_CODE/CHOICE_TEXT.
                                if (newRow.Table.Columns.Contains("Column1"))
                                {
                                    newRow["IEN"] = codePair[0];
                                    newRow["Column1"] = codePair[1];
                                }
                                else
                                {
                                    newRow["CHOICE_CODE"] = codePair[0];
                                    newRow["CHOICE_TEXT"] = codePair[1];
                                }
                                dt.Rows.Add(newRow);

                                // The drop-down width is worked out again after each added row, so
                                // long texts from the trigger stay readable.
                                setWidthForDropDown((ComboBox)hltc);

                                //  add it to the UG as well!
                                UltraDropDown sdd = (UltraDropDown)ugdPCC.Rows.Band.Columns[iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "INTERNAL_COLUMN")].ValueList;
                                DataView sddDataView = (DataView)sdd.DataSource;
                                DataRow ddRow = sddDataView.Table.NewRow();
                                if (ddRow.Table.Columns.Contains("Column1"))
                                {
                                    ddRow["IEN"] = codePair[0];
                                    ddRow["Column1"] = codePair[1];
                                }
                                else
                                {
                                    ddRow["CHOICE_CODE"] = codePair[0];
                                    ddRow["CHOICE_TEXT"] = codePair[1];
                                }
                                sddDataView.Table.Rows.Add(ddRow);
                            }
                        }
                        else  // just a single value so set the value
                        {
                            SetControlValue(tblpPCCPanel.Controls[iCareUtilities.RowToValStr(dr, "SOURCE")], iCareUtilities.RowToValStr(dr, "PARMS"));
                        }
                    }
                    else   // no value to set so clear any selection that exisits
                    {
                        // An empty PARMS clears the field. Combo boxes lose their choices, and
                        // other controls are set to the empty value.
                        if (ctrl.GetType() == typeof(ComboBox))
                        {
                            ClearComboBoxItems((ComboBox)tblpPCCPanel.Controls[iCareUtilities.RowToValStr(dr, "SOURCE")]);
                        }
                        else
                        {
                            SetControlValue(tblpPCCPanel.Controls[iCareUtilities.RowToValStr(dr, "SOURCE")], iCareUtilities.RowToValStr(dr, "PARMS"));
                        }
                    }

                }
                else		// possibly it's a hidden field and needs to be manipulated with only the hidden values
                {
                    if (iCareUtilities.RowToValStr(dr, "PARMS") != string.Empty)
                    {
                        // A hidden field holds one value, so a list of several pairs cannot be
                        // stored and is rejected.
                        if (iCareUtilities.RowToValStr(dr, "PARMS").Contains("\u001C"))
                        {
                            throw new ArgumentException("Multiple return values are not suported for hidden field '" + iCareUtilities.RowToValStr(dr, "SOURCE") + "'", "PARMS");
                        }
                        else if (iCareUtilities.RowToValStr(dr, "PARMS").Contains("\u001D"))
                        {
                            // For a code/text pair only the code is stored in the hidden column.
                            // The text is dropped because nothing shows it.
                            string[] codePair = iCareUtilities.RowToValStr(dr, "PARMS").Split('\u001D');
                            if (codePair.Length != 2)
                                throw new ArgumentException("Invalid code value pair returned from trigger result for field:  '" + iCareUtilities.RowToValStr(dr, "SOURCE") + "'", "PARMS");

                            // A hidden field is matched to its grid column through the Event
                            // Params row with the same CODE. If none matches, the value is dropped
                            // without notice.
                            foreach (DataRow drParm in m_dsPCCEdit.Tables["Event Params"].Rows)
                            {
                                if (iCareUtilities.RowToValStr(drParm, "CODE") == iCareUtilities.RowToValStr(dr, "SOURCE"))
                                {
                                    SetHiddenFieldValue(iCareUtilities.RowToValStr(drParm, "INTERNAL_COLUMN"), codePair[0]);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // loop through and set the current data row's hidden column with the PARMS value
                            foreach (DataRow drParm in m_dsPCCEdit.Tables["Event Params"].Rows)
                            {
                                if (iCareUtilities.RowToValStr(drParm, "CODE") == iCareUtilities.RowToValStr(dr, "SOURCE"))
                                {
                                    SetHiddenFieldValue(iCareUtilities.RowToValStr(drParm, "INTERNAL_COLUMN"), iCareUtilities.RowToValStr(dr, "PARMS"));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the value for the given control
        /// </summary>
        /// <date>2010-03-17</date>
        /// <last_changed>2010-03-17</last_changed>
        /// <change_note>Initial creation</change_note>
        /// <param name="ctrlParam"></param>
        private void ClearControlValue(Control ctrlParam)
        {
            // Only controls built from a definition row carry a DataRow Tag. Other controls are
            // left as they are.
            if (ctrlParam.Tag.GetType() == typeof(DataRow))
            {
                // The CODE_TYPE decides the control type: "X", "N" and "W" are text boxes, "C" is
                // a combo box, and "T" is a lookup that may be either kind. Other types are not
                // cleared.
                switch (iCareUtilities.RowToValStr((DataRow)ctrlParam.Tag, "CODE_TYPE"))
                {
                    case "X":
                    case "N":
                    case "W":
                        ((TextBox)ctrlParam).Text = string.Empty;
                        break;
                    case "C":
                        ((ComboBox)ctrlParam).SelectedValue = -1;
                        break;
                    case "T":
                        if (ctrlParam.GetType() == typeof(LabelLookup))
                        {
                            ((LabelLookup)ctrlParam).KeyValue = null;
                        }
                        else if (ctrlParam.GetType() == typeof(ComboBox))
                        {
                            ((ComboBox)ctrlParam).SelectedValue = -1;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Checks to see if the only item is the auto-generated for removal
        /// </summary>
        /// <param name="drvCurrent"></param>
        private void RemoveCurrentwithCheck(DataRowView drvCurrent)
        {
            // Removing the last row would leave the binding source with no current row, so a new
            // blank row is added first and then the old one at position 0 is removed.
            if (bsPCC.Count == 1)
            {
                // have to do something special here, we're clearing out the last mohican
                bool bsResume = bsPCC.IsBindingSuspended;
                // AddNew has no effect while binding is suspended, so binding is resumed for the
                // add and suspended again afterwards.
                if (bsResume)
                {
                    bsPCC.ResumeBinding();
                }
                // clean up the Current record to be safe
                bsPCC.AddNew();
                // EndEdit commits the new row, so that setting MODIFIED and the later RemoveAt act
                // on a real row and not a pending edit.
                bsPCC.EndEdit();
                iCareUtilities.UpdateDebugLogText("MODIFIED RESET BY RemoveCurrentwith Check");
                ((DataRowView)bsPCC.Current).Row["MODIFIED"] = "";
                UpdateEditWindowButtons();

                // get rid of the extra autogenerated one - we don't need it to be alive and hanging around causing havoc
                if (bsResume)
                {
                    bsPCC.SuspendBinding();
                }
                // Index 0 is the row being removed. The blank row just added comes after it and
                // stays as the only row.
                bsPCC.RemoveAt(0);
            }
            else
            {
                // When there is more than one row, the given row can be removed directly.
                bsPCC.Remove(drvCurrent);
            }
        }

        /// <summary>
        /// Reset the Form to a new empty state - new in that it has no data filled into the PCC fields!
        /// </summary>
        /// <date>2010-02-25</date>
        public void ResetForm(string strPCCType)
        {
            try
            {
                int iCount = 0;
                // Layout is suspended on every container while dozens of controls are removed and
                // added, and then resumed near the end, so the panel does not relayout on each
                // change.
                ugdPCC.SuspendLayout();
                scPCCEdit.SuspendLayout();
                pnlSpacer.SuspendLayout();
                pnlPCCData.SuspendLayout();
                pnlPending.SuspendLayout();
                ugbEdit.SuspendLayout();
                ugbPending.SuspendLayout();
                tblpPCCPanel.SuspendLayout();

                // loop through and remove instances of lblSpacer, the different sepeartors, and 
                Control[] sButton;
                #region CLEAR OUT OLD CONTROLS
                // This removal must run before "Event Params" is replaced below, because it uses
                // the old definitions to find the old controls and data columns.
                foreach (DataRow drEntry in m_dsPCCEdit.Tables["Event Params"].Rows)
                {
                    // RemoveControl also drops the old type's columns from PCCData, so stale
                    // columns do not carry over to the new type.
                    iCount = RemoveControl(drEntry, iCount, m_dsPCCEdit.Tables["PCCData"], PCCType);
                } // for each data row removing the controls
                // Find searches the nested controls too. A separator is removed only when exactly
                // one is found.
                sButton = tblpPCCPanel.Controls.Find("lblEventSpacer", true);
                if (sButton.Length == 1)
                    tblpPCCPanel.Controls.Remove(sButton[0]);
                sButton = tblpPCCPanel.Controls.Find("lblEventSep", true);
                if (sButton.Length == 1)
                    tblpPCCPanel.Controls.Remove(sButton[0]);
                sButton = tblpPCCPanel.Controls.Find("lblGroupSep", true);
                if (sButton.Length == 1)
                    tblpPCCPanel.Controls.Remove(sButton[0]);
                sButton = tblpPCCPanel.Controls.Find("lblGroupSpacer", true);
                if (sButton.Length == 1)
                    tblpPCCPanel.Controls.Remove(sButton[0]);
                
                #endregion CLEAR OUT OLD CONTROLS

                #region SETUP COLUMNS AND types
                // PCCType is set only after the old controls are removed, because the removal
                // above still passes the old type.
                PCCType = strPCCType;
                tblpPCCPanel.MinimumSize = new Size(0, 0);
                tblpPCCPanel.AutoScrollMinSize = new Size(0, 0);

                // A copy is filtered, so the shared global column-name table keeps its own view
                // unchanged.
                DataTable dtPCCNames = iCareDocumentManager.Current.GlobalDataSet.Tables["PCCColumnNames"].Copy();
                dtPCCNames.DefaultView.RowFilter = "VFILE_NAME = '" + PCCType + "'";
                DataTable dtOrdered = dtPCCNames.DefaultView.ToTable();
                dtOrdered.TableName = "Event Params";
                // The table is replaced rather than merged, because later steps look up "Event
                // Params" by name.
                if (m_dsPCCEdit.Tables.IndexOf("Event Params") != -1)
                    m_dsPCCEdit.Tables.Remove("Event Params");
                m_dsPCCEdit.Tables.Add(dtOrdered);

                DataTable dtPCC = m_dsPCCEdit.Tables["PCCData"];
                foreach (DataRow drEntry in dtOrdered.Rows)
                {
                    string internalCol = iCareUtilities.RowToValStr(drEntry, "INTERNAL_COLUMN");
                    // Columns are added only when missing, because Visit Params may already have
                    // defined the same internal column. "D" fields are typed as DateTime and all
                    // others as strings.
                    if (!dtPCC.Columns.Contains(internalCol))
                    {
                        dtPCC.Columns.Add(internalCol, (iCareUtilities.RowToValStr(drEntry, "CODE_TYPE") == "D" ? typeof(DateTime) : typeof(string)));
                    }
                }
                #endregion SETUP COLUMNS AND types

                #region ADJUST THE DISPLAY COLUMNS
                // Clearing the data source and setting it again makes the grid rebuild its bands
                // from the new PCCData columns.
                ugdPCC.DataSource = null;
                ugdPCC.DataSource = bsPCC;
                // Rows are removed from the end down to index 1, so the indexes still to visit do
                // not shift. Row 0 is kept so the binding source never becomes empty.
                for (int i = bsPCC.List.Count - 1; i >= 1; i--)
                {
                    DataRowView dv = (DataRowView)bsPCC.List[i];
                    // end of forms clean-up?!?  oh well...
                    bsPCC.Remove(dv);
                }
                // List-changed events are turned off while the flags are reset, so the grid and
                // the handlers do not react to each row.
                bsPCC.RaiseListChangedEvents = false;
                foreach (DataRowView dv in bsPCC.List)
                {
                    dv["MODIFIED"] = "";
                    dv["VALIDATED"] = "";
                }
                bsPCC.RaiseListChangedEvents = true;
                // Starting at 10 gives an even count, so field layout begins at the left of the
                // four-column grid, with two columns for each label and field pair.
                iCount = 10;
                #endregion ADJUST THE DISPLAY COLUMNS

                #region CREATE THE ONSCREEN PCC ENTRY FIELDS

                foreach (DataRow drEntry in dtOrdered.Rows)
                {
                    if (iCareUtilities.RowToValStr(drEntry, "GROUP") == "Y")
                    {
                        // An even count means the last row is half filled, so a two-column spacer
                        // pads it before a group separator starts a full new row.
                        if (iCount % 2 == 0)
                        {
                            Label lblSpacer = CreateLabel("GroupSpacer", string.Empty);
                            tblpPCCPanel.Controls.Add(lblSpacer);
                            tblpPCCPanel.SetColumnSpan(lblSpacer, 2);
                        }

                        Label lblSep = CreateLabel("GroupSep", string.Empty);
                        lblSep.AutoSize = false;
                        // The separator spans all four columns, so it always starts on a new row.
                        lblSep.Width = tblpPCCPanel.Width;
                        lblSep.Height = 1;
                        lblSep.Margin = new Padding(2, 10, 2, 10);
                        lblSep.BorderStyle = BorderStyle.Fixed3D;
                        tblpPCCPanel.Controls.Add(lblSep);
                        tblpPCCPanel.SetColumnSpan(lblSep, 4);

                    }

                    iCount = CreateControl(drEntry, iCount, dtPCC, PCCType);
                
                } // for each dataRow creating a control

                // if it's an odd number let the above creation just handle that level of spacer
                // rather only conditionally when it's an even count it needs filling in
                if (iCount % 2 == 0)
                {
                    Label lblSpacer = CreateLabel("EventSpacer", string.Empty);
                    tblpPCCPanel.Controls.Add(lblSpacer);
                    tblpPCCPanel.SetColumnSpan(lblSpacer, 2);
                }

                Label lblSep1 = CreateLabel("EventSep", string.Empty);
                lblSep1.AutoSize = false;
                lblSep1.Width = tblpPCCPanel.Width;
                lblSep1.Height = 1;
                lblSep1.Margin = new Padding(2, 10, 2, 10);
                lblSep1.BorderStyle = BorderStyle.Fixed3D;
                tblpPCCPanel.Controls.Add(lblSep1);
                tblpPCCPanel.SetColumnSpan(lblSep1, 4);
                #endregion CREATE THE ONSCREEN PCC ENTRY FIELDS

                #region CREATE THE GRID COLUMNS/EDITING SETUP
                int iOrder = 0;
                DataTable dtVisitsParams = m_dsPCCEdit.Tables["Visit Params"];

                #region ADD VISIT PARMS

                // Visit Params columns come first in the grid order, then the Event Params
                // columns.
                foreach (DataRow drEntry in dtVisitsParams.Rows)
                {
                    // while we're at this we might as well go make sure that all of the columns are defined in the PCC Data table!
                    if (!dtPCC.Columns.Contains(iCareUtilities.RowToValStr(drEntry, "INTERNAL_COLUMN")))
                    {
                        dtPCC.Columns.Add(iCareUtilities.RowToValStr(drEntry, "INTERNAL_COLUMN"), (iCareUtilities.RowToValStr(drEntry, "CODE_TYPE") == "D" ? typeof(DateTime) : typeof(string)));
                    }
                    //setting up columns

                    iOrder = UpdateColumn(drEntry, iOrder);
                    //if in m_dsPCCEdit.Tables["Visit Params"] getting the code type T, where tables
                    if (iCareUtilities.RowToValStr(drEntry, "CODE_TYPE") == "T")
                    {
                        // Only table lookups get a grid drop-down. It shares the DataTable of the
                        // on-screen lookup, so the grid shows the same texts.
                        if (iCareUtilities.RowToValStr(drEntry, "TABLE_LOOKUP") == "Y")
                        {
                            string code = iCareUtilities.RowToValStr(drEntry, "CODE");
                            LabelLookup txtCould = (LabelLookup)tblpPCCPanel.Controls[code];
                            if (txtCould != null)
                            {
                                UltraDropDown sdd = new UltraDropDown();
                                sdd.Name = "udd" + iCareUtilities.RowToValStr((DataRow)txtCould.Tag, "CODE");
                                sdd.DataSource = (DataTable)txtCould.DataSource;
                                sdd.ValueMember = "CHOICE_CODE";
                                sdd.DisplayMember = "CHOICE_TEXT";
                                // The grid is refreshed before the value list is assigned, so the
                                // band's columns exist for the new column names.
                                this.ugdPCC.Refresh();
                                ugdPCC.Rows.Band.Columns[iCareUtilities.RowToValStr((DataRow)txtCould.Tag, "INTERNAL_COLUMN")].ValueList = sdd;
                                ugdPCC.Rows.Band.Columns[iCareUtilities.RowToValStr((DataRow)txtCould.Tag, "INTERNAL_COLUMN")].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
                            }
                        }
                    }
                }
                #endregion ADD VISIT PARMS

                #region ADD EVENT PARMS

                foreach (DataRow drEntry in dtOrdered.Rows)
                {
                    iOrder = UpdateColumn(drEntry, iOrder);
                }

                ugdPCC.Rows.Band.Columns["VALIDATED"].Hidden = true;
                ugdPCC.Rows.Band.Columns["MODIFIED"].Hidden = true;
                #endregion ADD EVENT PARMS

                #region SORT THE GRID DISPLAY

                // Column Order
                string strColOrder = iCareUtilities.PCCColumnOrder(PCCType, "P");
                // strColOrderArray is split here but is not used again in this method.
                string[] strColOrderArray = strColOrder.Split(',');

                // Sorting
                ugdPCC.Rows.Band.ResetSortedColumns();
                string strSortCol = iCareUtilities.PCCSortOrder(PCCType);
                // Sort columns and directions are parallel lists split on 0x1D. Empty entries are
                // skipped and do not use up a direction.
                string[] strSortColArray = strSortCol.Split('\u001D');
                string strSortDir = iCareUtilities.PCCSortDirection(PCCType);
                string[] strSortDirArray = strSortDir.Split('\u001D');
                // anything other than "A" = inverts!

                iOrder = 0;
                foreach (string strPCCoder in strSortColArray)
                {
                    if (strPCCoder != "")
                    {
                        // A column with no display name for this type is not sorted, but its
                        // direction is still used up, so the two lists stay aligned.
                        if (iCareUtilities.PCCInternaltoDisplayName(PCCType, strPCCoder) != "")
                        {
                            bool bInvert = false;
                            // Any direction other than "A" sorts descending, and this includes
                            // empty or unknown values.
                            if (strSortDirArray[iOrder] != "A")
                                bInvert = true;
                            ugdPCC.Rows.Band.SortedColumns.Add(strPCCoder, bInvert);
                        }
                        iOrder++;
                    }
                }
                #endregion SORT THE GRID DISPLAY

                #endregion CREATE THE GRID COLUMNS/EDITING SETUP

                iCareUtilities.SetUGDisplayFormats(ugdPCC);

                #region CLEAN UP FROM CHANGES
                // should have reloaded everything at this point and only this new PCC Type exists in memory - clear out whatever else had been left dangling about
                // no reason to keep stuff around that we don't care about!
                bsPCC.AddNew();
                bsPCC.EndEdit();
                iCareUtilities.UpdateDebugLogText("MODIFIED RESET BY Reset Form");
                ((DataRowView)bsPCC.Current).Row["MODIFIED"] = "";
                UpdateEditWindowButtons();
                ugdPCC.Refresh();

                // Get the display back as before and done!
                scPCCEdit.ResumeLayout(true);
                pnlSpacer.ResumeLayout();
                pnlPCCData.ResumeLayout();
                pnlPending.ResumeLayout();
                ugbEdit.ResumeLayout();
                ugbPending.ResumeLayout();
                tblpPCCPanel.ResumeLayout(true);
                ugdPCC.ResumeLayout(true);

                LabelLookup lmtCombo;
                // APCDLOC is the location lookup. Checking it right away sets whether the
                // outside-location fields start enabled.
                if ((lmtCombo = tblpPCCPanel.Controls["APCDLOC"] as LabelLookup) != null)
                    EnableRelatedFields(lmtCombo, new string[] { "APCDOLOC", "APCDTOPR" });


                #region Resize the form so the controls are fully displayed
                // The minimum size is taken from the laid-out height, so the scroll area and
                // splitter hold every field.
                tblpPCCPanel.MinimumSize = new Size(tblpPCCPanel.MinimumSize.Width, tblpPCCPanel.Height);
                tblpPCCPanel.AutoScrollMinSize = new Size(tblpPCCPanel.MinimumSize.Width, tblpPCCPanel.Height);
                tblpPCCPanel.Update();
                this.Update();

                // The constant 24 adds space below the fields and buttons in the splitter
                // position.
                scPCCEdit.SplitterDistance = tblpPCCPanel.MinimumSize.Height + pnlButtons.Height + 24;

                Control ctrlDropFocus = tblpPCCPanel.Controls["APCDDATE"];
                if (ctrlDropFocus != null)
                    ctrlDropFocus.Select();
                #endregion Resize the form so the controls are fully displayed
                #endregion CLEAN UP FROM CHANGES
            }
            finally
            {
                // The wait cursor is always cleared, even when the rebuild throws.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// cleans up any control or field that has an action associated with it
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="strPCCType"></param>
        /// <param name="iCount"></param>
        /// <returns></returns>
        private int RemoveControl(DataRow dr, int iCount, DataTable dtPCC, string strPCCType)
        {
            Control[] sButtons;
            // The data column is removed for every definition, even ones with no ACTION, so no
            // column is left behind for the next type.
            string internalCol = iCareUtilities.RowToValStr(dr, "INTERNAL_COLUMN");
            // remove from the store data set
            if (dtPCC.Columns.Contains(internalCol))
                dtPCC.Columns.Remove(internalCol);

            // this skips past all of those columns with no Action
            if (iCareUtilities.RowToValStr(dr, "ACTION") != "")
            {
                sButtons = tblpPCCPanel.Controls.Find("lbl" + iCareUtilities.RowToValStr(dr, "CODE"), true);
                if (sButtons.Length == 1)
                    tblpPCCPanel.Controls.Remove(sButtons[0]);
                sButtons = tblpPCCPanel.Controls.Find(iCareUtilities.RowToValStr(dr, "CODE"), true);
                if (sButtons.Length == 1)
                {
                    if (sButtons[0].GetType() == typeof(LabelLookup))
                    {
                        ((LabelLookup)sButtons[0]).DataSource = null;
                    }
                    sButtons[0].DataBindings.Clear();
                    tblpPCCPanel.Controls.Remove(sButtons[0]);
                }
                iCount++;
            }
            return iCount;
        }

        /// <summary>
        /// Determines if the Current text in the control for the location is an outside location
        /// If so then enables the fields into which we can enter non-standard values.
        /// </summary>
        /// <date>2010-03-22</date>
        private void EnableRelatedFields(Control controlSender, string[] strRelatedFieldList)
        {
            if (controlSender.Name == "APCDLOC")
            {
                string strLocText = ((LabelLookup)controlSender).DisplayText.ToString();

                int outLocation = 0;
                bool enableRelatedFields = false;

                // "{none}" is what the lookup shows when no location is chosen. No server call is
                // made then, and the fields are disabled.
                if (strLocText != "{none}")
                {
                    String lkpRPCGetOutLocation = "BQI VFILE TABLE LOOKUP^" + "9999999.06" + "^`";
                    // Add IEN
                    lkpRPCGetOutLocation += ((LabelLookup)controlSender).KeyValue + "^I $P($G(~AUTTLOC(Y,0)),U,21)=\"\"";

                    var outLocationTable = iCareDocumentManager.Current.RPMSDataTable(lkpRPCGetOutLocation, "LocLookup");
                    outLocation = 0;
                    // Anything other than exactly one row cannot be decided. The user is told, and
                    // outLocation stays 0, so the fields are disabled.
                    if (outLocationTable.Rows.Count == 1)
                    {
                        outLocation = iCareUtilities.RowToValInt(outLocationTable.Rows[0], "CODE");
                        // A CODE of 0 in the one row returned is raised to 99999, so it passes the
                        // ">= 50" test below and the fields are enabled.
                        if (outLocation == 0)
                        {
                            outLocation = 99999;//some random high value
                        }
                    }
                    else
                    {
                        MessageBox.Show("Unable to determine if the selected location is an outside location.", "Problem checking for outside location", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                else outLocation = -1;
                // Only values of 50 or more enable the related fields. A result of 0 or -1
                // disables them.
                if (outLocation >= 50)
                {
                    enableRelatedFields = true;
                }

                foreach (string relatedFieldName in strRelatedFieldList)
                {
                    Control relatedControl = tblpPCCPanel.Controls[relatedFieldName];
                    if (relatedControl != null)
                    {
                        relatedControl.Enabled = enableRelatedFields;
                        // Disabled fields are emptied and lose their error marks, so a value
                        // hidden from the user cannot be saved or block validation.
                        if (!enableRelatedFields)
                        {
                            relatedControl.Text = string.Empty;
                            errorProvider1.SetError(relatedControl, (string)null);
                        }
                    }
                }
            }
        }
        #endregion Methods

        #region EventHandlers
        /// <summary>
        /// Tables the table new row.
        /// </summary>
        /// <dev></dev>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Data.DataTableNewRowEventArgs"/> instance containing the event data.</param>
        private void dtPCC_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            DataRow drNewRow = e.Row;
            // m_dtLastApplied being empty means nothing has been applied yet, so visit values come
            // from configured defaults. After that they are copied from the last applied row.
            if (m_dtLastApplied.Rows.Count == 0)
            {
                // setting a new row - first set defaults on controls like When and Where
                drNewRow["DFN"] = Patient.DFN.ToString();
                foreach (DataRow drVisitParam in m_dsPCCEdit.Tables["Visit Params"].Rows)
                {
                    if ((!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drVisitParam, "DEFAULT"))) && drNewRow.Table.Columns.Contains(iCareUtilities.RowToValStr(drVisitParam, "INTERNAL_COLUMN")))
                    {
                        string strDefault = iCareUtilities.RowToValStr(drVisitParam, "DEFAULT");
                        try
                        {
                            // A token that cannot be resolved leaves the raw default text in
                            // place, braces included. For lookups this usually fails the Find
                            // below, so nothing is stored.
                            strDefault = ReplaceTokenValues(strDefault);
                        }
                        catch (ArgumentException)
                        {
                            // token could not be resolved - keep the default as it is
                        }
                        if (iCareUtilities.RowToValStr(drVisitParam, "CODE_TYPE") == "T")
                        {
                            if (iCareUtilities.RowToValStr(drVisitParam, "TABLE_LOOKUP") == "Y")
                            {
                                string tableIEN = iCareUtilities.RowToValStr(drVisitParam, "TABLE");
                                string tableScreen = iCareUtilities.RowToValStr(drVisitParam, "TABLE_SCREEN");

                                DataTable tableData;
                                DataRow tableRow;
                                string codeValue = strDefault;
                                // Location defaults are checked against the cached Locations
                                // table. Other tables are fetched from the server on each new row.
                                if (tableIEN == "9999999.06")
                                {
                                    tableData = iCareUtilities.RPMSGetGlobalTable("Locations", false);

                                    tableRow = tableData.Rows.Find(codeValue);
                                    if (tableRow != null)
                                    {
                                        drNewRow[iCareUtilities.RowToValStr(drVisitParam, "INTERNAL_COLUMN")] = strDefault;
                                    }
                                }
                                else
                                {
                                    // return the entre IEN/Value column list and display like everything else
                                    string dtLookup = "BQI GET VFILE TABLE^" + tableIEN;
                                    tableData = iCareDocumentManager.Current.RPMSDataTable(dtLookup, tableIEN);

                                    DataColumn primKeyDataCol = tableData.Columns["IEN"];
                                    DataColumn[] primKeys = new DataColumn[1];
                                    primKeys[0] = primKeyDataCol;
                                    // IEN is made the primary key so that Rows.Find can look up
                                    // the default code. A default that is not in the table is not
                                    // stored.
                                    tableData.PrimaryKey = primKeys;

                                    tableRow = tableData.Rows.Find(codeValue);
                                    if (tableRow != null)
                                    {
                                        drNewRow[iCareUtilities.RowToValStr(drVisitParam, "INTERNAL_COLUMN")] = strDefault;
                                    }
                                }
                            }
                        }
                        else
                        {
                            drNewRow[iCareUtilities.RowToValStr(drVisitParam, "INTERNAL_COLUMN")] = strDefault;
                        }
                    }
                }
            }
            else
            {// not the first time so go get all the values copied over from the last row!
                foreach (DataRow drVisitParam in m_dsPCCEdit.Tables["Visit Params"].Rows)
                {
                    // Every visit column is copied from the last applied row, so successive
                    // entries keep the same visit context.
                    drNewRow[iCareUtilities.RowToValStr(drVisitParam, "INTERNAL_COLUMN")] = (m_dtLastApplied.Rows[0])[iCareUtilities.RowToValStr(drVisitParam, "INTERNAL_COLUMN")];
                }
            }

            // now do the same for the other columns that have a default
            foreach (DataRow drEvtParam in m_dsPCCEdit.Tables["Event Params"].Rows)
            {
                if ((!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drEvtParam, "DEFAULT"))) && drNewRow.Table.Columns.Contains(iCareUtilities.RowToValStr(drEvtParam, "INTERNAL_COLUMN")))
                {
                    // evaluate the dates just a bit better - so texts and choices remain strings
                    // and the dates get the right format!
                    if (drNewRow.Table.Columns[iCareUtilities.RowToValStr(drEvtParam, "INTERNAL_COLUMN")].DataType != typeof(DateTime))
                    {
                        try
                        {
                            // If the token cannot be resolved, the column is left empty rather
                            // than holding the raw token text.
                            drNewRow[iCareUtilities.RowToValStr(drEvtParam, "INTERNAL_COLUMN")] = ReplaceTokenValues(iCareUtilities.RowToValStr(drEvtParam, "DEFAULT"));
                        }
                        catch (ArgumentException)
                        {
                            // token could not be resolved - leave the column without a default
                        }
                    }
                    else
                    {
                        string strDefault = string.Empty;
                        try
                        {
                            strDefault = ReplaceTokenValues(iCareUtilities.RowToValStr(drEvtParam, "DEFAULT"));
                        }
                        catch (ArgumentException)
                        {
                            // token could not be resolved - leave the column without a default
                        }
                        DateTime tmpDate = new DateTime();
                        // Control values come back quoted from the token replacement, and a quoted
                        // date will not parse.
                        strDefault = strDefault.Replace("\"", "");      // strip the lil quotesies!
                        if (strDefault != string.Empty)
                        {
                            // A default that will not parse as a date leaves the column empty.
                            if (DateTime.TryParse(strDefault, out tmpDate))
                            {
                                drNewRow[iCareUtilities.RowToValStr(drEvtParam, "INTERNAL_COLUMN")] = tmpDate;
                            }
                        }
                    }
                }
            }
            // A new row starts with MODIFIED empty, so defaults do not count as user edits in the
            // button state.
            drNewRow["MODIFIED"] = string.Empty;
            UpdateEditWindowButtons();
        }

        /// <summary>
        /// Handles the PositionChanged event of the bsPCC control.
        /// </summary>
        /// <dev></dev>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bsPCC_PositionChanged(object sender, EventArgs e)
        {
            // clean up the Current record to be safe
            if (bsPCC.Position > -1 && bsPCC.Current.GetType() == typeof(DataRowView))
            {
                ((DataRowView)bsPCC.Current).Row["MODIFIED"] = "";
                UpdateEditWindowButtons();
            }
        }

        /// <summary>
        /// used when it needs to be read only but we still need something to land on
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '^' is the field separator in the server strings built here, so it cannot be typed.
            // Enter is also suppressed.
            if (e.KeyChar == '^')
                e.Handled = true;
            if (e.KeyChar == '\r')
                e.Handled = true;
        }
        #endregion EventHandlers
    }
}
