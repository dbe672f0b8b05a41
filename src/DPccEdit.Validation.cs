/*
 * Validates and reacts to edits in the form's generated input controls: text boxes, label lookups,
 * combo boxes and date editors. Each control carries a DataRow in its Tag, and that row's columns
 * (REQ_OPT, CODE_TYPE, LOWER, UPPER, DEC_PLACES, VALIDATION, VALID_INPUT, CLEAR_FIELDS) drive the
 * checks. Validating handlers report problems through errorProvider1 and cancel the event to hold
 * focus. Several of them build a '^' and FS delimited request from the values of listed fields and
 * send it to the server through DocManager.RPMSDataTable. Change handlers mark the form modified,
 * clear the fields named in CLEAR_FIELDS and run the triggers from GetTriggerTable through
 * ProcessTriggers. For text boxes, TextChanged raises the Modified flag and Validated consumes it,
 * so that follow-up work happens only after a changed value has passed validation.
 */
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    public partial class DPccEdit : Form
    {
        /// <summary>
        /// Checks run in a fixed order: required, the '^' and FS characters, numeric format, lower and
        /// upper bounds, decimal places or minimum length, then the server check of related fields.
        /// The first failure sets the error text and cancels, so focus stays in the box. Every
        /// passing step clears the error again, so a fixed value removes an earlier message.
        /// </summary>
        private void OnTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The Tag must hold the field's definition DataRow, because every later step reads its
            // columns; the cast throws for any other non-null object.
            TextBox sndr = (TextBox)sender;
            DataRow drMeta = (DataRow)sndr.Tag;

            // "R" in REQ_OPT marks a required field. An empty optional field falls through, and
            // each later check skips empty text.
            if (iCareUtilities.RowToValStr(drMeta, "REQ_OPT") == "R" && string.IsNullOrEmpty(sndr.Text))
            {
                errorProvider1.SetError(sndr, "A value is required in this field");
                e.Cancel = true;
                return;
            }
            else
                errorProvider1.SetError(sndr, null);

            // Field values are joined into a '^'-delimited validation query further down, and the
            // save joins them with the field separator (FS). Either inside a value would shift
            // those pieces, so both are rejected here.
            if (sndr.Text.Contains("^") || sndr.Text.Contains("\u001C"))
            {
                errorProvider1.SetError(sndr, "The '^' character and the field separator are not allowed in this field.");
                e.Cancel = true;
                return;
            }
            else
                errorProvider1.SetError(sndr, null);

            // CODE_TYPE "N" routes to the numeric checks, where LOWER and UPPER are value bounds.
            // Every other type takes the text branch below, where LOWER is a minimum character
            // count instead.
            if (iCareUtilities.RowToValStr(drMeta, "CODE_TYPE") == "N")
            {
                //integer operations
                if (!iCareUtilities.IsNumeric(sndr.Text) && !string.IsNullOrEmpty(sndr.Text))
                {
                    // Empty text is not reported here, since the required check above has already
                    // decided whether an empty value is allowed.
                    errorProvider1.SetError(sndr, "This field is expecting a numeric answer.");
                    e.Cancel = true;
                    return;
                }
                else
                    errorProvider1.SetError(sndr, null);

                //data type is a number - need to check upper and lower bounds
                if (!string.IsNullOrEmpty(sndr.Text) && iCareUtilities.RowToValStr(drMeta, "LOWER") != string.Empty)
                    if (double.Parse(sndr.Text) < double.Parse(iCareUtilities.RowToValStr(drMeta, "LOWER")))
                    {
                        // Worked case: with LOWER "1" and UPPER "10", the text "0.5" parses to
                        // 0.5, which is below 1, so the message reads "between 1 and 10.". Both
                        // sides are compared as doubles, not as strings.
                        errorProvider1.SetError(sndr, "This field is expecting a numeric answer between " + iCareUtilities.RowToValStr(drMeta, "LOWER") + " and " + iCareUtilities.RowToValStr(drMeta, "UPPER") + ".");
                        e.Cancel = true;
                        return;
                    }
                // This line is reached whenever the lower check passes or is skipped, so a message
                // left from an earlier failed attempt is removed.
                errorProvider1.SetError(sndr, null);

                // Worked case: with UPPER "10", the text "12" fails because 12 > 10, while "10.0"
                // passes because it equals 10 as a double.
                if (!string.IsNullOrEmpty(sndr.Text) && iCareUtilities.RowToValStr(drMeta, "UPPER") != string.Empty)
                    if (double.Parse(sndr.Text) > double.Parse(iCareUtilities.RowToValStr(drMeta, "UPPER")))
                    {
                        errorProvider1.SetError(sndr, "This field is expecting a numeric answer between " + iCareUtilities.RowToValStr(drMeta, "LOWER") + " and " + iCareUtilities.RowToValStr(drMeta, "UPPER") + ".");
                        e.Cancel = true;
                        return;
                    }
                errorProvider1.SetError(sndr, null);


                // DEC_PLACES has two forms. "=n" requires exactly n digits after the point, and a
                // bare "n" allows at most n. When n does not parse as an integer, no decimal check
                // happens at all.
                if (!string.IsNullOrEmpty(sndr.Text) && iCareUtilities.RowToValStr(drMeta, "DEC_PLACES") != string.Empty)
                {
                    string exactly = iCareUtilities.RowToValStr(drMeta, "DEC_PLACES");
                    if (exactly.Contains("="))
                    {
                        // For "=2", Split gives ["", "2"], so element 1 holds the count. Text
                        // after a second '=' would fall into element 2 and be ignored.
                        string[] exactSplit = exactly.Split('=');
                        int val;
                        if (int.TryParse(exactSplit[1], out val))
                        {
                            if (sndr.Text.Contains("."))
                            {
                                string[] parts = sndr.Text.Split('.');
                                // Exactly one '.' yields two parts. "1.2.3" yields three parts and
                                // is rejected below with the decimal-points message.
                                if (parts.Length == 2)
                                {
                                    errorProvider1.SetError(sndr, null);
                                    e.Cancel = false;
                                    // Exact rule traced with "=2": "3.50" passes with two digits,
                                    // "3.5" fails with a length of 1, and "3." fails with a length
                                    // of 0.
                                    if (parts[1].Length != val)
                                    {
                                        errorProvider1.SetError(sndr, "This field is expecting a value that has exactly " + val.ToString() + " decimal places.");
                                        e.Cancel = true;
                                        return;
                                    }
                                    else
                                        errorProvider1.SetError(sndr, null);
                                }
                                else
                                {
                                    errorProvider1.SetError(sndr, "Too many decmial points in the value.");
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            else
                                if (val != 0)
                                {
                                    // Without a point the value has zero decimals, so it passes
                                    // only when the exact count is 0. "=0" accepts "3", and "=2"
                                    // rejects it.
                                    errorProvider1.SetError(sndr, "This field is expecting a value that has exactly " + val.ToString() + " decimal places.");
                                    e.Cancel = true;
                                    return;
                                }
                                else
                                    errorProvider1.SetError(sndr, null);
                        }
                    }
                    else
                    {
                        int val;
                        // In the bare form the number is an upper limit, and a value without a
                        // point always satisfies it.
                        if (int.TryParse(exactly, out val))
                        {
                            if (sndr.Text.Contains("."))
                            {
                                string[] parts = sndr.Text.Split('.');
                                if (parts.Length == 2)
                                {
                                    errorProvider1.SetError(sndr, null);
                                    e.Cancel = false;
                                    // Maximum rule traced with DEC_PLACES "2": "3", "3.4" and
                                    // "3.45" are accepted, and "3.456" is rejected because 3 > 2.
                                    if (parts[1].Length <= val)
                                        errorProvider1.SetError(sndr, null);
                                    else
                                    {
                                        errorProvider1.SetError(sndr, "This field is expecting a value that has no more than " + val.ToString() + " decimal places.");
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                                else
                                {
                                    errorProvider1.SetError(sndr, "Too many decmial points in the value.");
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            else
                                errorProvider1.SetError(sndr, null);
                        }
                    }
                }
                else
                    errorProvider1.SetError(sndr, null);
            }
            else
            {
                //text box type edit
                //test lower parameter
                if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drMeta, "LOWER"))
                    && sndr.TextLength < iCareUtilities.RowToValInt(drMeta, "LOWER")
                    && !string.IsNullOrEmpty(((TextBox)sender).Text))
                {
                    // LOWER is a minimum length here, read as an integer through RowToValInt. With
                    // LOWER "3", "ab" fails because 2 < 3, while empty text is left to the
                    // required check.
                    errorProvider1.SetError(sndr, "Answer must be at least " + iCareUtilities.RowToValStr(drMeta, "LOWER") + " characters in length.");
                    e.Cancel = true;
                    return;
                }
                else
                    errorProvider1.SetError(sndr, null);
            }

            //test validation file
            if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drMeta, "VALIDATION")))
            {
                //build validation query
                string sQuery = "BQI VFILE DATA VALIDATION^";
                // The request starts with the fixed command name and the VFILE_NUMBER, each closed
                // by '^', and then holds one name=value pair per listed field. For VFILE_NUMBER
                // "5" and VALIDATION "FLD1;FLD2*" with values "a" and "", the text is "BQI VFILE
                // DATA VALIDATION^5^FLD1=a", then FS, then "FLD2=".
                sQuery += iCareUtilities.RowToValStr(drMeta, "VFILE_NUMBER") + "^";

                // VALIDATION lists field names separated by ';'. A '*' marks that field optional
                // and is stripped to get the control name.
                string[] disp = iCareUtilities.RowToValStr(drMeta, "VALIDATION").Split(';');
                int i = 0;
                string required = string.Empty;
                foreach (string disp1 in disp)
                {
                    string actualName = disp1.Replace("*", "");
                    bool optional = disp1.Contains("*");

                    // Char 28 is the field separator. It is written only between pairs, so none
                    // precedes the first pair or follows the last.
                    if (i > 0)
                        sQuery += Convert.ToChar(28);

                    // Fields shown on the panel are found by control name. A name with no control
                    // is read through GetHiddenFieldValue, so the request can carry values that
                    // are not on screen.
                    Control ctl = (Control)tblpPCCPanel.Controls[actualName];

                    string fieldValue;
                    if (ctl != null)
                    {
                        fieldValue = GetControlValue(ctl);

                    }
                    else
                    {
                        fieldValue = GetHiddenFieldValue(actualName);
                    }

                    // Each empty, non-optional field is added to one message, using its
                    // DISPLAY_COLUMN caption when a control exists and the raw name otherwise. The
                    // optional flag affects only this list: the field still goes into the request,
                    // with an empty value.
                    if (string.IsNullOrEmpty(fieldValue)
                        && !optional)
                    {
                        if (i == 0)
                            required = "Please enter values for the following fields: "
                                + (ctl != null ? iCareUtilities.RowToValStr((DataRow)ctl.Tag, "DISPLAY_COLUMN") : actualName);
                        else
                            required += "," + (ctl != null ? iCareUtilities.RowToValStr((DataRow)ctl.Tag, "DISPLAY_COLUMN") : actualName);
                    }

                    sQuery += actualName + "=" + fieldValue;
                    i++;
                }

                // Any missing required field stops here, before the server is contacted, and focus
                // is held in the box.
                if (required != string.Empty)
                {
                    errorProvider1.SetError(sndr, required);
                    e.Cancel = true;
                    return;
                }
                else
                {
                    errorProvider1.SetError(sndr, null);

                    // The server is asked only when VALID_INPUT is set. Without it the built
                    // request is not sent and the field passes.
                    if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drMeta, "VALID_INPUT")))
                    {
                        // RPMSDataTable returns the server's answer as a table named "dtValidate",
                        // whose single row supplies RESULT and MSG.
                        DataTable dtValidate = DocManager.RPMSDataTable(sQuery, "dtValidate");

                        // The answer counts only when it holds exactly one row. A RESULT of "1" in
                        // that row means the combined values passed.
                        if (dtValidate.Rows.Count == 1)
                        {
                            errorProvider1.SetError(sndr, null);
                            DataRow drRet = dtValidate.Rows[0];

                            //clear errors of related fields
                            foreach (DataRow drCtl in drMeta.Table.Rows)
                            {
                                // Related fields are the other rows of the same definition table
                                // that share this VALID_INPUT value, and their controls are found
                                // by CODE. Clearing them first means that a pass on any member of
                                // the group removes messages set on the others by an earlier
                                // failed check.
                                if (iCareUtilities.RowToValStr(drMeta, "VALID_INPUT") == (iCareUtilities.RowToValStr(drCtl, "VALID_INPUT"))
                                    && iCareUtilities.RowToValStr(drMeta, "CODE") != iCareUtilities.RowToValStr(drCtl, "CODE"))
                                    errorProvider1.SetError((Control)tblpPCCPanel.Controls[iCareUtilities.RowToValStr(drCtl, "CODE")], null);
                            }

                            string result = iCareUtilities.RowToValStr(drRet, "RESULT");
                            if (result == "1")
                            {
                                errorProvider1.SetError(sndr, null);
                                //Clear Errors of related fields
                                foreach (DataRow drCtl in drMeta.Table.Rows)
                                {
                                    if (iCareUtilities.RowToValStr(drMeta, "VALID_INPUT") == (iCareUtilities.RowToValStr(drCtl, "VALID_INPUT"))
                                        && iCareUtilities.RowToValStr(drMeta, "CODE") != iCareUtilities.RowToValStr(drCtl, "CODE"))
                                        errorProvider1.SetError((Control)tblpPCCPanel.Controls[iCareUtilities.RowToValStr(drCtl, "CODE")], null);
                                }
                            }
                            else
                            {
                                if (iCareUtilities.RowToValStr(drRet, "MSG") != "")
                                {
                                    // A failure message from the server goes on this field and is
                                    // copied onto every related field, since the check covered
                                    // their combined values.
                                    errorProvider1.SetError(sndr, iCareUtilities.RowToValStr(drRet, "MSG"));
                                    //Set errors of related fields
                                    foreach (DataRow drCtl in drMeta.Table.Rows)
                                    {
                                        if (iCareUtilities.RowToValStr(drMeta, "VALID_INPUT") == (iCareUtilities.RowToValStr(drCtl, "VALID_INPUT"))
                                            && iCareUtilities.RowToValStr(drMeta, "CODE") != iCareUtilities.RowToValStr(drCtl, "CODE"))
                                            errorProvider1.SetError((Control)tblpPCCPanel.Controls[iCareUtilities.RowToValStr(drCtl, "CODE")], iCareUtilities.RowToValStr(drRet, "MSG"));
                                    }
                                }
                                else
                                {
                                    // Without a server message, the sender's tooltip becomes the
                                    // error text. When the tooltip is empty, "RPMS validation
                                    // failed." is used instead.
                                    errorProvider1.SetError(sndr, ttPCC.GetToolTip(sndr) == string.Empty ? "RPMS validation failed." : ttPCC.GetToolTip(sndr));
                                    //Set errors of related fields
                                    foreach (DataRow drCtl in drMeta.Table.Rows)
                                    {
                                        if (iCareUtilities.RowToValStr(drMeta, "VALID_INPUT") == (iCareUtilities.RowToValStr(drCtl, "VALID_INPUT"))
                                            && iCareUtilities.RowToValStr(drMeta, "CODE") != iCareUtilities.RowToValStr(drCtl, "CODE"))
                                            errorProvider1.SetError((Control)tblpPCCPanel.Controls[iCareUtilities.RowToValStr(drCtl, "CODE")], ttPCC.GetToolTip(sndr) == string.Empty ? "RPMS validation failed." : ttPCC.GetToolTip(sndr));
                                    }
                                }
                                // Every RESULT other than "1", including an empty one, cancels the
                                // event so focus stays in this box.
                                e.Cancel = true;
                            }
                        }
                        else
                            errorProvider1.SetError(sndr, "There was a problem validating the value in this field");
                    }
                }
            }
        }

        /// <summary>
        /// TextChanged fires on every change, including text assigned in code. It records the
        /// change in the box's Modified flag for the Validated handler below.
        /// </summary>
        private void OnTextBox_TextChanged(object sender, EventArgs e)
        {
            ((TextBox)sender).Modified = true;
            MarkCurrentModified();
        }

        /// <summary>
        /// Validated runs only after Validating has finished without cancelling, so clearing and
        /// triggers act on a value that passed the checks above.
        /// </summary>
        private void OnTextBox_Validated(object sender, EventArgs e)
        {
            TextBox sndr = (TextBox)sender;
            // Each change is handled once: the flag is reset before the follow-up work, so leaving
            // an unchanged box again does nothing.
            if (sndr.Modified)
            {
                sndr.Modified = false;
                MarkCurrentModified();

                // CLEAR_FIELDS names other fields that ClearFields empties when this one changes.
                // This runs before the triggers are processed.
                if (sndr.Tag != null)
                    if (sndr.Tag.GetType() == typeof(DataRow))
                        ClearFields(iCareUtilities.RowToValStr((DataRow)sndr.Tag, "CLEAR_FIELDS"));


                // drMeta stays null unless the Tag is a DataRow, and in that case the handler
                // stops before any trigger work.
                DataRow drMeta = null;
                if (sndr.Tag.GetType() == typeof(DataRow))
                {
                    drMeta = (DataRow)sndr.Tag;
                }

                if (drMeta == null) return;

                // GetTriggerTable yields the triggers tied to this field. A null result ends the
                // handler without calling ProcessTriggers.
                DataTable dtTrigger = GetTriggerTable(drMeta);

                if (dtTrigger == null) return;

                ProcessTriggers(dtTrigger);
            }
        }

        /// <summary>
        /// For label lookups, "required" means a non-empty KeyValue; the displayed text is not
        /// checked. The server request is built as in the text box handler, but only this control's
        /// error is set, and related fields are left alone.
        /// </summary>
        private void OnLabelLookup_Validating(object sender, CancelEventArgs e)
        {
            LabelLookup sndr = (LabelLookup)sender;
            DataRow drMeta = (DataRow)sndr.Tag;

            if (iCareUtilities.RowToValStr(drMeta, "REQ_OPT") == "R" && (sndr.KeyValue == null || string.IsNullOrEmpty(sndr.KeyValue)))
            {
                errorProvider1.SetError(sndr, "A value is required in this field");
                e.Cancel = true;
                return;
            }
            else
            {
                errorProvider1.SetError(sndr, null);

                //test validation file
                if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drMeta, "VALIDATION")))
                {
                    //build validation query
                    string sQuery = "BQI VFILE DATA VALIDATION^";
                    // The request has the same layout as in the text box handler: the command and
                    // VFILE_NUMBER closed by '^', then FS-separated name=value pairs.
                    sQuery += iCareUtilities.RowToValStr(drMeta, "VFILE_NUMBER") + "^";

                    string[] disp = iCareUtilities.RowToValStr(drMeta, "VALIDATION").Split(';');
                    int i = 0;
                    string required = string.Empty;
                    foreach (string disp1 in disp)
                    {
                        string actualName = disp1.Replace("*", "");
                        bool optional = disp1.Contains("*");

                        if (i > 0)
                            sQuery += Convert.ToChar(28);

                        Control ctl = (Control)tblpPCCPanel.Controls[actualName];

                        string fieldValue;
                        if (ctl != null)
                        {
                            fieldValue = GetControlValue(ctl);
                        }
                        else
                        {
                            fieldValue = GetHiddenFieldValue(actualName);
                        }

                        if (string.IsNullOrEmpty(fieldValue)
                            && !optional)
                        {
                            if (i == 0)
                                required = "Please enter values for the following fields: "
                                    + (ctl != null ? iCareUtilities.RowToValStr((DataRow)ctl.Tag, "DISPLAY_COLUMN") : actualName);
                            else
                                required += "," + (ctl != null ? iCareUtilities.RowToValStr((DataRow)ctl.Tag, "DISPLAY_COLUMN") : actualName);
                        }

                        sQuery += actualName + "=" + fieldValue;
                        i++;
                    }

                    if (required != string.Empty)
                    {
                        errorProvider1.SetError(sndr, required);
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        errorProvider1.SetError(sndr, null);

                        if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drMeta, "VALID_INPUT")))
                        {
                            DataTable dtValidate = DocManager.RPMSDataTable(sQuery, "dtValidate");

                            if (dtValidate.Rows.Count == 1)
                            {
                                errorProvider1.SetError(sndr, null);
                                DataRow drRet = dtValidate.Rows[0];
                                string result = iCareUtilities.RowToValStr(drRet, "RESULT");
                                if (result == "1")
                                {
                                    errorProvider1.SetError(sndr, null);
                                }
                                else
                                {
                                    if (iCareUtilities.RowToValStr(drRet, "MSG") != "")
                                    {
                                        errorProvider1.SetError(sndr, iCareUtilities.RowToValStr(drRet, "MSG"));
                                    }
                                    else
                                    {
                                        errorProvider1.SetError(sndr, ttPCC.GetToolTip(sndr) == string.Empty ? "RPMS validation failed." : ttPCC.GetToolTip(sndr));
                                    }
                                    // A failing RESULT cancels whether the message came from the
                                    // server, the tooltip or the default text.
                                    e.Cancel = true;
                                }
                            }
                            else
                            {
                                // When the answer holds no rows or several rows, this handler
                                // reports a problem and cancels, so focus stays in the lookup.
                                errorProvider1.SetError(sndr, "There was a problem validating the value in this field");
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs each time the lookup reports an edited value. There is no Modified gate here, so
        /// clearing, marking and triggers happen on every edit event.
        /// </summary>
        private void OnLabelLookup_Value_Edited(object sender, LabelLookupValueEditedEventArgs e)
        {
            LabelLookup sndr = (LabelLookup)sender;

            // Two lookups get fixed extra handling by control name. "APCDLOC" passes the two named
            // fields to EnableRelatedFields, and "BQIDFN" loads the patient for the chosen key.
            if (sndr.Name == "APCDLOC")
            {
                EnableRelatedFields(sndr, new string[] { "APCDOLOC", "APCDTOPR" });
            }

            if (sndr.Name == "BQIDFN")
            {
                Patient.Load(sndr.KeyValue);
            }

            //clear values of  other fields
            if (sndr.Tag != null)
                if (sndr.Tag.GetType() == typeof(DataRow))
                    ClearFields(iCareUtilities.RowToValStr((DataRow)sndr.Tag, "CLEAR_FIELDS"));

            // The form is marked modified after CLEAR_FIELDS has been applied and before the
            // triggers run.
            MarkCurrentModified();

            DataRow drMeta = null;
            if (sndr.Tag.GetType() == typeof(DataRow))
            {
                drMeta = (DataRow)sndr.Tag;
            }

            if (drMeta == null) return;

            // The trigger flow is the same as in the text box Validated handler: it stops when
            // there is no definition row or no trigger table.
            DataTable dtTrigger = GetTriggerTable(drMeta);

            if (dtTrigger == null) return;

            ProcessTriggers(dtTrigger);
        }

        /// <summary>
        /// A combo box counts as empty when SelectedValue is null or converts to an empty string.
        /// Its server check follows the text box pattern, built with a StringBuilder, and also
        /// updates the related fields that share VALID_INPUT.
        /// </summary>
        private void OnComboBox_Validating(object sender, CancelEventArgs e)
        {
            ComboBox sndr = (ComboBox)sender;
            DataRow drMeta = (DataRow)sndr.Tag;

            if (iCareUtilities.RowToValStr(drMeta, "REQ_OPT") == "R" && (sndr.SelectedValue == null || string.IsNullOrEmpty(sndr.SelectedValue.ToString())))
            {
                errorProvider1.SetError(sndr, "A value is required in this field");
                e.Cancel = true;
                return;
            }
            else
            {
                errorProvider1.SetError(sndr, null);

                //test validation file
                if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drMeta, "VALIDATION")))
                {
                    //build validation query
                    StringBuilder sQuery = new StringBuilder("BQI VFILE DATA VALIDATION^");
                    // VFILE_NUMBER is appended with its closing '^', and the name=value pairs
                    // follow in the order VALIDATION lists them.
                    sQuery.Append(iCareUtilities.RowToValStr(drMeta, "VFILE_NUMBER") + "^");

                    string[] disp = iCareUtilities.RowToValStr(drMeta, "VALIDATION").Split(';');
                    int i = 0;
                    string required = string.Empty;
                    foreach (string disp1 in disp)
                    {
                        string actualName = disp1.Replace("*", "");
                        bool optional = disp1.Contains("*");

                        if (i > 0)
                            sQuery.Append(Convert.ToChar(28));

                        Control ctl = (Control)tblpPCCPanel.Controls[actualName];

                        string fieldValue;
                        if (ctl != null)
                        {
                            fieldValue = GetControlValue(ctl);

                        }
                        else
                        {
                            fieldValue = GetHiddenFieldValue(actualName);
                        }
                        if (string.IsNullOrEmpty(fieldValue)
                            && !optional)
                        {
                            if (i == 0)
                                required = "Please enter values for the following fields: "
                                    + (ctl != null ? iCareUtilities.RowToValStr((DataRow)ctl.Tag, "DISPLAY_COLUMN") : actualName);
                            else
                                required += "," + (ctl != null ? iCareUtilities.RowToValStr((DataRow)ctl.Tag, "DISPLAY_COLUMN") : actualName);
                        }

                        sQuery.Append(actualName + "=" + fieldValue);
                        i++;
                    }

                    if (required != string.Empty)
                    {
                        errorProvider1.SetError(sndr, required);
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        errorProvider1.SetError(sndr, null);

                        if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drMeta, "VALID_INPUT")))
                        {
                            DataTable dtValidate = DocManager.RPMSDataTable(sQuery.ToString(), "dtValidate");

                            if (dtValidate.Rows.Count == 1)
                            {
                                errorProvider1.SetError(sndr, null);
                                //Clear Errors of related fields
                                foreach (DataRow drCtl in drMeta.Table.Rows)
                                {

                                    // Related-field errors are cleared as soon as a one-row answer
                                    // arrives, before RESULT is read, so only a failing result
                                    // puts them back.
                                    if (iCareUtilities.RowToValStr(drMeta, "VALID_INPUT") == (iCareUtilities.RowToValStr(drCtl, "VALID_INPUT"))
                                            && iCareUtilities.RowToValStr(drMeta, "CODE") != iCareUtilities.RowToValStr(drCtl, "CODE"))
                                        errorProvider1.SetError((Control)tblpPCCPanel.Controls[iCareUtilities.RowToValStr(drCtl, "CODE")], null);
                                }

                                DataRow drRet = dtValidate.Rows[0];
                                string result = iCareUtilities.RowToValStr(drRet, "RESULT");
                                if (result == "1")
                                {
                                    errorProvider1.SetError(sndr, null);
                                    foreach (DataRow drCtl in drMeta.Table.Rows)
                                    {

                                        if (iCareUtilities.RowToValStr(drMeta, "VALID_INPUT") == (iCareUtilities.RowToValStr(drCtl, "VALID_INPUT"))
                                            && iCareUtilities.RowToValStr(drMeta, "CODE") != iCareUtilities.RowToValStr(drCtl, "CODE"))
                                            errorProvider1.SetError((Control)tblpPCCPanel.Controls[iCareUtilities.RowToValStr(drCtl, "CODE")], null);
                                    }
                                }
                                else
                                {
                                    if (iCareUtilities.RowToValStr(drRet, "MSG") != "")
                                    {
                                        errorProvider1.SetError(sndr, iCareUtilities.RowToValStr(drRet, "MSG"));
                                        foreach (DataRow drCtl in drMeta.Table.Rows)
                                        {

                                            if (iCareUtilities.RowToValStr(drMeta, "VALID_INPUT") == (iCareUtilities.RowToValStr(drCtl, "VALID_INPUT"))
                                                && iCareUtilities.RowToValStr(drMeta, "CODE") != iCareUtilities.RowToValStr(drCtl, "CODE"))
                                                errorProvider1.SetError((Control)tblpPCCPanel.Controls[iCareUtilities.RowToValStr(drCtl, "CODE")], iCareUtilities.RowToValStr(drRet, "MSG"));
                                        }
                                    }
                                    else
                                    {
                                        errorProvider1.SetError(sndr, ttPCC.GetToolTip(sndr) == string.Empty ? "RPMS validation failed." : ttPCC.GetToolTip(sndr));
                                        foreach (DataRow drCtl in drMeta.Table.Rows)
                                        {

                                            if (iCareUtilities.RowToValStr(drMeta, "VALID_INPUT") == (iCareUtilities.RowToValStr(drCtl, "VALID_INPUT"))
                                                && iCareUtilities.RowToValStr(drMeta, "CODE") != iCareUtilities.RowToValStr(drCtl, "CODE"))
                                                errorProvider1.SetError((Control)tblpPCCPanel.Controls[iCareUtilities.RowToValStr(drCtl, "CODE")], ttPCC.GetToolTip(sndr) == string.Empty ? "RPMS validation failed." : ttPCC.GetToolTip(sndr));
                                        }
                                    }
                                    // Any RESULT other than "1" cancels, after the sender and its
                                    // related fields have received the same message.
                                    e.Cancel = true;
                                }
                            }
                            else
                            {
                                // An answer without exactly one row is reported on this combo only
                                // and cancels the event.
                                errorProvider1.SetError(sndr, "There was a problem validating the value in this field");
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Handles two cases by combo name. The type selector cboPCCType may reset the whole form.
        /// Every other combo updates a help tooltip and then runs the same clearing and trigger
        /// flow as the other controls.
        /// </summary>
        private void OnComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers the handler's work. The finally block restores the
                // default cursor on every exit, including each early return.
                Cursor.Current = Cursors.WaitCursor;

                string comboName;
                ComboBox sndr = (ComboBox)sender;

                comboName = sndr.Name;
                if (comboName == "cboPCCType")
                {
                    //this is not perfect - comboBox is weird in that it has both a oldvalue and oldselected index
                    //and both check out only during the combobox.SelectedIndexChange event. 
                    string menuType = iCareUtilities.RowToValStr(m_dsPCCEdit.Tables["Event Params"].Rows[0], "VFILE_NAME");
                    // The current type is the VFILE_NAME in the first "Event Params" row.
                    // Selecting it again, or being set back to it by the reverts below, raises
                    // this event once more and ends here without further work.
                    if (sndr.Text == menuType)
                        return;

                    // A switch is considered only when bsPCC holds rows. With none, the selection
                    // changes and nothing else happens.
                    if (bsPCC.Count > 0)
                    {
                        // EndEdit pushes any pending edit into the binding source first, so the
                        // uncommitted and unsaved checks that follow can see it.
                        bsPCC.EndEdit();
                        if (UncommittedDataExists() != false)
                        {
                            // Pending data blocks the switch: the selection is put back on the
                            // current type, found by exact text match.
                            sndr.SelectedIndex = sndr.FindStringExact(menuType);
                            return;
                        }

                        if (UnSavedDataExists() != false)
                        {
                            // Unsaved data blocks the switch in the same way, so the form is reset
                            // only when both checks find nothing outstanding.
                            sndr.SelectedIndex = sndr.FindStringExact(menuType);
                            return;
                        }

                        DataRowView drMenuType = (DataRowView)sndr.SelectedItem;
                        // The new type comes from Column1 of the selected row. ResetForm runs only
                        // when the grid has a data source.
                        string selectedMenu = drMenuType["Column1"].ToString();
                        if (ugdPCC.DataSource != null)
                            ResetForm(selectedMenu);
                        return;
                    }
                }
                else
                {
                    // For all other combos the selected item is a DataRowView. A null item,
                    // meaning nothing is selected, ends the handler early, before clearing or
                    // triggers.
                    DataRowView drChoice = (DataRowView)sndr.SelectedItem;

                    if (drChoice == null) return;
                    DataTable table = drChoice.Row.Table; // get the datasource

                    //need to set the tooltip text to the select choice

                    string choice_code = string.Empty,
                        choice_help = string.Empty,
                        help_name = string.Empty;

                    //look for the proper columns in this combobox's datasource - BQI PROVIDER, BQI LIST
                    //data source of comboboxes do not have the choice columns
                    if (table.Columns.Contains("CHOICE_CODE"))
                    {
                        // Only data sources with a CHOICE_CODE column carry help. The help text
                        // comes from CHOICE_HELP, and the name of the field to annotate comes from
                        // HELP_ASSOC.
                        choice_code = drChoice["CHOICE_CODE"].ToString();
                        choice_help = drChoice["CHOICE_HELP"].ToString();
                        help_name = drChoice["HELP_ASSOC"].ToString();
                    }

                    if (help_name != string.Empty)
                    {
                        // The choice's help becomes the tooltip of the field named in HELP_ASSOC.
                        // Controls without a Tag are skipped, and the search stops at the first
                        // match. That tooltip is also the fallback error text that the validating
                        // handlers use when the server sends no message.
                        foreach (Control ctrl in tblpPCCPanel.Controls)
                        {
                            if (ctrl.Tag != null)
                            {
                                if (ctrl.Name == help_name)
                                {
                                    ttPCC.SetToolTip(ctrl, choice_help);
                                    break;
                                }
                            }
                        }
                    }

                    //clear values of other fields
                    if (sndr.Tag != null)
                        if (sndr.Tag.GetType() == typeof(DataRow))
                            ClearFields(iCareUtilities.RowToValStr((DataRow)sndr.Tag, "CLEAR_FIELDS"));

                    MarkCurrentModified();

                    // As in the other change handlers, triggers run only when the Tag holds a
                    // definition row and GetTriggerTable returns a table.
                    DataRow drMeta = null;
                    if (sndr.Tag.GetType() == typeof(DataRow))
                    {
                        drMeta = (DataRow)sndr.Tag;
                    }

                    if (drMeta == null) return;

                    DataTable dtTrigger = GetTriggerTable(drMeta);

                    if (dtTrigger == null) return;

                    ProcessTriggers(dtTrigger);
                }

            }

            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A date editor counts as empty only when its Value is null. Its server check mirrors the
        /// label lookup's, so only this control's error is set and related fields are left
        /// untouched.
        /// </summary>
        private void OnDateTimeEditor_Validating(object sender, CancelEventArgs e)
        {
            Infragistics.Win.UltraWinEditors.UltraDateTimeEditor sndr = (Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)sender;
            DataRow drMeta = (DataRow)sndr.Tag;

            if (iCareUtilities.RowToValStr(drMeta, "REQ_OPT") == "R" && sndr.Value == null)
            {
                errorProvider1.SetError(sndr, "A value is required in this field");
                e.Cancel = true;
                return;
            }
            else
            {
                errorProvider1.SetError(sndr, null);

                //test validation file
                if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drMeta, "VALIDATION")))
                {
                    //build validation query
                    string sQuery = "BQI VFILE DATA VALIDATION^";
                    // The request has the same layout as for the other controls, and the editor's
                    // own value enters it only if its name appears in VALIDATION.
                    sQuery += iCareUtilities.RowToValStr(drMeta, "VFILE_NUMBER") + "^";

                    string[] disp = iCareUtilities.RowToValStr(drMeta, "VALIDATION").Split(';');
                    int i = 0;
                    string required = string.Empty;
                    foreach (string disp1 in disp)
                    {
                        string actualName = disp1.Replace("*", "");
                        bool optional = disp1.Contains("*");

                        if (i > 0)
                            sQuery += Convert.ToChar(28);

                        Control ctl = (Control)tblpPCCPanel.Controls[actualName];

                        string fieldValue;
                        if (ctl != null)
                        {
                            fieldValue = GetControlValue(ctl);
                        }
                        else
                        {
                            fieldValue = GetHiddenFieldValue(actualName);
                        }

                        if (string.IsNullOrEmpty(fieldValue)
                            && !optional)
                        {
                            if (i == 0)
                                required = "Please enter values for the following fields: "
                                    + (ctl != null ? iCareUtilities.RowToValStr((DataRow)ctl.Tag, "DISPLAY_COLUMN") : actualName);
                            else
                                required += "," + (ctl != null ? iCareUtilities.RowToValStr((DataRow)ctl.Tag, "DISPLAY_COLUMN") : actualName);
                        }

                        // Each pair is appended as name=value after the separator, so an empty
                        // value still sends its name followed by '='.
                        sQuery += actualName + "=" + fieldValue;
                        i++;
                    }

                    if (required != string.Empty)
                    {
                        errorProvider1.SetError(sndr, required);
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        errorProvider1.SetError(sndr, null);

                        if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drMeta, "VALID_INPUT")))
                        {
                            DataTable dtValidate = DocManager.RPMSDataTable(sQuery, "dtValidate");

                            if (dtValidate.Rows.Count == 1)
                            {
                                errorProvider1.SetError(sndr, null);
                                DataRow drRet = dtValidate.Rows[0];
                                string result = iCareUtilities.RowToValStr(drRet, "RESULT");
                                if (result == "1")
                                {
                                    errorProvider1.SetError(sndr, null);
                                }
                                else
                                {
                                    if (iCareUtilities.RowToValStr(drRet, "MSG") != "")
                                    {
                                        errorProvider1.SetError(sndr, iCareUtilities.RowToValStr(drRet, "MSG"));
                                    }
                                    else
                                    {
                                        errorProvider1.SetError(sndr, ttPCC.GetToolTip(sndr) == string.Empty ? "RPMS validation failed." : ttPCC.GetToolTip(sndr));
                                    }
                                    // A failing RESULT cancels so focus stays in the editor until
                                    // the combined values pass or are changed.
                                    e.Cancel = true;
                                }
                            }
                            else
                                errorProvider1.SetError(sndr, "There was a problem validating the value in this field");
                        }
                    }
                }
            }
        }

    }
}
