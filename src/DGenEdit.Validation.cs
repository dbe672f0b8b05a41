/*
 * Validates and follows up on the edit control's generated fields: text boxes, LabelLookup
 * controls, combo boxes and Infragistics date editors. Each control carries its field-definition
 * DataRow in Tag. The Validating handlers read columns such as REQ_OPT, CODE_TYPE, LOWER, UPPER,
 * DEC_PLACES, VALIDATION and VALID_INPUT from that row to decide what to check, show problems
 * through errorProvider1, and set e.Cancel to keep focus on a bad field. When VALIDATION lists
 * fields, a caret-delimited request is built from those controls' values and, if VALID_INPUT is
 * set, sent through RPMSDataTable, whose single result row decides pass, fail or warning. The
 * change and Validated handlers mark the record modified, call ClearFields, then run
 * GetTriggerTable and ProcessTriggers; date editors gate this work on a USERMOD flag stored in
 * their definition row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using System.Text;

namespace GalvoZa.iCare
{
	/// <summary>
	/// An ActiveDialog/BmxB derived General EDIT user control
	/// </summary>
	public partial class DGenEdit : System.Windows.Forms.UserControl
	{
        #region Control Validation Handling

        /// <summary>
        /// Runs its checks in a fixed order: enabled, required, forbidden characters, then numeric
        /// rules (CODE_TYPE "N") or minimum length, then the remote VALIDATION request. The first
        /// failing check sets the message, cancels and returns, so only one error shows at a time.
        /// Each passing step clears the error so a message from an earlier attempt does not linger.
        /// Example: with LOWER "1" and UPPER "10", the text "12" passes the numeric and lower
        /// checks and stops at the upper check with "between 1 and 10".
        /// </summary>
        private void OnTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox txt = (TextBox)sender;

            //Obviously if the field is disabled it should not be validated!
            if (!txt.Enabled)
            {
                // A disabled field has any earlier error removed and returns without cancelling,
                // so focus can always leave it.
                errorProvider1.SetError(txt, null);
                return;
            }

            // The cast expects every text box wired to this handler to carry its definition row in
            // Tag.
            DataRow row = (DataRow)txt.Tag;

            //Are we a required value and have something?
            if (iCareUtilities.RowToValStr(row, "REQ_OPT") == "R" && String.IsNullOrEmpty(txt.Text))
            {
                // Only an empty string counts as missing here; text made only of spaces passes the
                // required check.
                errorProvider1.SetError(txt, "A value is required in this field");
                e.Cancel = true;
                return;
            }
            else
                errorProvider1.SetError(txt, null);

            //Is the value invalid?
            if (txt.Text.Contains("^") || txt.Text.Contains("\u001C"))
            {
                errorProvider1.SetError(txt, "The '^' character and the field separator are not allowed in this field.");
                e.Cancel = true;
                return;
            }

            else
                errorProvider1.SetError(txt, null);

            // Can we validate as a number?
            if (iCareUtilities.RowToValStr(row, "CODE_TYPE") == "N")
            {
                // If we contain any letters
                if (!(iCareUtilities.IsNumeric(txt.Text)) && !String.IsNullOrEmpty(txt.Text))
                {
                    // Empty text skips the numeric test, so an optional numeric field may stay
                    // blank; emptiness of a required field was already handled above.
                    errorProvider1.SetError(txt, "This field is expecting a numeric answer.");
                    e.Cancel = true;
                    return;

                }
                else
                    errorProvider1.SetError(txt, null);

                //Do we have a lower limit defined
                if (!String.IsNullOrEmpty(txt.Text) && iCareUtilities.RowToValStr(row, "LOWER") != String.Empty)
                {
                    // Reached only after IsNumeric accepted the text. Both sides are compared as
                    // doubles, so "5" against LOWER "5.0" counts as equal and passes. The message
                    // quotes LOWER and UPPER exactly as stored in the row.
                    if (Double.Parse(txt.Text) < Double.Parse(iCareUtilities.RowToValStr(row, "LOWER")))
                    {
                        errorProvider1.SetError(txt, "This field is expecting a numeric answer between " + iCareUtilities.RowToValStr(row, "LOWER") + " and " + iCareUtilities.RowToValStr(row, "UPPER") + ".");

                        e.Cancel = true;
                        return;
                    }
                }

                else
                    errorProvider1.SetError(txt, null);

                //Do we have an upper limit defined
                if (!String.IsNullOrEmpty(txt.Text) && iCareUtilities.RowToValStr(row, "UPPER") != String.Empty)
                {
                    // Only a value strictly greater than UPPER fails, so a value equal to the
                    // bound is accepted.
                    if (Double.Parse(txt.Text) > Double.Parse(iCareUtilities.RowToValStr(row, "UPPER")))
                    {
                        errorProvider1.SetError(txt, "This field is expecting a numeric answer between " + iCareUtilities.RowToValStr(row, "LOWER") + " and " + iCareUtilities.RowToValStr(row, "UPPER") + ".");
                        e.Cancel = true;
                        return;
                    }
                }
                else
                    errorProvider1.SetError(txt, null);

                //Do we have decimal places?
                if (!String.IsNullOrEmpty(txt.Text) && iCareUtilities.RowToValStr(row, "DEC_PLACES") != String.Empty)
                {
                    // DEC_PLACES has two forms. With '=' (such as "=2") the value needs exactly
                    // that many digits after the point: "3.50" passes, "3.5" fails. A plain number
                    // (such as "2") is a maximum: "3.5" passes, "3.567" fails. If the count does
                    // not parse as an integer, no decimal check happens.
                    int iDecPlaces;
                    string[] sArray;
                    string[] sArray2;
                    //If we have equals
                    string sPlaces = iCareUtilities.RowToValStr(row, "DEC_PLACES");
                    if (sPlaces.Contains("="))
                    {
                        // sArray[1] is the text between the first and the second '='; it is the
                        // part parsed as the required count.
                        sArray = sPlaces.Split(new char[] { '=' });
                        if (Int32.TryParse(sArray[1], out iDecPlaces))
                        {
                            if (txt.Text.Contains("."))
                            {
                                sArray2 = txt.Text.Split(new char[] { '.' });

                                // Splitting on '.' gives exactly two parts only when there is a
                                // single point; "1.2.3" gives three parts and is reported as too
                                // many points.
                                if (sArray2.Length == 2)
                                {
                                    errorProvider1.SetError(txt, null);
                                    e.Cancel = false;
                                    // sArray2[1] holds the digits after the point; "3." gives an
                                    // empty part, so it has zero decimals and passes only an exact
                                    // count of 0.
                                    if (!(sArray2[1].Length == iDecPlaces))
                                    {
                                        errorProvider1.SetError(txt, "This field is expecting a value that has exactly " + iDecPlaces + " decimal places.");
                                        e.Cancel = true;
                                        return;
                                    }
                                    else
                                        errorProvider1.SetError(txt, null);
                                }
                                else
                                {
                                    errorProvider1.SetError(txt, "Too many decmial points in the value.");
                                    e.Cancel = true;
                                    return;
                                }

                            }
                            else
                            {
                                // In exact mode a value without a point has zero decimals, so it
                                // is accepted only when the count is 0; "=2" with "5" fails.
                                if (iDecPlaces != 0)
                                {
                                    errorProvider1.SetError(txt, "This field is expecting a value that has exactly " + iDecPlaces + " decimal places.");
                                    e.Cancel = true;
                                    return;
                                }
                                else
                                    errorProvider1.SetError(txt, null);
                            }
                        }
                    }
                    else
                    {
                        // Maximum mode: the same split as above, but only too many decimal digits
                        // is an error.
                        if (Int32.TryParse(sPlaces, out iDecPlaces))
                        {
                            if (txt.Text.Contains("."))
                            {
                                sArray2 = txt.Text.Split(new char[] { '.' });

                                if (sArray2.Length == 2)
                                {

                                    errorProvider1.SetError(txt, null);
                                    e.Cancel = false;
                                    // Failure happens only when the digits after the point exceed
                                    // the limit; "2" with "1.25" passes, with "1.255" fails.
                                    if (!(sArray2[1].Length > iDecPlaces))
                                    {
                                        errorProvider1.SetError(txt, null);
                                    }
                                    else
                                    {
                                        errorProvider1.SetError(txt, "This field is expecting a value that has no more than" + iDecPlaces + " decimal places.");
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                                else
                                {
                                    errorProvider1.SetError(txt, "Too many decmial points in the value.");
                                    e.Cancel = true;
                                    return;
                                }

                            }
                            else
                            {
                                // A value with no point has zero decimals and can never exceed a
                                // maximum.
                                errorProvider1.SetError(txt, null);
                                // no decimal places, thats ok....  
                            }

                        }
                    }
                }
                else
                    errorProvider1.SetError(txt, null);
            }

            //Treat it like a string
            else
            {

                // It's got a range defined in LOWER
                if (!String.IsNullOrEmpty(iCareUtilities.RowToValStr(row, "LOWER")) && txt.TextLength < iCareUtilities.RowToValInt(row, "LOWER") && !String.IsNullOrEmpty(((TextBox)sender).Text))
                {
                    // For non-numeric fields LOWER is a minimum length in characters, read as an
                    // integer by RowToValInt. Example: LOWER "3" rejects "ab" and accepts "abc".
                    // Empty text skips this check, and UPPER is not checked in this branch.
                    errorProvider1.SetError(txt, "Answer must be at least " + iCareUtilities.RowToValStr(row, "LOWER") + " characters in length.");
                    e.Cancel = true;
                    return;
                }
                else
                    errorProvider1.SetError(txt, null);

            }

            // Remote validation. VALIDATION is a semicolon-separated list of control names in
            // tblpGenEditPanel. The request is "BQI VFILE DATA VALIDATION^" plus VFILE_NUMBER plus
            // "^" plus name=value pairs joined by (char)28. Example: VALIDATION "A;B",
            // VFILE_NUMBER "7", values "1" and "2" give the header with "^7^" followed by "A=1",
            // separator, "B=2".
            if (!String.IsNullOrEmpty(iCareUtilities.RowToValStr(row, "VALIDATION")))
            {
                string sToken = "BQI VFILE DATA VALIDATION^";
                sToken += iCareUtilities.RowToValStr(row, "VFILE_NUMBER") + "^";
                // Split into an array the fields that we need to send

                string[] sFields = iCareUtilities.RowToValStr(row, "VALIDATION").Split(new char[] { ';' });
                // index counts only names that matched a control; the separator is added before
                // the lookup, so an unmatched name after the first match still leaves an empty
                // slot between separators, while unmatched names before it add nothing.
                int index = 0;
                string fReqd = string.Empty; //Missing required field
                foreach (string f in sFields)
                {
                    //Add a token seperator only if we are at least one item
                    if (index > 0)
                        sToken += (char)28;
                    Control cFields = this.tblpGenEditPanel.Controls[f];
                    if (cFields != null)
                    {
                        String value = GetControlValue(cFields);
                        // Empty values collect the DISPLAY_COLUMN captions of the empty controls
                        // into fReqd; the pair is still appended with an empty value.
                        if (String.IsNullOrEmpty(value))
                        {
                            if (index == 0)
                            {
                                fReqd = "Please enter values for the following fields: " + iCareUtilities.RowToValStr((DataRow)cFields.Tag, "DISPLAY_COLUMN");
                            }
                            else
                            {
                                fReqd += "," + iCareUtilities.RowToValStr((DataRow)cFields.Tag, "DISPLAY_COLUMN");
                            }
                        }
                        // We can just concat these things together....
                        sToken += f + "=" + value;
                        index++;
                    }

                }
                // Any empty listed field blocks the remote call and cancels; the message is placed
                // on this field even when the empty one is another control.
                if (fReqd != string.Empty)
                {
                    errorProvider1.SetError(txt, fReqd);
                    e.Cancel = true;
                }
                else
                {
                    errorProvider1.SetError(txt, null);
                    // Without VALID_INPUT the request is built but never sent, so only the
                    // empty-field check above applies.
                    if (!String.IsNullOrEmpty(iCareUtilities.RowToValStr(row, "VALID_INPUT")))
                    {
                        DataTable dtValidate;
                        // The result table is expected to hold exactly one row; any other count is
                        // treated as a problem.
                        dtValidate = iCareDocumentManager.Current.RPMSDataTable(sToken, "dtValidate");
                        //both items must only have one row
                        if (dtValidate.Rows.Count == 1)
                        {
                            errorProvider1.SetError(txt, null);
                            //Result fields
                            DataRow drValidation = dtValidate.Rows[0];
                            String strResult = iCareUtilities.RowToValStr(drValidation, "RESULT");
                            // RESULT "1" is a pass. Anything else is a failure whose handling
                            // depends on HANDLER: an empty HANDLER rejects and cancels, "O" stores
                            // MSG in WarningText and lets the value through, and any other HANDLER
                            // value leaves the field accepted with no error.
                            if (strResult == "1")
                            {
                                errorProvider1.SetError(txt, null);
                            }
                            else
                            {
                                //0 Validation failed - HANDLER field should tell us what to do
                                if (iCareUtilities.RowToValStr(drValidation, "HANDLER") == "")
                                {
                                    // The message shown prefers MSG from the result row, then the
                                    // field's tooltip, then a fixed text.
                                    if (iCareUtilities.RowToValStr(drValidation, "MSG") != "")
                                        errorProvider1.SetError(txt, iCareUtilities.RowToValStr(drValidation, "MSG"));
                                    else
                                        errorProvider1.SetError(txt, ttGenEdit.GetToolTip(txt) == string.Empty ? "RPMS validation failed." : ttGenEdit.GetToolTip(txt));
                                    e.Cancel = true;
                                    return;
                                }
                                //Warning handlers
                                if (iCareUtilities.RowToValStr(drValidation, "HANDLER") == "O")
                                {
                                    //Fire off a flag to let the Document that this field has warning text.  OnClosing event on the document needs to clear items
                                    this.WarningText = iCareUtilities.RowToValStr(drValidation, "MSG");
                                    //cancel = true cancels the closing of the form.  Cannot do that here
                                }
                            }
                        }
                        else
                        {
                            // In this handler the row-count problem shows an error without setting
                            // e.Cancel, so focus may still leave the field.
                            errorProvider1.SetError(txt, "There was a problem validating the value in this field");
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets Modified on every text change, including programmatic ones, since TextChanged fires
        /// for both; OnTextBox_Validated uses this flag to decide whether follow-up work runs.
        /// </summary>
        private void OnTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ((TextBox)sender).Modified = true;
        }

        /// <summary>
        /// Runs only after Validating did not cancel. The follow-up order is: reset the flag, mark
        /// the record modified, clear dependent fields, then run triggers.
        /// </summary>
        private void OnTextBox_Validated(object sender, System.EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (tb.Modified)
            {
                //Clear the field so that it doesn't refire validating
                tb.Modified = false;
                // Resetting Modified first means later focus changes without new edits skip this
                // block.
                MarkCurrentModified();

                //This checks to see if we have a clear_fields deal.
                if (tb.Tag != null && tb.Tag.GetType() == typeof(DataRow))
                {
                    // CLEAR_FIELDS from the definition row names the fields ClearFields empties
                    // when this one changes.
                    ClearFields(iCareUtilities.RowToValStr((DataRow)tb.Tag, "CLEAR_FIELDS"));
                }

                DataRow row = null;

                if (tb.Tag.GetType() == typeof(DataRow))
                    row = (DataRow)tb.Tag;

                // Triggers need the definition row; without one the handler stops after marking
                // and clearing.
                if (row == null)
                    return;

                // A null trigger table means this field has no triggers to run.
                DataTable dtTrigger = GetTriggerTable(row);
                if (dtTrigger == null)
                    return;

                ProcessTriggers(dtTrigger);
            }
		}

		/// <summary>
		/// Same structure as the text box check but with no format, range or decimal rules:
		/// required, then the remote VALIDATION request. Required is judged by KeyValue, not by
		/// displayed text.
		/// </summary>
		private void OnLabelLookup_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            LabelLookup cmb = (LabelLookup)sender;

            //Obviously if the field is disabled it should not be validated!
            if (!cmb.Enabled)
            {
                errorProvider1.SetError(cmb, null);
                return;
            }

			// The cast expects the definition row in Tag, as for the text boxes.
			DataRow row = (DataRow)cmb.Tag;

			//Are we a required value and have something?
			if(iCareUtilities.RowToValStr(row, "REQ_OPT") == "R")
			{
				// A null or empty KeyValue means nothing was chosen, even if the control shows
				// some text.
				if(cmb.KeyValue == null || String.IsNullOrEmpty(cmb.KeyValue))
				{
					errorProvider1.SetError(cmb, "A value is required in this field");
					e.Cancel = true;
					return;
				}
				else
					errorProvider1.SetError(cmb, null);
			}
			else
				errorProvider1.SetError(cmb, null);

			//Is there validation we can do?
            if (!String.IsNullOrEmpty(iCareUtilities.RowToValStr(row, "VALIDATION")))
            {
                // Builds the same request format as the text box handler; see that handler for the
                // layout and separator rules.
                string sToken = "BQI VFILE DATA VALIDATION^";
                sToken += iCareUtilities.RowToValStr(row, "VFILE_NUMBER") + "^";
                // Split into an array the fields that we need to send
                string[] sFields = iCareUtilities.RowToValStr(row, "VALIDATION").Split(new char[] { ';' });
                int index = 0;
                string fReqd = string.Empty; //Missing required field
                foreach (string f in sFields)
                {
                    //Add a token seperator only if we are at least one item
                    if (index > 0)
                        sToken += (char)28;
                    Control cFields = this.tblpGenEditPanel.Controls[f];
                    if (cFields != null)
                    {
                        String value = GetControlValue(cFields);
                        if (String.IsNullOrEmpty(value))
                        {
                            if (index == 0)
                            {
                                fReqd = "Please enter values for the following fields: " + iCareUtilities.RowToValStr((DataRow)cFields.Tag, "DISPLAY_COLUMN");
                            }
                            else
                            {
                                fReqd += "," + iCareUtilities.RowToValStr((DataRow)cFields.Tag, "DISPLAY_COLUMN");
                            }
                        }
                        // We can just concat these things together....
                        sToken += f + "=" + value;
                        index++;
                    }

                }
                // Empty listed fields cancel and block the remote call, as in the text box
                // handler.
                if (fReqd != string.Empty)
                {
                    errorProvider1.SetError(cmb, fReqd);
                    e.Cancel = true;
                }
                else
                {
                    errorProvider1.SetError(cmb, null);
                    if (!String.IsNullOrEmpty(iCareUtilities.RowToValStr(row, "VALID_INPUT")))
                    {
                        DataTable dtValidate;
                        // Sends the request through DocManager rather than
                        // iCareDocumentManager.Current as the other handlers do.
                        dtValidate = DocManager.RPMSDataTable(sToken, "dtValidate");
                        //both items must only have one row
                        if (dtValidate.Rows.Count == 1)
                        {
                            errorProvider1.SetError(cmb, null);
                            //Result fields
                            DataRow drValidation = dtValidate.Rows[0];
                            String strResult = iCareUtilities.RowToValStr(drValidation, "RESULT");
                            // RESULT "1" passes; otherwise an empty HANDLER rejects, "O" stores a
                            // warning in WarningText, and other handlers accept the value.
                            if (strResult == "1")
                            {
                                errorProvider1.SetError(cmb, null);
                            }
                            else
                            {
                                //0 Validation failed - HANDLER field should tell us what to do
                                if (iCareUtilities.RowToValStr(drValidation, "HANDLER") == "")
                                {                                    
                                    if (iCareUtilities.RowToValStr(drValidation, "MSG") != "")
                                        errorProvider1.SetError(cmb, iCareUtilities.RowToValStr(drValidation, "MSG"));
                                    else
                                        errorProvider1.SetError(cmb, ttGenEdit.GetToolTip(cmb) == string.Empty ? "RPMS validation failed." : ttGenEdit.GetToolTip(cmb));
                                    e.Cancel = true;
                                    return;
                                }
                                //Warning handlers
                                if (iCareUtilities.RowToValStr(drValidation, "HANDLER") == "O")
                                {
                                    //Fire off a flag to let the Document that this field has warning text.  OnClosing event on the document needs to clear items
                                    this.WarningText = iCareUtilities.RowToValStr(drValidation, "MSG");
                                    //cancel = true cancels the closing of the form.  Cannot do that here
                                }
                            }
                        }
                        else
                        {
                            // Unlike the text box handler, a wrong row count here also cancels,
                            // keeping focus on the lookup.
                            errorProvider1.SetError(cmb, "There was a problem validating the value in this field");
                            e.Cancel = true;
                            return;
                        }
                        
                    }
                }
            }

		}

        /// <summary>
        /// Runs on each edit of the lookup value rather than waiting for Validated, and clears
        /// dependent fields before marking the record modified, the reverse of the text box order.
        /// </summary>
        private void OnLabelLookup_Value_Edited(object sender, LabelLookupValueEditedEventArgs e)
        {
            LabelLookup cmb = (LabelLookup)sender;
            //This checks to see if we have a clear_fields deal.
            if (cmb.Tag != null && cmb.Tag.GetType() == typeof(DataRow))
            {
                // CLEAR_FIELDS names the fields ClearFields empties whenever this lookup's value
                // is edited.
                ClearFields(iCareUtilities.RowToValStr((DataRow)cmb.Tag, "CLEAR_FIELDS"));
            }

            MarkCurrentModified();

            DataRow row = null;

            if (cmb.Tag.GetType() == typeof(DataRow))
                row = (DataRow)cmb.Tag;

            // Without a definition row there are no triggers to look up, so the handler stops
            // after clearing and marking.
            if (row == null)
                return;

            DataTable dtTrigger = GetTriggerTable(row);
            if (dtTrigger == null)
                return;

            // Triggers run on every edit, with no modified flag to gate them.
            ProcessTriggers(dtTrigger);
        }

		/// <summary>
		/// Checks in order: enabled, required by SelectedValue, uniqueness in multi-record modes,
		/// then the remote VALIDATION request built with a StringBuilder in the same format as the
		/// text box handler.
		/// </summary>
		private void OnComboBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ComboBox cmb = (ComboBox)sender;

            //Obviously if the field is disabled it should not be validated!
            if (!cmb.Enabled)
            {
                errorProvider1.SetError(cmb, null);
                return;
            }

			DataRow row = (DataRow)cmb.Tag;

			//Are we a required value and have something?
            if (iCareUtilities.RowToValStr(row, "REQ_OPT") == "R")
			{
				// A null SelectedValue, or one whose string form is empty, counts as no choice.
				if(cmb.SelectedValue == null || String.IsNullOrEmpty(cmb.SelectedValue.ToString()))
				{
					errorProvider1.SetError(cmb, "A value is required in this field");
					e.Cancel = true;
					return;
				}
				else
					errorProvider1.SetError(cmb, null);
			}
			else
				errorProvider1.SetError(cmb, null);

            //Is this a unique value field?
            if (iCareUtilities.RowToValStr(row, "UNIQUE_VAL") == "Y" && cmb.SelectedValue != null && (FormEditMode == FormEditModes.MultipleRecordAddEdit || FormEditMode == FormEditModes.MultipleRecordEditOnly) && FormDataTable.Columns.Contains(iCareUtilities.RowToValStr(row, "CODE")))
            {
                // Uniqueness is checked only when UNIQUE_VAL is "Y", a value is selected, the form
                // is in a multiple-record mode, and FormDataTable has a column named by CODE.
                // Every row's value in that column is compared as a string with the selection.
                // Example: CODE "TYPE", selection "A", rows with TYPE "B" then "A": the second row
                // matches and the value is rejected.
                bool bFoundRow = false;
                foreach (DataRow newRow in FormDataTable.Rows)
                {
                    if (iCareUtilities.RowToValStr(newRow, iCareUtilities.RowToValStr(row, "CODE")) == cmb.SelectedValue.ToString())
                        bFoundRow = true;
                    
                    // Stops at the first match, since one duplicate is enough to reject.
                    if (bFoundRow)
                        break;
                }

                if (bFoundRow)
                {
                    errorProvider1.SetError(cmb, "A record with this value already exists in the list and it must be unique.");
                    e.Cancel = true;
                    return;
                }
                else
                    errorProvider1.SetError(cmb, null);
            }

			//Is there validation we can do?
			if(!String.IsNullOrEmpty(iCareUtilities.RowToValStr(row, "VALIDATION")))
			{
				// Same request layout as the other handlers; Append on the builder replaces string
				// concatenation.
				StringBuilder sbValidateString = new StringBuilder("BQI VFILE DATA VALIDATION^");
				sbValidateString.Append(iCareUtilities.RowToValStr(row, "VFILE_NUMBER") + "^");
				// Split into an array the fields that we need to send
				string[] sFields = iCareUtilities.RowToValStr(row, "VALIDATION").Split(new char[] { ';' } );
				int index = 0;
				string fReqd = string.Empty; //Missing required field
				foreach(string f in sFields)
				{
					//Add a token seperator only if we are at least one item
					if(index > 0)
						sbValidateString.Append((char)28);
					Control cFields = this.tblpGenEditPanel.Controls[f];
					if(cFields != null)
					{
						String value = GetControlValue(cFields);
						if(String.IsNullOrEmpty(value))
						{
							if(index == 0)
							{
								fReqd = "Please enter values for the following fields: " + iCareUtilities.RowToValStr((DataRow)cFields.Tag, "DISPLAY_COLUMN");
							}
							else
							{
								fReqd += "," + iCareUtilities.RowToValStr((DataRow)cFields.Tag, "DISPLAY_COLUMN");
							}
						}
						// We can just concat these things together....
						sbValidateString.Append(f + "=" + value);
						index ++;
					}
					
				}
				// Empty listed fields cancel and block the remote call.
				if(fReqd != string.Empty)
				{
					errorProvider1.SetError(cmb, fReqd);
					e.Cancel = true;
				}
				else
				{
					errorProvider1.SetError(cmb, null);
					if(!String.IsNullOrEmpty(iCareUtilities.RowToValStr(row, "VALID_INPUT")))
					{
						DataTable dtValidate;
						dtValidate = iCareDocumentManager.Current.RPMSDataTable(sbValidateString.ToString(), "dtValidate");
						//both items must only have one row
						if(dtValidate.Rows.Count == 1)
						{
							errorProvider1.SetError(cmb, null);
							//Result fields
							DataRow drValidation = dtValidate.Rows[0];
							String strResult = iCareUtilities.RowToValStr(drValidation, "RESULT");
							// RESULT "1" passes; otherwise an empty HANDLER rejects, "O" stores a
							// warning in WarningText, and other handlers accept the value.
							if(strResult == "1")
							{
								errorProvider1.SetError(cmb, null);
							}
							else
							{
								//0 Validation failed - HANDLER field should tell us what to do
								if(iCareUtilities.RowToValStr(drValidation, "HANDLER") == "")
								{
									if(iCareUtilities.RowToValStr(drValidation, "MSG") != "")
										errorProvider1.SetError(cmb, iCareUtilities.RowToValStr(drValidation, "MSG"));
									else
										errorProvider1.SetError(cmb, ttGenEdit.GetToolTip(cmb)==string.Empty?"RPMS validation failed.":ttGenEdit.GetToolTip(cmb));
									e.Cancel = true;
									return;
								}
								//Warning handlers
								if(iCareUtilities.RowToValStr(drValidation, "HANDLER") == "O")
								{
									//Fire off a flag to let the Document that this field has warning text.  OnClosing event on the document needs to clear items
									this.WarningText = iCareUtilities.RowToValStr(drValidation, "MSG");
									//cancel = true cancels the closing of the form.  Cannot do that here
								}
							}
						}
						else
						{
							// A wrong row count cancels here, keeping focus on the combo box.
							errorProvider1.SetError(cmb, "There was a problem validating the value in this field");
							e.Cancel = true;
							return;
						}
					}
				}
			}
		}

        /// <summary>
        /// Runs on each selection change: it updates a related control's tooltip, clears dependent
        /// fields, marks the record modified unless a bound record is changing, and runs triggers.
        /// The wait cursor is restored in finally, so early returns and exceptions also reset it.
        /// </summary>
        private void OnComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                
                ComboBox cmb = (ComboBox)sender;
                
                string cmbName = cmb.Name;

                ////We need to check for controls that interact with others.....
                DataRowView drv = (DataRowView)cmb.SelectedItem;
                // The items are expected to be DataRowView objects from a bound table; with no
                // selected item nothing else happens, not even field clearing.
                if(drv == null)
                    return;
                DataTable dtRow = drv.Row.Table;

                string sName = string.Empty;
                string sCode = string.Empty;
                string sAssoc = string.Empty;

                // When the choice table has CHOICE_CODE, the chosen row's CHOICE_HELP text becomes
                // the tooltip of the control whose Name equals HELP_ASSOC. Example: HELP_ASSOC
                // "NOTE" puts that help text on the control named "NOTE".
                if (dtRow.Columns.Contains("CHOICE_CODE"))
                {
                    //We need this for later on
                    sName = drv["CHOICE_CODE"].ToString();
                    sCode = drv["CHOICE_HELP"].ToString();
                    sAssoc = drv["HELP_ASSOC"].ToString();
                }
                if(sAssoc != string.Empty)
                {
                    foreach(Control c in this.tblpGenEditPanel.Controls)
                    {
                        // Only controls with a Tag are considered, and the loop stops at the first
                        // name match.
                        if(c.Tag != null)
                        {
                            if(c.Name == sAssoc)
                            {
                                ttGenEdit.SetToolTip(c, sCode);
                                break;
                            }
                        }
                    }
                }

                //This checks to see if we have a clear_fields deal.
                if (cmb.Tag != null && cmb.Tag.GetType() == typeof(DataRow))
                {
                    ClearFields(iCareUtilities.RowToValStr((DataRow)cmb.Tag, "CLEAR_FIELDS"));
                }

                // While IsBoundRecordChanging is true the selection change does not mark the
                // record modified, but clearing and triggers still run.
                if (!IsBoundRecordChanging)
                {
                    MarkCurrentModified();
                }
                DataRow row = null;

                if (cmb.Tag.GetType() == typeof(DataRow))
                    row = (DataRow)cmb.Tag;

                // Without a definition row the handler returns before triggers; the finally block
                // still restores the cursor.
                if (row == null)
                    return;

                DataTable dtTrigger = GetTriggerTable(row);
                if (dtTrigger == null)
                    return;

                ProcessTriggers(dtTrigger);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }



		/// <summary>
		/// Required is judged by Value being null. VALIDATION names may carry '*', which lets that
		/// field be empty without blocking the request. A name with no matching control is resolved
		/// through ReplaceTokenValues with the name in braces, and, unlike the other handlers, its
		/// pair is still added to the request.
		/// </summary>
		private void OnDateTimeEditor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			UltraDateTimeEditor dtEdit= (UltraDateTimeEditor)sender;

            //Obviously if the field is disabled it should not be validated!
            if (dtEdit.Enabled == false)
            {
                errorProvider1.SetError(dtEdit, null);
                return;
            }

			DataRow row = (DataRow)dtEdit.Tag;

			//Are we a required value and have something?
			if(iCareUtilities.RowToValStr(row, "REQ_OPT") == "R")
			{
                if (dtEdit.Value == null)
				{
					errorProvider1.SetError(dtEdit, "A value is required in this field");
					e.Cancel = true;
					return;
				}
				else
					errorProvider1.SetError(dtEdit, null);
			}
			else
				errorProvider1.SetError(dtEdit, null);

			//Is there validation we can do?
			if(!String.IsNullOrEmpty(iCareUtilities.RowToValStr(row, "VALIDATION")))
			{
				StringBuilder sbValidateString = new StringBuilder("BQI VFILE DATA VALIDATION^");
				sbValidateString.Append(iCareUtilities.RowToValStr(row, "VFILE_NUMBER") + "^");
					// Split into an array the fields that we need to send
                    // now uses field* to indicate a conditional required field, if its not there & the * is, we may not add the field to our validation string
				string[] sFields = iCareUtilities.RowToValStr(row, "VALIDATION").Split(new char[] { ';' } );
				int index = 0;
				string fReqd = string.Empty; //Missing required field
				foreach(string f in sFields)
				{
                    // Every asterisk is stripped to get the control or token name; any asterisk in
                    // the entry marks the field as allowed to be empty.
                    string fName = f.Replace("*", "");
                    bool fRequired = f.Contains("*");

					//Add a token seperator only if we are at least one item
					if(index > 0)
						sbValidateString.Append((char)28);
					Control cFields = this.tblpGenEditPanel.Controls[fName];
					if(cFields != null)
					{
						String value = GetControlValue(cFields);
						// Example: VALIDATION "ADMIT;VISIT*" with VISIT empty does not block, but
						// an empty ADMIT does.
						if(String.IsNullOrEmpty(value) && (! fRequired ))
						{
							if(index == 0)
							{
								fReqd = "Please enter values for the following fields: " + iCareUtilities.RowToValStr((DataRow)cFields.Tag, "DISPLAY_COLUMN");
							}
							else
							{
								fReqd += "," + iCareUtilities.RowToValStr((DataRow)cFields.Tag, "DISPLAY_COLUMN");
							}
						}
						// We can just concat these things together....
						sbValidateString.Append(fName + "=" + value);
						index ++;
					}
                    else
                    {
                        // check for tokens                        
                        string value = ReplaceTokenValues("{" + fName + "}");
                        if (String.IsNullOrEmpty(value) && (!fRequired))
                        {
                            if (index == 0)
                            {
                                fReqd = "Please enter values for the following fields: " + fName;
                            }
                            else
                            {
                                fReqd += "," + fName;
                            }
                        }
                        // We can just concat these things together....
                        sbValidateString.Append(fName + "=" + value);
                        index++;

                    }
					
				}
				// Empty required entries cancel and block the remote call.
				if(fReqd != string.Empty)
				{
					errorProvider1.SetError(dtEdit, fReqd);
					e.Cancel = true;
				}
				else
				{
					errorProvider1.SetError(dtEdit, null);
					if(!String.IsNullOrEmpty(iCareUtilities.RowToValStr(row, "VALID_INPUT")))
					{
						DataTable dtValidate;
						dtValidate = iCareDocumentManager.Current.RPMSDataTable(sbValidateString.ToString(), "dtValidate");
						//both items must only have one row
						if(dtValidate.Rows.Count == 1)
						{
							errorProvider1.SetError(dtEdit, null);
							//Result fields
							DataRow drValidation = dtValidate.Rows[0];
							String strResult = iCareUtilities.RowToValStr(drValidation, "RESULT");
							// RESULT "1" passes; otherwise an empty HANDLER rejects, "O" stores a
							// warning in WarningText, and other handlers accept the value.
							if(strResult == "1")
							{
								errorProvider1.SetError(dtEdit, null);
							}
							else
							{
								//0 Validation failed - HANDLER field should tell us what to do
								if(iCareUtilities.RowToValStr(drValidation, "HANDLER") == "")
								{
									if(iCareUtilities.RowToValStr(drValidation, "MSG") != "")
										errorProvider1.SetError(dtEdit, iCareUtilities.RowToValStr(drValidation, "MSG"));
									else
										errorProvider1.SetError(dtEdit, ttGenEdit.GetToolTip(dtEdit)==string.Empty?"RPMS validation failed.":ttGenEdit.GetToolTip(dtEdit));
									e.Cancel = true;
									return;
								}
								//Warning handlers
								if(iCareUtilities.RowToValStr(drValidation, "HANDLER") == "O")
								{
									//Fire off a flag to let the Document that this field has warning text.  OnClosing event on the document needs to clear items
									this.WarningText = iCareUtilities.RowToValStr(drValidation, "MSG");
									//cancel = true cancels the closing of the form.  Cannot do that here
								}
							}
						}
						else
						{
                            // As in the text box handler, a wrong row count shows an error without
                            // setting e.Cancel.
                            errorProvider1.SetError(dtEdit, "There was a problem validating the value in this field");
							return;
						}
					}
				}
			}
        
        }

        /// <summary>
        /// Does its work only when USERMOD is "Y", which OnDateTimeEditor_TextChanged sets. The
        /// flag is cleared first so a later validation without new edits skips this block. It then
        /// marks the record, clears dependent fields, and fills defaults in other fields.
        /// </summary>
        private void OnDateTimeEditor_Validated(object sender, System.EventArgs e)
        {
            //Handle the user enter possibility
            UltraDateTimeEditor dtEdit = (UltraDateTimeEditor)sender;
            if (iCareUtilities.RowToValStr((DataRow)dtEdit.Tag, "USERMOD") == "Y")
            {
                ((DataRow)(dtEdit.Tag))["USERMOD"] = "";

                MarkCurrentModified();

                //This checks to see if we have a clear_fields deal.
                if (dtEdit.Tag != null && dtEdit.Tag.GetType() == typeof(DataRow))
                {
                    ClearFields(iCareUtilities.RowToValStr((DataRow)dtEdit.Tag, "CLEAR_FIELDS"));
                }
                // Each field definition whose DEFAULT contains this field's CODE in braces has
                // that field's control filled with this editor's value, but only when that control
                // is still empty. Example: this CODE "ADMIT" and another DEFAULT "{ADMIT}" copy
                // the date into the other field if it is blank.
                foreach (DataRow rowDest in m_dsGenEdit.Tables["Field Defs"].Rows)
                {
                    if (iCareUtilities.RowToValStr(rowDest, "DEFAULT").Contains("{" + iCareUtilities.RowToValStr((DataRow)dtEdit.Tag, "CODE") + "}"))
                    {
                        if (string.IsNullOrEmpty(GetControlValue(tblpGenEditPanel.Controls[iCareUtilities.RowToValStr(rowDest, "CODE")])))
                        {
                            SetControlValue(tblpGenEditPanel.Controls[iCareUtilities.RowToValStr(rowDest, "CODE")], GetControlValue(tblpGenEditPanel.Controls[iCareUtilities.RowToValStr((DataRow)dtEdit.Tag, "CODE")]));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each text change writes "Y" into USERMOD on the definition row and marks the record
        /// modified right away; OnDateTimeEditor_Validated later reads and clears that flag.
        /// </summary>
        private void OnDateTimeEditor_TextChanged(object sender, System.EventArgs e)
        {
            UltraDateTimeEditor dtEdit = (UltraDateTimeEditor)sender;
            ((DataRow)(dtEdit.Tag))["USERMOD"] = "Y";
            MarkCurrentModified();
        }



		#endregion
        }
    }
