/*
 * Copies the dialog's current control state into the shared Panel object so it describes the panel
 * the user has set up. UpdateDefinition2 is the entry point. It resets Panel's filters and
 * parameters, then chooses a source type and name from the source radio buttons and sets the
 * auto-populate flag. After that it calls UpdateParams2, which reads the source-specific controls,
 * and UpdateFilters2, which reads the filter controls. Each piece is stored as a named entry whose
 * value list holds text in the forms the code builds. BuildFilterList reads many of the same
 * controls to produce a readable summary of the active filters, and ConfirmAutoRepopulate asks the
 * user a Yes/No/Cancel question.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
    public partial class DPanelDef : Form
    {
        /// <summary>
        /// Panel's filters and parameters are cleared before anything else, so a source or filter
        /// that is no longer chosen does not survive. The radio checks run one after another with
        /// no else. If more than one were checked, the last match would win. If none is checked,
        /// SourceType and SourceName keep their previous values. SourceName must be set before the
        /// calls at the end, because UpdateParams2 switches on it.
        /// </summary>
        private void UpdateDefinition2()
        {
            // Local copy of the selected row's QMAN_IEN. It stays empty unless the QMan branch
            // finds a selected row.
            string SourceName = "";
            Panel.PanelName = txtPanelName2.Text;
            Panel.PanelDesc = txtPanelDesc2.Text;
            Panel.Filters.Clear();
            Panel.Parameters.Clear();
            if (radManual2.Checked == true)
            {
                Panel.SourceType = "M";
                Panel.SourceName = "";
            }
            if (radAdHoc2.Checked == true)
            {
                Panel.SourceType = "P";
                Panel.SourceName = "AD HOC SEARCH";
            }
            if (radMyPatients2.Checked == true)
            {
                Panel.SourceType = "Y";
                Panel.SourceName = "";
            }
            if (radQMan2.Checked == true)
            {
                Panel.SourceType = "Q";
                // With no selected row, SourceType becomes "Q" but SourceName keeps whatever it
                // held before.
                if (this.ucboQMan.SelectedRow != null)
                {
                    UltraGridRow uRow = this.ucboQMan.SelectedRow;
                    SourceName = iCareUtilities.UGCToStr(uRow, "QMAN_IEN");
                    Panel.SourceName = SourceName;
                }
            }
            if (radRegister2.Checked == true)
            {
                Panel.SourceType = "P";
                Panel.SourceName = "RPMS REGISTER PATIENTS";
            }
            if (radSchedAppts2.Checked == true)
            {
                Panel.SourceType = "P";
                // If neither the clinic nor the stop-code option is checked, SourceName is left
                // unchanged. UpdateParams2 then matches neither appointment case.
                if (radByClinic2.Checked == true)
                {
                    Panel.SourceName = "SCHEDULED APPTS BY CLINIC";
                }
                if (radByStopCode2.Checked == true)
                {
                    Panel.SourceName = "SCHEDULED APPTS BY STOP CODE";
                }
            }
            if (radPatsAssignedTo2.Checked == true)
            {
                Panel.SourceType = "P";
                Panel.SourceName = "PATIENTS ASSIGNED TO";
            }
            if (this.radEHRPersonalList.Checked == true)
            {
                Panel.SourceType = "P";
                Panel.SourceName = "EHR PERSONAL LIST";
            }
            // Three flag values: "N" when auto refresh is on and nightly is chosen, "A" when auto
            // refresh is on with the other option, and "@" when auto refresh is off.
            if (chkAutoRefresh.Checked == true)
            {
                if (radRefreshNightly.Checked == true) Panel.AutoPopulateFlag = "N";
                else Panel.AutoPopulateFlag = "A";
            }
            else Panel.AutoPopulateFlag = "@";
            // Parameters are built only for "P" sources other than the ad hoc search. For example,
            // "RPMS REGISTER PATIENTS" goes through UpdateParams2, while "AD HOC SEARCH", "M", "Y"
            // and "Q" add no parameters.
            if (Panel.SourceType == "P")
            {
                if (Panel.SourceName != "AD HOC SEARCH") UpdateParams2();
            }
            // Filters are skipped for manual panels, and for any other source when the filter
            // checkbox is unchecked. In both cases Panel.Filters stays empty from the clear above.
            if (Panel.SourceType != "M")
            {
                if (chkFilters2.Checked == true) UpdateFilters2();
            }
        }
        /// <summary>
        /// Returns the button the user pressed (Yes, No or Cancel) in a message box owned by this
        /// form. strDesc must not be null, because its Length is read.
        /// </summary>
        private DialogResult ConfirmAutoRepopulate(string strDesc)
        {
            string strMsg = "It is recommended that this panel be set to Auto Repopulate.  Do you agree?";
            // An empty description puts a fixed Timeframe-filter sentence before the question. Any
            // other description goes in front, followed by two spaces.
            if (strDesc.Length == 0) strMsg = "This panel definition includes a Timeframe filter.  " + strMsg;
            else strMsg = strDesc + "  " + strMsg;
            return MessageBox.Show(this, strMsg, "RPMS iCare", MessageBoxButtons.YesNoCancel);
        }
        /// <summary>
        /// Fills Panel.Parameters for the source named in Panel.SourceName. Each entry is added to
        /// the collection first and then looked up by its name to append values. A name that
        /// matches no case leaves the parameters as they were. Every case clears the collection
        /// again, so the method gives the same result whether or not the caller cleared it.
        /// </summary>
        private void UpdateParams2()
        {
            DataRowView dr; 
            PnlParam prm;
            int i;
            switch (Panel.SourceName)
            {
                case "RPMS REGISTER PATIENTS":
                    Panel.Parameters.Clear();
                    // Combo boxes here are tested twice: -1 means nothing is selected, and index 0
                    // is also skipped. Only entries from index 1 onward produce a parameter.
                    if (cboRegister2.SelectedIndex != -1)
                    {
                        if (cboRegister2.SelectedIndex > 0)
                        {
                            prm = new PnlParam("REG", typeof(System.String));
                            Panel.Parameters.Add(prm);
                            Panel.Parameters["REG"].ParamValues.Add(cboRegister2.SelectedValue.ToString());
                        }
                    }
                    if (cboSubRegister2.SelectedIndex != -1)
                    {
                        if (cboSubRegister2.SelectedIndex > 0)
                        {
                            prm = new PnlParam("SUBREG", typeof(System.String));
                            Panel.Parameters.Add(prm);
                            // The sub-register is taken from the SUBREG_NAME column of the
                            // selected row, not from SelectedValue. A fixed "-" is always stored
                            // under SUBREGDL alongside it.
                            dr = (DataRowView)cboSubRegister2.SelectedItem;
                            Panel.Parameters["SUBREG"].ParamValues.Add(dr["SUBREG_NAME"].ToString());
                            prm = new PnlParam("SUBREGDL", typeof(System.String));
                            Panel.Parameters.Add(prm);
                            Panel.Parameters["SUBREGDL"].ParamValues.Add("-");
                        }
                    }
                    // Every item in the status list becomes a STAT value through its IEN column,
                    // whether or not it is highlighted. An empty list adds no STAT entry at all.
                    if (lstRegisterStatus2.Items.Count > 0)
                    {
                        prm = new PnlParam("STAT", typeof(System.String));
                        Panel.Parameters.Add(prm);
                        for (i = 0; i < lstRegisterStatus2.Items.Count; i++)
                        {
                            dr = (DataRowView)lstRegisterStatus2.Items[i];
                            Panel.Parameters["STAT"].ParamValues.Add(dr["IEN"].ToString());
                        }
                    }
                    break;
                case "SCHEDULED APPTS BY CLINIC":
                    Panel.Parameters.Clear();
                    // When date range is chosen, FROM and THRU are added independently, each only
                    // if its date control holds a value, and each formatted with FormatDTforRPC.
                    // Otherwise a timeframe entry from index 1 up is stored as RANGE, using its
                    // display text.
                    if (radApptRangeByDate.Checked == true)
                    {
                        if (udtApptDtFrom2.Value != null)
                        {
                            prm = new PnlParam("FROM", typeof(System.DateTime));
                            Panel.Parameters.Add(prm);
                            Panel.Parameters["FROM"].ParamValues.Add(iCareUtilities.FormatDTforRPC((DateTime)udtApptDtFrom2.Value));
                        }
                        if (udtApptDtTo2.Value != null)
                        {
                            prm = new PnlParam("THRU", typeof(System.DateTime));
                            Panel.Parameters.Add(prm);
                            Panel.Parameters["THRU"].ParamValues.Add(iCareUtilities.FormatDTforRPC((DateTime)udtApptDtTo2.Value));
                        }
                    }
                    else
                    {
                        if (cboApptTmframe.SelectedIndex != -1)
                        {
                            if (cboApptTmframe.SelectedIndex > 0)
                            {
                                prm = new PnlParam("RANGE", typeof(System.String));
                                Panel.Parameters.Add(prm);
                                Panel.Parameters["RANGE"].ParamValues.Add(cboApptTmframe.SelectedItem.ToString());
                            }
                        }
                    }
                    // For the by-clinic source, the entries in the shared appointment list are
                    // sent under HLOC. The stop-code case sends the same list under CLIN.
                    if (lstSchedApptsParams2.Items.Count > 0)
                    {
                        prm = new PnlParam("HLOC", typeof(System.String));
                        Panel.Parameters.Add(prm);
                        for (i = 0; i < lstSchedApptsParams2.Items.Count; i++)
                        {
                            dr = (DataRowView)lstSchedApptsParams2.Items[i];
                            Panel.Parameters["HLOC"].ParamValues.Add(dr["IEN"].ToString());
                        }
                    }
                    // Appointment statuses are sent as APTYPE, one IEN per list item. An empty
                    // list omits the entry.
                    if (lstSchedApptStatuses.Items.Count > 0)
                    {
                        prm = new PnlParam("APTYPE", typeof(System.String));
                        Panel.Parameters.Add(prm);
                        for (i = 0; i < lstSchedApptStatuses.Items.Count; i++)
                        {
                            dr = (DataRowView)lstSchedApptStatuses.Items[i];
                            Panel.Parameters["APTYPE"].ParamValues.Add(dr["IEN"].ToString());
                        }
                    }
                    break;
                // Builds the same date, range and status parameters as the clinic case. The only
                // difference is the key used for the location list.
                case "SCHEDULED APPTS BY STOP CODE":
                    Panel.Parameters.Clear();
                    if (radApptRangeByDate.Checked == true)
                    {
                        if (udtApptDtFrom2.Value != null)
                        {
                            prm = new PnlParam("FROM", typeof(System.DateTime));
                            Panel.Parameters.Add(prm);
                            Panel.Parameters["FROM"].ParamValues.Add(iCareUtilities.FormatDTforRPC((DateTime)udtApptDtFrom2.Value));
                        }
                        if (udtApptDtTo2.Value != null)
                        {
                            prm = new PnlParam("THRU", typeof(System.DateTime));
                            Panel.Parameters.Add(prm);
                            Panel.Parameters["THRU"].ParamValues.Add(iCareUtilities.FormatDTforRPC((DateTime)udtApptDtTo2.Value));
                        }
                    }
                    else
                    {
                        if (cboApptTmframe.SelectedIndex != -1)
                        {
                            if (cboApptTmframe.SelectedIndex > 0)
                            {
                                prm = new PnlParam("RANGE", typeof(System.String));
                                Panel.Parameters.Add(prm);
                                Panel.Parameters["RANGE"].ParamValues.Add(cboApptTmframe.SelectedItem.ToString());
                            }
                        }
                    }
                    if (lstSchedApptsParams2.Items.Count > 0)
                    {
                        prm = new PnlParam("CLIN", typeof(System.String));
                        Panel.Parameters.Add(prm);
                        for (i = 0; i < lstSchedApptsParams2.Items.Count; i++)
                        {
                            dr = (DataRowView)lstSchedApptsParams2.Items[i];
                            Panel.Parameters["CLIN"].ParamValues.Add(dr["IEN"].ToString());
                        }
                    }
                    if (lstSchedApptStatuses.Items.Count > 0)
                    {
                        prm = new PnlParam("APTYPE", typeof(System.String));
                        Panel.Parameters.Add(prm);
                        for (i = 0; i < lstSchedApptStatuses.Items.Count; i++)
                        {
                            dr = (DataRowView)lstSchedApptStatuses.Items[i];
                            Panel.Parameters["APTYPE"].ParamValues.Add(dr["IEN"].ToString());
                        }
                    }
                    break;
                // Builds parameters for the patients-assigned source: an optional provider, the
                // assignment types, and extra settings for some of those types.
                case "PATIENTS ASSIGNED TO":
                    Panel.Parameters.Clear();
                    if (cboPatsAssignedProv2.SelectedIndex != -1)
                    {
                        if (cboPatsAssignedProv2.SelectedIndex > 0)
                        {
                            prm = new PnlParam("PROV", typeof(System.String));
                            Panel.Parameters.Add(prm);
                            Panel.Parameters["PROV"].ParamValues.Add(cboPatsAssignedProv2.SelectedValue.ToString());
                        }
                    }
                    // TYPE is always added, even when no type checkbox is checked, in which case
                    // its value list is empty. Each checked box adds one code, in a fixed order.
                    prm = new PnlParam("TYPE", typeof(System.String));
                    Panel.Parameters.Add(prm);
                    if (chkDPCP2.Checked == true) Panel.Parameters["TYPE"].ParamValues.Add("DPCP");
                    if (chkCaseManager2.Checked == true) Panel.Parameters["TYPE"].ParamValues.Add("SPEC");
                    if (chkPrimary2.Checked == true) Panel.Parameters["TYPE"].ParamValues.Add("PRIM");
                    if (chkBoth2.Checked == true) Panel.Parameters["TYPE"].ParamValues.Add("PRSC");
                    // Primary assignment also sends its visit count and timeframe. Both come from
                    // SelectedValue of their combo boxes and are read without a selection check.
                    if (chkPrimary2.Checked == true)
                    {
                        prm = new PnlParam("PVISITS", typeof(System.String));
                        Panel.Parameters.Add(prm);
                        Panel.Parameters["PVISITS"].ParamValues.Add(cboPrimNumOfVisits2.SelectedValue.ToString());
                        prm = new PnlParam("PTMFRAME", typeof(System.String));
                        Panel.Parameters.Add(prm);
                        Panel.Parameters["PTMFRAME"].ParamValues.Add(cboPrimTimeframe2.SelectedValue.ToString());
                    }
                    // The combined option sends its visit count and timeframe under separate keys,
                    // PSVISITS and PSTMFRAM.
                    if (chkBoth2.Checked == true)
                    {
                        prm = new PnlParam("PSVISITS", typeof(System.String));
                        Panel.Parameters.Add(prm);
                        Panel.Parameters["PSVISITS"].ParamValues.Add(cboBothNumOfVisits2.SelectedValue.ToString());
                        prm = new PnlParam("PSTMFRAM", typeof(System.String));
                        Panel.Parameters.Add(prm);
                        Panel.Parameters["PSTMFRAM"].ParamValues.Add(cboBothTimeframe2.SelectedValue.ToString());
                    }
                    // Specialty provider types are sent only when case manager is checked and the
                    // list has items.
                    if (chkCaseManager2.Checked == true)
                    {
                        if (lstSpecProvTypes.Items.Count > 0)
                        {
                            prm = new PnlParam("SPEC", typeof(System.String));
                            Panel.Parameters.Add(prm);
                            for (i = 0; i < lstSpecProvTypes.Items.Count; i++)
                            {
                                dr = (DataRowView)lstSpecProvTypes.Items[i];
                                Panel.Parameters["SPEC"].ParamValues.Add(dr["IEN"].ToString());
                            }
                        }
                    }
                    break;
                // Each listed personal list is sent by IEN under EHRPLIEN. An empty list adds
                // nothing.
                case "EHR PERSONAL LIST":
                    Panel.Parameters.Clear();
                    if (lstEHRPersonalLists.Items.Count > 0)
                    {
                        prm = new PnlParam("EHRPLIEN", typeof(System.String));
                        Panel.Parameters.Add(prm);
                        for (i = 0; i < lstEHRPersonalLists.Items.Count; i++)
                        {
                            dr = (DataRowView)lstEHRPersonalLists.Items[i];
                            Panel.Parameters["EHRPLIEN"].ParamValues.Add(dr["IEN"].ToString());
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Rebuilds Panel.Filters from the filter controls. A filter entry is created only when its
        /// control holds a meaningful choice, so a filter the user did not set is absent rather
        /// than empty. The filter names are separate from the parameter names, so FROM, THRU,
        /// RANGE, PROV and CLIN can appear in both collections without clashing.
        /// </summary>
        private void UpdateFilters2()
        {
            Panel.Filters.Clear();
            PnlFilter fl;
            string flvalue;
            if (cboGender2.SelectedIndex != -1 && cboGender2.SelectedIndex != 0)
            {
                fl = new PnlFilter("SEX", typeof(System.String));
                Panel.Filters.Add(fl);
                // Only the first character of the selected item's text is stored. For example, an
                // item reading "Female" is stored as "F".
                flvalue = cboGender2.SelectedItem.ToString().Substring(0, 1);
                Panel.Filters["SEX"].FilterValues.Add(flvalue);
            }
            if (cboAgeQual2.SelectedIndex != -1 && cboAgeQual2.SelectedIndex != 0)
            {
                fl = new PnlFilter("AGE", typeof(System.String));
                Panel.Filters.Add(fl);
                // Each choice is stored as a comparison prefix, then the age text, then the
                // selected unit item. For example, "greater than" with age text "18" gives ">18"
                // followed by the unit item's text. The inclusive choices use two-character
                // prefixes starting with an apostrophe. The two range choices add two values, one
                // for each bound.
                switch (cboAgeQual2.SelectedItem.ToString())
                {
                    case "less than":
                        Panel.Filters["AGE"].FilterValues.Add("<" + txtAgeFrom2.Text + cboAgeFromType2.SelectedItem);
                        break;
                    case "less than or equal to":
                        Panel.Filters["AGE"].FilterValues.Add("'>" + txtAgeFrom2.Text + cboAgeFromType2.SelectedItem);
                        break;
                    case "equal to":
                        Panel.Filters["AGE"].FilterValues.Add("=" + txtAgeFrom2.Text + cboAgeFromType2.SelectedItem);
                        break;
                    case "greater than or equal to":
                        Panel.Filters["AGE"].FilterValues.Add("'<" + txtAgeFrom2.Text + cboAgeFromType2.SelectedItem);
                        break;
                    case "greater than":
                        Panel.Filters["AGE"].FilterValues.Add(">" + txtAgeFrom2.Text + cboAgeFromType2.SelectedItem);
                        break;
                    case "in range (inclusive)":
                        Panel.Filters["AGE"].FilterValues.Add("'<" + txtAgeFrom2.Text + cboAgeFromType2.SelectedItem);
                        Panel.Filters["AGE"].FilterValues.Add("'>" + txtAgeTo2.Text + cboAgeFromType2.SelectedItem);
                        break;
                    case "out of range (exclusive)":
                        Panel.Filters["AGE"].FilterValues.Add("<" + txtAgeFrom2.Text + cboAgeFromType2.SelectedItem);
                        Panel.Filters["AGE"].FilterValues.Add(">" + txtAgeTo2.Text + cboAgeFromType2.SelectedItem);
                        break;
                    // An unrecognized qualifier leaves an AGE entry with no values, because the
                    // entry was already added.
                    default:
                        break;
                }
            }
            // The living/deceased category is read only while its group box is enabled. It stores
            // "L", "D" or "B" under DEC, depending on which option is checked.
            if (ugbCategory.Enabled == true)
            {
                if (radLiving.Checked == true)
                {
                    fl = new PnlFilter("DEC", typeof(System.String));
                    Panel.Filters.Add(fl);
                    Panel.Filters["DEC"].FilterValues.Add("L");
                }
                else if (radDeceased.Checked == true)
                {
                    fl = new PnlFilter("DEC", typeof(System.String));
                    Panel.Filters.Add(fl);
                    Panel.Filters["DEC"].FilterValues.Add("D");
                }
                if (radBothLivingAndDeceased.Checked == true)
                {
                    fl = new PnlFilter("DEC", typeof(System.String));
                    Panel.Filters.Add(fl);
                    Panel.Filters["DEC"].FilterValues.Add("B");
                }
            }
            // The deceased date range needs both the group box and the first date control to be
            // enabled. Each bound is added only if its control holds a value. The thru date's own
            // Enabled state is not checked.
            if (ugbCategory.Enabled == true)
            {
                if (udtDeceasedAsOf.Enabled == true)
                {
                    if (udtDeceasedAsOf.Value != null)
                    {
                        fl = new PnlFilter("DECFDT", typeof(System.DateTime));
                        Panel.Filters.Add(fl);
                        Panel.Filters["DECFDT"].FilterValues.Add(iCareUtilities.FormatDTforRPC((DateTime)udtDeceasedAsOf.Value));
                    }
                    if (udtDeceasedAsOfThru.Value != null)
                    {
                        fl = new PnlFilter("DECTDT", typeof(System.DateTime));
                        Panel.Filters.Add(fl);
                        Panel.Filters["DECTDT"].FilterValues.Add(iCareUtilities.FormatDTforRPC((DateTime)udtDeceasedAsOfThru.Value));
                    }
                }
            }
            DataRowView dr;
            string strOp;
            // Communities come either from the selection list or from a taxonomy. Only one of the
            // two paths runs, depending on the selection radio button.
            if (radCommBySelection.Checked == true)
            {
                if (lstCommunities2.Items.Count > 0)
                {
                    fl = new PnlFilter("COMM", typeof(System.String));
                    Panel.Filters.Add(fl);
                    foreach (object li in this.lstCommunities2.Items)
                    {
                        dr = (DataRowView)li;
                        Panel.Filters["COMM"].FilterValues.Add(dr["IEN"].ToString());
                    }
                }
                // The community type is stored as "A" when the selected row's DESC is exactly
                // "All", and as "O" for any other description.
                if (cboCommunityType.SelectedIndex != -1)
                {
                    fl = new PnlFilter("COMMTYP", typeof(System.String));
                    Panel.Filters.Add(fl);
                    dr = (DataRowView)cboCommunityType.SelectedItem;
                    strOp = dr["DESC"].ToString();
                    Panel.Filters["COMMTYP"].FilterValues.Add(dr["DESC"].ToString() == "All" ? "A" : "O");
                }
            }
            else
            {
                // The taxonomy path stores the IEN of the selected row under COMMTX, for entries
                // from index 1 up.
                if (cboCommTax2.SelectedIndex != -1 && cboCommTax2.SelectedIndex != 0)
                {
                    dr = (DataRowView)cboCommTax2.SelectedItem;
                    fl = new PnlFilter("COMMTX", typeof(System.String));
                    Panel.Filters.Add(fl);
                    flvalue = dr["IEN"].ToString();
                    Panel.Filters["COMMTX"].FilterValues.Add(flvalue);
                }
            }
            if (cboVisitProvider2.SelectedIndex != -1 && cboVisitProvider2.SelectedIndex != 0)
            {
                dr = (DataRowView)cboVisitProvider2.SelectedItem;
                fl = new PnlFilter("PROV", typeof(System.String));
                Panel.Filters.Add(fl);
                flvalue = dr["IEN"].ToString();
                Panel.Filters["PROV"].FilterValues.Add(flvalue);
            }
            // Visit dates and visit timeframe are alternatives, chosen by the by-date radio
            // button. They follow the same pattern as the appointment dates in UpdateParams2, but
            // are written to Filters.
            if (radVisitByDate.Checked == true)
            {
                if (udtVisitDtFrom2.Value != null)
                {
                    fl = new PnlFilter("FROM", typeof(System.DateTime));
                    Panel.Filters.Add(fl);
                    Panel.Filters["FROM"].FilterValues.Add(iCareUtilities.FormatDTforRPC((DateTime)udtVisitDtFrom2.Value));
                }
                if (udtVisitDtTo2.Value != null)
                {
                    fl = new PnlFilter("THRU", typeof(System.DateTime));
                    Panel.Filters.Add(fl);
                    Panel.Filters["THRU"].FilterValues.Add(iCareUtilities.FormatDTforRPC((DateTime)udtVisitDtTo2.Value));
                }
            }
            else
            {
                if (cboVisitTmframe.SelectedIndex != -1 && cboVisitTmframe.SelectedIndex != 0)
                {
                    fl = new PnlFilter("RANGE", typeof(System.String));
                    Panel.Filters.Add(fl);
                    flvalue = cboVisitTmframe.SelectedItem.ToString();
                    Panel.Filters["RANGE"].FilterValues.Add(flvalue);
                }
            }
            // Number-of-visits uses the same prefix encoding as AGE but adds no unit. For example,
            // "in range (inclusive)" with 2 and 5 adds two values: "'<2" and "'>5".
            if (cboNumVisitsQual.Enabled == true)
            {
                if (cboNumVisitsQual.SelectedIndex != -1 && cboNumVisitsQual.SelectedIndex != 0)
                {
                    fl = new PnlFilter("NUMVIS", typeof(System.String));
                    Panel.Filters.Add(fl);
                    switch (cboNumVisitsQual.SelectedItem.ToString())
                    {
                        case "less than":
                            Panel.Filters["NUMVIS"].FilterValues.Add("<" + txtNumVisits2.Text);
                            break;
                        case "less than or equal to":
                            Panel.Filters["NUMVIS"].FilterValues.Add("'>" + txtNumVisits2.Text);
                            break;
                        case "equal to":
                            Panel.Filters["NUMVIS"].FilterValues.Add("=" + txtNumVisits2.Text);
                            break;
                        case "greater than or equal to":
                            Panel.Filters["NUMVIS"].FilterValues.Add("'<" + txtNumVisits2.Text);
                            break;
                        case "greater than":
                            Panel.Filters["NUMVIS"].FilterValues.Add(">" + txtNumVisits2.Text);
                            break;
                        case "in range (inclusive)":
                            Panel.Filters["NUMVIS"].FilterValues.Add("'<" + txtNumVisits2.Text);
                            Panel.Filters["NUMVIS"].FilterValues.Add("'>" + txtNumVisitsTo.Text);
                            break;
                        case "out of range (exclusive)":
                            Panel.Filters["NUMVIS"].FilterValues.Add("<" + txtNumVisits2.Text);
                            Panel.Filters["NUMVIS"].FilterValues.Add(">" + txtNumVisitsTo.Text);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Each diagnostic tag row adds one DXCAT value. The value starts with the row's IEN.
            // The key of every Boolean cell set to True is collected, and the keys are joined with
            // the character whose code is 24. If any were found, they are appended after the
            // character whose code is 25 and the text "DXSTAT=".
            if (ugdDxTags.Rows.Count > 0)
            {
                fl = new PnlFilter("DXCAT", typeof(System.String));
                Panel.Filters.Add(fl);
                foreach (UltraGridRow uRow in ugdDxTags.Rows)
                {
                    string strCat = iCareUtilities.UGCToStr(uRow, "IEN");
                    string dxStats = string.Empty;
                    foreach (UltraGridCell uc in uRow.Cells)
                    {
                        // Only Boolean-valued cells are treated as status flags. Other columns,
                        // such as the IEN itself, are ignored.
                        if (uc.Value.GetType() == typeof(System.Boolean))
                        {
                            string strIEN = uc.Column.Key.ToString();
                            if (uc.Value.ToString() == "True")
                            {
                                if (dxStats.Length > 0) dxStats = dxStats + Convert.ToChar(24);
                                dxStats = dxStats + strIEN;
                            }
                        }
                    }
                    // Example: a row with IEN "12" and True cells in columns "3" and "7" gives
                    // "12", then char 25, then "DXSTAT=3", then char 24, then "7". A row with no
                    // True cells is stored as its IEN alone.
                    if (dxStats.Length > 0) strCat = (string)strCat + Convert.ToChar(25) + "DXSTAT=" + dxStats;
                    Panel.Filters["DXCAT"].FilterValues.Add(strCat);
                }
            }

            // DXOP is set to "&" only when the operator checkbox is both enabled and checked.
            // Otherwise the entry is left out.
            if (chkDxCatOperator.Enabled == true)
            {
                if (chkDxCatOperator.Checked == true)
                {
                    fl = new PnlFilter("DXOP", typeof(System.String));
                    Panel.Filters.Add(fl);
                    Panel.Filters["DXOP"].FilterValues.Add("&");
                }
            }

            // Each chosen panel is identified by OWNER and PANEL_NAME, joined by the character
            // whose code is 26.
            if (lstPanels2.Items.Count > 0)
            {
                fl = new PnlFilter("PLIDEN", typeof(System.String));
                Panel.Filters.Add(fl);
                foreach (object li in this.lstPanels2.Items)
                {
                    dr = (DataRowView)li;
                    Panel.Filters["PLIDEN"].FilterValues.Add(dr["OWNER"].ToString() + Convert.ToChar(26).ToString() + dr["PANEL_NAME"].ToString());
                }
            }

            // Beneficiaries and clinic codes are each sent as the IEN of every listed item. An
            // empty list leaves its entry out.
            if (lstBeneficiaries.Items.Count > 0)
            {
                fl = new PnlFilter("BEN", typeof(System.String));
                Panel.Filters.Add(fl);
                foreach (object li in this.lstBeneficiaries.Items)
                {
                    dr = (DataRowView)li;
                    Panel.Filters["BEN"].FilterValues.Add(dr["IEN"].ToString());
                }
            }
            if (lstClinicCodes.Items.Count > 0)
            {
                fl = new PnlFilter("CLIN", typeof(System.String));
                Panel.Filters.Add(fl);
                foreach (object li in this.lstClinicCodes.Items)
                {
                    dr = (DataRowView)li;
                    Panel.Filters["CLIN"].FilterValues.Add(dr["IEN"].ToString());
                }
            }
        }
        /// <summary>
        /// Returns a readable list of active filters for the given group. It reads the controls
        /// directly rather than Panel.Filters, so it reflects the form even before UpdateFilters2
        /// runs. Items are joined with ", ", and fl counts the items added so a separator goes only
        /// before the second and later items. An unknown group name returns an empty string.
        /// </summary>
        private string BuildFilterList(string strFilterType)
        {
            string strList = string.Empty;
            int fl = 0;
            string wrk;
            switch (strFilterType)
            {
                // "All" calls this method once for each of the three groups, wraps each non-"None"
                // result as "Group (items)", and joins them with ", ". For example, an age filter
                // plus two clinic codes gives "Patient (Category, Age), Visit (Clinics)". It
                // returns "None" only if no group contributed anything.
                case "All":
                    wrk = BuildFilterList("Patient");
                    if (wrk != "None")
                    {
                        strList += "Patient (" + wrk + ")";
                    }
                    wrk = BuildFilterList("Visit");
                    if (wrk != "None")
                    {
                        if (strList.Length > 0) strList = strList + ", ";
                        strList += "Visit (" + wrk + ")";
                    }
                    wrk = BuildFilterList("Other");
                    if (wrk != "None")
                    {
                        if (strList.Length > 0) strList = strList + ", ";
                        strList += "Other (" + wrk + ")";
                    }
                    if (strList.Length == 0) strList = "None";
                    break;
                case "Patient":
                    // Because fl starts at 1 and the text starts as "Category", the Patient group
                    // always lists Category, and its later fl == 0 test never turns it into
                    // "None".
                    fl = 1;
                    strList = "Category";
                    if (cboAgeQual2.SelectedIndex != 0 && cboAgeQual2.SelectedIndex != -1)
                    {
                        fl++;
                        if (fl > 1) strList = strList + ", ";
                        strList = strList + "Age";
                    }
                    if (cboGender2.SelectedIndex != 0 && cboGender2.SelectedIndex != -1)
                    {
                        fl++;
                        if (fl > 1) strList = strList + ", ";
                        strList = strList + "Sex";
                    }
                    // The community item depends on the taxonomy radio button. A taxonomy entry
                    // from index 1 up gives "Community Taxonomy". Otherwise the selection list
                    // gives "Community" or "Communities" by count.
                    if (radCommByTax.Checked == true)
                    {
                        if (cboCommTax2.SelectedIndex != 0 && cboCommTax2.SelectedIndex != -1)
                        {
                            fl++;
                            if (fl > 1) strList = strList + ", ";
                            strList = strList + "Community Taxonomy";
                        }
                    }
                    else
                    {
                        if (lstCommunities2.Items.Count > 0)
                        {
                            fl++;
                            if (fl > 1) strList = strList + ", ";
                            if (lstCommunities2.Items.Count == 1) strList = strList + "Community";
                            else strList = strList + "Communities";
                        }
                    }
                    if (lstBeneficiaries.Items.Count > 0)
                    {
                        fl++;
                        if (fl > 1) strList = strList + ", ";
                        if (lstBeneficiaries.Items.Count == 1) strList = strList + "Beneficiary";
                        else strList = strList + "Beneficiaries";
                    }
                    if (ugdDxTags.Rows.Count > 0)
                    {
                        fl++;
                        if (fl > 1) strList = strList + ", ";
                        if (ugdDxTags.Rows.Count == 1) strList = strList + "Diagnostic Tag";
                        else strList = strList + "Diagnostic Tags";
                    }
                    // Deceased Dates is listed whenever the from-date holds a value, without
                    // checking whether the controls are enabled.
                    if (udtDeceasedAsOf.Value != null)
                    {
                        fl++;
                        if (fl > 1) strList = strList + ", ";
                        strList = strList + "Deceased Dates";
                    }
                    if (fl == 0) strList = "None";
                    break;
                case "Visit":
                    fl = 0;
                    strList = string.Empty;
                    // Visit Dates or Visit Range is always the first possible item, so it is added
                    // without a separator. Visit Dates depends only on the from-date.
                    if (radVisitByDate.Checked == true)
                    {
                        if (udtVisitDtFrom2.Value != null)
                        {
                            fl++;
                            strList = strList + "Visit Dates";
                        }
                    }
                    else
                    {
                        if (cboVisitTmframe.SelectedIndex != 0 && cboVisitTmframe.SelectedIndex != -1)
                        {
                            fl++;
                            strList = strList + "Visit Range";
                        }
                    }
                    // "# of Visits" is listed whenever the visit-count text box is enabled,
                    // whatever its text or qualifier.
                    if (txtNumVisits2.Enabled == true)
                    {
                        fl++;
                        if (fl > 1) strList = strList + ", ";
                        strList = strList + "# of Visits";
                    }
                    if (cboVisitProvider2.SelectedIndex != 0 && cboVisitProvider2.SelectedIndex != -1)
                    {
                        fl++;
                        if (fl > 1) strList = strList + ", ";
                        strList = strList + "Provider";
                    }
                    if (lstClinicCodes.Items.Count > 0)
                    {
                        fl++;
                        if (fl > 1) strList = strList + ", ";
                        if (lstClinicCodes.Items.Count == 1) strList = strList + "Clinic";
                        else strList = strList + "Clinics";
                    }
                    if (fl == 0) strList = "None";
                    break;
                case "Other":
                    fl = 0;
                    strList = string.Empty;
                    if (lstPanels2.Items.Count > 0)
                    {
                        fl++;
                        if (lstPanels2.Items.Count == 1) strList = "Panel";
                        else strList = "Panels";
                    }
                    if (fl == 0) strList = "None";
                    break;
                // The "Diagnostic Tag" group returns the number of tag rows as text, for example
                // "3", or "None" when the grid is empty.
                case "Diagnostic Tag":
                    fl = 0;
                    strList = string.Empty;
                    if (ugdDxTags.Rows.Count > 0)
                    {
                        fl++;
                        strList = ugdDxTags.Rows.Count.ToString();
                    }
                    if (fl == 0) strList = "None";
                    break;
                default:
                    break;
            }
            return strList;
        }
    }
}
