/*
 * Handles events for the user preferences dialog: leaving cell edit on the comm alert grid for
 * paging keys, picking help pages by the active tab, and the Layouts tab. On that tab, choosing a
 * default layout turns its edit button on or off. Clicking an edit button builds a PnlLayout from
 * the selected template row and shows it in a DViewLayout dialog, then saves it and rebuilds the
 * layouts view when the dialog returns OK. The shared handlers tell controls apart by their Name
 * strings, so renaming a control in the designer stops its case from matching.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace GalvoZa.iCare
{
	public partial class DUserAppPrefs : Form
	{
	#region Comm Alert Grid
		
		private void ugdCommAlerts_Enter(object sender, EventArgs e)
		{
			iCareUtilities.ugd_Enter_Common((UltraGrid)sender);
		}

		private void ugdCommAlerts_Leave(object sender, EventArgs e)
		{
			iCareUtilities.ugd_Leave_Common((UltraGrid)sender);
		}

		private void ugdCommAlerts_KeyDown(object sender, KeyEventArgs e)
		{
			// Keys.Next and Keys.Prior are Page Down and Page Up; cell edit mode is ended before
			// the grid handles the key.
			if(e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior)
			{
				((UltraGrid)sender).PerformAction(UltraGridAction.ExitEditMode);
			}
		}
	#endregion

		private void DUserAppPrefs_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			Help.ShowHelp(this, help1.HelpNamespace,"Changing_Your_User_Preferences.htm");
			// Cancelling stops the form from entering its usual question-mark context help mode
			// after the help page has been opened.
			e.Cancel = true;
		}

		private void DUserAppPrefs_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Help is chosen by the active tab's Key; a tab whose key is not listed falls back to
			// the general preferences page.
			switch (utbcUserPrefs.ActiveTab.Key.ToString())
			{
				case "Define My Patients": Help.ShowHelp(this, help1.HelpNamespace, "Define_My_Patients_Tab.htm"); break;
				case "Flag Setup": Help.ShowHelp(this, help1.HelpNamespace, "Flag_Setup_Tab.htm"); break;
				case "Startup View": Help.ShowHelp(this, help1.HelpNamespace, "Startup_View_Tab.htm"); break;
				case "Patient View": Help.ShowHelp(this, help1.HelpNamespace, "Patient_View_Tab.htm"); break;
				case "Comm Alert Setup": Help.ShowHelp(this, help1.HelpNamespace, "Comm_Alert_Setup_Tab.htm"); break;
                case "Layouts": Help.ShowHelp(this, help1.HelpNamespace, "Layouts_Tab.htm"); break;
				default: Help.ShowHelp(this, help1.HelpNamespace, "Changing_Your_User_Preferences.htm"); break;
			}
			// Marking the event handled keeps it from passing on to parent controls.
			hlpevent.Handled = true;
		}

		#region "Layouts"
        private void cboDefault_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox l_cboDefault = (ComboBox)sender;

            bool l_enable = false;

            // Any selection other than the literal "(none)" turns the matching edit button on.
            if (l_cboDefault.SelectedItem.ToString() != "(none)")
            {
                l_enable = true;
            }
            // Only these three combo names are matched; a combo with any other name changes no
            // button.
            switch (l_cboDefault.Name)
            {
                case "cboPatientListDefault":
                    ubtnEditPatientListDefault.Enabled = l_enable;
                    break;
                case "cboRemindersDefault":
                    ubtnEditRemindersDefault.Enabled = l_enable;
                    break;
                case "cboNatlMeasuresDefault":
                    ubtnEditNatlMeasuresDefault.Enabled = l_enable;
                    break;
          }//switch
        }

        private void ubtnDefault_Click(object sender, EventArgs e)
        {
            UltraButton l_ubtn = (UltraButton)sender;            

            ComboBox l_cbo=null;
            ViewLayoutType l_type = ViewLayoutType.PatientList;
            string l_title = string.Empty;

            // Each of the five button names selects a layout type and the combo that supplies its
            // template row.
            switch (l_ubtn.Name)
            {
                case "ubtnEditPatientListDefault":
                    l_type = ViewLayoutType.PatientList;
                    l_cbo = cboPatientListDefault;
                    l_title = "Patient List Default";
                    break;
                case "ubtnEditRemindersDefault":
                    l_type = ViewLayoutType.Reminders;
                    l_cbo = cboRemindersDefault;
                    l_title = "Reminders Default";
                    break;
                case "ubtnEditNatlMeasuresDefault":
                    l_type = ViewLayoutType.GPRA;
                    l_cbo = cboNatlMeasuresDefault;
                    l_title = "Natl Measures Default";
                    break;
                case "ubtnEditAsthmaDefault":
                    l_type = ViewLayoutType.Asthma;
                    l_cbo = cboAsthmaDefault;
                    l_title = "Asthma Default";
                    break;
                case "ubtnEditHIVAIDSDefault":
                    l_type = ViewLayoutType.HMSRegister;
                    l_cbo = cboHIVAIDSDefault;                    
                    l_title = "HIV/AIDS Default";
                    break;

            }//switch
            // A button whose name matches no case leaves l_cbo null, so the method returns without
            // opening a dialog.
            if (l_cbo == null) return;

            // The combo's items must be DataRowView rows with these six columns. DEFAULT counts as
            // true only when it is exactly "Y"; for example, "y" or "N" gives false.
            DataRowView l_drv = (DataRowView)l_cbo.SelectedItem;
            string l_templ_ien = l_drv["TEMPL_IEN"].ToString();
            string l_templ_name = l_drv["TEMPLATE_NAME"].ToString();
            string l_col_order = l_drv["DISPLAY_ORDER"].ToString();
            string l_sort_col = l_drv["SORT_ORDER"].ToString();
            string l_sort_direction = l_drv["SORT_DIRECTION"].ToString();
            bool   l_default = (l_drv["DEFAULT"].ToString() == "Y") ? true : false;            

            PnlLayout l_pnlLayout = new PnlLayout(
                iCareDocumentManager.Current.ConnectInfo.DUZ, l_templ_ien, l_templ_name,
                l_type, l_col_order, l_sort_col, l_sort_direction, l_default);


            // The same l_pnlLayout instance given to the dialog is the one saved afterward.
            DViewLayout l_dlg = new DViewLayout(l_type, l_pnlLayout);

            if (l_dlg.ShowDialog() == DialogResult.OK)
            {
                // A save happens only on OK with all three dialog results non-null, and the view
                // is rebuilt only when Save returns true.
                if (l_dlg.ColumnOrder != null && l_dlg.SortOrder != null && l_dlg.SortDirection != null)
                {
                    if (l_pnlLayout.Save())
                    {
                        InitLayoutsView();                    
                    }
                }
            }
        }//click

		/// <summary>
		/// Holds a lower value, an upper value and a default value, all as strings.
		/// </summary>
		private struct ParamSettings
		{
			public string	lower;
			public string	upper;
			public string	dflt;
		}
 	
		private void cboCareMgmtGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		#endregion     
	}//class
}//namespace
