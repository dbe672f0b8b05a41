/*
 * Checks and applies edits to the register form's text fields. Each field's definition DataRow
 * sits in its Tag. The TextBox and RichTextBox Validating handlers run the same chain of checks:
 * required value, forbidden separators, then either numeric bounds and decimal places or a minimum
 * length. After that, for rows with VALIDATION codes, they gather the named fields' values through
 * GetControl and GetControlValue or GetHiddenFieldValue and may pass them to
 * DocManager.RPMSDataTable. TextChanged sets Modified. Validated acts only on a changed field: it
 * clears CLEAR_FIELDS, fetches the trigger table and hands it to ProcessTriggers, which writes
 * results through SetControlValue or into hidden fields. The shared state is errorProvider1, set
 * or cleared per control, and e.Cancel, which keeps focus in a failing field.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
namespace GalvoZa.iCare
{
   public partial class DPatientView : Form
    {
        #region Internal/External Code

        /// <summary>
        /// The checks run in a fixed order and the method returns at the first failure with the
        /// error shown and e.Cancel set, so a later check only runs once every earlier one has
        /// passed. A passing check clears the error before the next begins. Tag is cast straight to
        /// DataRow, so the box must carry its definition row.
        /// </summary>
        private void OnRichTextBox_Validating(object sender, CancelEventArgs e)
        {
            RichTextBox tbxSender = (RichTextBox)sender;

            DataRow drwCurrentRow = (DataRow)tbxSender.Tag;
            // REQ_OPT "R" marks a required field. Only an empty string fails here, since
            // IsNullOrEmpty is used; a value of spaces passes this test.
            if ((iCareUtilities.RowToValStr(drwCurrentRow, "REQ_OPT") == "R") && string.IsNullOrEmpty(tbxSender.Text))
            {
                errorProvider1.SetError(tbxSender, "A value is required in this field");
                e.Cancel = true;
                return;
            }
            errorProvider1.SetError(tbxSender, null);

            // '^' separates the pieces of the server request string built below, and the field
            // separator (FS) its field list, so either in a value would split the request in the
            // wrong place.
            if (tbxSender.Text.Contains("^") || tbxSender.Text.Contains("\u001C"))
            {
                errorProvider1.SetError(tbxSender, "The '^' character and the field separator are not allowed in this field.");
                e.Cancel = true;
                return;
            }
            errorProvider1.SetError(tbxSender, null);
            // CODE_TYPE "N" takes the numeric path with bounds and decimal places. Every other
            // type goes to the minimum-length test in the else branch.
            if (iCareUtilities.RowToValStr(drwCurrentRow, "CODE_TYPE") == "N")
            {
                // Empty text skips the numeric test, so an optional numeric field can be left
                // blank.
                if (!iCareUtilities.IsNumeric(tbxSender.Text) && !string.IsNullOrEmpty(tbxSender.Text))
                {
                    errorProvider1.SetError(tbxSender, "This field is expecting a numeric answer.");
                    e.Cancel = true;
                    return;
                }
                errorProvider1.SetError(tbxSender, null);
                // LOWER and UPPER are parsed and compared as doubles, and an empty bound leaves
                // that side untested. Example: LOWER "1", UPPER "10", text "12" passes this test
                // and then fails the UPPER test with "between 1 and 10". Both messages show both
                // bounds, so an empty one appears as nothing.
                if (!string.IsNullOrEmpty(tbxSender.Text) && (iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER")) != string.Empty))
                {
                    if (double.Parse(tbxSender.Text) < double.Parse(iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER"))))
                    {
                        errorProvider1.SetError(tbxSender, "This field is expecting a numeric answer between " + iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER")) + " and " + iCareUtilities.RowToValStr(drwCurrentRow, ("UPPER")) + ".");
                        e.Cancel = true;
                        return;
                    }
                }
                errorProvider1.SetError(tbxSender, null);
                if (!string.IsNullOrEmpty(tbxSender.Text) && (iCareUtilities.RowToValStr(drwCurrentRow, ("UPPER")) != string.Empty))
                {
                    if (double.Parse(tbxSender.Text) > double.Parse(iCareUtilities.RowToValStr(drwCurrentRow, ("UPPER"))))
                    {
                        errorProvider1.SetError(tbxSender, "This field is expecting a numeric answer between " + iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER")) + " and " + iCareUtilities.RowToValStr(drwCurrentRow, ("UPPER")) + ".");
                        e.Cancel = true;
                        return;
                    }
                }
                errorProvider1.SetError(tbxSender, null);

                // DEC_PLACES comes in two forms. A value with '=' such as "=2" demands exactly
                // that many decimal digits. A plain number such as "2" allows up to that many. If
                // the number part does not parse as an int, the check is skipped without an error.
                if (!string.IsNullOrEmpty(tbxSender.Text) && (iCareUtilities.RowToValStr(drwCurrentRow, ("DEC_PLACES")) != string.Empty))
                {
                    string strExpectDecPlaces = iCareUtilities.RowToValStr(drwCurrentRow, ("DEC_PLACES"));
                    if (strExpectDecPlaces.Contains("="))
                    {
                        // Only the piece after the first '=' is read: "=2" splits into "" and "2",
                        // giving 2.
                        string[] strings = strExpectDecPlaces.Split('=');
                        int intExpectDecPlaces;
                        if (int.TryParse(strings[1], out intExpectDecPlaces))
                        {
                            // Exact form with 2: "3.14" splits into "3" and "14" and passes, and
                            // "3.1" fails. A value with no '.' passes only when the expected count
                            // is 0.
                            if (tbxSender.Text.Contains("."))
                            {
                                string[] strValueOfTextField = tbxSender.Text.Split('.');
                                // The text is known to hold a '.', so any split other than two
                                // pieces means more than one decimal point.
                                if (strValueOfTextField.Length == 2)
                                {
                                    errorProvider1.SetError(tbxSender, null);
                                    e.Cancel = false;
                                    if (strValueOfTextField[1].Length != intExpectDecPlaces)
                                    {
                                        errorProvider1.SetError(tbxSender, "This field is expecting a value that has exactly " + intExpectDecPlaces.ToString() + " decimal places.");
                                        e.Cancel = true;
                                        return;
                                    }
                                    errorProvider1.SetError(tbxSender, null);
                                }
                                else
                                {
                                    errorProvider1.SetError(tbxSender, "Too many decmial points in the value.");
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            else
                            {
                                if (intExpectDecPlaces != 0)
                                {
                                    errorProvider1.SetError(tbxSender, "This field is expecting a value that has exactly " + intExpectDecPlaces.ToString() + " decimal places.");
                                    e.Cancel = true;
                                    return;
                                }
                                errorProvider1.SetError(tbxSender, null);
                            }
                        }
                    }
                    else
                    {
                        // Maximum form with 2: "3.1" and "3.14" pass, "3.141" fails, and a value
                        // with no '.' always passes.
                        int intExpectDecPlaces;
                        if (int.TryParse(strExpectDecPlaces, out intExpectDecPlaces))
                        {
                            if (tbxSender.Text.Contains("."))
                            {
                                string[] strValueOfTextField = tbxSender.Text.Split('.');
                                if (strValueOfTextField.Length == 2)
                                {
                                    errorProvider1.SetError(tbxSender, null);
                                    e.Cancel = false;
                                    if (strValueOfTextField[1].Length <= intExpectDecPlaces)
                                    {
                                        errorProvider1.SetError(tbxSender, null);
                                    }
                                    else
                                    {
                                        errorProvider1.SetError(tbxSender, "This field is expecting a value that has no more than" + intExpectDecPlaces.ToString() + " decimal places.");
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                                else
                                {
                                    errorProvider1.SetError(tbxSender, "Too many decmial points in the value.");
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            else
                            {
                                errorProvider1.SetError(tbxSender, null);
                            }
                        }
                    }
                }
                else
                {
                    errorProvider1.SetError(tbxSender, null);
                }
            }
            else
            {
                // For non-numeric types LOWER is a minimum character count, read as an int; UPPER
                // is not tested on this path. With LOWER "3", "ab" fails and "abc" passes.
                if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER"))))
                {
                    // An empty value is left to the REQ_OPT test above.
                    if (iCareUtilities.RowToValInt(drwCurrentRow, ("LOWER")) > tbxSender.TextLength && !string.IsNullOrEmpty(tbxSender.Text))
                    {
                        errorProvider1.SetError(tbxSender, "Answer must be at least " + iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER")) + " characters in length.");
                        e.Cancel = true;
                        return;
                    }
                }
                errorProvider1.SetError(tbxSender, null);
            }
            // VALIDATION holds ';'-separated control codes whose current values are gathered for a
            // further check. It is reached only after every local check has passed.
            if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drwCurrentRow, ("VALIDATION"))))
            {
                // The request is this fixed text, then VFILE_NUMBER and '^', then one code=value
                // pair per code, joined by char 28. Codes "A;B" with values "1" and "2" end in
                // "A=1", char 28, "B=2".
                string strDataValidParms = "BQI VFILE DATA VALIDATION^";
                strDataValidParms += iCareUtilities.RowToValStr(drwCurrentRow, ("VFILE_NUMBER")) + "^";
                string[] Params = iCareUtilities.RowToValStr(drwCurrentRow, ("VALIDATION")).Split(';');
                int intCnt = 0;
                string strMissingParams = string.Empty;
                foreach (String strParam in Params)
                {
                    // The separator goes before every pair but the first, so the string has no
                    // leading or trailing separator.
                    if (intCnt > 0) strDataValidParms += (char)28;
                    // A code that names no control under pnlRegDataFill is read as a hidden field
                    // instead.
                    Control ctrl = GetControl(pnlRegDataFill, strParam);
                    string strCtrlValue;
                    if (ctrl != null)
                    {
                        strCtrlValue = GetControlValue(ctrl);
                    }
                    else
                    {
                        strCtrlValue = GetHiddenFieldValue(strParam);
                    }
                    // Empty values are collected rather than failing at the first one. A missing
                    // first code starts the message with the prompt text, and later ones are added
                    // after a comma. Controls are named by their DISPLAY_COLUMN.
                    if (string.IsNullOrEmpty(strCtrlValue))
                    {
                        if (intCnt == 0)
                        {
                            // ctrl is null when the value came from a hidden field, so the code
                            // itself is shown for an empty hidden field.
                            strMissingParams = @"Please enter values for the following fields: " + (ctrl != null ? iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "DISPLAY_COLUMN") : strParam);
                        }
                        else
                        {
                            strMissingParams = @strMissingParams + "," + (ctrl != null ? iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "DISPLAY_COLUMN") : strParam);
                        }
                    }
                    // The pair is appended even when its value is empty; the request is only used
                    // when nothing was missing.
                    strDataValidParms += strParam + "=" + strCtrlValue;
                    intCnt += 1;
                }
                // Any missing value fails the field here, before any request is made.
                if (strMissingParams != string.Empty)
                {
                    errorProvider1.SetError(tbxSender, strMissingParams);
                    e.Cancel = true;
                    return;
                }
                else
                {
                    errorProvider1.SetError(tbxSender, null);
                    // Without VALID_INPUT in the row, the request string is built and missing
                    // values are reported, but RPMSDataTable is not called.
                    if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drwCurrentRow, ("VALID_INPUT"))))
                    {
                        // The result table is named "dtValidate". Its single row's RESULT column
                        // decides the outcome.
                        DataTable dtValid = this.DocManager.RPMSDataTable(strDataValidParms, "dtValidate");
                        // With no rows or several rows, an error is shown but e.Cancel stays
                        // false, so focus can still leave the field.
                        if (dtValid.Rows.Count != 1)
                        {
                            errorProvider1.SetError(tbxSender, "There was a problem validating the value in this field");
                            return;
                        }
                        errorProvider1.SetError(tbxSender, null);
                        DataRow drValid = dtValid.Rows[0];
                        string strResult = iCareUtilities.RowToValStr(drValid, ("RESULT"));
                        // Only RESULT "1" passes. Otherwise the message comes from MSG, then from
                        // the control's tooltip, then from a fixed text, and e.Cancel keeps focus
                        // here.
                        if (strResult == "1")
                        {
                            errorProvider1.SetError(tbxSender, null);
                        }
                        else
                        {
                            if (iCareUtilities.RowToValStr(drValid, ("MSG")) != "")
                            {
                                errorProvider1.SetError(tbxSender, iCareUtilities.RowToValStr(drValid, ("MSG")));
                            }
                            else
                            {
                                errorProvider1.SetError(tbxSender, (this.ttpRegister.GetToolTip(tbxSender) == string.Empty ? "RPMS validation failed." : this.ttpRegister.GetToolTip(tbxSender)));
                            }
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the box as edited so OnRichTextBox_Validated runs its clearing and triggers; that
        /// handler resets the flag.
        /// </summary>
        private void OnRichTextBox_TextChanged(object sender, EventArgs e)
        {
            ((RichTextBox)sender).Modified = true;
        }

        /// <summary>
        /// Runs once Validating has let focus go. Only an edited box does anything. It first clears
        /// the fields listed in its row's CLEAR_FIELDS, then gets the trigger results from
        /// GetTriggerTable and applies them through ProcessTriggers, which can change the values,
        /// lists and enabled state of other fields.
        /// </summary>
        private void OnRichTextBox_Validated(object sender, EventArgs e)
        {
            RichTextBox tbxSender = (RichTextBox)sender;

            if (tbxSender.Modified)
            {
                // The flag is reset before the work, so leaving the field again without a new edit
                // does nothing.
                tbxSender.Modified = false;

                if (tbxSender.Tag != null && tbxSender.Tag.GetType() == typeof(DataRow))
                {
                    ClearFields(iCareUtilities.RowToValStr((DataRow)tbxSender.Tag, "CLEAR_FIELDS"));
                }

                //get triggers
                DataRow drwCurrentRow = null;
                if (tbxSender.Tag.GetType() == typeof(DataRow))
                {
                    drwCurrentRow = (DataRow)tbxSender.Tag;
                }

                // A Tag that is not a DataRow ends here, with no clearing and no triggers.
                if (drwCurrentRow == null)
                    return;

                // A null trigger table means there is nothing to apply.
                DataTable dtTriggers = GetTriggerTable(drwCurrentRow);
                if (dtTriggers == null)
                    return;

                ProcessTriggers(dtTriggers);
            }
        }

        /// <summary>
        /// '^' is dropped as it is typed, to match the ban in Validating. Enter is marked handled
        /// too. Paste does not raise KeyPress, which is why Validating tests for '^' again.
        /// </summary>
        private void OnTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^') e.Handled = true;
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        /// <summary>
        /// The same sequence of checks as OnRichTextBox_Validating, here for a TextBox; a change
        /// made to one handler does not reach the other.
        /// </summary>
        private void OnTextBox_Validating(object sender, CancelEventArgs e)
        {
            TextBox tbxSender = (TextBox)sender;

            DataRow drwCurrentRow = (DataRow)tbxSender.Tag;
            if ((iCareUtilities.RowToValStr(drwCurrentRow, "REQ_OPT") == "R") && string.IsNullOrEmpty(tbxSender.Text))
            {
                errorProvider1.SetError(tbxSender, "A value is required in this field");
                e.Cancel = true;
                return;
            }
            errorProvider1.SetError(tbxSender, null);

            // Same ban as in the RichTextBox handler: '^' or char 28 would split the request
            // string built below.
            if (tbxSender.Text.Contains("^") || tbxSender.Text.Contains("\u001C"))
            {
                errorProvider1.SetError(tbxSender, "The '^' character and the field separator are not allowed in this field.");
                e.Cancel = true;
                return;
            }
            errorProvider1.SetError(tbxSender, null);            
            // Numeric path for CODE_TYPE "N". It includes the LOWER/UPPER double bounds and the
            // DEC_PLACES forms "=n" (exact) and "n" (at most), traced in the RichTextBox handler.
            if (iCareUtilities.RowToValStr(drwCurrentRow, "CODE_TYPE") == "N")
            {
                if (!iCareUtilities.IsNumeric(tbxSender.Text) && !string.IsNullOrEmpty(tbxSender.Text))
                {
                    errorProvider1.SetError(tbxSender, "This field is expecting a numeric answer.");
                    e.Cancel = true;
                    return;
                }
                errorProvider1.SetError(tbxSender, null);
                // An empty LOWER or an empty text skips this bound.
                if (!string.IsNullOrEmpty(tbxSender.Text) && (iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER")) != string.Empty))
                {
                    if (double.Parse(tbxSender.Text) < double.Parse(iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER"))))
                    {
                        errorProvider1.SetError(tbxSender, "This field is expecting a numeric answer between " + iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER")) + " and " + iCareUtilities.RowToValStr(drwCurrentRow, ("UPPER")) + ".");
                        e.Cancel = true;
                        return;
                    }
                }
                errorProvider1.SetError(tbxSender, null);
                if (!string.IsNullOrEmpty(tbxSender.Text) && (iCareUtilities.RowToValStr(drwCurrentRow, ("UPPER")) != string.Empty))
                {
                    if (double.Parse(tbxSender.Text) > double.Parse(iCareUtilities.RowToValStr(drwCurrentRow, ("UPPER"))))
                    {
                        errorProvider1.SetError(tbxSender, "This field is expecting a numeric answer between " + iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER")) + " and " + iCareUtilities.RowToValStr(drwCurrentRow, ("UPPER")) + ".");
                        e.Cancel = true;
                        return;
                    }
                }
                errorProvider1.SetError(tbxSender, null);

                // DEC_PLACES is checked only for non-empty text; an unparsable count skips the
                // check.
                if (!string.IsNullOrEmpty(tbxSender.Text) && (iCareUtilities.RowToValStr(drwCurrentRow, ("DEC_PLACES")) != string.Empty))
                {
                    string strExpectDecPlaces = iCareUtilities.RowToValStr(drwCurrentRow, ("DEC_PLACES"));
                    if (strExpectDecPlaces.Contains("="))
                    {
                        string[] strings = strExpectDecPlaces.Split('=');
                        int intExpectDecPlaces;
                        // Exact form: "=3" requires three digits after the single '.', or no '.'
                        // at all only when the count is 0.
                        if (int.TryParse(strings[1], out intExpectDecPlaces))
                        {
                            if (tbxSender.Text.Contains("."))
                            {
                                string[] strValueOfTextField = tbxSender.Text.Split('.');
                                if (strValueOfTextField.Length == 2)
                                {
                                    errorProvider1.SetError(tbxSender, null);
                                    e.Cancel = false;
                                    if (strValueOfTextField[1].Length != intExpectDecPlaces)
                                    {
                                        errorProvider1.SetError(tbxSender, "This field is expecting a value that has exactly " + intExpectDecPlaces.ToString() + " decimal places.");
                                        e.Cancel = true;
                                        return;
                                    }
                                    errorProvider1.SetError(tbxSender, null);
                                }
                                else
                                {
                                    errorProvider1.SetError(tbxSender, "Too many decmial points in the value.");
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            else
                            {
                                if (intExpectDecPlaces != 0)
                                {
                                    errorProvider1.SetError(tbxSender, "This field is expecting a value that has exactly " + intExpectDecPlaces.ToString() + " decimal places.");
                                    e.Cancel = true;
                                    return;
                                }
                                errorProvider1.SetError(tbxSender, null);
                            }
                        }
                    }
                    else
                    {
                        int intExpectDecPlaces;
                        // Maximum form: a value with no '.' always passes, and one '.' passes when
                        // the digits after it are no more than the count.
                        if (int.TryParse(strExpectDecPlaces, out intExpectDecPlaces))
                        {
                            if (tbxSender.Text.Contains("."))
                            {
                                string[] strValueOfTextField = tbxSender.Text.Split('.');
                                if (strValueOfTextField.Length == 2)
                                {
                                    errorProvider1.SetError(tbxSender, null);
                                    e.Cancel = false;
                                    if (strValueOfTextField[1].Length <= intExpectDecPlaces)
                                    {
                                        errorProvider1.SetError(tbxSender, null);
                                    }
                                    else
                                    {
                                        errorProvider1.SetError(tbxSender, "This field is expecting a value that has no more than" + intExpectDecPlaces.ToString() + " decimal places.");
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                                else
                                {
                                    errorProvider1.SetError(tbxSender, "Too many decmial points in the value.");
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            else
                            {
                                errorProvider1.SetError(tbxSender, null);
                            }
                        }
                    }
                }
                else
                {
                    errorProvider1.SetError(tbxSender, null);
                }
            }
            else
            {
                //Check for allowed minimum length
                if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER"))))
                {
                    // As in the RichTextBox handler, an empty value is left to the REQ_OPT check.
                    if (iCareUtilities.RowToValInt(drwCurrentRow, ("LOWER")) > tbxSender.TextLength && !string.IsNullOrEmpty(((TextBox)sender).Text))
                    {
                        // Reached only for a non-empty value shorter than the LOWER count; UPPER
                        // is not tested for text types.
                        errorProvider1.SetError(tbxSender, "Answer must be at least " + iCareUtilities.RowToValStr(drwCurrentRow, ("LOWER")) + " characters in length.");
                        e.Cancel = true;
                        return;
                    }
                }
                errorProvider1.SetError(tbxSender, null);
            }
            // Builds the same char-28-separated "code=value" request as the RichTextBox handler.
            // An empty value found through the hidden-field path is listed by its code.
            if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drwCurrentRow, ("VALIDATION"))))
            {
                // The request string starts with the fixed text and VFILE_NUMBER, followed by the
                // pairs.
                string strDataValidParms = "BQI VFILE DATA VALIDATION^";
                strDataValidParms += iCareUtilities.RowToValStr(drwCurrentRow, ("VFILE_NUMBER")) + "^";
                string[] Params = iCareUtilities.RowToValStr(drwCurrentRow, ("VALIDATION")).Split(';');
                int intCnt = 0;
                string strMissingParams = string.Empty;
                foreach (String strParam in Params)
                {
                    // The char 28 separator goes before every pair except the first.
                    if (intCnt > 0) strDataValidParms += (char)28;
                    Control ctrl = GetControl(pnlRegDataFill, strParam);
                    string strCtrlValue;
                    if (ctrl != null)
                    {
                        strCtrlValue = GetControlValue(ctrl);
                    }
                    else
                    {
                        strCtrlValue = GetHiddenFieldValue(strParam);
                    }
                    // An empty value, from a control or a hidden field, is added to the missing
                    // list and keeps the request from being used.
                    if (string.IsNullOrEmpty(strCtrlValue))
                    {
                        if (intCnt == 0)
                        {
                            strMissingParams = @"Please enter values for the following fields: " + (ctrl != null ? iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "DISPLAY_COLUMN") : strParam);
                        }
                        else
                        {
                            strMissingParams = @strMissingParams + "," + (ctrl != null ? iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "DISPLAY_COLUMN") : strParam);
                        }
                    }
                    strDataValidParms += strParam + "=" + strCtrlValue;
                    intCnt += 1;
                }
                // Missing values fail the field with the collected list as the message.
                if (strMissingParams != string.Empty)
                {
                    errorProvider1.SetError(tbxSender, strMissingParams);
                    e.Cancel = true;
                    return;
                }
                else
                {
                    errorProvider1.SetError(tbxSender, null);
                    // The request is sent only when the row has VALID_INPUT.
                    if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drwCurrentRow, ("VALID_INPUT"))))
                    {
                        DataTable dtValid = this.DocManager.RPMSDataTable(strDataValidParms, "dtValidate");
                        // A reply without exactly one row shows an error but leaves e.Cancel
                        // false.
                        if (dtValid.Rows.Count != 1)
                        {
                            errorProvider1.SetError(tbxSender, "There was a problem validating the value in this field");
                            return;
                        }
                        errorProvider1.SetError(tbxSender, null);
                        DataRow drValid = dtValid.Rows[0];
                        string strResult = iCareUtilities.RowToValStr(drValid, ("RESULT"));
                        // RESULT "1" passes. Any other value shows MSG, or the tooltip, or the
                        // fixed text, and keeps focus.
                        if (strResult == "1")
                        {
                            errorProvider1.SetError(tbxSender, null);
                        }
                        else
                        {
                            if (iCareUtilities.RowToValStr(drValid, ("MSG")) != "")
                            {
                                errorProvider1.SetError(tbxSender, iCareUtilities.RowToValStr(drValid, ("MSG")));
                            }
                            else
                            {
                                errorProvider1.SetError(tbxSender, (this.ttpRegister.GetToolTip(tbxSender) == string.Empty ? "RPMS validation failed." : this.ttpRegister.GetToolTip(tbxSender)));
                            }
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the TextBox as edited for OnTextBox_Validated, which resets the flag.
        /// </summary>
        private void OnTextBox_TextChanged(object sender, EventArgs e)
        {
            ((TextBox)sender).Modified = true;
        }

        /// <summary>
        /// Reads a control's value as the text placed in the validation request. CODE_TYPE in the
        /// control's Tag row picks the cast: Text for X, N and W, SelectedValue for C, KeyValue or
        /// SelectedValue for T, and a formatted date for D. No value, or an unknown type, gives an
        /// empty string, which the caller counts as missing.
        /// </summary>
        private string GetControlValue(Control ctrl)
        {
            switch (iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "CODE_TYPE"))
            {
                //Standard Textbox
                case "X":
                case "N":
                    return ((TextBox)ctrl).Text;

                //Standard Richtext Editor Control
                case "W":
                    return ((RichTextBox)ctrl).Text;

                //Standard ComboBox Control
                case "C":
                    if (((ComboBox)ctrl).SelectedValue != null)
                    {
                        return ((ComboBox)ctrl).SelectedValue.ToString();
                    }
                    // A combo with nothing selected breaks out to the empty-string return after
                    // the switch.
                    break;

                //Custom Controls
                case "T":
                    //LABEL Lookup Control
                    if (ctrl.GetType() == typeof(LabelLookup))
                    {
                        // Type T may be a LabelLookup or a plain ComboBox, matched by exact type,
                        // so any other control of type T returns an empty string.
                        if (((LabelLookup)ctrl).KeyValue == null)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return ((LabelLookup)ctrl).KeyValue;
                        }
                    }
                    else if (ctrl.GetType() == typeof(ComboBox))
                    {
                        // For a ComboBox of type T, an empty string stands for no selection.
                        if (((ComboBox)ctrl).SelectedValue != null
                            && ((ComboBox)ctrl).SelectedValue.ToString() != null)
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

                //Standard Date Time Picker Control
                case "D":

                    // A null Value means no date was entered. A CODE containing "DATETIME" is
                    // formatted with the date-time display format, and any other code with the
                    // date-only format.
                    if (((UltraDateTimeEditor)ctrl).Value != null)
                    {
                        if (iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "CODE").Contains("DATETIME"))
                        {
                            return ((UltraDateTimeEditor)ctrl).DateTime.ToString(iCareUtilities.DateTimeDispFormat());
                        }
                        else
                        {
                            return ((UltraDateTimeEditor)ctrl).DateTime.ToString(iCareUtilities.DateDispFormat());
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }

                // Unknown CODE_TYPE values give an empty string.
                default:
                    return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Same flow as OnRichTextBox_Validated. An edited TextBox clears its CLEAR_FIELDS, fetches
        /// its triggers and applies them, and the Modified flag is reset first.
        /// </summary>
        private void OnTextBox_Validated(object sender, EventArgs e)
        {
            TextBox tbxSender = (TextBox)sender;
            if (tbxSender.Modified)
            {
                tbxSender.Modified = false;

                if (tbxSender.Tag != null && tbxSender.Tag.GetType() == typeof(DataRow))
                {
                    ClearFields(iCareUtilities.RowToValStr((DataRow)tbxSender.Tag, "CLEAR_FIELDS"));
                }

                //get triggers
                DataRow drwCurrentRow = null;
                if (tbxSender.Tag.GetType() == typeof(DataRow))
                {
                    drwCurrentRow = (DataRow)tbxSender.Tag;
                }

                if (drwCurrentRow == null)
                    return;

                DataTable dtTriggers = GetTriggerTable(drwCurrentRow);
                if (dtTriggers == null)
                    return;

                ProcessTriggers(dtTriggers);
            }
        }

        /// <summary>
        /// Applies trigger results, one row at a time, where SOURCE names a field code. For a
        /// visible control the work goes in this order: set the tooltip from HELP_TEXT, set the
        /// value or fill the list from PARMS, set the enabled state from ABLE_FLAG, then clear the
        /// fields in CLEAR_FIELDS. Each step runs only if its column exists and is non-empty. A
        /// SOURCE with no control is a hidden field, and only PARMS is used for it.
        /// </summary>
        private void ProcessTriggers(DataTable dtTrigResult)
        {
            //Extract Results in temp tble and update controls
            foreach (DataRow drResults in dtTrigResult.Rows)
            {
                //Find base Control
                if (GetControl(pnlRegDataFill, iCareUtilities.RowToValStr(drResults, "SOURCE")) != null)
                {
                    // The same control is looked up again by SOURCE and reused for every step of
                    // this row.
                    Control ctrcontrol = GetControl(pnlRegDataFill, iCareUtilities.RowToValStr(drResults, "SOURCE"));
                    if (drResults.Table.Columns.Contains("HELP_TEXT"))
                    {
                        if (iCareUtilities.RowToValStr(drResults, "HELP_TEXT") != string.Empty)
                        {
                            ttpRegister.SetToolTip(ctrcontrol,
                                              iCareUtilities.RowToValStr(drResults, "HELP_TEXT"));
                        }
                    }

                    // A PARMS value containing char 29 is a list of code/text pairs for a combo
                    // box. A value without char 29 is a single value for SetControlValue.
                    if (drResults.Table.Columns.Contains("PARMS"))
                    {
                        if (iCareUtilities.RowToValStr(drResults, "PARMS") != string.Empty)
                        {
                            //We got multiple results for a combobox
                            if (iCareUtilities.RowToValStr(drResults, "PARMS").Contains(Convert.ToChar(29).ToString()))
                            {
                                // Pairs are split on char 28, then code from text on char 29. For
                                // example "1", char 29, "Yes", char 28, "2", char 29, "No" adds
                                // two choices.
                                Control ctrlOutcome = GetControl(pnlRegDataFill, iCareUtilities.RowToValStr(drResults, "SOURCE"));
                                // A list for a control that is not a combo box is skipped; the
                                // rest of this row and the remaining rows are still processed.
                                if (ctrlOutcome.GetType() == typeof(ComboBox))
                                {
                                    // The existing items are cleared first, so the trigger
                                    // replaces the list instead of appending to it.
                                    ClearComboBoxItems((ComboBox)ctrlOutcome);

                                    // The combo's DataSource must be a DataView, whose underlying
                                    // table is used, or a DataTable. New choices are added as rows
                                    // of that table.
                                    DataTable dtbSource = null;
                                    Object oDataSource = ((ComboBox)ctrlOutcome).DataSource;
                                    if (oDataSource.GetType() == typeof(DataView))
                                    {
                                        dtbSource = ((DataView)oDataSource).Table;
                                    }
                                    else if (oDataSource.GetType() == typeof(DataTable))
                                    {
                                        dtbSource = (DataTable)oDataSource;
                                    }

                                    string[] Params = iCareUtilities.RowToValStr(drResults, "PARMS").Split((char)28);
                                    foreach (string strParam in Params)
                                    {
                                        string[] strValues = strParam.Split((char)29);
                                        // A piece without exactly one char 29 is skipped, and the
                                        // rest of the list is still added.
                                        if (strValues.Length != 2)
                                            continue;

                                        DataRow dr = dtbSource.NewRow();
                                        // The choice table uses one of two layouts. With a Column1
                                        // column the pair fills IEN and Column1, otherwise it
                                        // fills CHOICE_CODE and CHOICE_TEXT.
                                        if (dr.Table.Columns.Contains("Column1"))
                                        {
                                            dr["IEN"] = strValues[0];
                                            dr["Column1"] = strValues[1];
                                        }
                                        else
                                        {
                                            dr["CHOICE_CODE"] = strValues[0];
                                            dr["CHOICE_TEXT"] = strValues[1];
                                        }


                                        dtbSource.Rows.Add(dr);
                                        // The drop-down width is recomputed after each row is
                                        // added.
                                        setWidthForDropDown((ComboBox)ctrlOutcome);
                                    }
                                }
                            }
                            else
                            {
                                // The single value is written through SetControlValue, which picks
                                // the cast from the control's CODE_TYPE.
                                SetControlValue(GetControl(pnlRegDataFill, iCareUtilities.RowToValStr(drResults, "SOURCE")),
                                                iCareUtilities.RowToValStr(drResults, "PARMS"));
                            }
                        }
                    }
                    if (drResults.Table.Columns.Contains("ABLE_FLAG"))
                    {
                        if (iCareUtilities.RowToValStr(drResults, "ABLE_FLAG") != string.Empty)
                        {
                            // "Y" enables the control. Any other non-empty flag clears its value
                            // and disables it, so a disabled field keeps no earlier value.
                            if (iCareUtilities.RowToValStr(drResults, "ABLE_FLAG") == "Y")
                            {
                                ctrcontrol.Enabled = true;
                            }
                            else
                            {
                               ClearControlValue(ctrcontrol);
                                ctrcontrol.Enabled = false;
                            }
                        }
                    }
                    if (drResults.Table.Columns.Contains("CLEAR_FIELDS"))
                    {
                        if (iCareUtilities.RowToValStr(drResults, "CLEAR_FIELDS") != string.Empty)
                        {
                            // A trigger row's own CLEAR_FIELDS runs last, after its value and
                            // enabled state have been applied.
                            ClearFields(iCareUtilities.RowToValStr(drResults, "CLEAR_FIELDS"));
                        }
                    }
                }
                else
                {
                    // Hidden-field path: only PARMS is used, and HELP_TEXT, ABLE_FLAG and
                    // CLEAR_FIELDS are ignored.
                    if (drResults.Table.Columns.Contains("PARMS"))
                    {
                        if (iCareUtilities.RowToValStr(drResults, "PARMS") != string.Empty)
                        {
                            //We got multiple results for a hidden field which is not valid
                            if (iCareUtilities.RowToValStr(drResults, "PARMS").Contains(Convert.ToChar(28).ToString()))
                            {
                                // A char 28 means several values, which a hidden field cannot
                                // hold. The exception is not caught here, so it leaves the
                                // Validated handler.
                                throw new ArgumentException("Multiple return values are not suported for hidden field '" + iCareUtilities.RowToValStr(drResults, "SOURCE") + "'", "PARMS");
                            }
                            if (iCareUtilities.RowToValStr(drResults, "PARMS").Contains(Convert.ToChar(29).ToString()))
                            {
                                // For a code/text pair only the code part is stored: "5", char 29,
                                // "Five" stores "5". A value with more than one char 29 throws.
                                string[] strValue = iCareUtilities.RowToValStr(drResults, "PARMS").Split((char)29);
                                if (strValue.Length != 2)
                                    throw new ArgumentException("Invalid code value pair returned from trigger result for field:  '" + iCareUtilities.RowToValStr(drResults, "SOURCE") + "'", "PARMS");
                                // The SOURCE code is looked up in the "Register Params" table to
                                // find its INTERNAL_COLUMN, the hidden field's name. Only the
                                // first matching row is used, and with no match nothing is stored.
                                foreach (Object oParam in m_dsPatientView.Tables["Register Params"].Rows)
                                {
                                    DataRow drParam = (DataRow)oParam;
                                    if (iCareUtilities.RowToValStr(drParam, "CODE") == iCareUtilities.RowToValStr(drResults, "SOURCE"))
                                    {
                                        SetHiddenFieldValue(iCareUtilities.RowToValStr(drParam, "INTERNAL_COLUMN"), strValue[0]);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A plain value is stored whole, under the INTERNAL_COLUMN of the
                                // first "Register Params" row whose CODE matches SOURCE.
                                foreach (Object oParam in m_dsPatientView.Tables["Register Params"].Rows)
                                {
                                    DataRow drParam = (DataRow)oParam;
                                    if (iCareUtilities.RowToValStr(drParam, "CODE") == iCareUtilities.RowToValStr(drResults, "SOURCE"))
                                    {
                                        SetHiddenFieldValue(iCareUtilities.RowToValStr(drParam, "INTERNAL_COLUMN"), iCareUtilities.RowToValStr(drResults, "PARMS"));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }//foreach trigger
        }

        /// <summary>
        /// Writes a trigger value into a control, with the cast chosen by CODE_TYPE from the
        /// control's Tag row. X, N and W set Text. C and non-LabelLookup T controls set
        /// SelectedValue. D parses a date. A LabelLookup and any unknown type are left unchanged.
        /// </summary>
        private void SetControlValue(Control ctrl, string strValue)
        {
            switch (iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "CODE_TYPE"))
            {
                //Standard Textbox
                case "X":
                case "N":
                    ((TextBox)ctrl).Text = strValue;
                    break;

                //Standard Richtext Editor Control
                case "W":
                    ((RichTextBox)ctrl).Text = strValue;
                    break;

                //Standard ComboBox Control
                case "C":
                    ((ComboBox)ctrl).SelectedValue = strValue;
                    break;

                //Custom Controls
                case "T":
                    //LABEL Lookup Control
                    if (ctrl.GetType() == typeof(LabelLookup))
                    {
                    }
                    else
                    {
                        ((ComboBox)ctrl).SelectedValue = strValue;
                    }

                    break;

                //Standard Date Time Picker Control
                case "D":
                    // Double quotes are stripped before parsing. Text that still fails to parse
                    // leaves the editor's date as it was.
                    strValue = strValue.Replace("\"", "");
                    DateTime dtControlValue;
                    if (DateTime.TryParse(strValue, out dtControlValue))
                    {
                        ((UltraDateTimeEditor)ctrl).DateTime = dtControlValue;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the first control named strCode anywhere under ctrlParent, including nested
        /// containers, since the search covers all children. An empty code returns null without
        /// searching.
        /// </summary>
        private Control GetControl(Control ctrlParent, string strCode)
        {
            if (strCode.Length == 0)
                return null;

            Control[] arCtrls = ctrlParent.Controls.Find(strCode, true);
            // An upper bound of 0 or more means the search found at least one control.
            if (arCtrls.GetUpperBound(0) >= 0)
                return arCtrls[0];

            return null;
        }

        #endregion Internal/External Code
    }
}
