/*
 * Fills three parts of a patient form from remote requests made through DocManager.RPMSDataTable:
 * a grid of visit-file data of a chosen type, the demographic header with its allergy and barrier
 * grids, and a documents tab. Each fetched result is stored in the shared DataSet m_dsPatientView
 * under a fixed table name, replacing any earlier table of that name, and the grids bind to those
 * tables or their views. The PCC and document refreshes also share the cached RelPastTimeframes
 * table for their timeframe lists. RefreshPCCView needs two calls: the first, when cboType is
 * unbound, only fills the Type and Timeframe lists, and later calls fetch and lay out data.
 * RefreshDocumentTab reloads only while its grid is unbound or its Tag is set, and clears the Tag
 * once loaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTree;

namespace GalvoZa.iCare
{
    public partial class DPatientView : Form
    {
        /// <summary>
        /// The first call, when cboType has no data source, only fills the lists and returns. Later
        /// calls build a caret-separated request "NAME^DFN^timeframe", with an optional filter
        /// segment appended. The result is stored as tmp_PtPCC, and column visibility, captions,
        /// widths, order and sort come from the iCareUtilities PCC settings for the selected type.
        /// </summary>
        private void RefreshPCCView()
        {
            try
            {
                // Update repaints pending invalidated areas before the wait cursor and the
                // blocking remote calls below take over the UI thread.
                this.Update();

                Cursor.Current = Cursors.WaitCursor;

                if (cboType.DataSource == null)
                {
                    // by populating the Type list here, we know when splash is visible
                    cboType.DisplayMember = "Column1";
                    cboType.ValueMember = "IEN";

                    // Copy, so adding the blank row below changes only this list and not the table
                    // returned by RPMSGetGlobalTable.
                    DataTable dtbTypes = iCareUtilities.RPMSGetGlobalTable("VFiles", false).Copy();

                    // add blank selection to the top
                    DataRow drwNewRow = dtbTypes.NewRow();
                    drwNewRow["Column1"] = "";
                    drwNewRow["IEN"] = "0";
                    dtbTypes.Rows.Add(drwNewRow);

                    // The blank row was appended last; sorting on Column1 brings it to the top,
                    // because an empty string sorts before any text.
                    dtbTypes.DefaultView.Sort = "Column1";

                    cboType.DataSource = dtbTypes.DefaultView;

                    // populate the Timeframe list
                    if (cboTimeframe.DataSource == null)
                    {
                        // generate RelativeTimeframes list
                        if (this.m_dsPatientView.Tables.IndexOf("RelPastTimeframes") == -1)
                        {
                            // RelPastTimeframes is cached in m_dsPatientView and shared with
                            // RefreshDocumentTab, so whichever list is built first adds it and the
                            // other reuses it.
                            this.m_dsPatientView.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelPastTimeframes", false).Copy());
                        }

                        // assign the relative combo box
                        cboTimeframe.DisplayMember = "REL_TF_DESC";
                        cboTimeframe.ValueMember = "REL_TF_CODE";

                        // remove this month
                        DataTable dtbCbotimeframes = this.m_dsPatientView.Tables["RelPastTimeframes"].Copy();

                        // Removal works on a copy, so the cached table keeps T-1M for the
                        // Documents tab. Only the first T-1M row goes, and the break also stops
                        // the enumeration right after the Rows collection changes.
                        foreach (DataRow drw in dtbCbotimeframes.Rows)
                        {
                            if (drw["REL_TF_CODE"].ToString() == "T-1M")
                            {
                                dtbCbotimeframes.Rows.Remove(drw);
                                break;
                            }
                        }

                        this.cboTimeframe.DataSource = dtbCbotimeframes.DefaultView;

                        // select last year
                        for (int i = 0; i < cboTimeframe.Items.Count; i++)
                        {
                            // Items are DataRowView objects from the bound view, so each code is
                            // read from REL_TF_CODE. With no T-12M row, the selection stays
                            // wherever binding left it.
                            DataRowView rdoTimeframe = (DataRowView)cboTimeframe.Items[i];
                            if (rdoTimeframe["REL_TF_CODE"].ToString() == "T-12M")
                            {
                                cboTimeframe.SelectedIndex = i;
                                break;
                            }
                        }
                    }

                    // Returning here means the first call never fetches data. The grid stays empty
                    // until a later call finds a type chosen.
                    return;
                }

                DataRowView rowSelectedPCC = (DataRowView)cboType.SelectedItem;
                // Column1 holds the display text, which chooses both the request name below and
                // the per-type column settings. The blank row gives "" and clears the grid.
                string strPccCode = rowSelectedPCC["Column1"].ToString();

                if (String.IsNullOrEmpty(strPccCode))
                {
                    ugdPCC.DataSource = null;
                    ugdPCC.Update();
                    return;
                }

                // Both checks guard the SelectedValue read below. With no timeframe bound or
                // selected, the grid is left as it is.
                if (this.cboTimeframe.DataSource == null)
                    return;
                if (this.cboTimeframe.SelectedIndex == -1)
                    return;

                string strTimeframe = cboTimeframe.SelectedValue.ToString();
                // "ALL" is sent as an empty timeframe segment. For example, Lab for DFN 123 with
                // ALL gives "BQI PATIENT LABS^123^".
                if (strTimeframe == "ALL") strTimeframe = "";

                int intDFN = this.m_PtDocument.DFN;
                string strDFN = intDFN.ToString();

                string strRPCParam = "";
                // Only these display texts map to a request name; any other type leaves
                // strRPCParam empty at this point.
                switch (strPccCode)
                {
                    case "Patient Education":
                        strRPCParam = "BQI PATIENT EDUCATION^" + strDFN + "^" + strTimeframe;
                        break;
                    case "Elder Care":
                        strRPCParam = "BQI PATIENT ELDER CARE^" + strDFN + "^" + strTimeframe;
                        break;
                    case "CPT":
                        strRPCParam = "BQI PATIENT CPTS^" + strDFN + "^" + strTimeframe;
                        break;
                    case "Exams":
                        strRPCParam = "BQI PATIENT EXAMS^" + strDFN + "^" + strTimeframe;
                        break;
                    case "Health Factors":
                        strRPCParam = "BQI PATIENT HEALTH FACTORS^" + strDFN + "^" + strTimeframe;
                        break;
                    case "Immunizations":
                        strRPCParam = "BQI PATIENT IMMUNIZATIONS^" + strDFN + "^" + strTimeframe;
                        break;
                    case "Lab":
                        strRPCParam = "BQI PATIENT LABS^" + strDFN + "^" + strTimeframe;
                        break;
                    case "Measurement":
                        strRPCParam = "BQI PATIENT MEASUREMENTS^" + strDFN + "^" + strTimeframe;
                        break;
                    case "Medication":
                        strRPCParam = "BQI PATIENT MEDICATIONS^" + strDFN + "^" + strTimeframe;
                        break;
                    case "Procedures":
                        strRPCParam = "BQI PATIENT PROCEDURES^" + strDFN + "^" + strTimeframe;
                        break;
                    case "Radiology":
                        strRPCParam = "BQI PATIENT RADIOLOGY^" + strDFN + "^" + strTimeframe;
                        break;
                    case "Skin Test":
                        strRPCParam = "BQI PATIENT SKIN TESTS^" + strDFN + "^" + strTimeframe;
                        break;
                }

                string strFilters = "";
                // The FILTER flag comes from the selected VFiles row. Only types flagged "Y" go on
                // to the filter tree, and an empty tree adds no segment at all.
                if (((DataRowView)cboType.SelectedItem)["FILTER"].ToString() == "Y")
                {
                    if (utrPCCFilters.GetNodeCount(true) > 0)
                    {
                        string strFilterInfo = String.Empty;
                        string strInclExclInfo = String.Empty;
                        string strGrpRegInfo = String.Empty;

                        // Each root that contributes gives one entry; entries are joined by
                        // character 29, and "REG=" is put once in front. Example: root A checked,
                        // plus root B unchecked with children X and Y checked, gives "REG=A",
                        // character 29, "B", character 25, "CGRP=X", character 24, "Y".
                        foreach (UltraTreeNode utrNodeParent in utrPCCFilters.Nodes)
                        {
                            if (utrNodeParent.IsRootLevelNode == false)
                            {
                                continue;
                            }

                            // parent node will either be standalone review or category
                            strInclExclInfo = String.Empty;
                            // A checked category sends only its own key, without its children. An
                            // unchecked category is sent only when at least one child is checked,
                            // and then its checked child keys are listed after it.
                            if (utrNodeParent.HasNodes == true)
                            {
                                if (utrNodeParent.CheckedState == CheckState.Checked)
                                {
                                    strInclExclInfo = utrNodeParent.Key.ToString();
                                }
                                else
                                {
                                    // Reset for each parent, so child keys from one category never
                                    // carry into the next.
                                    strGrpRegInfo = string.Empty;
                                    foreach (UltraTreeNode utrNodeChild in utrNodeParent.Nodes)
                                    {
                                        if (utrNodeChild.CheckedState == CheckState.Checked)
                                        {
                                            if (strInclExclInfo.Length > 0)
                                                strGrpRegInfo += Convert.ToChar(24).ToString() + utrNodeChild.Key.ToString();
                                            else
                                            {
                                                strInclExclInfo = utrNodeParent.Key.ToString();
                                                // The first checked child sets the parent key and
                                                // opens the "CGRP=" list; each further checked child
                                                // is appended after character 24.
                                                strGrpRegInfo = "CGRP=" + utrNodeChild.Key.ToString();
                                            }
                                        }
                                    }

                                    if (strGrpRegInfo.Length > 0)
                                        strInclExclInfo = strInclExclInfo + Convert.ToChar(25).ToString() + strGrpRegInfo;
                                }
                            }
                            else
                            {
                                // standalone review, indicate if it is checked
                                if (utrNodeParent.CheckedState == CheckState.Checked)
                                {
                                    strInclExclInfo = utrNodeParent.Key.ToString();
                                }
                            }

                            // Roots with nothing checked add nothing to the filter string.
                            if (strInclExclInfo.Length > 0)
                            {
                                if (strFilterInfo.Length > 0)
                                    strFilterInfo = strFilterInfo + Convert.ToChar(29).ToString() + strInclExclInfo;
                                else
                                    strFilterInfo = "REG=" + strInclExclInfo;

                            }
                        }

                        // This separator is added whenever the tree has nodes, so with nothing
                        // checked the request ends in "^" and an empty filter segment.
                        strRPCParam += "^";

                        if (strFilterInfo.Length > 0)
                            strRPCParam += strFilterInfo;
                    }
                }

                if (strPccCode == "" || strRPCParam == "")
                {
                    ugdPCC.DataSource = null;
                    ugdPCC.Update();
                    return;
                }

                // The result is named tmp_PtPCC, the name used to replace it in m_dsPatientView
                // below.
                DataTable dtbPCCData = DocManager.RPMSDataTable(strRPCParam, "tmp_PtPCC");

                iCareUtilities.UpdateTableValues(dtbPCCData);

                // A DataSet cannot hold two tables with the same name, so the old result is
                // removed before the copy is added. The grid then binds to the DataSet's copy.
                if (this.m_dsPatientView.Tables.IndexOf("tmp_PtPCC") != -1)
                    this.m_dsPatientView.Tables.Remove("tmp_PtPCC");
                this.m_dsPatientView.Tables.Add(dtbPCCData.Copy());

                if (strPccCode == "Lab")
                {
                    // For Lab, the grid binds to the default view filtered to PANEL_FLAG 'N' rows;
                    // every other type binds the whole table.
                    this.m_dsPatientView.Tables["tmp_PtPCC"].DefaultView.RowFilter = "PANEL_FLAG='N'";

                    ugdPCC.DataSource = this.m_dsPatientView.Tables["tmp_PtPCC"].DefaultView;
                }
                else
                    ugdPCC.DataSource = this.m_dsPatientView.Tables["tmp_PtPCC"];

                // hide all columns
                foreach (UltraGridColumn column in ugdPCC.Rows.Band.Columns)
                {
                    // Every column starts hidden, so only columns named in the visible list
                    // appear. Columns returned by the server but left out of the settings stay
                    // hidden.
                    column.Hidden = true;
                }

                // initialize Array program data with Info from Site Params file.
                string strVisibleColData = iCareUtilities.PCCColumnOrder(strPccCode, "V");  // Visible Columns
                // The visible list holds comma-separated internal names. Empty entries and names
                // absent from the result are skipped without advancing intVisColPos, so shown
                // columns get positions 0, 1, 2 and so on with no gaps.
                string[] strVisibleColsAry = strVisibleColData.Split(','); // Array of VISIBLE Cols

                int intVisColPos = 0;
                foreach (string strColInternalName in strVisibleColsAry)
                {
                    if (strColInternalName.Length > 0)
                    {
                        if (ugdPCC.Rows.Band.Columns.Exists(strColInternalName))
                        {
                            // display this column.
                            UltraGridColumn ugdColumn = ugdPCC.Rows.Band.Columns[strColInternalName];
                            ugdColumn.Hidden = false;

                            // An empty display name keeps the column's existing caption.
                            string strColDisplayName = iCareUtilities.PCCInternaltoDisplayName(strPccCode, strColInternalName);
                            int intColSize = iCareUtilities.PCCColumnSize(strPccCode, strColInternalName);

                            // set the column caption with the new caption.
                            if (strColDisplayName.Length > 0)
                            {
                                ugdColumn.Header.Caption = strColDisplayName;
                            }

                            ugdColumn.Header.VisiblePosition = intVisColPos++; // order as defined in Site Params file
                            ugdColumn.Width = intColSize;
                        }
                    }
                }

                // now sort the grid if possible.
                ugdPCC.Rows.Band.ResetSortedColumns();

                string strColSortData = iCareUtilities.PCCSortOrder(strPccCode);
                // Sort column names and directions are two parallel lists split on character 29.
                // i1 advances for each non-empty name, even one missing from the grid, so the nth
                // non-empty name pairs with the nth direction.
                string[] strColSortAry = strColSortData.Split(Convert.ToChar(29)); // Array of SORTable Cols

                // get sort order - direction.
                string strColSortDir = iCareUtilities.PCCSortDirection(strPccCode);
                string[] strColSortDirAry = strColSortDir.Split(Convert.ToChar(29));

                int i1 = 0;
                foreach (string strColSortName in strColSortAry)
                {
                    if (strColSortName.Length > 0)
                    {
                        if (ugdPCC.Rows.Band.Columns.Exists(strColSortName))
                        {
                            bool blnSortDir = false; // assume ASC
                            // Only "A" means ascending. Any other entry passes true, the
                            // descending flag of SortedColumns.Add.
                            if (strColSortDirAry[i1] != "A")
                                blnSortDir = true; // indicate DESC
                            ugdPCC.Rows.Band.SortedColumns.Add(strColSortName, blnSortDir);
                        }

                        i1++;
                    }
                }

                // Row counts and display formats are applied after binding and sorting, so they
                // describe the grid as just set up.
                iCareUtilities.UpdateStatusBarRowCounts(ugdPCC, ustsPCC);
                iCareUtilities.SetUGDisplayFormats(ugdPCC);

                switch (strPccCode)
                {
                    case "Measurement":
                        // Measurement values in VALUE are ordered by PCCMeasurementSortComparer
                        // rather than the column's default comparison.
                        ugdPCC.DisplayLayout.Bands[0].Columns["VALUE"].SortComparer = new PCCMeasurementSortComparer();
                        break;
                }

                // Any earlier DesignTime layout is replaced by a snapshot of the current display
                // layout, so it holds the columns, captions and sorting just set for this type.
                if (ugdPCC.Layouts.Exists("DesignTime")) ugdPCC.Layouts.Remove(ugdPCC.Layouts["DesignTime"]);
                ugdPCC.Layouts.Add("DesignTime");
                ugdPCC.Layouts["DesignTime"].Load(ugdPCC.DisplayLayout, PropertyCategories.All);


            }
            finally
            {
            }
        }

        /// <summary>
        /// Fetches demographics for Patient.DFN, replaces the Patient table and fills the header
        /// labels from its first row. It then makes separate requests for community alerts,
        /// allergies and barriers, each table replacing its namesake in m_dsPatientView.
        /// </summary>
        public void RefreshDemographics()
        {
            Cursor.Current = Cursors.WaitCursor;

            string strRPCParam = "BQI GET PATIENT DEMOGRAPHICS^" + Patient.DFN;
            DataTable dtbPatientDemo = DocManager.RPMSDataTable(strRPCParam, "Patient");

            if (this.m_dsPatientView.Tables.IndexOf("Patient") != -1)
            {
                this.m_dsPatientView.Tables.Remove("Patient");
            }

            // The fetched table is added as it is, not copied, so the Patient table in the DataSet
            // is the one just returned.
            this.m_dsPatientView.Tables.Add(dtbPatientDemo);

            DataRow rowCurrent = this.m_dsPatientView.Tables["Patient"].Rows[0];

            // strDispName keeps the same text that becomes the form title.
            strDispName = "RPMS iCare - " + iCareUtilities.RowToValStr(rowCurrent, "PATIENT_NAME");
            this.Text = strDispName;

            if (dtbPatientDemo.Columns.Contains("SENSITIVE_INDICATOR"))
            {
                if (iCareUtilities.RowToValStr(rowCurrent, "SENSITIVE_INDICATOR") == "Y")
                {
                    lblSensitiveImg.Visible = true;
                    // The name label moves right by the image's width to leave room for the
                    // sensitive-record image.
                    lblPatientName.Location = new Point(lblPatientName.Location.X + lblSensitiveImg.Width, lblPatientName.Location.Y);
                }
            }

            lblPatientName.Text = iCareUtilities.RowToValStr(rowCurrent, "PATIENT_NAME");
            Patient.PatientName = iCareUtilities.RowToValStr(rowCurrent, "PATIENT_NAME");

            // HRN holds several numbers separated by ";", which are shown one per line.
            lblHRNData.Text = (iCareUtilities.RowToValStr(rowCurrent, "HRN")).Replace(Convert.ToChar(";"), Convert.ToChar("\n"));
            string strHRNs = iCareUtilities.RowToValStr(rowCurrent, "HRN");
            string[] strHRNList = strHRNs.Split(Convert.ToChar(";"));
            // An upper bound above 2 means more than three entries; for example "1;2;3;4" has
            // upper bound 3. Only then does a tooltip show the full list, staying up for 32000 ms.
            if (strHRNList.GetUpperBound(0) > 2)
            {
                this.ttpHRNs = new ToolTip();
                ttpHRNs.SetToolTip(this.lblHRNData, this.lblHRNData.Text);
                ttpHRNs.AutoPopDelay = 32000;
                ttpHRNs.InitialDelay = 100;
                ttpHRNs.ReshowDelay = 100;
            }

            string strTemp = iCareUtilities.RowToValStr(rowCurrent, "SSN");
            if (strTemp != "")
                lblSSNData.Text = strTemp.ToString();
            else
                lblSSNData.Text = "";

            lblGenderData.Text = iCareUtilities.RowToValStr(rowCurrent, "SEX");
            lblAgeData.Text = iCareUtilities.RowToValStr(rowCurrent, "AGE");

            // 2.0.2.14 - show the DOB without the timestamp, but make sure we have a valid one
            DateTime dtgBirthDate = iCareUtilities.RowToValDT(rowCurrent, "DOB");
            // DateTime.MinValue is treated as no date, leaving the label blank instead of showing
            // that value.
            if (dtgBirthDate == DateTime.MinValue)
            {
                lblDOBData.Text = String.Empty;
            }
            else
            {
                lblDOBData.Text = dtgBirthDate.ToString(iCareUtilities.DateDispFormat());
            }

            // 2.0.2.14 - show the DOD without the timestamp, but make ure we have a valid one and show the label
            DateTime dtgDeathDate = iCareUtilities.RowToValDT(rowCurrent, "DOD");
            // blnDeceased records whether a death date was found, and the DOD label pair is shown
            // only in that case.
            if (dtgDeathDate == DateTime.MinValue)
            {
                this.lblDOD.Visible = false;
                this.lblDODData.Visible = false;
                blnDeceased = false;
            }
            else
            {
                this.lblDOD.Visible = true;
                this.lblDODData.Visible = true;
                lblDODData.Text = dtgDeathDate.ToString(iCareUtilities.DateDispFormat());
                blnDeceased = true;
            }

            lblCommunityData.Text = iCareUtilities.RowToValStr(rowCurrent, "COMMUNITY");
            // The existing comment gives the alignment change; it is needed because the label
            // starts out centred.
            lblCommunityData.TextAlign = ContentAlignment.MiddleLeft; //set alignment to middle left, initialized to middle center

            // now, check for community alerts and turn on the button if any are found. matching 
            // on community name should work (since a community has to be provided).
            strRPCParam = "BQI GET COMM ALERTS SPLASH^";
            // This request has an empty segment after the caret and returns alerts for all
            // communities. Matching to this patient is done locally by the filter below.
            DataTable dtbCommMatch = iCareDocumentManager.Current.RPMSDataTable(strRPCParam, "CommAlerts");

            // Single quotes are doubled so a community name with an apostrophe stays a valid
            // RowFilter literal. ToTable then copies only the matching rows, which are counted.
            dtbCommMatch.DefaultView.RowFilter = "COMMUNITY = '" + lblCommunityData.Text.Replace("'", "''") + "'";
            DataTable dtbTempTable = dtbCommMatch.DefaultView.ToTable();
            if (dtbTempTable.Rows.Count > 0)
            {
                this.ubtnCommunity.Enabled = true;
                this.ubtnCommunity.Visible = true;
            }
            else
            {
                this.ubtnCommunity.Visible = false;
                this.ubtnCommunity.Enabled = false;
            }

            lblAddressData.Text = iCareUtilities.RowToValStr(rowCurrent, "ADDRESS");
            lblCSZData.Text = iCareUtilities.RowToValStr(rowCurrent, "CITY_STATE_ZIP");
            lblPhoneData.Text = iCareUtilities.RowToValStr(rowCurrent, "HOME_PHONE");
            lblWorkPhoneData.Text = iCareUtilities.RowToValStr(rowCurrent, "WORK_PHONE");
            lblAltPhoneData.Text = iCareUtilities.RowToValStr(rowCurrent, "ALT_PHONE");
            lblDPCPData.Text = iCareUtilities.RowToValStr(rowCurrent, "DPCP");

            string strDFN = System.Convert.ToString(Patient.DFN);
            string strAllergiesRPCCall = (("BQI PATIENT ALLERGIES^" + strDFN));
            System.Data.DataTable dtbAllergies = DocManager.RPMSDataTable(strAllergiesRPCCall, "PatAllergies");

            if (this.m_dsPatientView.Tables.IndexOf("PatAllergies") != -1)
            {
                this.m_dsPatientView.Tables.Remove("PatAllergies");
            }
            this.m_dsPatientView.Tables.Add(dtbAllergies);

            // Allergies are sorted by onset date, and the grid binds to that sorted view.
            this.m_dsPatientView.Tables["PatAllergies"].DefaultView.Sort = "DATE_OF_ONSET";
            ugdPatAllergies.DataSource = this.m_dsPatientView.Tables["PatAllergies"].DefaultView;
            iCareUtilities.SetUGDisplayFormats(ugdPatAllergies);
            // Any old selection is cleared first. When rows exist, the first row becomes the
            // active, selected row and the pivot, the anchor that range selection starts from.
            this.ugdPatAllergies.Selected.Rows.Clear();
            if (ugdPatAllergies.Rows.Count > 0)
            {
                ugdPatAllergies.Rows[0].Activate();
                ugdPatAllergies.Rows[0].Selected = true;
                ((ISelectionManager)ugdPatAllergies).SetPivotItem(ugdPatAllergies.Rows[0], false);
            }

            string strBarriersRPCCall = "BQI PAT BARRIERS TO LEARNING^" + Patient.DFN.ToString();
            DataTable dtbBarriers = DocManager.RPMSDataTable(strBarriersRPCCall, "PatBarriers");

            if (this.m_dsPatientView.Tables.IndexOf("PatBarriers") != -1)
            {
                this.m_dsPatientView.Tables.Remove("PatBarriers");
            }
            // Unlike Patient and PatAllergies, the barriers table is stored as a copy; it is
            // sorted by TITLE.
            this.m_dsPatientView.Tables.Add(dtbBarriers.Copy());

            this.m_dsPatientView.Tables["PatBarriers"].DefaultView.Sort = "TITLE";
            ugdBarriers.DataSource = this.m_dsPatientView.Tables["PatBarriers"].DefaultView;
            iCareUtilities.SetUGDisplayFormats(ugdBarriers);
        }

        /// <summary>
        /// Reloads the documents grid only while it is unbound or its Tag is non-null, so setting
        /// Tag marks the tab for reload. The first run also builds the timeframe list, which
        /// defaults to T-1M.
        /// </summary>
        private void RefreshDocumentTab()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if ((ugdDocuments.DataSource == null) || (ugdDocuments.Tag != null))
                {
                    if (cboDocumentTimeFrame.DataSource == null)
                    {
                        // generate RelativeTimeframes list
                        if (this.m_dsPatientView.Tables.IndexOf("RelPastTimeframes") == -1)
                        {
                            this.m_dsPatientView.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelPastTimeframes", false).Copy());
                        }

                        // assign the relative combo box
                        cboDocumentTimeFrame.DisplayMember = "REL_TF_DESC";
                        cboDocumentTimeFrame.ValueMember = "REL_TF_CODE";

                        DataTable dtbCboDocumentTimeframes = this.m_dsPatientView.Tables["RelPastTimeframes"].Copy();

                        // Tag holds "Initializing" only while the list is bound and its default
                        // chosen, and is set back to null right after.
                        cboDocumentTimeFrame.Tag = "Initializing";
                        this.cboDocumentTimeFrame.DataSource = dtbCboDocumentTimeframes.DefaultView;

                        // select last month
                        for (int i = 0; i < cboDocumentTimeFrame.Items.Count; i++)
                        {
                            DataRowView rdoTimeframe = (DataRowView)cboDocumentTimeFrame.Items[i];
                            // Unlike the PCC list, T-1M is kept here and chosen as the default.
                            if (rdoTimeframe["REL_TF_CODE"].ToString() == "T-1M")
                            {
                                cboDocumentTimeFrame.SelectedIndex = i;
                                break;
                            }
                        }
                        cboDocumentTimeFrame.Tag = null;
                    }

                    if (this.m_dsPatientView.Tables.IndexOf("PatDocumentsTab") != -1)
                    {
                        this.m_dsPatientView.Tables.Remove("PatDocumentsTab");
                    }

                    string strRPCTimeframe = cboDocumentTimeFrame.SelectedValue.ToString();
                    // As in RefreshPCCView, "ALL" is sent as an empty timeframe segment.
                    if (strRPCTimeframe == "ALL") strRPCTimeframe = "";
                    string strRPCParam = "BQI GET DOC LIST BY PAT^" + Patient.DFN.ToString() + "^" + strRPCTimeframe;
                    DataTable dtbPatDoc = DocManager.RPMSDataTable(strRPCParam, "PatDocumentsTab");

                    // explicitly clear deletion info from datatable
                    dtbPatDoc.AcceptChanges();
                    // Copy keeps row states, so accepting changes first means the stored copy
                    // carries no pending changes.
                    this.m_dsPatientView.Tables.Add(dtbPatDoc.Copy());

                    // The grid binds to a further copy, so changes made through the grid do not
                    // reach PatDocumentsTab in the DataSet.
                    ugdDocuments.DataSource = (this.m_dsPatientView.Tables["PatDocumentsTab"].Copy());
                    // Clearing Tag means later calls skip the reload until the grid is unbound or
                    // Tag is set again.
                    ugdDocuments.Tag = null;
                    iCareUtilities.SetUGDisplayFormats(ugdDocuments);
                    // The DATETIME format is set after SetUGDisplayFormats, so it stays in force
                    // over whatever format that call sets.
                    ugdDocuments.Rows.Band.Columns["DATETIME"].Format = iCareUtilities.DateTimeDispFormat();

                    iCareUtilities.UpdateStatusBarRowCounts(ugdDocuments, ustsDocuments);

                    // Set formats for group by boxes
                    iCareUtilities.SetUGGroupByFormat(ugdDocuments);

                    // As in RefreshPCCView, DesignTime is replaced with a snapshot of the layout
                    // just built.
                    if (ugdDocuments.Layouts.Exists("DesignTime")) ugdDocuments.Layouts.Remove(ugdDocuments.Layouts["DesignTime"]);
                    ugdDocuments.Layouts.Add("DesignTime");
                    ugdDocuments.Layouts["DesignTime"].Load(ugdDocuments.DisplayLayout, PropertyCategories.All);

                }
            }
            finally 
            {
            }
        }
    }
}
