/*
 * Saves a patient's register record and its multiple-item subfiles to the server as
 * caret-delimited request strings, and supports the register data-entry panel around that save.
 * UnSavedDataExists finds pending edits through ChangedItemsExist and the multiple-item editors,
 * validates the form, sets the bound row's VALIDATED column to "Y" and then calls
 * SaveRegDataToRPMS, where that flag decides whether the main record is sent. SaveRegDataToRPMS
 * first settles the diagnostic tag, then sends the changed columns of row 0, then sends one
 * request per edited subfile row. The other methods toggle or re-run triggers over the panel's
 * group-box and layout-panel tree, check a proposed tag status, and open problem-list edit dialogs
 * while a record lock is held.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using GalvoZa.iCare;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using RichTextBoxPrintCtrl;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinChart;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinTabbedMdi;
using iCareControlLibrary1;

namespace GalvoZa.iCare
{
    public partial class DPatientView : Form
    {
        /// <summary>
        /// Returns true when the main register request succeeded or at least one subfile request
        /// succeeded. Returns false if the user cancels, if nothing was sent, or if every request
        /// sent failed. Failures are reported per request in a message box, and one closing message
        /// lists everything that was saved.
        /// </summary>
        private bool SaveRegDataToRPMS()
        {
            // Stays false unless a request returns RESULT "1", so every early return before the
            // save counts as "not saved".
            bool bRetcode = false;
            string sFinMsg = string.Empty;

            // prior to save determine: does pt have an associated Dx tag?
            string registerName = m_strCurrentRegister;
            // Expects at least four caret-separated fields: system, IEN, status and category. For
            // example "SYS^12^^" splits into ["SYS","12","",""], which means a tag system exists
            // but there is no status yet. Fewer fields would make the indexing below throw.
            string sTagInfo = GetAssocDxTagInfo(registerName);
            char[] cl = { '^' };
            string[] tagFields = sTagInfo.Split(cl);
            string sTagSystem = tagFields[0];
            string sTagIEN = tagFields[1];
            string sTagStatus = tagFields[2];
            string sTagCategory = tagFields[3];
            string sMsg = string.Empty;
            string sRetVal = string.Empty;
            string sCode = string.Empty;
            string sValue = string.Empty;
            string sCodeType = string.Empty;
            string sData = string.Empty;
            string sAction;
            string sIEN;
            DialogResult result;

            #region Process changes to BKMREG-related dependent files

            // A named tag system with an empty status means the patient has no tag yet. If the
            // user dismisses the second prompt with Cancel, the code falls through and the tag is
            // still added; only OK on that prompt aborts the save.
            if (sTagSystem.Length > 0 && sTagStatus.Length == 0)
            {
                sMsg = "This patient currently has no diagnostic tag related to " + registerName + ".\n";
                sMsg += "In order to proceed you must add the " + sTagSystem + " as ACCEPTED.";
                result = MessageBox.Show(sMsg, "RPMS iCare", MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel)
                {
                    result = MessageBox.Show("Are you sure you want to cancel the entire Save process?", "RPMS iCare", MessageBoxButtons.OKCancel);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        return bRetcode;
                    }
                }
                // The tag info is read again after the add so that the category check below sees
                // the new status and category, not the empty ones.
                AddAssocDxTag(sTagIEN);
                sTagInfo = GetAssocDxTagInfo(registerName);
                tagFields = sTagInfo.Split(cl);
                sTagSystem = tagFields[0];
                sTagIEN = tagFields[1];
                sTagStatus = tagFields[2];
                sTagCategory = tagFields[3];
            }

            // The prompt shows the status, but the branch is chosen by category. Answering No
            // leaves the tag unchanged and the save continues. Answering Yes passes the IEN, "A"
            // and the existing category to UpdateAssocDxTag.
            if (sTagSystem.Length > 0 && sTagCategory != "A")
            {
                sMsg = "This patient's " + sTagSystem + " Tag Status is currently " + sTagStatus + ".\n";
                sMsg += "Do you want to change to ACCEPTED?";
                result = MessageBox.Show(sMsg, "RPMS iCare", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel)
                {
                    // Only Yes on this confirmation aborts; No continues the save without changing
                    // the tag.
                    if (MessageBox.Show("Are you sure you want to cancel the entire Save process?", "RPMS iCare", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        return bRetcode;
                    }
                }
                else if (result == DialogResult.Yes)
                {
                    UpdateAssocDxTag(sTagIEN, "A", sTagCategory);
                }
            }

            #endregion

            #region Save Register File data

            // Pushes any pending edit from the bound controls into the DataRow. Without it, the
            // Current version compared below could miss the last field the user changed.
            bsRegData.EndEdit();
            DataSet ds = (DataSet)bsRegData.DataSource;
            DataTable dtRegData = ds.Tables[bsRegData.DataMember];
            // The register data is always read from row 0, so the bound table must hold at least
            // one row.
            DataRow drRegData = dtRegData.Rows[0];

            // offer to set the REGISTER STATUS to Active
            if (dtRegData.Columns.IndexOf("BKMSTAT") != -1)
            {
                // The offer to set the status is skipped when the table has no BKMSTAT column or
                // when the status is already "A".
                if (drRegData["BKMSTAT", DataRowVersion.Current].ToString() != "A")
                {
					// Translates the stored code into its display text using the combo box's
					// DataView source. If the control is missing, or no CHOICE_CODE row matches,
					// the raw code is shown instead.
					string currCode = drRegData["BKMSTAT", DataRowVersion.Current].ToString(); 
					string currName = currCode;
					Control name = GetControl(pnlRegDataFill,"BKMSTAT");
					if (name != null)
					{
						ComboBox cbx = (ComboBox)name;
						DataTable tblSource = ((System.Data.DataView)cbx.DataSource).ToTable();
						if (tblSource.Columns.IndexOf("CHOICE_CODE") != -1)
						{
							foreach (DataRow dRow in tblSource.Rows)
							{
								if (iCareUtilities.RowToValStr(dRow,"CHOICE_CODE") == currCode)
								{
									currName = iCareUtilities.RowToValStr(dRow, "CHOICE_TEXT");
									break;
								}
							}
						}
					}
					// Yes only changes the row in memory. The value goes to the server through the
					// changed-columns loop below, which compares it with the Original version.
					if (MessageBox.Show("This patient's Register Status currently is " + currName + ".\n" + "Do you want to change to ACTIVE?", "RPMS iCare", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						drRegData["BKMSTAT"] = "A";
					}
                }
                
            }
 
            // VALIDATED is set to "Y" by UnSavedDataExists once ValidateChildren passes. If it is
            // not "Y", the main record is not sent and sRetVal stays empty, which still lets the
            // subfile section run.
            if (iCareUtilities.RowToValStr(drRegData, "VALIDATED") == "Y")
            {
                string sRegIEN = iCareUtilities.RowToValStr(dtRegData.Rows[0], "BKMIENS");
                sAction = "A";
                // An empty BKMIENS means the register record does not exist yet, so the request
                // adds it ("A"). Otherwise it edits the existing record ("E").
                if (sRegIEN.Length > 0) sAction = "E";

                // build the request string
                sMsg = "BQI SAVE REGISTER DATA";
                sMsg += "^" + registerName;
                sMsg += "^" + Patient.DFN.ToString();  // DFN
                sMsg += "^" + sRegIEN;      // iEN of the register data

                sMsg += "^" + sAction;      // 'A'dd or 'E'dit

                // Each Register Params row names a column in CODE. A column is sent only when all
                // of these hold: it is not BKMIENS, ACTION is non-empty, CODE_TYPE is not "M", the
                // column exists in the table, and its Original and Current values differ.
                // Unchanged columns are never sent.
                foreach (DataRow dRegParam in m_dsPatientView.Tables["Register Params"].Rows)
                {
                    sCode = iCareUtilities.RowToValStr(dRegParam, "INTERNAL_COLUMN");
                    sValue = iCareUtilities.RowToValStr(dRegParam, "CODE");
                    sCodeType = iCareUtilities.RowToValStr(dRegParam, "CODE_TYPE");
                    DataRow dRegData = dtRegData.Rows[0];
                    if (sValue != "BKMIENS") // no need to pass back the IEN in this collection
                    {
                        if (iCareUtilities.RowToValStr(dRegParam, "ACTION") != string.Empty)
                        {
                            if (sCodeType != "M")
                            {
                                if (dtRegData.Columns.IndexOf(sValue) != -1)
                                {
                                    // The test uses object.Equals on the two row versions, so the
                                    // check is type-sensitive, and both an Original and a Current
                                    // version must exist for the row.
                                    if (dRegData[sValue, DataRowVersion.Original].Equals(dRegData[sValue, DataRowVersion.Current]) == false)
                                    {
                                        if (sCodeType != "D")
                                        {
                                            // A DFN column always takes the open patient's DFN
                                            // rather than the value stored in the row.
                                            if (sValue == "DFN") sData = Patient.DFN.ToString();
                                            else sData = iCareUtilities.RowToValStr(dtRegData.Rows[0], sValue);

                                            if (sCodeType == "W")
                                            {
                                                if (sData.Contains("\n"))
                                                {
                                                    sData.Replace("\n", '\n'.ToString()); //Chr(10);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Date-type ("D") columns are sent as formatted text.
                                            // A name that contains "DATETIME" uses the date-time
                                            // display format; any other name uses the date-only
                                            // format.
                                            if (sValue.Contains("DATETIME"))
                                            {
                                                sData = iCareUtilities.RowToValDT(dtRegData.Rows[0], sValue).ToString(iCareUtilities.DateTimeDispFormat());
                                            }
                                            else
                                            {
                                                sData = iCareUtilities.RowToValDT(dtRegData.Rows[0], sValue).ToString(iCareUtilities.DateDispFormat());
                                            }
                                        }

                                        // The separator goes only between pairs. For example, two
                                        // changed columns X=1 and Y=2 give "X=1" followed by
                                        // character 28 and then "Y=2", with no leading or trailing
                                        // separator.
                                        if (sRetVal != string.Empty) sRetVal += '\x001c'.ToString(); //Chr(28);
                                        sRetVal += sValue + "=" + sData;
                                    }
                                }
                            }
                        }
                    }

                    // 'M'  code_type - multiple: place list items into the fields field; process after row has been updated

                }
                // The full request becomes "BQI SAVE REGISTER DATA^register^DFN^IEN^A-or-E^pairs".
                // It is sent only when at least one column changed.
                sMsg += "^" + sRetVal;

                if (sRetVal.Length > 0)
                {
                    // Only the first result row is read. RESULT "1" means success; any other value
                    // shows MSG. An empty result table produces no message and leaves bRetcode
                    // false.
                    DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable(sMsg, "tmp_Result");
                    if (dtResult.Rows.Count > 0)
                    {
                        DataRow drResult = dtResult.Rows[0];
                        if (iCareUtilities.RowToValStr(drResult, "RESULT") != "1")
                        {
                            MessageBox.Show(this, "Unable to save the " + registerName + " record successfully to RPMS.\nRPMS Error: " + iCareUtilities.RowToValStr(drResult, "MSG"), string.Empty,
                            MessageBoxButtons.OK);
                        }
                        else
                        {
                            // A newly added record has a new IEN. The lock held under IEN "0" is
                            // released, the IEN is read back from the register data, and the
                            // patient is locked again under that IEN. If the unlock fails, the
                            // re-lock is skipped.
                            if (sAction == "A")
                            {
                                if (iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK PATIENT BY REGISTER", Patient.DFN.ToString(), registerName, "0"))
                                {
                                    string ptDFN = Patient.DFN.ToString();
                                    DataTable dtRegData1 = iCareDocumentManager.Current.RPMSDataTable("BQI GET REG DATA BY PATIENT^" + Patient.DFN.ToString() + "^" + registerName, "RegisterData");
                                    // If the lookup does not return exactly one row, sRegIEN stays
                                    // empty, because an add starts from an empty IEN.
                                    if (dtRegData1.Rows.Count == 1)
                                    {
                                        sRegIEN = iCareUtilities.RowToValStr(dtRegData1.Rows[0], "BKMIENS");
                                    }
                                    if (!iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK PATIENT BY REGISTER", Patient.DFN.ToString(), registerName, sRegIEN))
                                    {
                                    }
                                }
                            }
                            // The closing success message starts with the register name;
                            // successful subfile names are appended after it.
                            sFinMsg = registerName;
                            bRetcode = true;
                        }
                    }
                }
                    
            }

            #endregion

            #region Save changes to multiple items

            // 'M'  code_type - multiple: place list items into the fields field; process after row has been updated

            if (bRetcode || sRetVal.Length == 0)
            {
                // Subfiles are processed when the main save succeeded or when no main request was
                // made. If a main request was sent and failed, sRetVal is non-empty and bRetcode
                // is false, so the subfile changes are held back.
                foreach (DataRow dRegParam in m_dsPatientView.Tables["Register Params"].Rows)
                {
                    sValue = iCareUtilities.RowToValStr(dRegParam, "CODE");
                    sCodeType = iCareUtilities.RowToValStr(dRegParam, "CODE_TYPE");
                    if (sCodeType == "M")
                    {
                        // DISPLAY_COLUMN gives the subfile name. That name is used both as the
                        // request target and as the dataset table listing the subfile's fields.
                        string sTableName = iCareUtilities.RowToValStr(dRegParam, "DISPLAY_COLUMN");
                        // The control whose name matches CODE must be a MultipleItemEditor;
                        // otherwise the cast throws. A null UpdateList means the editor has no
                        // pending rows.
                        MultipleItemEditor mie = (MultipleItemEditor)GetControl(pnlRegDataFill, sValue);
                        DataTable dtMLE = mie.UpdateList;
                        if (dtMLE != null)
                        {

                            // Each pending row is sent as its own request, so some rows can
                            // succeed while others fail.
                            foreach (DataRow drMLE in dtMLE.Rows)
                            {
                                sMsg = "BQI SAVE REGISTER DATA";
                                sMsg += "^" + sTableName; //Subfile
                                sMsg += "^" + Patient.DFN.ToString();  // DFN
                                sRetVal = string.Empty;


                                // need to access ORIGINAL RowState version to get IEN in deleted case
                                if (drMLE.RowState == DataRowState.Deleted) sIEN = drMLE["IEN",DataRowVersion.Original].ToString();
                                else sIEN = iCareUtilities.RowToValStr(drMLE, "IEN");

                                sMsg += "^" + sIEN;// iEN of the register data
                                // The action is "D" for a deleted row, "E" for a row with an
                                // existing IEN, and "A" for a new row with an empty IEN.
                                if (drMLE.RowState == DataRowState.Deleted) sAction = "D";
                                else if (sIEN.Length > 0) sAction = "E";
                                else sAction = "A";

                                sMsg += "^" + sAction;      // 'A'dd or 'E'dit

                                // A delete is sent with only the IEN and action, so its pairs
                                // segment stays empty.
                                if (sAction != "D") // handle the DELETION at the sub-CheckBrowser level
                                {
                                    foreach (DataRow dRegParamMLE in m_dsPatientView.Tables[sTableName].Rows)
                                    {
                                        if (iCareUtilities.RowToValStr(dRegParamMLE, "ACTION").Length > 0)
                                        {
                                            sCode = iCareUtilities.RowToValStr(dRegParamMLE, "CODE");
                                            // "DATETIME" must be tested before "DATE" because
                                            // every name containing DATETIME also contains DATE.
                                            // For example, a field named NOTEDATETIME gets the
                                            // date-time format, not the date format.
                                            if (sCode.Contains("DATETIME"))
                                            {
                                                sData = iCareUtilities.RowToValDT(drMLE, sCode).ToString(iCareUtilities.DateTimeDispFormat());
                                            }
                                            else if (sCode.Contains("DATE"))
                                            {
                                                sData = iCareUtilities.RowToValDT(drMLE, sCode).ToString(iCareUtilities.DateDispFormat());
                                            }
                                            else
                                            {
                                                sData = iCareUtilities.RowToValStr(drMLE, sCode);
                                            }

                                            if (sRetVal != string.Empty) sRetVal += '\x001c'.ToString();
                                            sRetVal += sCode + "=" + sData;
                                        }
                                    }
                                }

                                sMsg += "^" + sRetVal;

                                // Deletes are always sent. Adds and edits are sent only when at
                                // least one ACTION field produced a pair.
                                if (sAction == "D" || sRetVal.Length > 0)
                                {
                                    DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable(sMsg, "tmp_Result");
                                    if (dtResult.Rows.Count > 0)
                                    {
                                        DataRow drResult = dtResult.Rows[0];
                                        if (iCareUtilities.RowToValStr(drResult, "RESULT") != "1")
                                        {
                                            MessageBox.Show(this, "Unable to save the " + sTableName + " record successfully to RPMS.\nRPMS Error: " + iCareUtilities.RowToValStr(drResult, "MSG"), string.Empty,
                                            MessageBoxButtons.OK);
                                        }
                                        else
                                        {
                                            // Each subfile name is appended once, however many of
                                            // its rows succeed. For example, "Register" followed
                                            // by two successful Notes rows gives "Register,
                                            // Notes".
                                            if (!sFinMsg.Contains(sTableName))
                                            {
                                                if (sFinMsg.Length > 0) sFinMsg += ", ";
                                                sFinMsg += sTableName;
                                            }
                                            bRetcode = true;




                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #endregion

            // The success message appears only when something was actually saved; failures have
            // already been reported one by one.
            if (bRetcode && sFinMsg.Length > 0)
            {
                MessageBox.Show(this, sFinMsg + " data has been saved successfully to RPMS.", string.Empty, MessageBoxButtons.OK);
            }

            return bRetcode;
        }

        /// <summary>
        /// Toggles the direct children of a layout panel and skips controls whose exact type is
        /// Label. Matching uses the full type name, so a subclass of a listed type falls to the
        /// default case.
        /// </summary>
        private void SetControlEnabled(DBLayoutPanel tlpTarget, bool bEnabled)
        {
            foreach (Control ctl in tlpTarget.Controls)
            {
                if (ctl.GetType() != typeof(System.Windows.Forms.Label))
                {
                    switch (ctl.GetType().ToString())
                    {
                        case "Infragistics.Win.UltraWinEditors.UltraDateTimeEditor":
                            if (bEnabled) ctl.Enabled = true;
                            else ctl.Enabled = false;
                            break;
                        case "GalvoZa.iCare.LabelLookup":
                            if (bEnabled) ctl.Enabled = true;
                            else ctl.Enabled = false;
                            break;
                        case "System.Windows.Forms.TextBox":
                            if (bEnabled) ctl.Enabled = true;
                            else ctl.Enabled = false;
                            // The background is reset to the window colour in both states, so
                            // disabled text and combo boxes keep the same background as enabled
                            // ones.
                            ctl.BackColor = SystemColors.Window;
                            break;
                        case "System.Windows.Forms.ComboBox":
                            if (bEnabled) ctl.Enabled = true;
                            else ctl.Enabled = false;
                            ctl.BackColor = SystemColors.Window;
                            break;
                        case "iCareControlLibrary1.MultipleItemEditor":
                            // The multiple-item editor stays enabled and only switches ReadOnly,
                            // unlike the other cases, which set Enabled.
                            if (bEnabled) ((MultipleItemEditor)ctl).ReadOnly = false; 
                            else ((MultipleItemEditor)ctl).ReadOnly = true;
                            break;
                        default:
                            if (bEnabled) ctl.Enabled = true;
                            else ctl.Enabled = false;
                            ctl.BackColor = SystemColors.Window;
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Re-applies field triggers across the panel. It visits every group box from the last
        /// index to the first, then each layout panel inside it, then each control whose Tag holds
        /// its field-definition DataRow. Controls with any other Tag, or with no Tag, are skipped.
        /// </summary>
        private void ProcessRegMainTriggers()
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                for (int j = pnlRegDataFill.Controls.Count - 1; j >= 0; j--)
                {
                    Control ctlDBEGB = pnlRegDataFill.Controls[j];
                    if (ctlDBEGB.GetType() == typeof(DBUltraExpandableGroupBox))
                    {
                        DBUltraExpandableGroupBox x = (DBUltraExpandableGroupBox)ctlDBEGB;
                        foreach (Control ctl in x.Panel.Controls)
                        {
                            if (ctl.GetType() == typeof(DBLayoutPanel))
                            {
                                DBLayoutPanel dbtlpPage = (DBLayoutPanel)ctl;

                                foreach (Control ctl1 in dbtlpPage.Controls)
                                {
                                    DataRow dcInfo = null;
                                    if (ctl1.Tag != null)
                                    {
                                        if (ctl1.Tag.GetType() == typeof(DataRow))
                                        {
                                            dcInfo = (DataRow)ctl1.Tag;
                                        }
                                        if (dcInfo != null)
                                        {
                                            // A null trigger table means the field has no
                                            // triggers, and ProcessTriggers is not called for it.
                                            DataTable dtTriggerList = GetTriggerTable(dcInfo);
                                            if (dtTriggerList != null)
                                            {
                                                ProcessTriggers(dtTriggerList);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {

            }
        }

        /// <summary>
        /// Disables or enables every layout panel inside the panel's group boxes at once. A
        /// disabled container disables its child controls too, so SetControlEnabled is not needed
        /// here.
        /// </summary>
        private void EnableRegMainForm(bool bEnabled)
        {
            // Enable or disable all data entry controls
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                for (int j = pnlRegDataFill.Controls.Count - 1; j >= 0; j--)
                {
                    Control ctlDBEGB = pnlRegDataFill.Controls[j];
                    if (ctlDBEGB.GetType() == typeof(DBUltraExpandableGroupBox))
                    {
                        DBUltraExpandableGroupBox x = (DBUltraExpandableGroupBox)ctlDBEGB;
                        foreach (Control ctl in x.Panel.Controls)
                        {
                            if (ctl.GetType() == typeof(DBLayoutPanel))
                            {
                                DBLayoutPanel dbtlpPage = (DBLayoutPanel)ctl;

                                dbtlpPage.Enabled = bEnabled;
                            }
                        }
                    }
                }
            }
            finally
            {

            }
        }

        /// <summary>
        /// Returns false when there is nothing to save, when the save succeeded, or when the user
        /// chose No. Returns null when the user chose Cancel, validation failed, or the save
        /// returned false. No path returns true.
        /// </summary>
        private bool? UnSavedDataExists()
        {
            //Check to see if there is unsaved data in the current notes form
            bool bUnsavedData = false;

            #region Check for unsaved data in register file data

            // Without a RegisterData table there is nothing bound that could hold edits.
            if (!m_dsPatientView.Tables.Contains("RegisterData"))
            {
                return false;
            }

            // If the register data has changed, notify the user and ask if they want to save.
            // first check if a pbl row is in an unsaved condition
            foreach (DataRow drCheck in m_dsPatientView.Tables["RegisterData"].Rows)
            {
                // Stops at the first row with any changed column.
                if (ChangedItemsExist(drCheck))
                {
                    bUnsavedData = true;
                    break;
                }
            }

            #endregion

            #region Check for unsaved data in multiple item editing

            if (bUnsavedData == false)
            {
                // Editors are checked only when no register column changed. Any editor with a
                // non-null UpdateList counts as unsaved data.
                foreach (Control ctlRegMain in pnlRegDataFill.Controls)
                {
                    if (ctlRegMain.GetType() == typeof(DBUltraExpandableGroupBox))
                    {
                        DBUltraExpandableGroupBox x = (DBUltraExpandableGroupBox)ctlRegMain;
                        foreach (Control ctl in x.Panel.Controls)
                        {
                            if (ctl.GetType() == typeof(DBLayoutPanel))
                            {
                                DBLayoutPanel dbtlpPage = (DBLayoutPanel)ctl;

                                foreach (Control ctl1 in dbtlpPage.Controls)
                                {
                                    if (ctl1.GetType() == typeof(MultipleItemEditor))
                                    {
                                        MultipleItemEditor ucMLE = (MultipleItemEditor)ctl1;
                                        if (ucMLE.UpdateList != null)
                                        {
                                            bUnsavedData = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #endregion

            if (!bUnsavedData)
            {
                return false;
            }

            DialogResult dr;
            dr = MessageBox.Show("You have register data entered.\n\nDo you want to save to the RPMS register now?", "Save to RPMS Register?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.Yes)
            {
                // validate controls
                if (this.ValidateChildren() == false)
                {
                    MessageBox.Show("Validation failed - please correct fields with error icons");
                    return null;
                }

                #region Save Register File data

                // EndEdit commits the current edit before the VALIDATED flag is written, so both
                // the edit and the flag land in the same row.
                bsRegData.EndEdit();

                // after validation, set the VALIDATED column to Yes
                DataRowView drv = (DataRowView)bsRegData.Current;
                DataRow dr1 = drv.Row;

                // This flag is what lets SaveRegDataToRPMS send the main record.
                dr1["VALIDATED"] = "Y";

				// A failed save falls through to the final return and yields null.
				if (SaveRegDataToRPMS() == true)
                {
					return false;
                }
                #endregion

            }
            else if (dr == DialogResult.No)
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// Returns false for a null row and for a row with no Original version, such as an added
        /// row. Otherwise it returns true as soon as any column's Original and Current values
        /// differ.
        /// </summary>
        private bool ChangedItemsExist(DataRow drCheck)
        {
            if (drCheck == null || !drCheck.HasVersion(DataRowVersion.Original)) return false;

            bool blnRetCode = false;

            foreach (DataColumn dcCol in drCheck.Table.Columns)
            {
                object objOriginal = drCheck[dcCol, DataRowVersion.Original];
                // Empty strings are treated as DBNull on both sides. For example, Original DBNull
                // against Current "" becomes DBNull against DBNull, which is not a change, while
                // Original "A" against Current "B" is a change.
                if (objOriginal.GetType() == typeof(string) && string.IsNullOrEmpty((string)objOriginal))
                {
                    objOriginal = DBNull.Value;
                }

                object objCurrent = drCheck[dcCol, DataRowVersion.Current];
                if (objCurrent.GetType() == typeof(string) && string.IsNullOrEmpty((string)objCurrent))
                {
                    objCurrent = DBNull.Value;
                }
                if (!objOriginal.Equals(objCurrent))
                {
                    blnRetCode = true;
                    break;
                }
            }

            return blnRetCode;
        }

        /// <summary>
        /// Asks the server whether the tag may move to the new status. Returns true on RESULT 1.
        /// With HANDLER "O", it returns true only when the user accepts the override with OK. With
        /// "W", it shows the message and returns false. Any other handler, or an empty result
        /// table, returns false.
        /// </summary>
        private bool ValidateTagStatusUpdate(string strDFN, string strTagIEN, string strNewStatus)
        {
            bool blnRetCode = true;

            // The request is "BQI DX TAG VALIDATION^DFN^tagIEN^newStatus".
            string sMsg = "BQI DX TAG VALIDATION^" + strDFN + "^" + strTagIEN + "^" + strNewStatus;
            DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable(sMsg, "tmp_TagValidation");
            if (dtResult.Rows.Count > 0)
            {
                DataRow drResult = dtResult.Rows[0];
                if (iCareUtilities.RowToValInt(drResult, "RESULT") != 1)
                {
                    string sCode = iCareUtilities.RowToValStr(drResult, "HANDLER");
                    string sText = iCareUtilities.RowToValStr(drResult, "MSG");
                    if (sCode == "O")
                    {
                        if (MessageBox.Show(sText + "\nDo you wish to proceed and override this status change?", "RPMS iCare", MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                        {
                            blnRetCode = false;
                        }
                    }
                    else if (sCode == "W")
                    {
                        MessageBox.Show(sText, "RPMS iCare", MessageBoxButtons.OK);
                        blnRetCode = false;
                    }
                    else blnRetCode = false;
                }
            }
            else blnRetCode = false;
            return blnRetCode;
        }

        #region Edit and Add Problems

        /// <summary>
        /// Opens the multi-record problem-list editor for the patient. Nothing opens unless the
        /// user holds one of the two keys and the Problem List lock is obtained. If the lock fails,
        /// the method returns silently.
        /// </summary>
        private void EditProblemList()
        {
            // prevent access if user has not been assigned correct security key
            if (iCareUtilities.CurrentUserHasEditorKey() == false && iCareUtilities.CurrentUserHasPackageManagerKey() == false)
            {
                MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // The lock is released in the finally block only if it was obtained, so a dialog that
            // throws still frees the record.
            bool blnLocked = iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK RECORD BY TYPE", Patient.DFN.ToString(), "Problem List",string.Empty);
            try
            {
                if (blnLocked)
                {
                    DGenEditForm editForm = new DGenEditForm();
                    editForm.Text = "Edit Problem List";
                    editForm.GenEditControl.Patient = Patient;
                    // All RPC texts and the filter must be set before InitializeForm, which builds
                    // the form from them. The braced tokens in SaveDataCall are passed through
                    // unchanged by this method.
                    editForm.GenEditControl.FormEditMode = DGenEdit.FormEditModes.MultipleRecordAddEdit;
                    editForm.GenEditControl.ExternalRPCText.FormType = "Problem List";
                    editForm.GenEditControl.ExternalRPCText.FieldDefinitionCall = "BQI GET VFILE DISPLAY^Problem List^O";
                    editForm.GenEditControl.ExternalRPCText.FieldDefinitionFilter = "VFILE_NUMBER = '9000011' AND NOT CODE = 'APCDFAC'"; // RowID(s), fre-text based data computations, Access/Source; not Facility
                    editForm.GenEditControl.ExternalRPCText.LoadDatatoEditCall = "BQI PATIENT PROBLEM LIST^" + Patient.DFN.ToString();
                    editForm.GenEditControl.ExternalRPCText.SaveDataCall = "BQI UPDATE PROBLEM LIST^" + Patient.DFN.ToString() + "^{TRANSTYPE}^{PBLIEN}";
                    editForm.GenEditControl.FormDataTable = null;
                    editForm.GenEditControl.InitializeForm();
                    // The toolbar handler is attached after InitializeForm and before the dialog
                    // is shown.
                    editForm.GenEditControl.UltraToolbarMain.ToolClick += new ToolClickEventHandler(DGenEdit_UltraToolbarMain_ToolClick);

                    DialogResult dr = editForm.ShowDialog(this);

                    //If the user didn't cancel out of the data entry screen, then refresh the display
                    if (!(dr == DialogResult.Cancel))
                    {
                        ugdProblemList.Tag = "Refresh";
                        RefreshProblems();
                    }

                }
            }
            finally
            {
                if (blnLocked)
                {
                    iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK RECORD BY TYPE", Patient.DFN.ToString(), "Problem List",string.Empty);
                }
            }
        }

        /// <summary>
        /// Opens a single-record editor for adding one problem, under the same key check and lock
        /// rules as EditProblemList. No LoadDatatoEditCall is set, so the form starts empty.
        /// </summary>
        private void AddProblem()
        {
            // prevent access if user has not been assigned correct security key
            if (iCareUtilities.CurrentUserHasEditorKey() == false && iCareUtilities.CurrentUserHasPackageManagerKey() == false)
            {
                MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            bool blnLocked = iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK RECORD BY TYPE", Patient.DFN.ToString(), "Problem List",string.Empty);
            try
            {
                if (blnLocked)
                {
                    DGenEditForm editForm = new DGenEditForm();
                    editForm.Text = "Add New Problem - " + Patient.PatientName;
                    // The HRN is appended to the title only when it is present.
                    if (!string.IsNullOrEmpty(Patient.HRN))
                    {
                        editForm.Text += " (" + Patient.HRN + ")";
                    }
                    editForm.GenEditControl.Patient = Patient;
                    editForm.GenEditControl.FormEditMode = DGenEdit.FormEditModes.SingleRecordAddEdit;

                    // needed to be set to match what we are sending to methods to load data or send back updated data
                    editForm.GenEditControl.ExternalRPCText.FormType = "Problem List";
                    editForm.GenEditControl.ExternalRPCText.FieldDefinitionCall = "BQI GET VFILE DISPLAY^Problem List^O";
                    editForm.GenEditControl.ExternalRPCText.FieldDefinitionFilter = "VFILE_NUMBER = '9000011' AND NOT CODE = 'APCDFAC'"; // RowID(s), fre-text based data computations, Access/Source; not Facility
                    editForm.GenEditControl.ExternalRPCText.SaveDataCall = "BQI UPDATE PROBLEM LIST^" + Patient.DFN.ToString() + "^{TRANSTYPE}^{PBLIEN}";
                    editForm.GenEditControl.FormDataTable = null; // we didn't pass an IEN, all the data was sent by name, therefore no need to update a form's otherwise populated DataTable and DataSource for the edit form
                    editForm.GenEditControl.InitializeForm();
                    editForm.GenEditControl.UltraToolbarMain.ToolClick += new ToolClickEventHandler(DGenEdit_UltraToolbarMain_ToolClick);

                    // The PBLNOTES control is looked up by name after InitializeForm and cast to
                    // MultipleItemEditor, so it must exist by then or these lines throw. Setting
                    // equal MinWidth and MaxWidth fixes a column's width; the remaining width is
                    // shared by the auto-fit.
                    editForm.Size = new Size(600, 550);

                    // columns of screen-specific controls
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).ExternalRPCText.LoadDatatoEditCall = "BQI PATIENT PROBLEM NOTES^{PBLIEN}";
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).ExternalRPCText.SaveDataCall = "BQI UPDATE PROBLEM NOTE^{PBLIEN}^{PBNIEN}";
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).ExternalRPCText.DeleteDataCall = "BQI UPDATE PROBLEM NOTE^{PBLIEN}^{PBNIEN}^PBNTNB=@";
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.DisplayLayout.Bands[0].Columns["PBNNAR"].AutoSizeMode = ColumnAutoSizeMode.VisibleRows;
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.DisplayLayout.Bands[0].Columns["PBNTNB"].MaxWidth = 100;
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.DisplayLayout.Bands[0].Columns["PBNTNB"].MinWidth = 100;
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.DisplayLayout.Bands[0].Columns["PBNDT"].MaxWidth = 120;
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.DisplayLayout.Bands[0].Columns["PBNDT"].MinWidth = 120;
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.DisplayLayout.Bands[0].Columns["PBNUSR"].MaxWidth = 200;
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.DisplayLayout.Bands[0].Columns["PBNUSR"].MinWidth = 200;
                    ((MultipleItemEditor)editForm.GenEditControl.TableLayoutPanel.Controls["PBLNOTES"]).UltraGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                    // Pending rows are sorted ascending by APCDSTAT first and then by APCDDTE.
                    editForm.GenEditControl.PendingDataGrid.DisplayLayout.Bands[0].SortedColumns.Add("APCDSTAT", false);
                    editForm.GenEditControl.PendingDataGrid.DisplayLayout.Bands[0].SortedColumns.Add("APCDDTE", false);


                    DialogResult dr = editForm.ShowDialog(this);

                    //If the user didn't cancel out of the data entry screen, then refresh the display
                    if (!(dr == DialogResult.Cancel))
                    {
                        ugdProblemList.Tag = "Refresh";
                        RefreshProblems();
                    }
                }
            }
            finally
            {
                // The unlock mirrors the lock call and runs only if the lock was obtained.
                if (blnLocked)
                {
                    iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK RECORD BY TYPE", Patient.DFN.ToString(), "Problem List",string.Empty);
                }
            }
        }

        #endregion
    }
}
