/*
 * Validates the panel definition tab and separately decides whether a flag column should appear.
 * ValidateDefinition2 first requires a search method. It then reruns the fields' own Leave
 * handlers so their checks set or clear messages on errDPanelDef, and reads those messages back
 * through HasDefError. RequireSelection sets or clears a combo box's message directly. A missing
 * Q-Man search or EHR list stops validation at once, while field errors are gathered so that
 * several can be flagged together.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    public partial class DPanelDef : Form
    {
        /// <summary>
        /// Same test as the panel view: the flag column is shown when any of the user's flag
        /// preferences has parameters.
        /// </summary>
        private bool ShowFlagIndicator()
        {
            bool bShow = false;
            // The preferences are fetched on every call. With no rows the loop never runs and the
            // result stays false.
            DataTable dt = iCareDocumentManager.Current.RPMSDataTable("BQI GET FLAG PREFS", "tmp_UserFlagPrefs");
            foreach (DataRow dr in dt.Rows)
            {
                // A row counts only when RowToValStr gives a non-empty PARMS value, and the first
                // such row ends the search.
                if (iCareUtilities.RowToValStr(dr, "PARMS") != "")
                {
                    bShow = true;
                    break;
                }
            }
            return bShow;
        }

        /// <summary>
        /// Checks the definition tab before it is saved or left. True: valid. False: fields are
        /// flagged on errDPanelDef (for ad hoc and filter definitions the user has already been
        /// told here). Null: the problem has already been reported by a message.
        /// </summary>
        private bool? ValidateDefinition2()
        {
            // Eight methods are accepted. If none is checked the user is told, and no field is
            // examined.
            if (!(radManual2.Checked || radAdHoc2.Checked || radMyPatients2.Checked || radQMan2.Checked || radRegister2.Checked
                || radSchedAppts2.Checked || radPatsAssignedTo2.Checked || radEHRPersonalList.Checked))
            {
                MessageBox.Show(this, "Please select how the patients of this panel are to be found.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }

            bool bValid = true;
            // Calling the Leave handlers directly reuses their checks. The name's message is not
            // cleared first, so it stands unless its handler replaces it, whereas the
            // description's is cleared before its handler runs.
            txtPanelName2_Leave(txtPanelName2, EventArgs.Empty);
            errDPanelDef.SetError(txtPanelDesc2, string.Empty);
            txtPanelDesc2_Leave(txtPanelDesc2, EventArgs.Empty);
            // bValid is only set to false, never returned early, so every faulty field in this
            // block gets its own message.
            if (HasDefError(txtPanelName2) || HasDefError(txtPanelDesc2)) bValid = false;

            if (radPatsAssignedTo2.Checked)
            {
                errDPanelDef.SetError(cboPatsAssignedProv2, string.Empty);
                cboPatsAssignedProv2_Leave(cboPatsAssignedProv2, EventArgs.Empty);
                // If the provider combo is flagged, the assignment-type checks below are skipped
                // entirely.
                if (HasDefError(cboPatsAssignedProv2))
                {
                    bValid = false;
                }
                else
                {
                    if (!(chkDPCP2.Checked || chkCaseManager2.Checked || chkPrimary2.Checked || chkBoth2.Checked))
                    {
                        errDPanelDef.SetError(lblSelectTypeMsg2, "Please select at least one type of assignment.");
                        bValid = false;
                    }
                    if (chkPrimary2.Checked)
                    {
                        // The compound assignment always evaluates its right side, so both combos
                        // are checked and flagged even when the first one already failed.
                        bValid &= RequireSelection(cboPrimNumOfVisits2, "Please select the number of visits.");
                        bValid &= RequireSelection(cboPrimTimeframe2, "Please select a timeframe.");
                    }
                    if (chkBoth2.Checked)
                    {
                        bValid &= RequireSelection(cboBothNumOfVisits2, "Please select the number of visits.");
                        bValid &= RequireSelection(cboBothTimeframe2, "Please select a timeframe.");
                    }
                    // The provider-type message is cleared whenever this check passes, including
                    // when Case Manager is unchecked.
                    if (chkCaseManager2.Checked && lstSpecProvTypes.Items.Count == 0)
                    {
                        errDPanelDef.SetError(lstSpecProvTypes, "Please select at least one provider type.");
                        bValid = false;
                    }
                    else
                    {
                        errDPanelDef.SetError(lstSpecProvTypes, string.Empty);
                    }
                }
            }

            // These two cases return null while any field messages set above remain visible on the
            // form.
            if (radQMan2.Checked && ucboQMan.SelectedRow == null)
            {
                MessageBox.Show(this, "Please select a Q-Man search.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            if (radEHRPersonalList.Checked && lstEHRPersonalLists.Items.Count == 0)
            {
                MessageBox.Show(this, "Please select at least one EHR Personal List.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }

            bool bFilterError = false;
            // Filters are checked for ad hoc panels, and for other methods only when filters are
            // enabled and the panel is not manual. For example, manual with chkFilters2 checked
            // skips this block.
            if (radAdHoc2.Checked || (chkFilters2.Checked && !radManual2.Checked))
            {
                bool bPatientError = false;
                bool bVisitError = false;
                try
                {
                    errDPanelDef.SetError(txtAgeFrom2, string.Empty);
                    txtAgeFrom2_Leave(txtAgeFrom2, EventArgs.Empty);
                    if (txtAgeTo2.Visible) txtAgeTo2_Leave(txtAgeTo2, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    // Only parse failures are turned into a field message, and other exceptions
                    // propagate. The message goes on txtAgeFrom2 even if txtAgeTo2's handler
                    // threw.
                    if (!(ex is FormatException || ex is OverflowException)) throw;
                    errDPanelDef.SetError(txtAgeFrom2, "Please enter a valid age value.");
                }
                bPatientError = HasDefError(txtAgeFrom2) || (txtAgeTo2.Visible && HasDefError(txtAgeTo2));

                // Visit-count checks run only while that field is enabled; otherwise bVisitError
                // stays false.
                if (txtNumVisits2.Enabled)
                {
                    try
                    {
                        errDPanelDef.SetError(txtNumVisits2, string.Empty);
                        txtNumVisits2_Leave(txtNumVisits2, EventArgs.Empty);
                        if (txtNumVisitsTo.Visible) txtNumVisitsTo_Leave(txtNumVisitsTo, EventArgs.Empty);
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is FormatException || ex is OverflowException)) throw;
                        errDPanelDef.SetError(txtNumVisits2, "Please enter a valid # of visits value.");
                    }
                    bVisitError = HasDefError(txtNumVisits2) || (txtNumVisitsTo.Visible && HasDefError(txtNumVisitsTo));
                }

                // Expanding the filter groups makes the flagged fields visible to the user.
                if (bPatientError) uegbPatientFilters.Expanded = true;
                if (bVisitError) uegbVisitFilters.Expanded = true;
                bFilterError = bPatientError || bVisitError;
            }

            if (bValid && !bFilterError) return true;
            // The summary message is shown only for ad hoc or filter-enabled definitions. For
            // other methods the error icons alone report the problem.
            if (radAdHoc2.Checked || chkFilters2.Checked)
            {
                MessageBox.Show(this, "Complete or correct the required information in the highlighted field(s)" +
                    (bFilterError ? ", including the Filters" : "") +
                    ".\nMove your cursor to the Error Icon to see the specific problem.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return false;
        }

        private bool HasDefError(Control ctl)
        {
            // Any non-empty message on the provider counts as an error, whichever code set it.
            return !string.IsNullOrEmpty(errDPanelDef.GetError(ctl));
        }

        private bool RequireSelection(ComboBox cbo, string strMsg)
        {
            // SelectedIndex of -1 means nothing is selected. A valid selection also clears an
            // earlier message.
            if (cbo.SelectedIndex == -1)
            {
                errDPanelDef.SetError(cbo, strMsg);
                return false;
            }
            errDPanelDef.SetError(cbo, string.Empty);
            return true;
        }
    }
}
