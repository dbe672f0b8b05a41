/*
 * Loads, checks and saves four pages of the user preferences dialog: the default My Patients
 * panel, the startup view, the patient view and community alerts. Change events on each page's
 * controls raise that page's dirty flag. Each page has a validation method that sets or clears an
 * error icon per control through errDUserAppPrefs, and a save method that builds caret-separated
 * RPC strings. InitStartupView must run before SaveStartupView, since it binds the panel and
 * patient-tab combo boxes and keeps the loaded values in the m_strOrig* fields. InitCommAlertSetup
 * keeps its table in m_dsUserPrefs so that SaveCommAlertsSetup can send only the rows the grid
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// The default-panel, startup-view, patient-view and community-alert pages of the user
    /// preferences: loading them, checking them and saving them to the server.
    /// BQI SET USER PREFS^startupView^panelOwner^panelIEN^recordView^patientTabIEN stores the
    /// startup and patient view (startup views: P panel list, F flag list, S split view, O split
    /// view with community alerts, C community alerts, V a panel view; record view X =
    /// maximized); BQI GET USER PREFS returns them as DEFAULT_VIEW, OWNER, PANEL_IEN, PANEL_ID,
    /// RECORD_VIEW and PATIENT_VIEW.
    /// </summary>
    public partial class DUserAppPrefs
    {
        /// <summary>
        /// Wired to the default panel controls' change events; it only raises IsDefDirty. The three
        /// handlers below do the same for their own pages.
        /// </summary>
        private void DefIsDirty(object sender, EventArgs e)
        {
            this.IsDefDirty = true;
        }

        private void StartupIsDirty(object sender, EventArgs e)
        {
            this.IsStartupDirty = true;
        }

        private void PatientViewIsDirty(object sender, EventArgs e)
        {
            this.IsPatientViewDirty = true;
        }

        private void CommAlertsIsDirty(object sender, EventArgs e)
        {
            this.IsCommAlertsDirty = true;
        }

        /// <summary>
        /// Runs the RPC through RPMSDataTable and reads RESULT from the first row as an integer. An
        /// empty reply gives 0, so callers that test for 1 treat no reply as a failure.
        /// </summary>
        private static int SendUserPrefsRPC(string strRPC)
        {
            DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC, "tmp_UserPrefs");
            return dt.Rows.Count > 0 ? iCareUtilities.RowToValInt(dt.Rows[0], "RESULT") : 0;
        }

        /// <summary>
        /// Reads one column of the DataRowView behind a bound combo box's selection. With no
        /// selection, or an item that is not a DataRowView, it returns an empty string, so an
        /// unselected combo adds an empty RPC piece instead of throwing.
        /// </summary>
        private static string SelectedColumn(ComboBox cbo, string strColumn)
        {
            DataRowView drv = cbo.SelectedItem as DataRowView;
            return drv == null ? string.Empty : drv[strColumn].ToString();
        }

        #region Default panel (My Patients)

        /// <summary>
        /// Returns false if any rule fails, but every check still runs, so each control's error
        /// icon is set or cleared in a single pass.
        /// </summary>
        private bool ValidateDefMyPats()
        {
            bool isValid = true;
            // At least one patient kind, or No Patients, must be checked.
            if (!chkNoPatients.Checked && !chkDPCP.Checked && !chkCaseManager.Checked && !chkPrimary.Checked && !chkBoth.Checked)
            {
                errDUserAppPrefs.SetError(chkNoPatients, "Please select the patients for your default panel, or no patients.");
                isValid = false;
            }
            else
            {
                errDUserAppPrefs.SetError(chkNoPatients, string.Empty);
            }
            // Each of the four patient kinds is filtered by a provider, so any of them makes
            // cboDPCPProv required. The bool &= always evaluates its right side, so every
            // CheckSelected call runs and clears stale errors even after an earlier failure.
            bool bNeedsProvider = chkDPCP.Checked || chkPrimary.Checked || chkBoth.Checked || chkCaseManager.Checked;
            isValid &= CheckSelected(cboDPCPProv, bNeedsProvider, "Please select a provider.");
            isValid &= CheckSelected(cboPrimNumOfVisits, chkPrimary.Checked, "Please select the number of visits.");
            isValid &= CheckSelected(cboPrimTimeframe, chkPrimary.Checked, "Please select a timeframe.");
            isValid &= CheckSelected(cboBothNumOfVisits, chkBoth.Checked, "Please select the number of visits.");
            isValid &= CheckSelected(cboBothTimeframe, chkBoth.Checked, "Please select a timeframe.");
            // Case manager counts every item in the specialty list, not only the selected ones.
            if (chkCaseManager.Checked && lstSpecProvTypes.Items.Count == 0)
            {
                errDUserAppPrefs.SetError(lstSpecProvTypes, "Please select at least one specialty provider type.");
                isValid = false;
            }
            else
            {
                errDUserAppPrefs.SetError(lstSpecProvTypes, string.Empty);
            }
            return isValid;
        }

        /// <summary>
        /// Passes when the combo is not required or has a selection. For example, with chkPrimary
        /// unchecked, cboPrimTimeframe passes at SelectedIndex -1 and its error is cleared.
        /// </summary>
        private bool CheckSelected(ComboBox cbo, bool bRequired, string strError)
        {
            bool isValid = !bRequired || cbo.SelectedIndex != -1;
            errDUserAppPrefs.SetError(cbo, isValid ? string.Empty : strError);
            return isValid;
        }

        /// <summary>
        /// Sends one BQI SET USER MY PATIENTS DEF per kind of My Patients list; an unchecked
        /// kind sends empty PARMS, which clears it.
        /// </summary>
        private void SaveDefMyPats()
        {
            // Every kind shares this provider piece; with no provider selected it is just PROV=.
            string strProv = "PROV=" + SelectedColumn(cboDPCPProv, "IEN");
            // FS separates the name=value pairs inside one definition's PARMS.
            string FS = '\x1C'.ToString();
            Dictionary<string, string> defs = new Dictionary<string, string>();
            defs["MY PATIENTS-DPCP"] = chkDPCP.Checked ? strProv : string.Empty;
            // Example: provider IEN 5, two visits and timeframe code T give PROV=5, VISITS=2 and
            // TMFRAME=T joined by FS. VISITS takes the combo's text, while TMFRAME takes the
            // REL_TF_CODE column.
            defs["MY PATIENTS-PRIMARY"] = chkPrimary.Checked
                ? strProv + FS + "VISITS=" + cboPrimNumOfVisits.Text + FS + "TMFRAME=" + SelectedColumn(cboPrimTimeframe, "REL_TF_CODE")
                : string.Empty;
            defs["MY PATIENTS-PRIMARY/SECONDARY"] = chkBoth.Checked
                ? strProv + FS + "VISITS=" + cboBothNumOfVisits.Text + FS + "TMFRAME=" + SelectedColumn(cboBothTimeframe, "REL_TF_CODE")
                : string.Empty;
            string strSpecs = string.Empty;
            if (chkCaseManager.Checked)
            {
                // Takes the IEN of every item in the list; items that are not DataRowView are
                // skipped.
                List<string> specs = new List<string>();
                foreach (object o in lstSpecProvTypes.Items)
                {
                    DataRowView drv = o as DataRowView;
                    if (drv != null) specs.Add(drv["IEN"].ToString());
                }
                strSpecs = strProv + FS + "SPEC=" + string.Join('\u001D'.ToString(), specs.ToArray());
            }
            defs["MY PATIENTS-SPECIALTY PROVIDER"] = strSpecs;

            // All four definitions are sent, including empty ones, so unchecking a kind clears it
            // on the server. Each failure shows its own message, and the remaining kinds are still
            // sent.
            foreach (KeyValuePair<string, string> def in defs)
            {
                if (SendUserPrefsRPC("BQI SET USER MY PATIENTS DEF^" + def.Key + "^" + def.Value) != 1)
                {
                    MessageBox.Show(this, "Error: Unable to save the " + def.Key + " default panel setup, please try again later.");
                }
            }
            WasDefSaved = true;
        }

        #endregion

        #region Startup and patient view

        /// <summary>
        /// S, and any unknown or empty code, fall through to radSplitView, so a stored value this
        /// list doesn't know still checks a button.
        /// </summary>
        private RadioButton StartupRadio(string strCode)
        {
            switch (strCode)
            {
                case "P": return radPanelList;
                case "F": return radFlagView;
                case "O": return radSplitViewOther;
                case "C": return radCommAlerts;
                case "V": return radPanelView;
                default: return radSplitView;
            }
        }

        /// <summary>
        /// The reverse of StartupRadio. It returns the first code whose radio is checked, trying S
        /// last, and returns S when none is checked.
        /// </summary>
        private string StartupCode()
        {
            foreach (string strCode in new string[] { "P", "F", "O", "C", "V", "S" })
            {
                if (StartupRadio(strCode).Checked) return strCode;
            }
            return "S";
        }

        private void InitStartupView()
        {
            DataTable dtPrefs = iCareDocumentManager.Current.RPMSDataTable("BQI GET USER PREFS", "tmp_UserPrefs");
            DataRow dr = dtPrefs.Rows.Count > 0 ? dtPrefs.Rows[0] : null;
            // No reply row means no stored preference: split view with every other value empty.
            m_strOrigDefView = dr == null ? "S" : iCareUtilities.RowToValStr(dr, "DEFAULT_VIEW");
            m_strOrigOwner = dr == null ? string.Empty : iCareUtilities.RowToValStr(dr, "OWNER");
            m_strOrigPanelIEN = dr == null ? string.Empty : iCareUtilities.RowToValStr(dr, "PANEL_IEN");
            m_strOrigPanelID = dr == null ? string.Empty : iCareUtilities.RowToValStr(dr, "PANEL_ID");
            m_strOrigPatView = dr == null ? string.Empty : iCareUtilities.RowToValStr(dr, "PATIENT_VIEW");
            m_strOrigPatViewSize = dr == null ? string.Empty : iCareUtilities.RowToValStr(dr, "RECORD_VIEW");

            // The panels a panel view can start with.
            DataTable dtPanels = iCareDocumentManager.Current.RPMSDataTable("BQI GET PANEL LIST", "StartupPanels");
            // Sorting the DefaultView orders the combo's Items by name, so the index search below
            // finds the row's sorted position.
            dtPanels.DefaultView.Sort = "PANEL_NAME";
            cboPanelList.DisplayMember = "PANEL_NAME";
            cboPanelList.ValueMember = "PANEL_ID";
            cboPanelList.DataSource = dtPanels.DefaultView;
            // Cleared first, so a stored PANEL_ID that is missing from the list leaves nothing
            // selected. ValidateStartupView rejects that only when the panel view is chosen.
            cboPanelList.SelectedIndex = -1;
            for (int i = 0; i < cboPanelList.Items.Count; i++)
            {
                // Matches on PANEL_ID rather than PANEL_IEN, the key SaveStartupView keeps in
                // m_strOrigPanelID.
                if (((DataRowView)cboPanelList.Items[i])["PANEL_ID"].ToString() == m_strOrigPanelID)
                {
                    cboPanelList.SelectedIndex = i;
                    break;
                }
            }
            StartupRadio(m_strOrigDefView).Checked = true;

            // The patient record tabs a patient view can open on.
            DataTable dtTabs = iCareUtilities.RPMSGetGlobalTable("Tabs", false).Copy();
            dtTabs.DefaultView.RowFilter = "TAB_TYPE = 'Patient'";
            // ToTable keeps only the Patient rows, so the combo binds to those tabs alone.
            DataTable dtPatTabs = dtTabs.DefaultView.ToTable();
            cboPatientView.DisplayMember = "TAB_NAME";
            cboPatientView.ValueMember = "IEN";
            cboPatientView.DataSource = dtPatTabs;
            cboPatientView.SelectedIndex = -1;
            for (int i = 0; i < cboPatientView.Items.Count; i++)
            {
                if (((DataRowView)cboPatientView.Items[i])["IEN"].ToString() == m_strOrigPatView)
                {
                    cboPatientView.SelectedIndex = i;
                    break;
                }
            }
            // Only X means maximized; any other stored value, including empty, selects minimized.
            radMaximized.Checked = m_strOrigPatViewSize == "X";
            radMinimized.Checked = m_strOrigPatViewSize != "X";
        }

        private bool ValidateStartupView()
        {
            // The panel list needs a selection only when the panel view (V) is chosen.
            bool isValid = !radPanelView.Checked || cboPanelList.SelectedIndex != -1;
            errDUserAppPrefs.SetError(cboPanelList, isValid ? string.Empty : "Please select the panel to open at startup.");
            return isValid;
        }

        private bool ValidatePatientView()
        {
            bool isValid = cboPatientView.SelectedIndex != -1;
            errDUserAppPrefs.SetError(cboPatientView, isValid ? string.Empty : "Please select the tab a patient record opens on.");
            return isValid;
        }

        /// <summary>
        /// Sends the startup and patient view settings in one RPC; owner and panel IEN are filled
        /// only for V. The m_strOrig* fields are updated only after the server returns 1, so a
        /// failed save keeps the values that were loaded.
        /// </summary>
        private void SaveStartupView()
        {
            string strCode = StartupCode();
            string strOwner = string.Empty;
            string strPanelIEN = string.Empty;
            if (strCode == "V")
            {
                strOwner = SelectedColumn(cboPanelList, "OWNER");
                strPanelIEN = SelectedColumn(cboPanelList, "PANEL_IEN");
            }
            string strRPC = "BQI SET USER PREFS^" + strCode + "^" + strOwner + "^" + strPanelIEN + "^"
                + (radMaximized.Checked ? "X" : string.Empty) + "^" + SelectedColumn(cboPatientView, "IEN");
            if (SendUserPrefsRPC(strRPC) != 1)
            {
                MessageBox.Show(this, "Error: Unable to save the startup and patient view settings, please try again later.");
                return;
            }
            m_strOrigDefView = strCode;
            m_strOrigOwner = strOwner;
            m_strOrigPanelIEN = strPanelIEN;
            // PANEL_ID is kept alongside the IEN so that it matches the key InitStartupView looks
            // up.
            m_strOrigPanelID = strCode == "V" ? SelectedColumn(cboPanelList, "PANEL_ID") : string.Empty;
            m_strOrigPatView = SelectedColumn(cboPatientView, "IEN");
            m_strOrigPatViewSize = radMaximized.Checked ? "X" : string.Empty;
        }

        #endregion

        #region Community alerts

        /// <summary>
        /// Loads the user's community alert settings into the grid; ON_OFF is the check box
        /// for STATUS ON.
        /// </summary>
        private void InitCommAlertSetup()
        {
            DataTable dt = iCareDocumentManager.Current.RPMSDataTable("BQI GET COMM ALERTS VIEW", "tmp_UserCommAlertPrefs");
            // STATUS and ON_OFF are added when the reply lacks them, so the loop below and
            // SaveCommAlertsSetup can always read both.
            if (!dt.Columns.Contains("STATUS")) dt.Columns.Add("STATUS", typeof(string));
            if (!dt.Columns.Contains("ON_OFF")) dt.Columns.Add("ON_OFF", typeof(bool));
            foreach (DataRow dr in dt.Rows)
            {
                // A MANDATORY display group is checked whatever its STATUS.
                dr["ON_OFF"] = iCareUtilities.RowToValStr(dr, "STATUS") == "ON" || iCareUtilities.RowToValStr(dr, "DISPLAY_GROUP") == "MANDATORY";
            }
            // Makes the loaded values the baseline, so only rows the user edits afterwards become
            // Modified.
            dt.AcceptChanges();
            // Drops the table from an earlier load first, because adding a second table with the
            // same name to the DataSet throws.
            if (m_dsUserPrefs.Tables.IndexOf("tmp_UserCommAlertPrefs") != -1) m_dsUserPrefs.Tables.Remove("tmp_UserCommAlertPrefs");
            m_dsUserPrefs.Tables.Add(dt);
            ugdCommAlerts.DataSource = dt;
            IsCommAlertsDirty = false;
            WasCommAlertsSaved = false;
        }

        private void SaveCommAlertsSetup()
        {
            // Pushes any edit still open in a grid cell into the table first; otherwise that row
            // would not yet be Modified.
            ugdCommAlerts.UpdateData();
            DataTable dt = m_dsUserPrefs.Tables["tmp_UserCommAlertPrefs"];
            if (dt == null) return;
            foreach (DataRow dr in dt.Rows)
            {
                // Only rows changed since the last AcceptChanges are sent.
                if (dr.RowState != DataRowState.Modified) continue;
                // A DBNull ON_OFF counts as off.
                bool bOn = dr["ON_OFF"] != DBNull.Value && (bool)dr["ON_OFF"];
                // TMFRAME is sent back as loaded, with the new status after FS; for example
                // TMFRAME=value, FS, STATUS=OFF.
                string strSettings = "TMFRAME=" + iCareUtilities.RowToValStr(dr, "TMFRAME") + '\x1C'.ToString() + "STATUS=" + (bOn ? "ON" : "OFF");
                iCareDocumentManager.Current.RPMSDataTable("BQI SET COMM ALERTS VIEW^" + iCareUtilities.RowToValStr(dr, "LABEL") + "^" + strSettings, "tmp_UserPrefs");
                // Brings STATUS in line with what was sent; AcceptChanges below then clears
                // Modified, so the next save starts fresh.
                dr["STATUS"] = bOn ? "ON" : "OFF";
            }
            dt.AcceptChanges();
            WasCommAlertsSaved = true;
        }

        #endregion
    }
}
