using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

using iCareControlLibrary1;
using GalvoZa.iCare;

namespace GalvoZa.iCare
{
    public partial class DGenEdit : UserControl
    {
        #region Form Validate and Save sub-functions
        /// <summary>
        /// Runs when a row is inserted into a multiple-item editor grid. For each sub-definition
        /// that has a DEFAULT and whose CODE names a column of the new row, it writes the expanded
        /// default into that column. It then puts a known cell into edit mode and flags the form
        /// record as modified. If the parent record is not already Added or Modified, it also sets
        /// that record's column for this editor to "Y".
        /// </summary>
        private void UltraGrid_AfterRowInsert(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
            UltraGrid ugTemp = sender as UltraGrid;
            // The grid must sit two container levels below a MultipleItemEditor, because its
            // SubDefDataTable supplies the defaults read below.
            MultipleItemEditor mieTemp = ugTemp.Parent.Parent as MultipleItemEditor;

            UltraGridRow activeRow = e.Row;
            DataRow drActive = ((DataRowView)activeRow.ListObject).Row;

            // Without a backing DataRow there is nothing to fill, so the default pass and the
            // edit-mode and modified-flag steps are all skipped.
            if (drActive == null) return;

            foreach (DataRow drDR in mieTemp.SubDefDataTable.Rows)
            {
                if (!string.IsNullOrEmpty(drDR.RowToValStr("DEFAULT")))
                {
                    if (drActive.Table.Columns.Contains(drDR.RowToValStr("CODE")))
                    {
                        // DateTime columns take the else branch, which parses the default as a
                        // date instead of going through the sequence-number and value-list
                        // handling.
                        if (drActive.Table.Columns[drDR.RowToValStr("CODE")].DataType != typeof(DateTime))
                        {
                            //We have a default update and the datarow does contain the column.. so replace the parameters.
                            try
                            {
                                string applyStr = ReplaceTokenValues(drDR.RowToValStr("DEFAULT"));

                                // A "{NEXT" default becomes the next sequence number: the highest
                                // integer found in this column across non-deleted rows, plus one.
                                // For example, rows holding 3 and 7 plus a deleted row holding 9
                                // give 7 + 1 = 8, and an empty grid gives 1.
                                if (applyStr.Contains("{NEXT") && (mieTemp.UltraGrid.DataSource != null))
                                {
                                    DataTable dtCounter = null;
                                    // The type check is exact, so a DataView source is copied with
                                    // ToTable and any other source is cast straight to DataTable.
                                    if (mieTemp.UltraGrid.DataSource.GetType() == typeof(System.Data.DataView))
                                    {
                                        dtCounter = ((DataView)mieTemp.UltraGrid.DataSource).ToTable();
                                    }
                                    else
                                    {
                                        dtCounter = (DataTable)mieTemp.UltraGrid.DataSource;
                                    }

                                    int intForNexNum = 0;
                                    foreach (DataRow drCount in dtCounter.Rows)
                                    {
                                        // Deleted rows are passed over, since their current values
                                        // cannot be read and they must not count toward the next
                                        // number.
                                        if (drCount.RowState == DataRowState.Deleted)
                                        {
                                        }
                                        else if (drCount.RowToValInt(drDR.RowToValStr("CODE")) > intForNexNum)
                                        {
                                            intForNexNum = drCount.RowToValInt(drDR.RowToValStr("CODE"));
                                        }
                                    }
                                    intForNexNum++;
                                    applyStr = intForNexNum.ToString();
                                }
                                else
                                {
                                    // The second replacement pass expands any tokens that the
                                    // first pass, at the top of this block, left in the string.
                                    applyStr = ReplaceTokenValues(applyStr);
                                }

                                if (applyStr.Contains('\u001C'.ToString()))
                                {
                                    ValueList directList = null;
                                    UltraDropDown ultraList = null;
                                    UltraGridColumn col = ugTemp.Rows.Band.Columns[drDR.RowToValStr("CODE")];

                                    #region check for a valuelist and apply it to the column..

                                    // An existing list is picked by its runtime type name. A list
                                    // of any other type leaves both locals null, so nothing is
                                    // added to it later.
                                    if (col.ValueList != null)
                                    {
                                        switch (col.ValueList.GetType().Name)
                                        {
                                            case "ValueList":
                                                directList = (ValueList)col.ValueList;
                                                break;
                                            case "UltraDropDown":
                                                ultraList = (UltraDropDown)col.ValueList;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // With no list yet, a new ValueList is attached. The
                                        // matching band column, looked up by key, gets the same
                                        // list and the DropDownValidate style.
                                        directList = new ValueList();

                                        col.ValueList = directList;
                                        col.Band.Layout.Grid.Rows.Band.Columns[col.Key].ValueList = directList;
                                        col.Band.Layout.Grid.Rows.Band.Columns[col.Key].Style = ColumnStyle.DropDownValidate;
                                    }
                                    #endregion

                                    //extract the internal / external values fromt the default value
                                    string[] idPair = applyStr.Split('\u001C');

                                    //check if the value exists on the list

                                    bool bItemExists = false;
                                    // This scan compares each list item's data value with the
                                    // internal part, so a pair already on the list is not added
                                    // again.
                                    for (int i = 0; i < col.ValueList.ItemCount; i++)
                                    {
                                        if (col.ValueList.GetValue(i).ToString() == idPair[0])
                                        {
                                            bItemExists = true;
                                            break;
                                        }
                                    }

                                    if (!bItemExists)
                                    {
                                        // Because the value contains the separator, Split yields
                                        // at least two parts. The drop-down case needs a DataView
                                        // source over a table with Column1 for the display text
                                        // and IEN for the value.
                                        switch (col.ValueList.GetType().Name)
                                        {
                                            case "ValueList":
                                                directList.ValueListItems.Add(idPair[0], idPair[1]);
                                                break;
                                            case "UltraDropDown":
                                                DataTable ddTable = ((DataView)ultraList.DataSource).Table;
                                                DataRow newRow = ddTable.NewRow();
                                                newRow["Column1"] = idPair[1];
                                                newRow["IEN"] = idPair[0];
                                                ddTable.Rows.Add(newRow);
                                                break;
                                        }
                                    }
                                    // From here on only the internal part is written to the row.
                                    applyStr = idPair[0];
                                }
                                drActive[drDR.RowToValStr("CODE")] = applyStr;
                                mieTemp.UltraGrid.Refresh();
                            }
                            catch (ArgumentException err)
                            {
                                // The message is only kept in a local. An ArgumentException leaves
                                // this column unset, and the loop goes on with the next
                                // sub-definition.
                                string strErr = err.Message;
                            }
                        }
                        else
                        {
                            string strDTTemp = string.Empty;
                            try
                            {
                                strDTTemp = ReplaceTokenValues(drDR.RowToValStr("DEFAULT"));
                            }
                            catch (ArgumentException err)
                            {
                                string strErr = err.Message;
                            }
                            DateTime temp;

                            // Quote characters are removed before parsing. An empty or unparsable
                            // result leaves the date cell as it was.
                            strDTTemp = strDTTemp.Replace("\"", "");
                            if (strDTTemp != string.Empty)
                            {
                                if (DateTime.TryParse(strDTTemp, out temp))
                                {
                                    drActive[drDR.RowToValStr("CODE")] = temp;
                                    mieTemp.UltraGrid.Refresh();
                                }
                            }
                        }
                    }
                }
            }

            // When both columns exist, AGRACE is activated second and so ends up as the cell in
            // edit mode.
            if (activeRow.Band.Columns.Exists("PBNNAR"))
            {
                activeRow.Cells["PBNNAR"].Activate();
                bool bReturn = mieTemp.UltraGrid.PerformAction(UltraGridAction.EnterEditMode);
            }
            if (activeRow.Band.Columns.Exists("AGRACE"))
            {
                activeRow.Cells["AGRACE"].Activate();
                bool bReturn = mieTemp.UltraGrid.PerformAction(UltraGridAction.EnterEditMode);
            }

            IsCurrentRecordModified = true;
            UpdateEditWindowButtons();

            // The current record's column named after this editor control is set to "Y". On an
            // unchanged record this moves it to Modified, so the pending sub-item list is noticed
            // as a change.
            DataRow drCurRecord = ((DataRowView)bsGenEdit.Current).Row;
            if (drCurRecord.RowState != DataRowState.Added && drCurRecord.RowState != DataRowState.Modified)
            {
                drCurRecord[mieTemp.Name] = "Y";
            }
        }

        /// <summary>
        /// Returns a row-less table with one column per distinct CODE in the sub-definitions.
        /// CODE_TYPE "D" gives a DateTime column and any other type gives a string column. When a
        /// code appears twice, the first definition wins.
        /// </summary>
        private DataTable CreateEmptyMIEDataTable(DataTable dtSubdef)
        {
            DataTable dtReturn = new DataTable();
            foreach (DataRow drDR in dtSubdef.Rows)
            {
                string strColumnName = drDR.RowToValStr("CODE");
                if (!dtReturn.Columns.Contains(strColumnName))
                {
                    dtReturn.Columns.Add(strColumnName, drDR.RowToValStr("CODE_TYPE") == "D" ? typeof(DateTime) : typeof(string));
                }
            }

            return dtReturn;
        }

        /// <summary>
        /// Builds a date editor for one field definition. It is named after CODE, bound to that
        /// column of bsGenEdit, and starts with no value, so "(none)" is shown until the binding
        /// fills it.
        /// </summary>
        private UltraDateTimeEditor CreateUltraDateTimeEditor(int iTabIndex, DateTime dtmUpper, DateTime dtmLower, DateTime dtmDefault, bool bRequired, DataRow drVFile)
        {
            string strCodeName = drVFile.RowToValStr("CODE");
            string strDefault = drVFile.RowToValStr("DEFAULT");

            UltraDateTimeEditor new_dtEditor = new UltraDateTimeEditor();
            new_dtEditor.Name = strCodeName;
            new_dtEditor.NullText = "(none)";

            // Width comes from SIZE plus 20: a SIZE of 100 gives 120 pixels. A SIZE of zero or
            // less gives the fixed width of 150.
            int intSize = drVFile.RowToValInt("SIZE");
            if (intSize > 0)
            {
                new_dtEditor.Size = new System.Drawing.Size(intSize + 20, 25);
            }
            else
            {
                new_dtEditor.Size = new System.Drawing.Size(150, 25);
            }

            new_dtEditor.TabIndex = iTabIndex;
            new_dtEditor.Value = null;
            // The definition row is kept in Tag. ClearControlValue and SetControlValue read
            // CODE_TYPE from it to decide how to handle the control.
            new_dtEditor.Tag = drVFile;

            // The USERMOD column is added to the whole definition table, once, the first time any
            // date editor is built from it.
            if (!((DataRow)new_dtEditor.Tag).Table.Columns.Contains("USERMOD"))
            {
                ((DataRow)new_dtEditor.Tag).Table.Columns.Add("USERMOD");
            }

            // Codes that contain DATETIME get a date-and-time input mask, and all other codes get
            // a date-only mask.
            if (strCodeName.Contains("DATETIME"))
            {
                new_dtEditor.MaskInput = "{date} {time}";
            }
            else
            {
                new_dtEditor.MaskInput = "{date}";
            }
            new_dtEditor.Anchor = AnchorStyles.Left;

            // Formatting is enabled on this binding. bsGenEdit must expose a column with this CODE
            // name, or adding the binding fails.
            new_dtEditor.DataBindings.Add("Value", bsGenEdit, strCodeName, true);

            new_dtEditor.TextChanged += new EventHandler(OnDateTimeEditor_TextChanged);
            new_dtEditor.Validating += new System.ComponentModel.CancelEventHandler(OnDateTimeEditor_Validating);
            new_dtEditor.Validated += new EventHandler(OnDateTimeEditor_Validated);

            return new_dtEditor;
        }

        #endregion

        #region Form Section

        /// <summary>
        /// Returns false, writing nothing, when any child control fails validation. Otherwise it
        /// commits the pending edit, writes LabelLookup bindings in the multiple-record modes,
        /// marks the current row VALIDATED = "Y", re-sorts the grid and clears the modified flag.
        /// </summary>
        private bool ApplyFormToGrid()
        {
            if (this.ValidateChildren() == false)
            {
                return false;
            }
            else
            {
                // EndEdit pushes the bound control values into the current row before the row is
                // stamped as validated.
                bsGenEdit.EndEdit();
                if (this.FormEditMode == FormEditModes.MultipleRecordAddEdit || FormEditMode == FormEditModes.MultipleRecordEditOnly)
                {
                    foreach (Control ctrlTemp in tblpGenEditPanel.Controls)
                    {
                        // The match is on the exact type, so only LabelLookup controls have their
                        // bindings written back explicitly.
                        if (ctrlTemp.GetType() == typeof(LabelLookup))
                        {
                            LabelLookup lookupTemp = (LabelLookup)ctrlTemp;

                            foreach (Binding binding_i in lookupTemp.DataBindings)
                            {
                                binding_i.WriteValue();
                            }
                        }
                    }
                }

                DataRowView oItem = (DataRowView)bsGenEdit.Current;
                DataRow drItem = oItem.Row;
                // Save and UnSavedDataExists only send added or modified rows that carry VALIDATED
                // = "Y"; rows not stamped here stay pending.
                drItem["VALIDATED"] = "Y";

                // Re-sorting moves the edited row to its sorted position under the band's current
                // sort columns.
                ugdGenEdit.Rows.Band.SortedColumns.RefreshSort(false);
                IsCurrentRecordModified = false;
                UpdateEditWindowButtons();

                this.ugdGenEdit.Refresh();
                return true;
            }
        }

        /// <summary>
        /// Position is -1 when the binding source is empty, and in that case the flag is left
        /// untouched.
        /// </summary>
        private void MarkCurrentModified()
        {
            if (bsGenEdit.Position > -1)
            {
                IsCurrentRecordModified = true;
                UpdateEditWindowButtons();
            }
        }

        /// <summary>
        /// Sets the Apply button from the current row and the mode. A validated row shows "Apply
        /// Changes" at width 110 in the multiple-record modes and "OK" at width 65 otherwise. An
        /// unvalidated row shows "Add" in MultipleRecordAddEdit and "OK" in every other mode.
        /// </summary>
        private void UpdateEditWindowButtons()
        {
            if (bsGenEdit.Position < 0) return;

            DataRowView drvCurrentRecord = (DataRowView)bsGenEdit.Current;

            string strValidated = drvCurrentRecord.Row.RowToValStr("VALIDATED");
            string strModified = drvCurrentRecord.Row.RowToValStr("MODIFIED");

            // Only IsCurrentRecordModified decides strModified, whatever the row's MODIFIED column
            // holds.
            if (IsCurrentRecordModified)
                strModified = "Y";
            else
                strModified = "";

            if (strValidated == "Y")
            {
                if (FormEditMode == FormEditModes.MultipleRecordAddEdit || FormEditMode == FormEditModes.MultipleRecordEditOnly)
                {
                    this.ubtnApply.Text = "Apply Changes";
                    ubtnApply.Width = 110;
                }
                else
                {
                    this.ubtnApply.Text = "OK";
                    ubtnApply.Width = 65;
                }
            }
            else
            {
                if (FormEditMode == FormEditModes.MultipleRecordAddEdit)
                {
                    this.ubtnApply.Text = "Add";
                    ubtnApply.Width = 65;
                }
                else
                {
                    this.ubtnApply.Text = "OK";
                    ubtnApply.Width = 65;
                }
            }

            // In ReportParameterEntry mode the button stays enabled even with no modifications, so
            // the parameters can be returned.
            if (strModified == "Y" || FormEditMode == FormEditModes.ReportParameterEntry) //added the condition to make it so that the apply button was clickable when the form is used for entering data to be sent back to the 
            {
                this.ubtnApply.Enabled = true;
            }
            else
            {
                this.ubtnApply.Enabled = false;
            }
        }

        /// <summary>
        /// Takes control names separated by semicolons, such as "A;B". Names with no matching
        /// control in the panel are ignored.
        /// </summary>
        private void ClearFields(string strClearFields)
        {
            string[] controlNames = (strClearFields).Split(';');

            foreach (string strTemp in controlNames)
            {
                Control ctrlTemp = tblpGenEditPanel.Controls[strTemp];
                if (ctrlTemp != null)
                {
                    ClearControlValue(ctrlTemp);
                }
            }
        }

        /// <summary>
        /// The control's Tag must be non-null. Controls whose Tag is not a DataRow are left alone,
        /// and CODE_TYPE values not listed below are also left unchanged.
        /// </summary>
        private void ClearControlValue(Control ctrlParam)
        {
            if (ctrlParam.Tag.GetType() != typeof(DataRow)) //get outta here if this isn't a datarow
                return;

            switch (((DataRow)ctrlParam.Tag).RowToValStr("CODE_TYPE"))
            {
                case "X":
                case "N":
                case "W":
                    ((TextBox)ctrlParam).Text = string.Empty;
                    break;
                case "C":
                    ((ComboBox)ctrlParam).SelectedValue = 0;
                    // EndEdit commits the combo box reset into the bound record straight away.
                    bsGenEdit.EndEdit();
                    break;
                case "T":
                    // Type "T" clears a LabelLookup by nulling its key, or sets SelectedValue to
                    // -1 on a ComboBox. Any other control type is left as is.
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

        /// <summary>
        /// Returns false without contacting the server when no row qualifies and no editor list is
        /// pending, or when the user declines the prompt. Otherwise it sends each qualifying row
        /// and returns true only if every send succeeded. In ReportParameterEntry mode it closes
        /// the parent form first and then still goes on with the save checks.
        /// </summary>
        private bool Save(bool bConfPrompt)
        {
            try
            {
                if (this.FormEditMode == FormEditModes.ReportParameterEntry)
                {
                    if (ParentForm != null)
                    {
                        ParentForm.DialogResult = DialogResult.OK;
                        ParentForm.Close();
                    }
                }

                int iChangeCount = 0;
                // GetChanges returns null when the table has no pending changes, which is why it
                // is checked first.
                if (FormDataTable.GetChanges() != null)
                {
                    // A row counts when it is validated and either added or modified with a real
                    // value change, or when it is deleted. Rows with only formatting-level edits
                    // do not count.
                    foreach (DataRow drChanged in FormDataTable.GetChanges().Rows)
                    {
                        // validated records
                        if ((drChanged.RowToValStr("VALIDATED") == "Y"
                            && (drChanged.RowState == DataRowState.Added || (drChanged.RowState == DataRowState.Modified && this.ChangedItemsExist(drChanged))))
                            || drChanged.RowState == DataRowState.Deleted)
                        {
                            iChangeCount ++;
                        }
                    }
                }

                //execute when multiple item editors are being used to 
                bool bMultipleItemEditor = false;
                // Each "M" definition must have a MultipleItemEditor of the same name in the
                // panel. Any editor holding update rows makes the save go ahead even with no
                // changed form rows.
                foreach (DataRow drDR in this.FormDefTable.Rows)
                {
                    if (drDR.RowToValStr("CODE_TYPE") == "M")
                    {
                        MultipleItemEditor mieTemp = (MultipleItemEditor)tblpGenEditPanel.Controls[drDR.RowToValStr("CODE")];
                        if (mieTemp.UpdateList != null && mieTemp.UpdateList.Rows.Count > 0)
                        {
                            bMultipleItemEditor = true;
                        }
                    }
                }


                if (iChangeCount == 0 && !bMultipleItemEditor)
                {
                    return false;
                }

                if (bConfPrompt)
                {
                    if (MessageBox.Show("This data will be saved to the RPMS server.\n\nDo you want to continue?", "Confirm save to RPMS", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }

                // Layout and binding are suspended while rows change state, and the finally block
                // resumes them.
                SuspendLayout();
                bsGenEdit.SuspendBinding();
                tblpGenEditPanel.SuspendLayout();
                this.ugdGenEdit.SuspendLayout();
                
                bool bSaveResult = true;
                // The progress box is kept in the dmb field, so the finally block can dispose of
                // it on every exit.
                this.dmb = new DMsgBox("Saving records to RPMS.. ", "Save records to RPMS");
                dmb.Show();
                dmb.Update();

                // The skip rule mirrors the count rule. Unvalidated added or modified rows, and
                // modified rows without real changes, are not sent.
                foreach (DataRow drChanged in FormDataTable.Select(string.Empty, string.Empty, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted))
                {
                    // validated records
                    if ((drChanged.RowToValStr("VALIDATED") != "Y"
                        && (drChanged.RowState == DataRowState.Added || drChanged.RowState == DataRowState.Modified))
                        || (drChanged.RowState == DataRowState.Modified && !ChangedItemsExist(drChanged)))
                    {
                        // do not save unvalidated records
                    }
                        // save all others
                    else if (SaveRowToRPMS(drChanged, true))
                    {
                        // Accepting each row right after it is sent leaves only failed and skipped
                        // rows pending if a later send fails. A deleted row leaves the table at
                        // this point.
                        drChanged.AcceptChanges();
                        dmb.Update();
                    }
                    else
                    {
                        // A failed row does not stop the loop, so the remaining rows are still
                        // sent.
                        bSaveResult = false;
                    }
                }

                // When no send failed, this call also accepts the skipped unvalidated rows,
                // dropping their pending state.
                if (bSaveResult) FormDataTable.AcceptChanges();
                return bSaveResult;
            }
            finally
            {
                // This runs on every exit, including the early returns that happen before the
                // progress box is shown.
                if (!(dmb == null) && !(dmb.Disposing))
                {
                    dmb.Dispose();
                }

                this.ResumeLayout();
                bsGenEdit.ResumeBinding();
                tblpGenEditPanel.ResumeLayout();
                this.ugdGenEdit.ResumeLayout();

                // The modified flag is cleared on every exit, whether the save succeeded, failed
                // or was declined.
                IsCurrentRecordModified = false;
            }
        }

        private bool SaveRowToRPMS(DataRow dr, bool bMore)
        {
            bool bReturn = false;
            bool bSubItemRejected = false;

            DataRow drDefRow;
            string strCallString = string.Empty;
            string strFileData = string.Empty;
            string strColName = string.Empty;
            string strResultT = string.Empty;

            if (dr.RowState == DataRowState.Deleted)
            {
                // Tokens in the call text are filled from this row's own values.
                strCallString += ReplaceTokenValues(dr, this.ExternalRPCText.DeleteDataCall);
            }
            else
            {
                strCallString += ReplaceTokenValues(dr, this.ExternalRPCText.SaveDataCall);
                
                for (int i = 0; i < m_dsGenEdit.Tables["Field Defs"].Rows.Count; i++)
                {
                    if (((DataRow)m_dsGenEdit.Tables["Field Defs"].Rows[i]).RowToValStr("ACTION") != string.Empty)
                    {
                        if (((DataRow)m_dsGenEdit.Tables["Field Defs"].Rows[i]).RowToValStr("CODE_TYPE") != "M")
                        {
                            drDefRow = (DataRow)m_dsGenEdit.Tables["Field Defs"].Rows[i];

                            strColName = drDefRow.RowToValStr("CODE");
                            // The row's table must contain a column for every non-"M" definition
                            // that has an ACTION. Date columns are formatted using the date-time
                            // format when the code contains DATETIME, and the date format
                            // otherwise.
                            if (dr.Table.Columns[strColName].DataType == typeof(DateTime))
                            {
                                if (strColName.Contains("DATETIME"))
                                {
                                    strResultT = dr.RowToValDT(strColName).ToString(iCareUtilities.DateTimeDispFormat());
                                }
                                else
                                {
                                    strResultT = dr.RowToValDT(strColName).ToString(iCareUtilities.DateDispFormat());
                                }
                            }
                            else
                            {
                                strResultT = dr.RowToValStr(strColName);
                            }
                            // The separator goes before every entry except the first, so the list
                            // has no leading or trailing separator.
                            strFileData += strFileData == string.Empty ? string.Empty : '\u001C'.ToString();
                            strFileData = strFileData + strColName + "=" + strResultT;
                        }
                    }
                }

                strCallString = strCallString + "^" + strFileData;
            }

            //SUPPORT FOR RPCS THAT HAVE LINE FEEDS IN THEIR PARAMS IS NOT IMPLEMENTED
            if (strCallString.Contains("\n")) strCallString.Replace("\n", '\n'.ToString());

            //process save results
            DataTable dtRes = iCareDocumentManager.Current.RPMSDataTable(strCallString, "tmp_Result");
            this.LastSaveResult = dtRes;
            // An empty result table is not treated as a failure here. bReturn stays false unless a
            // sub-item call succeeds later.
            if (dtRes.Rows.Count > 0)
            {
                DataRow drTemp = dtRes.Rows[0];
                // Any RESULT other than "1" shows a message and returns false at once, so no
                // sub-item list is sent for this row.
                if (drTemp.RowToValStr("RESULT") != "1")
                {
                    MessageBox.Show(this, "Unable to " + (dr.RowState == DataRowState.Deleted ? "delete" : "save") + " the record successfully to RPMS.", string.Empty, MessageBoxButtons.OK);
                    return false;
                }
                else
                {
                    bReturn = true;
                    // The session flag is set on any successful main call, including deletes.
                    m_bAddDuringSession = true;
                    // Each result column other than RESULT and MSG whose caption matches a column
                    // of the row has its value copied from the first result row into this row.
                    foreach (DataColumn drCol in dtRes.Columns)
                    {
                        if (drCol.Caption != "RESULT" && drCol.Caption != "MSG")
                        {
                            if (dr.Table.Columns.Contains(drCol.Caption))
                            {
                                dr[drCol.Caption] = dtRes.Rows[0][drCol.Caption];
                            }
                        }
                    }
                }
            }

            //save all multiple item editor controls
            foreach (DataRow drDefs in this.m_dsGenEdit.Tables["Field Defs"].Rows)
            {
                string strControlName = drDefs.RowToValStr("CODE");
                string strCodeType = drDefs.RowToValStr("CODE_TYPE");

                if (strCodeType == "M")
                {
                    string fieldName = drDefs.RowToValStr("DISPLAY_COLUMN");
                    MultipleItemEditor mieCurr = (MultipleItemEditor)tblpGenEditPanel.Controls[strControlName];
                    DataTable dtMultiple = mieCurr.UpdateList;

                    if (dtMultiple != null)
                    {
                        bool bListSaved = true;
                        foreach (DataRow drMultipleRec in dtMultiple.Rows)
                        {
                            // Tokens are filled from the sub-row first and then from the parent
                            // row, so the sub-row's values win for any token both rows provide.
                            strCallString = mieCurr.ExternalRPCText.SaveDataCall;
                            strCallString = ReplaceTokenValues(drMultipleRec, strCallString);
                            strCallString = ReplaceTokenValues(dr, strCallString);

                            strFileData = string.Empty;

                            // Sub-row values are formatted by code name alone and not by column
                            // type. DATETIME is tested before DATE because a DATETIME code also
                            // contains DATE.
                            if (drMultipleRec.RowState != DataRowState.Deleted)
                            {
                                foreach (DataRow drSubdef in mieCurr.SubDefDataTable.Rows)
                                {
                                    if (drSubdef.RowToValStr("ACTION").Length > 0)
                                    {
                                        strColName = drSubdef.RowToValStr("CODE");
                                        if (strColName.Contains("DATETIME"))
                                        {
                                            strResultT = drMultipleRec.RowToValDT(strColName).ToString(iCareUtilities.DateTimeDispFormat());
                                        }
                                        else if (strColName.Contains("DATE"))
                                        {
                                            strResultT = drMultipleRec.RowToValDT(strColName).ToString(iCareUtilities.DateDispFormat());
                                        }
                                        else
                                        {
                                            strResultT = drMultipleRec.RowToValStr(strColName);
                                        }
                                        strFileData += strFileData == string.Empty ? string.Empty : '\u001C'.ToString();
                                        strFileData = strFileData + strColName + "=" + strResultT;
                                    }
                                }
                                strCallString = strCallString + "^" + strFileData;
                            }
                            else
                            {
                                // A deleted sub-row is sent with the editor's delete call and no
                                // field list.
                                strCallString = ReplaceTokenValues(drMultipleRec, mieCurr.ExternalRPCText.DeleteDataCall);
                                strCallString = ReplaceTokenValues(dr, strCallString);
                            }

                            //SUPPORT FOR RPCS THAT HAVE LINE FEEDS IN THEIR PARAMS IS NOT IMPLEMENTED
                            if (strCallString.Contains("\n")) strCallString.Replace("\n", '\n'.ToString());

                            //process save results
                            DataTable dtRes2 = iCareDocumentManager.Current.RPMSDataTable(strCallString, "tmp_Result");
                            // An empty result for a sub-row counts neither as success nor as
                            // rejection.
                            if (dtRes2.Rows.Count > 0)
                            {
                                DataRow drTemp = dtRes2.Rows[0];
                                if (drTemp.RowToValStr("RESULT") != "1")
                                {
                                    MessageBox.Show(this, "Unable to save the record successfully to RPMS.\nRPMS Error: " + drTemp.RowToValStr("MSG"), string.Empty, MessageBoxButtons.OK);
                                    bListSaved = false;
                                }
                                else
                                {
                                    // Any one successful sub-item call makes the method return
                                    // true, unless a sub-item call was rejected.
                                    bReturn = true;
                                }
                            }
                        }
                        // Accepts the list's changes after every row has been tried, only when
                        // the server took them all; otherwise they stay pending for another save.
                        if (bListSaved) mieCurr.AcceptChanges(); else bSubItemRejected = true;
                    }
                }
            }
            // For example, if the main call succeeds but one editor row is rejected, this returns
            // false. The main row's server change stands, yet Save counts the row as failed and
            // does not accept it.
            return bReturn && !bSubItemRejected;
        }

        /// <summary>
        /// Returns false to mean go on: nothing is uncommitted, the user chose No, or the user
        /// chose Yes and the apply succeeded. Returns null to mean stop: the user cancelled or the
        /// apply failed validation. It never returns true, and the single-record and report modes
        /// always get false.
        /// </summary>
        private Nullable<bool> UncommittedDataExists()
        {
            bool bDataExists = false;

            if (FormEditMode == FormEditModes.ReportParameterEntry || FormEditMode == FormEditModes.SingleRecordAddEdit)
            {
                return false;
            }
            else
            {
                bDataExists = this.IsCurrentRecordModified;

                if (!bDataExists)
                {
                    return false;
                }
                else
                {
                    DialogResult result = MessageBox.Show(
                        "You have started to enter data in the data fields.\n\nDo you want to commit these changes now?",
                        "Commit changes?",
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);

                    if (result == DialogResult.Yes)
                    {
                        if (ApplyFormToGrid())
                        {
                            return false;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        return false;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false to mean go on and null to mean stop, and never returns true. Single-record
        /// mode counts the modified flag or any pending validated change. The multiple-record modes
        /// count only pending validated changes, and report mode counts nothing.
        /// </summary>
        private Nullable<bool> UnSavedDataExists()
        {
            bool bDataExists = false;

            switch (this.FormEditMode)
            {
                case FormEditModes.SingleRecordAddEdit:
                    if (IsCurrentRecordModified)
                    {
                        bDataExists = true;
                    }
                    else
                    {
                        DataTable dtChanges = FormDataTable.GetChanges();

                        if (dtChanges != null)
                        {
                            // The same qualifying test Save uses decides whether there is anything
                            // worth prompting about.
                            foreach (DataRow drChanged in dtChanges.Rows)
                            {
                                // validated records
                                if (((drChanged.RowState == DataRowState.Added
                                    || (drChanged.RowState == DataRowState.Modified && this.ChangedItemsExist(drChanged)))
                                    && drChanged.RowToValStr("VALIDATED") == "Y")
                                    || drChanged.RowState == DataRowState.Deleted)
                                {
                                    bDataExists = true;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case FormEditModes.MultipleRecordAddEdit:
                case FormEditModes.MultipleRecordEditOnly:
                    DataTable dtDataChanges = FormDataTable.GetChanges();

                    if (dtDataChanges != null)
                    {
                        foreach (DataRow drChanged in dtDataChanges.Rows)
                        {
                            // validated records
                            if (((drChanged.RowState == DataRowState.Added
                                || (drChanged.RowState == DataRowState.Modified && this.ChangedItemsExist(drChanged)))
                                && drChanged.RowToValStr("VALIDATED") == "Y")
                                || drChanged.RowState == DataRowState.Deleted)
                            {
                                bDataExists = true;
                                break;
                            }
                        }
                    }
                    break;
                case FormEditModes.ReportParameterEntry:
                    bDataExists = false;
                    break;
            }

            if (!bDataExists)
            {
                return false;
            }
            else
            {
                DialogResult result = MessageBox.Show(
                    "You have data changes pending.\n\nDo you want to save to RPMS now?",
                    "Save to RPMS?",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    // Single-record mode applies the form first, so the edited values and the
                    // VALIDATED stamp reach the row before Save runs.
                    if (FormEditMode == FormEditModes.SingleRecordAddEdit)
                    {
                        if (ApplyFormToGrid())
                        {
                            if (Save(false))
                            {
                                return false;
                            }
                            else
                                return null;
                        }
                        else
                        {
                            // A failed apply leaves the invalid fields marked by validation and
                            // returns null so the caller stops.
                            MessageBox.Show("Please correct the values in the highlighted fields before saving this record.", "",MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return null;
                        }
                    }
                    else
                    {
                        if (Save(false))
                        {
                            return false;
                        }
                        else
                            return null;
                    }
                }
                else if (result == DialogResult.No)
                {
                    return false;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any column's original and current values differ. Empty text is
        /// treated as DBNull, so an original DBNull and a current "" count as equal, while "A" and
        /// "B" differ. Rows without an original version, such as added ones, return false.
        /// </summary>
        private bool ChangedItemsExist(DataRow drCheck)
        {
            if (drCheck == null || !drCheck.HasVersion(DataRowVersion.Original)) return false;

            bool bReturn = false;
            object objOriginalValue, objCurrentValue;
            foreach (DataColumn dcDC in drCheck.Table.Columns)
            {
                objOriginalValue = drCheck[dcDC, DataRowVersion.Original];
                objCurrentValue = drCheck[dcDC, DataRowVersion.Current];
                // DBNull's text is empty, so both sides end up as DBNull whenever either is blank.
                if (objOriginalValue.ToString() == string.Empty) objOriginalValue = System.DBNull.Value;
                if (objCurrentValue.ToString() == string.Empty) objCurrentValue = System.DBNull.Value;
                if (!(objOriginalValue.Equals(objCurrentValue)))
                {
                    bReturn = true;
                    break;
                }
            }
            return bReturn;
        }

        #endregion

        #region Set Control and Grid Values

        /// <summary>
        /// Sets a control from text according to its definition's CODE_TYPE. The Tag must be a
        /// DataRow. LabelLookup controls of type "T" and unlisted types are left unchanged.
        /// </summary>
        private void SetControlValue(Control ctrl, string strValue)
        {
            switch (((DataRow)ctrl.Tag).RowToValStr("CODE_TYPE"))
            {
                case "X":
                case "N":
                case "W":
                    ((TextBox)ctrl).Text = strValue;
                    break;
                case "C":
                    ((ComboBox)ctrl).SelectedValue = strValue;
                    break;
                case "T":
                    if (ctrl.GetType() != typeof(LabelLookup))
                    {
                        ((ComboBox)ctrl).SelectedValue = strValue;
                    }
                    break;
                case "D":
                    // Quote characters are removed first. Text that does not parse as a date
                    // leaves the editor's value as it was.
                    strValue = strValue.Replace("\"", "");
                    DateTime dtTemp;
                    if (DateTime.TryParse(strValue, out dtTemp))
                    {
                        ((UltraDateTimeEditor)ctrl).DateTime = dtTemp;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only text types X, N and W are written into the grid cell, and other column types are
        /// ignored. The column's Tag must be a definition DataRow.
        /// </summary>
        private void SetMIEColumnValue(UltraGridCell ugCell, string strValue)
        {
            switch (((DataRow)ugCell.Column.Tag).RowToValStr("CODE_TYPE"))
            {
                case "X":
                case "N":
                case "W":
                    ugCell.SetValue(strValue, false);
                    break;
            }
        }
        #endregion

        #region Misc

        /// <summary>
        /// Empties the combo box's underlying table and leaves one blank row with a null value. The
        /// data source must be exactly a DataView or a DataTable. Tables with Column1 use
        /// Column1/IEN, and all others use CHOICE_TEXT/CHOICE_CODE.
        /// </summary>
        private void ClearComboBoxItems(ComboBox cboClear)
        {
            DataTable dt = null;

            Object dataSource = cboClear.DataSource;
            if (dataSource.GetType() == typeof(DataView))
                dt = ((DataView)dataSource).Table;
            else if (dataSource.GetType() == typeof(DataTable))
                dt = (DataTable)dataSource;

            // Clear acts on the whole table, so every other view over the same table also loses
            // its rows.
            dt.Clear();
            DataRow newRow = dt.NewRow();

            if (newRow.Table.Columns.Contains("Column1"))
            {
                newRow["Column1"] = string.Empty;
                // The value column is made nullable so the blank row can hold DBNull in place of a
                // code.
                newRow.Table.Columns["IEN"].AllowDBNull = true;
                newRow["IEN"] = DBNull.Value;
            }
            else
            {
                newRow["CHOICE_TEXT"] = string.Empty;
                newRow.Table.Columns["CHOICE_CODE"].AllowDBNull = true;
                newRow["CHOICE_CODE"] = DBNull.Value;
            }
            if (newRow.Table.Columns.Contains("PROVIDER"))
            {
                // A table with a PROVIDER column gets "P" in the blank row.
                newRow["PROVIDER"] = "P";
            }
            dt.Rows.Add(newRow);
        }
        #endregion
    }
}
