/*
 * Loads a saved panel definition into the panel editor form, turning each stored filter into the
 * state of the matching controls. The single method walks Panel.Filters once and switches on each
 * filter's name. Lookup lists are fetched on first need and cached in m_dsPanelDef, so several
 * filters, or several calls, reuse one copy. For list-style filters, each chosen value is copied
 * from the cached list into a per-filter "Selected…" table, and a list box or grid is bound to
 * that table. Operator-style filters (age, number of visits) are parsed from strings that carry a
 * prefix operator, and those operators are mapped to the wording in the qualifier combo boxes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace GalvoZa.iCare
{
    public partial class DPanelDef : Form
    {
        /// <summary>
        /// Fills the editor from Panel without reading any control first. Filters are handled in
        /// the order they are stored, so a later filter that writes the same control overrides an
        /// earlier one; lstPanels2, for example, is bound by both PLID and PLIDEN. Filter names
        /// that match no case are ignored. The working variables below are shared across loop
        /// passes, which is why the AGE and NUMVIS cases reset them before parsing.
        /// </summary>
        private void InitFilterValues2()
        {
            DataRow dr;
            string strLowerOperator = "";
            string strLowerValue = "";
            string strUpperOperator = "";
            string strUpperValue = "";
            string strThru = "";
            // The visit date pickers are cleared before the loop, so a panel with no FROM or THRU
            // filter shows empty dates rather than values left from an earlier load.
            udtVisitDtFrom2.Value = null;
            udtVisitDtTo2.Value = null;
            int j;
            
            DataRowView drv;
            DataTable tableDx;
            DataRowView drvCommType;
            int i;
            DataTable tableUsers;
            DataColumn DC;
            DataColumn[] PrimaryKey;
            DataTable tableClone;
            var strD = "";
            DataColumn dc;
            string strCmd = "";
            string[] strPiece;
            string strDxTag;
            string strDxTagInfo;
            string[] strDxTagInfoInfo;
            string strDxTagValue;
            string[] strDxStatuses;
            string strDxStatus;
            DataTable tablePanels;
            string panelInfo;
            string[] aPanelInfo;
            string owner;
            string strDxOperator;
            // The panel's owner and panel IEN are passed as strings to SharedAccess. Any result
            // other than "O" disables the panel edit button. That button is never re-enabled here,
            // so its enabled state has to come from elsewhere.
            string sProviderOwner = Panel.Owner.ToString();
            string sPanelOwner = Panel.PanelIEN.ToString();
            if (iCareUtilities.SharedAccess(sProviderOwner, sPanelOwner) != "O")
            {
                ubtnPanelEdit2.Enabled = false;
            }
            // All filter groups start collapsed, and each case below expands only the group its
            // filter belongs to. A group therefore ends up open only when the panel has at least
            // one filter in it.
            uegbDxTag.Expanded = false;
            uegbPatientFilters.Expanded = false;
            uegbVisitFilters.Expanded = false;
            uegbOtherFilters.Expanded = false;
            // Populate filter controls:

            foreach (PnlFilter filter in Panel.Filters)
            {
                // FilterName is compared by exact, case-sensitive string match against the case
                // labels.
                var filterName = filter.FilterName.ToString();               
      
                switch (filterName)
                {
                    case "SEX":
                        uegbPatientFilters.Expanded = true;
                        // Only the first value is read, and it must exist. "M" selects Male, and
                        // any other value, including an empty string, selects Female.
                        // FindStringExact returns -1 if the item text is missing, which leaves the
                        // combo with no selection.
                        if (filter.FilterValues.Values[0].ToString() == "M")
                        {
                            cboGender2.SelectedIndex = cboGender2.FindStringExact("Male");
                        }
                        else
                            cboGender2.SelectedIndex = cboGender2.FindStringExact("Female");
                        break;
                    case "AGE":
                        uegbPatientFilters.Expanded = true;
                        // These locals keep values from any earlier AGE or NUMVIS pass, so they
                        // are cleared here. Without this, a one-value age filter could inherit an
                        // upper bound and be shown as a range.
                        strLowerOperator = "";
                        strLowerValue = "";
                        strUpperOperator = "";
                        strUpperValue = "";
                        strD = "";
                        strThru = "";
                        // One value means a single comparison. The value starts with an operator
                        // and may end with a three-letter unit. Each value must have at least one
                        // character, because Substring(0, 1) is called on it.
                        if (filter.FilterValues.Count == 1)
                        {
                            strLowerValue = filter.FilterValues.Values[0].ToString();
                            // A leading apostrophe makes the operator two characters long, so the
                            // operator and the value offset are both one longer than in the plain
                            // branch.
                            if (strLowerValue.Substring(0, 1) == "'")
                            {
                                strLowerOperator = strLowerValue.Substring(0, 2);
                                // EndsWith with ignoreCase true matches the unit in any letter
                                // case. strD keeps the case as stored, and FindStringExact on the
                                // unit combo is not case-sensitive.
                                if (strLowerValue.EndsWith("YRS", true, null) || strLowerValue.EndsWith("MOS", true, null) || strLowerValue.EndsWith("DYS", true, null))
                                {
                                    strD = strLowerValue.Substring(strLowerValue.Length - 3, 3);
                                    // The value's length minus 5 drops the two operator characters
                                    // and the three unit characters. For "'<18YRS" (length 7), the
                                    // operator is "'<", strD is "YRS" and the value is
                                    // Substring(2, 2) = "18".
                                    strLowerValue = strLowerValue.Substring(2, strLowerValue.Length - 5);
                                }
                                else
                                {
                                    strD = "YRS";
                                    // With no unit suffix, the age is taken to be in years. For
                                    // "'>65", the operator is "'>", strD is "YRS" and the value is
                                    // "65".
                                    strLowerValue = strLowerValue.Substring(2, strLowerValue.Length - 2);
                                }
                            }
                            else
                            {
                                strLowerOperator = strLowerValue.Substring(0, 1);
                                if (strLowerValue.EndsWith("YRS", true, null) || strLowerValue.EndsWith("MOS", true, null) || strLowerValue.EndsWith("DYS", true, null))
                                {
                                    strD = strLowerValue.Substring(strLowerValue.Length - 3, 3);
                                    // A plain operator is one character, so the value's length
                                    // minus 4 removes it and the unit. For "<6MOS" (length 5), the
                                    // operator is "<", strD is "MOS" and the value is Substring(1,
                                    // 1) = "6".
                                    strLowerValue = strLowerValue.Substring(1, strLowerValue.Length - 4);
                                }
                                else
                                {
                                    strD = "YRS";
                                    // For ">65", the operator is ">", strD is "YRS" and the value
                                    // is Substring(1, 2) = "65".
                                    strLowerValue = strLowerValue.Substring(1, strLowerValue.Length - 1);
                                }
                            }
                        }
                        // Two values describe a range. The lower value sets strLowerOperator and
                        // strD, and the upper value sets strUpperOperator and strThru, using the
                        // same parsing rules as the single-value case.
                        if (filter.FilterValues.Count == 2)
                        {
                            strLowerValue = filter.FilterValues.Values[0].ToString();
                            strUpperValue = filter.FilterValues.Values[1].ToString();
                            if (strLowerValue.Substring(0, 1) == "'")
                            {
                                strLowerOperator = strLowerValue.Substring(0, 2);
                                if (strLowerValue.EndsWith("YRS", true, null) || strLowerValue.EndsWith("MOS", true, null) || strLowerValue.EndsWith("DYS", true, null))
                                {
                                    strD = strLowerValue.Substring(strLowerValue.Length - 3, 3);
                                    strLowerValue = strLowerValue.Substring(2, strLowerValue.Length - 5);
                                }
                                else
                                {
                                    strD = "YRS";
                                    strLowerValue = strLowerValue.Substring(2, strLowerValue.Length - 2);
                                }
                            }
                            else
                            {
                                strLowerOperator = strLowerValue.Substring(0, 1);
                                if (strLowerValue.EndsWith("YRS", true, null) || strLowerValue.EndsWith("MOS", true, null) || strLowerValue.EndsWith("DYS", true, null))
                                {
                                    strD = strLowerValue.Substring(strLowerValue.Length - 3, 3);
                                    strLowerValue = strLowerValue.Substring(1, strLowerValue.Length - 4);
                                }
                                else
                                {
                                    strD = "YRS";
                                    strLowerValue = strLowerValue.Substring(1, strLowerValue.Length - 1);
                                }
                            }
                            // Parsing the upper bound in the same way makes strUpperOperator
                            // non-empty, and that is what sends the display logic below into the
                            // range branch.
                            if (strUpperValue.Substring(0, 1) == "'")
                            {
                                strUpperOperator = strUpperValue.Substring(0, 2);
                                if (strUpperValue.EndsWith("YRS", true, null) || strUpperValue.EndsWith("MOS", true, null) || strUpperValue.EndsWith("DYS", true, null))
                                {
                                    strThru = strUpperValue.Substring(strUpperValue.Length - 3, 3);
                                    strUpperValue = strUpperValue.Substring(2, strUpperValue.Length - 5);
                                }
                                else
                                {
                                    strThru = "YRS";
                                    strUpperValue = strUpperValue.Substring(2, strUpperValue.Length - 2);
                                }
                            }
                            else
                            {
                                strUpperOperator = strUpperValue.Substring(0, 1);
                                if (strUpperValue.EndsWith("YRS", true, null) || strUpperValue.EndsWith("MOS", true, null) || strUpperValue.EndsWith("DYS", true, null))
                                {
                                    strThru = strUpperValue.Substring(strUpperValue.Length - 3, 3);
                                    strUpperValue = strUpperValue.Substring(1, strUpperValue.Length - 4);
                                }
                                else
                                {
                                    strThru = "YRS";
                                    strUpperValue = strUpperValue.Substring(1, strUpperValue.Length - 1);
                                }
                            }
                        }
                        // An empty upper operator means a single comparison. The stored operator
                        // maps to the combo wording as follows: "<" is less than, "'>" is less
                        // than or equal to, "=" is equal to, "'<" is greater than or equal to, and
                        // ">" is greater than. Any other operator leaves the combo as it was.
                        if (strUpperOperator == "")
                        {
                            switch (strLowerOperator)
                            {
                                case "<":
                                    cboAgeQual2.SelectedIndex = cboAgeQual2.FindStringExact("less than");
                                    break;
                                case "'>":
                                    cboAgeQual2.SelectedIndex = cboAgeQual2.FindStringExact("less than or equal to");
                                    break;
                                case "=":
                                    cboAgeQual2.SelectedIndex = cboAgeQual2.FindStringExact("equal to");
                                    break;
                                case "'<":
                                    cboAgeQual2.SelectedIndex = cboAgeQual2.FindStringExact("greater than or equal to");
                                    break;
                                case ">":
                                    cboAgeQual2.SelectedIndex = cboAgeQual2.FindStringExact("greater than");
                                    break;
                            }
                        }
                        else
                        {
                            // Only two operator pairs are recognised for ranges. "<" with ">"
                            // selects out of range (exclusive), and "'<" with "'>" selects in
                            // range (inclusive). For example, "'<18YRS" with "'>65YRS" selects in
                            // range, shows 18 and 65, and sets the unit to YRS.
                            if (strLowerOperator == "<" && strUpperOperator == ">")
                            {
                                cboAgeQual2.SelectedIndex = cboAgeQual2.FindStringExact("out of range (exclusive)");
                            }
                            else
                            {
                                if (strLowerOperator == "'<" && strUpperOperator == "'>")
                                {
                                    cboAgeQual2.SelectedIndex = cboAgeQual2.FindStringExact("in range (inclusive)");
                                }
                            }
                        }
                        txtAgeFrom2.Text = strLowerValue;
                        // The unit combo is set from the lower bound's unit, strD. If the text is
                        // not in the list, FindStringExact gives -1 and the selection is cleared.
                        cboAgeFromType2.SelectedIndex = cboAgeFromType2.FindStringExact(strD);
                        // The "to" label and box are made visible only when an upper value was
                        // parsed. They are not hidden in the other case, so their visibility
                        // depends on the form's earlier state.
                        if (strUpperValue != "")
                        {
                            lblAgeTo2.Visible = true;
                            txtAgeTo2.Text = strUpperValue;
                            txtAgeTo2.Visible = true;
                        }
                        break;
                    // The community list comes from "Communities" unless a COMMTYP filter with the
                    // first value "A" is present, in which case "AllCommunities" is used. The
                    // COMMTYP case itself does nothing, because its value is read here.
                    case "COMM":
                        uegbPatientFilters.Expanded = true;
                        radCommBySelection.Checked = true;
                        strD = "Communities";
                        // The whole filter list is scanned, not just earlier entries, so COMMTYP
                        // takes effect whichever side of COMM it is stored on.
                        for (i = 0; i < Panel.Filters.Count; i++)
                        {
                            if (Panel.Filters[i].FilterName == "COMMTYP")
                            {
                                if (Panel.Filters[i].FilterValues.Values[0].ToString() == "A")
                                    strD = "AllCommunities";
                            }
                        }
                        if (strD == "AllCommunities")
                        {
                            // The Tag is "Initializing" only while the community type combo is
                            // being set from code, and it is reset to null right after the loop.
                            // If several items match, the last match stays selected.
                            cboCommunityType.Tag = "Initializing";
                            for (i = 0; i < cboCommunityType.Items.Count; i++)
                            {
                                drvCommType = (DataRowView)cboCommunityType.Items[i];
                                if (drvCommType["TABLE"].ToString() == strD)
                                {
                                    cboCommunityType.SelectedIndex = i;
                                }
                            }
                            cboCommunityType.Tag = null;
                        }
                        // The lookup table is fetched once and added to m_dsPanelDef as a copy.
                        // Later filters and calls find it by name and skip the fetch.
                        if (m_dsPanelDef.Tables.IndexOf(strD) == -1)
                            m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable(strD, false).Copy());
                        if (m_dsPanelDef.Tables.IndexOf("SelectedCommunities") == -1)
                        {
                            // Clone copies the schema only, including any primary key, so the
                            // selected table has the same columns as the source and starts empty.
                            tableClone = m_dsPanelDef.Tables[strD].Clone();
                            tableClone.TableName = "SelectedCommunities";
                            m_dsPanelDef.Tables.Add(tableClone);
                        }
                        // The selected table is cleared on every pass, so loading a panel again,
                        // or a second COMM filter, replaces the earlier selection instead of
                        // adding to it.
                        m_dsPanelDef.Tables["SelectedCommunities"].Rows.Clear();
                        for (i = 0; i < filter.FilterValues.Count; i++)
                        {
                            // Each stored value is looked up by primary key. Rows.Find needs the
                            // cached table to have a primary key. Values with no matching row are
                            // skipped silently, so the list can be shorter than FilterValues.
                            dr = m_dsPanelDef.Tables[strD].Rows.Find(filter.FilterValues.Values[i].ToString());
                            if (dr != null)
                            {
                                // ImportRow copies the row's values and row state into the
                                // selected table, and the cached source row stays where it is.
                                m_dsPanelDef.Tables["SelectedCommunities"].ImportRow(dr);
                            }
                        }
                        lstCommunities2.DataSource = m_dsPanelDef.Tables["SelectedCommunities"].DefaultView;
                        lstCommunities2.DisplayMember = "Column1";
                        lstCommunities2.ValueMember = "IEN";
                        // The taxonomy button is enabled only when the ordinary community list is
                        // in use and more than one community was matched.
                        if (strD == "Communities" && m_dsPanelDef.Tables["SelectedCommunities"].Rows.Count > 1)
                            ubtnCommTax.Enabled = true;
                        break;
                    case "DEC":
                        // The deceased filters are applied only while ugbCategory is enabled. When
                        // it is disabled, their values are left out of the form.
                        if (ugbCategory.Enabled)
                        {
                            uegbPatientFilters.Expanded = true;
                            if (filter.FilterValues.Values[0].ToString()== "L")
                            { radLiving.Checked = true; }
                            else if (filter.FilterValues.Values[0].ToString() == "D")
                            { radDeceased.Checked = true; }
                            else if (filter.FilterValues.Values[0].ToString() == "B")
                            { radBothLivingAndDeceased.Checked = true; }
                        }
                        break;
                    case "DECFDT":
                        if (ugbCategory.Enabled)
                        {
                            uegbPatientFilters.Expanded = true;
                            // Convert.ToDateTime parses with the current culture. A value it
                            // cannot read throws a FormatException, and nothing in this method
                            // catches it.
                            udtDeceasedAsOf.Value = Convert.ToDateTime(filter.FilterValues.Values[0].ToString());
                        }
                        break;
                    case "DECTDT":
                        if (ugbCategory.Enabled)
                        {
                            uegbPatientFilters.Expanded = true;
                            udtDeceasedAsOfThru.Value = Convert.ToDateTime(filter.FilterValues.Values[0].ToString());
                        }
                        break;
                    // The provider combo is bound to a copy of the cached Users table, so the
                    // blank entry added below never appears in the shared cache.
                    case "PROV":
                        uegbVisitFilters.Expanded = true;
                        if (m_dsPanelDef.Tables.IndexOf("Users") == -1)
                            m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("Users", false).Copy());
                        tableUsers = m_dsPanelDef.Tables["Users"].Copy();
                        // A blank row with IEN "0" gives the combo an empty choice. Sorting by
                        // Column1 puts the empty name first.
                        dr = tableUsers.NewRow();
                        dr["Column1"] = "";
                        dr["IEN"] = "0";
                        tableUsers.Rows.Add(dr);
                        tableUsers.DefaultView.Sort = "Column1";
                        cboVisitProvider2.DataSource = tableUsers.DefaultView;
                        cboVisitProvider2.DisplayMember = "Column1";
                        cboVisitProvider2.ValueMember = "IEN";
                        cboVisitProvider2.Visible = true;
                        // The loop stops at the first row whose IEN equals the stored value. If no
                        // row matches, the combo keeps whatever position data binding gave it.
                        for (i = 0; i < cboVisitProvider2.Items.Count; i++)
                        {
                            drv = (DataRowView)cboVisitProvider2.Items[i];
                            if (drv["IEN"].ToString() == filter.FilterValues.Values[0].ToString())
                            {
                                cboVisitProvider2.SelectedIndex = i;
                                break;
                            }
                        }
                        break;
                    case "FROM":
                        uegbVisitFilters.Expanded = true;
                        udtVisitDtFrom2.Value = Convert.ToDateTime(filter.FilterValues.Values[0].ToString());
                        break;
                    // The clinic list, the clinic edit button and the visit count controls are
                    // enabled only by a THRU filter. A panel with CLIN or NUMVIS but no THRU shows
                    // those controls in their designer state.
                    case "THRU":
                        uegbVisitFilters.Expanded = true;
                        udtVisitDtTo2.Value = Convert.ToDateTime(filter.FilterValues.Values[0].ToString());
                        lstClinicCodes.Enabled = true;
                        lstClinicCodes.BackColor = SystemColors.Window;
                        ubtnClinicEdit.Enabled = true;
                        cboNumVisitsQual.Enabled = true;
                        txtNumVisits2.Enabled = true;
                        break;
                    // The timeframe is found by comparing the stored text with each item's
                    // ToString(). The first exact match is selected, and no match leaves the
                    // selection unchanged.
                    case "RANGE":
                        uegbVisitFilters.Expanded = true;
                        radVisitByTmframe.Checked = true;
                        for (i = 0; i < cboVisitTmframe.Items.Count; i++)
                        {
                            if (filter.FilterValues.Values[0].ToString() == cboVisitTmframe.Items[i].ToString())
                            {
                                cboVisitTmframe.SelectedIndex = i;
                                break;
                            }
                        }
                        break;
                    // Diagnostic tag filters show in the ugdDxTags grid. The cached "Diagnostic
                    // Tags" table is a keyed copy of DxCats with an extra column for each tag
                    // status.
                    case "DXCAT":
                        uegbPatientFilters.Expanded = true;
                        if (m_dsPanelDef.Tables.IndexOf("Diagnostic Tags") == -1)
                        {
                            // The copy is keyed on IEN so Rows.Find can look up tags by their
                            // stored value, and it is renamed so it does not clash with the global
                            // table's name.
                            tableDx = iCareUtilities.RPMSGetGlobalTable("DxCats", false).Copy();
                            dc = tableDx.Columns["IEN"];
                            PrimaryKey = new DataColumn[1];
                            PrimaryKey[0] = dc;
                            tableDx.PrimaryKey = PrimaryKey;
                            tableDx.TableName = "Diagnostic Tags";
                            // One bool column is added for each status CODE, and each defaults to
                            // false. A status listed in a filter value later sets its own column
                            // to true on the matching tag row.
                            DataTable tableTagStatuses = iCareUtilities.RPMSGetGlobalTable("TagStatuses",false);
                            foreach(DataRow tagStatus in tableTagStatuses.Rows)
                            {
                                strDxStatus = iCareUtilities.RowToValStr(tagStatus,"CODE");
                                dc = new DataColumn(strDxStatus, typeof(bool));                                
                                dc.DefaultValue= false;
                                tableDx.Columns.Add(dc);
                            }
                            m_dsPanelDef.Tables.Add(tableDx);
                        }
                        // The selected table is cloned after the status columns were added, so it
                        // carries those columns too.
                        if (m_dsPanelDef.Tables.IndexOf("Selected Diagnostic Tags") == -1)
                        {
                            tableClone = m_dsPanelDef.Tables["Diagnostic Tags"].Clone();
                            tableClone.TableName = "Selected Diagnostic Tags";
                            m_dsPanelDef.Tables.Add(tableClone);
                        }

                        m_dsPanelDef.Tables["Selected Diagnostic Tags"].Rows.Clear();
                        for (i = 0; i < filter.FilterValues.Count; i++)
                        {
                            strDxTag = filter.FilterValues.Values[i].ToString();
                            strPiece = strDxTag.Split('\u0019');
                            strDxTag = strPiece[0].ToString();
                            // An empty tag part is skipped, and so is a tag that Rows.Find cannot
                            // locate.
                            if (strDxTag.Length > 0)
                            {
                                dr = m_dsPanelDef.Tables["Diagnostic Tags"].Rows.Find(strDxTag);
                                if (dr != null)
                                {
                                    // GetUpperBound(0) > 0 means the split found at least one
                                    // delimiter, so a qualifier part exists. It may still be
                                    // empty, which the next check handles.
                                    if (strPiece.GetUpperBound(0) > 0)
                                    {
                                        strDxTagInfo = strPiece[1].ToString();
                                        if (strDxTagInfo.Length > 0) // dx category filter is qualified by DxStatus
                                        {
                                            strDxTagInfoInfo = strDxTagInfo.Split((char)'=');
                                            strDxTagValue = strDxTagInfoInfo[0].ToString();
                                            strDxStatuses = strDxTagInfoInfo[1].Split('\u0018');
                                             for (j = 0; j <= strDxStatuses.GetUpperBound(0); j++)
                                            {
                                                strDxStatus = strDxStatuses[j];
                                                // Each code must be the name of one of the status
                                                // columns added above, otherwise the indexer throws.
                                                // The flags are written onto the row in the cached
                                                // "Diagnostic Tags" table itself.
                                                dr[strDxStatus] = true;
                                            }
                                            // AcceptChanges commits the flag edits so the row is
                                            // Unchanged before ImportRow copies it, values and
                                            // state together, into the selected table.
                                            dr.AcceptChanges();
                                        }
                                    }
                                    m_dsPanelDef.Tables["Selected Diagnostic Tags"].ImportRow(dr);
                                }
                            }
                        }
                        // Bound to the selected table's default view. The group is expanded only
                        // if at least one tag was matched, and the and/or checkbox is shown and
                        // enabled only when two or more tags are present.
                        ugdDxTags.DataSource = (DataView)m_dsPanelDef.Tables["Selected Diagnostic Tags"].DefaultView;
                        if (ugdDxTags.Rows.Count > 0)
                        {
                            uegbDxTag.Expanded = true;
                            if (ugdDxTags.Rows.Count > 1)
                                {
                                chkDxCatOperator.Visible = true;
                                chkDxCatOperator.Enabled = true;
                            }
                        }
                        break;
                    // Panel filters are matched by PANEL_ID against the panel list from the
                    // server. The list is fetched once per m_dsPanelDef and reused by both PLID
                    // and PLIDEN.
                    case "PLID":
                        uegbOtherFilters.Expanded = true;
                        if (m_dsPanelDef.Tables.IndexOf("Panels") == -1)
                        {
                            // The list is fetched through an RPMSDataTable call, keyed on PANEL_ID
                            // for Rows.Find, and a copy is cached. That copy gets the key, because
                            // DataTable.Copy keeps constraints.
                            strCmd = "BQI GET PANEL LIST";
                            tablePanels = iCareDocumentManager.Current.RPMSDataTable(strCmd, "Panels");
                            DC = new DataColumn();
                            PrimaryKey = new DataColumn[1];
                            DC = tablePanels.Columns["PANEL_ID"];
                            PrimaryKey[0] = DC;
                            tablePanels.PrimaryKey = PrimaryKey;
                            m_dsPanelDef.Tables.Add(tablePanels.Copy());
                            // Sorting the default view by name orders the cached list wherever it
                            // is shown, but it does not change the order of SelectedPanels.
                            m_dsPanelDef.Tables["Panels"].DefaultView.Sort = "PANEL_NAME";
                        }
                        if (m_dsPanelDef.Tables.IndexOf("SelectedPanels") == -1)
                        {
                            tableClone = m_dsPanelDef.Tables["Panels"].Clone();
                            tableClone.TableName = "SelectedPanels";
                            m_dsPanelDef.Tables.Add(tableClone);
                        }
                        m_dsPanelDef.Tables["SelectedPanels"].Rows.Clear();
                        // Each stored value is looked up as a PANEL_ID, and values with no match
                        // are dropped.
                        for (i = 0; i < filter.FilterValues.Count; i++)
                        {
                            dr = m_dsPanelDef.Tables["Panels"].Rows.Find(filter.FilterValues.Values[i].ToString());
                            if (dr != null)
                            {
                                m_dsPanelDef.Tables["SelectedPanels"].ImportRow(dr);
                            }
                        }
                        lstPanels2.DataSource = m_dsPanelDef.Tables["SelectedPanels"].DefaultView;
                        lstPanels2.DisplayMember = "PANEL_NAME";
                        lstPanels2.ValueMember = "PANEL_ID";
                        lstPanels2.Visible = true;
                        break;

                    // PLIDEN stores panels by owner and name rather than by ID. It is resolved
                    // against the server list only when the panel being edited belongs to the
                    // connected user.
                    case "PLIDEN":
                        uegbOtherFilters.Expanded = true;
                        // the PLIDEN value might have come from a shared panel definition
                        if (Panel.Owner.ToString() == iCareDocumentManager.Current.ConnectInfo.DUZ)
                        {
                            // The row filter is set only when the table is created here. If PLID
                            // or an earlier call created "Panels" first, no filter is applied.
                            if (m_dsPanelDef.Tables.IndexOf("Panels") == -1)
                            {
                                strCmd = "BQI GET PANEL LIST";
                                tablePanels = iCareDocumentManager.Current.RPMSDataTable(strCmd, "Panels");
                                DC = new DataColumn();
                                PrimaryKey = new DataColumn[1];
                                DC = tablePanels.Columns["PANEL_ID"];
                                PrimaryKey[0] = DC;
                                tablePanels.PrimaryKey = PrimaryKey;
                                m_dsPanelDef.Tables.Add(tablePanels.Copy());
                                m_dsPanelDef.Tables["Panels"].DefaultView.RowFilter = "OWNER = '" + iCareDocumentManager.Current.ConnectInfo.DUZ.ToString() + "' AND PANEL_IEN='" + Panel.PanelIEN+"'";
                                m_dsPanelDef.Tables["Panels"].DefaultView.Sort = "PANEL_NAME";
                            }
                            if (m_dsPanelDef.Tables.IndexOf("SelectedPanels") == -1)
                            {
                                tableClone = m_dsPanelDef.Tables["Panels"].Clone();
                                tableClone.TableName = "SelectedPanels";
                                m_dsPanelDef.Tables.Add(tableClone);
                            }
                            m_dsPanelDef.Tables["SelectedPanels"].Rows.Clear();
                            for (i = 0; i < filter.FilterValues.Count; i++)
                            {
                                panelInfo = filter.FilterValues.Values[i].ToString();
                                aPanelInfo = panelInfo.Split('\u001A');
                                owner = aPanelInfo[0];
                                panelInfo = aPanelInfo[1];
                                // The loop walks Rows, not DefaultView, so the RowFilter set above
                                // does not limit it. Every row with the same OWNER and PANEL_NAME
                                // is copied, so duplicates in the list are all imported.
                                for (j = 0; j < m_dsPanelDef.Tables["Panels"].Rows.Count; j++)
                                {
                                    dr = m_dsPanelDef.Tables["Panels"].Rows[j];
                                    if (iCareUtilities.RowToValStr(dr, "OWNER")==owner && iCareUtilities.RowToValStr(dr, "PANEL_NAME") == panelInfo)
                                    {
                                        m_dsPanelDef.Tables["SelectedPanels"].ImportRow(dr);
                                    }
                                }
                            }
                            lstPanels2.DataSource = m_dsPanelDef.Tables["SelectedPanels"].DefaultView;
                            lstPanels2.DisplayMember = "PANEL_NAME";
                            lstPanels2.ValueMember = "PANEL_ID";
                            lstPanels2.Visible = true;
                        }
                        else // panel created on the fly.
                        {
                            // For a panel not owned by the current user, the stored names are not
                            // looked up. A row is built from the split value instead, so the list
                            // still shows the names.
                            if (m_dsPanelDef.Tables.IndexOf("Panels") == -1)
                            {
                                strCmd = "BQI GET PANEL LIST";
                                tablePanels = iCareDocumentManager.Current.RPMSDataTable(strCmd, "Panels");
                                DC = new DataColumn();
                                PrimaryKey = new DataColumn[1];
                                DC = tablePanels.Columns["PANEL_ID"];
                                PrimaryKey[0] = DC;
                                tablePanels.PrimaryKey = PrimaryKey;
                                m_dsPanelDef.Tables.Add(tablePanels.Copy());
                                m_dsPanelDef.Tables["Panels"].DefaultView.RowFilter = "OWNER = '" + iCareDocumentManager.Current.ConnectInfo.DUZ.ToString() + "' AND PANEL_IEN='" + Panel.PanelIEN + "'";
                                m_dsPanelDef.Tables["Panels"].DefaultView.Sort = "PANEL_NAME";
                            }
                            if (m_dsPanelDef.Tables.IndexOf("SelectedPanels") == -1)
                            {
                                tableClone = m_dsPanelDef.Tables["Panels"].Clone();
                                tableClone.TableName = "SelectedPanels";
                                m_dsPanelDef.Tables.Add(tableClone);
                            }
                            m_dsPanelDef.Tables["SelectedPanels"].Rows.Clear();
                            for (i = 0; i < filter.FilterValues.Count; i++)
                            {
                                panelInfo = filter.FilterValues.Values[i].ToString();
                                aPanelInfo = panelInfo.Split('\u001A');
                                owner = aPanelInfo[0];
                                panelInfo = aPanelInfo[1];
                                // NewRow on SelectedPanels gives a row with the cloned schema,
                                // including the PANEL_ID key.
                                dr = m_dsPanelDef.Tables["SelectedPanels"].NewRow();
                                dr.BeginEdit();
                                dr["OWNER"] = owner;
                                dr["PANEL_NAME"] = panelInfo;
                                // The loop index is used as both PANEL_IEN and PANEL_ID. This
                                // keeps the key unique within the table, which was cleared just
                                // above, so Rows.Add does not hit a duplicate key. For two values,
                                // the IDs are "0" and "1".
                                dr["PANEL_IEN"] = i.ToString();
                                dr["PANEL_ID"] = i.ToString();
                                dr.EndEdit();
                                m_dsPanelDef.Tables["SelectedPanels"].Rows.Add(dr);
                            }
                            lstPanels2.DataSource = m_dsPanelDef.Tables["SelectedPanels"].DefaultView;
                            lstPanels2.DisplayMember = "PANEL_NAME";
                            lstPanels2.ValueMember = "PANEL_ID";
                            lstPanels2.Visible = true;
                        }
                        break;
                    // A community taxonomy filter switches the community mode to taxonomy and
                    // selects one entry, matched by IEN against the first stored value.
                    case "COMMTX":
                        uegbPatientFilters.Expanded = true;
                        radCommByTax.Checked = true;
                        if (m_dsPanelDef.Tables.IndexOf("CommunityTaxonomies") == -1)
                            m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("CommunityTaxonomies", false).Copy());
                        // Working on a copy keeps the blank "0" row out of the cached table. The
                        // sort on COMM_TAX_NAME puts the blank name first.
                        tableClone = m_dsPanelDef.Tables["CommunityTaxonomies"].Copy();
                        dr = tableClone.NewRow();
                        dr["COMM_TAX_NAME"] = "";
                        dr["IEN"] = "0";
                        tableClone.Rows.Add(dr);
                        tableClone.DefaultView.Sort = "COMM_TAX_NAME";
                        cboCommTax2.DataSource = tableClone.DefaultView;
                        cboCommTax2.DisplayMember = "COMM_TAX_NAME";
                        cboCommTax2.ValueMember = "IEN";
                        // The first IEN match is selected. If nothing matches, the combo keeps its
                        // position from data binding.
                        for (i = 0; i < cboCommTax2.Items.Count; i++)
                        {
                            drv = (DataRowView)cboCommTax2.Items[i];
                            if (drv["IEN"].ToString() == filter.FilterValues.Values[0].ToString())
                            {
                                cboCommTax2.SelectedIndex = i;
                                break;
                            }
                        }
                        break;

                    // Number of visits uses the same operator format as AGE but has no unit
                    // suffix. The shared locals are reset here so an earlier AGE pass does not
                    // leak into this one.
                    case "NUMVIS":
                        uegbVisitFilters.Expanded = true;
                        strLowerOperator = "";
                        strLowerValue = "";
                        strUpperOperator = "";
                        strUpperValue = "";
                        if (filter.FilterValues.Count == 1)
                        {
                            strLowerValue = filter.FilterValues.Values[0].ToString();
                            // For "'<3", the operator is "'<" and the value is "3". For "=5", the
                            // operator is "=" and the value is "5".
                            if (strLowerValue.Substring(0, 1) == "'")
                            {
                                strLowerOperator = strLowerValue.Substring(0, 2);
                                strLowerValue = strLowerValue.Substring(2, strLowerValue.Length - 2);
                            }
                            else
                            {
                                strLowerOperator = strLowerValue.Substring(0, 1);
                                strLowerValue = strLowerValue.Substring(1, strLowerValue.Length - 1);
                            }
                        }
                        // Two values give a range. For example, "'<2" with "'>5" sets the
                        // operators "'<" and "'>", which selects in range (inclusive), shows 2 as
                        // the lower value and 5 as the upper value.
                        if (filter.FilterValues.Count == 2)
                        {
                            strLowerValue = filter.FilterValues.Values[0].ToString();
                            strUpperValue = filter.FilterValues.Values[1].ToString();
                            if (strLowerValue.Substring(0, 1) == "'")
                            {
                                strLowerOperator = strLowerValue.Substring(0, 2);
                                strLowerValue = strLowerValue.Substring(2, strLowerValue.Length - 2);
                            }
                            else
                            {
                                strLowerOperator = strLowerValue.Substring(0, 1);
                                strLowerValue = strLowerValue.Substring(1, strLowerValue.Length - 1);
                            }
                            if (strUpperValue.Substring(0, 1) == "'")
                            {
                                strUpperOperator = strUpperValue.Substring(0, 2);
                                strUpperValue = strUpperValue.Substring(2, strUpperValue.Length - 2);
                            }
                            else
                            {
                                strUpperOperator = strUpperValue.Substring(0, 1);
                                strUpperValue = strUpperValue.Substring(1, strUpperValue.Length - 1);
                            }
                        }
                        // The mapping from operators to wording matches the AGE case. Pairs other
                        // than "<" with ">" or "'<" with "'>" leave the qualifier unchanged.
                        if (strUpperOperator == "")
                        {
                            switch (strLowerOperator)
                            {
                                case "<":
                                    cboNumVisitsQual.SelectedIndex = cboNumVisitsQual.FindStringExact("less than");
                                    break;
                                case "'>":
                                    cboNumVisitsQual.SelectedIndex = cboNumVisitsQual.FindStringExact("less than or equal to");
                                    break;
                                case "=":
                                    cboNumVisitsQual.SelectedIndex = cboNumVisitsQual.FindStringExact("equal to");
                                    break;
                                case "'<":
                                    cboNumVisitsQual.SelectedIndex = cboNumVisitsQual.FindStringExact("greater than or equal to");
                                    break;
                                case ">":
                                    cboNumVisitsQual.SelectedIndex = cboNumVisitsQual.FindStringExact("greater than");
                                    break;
                            }
                        }
                        else
                        {
                            if (strLowerOperator == "<" && strUpperOperator == ">")
                            {
                                cboNumVisitsQual.SelectedIndex = cboNumVisitsQual.FindStringExact("out of range (exclusive)");
                            }
                            else
                            {
                                if (strLowerOperator == "'<" && strUpperOperator == "'>")
                                {
                                    cboNumVisitsQual.SelectedIndex = cboNumVisitsQual.FindStringExact("in range (inclusive)");
                                }
                            }
                        }
                        txtNumVisits2.Text = strLowerValue;
                        // The "to" controls are only ever made visible here, in the same way as
                        // the age range controls.
                        if (strUpperValue != "")
                        {
                            lblNumVisitsTo.Visible = true;
                            txtNumVisitsTo.Text = strUpperValue;
                            txtNumVisitsTo.Visible = true;
                        }
                        break;
                    // Beneficiaries follow the cached list plus selected clone pattern. Matches
                    // are found by primary key, and values with no match are dropped.
                    case "BEN":
                        uegbPatientFilters.Expanded = true;
                        if (m_dsPanelDef.Tables.IndexOf("Beneficiaries") == -1)
                            m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("Beneficiaries", false).Copy());
                        if (m_dsPanelDef.Tables.IndexOf("SelectedBeneficiaries") == -1)
                        {
                            tableClone = m_dsPanelDef.Tables["Beneficiaries"].Clone();
                            tableClone.TableName = "SelectedBeneficiaries";
                            m_dsPanelDef.Tables.Add(tableClone);
                        }
                        m_dsPanelDef.Tables["SelectedBeneficiaries"].Rows.Clear();
                        for (i = 0; i < filter.FilterValues.Count; i++)
                        {
                            dr = m_dsPanelDef.Tables["Beneficiaries"].Rows.Find(filter.FilterValues.Values[i].ToString());
                            if (dr != null)
                            {
                                m_dsPanelDef.Tables["SelectedBeneficiaries"].ImportRow(dr);
                            }
                        }
                        lstBeneficiaries.DataSource = m_dsPanelDef.Tables["SelectedBeneficiaries"].DefaultView;
                        lstBeneficiaries.DisplayMember = "Column1";
                        lstBeneficiaries.ValueMember = "IEN";
                        lstBeneficiaries.Visible = true;
                        break;
                    // Clinic stops load into the clinic list using the same pattern. Whether that
                    // list is enabled is decided by the THRU case, not here.
                    case "CLIN":
                        uegbVisitFilters.Expanded = true;
                        if (m_dsPanelDef.Tables.IndexOf("ClinicStops") == -1)
                            m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("ClinicStops", false).Copy());
                        if (m_dsPanelDef.Tables.IndexOf("SelectedClinicStops") == -1)
                        {
                            tableClone = m_dsPanelDef.Tables["ClinicStops"].Clone();
                            tableClone.TableName = "SelectedClinicStops";
                            m_dsPanelDef.Tables.Add(tableClone);
                        }
                        m_dsPanelDef.Tables["SelectedClinicStops"].Rows.Clear();
                        for (i = 0; i < filter.FilterValues.Count; i++)
                        {
                            dr = m_dsPanelDef.Tables["ClinicStops"].Rows.Find(filter.FilterValues.Values[i].ToString());
                            if (dr != null)
                            {
                                m_dsPanelDef.Tables["SelectedClinicStops"].ImportRow(dr);
                            }
                        }
                        lstClinicCodes.DataSource = m_dsPanelDef.Tables["SelectedClinicStops"].DefaultView;
                        lstClinicCodes.DisplayMember = "Column1";
                        lstClinicCodes.ValueMember = "IEN";
                        break;
                    // Only "&" changes the tag operator checkbox, which it checks and enables. Any
                    // other value leaves the checkbox as it was, and its visibility is set by the
                    // DXCAT case.
                    case "DXOP":
                        uegbPatientFilters.Expanded = true;
                        strDxOperator = filter.FilterValues.Values[0].ToString();
                        if (strDxOperator == "&")
                        {
                            chkDxCatOperator.Enabled = true;
                                chkDxCatOperator.Checked = true;
                        }
                        break;
                    // COMMTYP has no handling of its own, because the COMM case reads it.
                    case "COMMTYP":
                        break;
                }
            }
        }
                

    }
}
