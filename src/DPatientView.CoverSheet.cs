/*
 * Fills the patient view form's cover sheet: two timeframe pickers and four grids (providers,
 * insurance, panels, registers), all loaded from RPMS requests keyed by the patient's DFN. Each
 * section is fetched and bound only while its grid has no data source, and the results are kept in
 * the form's shared m_dsPatientView data set. The providers grid also reloads whenever its Tag is
 * set. The Cover Sheet tab's Tag works as a one-shot flag: when set, layout is suspended and the
 * group boxes are expanded, and the finally block resumes layout and clears the flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace GalvoZa.iCare
{
    public partial class DPatientView : Form
    {
        #region // Private Methods
        /// <summary>
        /// Runs each time the cover sheet is shown, and again when leaving it. Because of the
        /// DataSource checks, later calls do no data work except for sections that were never
        /// bound, or the providers grid when it is flagged through its Tag.
        /// </summary>
        private void RefreshCoverSheet()
        {
            // We run this before we try to switch to the cover sheet to update its data and presentation whenever its selected and
            // then as we leave it 
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A non-null tab Tag is the only case that suspends layout here. The finally block
                // tests the same Tag before resuming, so each SuspendLayout is paired with a
                // ResumeLayout even if loading throws.
                if (utcPatientView.Tabs["Cover Sheet"].Tag != null)
                {
                    // Apparently if the tab caption is sufficiently long, you cannot avoid seeing the layout restructure, 
                    // but at least use these mechanisms to try to minimize it
                    this.utpcCoverSheet.SuspendLayout();
                    this.utpcCoverSheet_Fill_Panel.SuspendLayout();
                    this.splCoverSheet.SuspendLayout();
                    this.splCoverSheetLeftCol.SuspendLayout();
                    this.splCoverSheetLeftColTop.SuspendLayout();
                    this.uegbVisits.SuspendLayout();
                    this.uegbVisitsPanel.SuspendLayout();
                    this.uegbSchedAppts.SuspendLayout();
                    this.uegbSchedApptsPanel.SuspendLayout();
                    this.uegbProviders.SuspendLayout();
                    this.uegbProvidersPanel.SuspendLayout();
                    this.splCoverSheetRightCol.SuspendLayout();
                    this.splCoverSheetRightColTop.SuspendLayout();
                    this.uegbInsurance.SuspendLayout();
                    this.uegbInsurancePanel.SuspendLayout();
                    this.uegbPanels.SuspendLayout();
                    this.uegbPanelsPanel.SuspendLayout();
                    this.uegbRegisters.SuspendLayout();

                    // Every group box is expanded while layout is suspended, so the change is laid
                    // out in one pass on resume.
                    uegbVisits.Expanded = true;
                    uegbSchedAppts.Expanded = true;
                    uegbProviders.Expanded = true;
                    uegbInsurance.Expanded = true;
                    uegbPanels.Expanded = true;
                    uegbRegisters.Expanded = true;

                    this.Refresh();
                }

                string sDFN;
                int i;

                // The DFN string is appended after a caret to each RPMS request below.
                sDFN = Convert.ToString(this.Patient.DFN);

                // Sizes the split container to the fill panel's client area before any grid is
                // filled.
                splCoverSheet.Size = utpcCoverSheet_Fill_Panel.DisplayRectangle.Size;

                string sSQL;

                // The past timeframe list is loaded the first time through, or again when the
                // recent visits grid carries a Tag. The grid itself is not bound in this method.
                if ((this.ugdRecentVisits.DataSource == null) || (this.ugdRecentVisits.Tag != null))
                {
                    if (this.m_dsPatientView.Tables.IndexOf("RelPastTimeframes") == -1)
                    {
                        // A DataTable can belong to only one DataSet, so the shared global table
                        // is copied before it is added. The IndexOf check prevents adding the same
                        // table name twice, which would throw.
                        this.m_dsPatientView.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelPastTimeframes", false).Copy());
                    }

                    // The combo is bound once. The loop then selects the row whose code is "T-1M".
                    // If no row matches, the selection stays wherever binding left it.
                    if (this.cboLastVisit.DataSource == null)
                    {
                        this.cboLastVisit.DisplayMember = "REL_TF_DESC";
                        this.cboLastVisit.ValueMember = "REL_TF_CODE";
                        this.cboLastVisit.DataSource = this.m_dsPatientView.Tables["RelPastTimeframes"].DefaultView;
                        for (i = 0; i < this.cboLastVisit.Items.Count; i++)
                        {
                            DataRowView drv = (DataRowView)this.cboLastVisit.Items[i];

                            if (drv["REL_TF_CODE"].ToString() == "T-1M")
                            {
                                this.cboLastVisit.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }

                // Uses the same pattern as the past timeframes, but with the future table and
                // default code "T+1M". It runs only until the scheduled appointments grid is
                // bound.
                if (this.ugdSchedAppts.DataSource == null)
                {
                    if (this.m_dsPatientView.Tables.IndexOf("RelFutureTimeframes") == -1)
                    {
                        this.m_dsPatientView.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelFutureTimeframes", false).Copy());
                    }

                    if (this.cboNextAppt.DataSource == null)
                    {
                        this.cboNextAppt.DisplayMember = "REL_TF_DESC";
                        this.cboNextAppt.ValueMember = "REL_TF_CODE";
                        this.cboNextAppt.DataSource = this.m_dsPatientView.Tables["RelFutureTimeframes"].DefaultView;
                        for (i = 0; i < this.cboNextAppt.Items.Count; i++)
                        {
                            DataRowView drv = (DataRowView)this.cboNextAppt.Items[i];

                            if (drv["REL_TF_CODE"].ToString() == "T+1M")
                            {
                                this.cboNextAppt.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }

                if ((this.ugdProviders.DataSource == null) || (this.ugdProviders.Tag != null))
                {
                    // For example, DFN 123 gives "BQI PATIENT PROVIDERS^123".
                    sSQL = "BQI PATIENT PROVIDERS^" + sDFN;
                    DataTable dtPatProv;
                    dtPatProv = this.DocManager.RPMSDataTable(sSQL, "PatProvs");

                    // On a reload the grid is already bound to the existing PatProvs table.
                    // Clearing it and importing rows keeps that binding, where replacing the table
                    // would leave the grid pointing at the old one.
                    if (this.m_dsPatientView.Tables.IndexOf("PatProvs") != -1)
                    {
                        this.m_dsPatientView.Tables["PatProvs"].Clear();
                        foreach (DataRow dr in dtPatProv.Rows)
                        {
                            this.m_dsPatientView.Tables["PatProvs"].ImportRow(dr);
                        }
                    }
                    else
                    {
                        this.m_dsPatientView.Tables.Add(dtPatProv);
                        this.ugdProviders.DataSource = this.m_dsPatientView.Tables["PatProvs"];
                    }

                    // Every column is hidden first. Only columns named in the configured order are
                    // then shown again.
                    iCareUtilities.ConvertLookupColumns(this.ugdProviders, "BQI GET VFILE DISPLAY^Designated Provider");
                    foreach (UltraGridColumn ugc in this.ugdProviders.Rows.Band.Columns)
                    {
                        ugc.Hidden = true;
                    }

                    string sProvOrder = iCareUtilities.ProvidersColumnOrder("Designated Provider", "V");

                    // For example, an order string "X,,Y" splits into "X", "" and "Y". The empty
                    // entry is skipped, and "X" and "Y" are shown only if the grid has columns
                    // with those keys.
                    string[] sProvCols = sProvOrder.Split(',');

                    foreach (string sProvCol in sProvCols)
                    {
                        if (sProvCol.Length > 0)
                        {
                            // Turn back on the ones they want ot see and set the appropriate headers
                            if (this.ugdProviders.Rows.Band.Columns.Exists(sProvCol))
                            {
                                UltraGridColumn ugc = this.ugdProviders.Rows.Band.Columns[sProvCol];
                                ugc.Hidden = false;
                                string sCaption = iCareUtilities.ProvidersCodetoDisplayName("Designated Provider", sProvCol);
                                // An empty display name leaves the column's existing header
                                // caption in place.
                                if (sCaption.Length > 0) ugc.Header.Caption = sCaption;
                            }
                        }
                    }

                    iCareUtilities.SetUGDisplayFormats(this.ugdProviders);

                    // Clears any previous selection, then activates and selects the first row. An
                    // empty result leaves nothing selected.
                    this.ugdProviders.Selected.Rows.Clear();
                    if (this.ugdProviders.Rows.Count > 0)
                    {
                        this.ugdProviders.Rows[0].Activate();
                        this.ugdProviders.Rows[0].Selected = true;
                        this.ugdProviders.SetPivotItem(this.ugdProviders.Rows[0], false);
                    }

                    // This is here because multiple modes were causing some issues, but until we determine if
                    // that is even wise or necessary, we will force some consistency here
                    iCareUtilities.SetUGDisplayFormats(this.ugdProviders);
                    this.ugdProviders.Selected.Rows.Clear();
                    if (this.ugdProviders.Rows.Count > 0)
                    {
                        this.ugdProviders.Rows[0].Activate();
                        this.ugdProviders.Rows[0].Selected = true;
                        this.ugdProviders.SetPivotItem(this.ugdProviders.Rows[0], false);
                    }
                    // Clearing the Tag means the next refresh skips the providers reload unless it
                    // is flagged again.
                    this.ugdProviders.Tag = null;
                }

                if (this.ugdInsurance.DataSource == null)
                {
                    sSQL = "BQI PATIENT INSURANCE^" + sDFN;
                    DataTable dtPatIns;
                    dtPatIns = this.DocManager.RPMSDataTable(sSQL, "PatInsurance");
                    // The sorted DefaultView is bound rather than the table, so the grid opens
                    // ordered by EFFECTIVE_DATE ascending.
                    this.m_dsPatientView.Tables.Add(dtPatIns.Copy());
                    this.m_dsPatientView.Tables["PatInsurance"].DefaultView.Sort = "EFFECTIVE_DATE";
                    this.ugdInsurance.DataSource = this.m_dsPatientView.Tables["PatInsurance"].DefaultView;

                    iCareUtilities.SetUGDisplayFormats(this.ugdInsurance);

                    this.ugdInsurance.Selected.Rows.Clear();
                    if (this.ugdInsurance.Rows.Count > 0)
                    {
                        this.ugdInsurance.Rows[0].Activate();
                        this.ugdInsurance.Rows[0].Selected = true;
                        this.ugdInsurance.SetPivotItem(this.ugdInsurance.Rows[0], false);
                    }
                }

                if (this.ugdPanels.DataSource == null)
                {
                    // The request also carries DUZ from the current connection. For example, DFN
                    // 123 and DUZ 45 give "BQI GET PANELS BY PATIENT^123^45".
                    sSQL = "BQI GET PANELS BY PATIENT^" + sDFN + "^" + iCareDocumentManager.Current.ConnectInfo.DUZ;
                    DataTable dtPatPanels;
                    dtPatPanels = this.DocManager.RPMSDataTable(sSQL, "PatPanels");
                    // The column is added as a string column with no type given, and each row is
                    // filled from that row's OWNER and PANEL_IEN values.
                    dtPatPanels.Columns.Add("SHARE_ACCESS");
                    foreach (DataRow dr in dtPatPanels.Rows)
                    {
                        dr["SHARE_ACCESS"] = iCareUtilities.SharedAccess(iCareUtilities.RowToValStr(dr, "OWNER"), iCareUtilities.RowToValStr(dr, "PANEL_IEN"));
                    }

                    // Need a primary key to make hiding the duped display column work properly; grid will have issues hiding the column otherwise
                    // because it will hide the related columns as well!
                    DataColumn dc = dtPatPanels.Columns["PANEL_ID"];
                    // Setting the key throws if PANEL_ID holds duplicate or null values. In that
                    // case the panels grid stays unbound and is retried on the next refresh. The
                    // key is set before Copy so the copied table keeps it.
                    dtPatPanels.PrimaryKey = new DataColumn[] {dc};

                    this.m_dsPatientView.Tables.Add(dtPatPanels.Copy());
                    this.ugdPanels.DataSource = this.m_dsPatientView.Tables["PatPanels"].DefaultView;

                    iCareUtilities.SetUGDisplayFormats(this.ugdPanels);

                    this.ugdPanels.Selected.Rows.Clear();
                    if (this.ugdPanels.Rows.Count > 0)
                    {
                        this.ugdPanels.Rows[0].Activate();
                        this.ugdPanels.Rows[0].Selected = true;
                        this.ugdPanels.SetPivotItem(this.ugdPanels.Rows[0], false);
                    }

                    this.ugdPanels.Rows.Band.SortedColumns.Clear();
                    // Passing false to Add gives an ascending sort by PANEL_NAME.
                    this.ugdPanels.Rows.Band.SortedColumns.Add("PANEL_NAME", false);
                }

                if (this.ugdRegisters.DataSource == null)
                {
                    sSQL = "BQI PATIENT RPMS REGISTERS^" + sDFN;
                    DataTable dtPatRegs;
                    dtPatRegs = this.DocManager.RPMSDataTable(sSQL, "PatRegs");
                    this.m_dsPatientView.Tables.Add(dtPatRegs.Copy());
                    // The grid is bound to the table itself, not its DefaultView. Ordering comes
                    // from the grid's sorted columns set below.
                    this.ugdRegisters.DataSource = this.m_dsPatientView.Tables["PatRegs"];

                    this.ugdRegisters.Selected.Rows.Clear();
                    if (this.ugdRegisters.Rows.Count > 0)
                    {
                        this.ugdRegisters.Rows[0].Activate();
                        this.ugdRegisters.Rows[0].Selected = true;
                        this.ugdRegisters.SetPivotItem(this.ugdRegisters.Rows[0], false);
                    }

                    iCareUtilities.SetUGDisplayFormats(this.ugdRegisters);

                    this.ugdRegisters.Rows.Band.SortedColumns.Clear();
                    // Sorts ascending by REG_STAT, then by COMBINED within equal REG_STAT values.
                    this.ugdRegisters.Rows.Band.SortedColumns.Add("REG_STAT", false);
                    this.ugdRegisters.Rows.Band.SortedColumns.Add("COMBINED", false);
                }
            }
            finally
            {
                if (utcPatientView.Tabs["Cover Sheet"].Tag != null)
                {
                    this.utpcCoverSheet.ResumeLayout(true);
                    this.utpcCoverSheet_Fill_Panel.ResumeLayout(true);
                    this.splCoverSheet.ResumeLayout(true);
                    this.splCoverSheetLeftCol.ResumeLayout(true);
                    this.splCoverSheetLeftColTop.ResumeLayout(true);
                    this.uegbVisits.ResumeLayout(true);
                    this.uegbVisitsPanel.ResumeLayout(true);
                    this.uegbSchedAppts.ResumeLayout(true);
                    this.uegbSchedApptsPanel.ResumeLayout(true);
                    this.uegbProviders.ResumeLayout(true);
                    this.uegbProvidersPanel.ResumeLayout(true);
                    this.splCoverSheetRightCol.ResumeLayout(true);
                    this.splCoverSheetRightColTop.ResumeLayout(true);
                    this.uegbInsurance.ResumeLayout(true);
                    this.uegbInsurancePanel.ResumeLayout(true); 
                    this.uegbPanels.ResumeLayout(true);
                    this.uegbPanelsPanel.ResumeLayout(true);
                    this.uegbRegisters.ResumeLayout(true);
                }
                // Runs whether or not loading succeeded, so layout suspension and group expansion
                // happen at most once per setting of the tab Tag.
                utcPatientView.Tabs["Cover Sheet"].Tag = null;
            }
        }
        #endregion // Private Methods

    }
}
