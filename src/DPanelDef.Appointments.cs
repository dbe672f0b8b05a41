/*
 * Handles the appointment, register, EHR personal list and filter controls of the panel definition
 * dialog, and keeps the selections as tables in the shared m_dsPanelDef data set. Each lookup
 * table is fetched once from the global table cache and added as a copy under its own name. Each
 * selection list is bound to a clone of its lookup table that holds only the chosen rows. The edit
 * buttons collect the listed IENs, open DValAddRemove with them and, on OK, rebuild the selection
 * table by finding each returned key in the lookup table. Nearly every change calls
 * panelIsDefDirty, and Enter handlers clear validation errors through ClearErrorOnControl.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

#endregion

namespace GalvoZa.iCare
{
    /// <summary>
    ///   Summary description for DPanelDef.
    /// </summary>
    public partial class DPanelDef : Form
    {
        /// <summary>
        /// Keeps the appointment date range ordered when the start date loses focus. A start after
        /// the end pulls the end up to the start, a start with no end copies the start into the
        /// end, and clearing the start also clears the end. For example, a start of 5 March with an
        /// end of 1 March leaves both at 5 March.
        /// </summary>
        private void udtApptDtFrom2_Leave(object sender, EventArgs e)
        {
            if (udtApptDtFrom2.Value != null)
            {
                if (udtApptDtTo2.Value != null)
                {
                    // Convert.ToDateTime turns the editors' boxed values into DateTime so that the
                    // two dates can be compared.
                    DateTime start = Convert.ToDateTime(udtApptDtFrom2.Value);
                    DateTime end = Convert.ToDateTime(udtApptDtTo2.Value);

                    if (start > end) { udtApptDtTo2.Value = udtApptDtFrom2.Value; }
                }
                else
                {
                    DateTime start = Convert.ToDateTime(udtApptDtTo2.Value);
                    udtApptDtTo2.Value = udtApptDtFrom2.Value;
                }
            }
            else
                udtApptDtTo2.Value = null;
        }


        /// <summary>
        /// Any change to the end date, whether typed or set by the Leave handlers, marks the
        /// definition dirty.
        /// </summary>
        private void udtApptDtTo2_ValueChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }

        /// <summary>
        /// Repairs the range from the end date's side: an empty end takes the start date, and an
        /// end before the start is reset to the start after a warning.
        /// </summary>
        private void udtApptDtTo2_Leave(object sender, EventArgs e)
        {
            if (udtApptDtFrom2.Value != null && udtApptDtTo2.Value == null)
            {
                // if appt date from is filled in, but appt date to is not, default appt date to = appt date from
                DateTime end = Convert.ToDateTime(udtApptDtTo2.Value);
                udtApptDtTo2.Value = udtApptDtFrom2.Value;
            }
            // This check also sees a value copied in just above, which equals the start and so
            // passes without a warning.
            if (udtApptDtFrom2.Value != null && udtApptDtTo2.Value != null)
            {
                DateTime end = Convert.ToDateTime(udtApptDtTo2.Value);

                // make sure end date > start date... if not, change end date to be start date
                DateTime start = Convert.ToDateTime(udtApptDtFrom2.Value);
                // Only a strictly earlier end is rejected; an end equal to the start is a valid
                // one-day range.
                if (end < start)
                {
                    // The warning is owned by this form, so it opens over the dialog.
                    MessageBox.Show(this, "The appointment end date cannot be before the start date.", "RPMS iCare",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    udtApptDtTo2.Value = udtApptDtFrom2.Value;
                }
            }
        }

        /// <summary>
        /// Entering the control clears any validation error shown on it.
        /// </summary>
        private void cboApptTmframe_Enter(object sender, EventArgs e)
        {
            ClearErrorOnControl(sender, e);
        }

        private void cboApptTmframe_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }

        /// <summary>
        /// CheckedChanged fires on both radio buttons when the choice switches, but only the newly
        /// checked one resets the selection list. Both handlers enable the edit button and mark the
        /// definition dirty.
        /// </summary>
        private void radApptByClinic_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (radByClinic2.Checked)
                {

                    // HospitalLocations is fetched once per dialog and sorted by its display
                    // column.
                    if (m_dsPanelDef.Tables.IndexOf("HospitalLocations") == -1)
                    {
                        // A copy is added so that changes made in this dialog never reach the
                        // cached table.
                        m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("HospitalLocations", false).Copy());
                        m_dsPanelDef.Tables["HospitalLocations"].DefaultView.Sort = "Column1";
                    }

                    // SchedApptsParams holds the chosen rows and takes its columns and key from
                    // the lookup table through Clone. Clinics and stop codes share this one table,
                    // so switching between them empties the earlier selection.
                    if (m_dsPanelDef.Tables.IndexOf("SchedApptsParams") == -1)
                    {
                        DataTable dt = m_dsPanelDef.Tables["HospitalLocations"].Clone();
                        dt.TableName = "SchedApptsParams";
                        m_dsPanelDef.Tables.Add(dt);
                    }
                    else
                    {
                        m_dsPanelDef.Tables["SchedApptsParams"].Clear();
                    }
                    lstSchedApptsParams2.DisplayMember = "Column1";
                    lstSchedApptsParams2.ValueMember = "IEN";
                    lstSchedApptsParams2.DataSource = m_dsPanelDef.Tables["SchedApptsParams"].DefaultView;
                }
                // Enabled after any change of choice, so the edit button works whichever way was
                // picked.
                ubtnSchedEdit2.Enabled = true;
                panelIsDefDirty(sender, e, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Counterpart of the clinic handler for stop codes: it loads ClinicStops instead, and
        /// because it shares SchedApptsParams, choosing it discards any chosen clinics.
        /// </summary>
        private void radApptByStopCode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (radByStopCode2.Checked)
                {
                    if (m_dsPanelDef.Tables.IndexOf("ClinicStops") == -1)
                    {
                        m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("ClinicStops", false).Copy());
                        m_dsPanelDef.Tables["ClinicStops"].DefaultView.Sort = "Column1";
                    }
                    if (m_dsPanelDef.Tables.IndexOf("SchedApptsParams") == -1)
                    {
                        DataTable dt = m_dsPanelDef.Tables["ClinicStops"].Clone();
                        dt.TableName = "SchedApptsParams";
                        m_dsPanelDef.Tables.Add(dt);
                    }
                    else
                    {
                        m_dsPanelDef.Tables["SchedApptsParams"].Clear();
                    }
                    lstSchedApptsParams2.DisplayMember = "Column1";
                    lstSchedApptsParams2.ValueMember = "IEN";
                    lstSchedApptsParams2.DataSource = m_dsPanelDef.Tables["SchedApptsParams"].DefaultView;
                }
                ubtnSchedEdit2.Enabled = true;
                panelIsDefDirty(sender, e, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }



        /// <summary>
        /// Lets the user pick clinics or stop codes for the appointment filter. The IENs already in
        /// the list open DValAddRemove as the preselected set. On OK, SchedApptsParams is emptied
        /// and refilled with the lookup rows whose keys match the returned entries, in the order
        /// returned.
        /// </summary>
        private void ubtnSchedEdit2_Click(object sender, EventArgs e)
        {
            string table = "";
            string[] selectedIens;
            DataRow drow;
            // Only the clinic picker gets option rows. Each has a DESC label and a TABLE value
            // written as RowFilter^expression: "Active Only" leaves out names ending in an
            // asterisk, and "All" has nothing after the caret.
            DataTable dtOptions = new DataTable("TableOptions");
            if (radByClinic2.Checked)
            {
                table = "HospitalLocations";
                dtOptions.Columns.Add("DESC", typeof(String));
                dtOptions.Columns.Add("TABLE", typeof(String));

                dtOptions.AcceptChanges();

                DataRow dr = dtOptions.NewRow();
                dr["DESC"] = "Active Only";
                dr["TABLE"] = "RowFilter^Column1 NOT LIKE '%[*]'";

                dtOptions.Rows.Add(dr);

                dr = dtOptions.NewRow();
                dr["DESC"] = "All";
                dr["TABLE"] = "RowFilter^";

                dtOptions.Rows.Add(dr);
                dtOptions.AcceptChanges();
            }
            if (radByStopCode2.Checked)
                table = "ClinicStops";
            // Reached when neither radio button is checked, so there is no lookup table to pick
            // from.
            if (table == "")
            {
                MessageBox.Show(this, "Please select 'By Scheduling Clinic' or 'By Visit Clinic' to select values");
            }
            else
            {
                // Turns the current list rows back into IENs so the dialog opens with them already
                // chosen.
                selectedIens = new string[lstSchedApptsParams2.Items.Count];
                for (int i = 0; i < lstSchedApptsParams2.Items.Count; i++)
                {
                    DataRow dr = ((DataRowView)lstSchedApptsParams2.Items[i]).Row;
                    selectedIens[i] = dr["IEN"].ToString();
                }
                // Stop codes use the constructor without options, so only clinics offer the active
                // or all choice.
                var frm = table == "HospitalLocations"
                              ? new DValAddRemove(table, dtOptions, selectedIens)
                              : new DValAddRemove(table, selectedIens);

                // Cancel returns before anything in m_dsPanelDef changes.
                if (frm.ShowDialog(this) != DialogResult.OK) return;


                //if it's the first time they've chosen anything, they'll have to retrieve the whole table
                if (m_dsPanelDef.Tables.IndexOf(table) == -1)
                    m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable(table, false).Copy());
                //if it's the first time they've chosen anything, they'll have to clone the table
                if (m_dsPanelDef.Tables.IndexOf("SchedApptsParams") == -1)
                {
                    // Clone copies the columns and keys but no rows.
                    DataTable dt = m_dsPanelDef.Tables[table].Clone();
                    dt.TableName = "SchedApptsParams";
                    m_dsPanelDef.Tables.Add(dt);
                }
                //now clear the table
                m_dsPanelDef.Tables["SchedApptsParams"].Rows.Clear();
                //now repopulate with the ones that have been selected
                for (int i = 0; i <= frm.SelectedArray.GetUpperBound(0); i++)
                {
                    // Rows.Find matches on the lookup table's primary key; an entry with no
                    // matching row is skipped.
                    drow = m_dsPanelDef.Tables[table].Rows.Find(frm.SelectedArray[i].ToString());
                    if (drow != null)
                    {
                        // ImportRow copies the row and its values into the selection table and
                        // leaves the lookup row in place.
                        m_dsPanelDef.Tables["SchedApptsParams"].ImportRow(drow);
                    }
                }
                // Bound again here because on the first pick no source may have been bound yet.
                lstSchedApptsParams2.DataSource = m_dsPanelDef.Tables["SchedApptsParams"].DefaultView;
                lstSchedApptsParams2.DisplayMember = "Column1";
                lstSchedApptsParams2.ValueMember = "IEN";
                lstSchedApptsParams2.Visible = true;
                // When the first location is chosen and no status list is bound yet, the status
                // list is seeded with the ApptTypes row whose Column1 is "Active". Later edits
                // keep whatever statuses the user has set.
                if (m_dsPanelDef.Tables["SchedApptsParams"].Rows.Count > 0)
                {
                    if (lstSchedApptStatuses.DataSource == null)
                    {
                        //prepare default value for status 
                        if (m_dsPanelDef.Tables.IndexOf("ApptTypes") == -1)
                            m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("ApptTypes", false).Copy());
                        if (m_dsPanelDef.Tables.IndexOf("SelectedApptTypes") == -1)
                        {
                            DataTable dt = m_dsPanelDef.Tables["ApptTypes"].Clone();
                            dt.TableName = "SelectedApptTypes";
                            m_dsPanelDef.Tables.Add(dt);
                        }
                        //now clear the table
                        m_dsPanelDef.Tables["SelectedApptTypes"].Clear();
                        foreach (DataRow dr in m_dsPanelDef.Tables["ApptTypes"].Rows)
                        {
                            if (iCareUtilities.RowToValStr(dr, "Column1") == "Active")
                            {
                                m_dsPanelDef.Tables["SelectedApptTypes"].ImportRow(dr);
                                // The break keeps only the first "Active" row, so the default is
                                // always exactly one status.
                                break;
                            }
                        }
                        lstSchedApptStatuses.DataSource = m_dsPanelDef.Tables["SelectedApptTypes"].DefaultView;
                        lstSchedApptStatuses.DisplayMember = "Column1";
                        lstSchedApptStatuses.ValueMember = "IEN";
                    }
                }
                panelIsDefDirty(sender, e, true);
            }
        }

        /// <summary>
        /// Focus on the edit button clears the error on the list it edits, not on the button
        /// itself.
        /// </summary>
        private void ubtnSchedEdit2_Enter(object sender, EventArgs e)
        {
            ClearErrorOnControl(lstSchedApptsParams2, e);
        }

        /// <summary>
        /// Runs the same add/remove cycle for appointment statuses, from ApptTypes into
        /// SelectedApptTypes. The user's choice replaces the single "Active" default seeded by the
        /// scheduling edit.
        /// </summary>
        private void ubtnApptStatusEdit_Click(object sender, EventArgs e)
        {
            string table = "ApptTypes";
            string[] selectedIens = new string[lstSchedApptStatuses.Items.Count];
            for (int i = 0; i < lstSchedApptStatuses.Items.Count; i++)
            {
                DataRow dr = ((DataRowView)lstSchedApptStatuses.Items[i]).Row;
                selectedIens[i] = dr["IEN"].ToString();
            }
            DValAddRemove frm = new DValAddRemove(table, selectedIens);

            // Cancel leaves both the list and SelectedApptTypes as they were.
            if (frm.ShowDialog(this) != DialogResult.OK) return;


            //if it's the first time they've chosen anything, they'll have to retrieve the whole table
            if (m_dsPanelDef.Tables.IndexOf(table) == -1)
                m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable(table, false).Copy());
            //if it's the first time they've chosen anything, they'll have to clone the table
            if (m_dsPanelDef.Tables.IndexOf("SelectedApptTypes") == -1)
            {
                DataTable dt = m_dsPanelDef.Tables[table].Clone();
                dt.TableName = "SelectedApptTypes";
                m_dsPanelDef.Tables.Add(dt);
            }
            //now clear the table
            m_dsPanelDef.Tables["SelectedApptTypes"].Rows.Clear();
            //now repopulate with the ones that have been selected
            for (int i = 0; i <= frm.SelectedArray.GetUpperBound(0); i++)
            {
                var drow = m_dsPanelDef.Tables[table].Rows.Find(frm.SelectedArray[i].ToString());
                if (drow != null)
                {
                    m_dsPanelDef.Tables["SelectedApptTypes"].ImportRow(drow);
                }
            }
            lstSchedApptStatuses.DataSource = m_dsPanelDef.Tables["SelectedApptTypes"].DefaultView;
            lstSchedApptStatuses.DisplayMember = "Column1";
            lstSchedApptStatuses.ValueMember = "IEN";
            lstSchedApptStatuses.Visible = true;
            panelIsDefDirty(sender, e, true);
        }

        /// <summary>
        /// Loads the template list on first focus by calling the drop-down handler directly; it
        /// passes null event args, which that handler never reads.
        /// </summary>
        private void ucboQMan_Enter(object sender, EventArgs e)
        {

            ClearErrorOnControl(sender, e);
            if (ucboQMan.DataSource == null)
                ucboQMan_BeforeDropDown(sender, null);
        }

        private void ucboQMan_BeforeDropDown(object sender, CancelEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The templates are fetched into m_dsPanelDef only once per dialog.
                if (m_dsPanelDef.Tables.IndexOf("QManTemplates2") == -1)
                {
                    m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("QManTemplates2", true).Copy());
                    m_dsPanelDef.Tables["QManTemplates2"].DefaultView.Sort = "QMAN_TEMPLATE_NAME";
                }
                if (ucboQMan.DataSource == null)
                {
                    // The combo is bound to its own copy of the templates, so sorting or editing
                    // through the combo leaves the m_dsPanelDef table unchanged.
                    DataTable dt = m_dsPanelDef.Tables["QManTemplates2"].Copy();
                    dt.DefaultView.Sort = "QMAN_TEMPLATE_NAME";
                    ucboQMan.DataSource = dt.DefaultView;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void ucboQMan_RowSelected(object sender, RowSelectedEventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }


        private void cboRegister2_Enter(object sender, EventArgs e)
        {

            ClearErrorOnControl(sender, e);
            if (cboRegister2.DataSource == null)
                cboRegister2_DropDown(sender, e);
        }

        /// <summary>
        /// Binds the register combo once, on first focus or first drop-down, to a copy of Registers
        /// that has one extra blank row.
        /// </summary>
        private void cboRegister2_DropDown(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (m_dsPanelDef.Tables.IndexOf("Registers") == -1)
                {
                    //get default if not already got it
                    m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("Registers", false).Copy());
                    m_dsPanelDef.Tables["Registers"].DefaultView.Sort = "REG_NAME";
                }

                if (cboRegister2.DataSource == null)
                {
                    // A copy is bound so that the blank row added below never enters the shared
                    // Registers table.
                    DataTable dt = m_dsPanelDef.Tables["Registers"].Copy();
                    DataRow dr = dt.NewRow();
                    dr["REG_NAME"] = "";
                    // The blank row gets REG_IEN "0" so that the list offers an empty entry that
                    // still has a value.
                    dr["REG_IEN"] = "0";
                    dt.Rows.Add(dr);
                    dt.DefaultView.Sort = "REG_NAME";

                    cboRegister2.DataSource = dt.DefaultView;
                    cboRegister2.DisplayMember = "REG_NAME";
                    cboRegister2.ValueMember = "REG_IEN";
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets up the dependent controls for the chosen register. STATUS "Y" fetches that
        /// register's statuses and seeds the status list with the ACTIVE entry. SUB_REG "Y" fetches
        /// and binds its subregisters. No selection hides both sets of controls.
        /// </summary>
        private void cboRegister2_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
            if (cboRegister2.SelectedIndex != -1)
            {

                // SelectedItem is a DataRowView over the copied Registers table, and its STATUS
                // and SUB_REG flags choose the branches below.
                DataRowView drv = (DataRowView) cboRegister2.SelectedItem;
                if (drv["STATUS"].ToString() == "Y")
                {
                    // Tables from an earlier register are removed first, because both names are
                    // added again below and a DataSet rejects a duplicate table name.
                    if (m_dsPanelDef.Tables.IndexOf("RegisterStatus") != -1)
                        m_dsPanelDef.Tables.Remove("RegisterStatus");
                    if (m_dsPanelDef.Tables.IndexOf("RegStatParams") != -1)
                        m_dsPanelDef.Tables.Remove("RegStatParams");
                    string rIEN = drv["REG_IEN"].ToString();
                    // The register's IEN follows a caret as the query's parameter.
                    string rpc = "BQI GET REGISTER STATUS^" + rIEN;
                    DataTable dtRegist = iCareDocumentManager.Current.RPMSDataTable(rpc, "RegisterStatus");
                    // The columns are renamed to IEN and Column1 so that the status list binds and
                    // reads rows the same way as the other selection lists.
                    dtRegist.Columns["STATUS_CODE"].ColumnName = "IEN";
                    dtRegist.Columns["STATUS_NAME"].ColumnName = "Column1";

                    m_dsPanelDef.Tables.Add(dtRegist);
                    DataTable dt = dtRegist.Clone();
                    dt.TableName = "RegStatParams";
                    dt.DefaultView.Sort = "Column1";
                    m_dsPanelDef.Tables.Add(dt);

                    m_dsPanelDef.Tables["RegStatParams"].Clear();
                    foreach (DataRow dr in m_dsPanelDef.Tables["RegisterStatus"].Rows)
                    {
                        // The default is the first status named exactly "ACTIVE", in upper case,
                        // unlike the "Active" match used for appointment statuses.
                        if (iCareUtilities.RowToValStr(dr, "Column1") == "ACTIVE")
                        {
                            m_dsPanelDef.Tables["RegStatParams"].ImportRow(dr);
                            break;
                        }
                    }
                    lstRegisterStatus2.DataSource = m_dsPanelDef.Tables["RegStatParams"].DefaultView;
                    lstRegisterStatus2.DisplayMember = "Column1";
                    lstRegisterStatus2.ValueMember = "IEN";
                    lblRegisterStatus2.Visible = true;
                    lstRegisterStatus2.Visible = true;
                    ubtnRegisterStatusEdit2.Visible = true;
                }
                else
                {
                    // DataSource is released before Items.Clear, because a bound list does not
                    // allow its items to be cleared.
                    lstRegisterStatus2.DataSource = null;
                    lstRegisterStatus2.Items.Clear();
                    lblRegisterStatus2.Visible = false;
                    lstRegisterStatus2.Visible = false;
                    ubtnRegisterStatusEdit2.Visible = false;
                }
                // A register with subregisters also makes the status label, list and edit button
                // visible, whatever its STATUS value.
                if (drv["SUB_REG"].ToString() == "Y")
                {
                    string rIEN = drv["REG_IEN"].ToString();
                    string rpc = "BQI GET SUBREGISTERS^" + rIEN;
                    DataTable dtSubRegist = iCareDocumentManager.Current.RPMSDataTable(rpc, "Subregisters");
                    // A blank row with SUBREG_IEN "0" gives the combo an empty entry. It is added
                    // before SUBREG_IEN becomes the primary key, which then requires the values in
                    // that column to be unique.
                    DataRow dr = dtSubRegist.NewRow();
                    dr["SUBREG_NAME"] = "";
                    dr["SUBREG_IEN"] = "0";
                    dtSubRegist.Rows.Add(dr);

                    DataColumn[] pk = new DataColumn[1];
                    DataColumn dcol = new DataColumn();
                    dcol = dtSubRegist.Columns["SUBREG_IEN"];
                    pk[0] = dcol;
                    dtSubRegist.PrimaryKey = pk;
                    dtSubRegist.DefaultView.Sort = "SUBREG_NAME";
                    cboSubRegister2.DataSource = dtSubRegist.DefaultView;
                    cboSubRegister2.DisplayMember = "SUBREG_NAME";
                    cboSubRegister2.ValueMember = "SUBREG_IEN";
                    lblSubRegister2.Visible = true;
                    cboSubRegister2.Visible = true;
                    lblRegisterStatus2.Visible = true;
                    lstRegisterStatus2.Visible = true;
                    ubtnRegisterStatusEdit2.Visible = true;
                }
                else
                {
                    cboSubRegister2.DataSource = null;
                    lblSubRegister2.Visible = false;
                    cboSubRegister2.Visible = false;
                }
            }
            else
            {
                cboSubRegister2.DataSource = null;
                lblSubRegister2.Visible = false;
                cboSubRegister2.Visible = false;
                lblRegisterStatus2.Visible = false;
                lstRegisterStatus2.Visible = false;
                ubtnRegisterStatusEdit2.Visible = false;
            }
        }

        /// <summary>
        /// Text that matches no entry leaves SelectedIndex at -1, so leaving the combo then hides
        /// the subregister controls; the status controls keep their state.
        /// </summary>
        private void cboRegister2_Leave(object sender, EventArgs e)
        {
            if (cboRegister2.SelectedIndex == -1)
            {
                lblSubRegister2.Visible = false;
                cboSubRegister2.Visible = false;
            }
        }

        private void cboSubRegister2_Enter(object sender, EventArgs e)
        {
            ClearErrorOnControl(sender, e);
        }

        private void cboSubRegister2_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }

        /// <summary>
        /// Fetches the statuses of the selected register again on every click, under the name
        /// "Register Statuses", and gives the table IEN as its primary key so that Rows.Find works.
        /// The table itself is passed to DValAddRemove. On OK, the result fills
        /// SelectedRegisterStatus, which then replaces the RegStatParams default as the list's
        /// source.
        /// </summary>
        private void ubtnRegisterStatusEdit2_Click(object sender, EventArgs e)
        {
            string[] selectedIens = new string[lstRegisterStatus2.Items.Count];
            for (int i = 0; i < lstRegisterStatus2.Items.Count; i++)
            {
                DataRow dr = ((DataRowView) lstRegisterStatus2.Items[i]).Row;
                selectedIens[i] = dr["IEN"].ToString();
            }
            // SelectedItem is cast without a check, so a register must be selected when this
            // button is clicked.
            DataRowView drv = (DataRowView) cboRegister2.SelectedItem;
            string rIEN = drv["REG_IEN"].ToString();
            string rpc = "BQI GET REGISTER STATUS^" + rIEN;
            DataTable dtRegister = iCareDocumentManager.Current.RPMSDataTable(rpc, "Register Statuses");
            dtRegister.Columns["STATUS_CODE"].ColumnName = "IEN";
            dtRegister.Columns["STATUS_NAME"].ColumnName = "Column1";
            DataColumn[] pk = new DataColumn[1];
            var dCol = dtRegister.Columns["IEN"];
            pk[0] = dCol;
            dtRegister.PrimaryKey = pk;

            // An earlier fetch under the same name is removed first, because a DataSet rejects
            // duplicate table names.
            if (m_dsPanelDef.Tables.IndexOf("Register Statuses") != -1) m_dsPanelDef.Tables.Remove("Register Statuses");
            m_dsPanelDef.Tables.Add(dtRegister);
            // Unlike the other pickers, the dialog gets the fetched table itself rather than the
            // name of a cached table.
            DValAddRemove frm = new DValAddRemove(dtRegister, selectedIens);

            // On Cancel the fetched table stays in m_dsPanelDef, but the list keeps its previous
            // rows.
            if (frm.ShowDialog(this) != DialogResult.OK) return;

            //if it's the first time they've chosen anything, they'll have to clone the table
            if (m_dsPanelDef.Tables.IndexOf("SelectedRegisterStatus") == -1)
            {
                DataTable dt = m_dsPanelDef.Tables["Register Statuses"].Clone();
                dt.TableName = "SelectedRegisterStatus";
                m_dsPanelDef.Tables.Add(dt);
            }
            //now clear the table
            m_dsPanelDef.Tables["SelectedRegisterStatus"].Rows.Clear();
            //now repopulate with the ones that have been selected
            for (int i = 0; i <= frm.SelectedArray.GetUpperBound(0); i++)
            {
                var drow = m_dsPanelDef.Tables["Register Statuses"].Rows.Find(frm.SelectedArray[i].ToString());
                if (drow != null)
                {
                    m_dsPanelDef.Tables["SelectedRegisterStatus"].ImportRow(drow);
                }
            }
            lstRegisterStatus2.DataSource = m_dsPanelDef.Tables["SelectedRegisterStatus"].DefaultView;
            lstRegisterStatus2.DisplayMember = "Column1";
            lstRegisterStatus2.ValueMember = "IEN";
            lstRegisterStatus2.Visible = true;
            panelIsDefDirty(sender, e, true);
            frm.Dispose();
        }

        /// <summary>
        ///   Handles the Click event of the ubtnEditEHRPersonalList control.
        /// </summary>
        /// <param name = "sender">The source</param>
        /// <param name = "e">The <see cref = "System.EventArgs" /> instance containing the event data.</param>
        /// <remarks>
        ///  Allows User to select Items(OrderSets, Problems etc.) from Personal List.
        /// </remarks>
        private void ubtnEditEHRPersonalList_Click(object sender, EventArgs e)
        {
            string table = "";

            table = "EHRPersonalList";

            // The listed IENs are passed as the preselected set, so the dialog opens with the
            // current choices.
            string[] selectedIens = new string[lstEHRPersonalLists.Items.Count];
            for (int i = 0; i < lstEHRPersonalLists.Items.Count; i++)
            {
                DataRow dr = ((DataRowView) lstEHRPersonalLists.Items[i]).Row;
                selectedIens[i] = dr["IEN"].ToString();
            }

            var frm = new DValAddRemove(table, selectedIens);
            if (frm.ShowDialog(this) != DialogResult.OK) return;


            //if it's the first time they've chosen anything, they'll have to retrieve the whole table
            if (m_dsPanelDef.Tables.IndexOf(table) == -1)
                m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable(table, false).Copy());
            //if it's the first time they've chosen anything, they'll have to clone the table
            if (m_dsPanelDef.Tables.IndexOf("SelectedEHRPersonalLists") == -1)
            {
                DataTable dt = m_dsPanelDef.Tables[table].Clone();
                dt.TableName = "SelectedEHRPersonalLists";
                m_dsPanelDef.Tables.Add(dt);
            }
            //now clear the table
            m_dsPanelDef.Tables["SelectedEHRPersonalLists"].Rows.Clear();
            //now repopulate with the ones that have been selected
            for (int i = 0; i <= frm.SelectedArray.GetUpperBound(0); i++)
            {
                var drow = m_dsPanelDef.Tables[table].Rows.Find(frm.SelectedArray[i].ToString());
                if (drow != null)
                {
                    m_dsPanelDef.Tables["SelectedEHRPersonalLists"].ImportRow(drow);
                }
            }
            lstEHRPersonalLists.DataSource = m_dsPanelDef.Tables["SelectedEHRPersonalLists"].DefaultView;
            lstEHRPersonalLists.DisplayMember = "Column1";
            lstEHRPersonalLists.ValueMember = "IEN";
            lstEHRPersonalLists.Visible = true;
            lstEHRPersonalLists.BackColor = Color.White;

            panelIsDefDirty(sender, e, true);

            frm.Dispose();
        }

        #region filters

        /// <summary>
        /// When the filters group collapses and filters apply (an ad hoc panel or the filters box
        /// checked), its caption lists the active filters from BuildFilterList("All"); expanding it
        /// restores the plain caption. Its height is then set to the three sub-groups plus 24
        /// pixels, capped at the lower splitter panel.
        /// </summary>
        private void uegbFilters_ExpandedStateChanged(object sender, EventArgs e)
        {

            if (uegbFilters.Expanded == false)
            {
                if (radAdHoc2.Checked || chkFilters2.Checked)
                {
                    uegbFilters.Text = "Filters - " + BuildFilterList("All");
                }
            }
            else
            {
                if (radAdHoc2.Checked || chkFilters2.Checked)
                {
                    uegbFilters.Text = "Filters";
                }
            }

            // For example, sub-groups of 100, 150 and 80 give 354; with a 300-pixel panel the
            // group is set to 300 and scrolls.
            int iNewHeight = uegbPatientFilters.Height + uegbVisitFilters.Height + uegbOtherFilters.Height + 24;
            // the 24 accounts for the space for scroll bar
            if (splParameters.Panel2.Height < iNewHeight)
            {
                uegbFilters.Height = splParameters.Panel2.Height; //this will turn visible the scroll bar
            }
            else
            {
                uegbFilters.Height = iNewHeight; //this will hide the scroll bar
            }
            uegbFilters.Refresh();
        }

        /// <summary>
        /// Whichever sub-group changed, all three captions and the total height are worked out
        /// again. Expanded sub-groups count their ExpandedSize height, while collapsed ones count
        /// their current Height and show a summary such as "Patient (...)". For example, Patient
        /// expanded at 200 with Visit and Other collapsed at 25 each gives 24+200+25+25 = 274.
        /// </summary>
        private void uegbPatientFilters_ExpandedStateChanged(object sender, EventArgs e)
        {
            int iNewHeight = 24;
            if (uegbPatientFilters.Expanded)
            {
                iNewHeight += uegbPatientFilters.ExpandedSize.Height;
                uegbPatientFilters.Text = "Patient";
            }
            else
            {
                iNewHeight += uegbPatientFilters.Height;
                uegbPatientFilters.Text = "Patient (" + BuildFilterList("Patient") + ")";
            }
            if (uegbVisitFilters.Expanded)
            {
                iNewHeight += uegbVisitFilters.ExpandedSize.Height;
                uegbVisitFilters.Text = "Visit";
            }
            else
            {
                iNewHeight += uegbVisitFilters.Height;
                uegbVisitFilters.Text = "Visit (" + BuildFilterList("Visit") + ")";
            }
            if (uegbOtherFilters.Expanded)
            {
                iNewHeight += uegbOtherFilters.ExpandedSize.Height;
                uegbOtherFilters.Text = "Other";
            }
            else
            {
                iNewHeight += uegbOtherFilters.Height;
                uegbOtherFilters.Text = "Other (" + BuildFilterList("Other") + ")";
            }

            // A group taller than the lower splitter panel is clipped to the panel so that a
            // scroll bar appears.
            if (splParameters.Panel2.Height < iNewHeight)
            {
                uegbFilters.Height = splParameters.Panel2.Height; //this will turn visible the scroll bar
            }
            else
            {
                uegbFilters.Height = iNewHeight; //this will hide the scroll bar
            }
            uegbFilters.Refresh();
        }

        /// <summary>
        /// Age To is shown only for the two range qualifiers, matched by their exact text; any
        /// other choice hides and empties it. Index 0 or no selection also clears Age From and its
        /// unit, so the first entry is treated like no selection.
        /// </summary>
        private void cboAgeQual2_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
            if (cboAgeQual2.SelectedItem != null &&
                (cboAgeQual2.SelectedItem.ToString() == "in range (inclusive)" ||
                 cboAgeQual2.SelectedItem.ToString() == "out of range (exclusive)"))
            {
                lblAgeTo2.Visible = true;
                txtAgeTo2.Visible = true;
            }
            else
            {
                lblAgeTo2.Visible = false;
                txtAgeTo2.Text = "";
                txtAgeTo2.Visible = false;
            }
            if (cboAgeQual2.SelectedIndex == -1 || cboAgeQual2.SelectedIndex == 0)
            {
                txtAgeFrom2.Text = "";
                cboAgeFromType2.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Repeats the clearing when focus leaves, and also hides Age To. An empty qualifier while
        /// Panel.Filters holds an AGE entry marks the definition dirty, so removing a saved age
        /// filter counts as a change.
        /// </summary>
        private void cboAgeQual2_Leave(object sender, EventArgs e)
        {
            if (cboAgeQual2.SelectedIndex == -1 || cboAgeQual2.SelectedIndex == 0)
            {
                txtAgeFrom2.Text = "";
                lblAgeTo2.Visible = false;
                txtAgeTo2.Text = "";
                txtAgeTo2.Visible = false;
                cboAgeFromType2.SelectedIndex = -1;
            }
            if (cboAgeQual2.Text == string.Empty && Panel.Filters["AGE"] != null)
            {
                panelIsDefDirty(sender, e, true);
            }
        }

        /// <summary>
        /// Checks Age From when focus leaves. With a range qualifier, an empty Age To takes the
        /// from value, and a smaller Age To is raised to it: from 40 and to 30 becomes 40 to 40. A
        /// missing unit defaults to the first entry. An empty Age From under a real qualifier is
        /// flagged, and its unit is cleared.
        /// </summary>
        private void txtAgeFrom2_Leave(object sender, EventArgs e)
        {
            if (txtAgeFrom2.Text != null && txtAgeFrom2.Text != "")
            {
                // The Age To steps run only while that box is visible, which is for the range
                // qualifiers.
                if (txtAgeTo2.Visible)
                {
                    // The Age To error is cleared first and set again below only if Age To fails
                    // to parse.
                    errDPanelDef.SetError(txtAgeTo2, string.Empty);
                    string ageFrm = txtAgeFrom2.Text;
                    short ageFRM16;
                    // Int16.TryParse rejects decimals, letters and values outside -32768 to 32767,
                    // so 12.5 or 70000 gets the error and stops here.
                    if (!Int16.TryParse(ageFrm, out ageFRM16))
                    {
                        errDPanelDef.SetError(txtAgeFrom2, "Please enter a valid age value.");
                        return;
                    }
                    int ageFRM = ageFRM16;
                    string ageTo = ageFrm;
                    int ageTO = ageFRM;
                    if (txtAgeTo2.Text != null && txtAgeTo2.Text != "")
                    {
                        ageTo = txtAgeTo2.Text;
                        short ageTO16;
                        if (!Int16.TryParse(ageTo, out ageTO16))
                            errDPanelDef.SetError(txtAgeTo2, "Please enter a valid age value.");
                        else if (ageFRM > ageTO16)
                            txtAgeTo2.Text = ageFrm;
                    }
                    else
                        txtAgeTo2.Text = ageFrm;
                }
                // A typed age with no unit gets the first unit entry.
                if (cboAgeFromType2.SelectedIndex == -1)
                    cboAgeFromType2.SelectedIndex = 0;
                errDPanelDef.SetError(txtAgeFrom2, string.Empty);
            }
            else
            {
                if (cboAgeQual2.SelectedIndex != -1 && cboAgeQual2.SelectedIndex != 0)
                {
                    errDPanelDef.SetError(txtAgeFrom2, "Please enter a valid age value.");
                    cboAgeFromType2.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Every keystroke marks the definition dirty; checking waits for the Leave handlers.
        /// </summary>
        private void txtAgeFrom2_TextChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }

        private void cboAgeFromType2_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }

        /// <summary>
        /// Checks Age To against Age From without changing either value, unlike txtAgeFrom2_Leave,
        /// which raises Age To. From 40 and to 30 leaves both as they are and shows "Enter Younger
        /// Age First"; equal ages pass. An empty Age To is flagged as required.
        /// </summary>
        private void txtAgeTo2_Leave(object sender, EventArgs e)
        {

                string ageFrm = txtAgeFrom2.Text;
                string ageTo = ageFrm;
                if (txtAgeTo2.Text != null && txtAgeTo2.Text != "")
                {
                    ageTo = txtAgeTo2.Text;
                    short ageTO16;
                    if (!Int16.TryParse(ageTo, out ageTO16))
                    {
                        errDPanelDef.SetError(txtAgeTo2, "Please enter a valid age value.");
                        return;
                    }
                    int ageTO = ageTO16;
                    if (txtAgeFrom2.Text != null && txtAgeFrom2.Text != "")
                    {
                        short ageFRM16;
                        if (!Int16.TryParse(ageFrm, out ageFRM16))
                        {
                            errDPanelDef.SetError(txtAgeTo2, string.Empty);
                            return;
                        }
                        int ageFRM = ageFRM16;
                        // Only a from value strictly greater than the to value is an error, so 30
                        // to 30 is a valid one-age range.
                        if (ageFRM > ageTO)
                        {
                            errDPanelDef.SetError(txtAgeTo2, "Invalid Age Range:  Enter Younger Age First.");
                        }
                        else
                        {
                            errDPanelDef.SetError(txtAgeTo2, string.Empty);
                        }
                    }
                }
                else
                {
                    errDPanelDef.SetError(txtAgeTo2, "Age To must be populated based on the selected Age Qualifier.");
                }
        }

        private void txtAgeTo2_TextChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }

        private void cboGender2_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }

        /// <summary>
        /// As with the age qualifier, clearing the gender text while Panel.Filters holds a SEX
        /// entry marks the definition dirty.
        /// </summary>
        private void cboGender2_Leave(object sender, EventArgs e)
        {
            if (cboGender2.Text == string.Empty && Panel.Filters["SEX"] != null)
            {
                panelIsDefDirty(sender, e, true);
            }
        }

        #endregion
    }
}
